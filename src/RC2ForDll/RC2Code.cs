/*
 * Encrypts and decrypts UTF-8 text with RC2 through DesHex.Transform, writes the cipher as Base64
 * and returns an empty string on any error. One pair takes the key and vector as text; the yt_
 * pair derives them from DesForAsp.Des's yt_ helpers, cut to RC2's default sizes.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using DesForAsp;
using DesForHex;

namespace RC2ForDll
{
    /// <summary>
    /// RC2 加密解密，与 DesForAsp.Des 的 des_encode、yt_encode 相对应
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("B07A7F1E-E6C3-445F-9859-1CF30D2C52D1")]
    public class RC2Code : iRC2
    {
        public RC2Code()
        {
        }

        public string rc2_encode(string explainText, string desKey, string desKey2)
        {
            try
            {
                // The UTF-8 key must be 5 to 16 bytes and the vector exactly 8, or setting them
                // throws and "" is returned.
                return Convert.ToBase64String(DesHex.Transform(new RC2CryptoServiceProvider(), Encoding.UTF8.GetBytes(explainText), Encoding.UTF8.GetBytes(desKey), Encoding.UTF8.GetBytes(desKey2), true));
            }
            catch
            {
                return "";
            }
        }

        public string rc2_decode(string encryptText, string desKey, string desKey2)
        {
            try
            {
                // A wrong key need not throw: if the padding happens to strip cleanly the result
                // is garbled text, not "".
                return Encoding.UTF8.GetString(DesHex.Transform(new RC2CryptoServiceProvider(), Convert.FromBase64String(encryptText), Encoding.UTF8.GetBytes(desKey), Encoding.UTF8.GetBytes(desKey2), false));
            }
            catch
            {
                return "";
            }
        }

        public string yt_RC2Encrypt(string Str, string Key)
        {
            try
            {
                return Convert.ToBase64String(DesHex.Transform(new RC2CryptoServiceProvider(), Encoding.UTF8.GetBytes(Str), yt_GetKey(Key), yt_GetIV(), true));
            }
            catch
            {
                return "";
            }
        }

        public string yt_RC2Decrypt(string Str, string Key)
        {
            try
            {
                return Encoding.UTF8.GetString(DesHex.Transform(new RC2CryptoServiceProvider(), Convert.FromBase64String(Str), yt_GetKey(Key), yt_GetIV(), false));
            }
            catch
            {
                return "";
            }
        }

        //yt_ 的密钥与向量截至 RC2 的长度（Rijndael 的更长）
        private static byte[] yt_GetKey(string keyText)
        {
            // A throwaway provider supplies the default key length, 16 bytes for RC2's 128-bit
            // default; Take keeps fewer bytes if the source is shorter.
            return Des.yt_GetKey(keyText).Take(new RC2CryptoServiceProvider().Key.Length).ToArray();
        }

        private static byte[] yt_GetIV()
        {
            // The vector is cut the same way, to the 8-byte RC2 block size.
            return Des.yt_GetIV().Take(new RC2CryptoServiceProvider().IV.Length).ToArray();
        }
    }
}
