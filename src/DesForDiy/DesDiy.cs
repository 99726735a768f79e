/*
 * Provides two pairs of DES encode and decode methods that share one scheme and differ only in
 * their fixed IV. Each method takes the first 8 characters of the key as its key bytes. It pushes
 * the data through a CryptoStream in Write mode into a MemoryStream, then returns Base64
 * ciphertext or UTF-8 plaintext. Text encoded by one pair does not decode correctly with the
 * other, because the IVs differ. Any exception comes back as the literal string "err".
 */
using System;
using System.Linq;
using System.Text;

using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;

namespace DesForDiy
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E8877D01-74EC-4F64-940A-B2676921A890")]
    public class DesDiy : iDesDiy
    {

        public DesDiy()
        {
        }

        public string yf_decode(string Str, string Key)
        {
            try
            {
                // Substring(0, 8) throws for keys shorter than 8 characters, which ends in "err".
                // Eight characters give at least 8 UTF-8 bytes, and Take(8) trims any extra from
                // multi-byte characters, so the key is always exactly 8 bytes.
                byte[] rgbKey = UTF8Encoding.UTF8.GetBytes(Key.Substring(0, 8)).Take(8).ToArray();   //按照UTF8编码格式把输入Des7密钥的字符赋值给字符串数组
                // Must equal the IV in yf_encode, or the first decrypted block comes out wrong.
                byte[] rgbIV = new byte[8] { 0x12, 0x44, 0x56, 0x78, 0x88, 0xab, 0xcd, 0xef };   //定义个数位八的iv向量数组
                byte[] bytesSource = Convert.FromBase64String(Str);
                DESCryptoServiceProvider cryProvider = new DESCryptoServiceProvider();

                MemoryStream ms = new MemoryStream();

                // Decryption also runs in Write mode: the ciphertext is written in and the
                // plaintext accumulates in ms.
                CryptoStream CStream = new CryptoStream(ms, cryProvider.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);

                CStream.Write(bytesSource, 0, bytesSource.Length);
                // FlushFinalBlock processes the last block and checks and removes the padding; a
                // wrong key or truncated input usually throws here.
                CStream.FlushFinalBlock();

                return UTF8Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                // Invalid Base64, a short or null key, or a padding error all end here, and this
                // result looks the same as a real plaintext "err".
                return "err";
            }
        }

        public string yf_encode(string Str, string Key)
        {
            try
            {
                byte[] rgbKey = UTF8Encoding.UTF8.GetBytes(Key.Substring(0, 8)).Take(8).ToArray();   //按照UTF8编码格式把输入Des7密钥的字符赋值给字符串数组
                byte[] rgbIV = new byte[8] { 0x12, 0x44, 0x56, 0x78, 0x88, 0xab, 0xcd, 0xef };   //定义个数位八的iv向量数组
                byte[] bytesSource = UTF8Encoding.UTF8.GetBytes(Str);
                DESCryptoServiceProvider cryProvider = new DESCryptoServiceProvider();

                MemoryStream ms = new MemoryStream();

                CryptoStream CStream = new CryptoStream(ms, cryProvider.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);

                CStream.Write(bytesSource, 0, bytesSource.Length);
                // Without FlushFinalBlock the padded last block would never reach ms. The output
                // is the UTF-8 length rounded up to the next multiple of 8 before Base64, e.g. 3
                // bytes give 8 and 8 bytes give 16.
                CStream.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return "err";
            }
        }

        public string jcw_decode(string Str, string Key)
        {
            try
            {
                byte[] rgbKey = UTF8Encoding.UTF8.GetBytes(Key.Substring(0, 8)).Take(8).ToArray();   //按照UTF8编码格式把输入Des7密钥的字符赋值给字符串数组
                // Same scheme as yf_decode but with the IV from jcw_encode, so it decodes only
                // that method's output.
                byte[] rgbIV = new byte[8] { 0x15, 0x14, 0x76, 0x78, 0x20, 0xab, 0xcd, 0xef };  //定义个数位八的iv向量数组
                byte[] bytesSource = Convert.FromBase64String(Str);
                DESCryptoServiceProvider cryProvider = new DESCryptoServiceProvider();

                MemoryStream ms = new MemoryStream();

                CryptoStream CStream = new CryptoStream(ms, cryProvider.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);

                CStream.Write(bytesSource, 0, bytesSource.Length);
                CStream.FlushFinalBlock();

                return UTF8Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                return "err";
            }
        }

        public string jcw_encode(string Str, string Key)
        {
            try
            {
                byte[] rgbKey = UTF8Encoding.UTF8.GetBytes(Key.Substring(0, 8)).Take(8).ToArray();
                byte[] rgbIV = new byte[8] { 0x15, 0x14, 0x76, 0x78, 0x20, 0xab, 0xcd, 0xef };
                byte[] bytesSource = UTF8Encoding.UTF8.GetBytes(Str);
                DESCryptoServiceProvider cryProvider = new DESCryptoServiceProvider();

                MemoryStream ms = new MemoryStream();

                CryptoStream CStream = new CryptoStream(ms, cryProvider.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);

                CStream.Write(bytesSource, 0, bytesSource.Length);
                CStream.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return "err";
            }
        }
    }
}
