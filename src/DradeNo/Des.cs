/*
 * Obscures text by XOR-ing its UTF-8 bytes with the characters of a key repeated in a cycle,
 * writing each result byte as two lowercase hex digits, and reverses that. encode_ASCII with
 * decode_ASCII and Encstring with Decstring are two identical pairs, so output from either encoder
 * decodes with either decoder. An empty key falls back to a built-in default, and empty input
 * returns an empty string. The decoders have no catch, so malformed hex reaches the caller as an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace DradeNo
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Des:iDes
    {
        public Des()
        {

        }

        /// <summary>
        /// 对字符串进行密钥异或加密(返回十六进制字符串)
        /// </summary>
        /// <param name="explainText">需要加密的字符串</param>
        /// <param name="desKey">密钥</param>
        /// <returns>加密后的字符串</returns>
        public string encode_ASCII(string explainText, string desKey)
        {
            if ("" == explainText) return "";
            // Encoder and decoder must see the same key, so this same default is applied on both
            // sides.
            if ("" == desKey) desKey = "nswdxpg";

            //将传入的字符串转变为byte数组
            byte[] explainBYTE = System.Text.Encoding.UTF8.GetBytes(explainText);

            //获取字符串和密钥的长度
            int explainLength = explainBYTE.Length;
            // The key cycles by character count, and the (byte) cast keeps only the low 8 bits of
            // each character, so characters above 255 lose their high byte.
            int desKeyLength = desKey.Length;

            //密钥异或循环用
            int desKeyIndex = 0;

            //加密后的密文
            string encrypt = "";
            //进行异或(加密)
            for (int i = 0; i < explainLength; i++)
            {
                // PadLeft keeps every byte at two digits; with key character 'k' (0x6B), 'A'
                // (0x41) gives 0x2A, written "2a", and 'a' (0x61) gives 0x0A, which hex conversion
                // writes as "a" and padding makes "0a".
                encrypt += Convert.ToString(explainBYTE[i] ^ (byte)desKey[desKeyIndex], 16).PadLeft(2, '0');

                //往后进一格
                desKeyIndex = (desKeyIndex + 1) % desKeyLength;
            }

            //返回加密后的字符串
            return encrypt;
        }

        /// <summary>
        /// 密钥异或解密(返回的是解密之后的字符串)
        /// </summary>
        /// <param name="encryptText">需要解密的密文</param>
        /// <param name="desKey">解密密钥</param>
        /// <returns>返回解密之后的字符串</returns>
        public string decode_ASCII(string encryptText, string desKey)
        {
            // The ciphertext is trimmed and read two characters at a time, so it must be an
            // even-length hex string. An odd length makes encryptByte[i + 1] run past the end, and
            // non-hex characters make Convert.ToInt16 throw.
            if ("" == encryptText) return "";
            if ("" == desKey) desKey = "nswdxpg";

            //将加密的字符串转变为byte数组
            byte[] encryptByte = System.Text.Encoding.UTF8.GetBytes(encryptText.Trim());

            //获取字符串和密钥的长度
            int encryptLength = encryptByte.Length;
            int desKeyLength = desKey.Length;

            //密钥异或循环用
            int desKeyIndex = 0;

            //记录ASCII对照表
            int encryptTemp = 0;

            //把二进制转换为String对象
            var temp_bytes = new List<byte>();

            //解密编码
            for (int i = 0; i < encryptLength; i = i + 2)
            {
                //16进制转换：解密
                encryptTemp = (Convert.ToInt16(string.Format("{0}{1}", Convert.ToChar(encryptByte[i]), Convert.ToChar(encryptByte[i + 1])), 16) ^ (byte)desKey[desKeyIndex]);
                // Each hex pair is XOR-ed with the same key character used to encode it, e.g. "2a"
                // is 0x2A, and 0x2A XOR 'k' (0x6B) gives 0x41 again.
                temp_bytes.Add((byte)encryptTemp);
                //往后进一格
                desKeyIndex = (desKeyIndex + 1) % desKeyLength;

            }
            var bytes = temp_bytes.ToArray();
            // The bytes are decoded as UTF-8 only at the end, so characters that took several
            // bytes come back whole. A wrong key can produce invalid sequences, which become
            // replacement characters rather than an error.
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 对字符进行异或加密 (可以加密字符串，数字，特殊字符等）
        /// </summary>
        /// <param name="str">需要加密的字符串</param>
        /// <param name="key">密钥</param>
        /// <returns>加密后的字符串 </returns>
        public string Encstring(string str, string key)
        {
            // A null str or key is not caught by these checks and throws further down.
            if ("".Equals(str)) return "";
            if ("".Equals(key)) key = "nswdxpg";  //密钥

            //将传入的字符串转变为byte数组
            byte[] encrystr = System.Text.Encoding.UTF8.GetBytes(str);

            //获取字符串和密钥的长度
            int strLength = encrystr.Length;
            int keyLength = key.Length;

            //密钥异或循环用
            int keyIndex = 0;

            //加密后的密文
            string encrypt = "";
            //进行异或(加密)
            for (int i = 0; i < strLength; i++)
            {
                // This is the same XOR-and-hex step as encode_ASCII, so the output of either
                // encoder decodes with either decoder.
                encrypt += Convert.ToString(encrystr[i] ^ (byte)key[keyIndex], 16).PadLeft(2, '0');

                //往后进一格
                keyIndex = (keyIndex + 1) % keyLength;
            }

            //返回加密后的字符串
            return encrypt;
        }

        /// <summary>
        /// 对异或加密的字符进行解密 
        /// </summary>
        /// <param name="str">需要解密的字符串</param>
        /// <param name="key">密钥</param>
        /// <returns>解密后的字符串 </returns>
        public string Decstring(string str, string key)
        {
            if ("".Equals(str)) return "";
            if ("".Equals(key)) key = "nswdxpg";

            // Surrounding whitespace is trimmed before the hex digits are paired, as in
            // decode_ASCII.
            byte[] encryptByte = System.Text.Encoding.UTF8.GetBytes(str.Trim());

            //获取字符串和密钥的长度
            int encryptLength = encryptByte.Length;
            int desKeyLength = key.Length;

            //密钥异或循环用
            int desKeyIndex = 0;

            //记录ASCII对照表
            int encryptTemp = 0;

            //把二进制转换为String对象
            var temp_bytes = new List<byte>();

            //解密编码
            for (int i = 0; i < encryptLength; i = i + 2)
            {
                //16进制转换：解密
                encryptTemp = (Convert.ToInt16(string.Format("{0}{1}", Convert.ToChar(encryptByte[i]), Convert.ToChar(encryptByte[i + 1])), 16) ^ (byte)key[desKeyIndex]);
                temp_bytes.Add((byte)encryptTemp);
                //往后进一格
                desKeyIndex = (desKeyIndex + 1) % desKeyLength;

            }
            var bytes = temp_bytes.ToArray();
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
    }
}
