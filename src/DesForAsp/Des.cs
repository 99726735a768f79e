/*
 * Implements the iDes methods as separate encrypt/decrypt pairs over .NET symmetric ciphers: all
 * but the yt_ pair use single DES with the provider's default CBC mode and PKCS7 padding, and yt_
 * uses Rijndael. The pairs differ in how key and IV bytes are made from strings (UTF-8, ASCII,
 * first eight characters, fixed byte tables, padded text) and how plaintext is encoded (UTF-8,
 * system default, GB2312). They also differ in whether ciphertext is Base64 or uppercase hex, so
 * text from one encoder decodes only with its matching decoder and the same key strings. No state
 * is shared between calls, since each call builds its own provider and streams. Failure results
 * differ per method: exception text, an empty string, the input, a fixed message, null, or an
 * exception that escapes.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace DesForAsp
{
    /// <summary>
    /// Registered for COM under a fixed GUID; AutoDual also publishes the class's own public
    /// instance members as a dual interface, so COM clients can bind to them as well as to iDes.
    /// </summary>
    [Guid("FA93AC21-1378-469A-A95D-CE36AFDB4B1A"),
    ClassInterface(ClassInterfaceType.AutoDual),
    ComVisible(true)]
    public class Des : iDes
    {
        /// <summary>
        /// COM activation needs a public parameterless constructor; the class has no fields to set
        /// up.
        /// </summary>
        public Des() { }
        /// <summary>
        /// Key and IV are both the UTF-8 bytes of desKey, so desKey must encode to exactly 8 bytes
        /// (for example 8 ASCII characters) or setting Key throws and the exception text is
        /// returned instead of ciphertext.
        /// </summary>
        public string encode(string explainText, string desKey)
        {
            try
            {
                DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();
                descsp.Key = Encoding.UTF8.GetBytes(desKey);
                // With the IV equal to the key, the same text and key always produce the same
                // ciphertext.
                descsp.IV = descsp.Key;

                byte[] inputByteArray = Encoding.UTF8.GetBytes(explainText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, descsp.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock pads and writes the last block; without it the final partial
                // block never reaches ms. Example: "hello" is 5 bytes, padded to one 8-byte block,
                // giving 12 Base64 characters.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                // On any failure the exception's full text is returned in place of Base64, so
                // callers must inspect the string to notice an error.
                return ex.ToString();
            }
        }
        /// <summary>
        /// Reverses encode with the same key rule: the Base64 input is decoded, decrypted with key
        /// and IV both from desKey's UTF-8 bytes, and read back as UTF-8.
        /// </summary>
        public string decode(string encryptText, string desKey)//解密
        {
            try
            {
                DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();
                descsp.Key = Encoding.UTF8.GetBytes(desKey);
                descsp.IV = descsp.Key;
                // Invalid Base64 throws here and, like a wrong key that fails the padding check in
                // FlushFinalBlock, ends in the catch.
                byte[] inputByteArray = Convert.FromBase64String(encryptText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, descsp.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                System.Text.Encoding encoding = new System.Text.UTF8Encoding();
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }



        /// <summary>
        /// Uses only the first 8 characters of decryptKey, cut to 8 UTF-8 bytes, with a fixed IV
        /// shared only with encode2, so text from encode3 does not decode here.
        /// </summary>
        public string decode2(string decryptString, string decryptKey)
        {
            try
            {
                // Substring(0, 8) throws for keys shorter than 8 characters. Example: "ÄÖabcdef"
                // gives 10 UTF-8 bytes (2+2+6), and Take(8) keeps the first 8, so a key longer
                // than 8 bytes is silently cut.
                byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8)).Take(8).ToArray();
                byte[] rgbIV = { 0x15, 0x14, 0x76, 0x78, 0x20, 0xAB, 0xCD, 0xEF };
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return System.Text.Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                // Any failure, including a short key or bad Base64, returns the input unchanged,
                // so an undecodable string passes through as if it were plaintext.
                return decryptString;
            }
        }


        /// <summary>
        /// Encrypting counterpart of decode2 with the same key truncation and IV; returns Base64,
        /// or an empty string on any failure.
        /// </summary>
        public string encode2(string encryptString, string encryptKey)
        {
            try
            {
                byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8)).Take(8).ToArray();
                byte[] rgbIV = { 0x15, 0x14, 0x76, 0x78, 0x20, 0xAB, 0xCD, 0xEF };
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch { return ""; }
        }



        /// <summary>
        /// Same scheme as decode2 but with a different fixed IV, so it pairs only with encode3;
        /// failures return the input unchanged.
        /// </summary>
        public string decode3(string decryptString, string decryptKey)
        {
            try
            {
                byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8)).Take(8).ToArray();
                byte[] rgbIV = { 0x13, 0x27, 0x36, 0x73, 0x19, 0xFB, 0xbd, 0xec };
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return System.Text.Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                return decryptString;
            }
        }


        /// <summary>
        /// Same as encode2 except for the IV, which matches decode3; failures give an empty string.
        /// </summary>
        public string encode3(string encryptString, string encryptKey)
        {
            try
            {
                byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8)).Take(8).ToArray();
                byte[] rgbIV = { 0x13, 0x27, 0x36, 0x73, 0x19, 0xFB, 0xbd, 0xec };
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch { return ""; }
        }



        /// <summary>
        /// Key and IV come from two separate strings, each needing exactly 8 UTF-8 bytes; on any
        /// failure the exception text is returned.
        /// </summary>
        public string des_encode(string explainText, string desKey, string desKey2)
        {
            try
            {
                DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();
                descsp.Key = Encoding.UTF8.GetBytes(desKey);
                descsp.IV = Encoding.UTF8.GetBytes(desKey2);

                byte[] inputByteArray = Encoding.UTF8.GetBytes(explainText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, descsp.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        /// <summary>
        /// Setting key and IV and parsing Base64 all happen before the try, so a wrong key length
        /// or malformed input throws to the caller; only errors while decrypting, such as a padding
        /// mismatch from a wrong key, return the fixed error string.
        /// </summary>
        public string des_decode(string encryptText, string desKey, string desKey2)
        {
           DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

            DES.Key = System.Text.Encoding.UTF8.GetBytes(desKey);
            DES.IV = System.Text.Encoding.UTF8.GetBytes(desKey2);
            ICryptoTransform desDecrypt = DES.CreateDecryptor(DES.Key, DES.IV);

            byte[] inputByteArray = Convert.FromBase64String(encryptText);
            MemoryStream ms;
            try
            {
                ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, desDecrypt, CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                cs.Close();
            }
            catch
            {
                return "解码错误";
            }
            // Reading ms after cs.Close works because MemoryStream.ToArray returns the contents
            // even after the stream is closed.
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }



        /// <summary>
        /// Plaintext bytes come from Encoding.Default, key and IV both from desKey's ASCII bytes,
        /// which must number exactly 8. Output is uppercase hex, two characters per byte. With no
        /// try block, a wrong key length throws to the caller.
        /// </summary>
        public string encode_ASCII(string explainText, string desKey)//加密                   
        {
            // A null key yields an empty string rather than an exception.
            if (desKey == null)
            {
                return string.Empty;
            }
            DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
            byte[] inputByteArray = System.Text.Encoding.Default.GetBytes(explainText);
            dsp.Key = System.Text.Encoding.ASCII.GetBytes(desKey);
            dsp.IV = System.Text.Encoding.ASCII.GetBytes(desKey);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, dsp.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder myStr = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Example: 5 plaintext bytes pad to one 8-byte block, printed as 16 hex
                // characters.
                myStr.AppendFormat("{0:X2}", b);
            }
            return myStr.ToString();
        }
        /// <summary>
        /// Inverts encode_ASCII by parsing hex pairs, decrypting with key and IV from desKey's
        /// ASCII bytes, and decoding with Encoding.Default; any failure, including a null key,
        /// returns the fixed string "err".
        /// </summary>
        public string decode_ASCII(string encryptText, string desKey)//解密
        {
            try
            {
                if (encryptText == null)
                {
                    return string.Empty;
                }
                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                // Length / 2 truncates, so a trailing odd character is ignored: "0A1" gives one
                // byte, 0x0A.
                byte[] byEnc = new byte[encryptText.Length / 2];
                for (int i = 0; i < encryptText.Length / 2; i++)
                {
                    // A non-hex pair makes Convert.ToInt32 throw a FormatException, which lands in
                    // the catch.
                    int z = Convert.ToInt32(encryptText.Substring(i * 2, 2), 16);
                    byEnc[i] = (byte)z;
                }

                dsp.Key = System.Text.Encoding.ASCII.GetBytes(desKey);
                dsp.IV = System.Text.Encoding.ASCII.GetBytes(desKey);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, dsp.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(byEnc, 0, byEnc.Length);
                cs.FlushFinalBlock();
               
                // This must be the same default encoding encode_ASCII used; on a machine with a
                // different system code page the bytes read back differently.
                return System.Text.Encoding.Default.GetString(ms.ToArray());
            }
            catch
            {
                return "err";
            }
        }



        /// <summary>
        /// Encrypts with Rijndael at its default sizes, with the key from yt_GetKey and the IV from
        /// yt_GetIV; returns Base64, or an empty string on any failure, including a null key.
        /// </summary>
        public string yt_encode(string explainText, string desKey)
        {
            try
            {
                SymmetricAlgorithm sa = new RijndaelManaged();
                byte[] byteIn = System.Text.Encoding.UTF8.GetBytes(explainText);
                MemoryStream ms = new MemoryStream();
                sa.Key = yt_GetKey(desKey);
                sa.IV = yt_GetIV();
                ICryptoTransform transform = sa.CreateEncryptor();
                CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);
                cs.Write(byteIn, 0, byteIn.Length);
                cs.FlushFinalBlock();
                // ToArray still returns the written bytes after Close, so closing first does not
                // lose the result.
                ms.Close();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }



        //############## YT解密
        public string yt_decode(string encryptText, string desKey)//解密
        {
            try
            {
                // Decrypts by reading through a CryptoStream; StreamReader decodes the plaintext
                // as UTF-8 unless a byte-order mark says otherwise, and any failure yields an
                // empty string.
                SymmetricAlgorithm sa = new RijndaelManaged();
                byte[] byteIn = Convert.FromBase64String(encryptText);
                MemoryStream ms = new MemoryStream(byteIn, 0, byteIn.Length);
                sa.Key = yt_GetKey(desKey);
                sa.IV = yt_GetIV();
                ICryptoTransform transform = sa.CreateDecryptor();
                CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs);
                return sr.ReadToEnd();

            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Builds the Rijndael key from text: GenerateKey is called only to learn the default key
        /// length (32 bytes for the 256-bit default), and the generated key is discarded. The text
        /// is then cut or right-padded with spaces to that length. Example: "abc" becomes "abc"
        /// followed by 29 spaces.
        /// </summary>
        internal static byte[] yt_GetKey(string keyText)
        {
            SymmetricAlgorithm sa = new RijndaelManaged();
            string s = keyText;
            sa.GenerateKey();
            int length = sa.Key.Length;
            if (s.Length > length)
                s = s.Substring(0, length);
            else if (s.Length < length)
                s = s.PadRight(length, ' ');
            // ASCII encoding turns non-ASCII characters into '?' bytes.
            return System.Text.ASCIIEncoding.ASCII.GetBytes(s);
        }
        /// <summary>
        /// Applies the same fitting as yt_GetKey to a fixed text and the default IV length (16
        /// bytes for Rijndael's 128-bit default block), cutting the 17-character text to its first
        /// 16, so every yt_ call uses the same IV.
        /// </summary>
        internal static byte[] yt_GetIV()
        {
            SymmetricAlgorithm sa = new RijndaelManaged();
            string s = "YT_IV_PLACEHOLDER";
            sa.GenerateIV();
            int length = sa.IV.Length;
            if (s.Length > length)
                s = s.Substring(0, length);
            else if (s.Length < length)
                s = s.PadRight(length, ' ');
            return System.Text.ASCIIEncoding.ASCII.GetBytes(s);
        }

        /// <summary>
        /// Builds an 8-character key by turning each code point in OUT1 into a char, then delegates
        /// to the static overload.
        /// </summary>
        public string AliFresh_Encrypt(string pToEncrypt)
        {
            string OUT = "";
            int[] OUT1 = { 49, 50, 51, 52, 53, 54, 55, 56 };
            foreach (int fkey in OUT1)
            {
               OUT = OUT + ((char)fkey).ToString();
            
            }
           // With two arguments, this call resolves to the static overload below.
           return DesForAsp.Des.AliFresh_Encrypt(pToEncrypt, OUT);
        }
        /// <summary>
        /// Encodes the text as GB2312, uses sKey's ASCII bytes as both key and IV (exactly 8 are
        /// required), and returns uppercase hex. Nothing is caught, so errors reach the caller.
        /// </summary>
        public static string AliFresh_Encrypt(string pToEncrypt, string sKey)
        {

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.GetEncoding("GB2312").GetBytes(pToEncrypt);
            des.Key = Encoding.ASCII.GetBytes(sKey);//字符串转换成ASCII码
            des.IV = Encoding.ASCII.GetBytes(sKey);//字符串转换成ASCII码
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="pToDecrypt"></param>
        /// <returns></returns>
        public string  AliFresh_Decrypt(string pToDecrypt)
        {
            // Rebuilds the same 8-character key as AliFresh_Encrypt, so output of one round-trips
            // through the other.
            string OUT = "";
            int[] OUT1 = { 49, 50, 51, 52, 53, 54, 55, 56 };
            foreach (int fkey in OUT1)
            {
                OUT = OUT + ((char)fkey).ToString();

            }
            return AliFresh_Decrypt(pToDecrypt, OUT);

        }
        /// <summary>
        /// Parses hex pairs as decode_ASCII does (a trailing odd character is dropped and bad hex
        /// throws), decrypts with sKey as key and IV, and decodes as GB2312. Nothing is caught
        /// here.
        /// </summary>
        public static string AliFresh_Decrypt(string pToDecrypt, string sKey)
        {


             DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            {
                for (int x = 0; x < pToDecrypt.Length / 2; x++)
                {
                    int i = (System.Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                    inputByteArray[x] = (byte)i;
                }
            }
            des.Key = Encoding.ASCII.GetBytes(sKey);//字符串转换成ASCII码
            des.IV = Encoding.ASCII.GetBytes(sKey);//字符串转换成ASCII码
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return System.Text.Encoding.GetEncoding("GB2312").GetString(ms.ToArray());
        }
        /// <summary>
        /// Key and IV are the ASCII bytes of two separate strings, 8 each. A StreamWriter, UTF-8 by
        /// default, encodes the text into the CryptoStream; it is flushed before FlushFinalBlock so
        /// its buffered bytes are part of the ciphertext.
        /// </summary>
        public string zx_encode(string explainText, string des_Key, string des_rgbIV)//加密
        {
            try
            {

                byte[] Byte_Key = System.Text.ASCIIEncoding.ASCII.GetBytes(des_Key);
                byte[] Byte_rgbIV = System.Text.ASCIIEncoding.ASCII.GetBytes(des_rgbIV);
                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, dsp.CreateEncryptor(Byte_Key, Byte_rgbIV), CryptoStreamMode.Write);
                StreamWriter sw = new StreamWriter(cs);
                sw.Write(explainText);
                sw.Flush();
                cs.FlushFinalBlock();
                sw.Flush();
                // GetBuffer returns the whole internal array, which can be longer than the data,
                // so only ms.Length bytes are encoded.
                return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// Has three kinds of result. Input that is not Base64 gives null, and any other error,
        /// such as a bad key length or padding mismatch, returns the input unchanged. Otherwise
        /// StreamReader returns the decrypted text.
        /// </summary>
        public string zx_decode(string encryptText, string des_Key, string des_rgbIV)//解密
        {
            try
            {
                byte[] inputByteArray;
                byte[] Byte_Key = System.Text.ASCIIEncoding.ASCII.GetBytes(des_Key);
                byte[] Byte_rgbIV = System.Text.ASCIIEncoding.ASCII.GetBytes(des_rgbIV);
                try
                {
                    inputByteArray = Convert.FromBase64String(encryptText);
                }
                catch
                {
                    return null;
                }
                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream(inputByteArray);
                CryptoStream cs = new CryptoStream(ms, dsp.CreateDecryptor(Byte_Key, Byte_rgbIV), CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs);
                return sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                return encryptText;
            }
        }
        /// <summary>
        /// 指定一个密钥，加密字符串
        /// </summary>
        /// <param name="sourceString">原字符串</param>
        /// <param name="des_Key">密钥</param>
        /// <param name="des_rgbIV"></param>
        /// <returns></returns>
        public string LB_Encrypt(string sourceString, string des_Key, string des_rgbIV)
        {
            // Key and IV are the UTF-8 bytes of two separate strings, each needing 8 bytes; any
            // failure yields an empty string, which a success never returns because even empty
            // input pads to one block.
            string encryptedString;
            MemoryStream memoryStrm = new MemoryStream();

            try
            {
                byte[] bData = System.Text.Encoding.UTF8.GetBytes(sourceString);
                byte[] bKey = System.Text.Encoding.UTF8.GetBytes(des_Key);
                byte[] bIV = System.Text.Encoding.UTF8.GetBytes(des_rgbIV);

                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                // Disposing the CryptoStream also closes memoryStrm; ToArray below still works on
                // a closed MemoryStream.
                using (CryptoStream cryptoStrm = new CryptoStream(memoryStrm, des.CreateEncryptor(bKey, bIV), CryptoStreamMode.Write))
                {
                    cryptoStrm.Write(bData, 0, bData.Length);

                    cryptoStrm.FlushFinalBlock();
                }

                encryptedString = Convert.ToBase64String(memoryStrm.ToArray());

            }
            catch (Exception ex)
            {
                encryptedString = "";
            }
            finally
            {
                if (memoryStrm != null)
                    memoryStrm.Dispose();
            }
            return encryptedString;
        }

        /// <summary>
        /// 指定一个密钥，解密字符串
        /// </summary>
        /// <param name="encryptedString">原字符串</param>
        /// <param name="des_Key">密钥</param>
        /// <returns></returns>
        public string LB_Decrypt(string encryptedString, string des_Key, string des_rgbIV)
        {
            // Mirrors LB_Encrypt with the decryptor; an empty result means either a failure or an
            // empty original text.
            string decryptedString;
            MemoryStream memoryStrm = new MemoryStream();

            try
            {

                byte[] bKey = System.Text.Encoding.UTF8.GetBytes(des_Key);
                byte[] bIV = System.Text.Encoding.UTF8.GetBytes(des_rgbIV);

                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] bData = Convert.FromBase64String(encryptedString);
                using (CryptoStream cryptoStrm = new CryptoStream(memoryStrm, des.CreateDecryptor(bKey, bIV), CryptoStreamMode.Write))
                {
                    cryptoStrm.Write(bData, 0, bData.Length);
                    cryptoStrm.FlushFinalBlock();
                }
                decryptedString = System.Text.Encoding.UTF8.GetString(memoryStrm.ToArray());


            }
            catch (Exception Ex)
            {
                decryptedString = "";
            }
            finally
            {
                if (memoryStrm != null)
                    memoryStrm.Dispose();
            }
            return decryptedString;
        }

    }

}
