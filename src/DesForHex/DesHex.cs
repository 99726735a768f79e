/*
 * Encrypts and decrypts text with DES using the SymmetricAlgorithm defaults, CBC with PKCS7
 * padding, and writes cipher bytes as uppercase hex through RSACode's hex helpers. The two method
 * pairs differ only in how text and keys become bytes: UTF-8 throughout, or the default encoding
 * for text with an ASCII key and vector. All four run through the shared Transform, which RC2Code
 * also calls with its own algorithm, and turn any exception into "err".
 */
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using RSAForDll;

namespace DesForHex
{
    /// <summary>
    /// DES 加密解密，desKey 为密钥，desKey2 为向量，密文为十六进制
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("1CCBB6F3-C2BF-4105-A26C-B515ED5A9108")]
    public class DesHex : iDesHex
    {
        public DesHex()
        {
        }

        public string hexdes_encode(string explainText, string desKey, string desKey2)
        {
            try
            {
                // DES needs an 8-byte key and vector, so a key whose UTF-8 form is not 8 bytes
                // throws and returns "err"; "1234567", for example, is only 7 bytes.
                return RSACode.byteToHexStr(Transform(new DESCryptoServiceProvider(), Encoding.UTF8.GetBytes(explainText), Encoding.UTF8.GetBytes(desKey), Encoding.UTF8.GetBytes(desKey2), true));
            }
            catch
            {
                return "err";
            }
        }

        public string hexdes_decode(string encryptText, string desKey, string desKey2)
        {
            try
            {
                // Non-hex input also ends in the catch and returns "err", as the tests expect.
                return Encoding.UTF8.GetString(Transform(new DESCryptoServiceProvider(), RSACode.strToToHexByte(encryptText), Encoding.UTF8.GetBytes(desKey), Encoding.UTF8.GetBytes(desKey2), false));
            }
            catch
            {
                return "err";
            }
        }

        public string hexencode_ASCII(string explainText, string desKey, string desKey2)
        {
            try
            {
                // ASCII turns each non-ASCII key character into '?', still one byte each, so any
                // 8-character key and vector give 8 bytes here.
                return RSACode.byteToHexStr(Transform(new DESCryptoServiceProvider(), Encoding.Default.GetBytes(explainText), Encoding.ASCII.GetBytes(desKey), Encoding.ASCII.GetBytes(desKey2), true));
            }
            catch
            {
                return "err";
            }
        }

        public string hexdecode_ASCII(string encryptText, string desKey, string desKey2)
        {
            try
            {
                return Encoding.Default.GetString(Transform(new DESCryptoServiceProvider(), RSACode.strToToHexByte(encryptText), Encoding.ASCII.GetBytes(desKey), Encoding.ASCII.GetBytes(desKey2), false));
            }
            catch
            {
                return "err";
            }
        }

        //以密钥和向量加密或解密，RC2ForDll.RC2Code 也用它
        internal static byte[] Transform(SymmetricAlgorithm algorithm, byte[] input, byte[] key, byte[] iv, bool encrypt)
        {
            // The Key and IV setters check lengths against the algorithm, so a wrong size throws
            // before any data is touched.
            algorithm.Key = key;
            algorithm.IV = iv;
            ICryptoTransform transform = encrypt ? algorithm.CreateEncryptor() : algorithm.CreateDecryptor();
            // The whole input is processed in one call, with padding added or stripped, so the
            // output length can differ from the input length.
            return transform.TransformFinalBlock(input, 0, input.Length);
        }
    }
}
