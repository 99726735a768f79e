/*
 * Encrypts and decrypts strings with Rijndael at its default sizes and default mode, exchanging
 * the ciphertext as Base64. Both public methods take the key from the caller's string through
 * GetLegalKey and the IV from a fixed built-in string through GetLegalIV. Because the IV never
 * changes, the same text and key always give the same ciphertext. Plaintext goes in as UTF-8 and
 * comes back through StreamReader. Any exception in either direction becomes an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;

namespace CrypForDll
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("7DEAF63F-A929-4072-8E1B-C29AA78E4BA5")]
    public class Cryp : iCryp
    {
        public Cryp()
        {
        }

        /// <summary>
        /// 解密成字符串
        /// </summary>
        /// <param name="Source">密文</param>
        /// <param name="Key">密钥</param>
        /// <returns>解密结果字符串。</returns>
        public string Decrypto(string Source, string Key)
        {
            try
            {
                SymmetricAlgorithm mobjCryptoService = new RijndaelManaged();
                byte[] Buffer = Convert.FromBase64String(Source);
                MemoryStream ms = new MemoryStream(Buffer, 0, Buffer.Length);

                // GetLegalKey cuts or pads the key string to the default Rijndael key length, so
                // both sides must pass the same key string.
                mobjCryptoService.Key = GetLegalKey(Key);
                mobjCryptoService.IV = GetLegalIV();
                //Create the decryptor and Initialize   
                ICryptoTransform ct = mobjCryptoService.CreateDecryptor();
                // In Read mode the CryptoStream decrypts as StreamReader pulls bytes, and the
                // padding of the last block is checked as ReadToEnd finishes, so a wrong key
                // usually fails there and returns an empty string.
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs);
                return sr.ReadToEnd();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="Source">原文</param>
        /// <param name="Key">密钥</param>
        /// <returns>加密结果字符串。</returns>
        public string Encrypto(string Source, string Key)
        {
            try
            {
                SymmetricAlgorithm mobjCryptoService = new RijndaelManaged();
                Byte[] Buffer = Encoding.UTF8.GetBytes(Source);
                MemoryStream ms = new MemoryStream();
         
                mobjCryptoService.Key = GetLegalKey(Key);
                mobjCryptoService.IV = GetLegalIV();
                //Create the encryptor and Initialize   
                ICryptoTransform ct = mobjCryptoService.CreateEncryptor();
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                cs.Write(Buffer, 0, Buffer.Length);
                // FlushFinalBlock writes the padded last block; without it the final partial block
                // would never reach ms.
                cs.FlushFinalBlock();
                // MemoryStream.ToArray still works after Close, so the bytes can be read once the
                // stream is closed.
                ms.Close();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Makes the key exactly as long as a freshly generated Rijndael key, 32 bytes by default,
        /// cutting longer strings and padding shorter ones with spaces, e.g. "abc" becomes "abc"
        /// followed by 29 spaces. GenerateKey is called only to learn that length.
        /// </summary>
        private static byte[] GetLegalKey(string Key)
        {
            SymmetricAlgorithm mobjCryptoService = new RijndaelManaged();
            string sTemp = Key;
            mobjCryptoService.GenerateKey();
            int intLength = mobjCryptoService.Key.Length;
            if (sTemp.Length > intLength)
                sTemp = sTemp.Substring(0, intLength);
            else if (sTemp.Length < intLength)
                sTemp = sTemp.PadRight(intLength, ' ');
            // ASCII encoding turns each non-ASCII character into '?', so keys that differ only in
            // such characters give the same bytes.
            return ASCIIEncoding.ASCII.GetBytes(sTemp);
        }

        /// <summary>
        /// Sizes a fixed string to the IV length, 16 bytes for the default block size, in the same
        /// way GetLegalKey sizes the key, so every call returns the same IV.
        /// </summary>
        private static byte[] GetLegalIV()
        {
            SymmetricAlgorithm mobjCryptoService = new RijndaelManaged();
            string sTemp = "E4ghj*Ghg7!rNIfb&95GUY86GfghUb#er57HBh(u%g6HJ($jhWk7&!hg4ui%$hjk";
            mobjCryptoService.GenerateIV();
            int intLength = mobjCryptoService.IV.Length;
            if (sTemp.Length > intLength)
                sTemp = sTemp.Substring(0, intLength);
            else if (sTemp.Length < intLength)
                sTemp = sTemp.PadRight(intLength, ' ');
            return ASCIIEncoding.ASCII.GetBytes(sTemp);
        }
    }
}
