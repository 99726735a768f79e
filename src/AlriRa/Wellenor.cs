/*
 * Encrypts and decrypts text with Triple DES in ECB mode, using the MD5 hash of the key string as
 * the cipher key. The string Encrypt turns text and key into bytes with Encoding.Default and
 * returns Base64, and the string Decrypt reverses that. The byte overloads do the cipher work,
 * with MakeMD5 deriving the key for both directions. Decryption turns any failure into an empty
 * string, while encryption lets exceptions reach the caller.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace AlriRa
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("457339FF-2589-4ABE-BAA2-FD580FD138D9")]
    public class Wellenor : iWellenor
    {
        public Wellenor()
        {
        }

        public string Decrypt(string original, string key)
        {
            // The COM-facing overload decodes the result with Encoding.Default, the same encoding
            // Encrypt(string, string) uses for the plaintext.
            return Decrypt(original, key, Encoding.Default);
        }

        public static string Decrypt(string encrypted, string key, Encoding encoding)
        {
            try
            {
                byte[] buf_encrypted = Convert.FromBase64String(encrypted);
                // The key is always read with Encoding.Default, whatever encoding is passed, so it
                // hashes to the same bytes Encrypt(string, string) used.
                byte[] buf_key = Encoding.Default.GetBytes(key);
                return encoding.GetString(Decrypt(buf_encrypted, buf_key));
            }
            catch (Exception)
            {
                // Bad Base64, a wrong key, a padding error or a null argument all end here, so an
                // empty result cannot be told apart from an empty plaintext.
                return "";
            }
        }

        public static byte[] Decrypt(byte[] encrypted, byte[] key)
        {
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
            // MD5 yields 16 bytes, which is the two-key Triple DES key length.
            provider.Key = MakeMD5(key);
            provider.Mode = System.Security.Cryptography.CipherMode.ECB;
            return provider.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length);
        }

        public static byte[] MakeMD5(byte[] original)
        {
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            byte[] keyhash = hashmd5.ComputeHash(original);
            return keyhash;
        }

        public string Encrypt(string original, string key)
        {
            byte[] buf_original = Encoding.Default.GetBytes(original);
            byte[] buf_key = Encoding.Default.GetBytes(key);
            return Convert.ToBase64String(Encrypt(buf_original, buf_key));
        }

        public static byte[] Encrypt(byte[] original, byte[] key)
        {
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
            provider.Key = MakeMD5(key);
            provider.Mode = System.Security.Cryptography.CipherMode.ECB;
            // With the default PKCS7 padding the output is rounded up to the next multiple of 8
            // bytes, e.g. 5 bytes of text give 8 and 8 bytes give 16.
            return provider.CreateEncryptor().TransformFinalBlock(original, 0, original.Length);
        }
    }
}
