/*
 * Encodes text as pairs of characters from a 62-character alphabet with a random salt for each
 * byte, and decodes such pairs back. EnCode takes the Encoding.Default bytes of the text, XORs
 * each with a salt from 0 to 5, and writes two alphabet characters per byte. DeCode reverses that
 * using the salt carried in the second character. Because the salt is random, the same text
 * encodes differently on each call, and each variant decodes to the original.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace TortaTra
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("CF8C7031-F9C6-4B59-A11C-23F3901DA9C9")]
    public class Code : iCode
    {
        /// <summary>
        /// The 62 characters are all distinct, so IndexOf recovers each position, and the length 62
        /// is the base used to split each byte.
        /// </summary>
        private const string ENCODE_DECODE_B = "123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0";

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Code()
        {
        }
        #endregion

        #region 解密
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="encryptText">密文</param>
        /// <returns></returns>
        public string DeCode(string encryptText)
        {
            if (string.IsNullOrEmpty(encryptText))
                return "";

            try
            {
                int index = 0;
                int length = ENCODE_DECODE_B.Length;
                // An odd-length input makes encryptText[i + 1] run past the end on the last pair,
                // which ends in the catch with an empty string.
                byte[] buffer = new byte[encryptText.Length / 2];
                for (int i = 0; i < encryptText.Length; i += 2)
                {
                    int index_c1 = ENCODE_DECODE_B.IndexOf(encryptText[i]);
                    int index_c2 = ENCODE_DECODE_B.IndexOf(encryptText[i + 1]);
                    // Splits the second index back into the high part (index / 8) and the salt
                    // (the remainder); for "5c", 11 gives high 1 and salt 3, the byte is 1*62+4 =
                    // 66, and 66 XOR 3 = 65.
                    int temp1 = index_c2 / 8;
                    int temp2 = index_c2 - temp1 * 8;
                    buffer[index] = (byte)(temp1 * length + index_c1);
                    buffer[index] = (byte)(buffer[index] ^ temp2);
                    index++;
                }
                return System.Text.Encoding.Default.GetString(buffer);
            }
            catch
            { 
                return ""; 
            }
        }
        #endregion

        #region 加密
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="explainText">原文</param>
        /// <returns></returns>
        public string EnCode(string explainText)
        {
            if (string.IsNullOrEmpty(explainText))
                return "";
            byte[] buffer = System.Text.Encoding.Default.GetBytes(explainText);
            int length = ENCODE_DECODE_B.Length;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            Random random = new Random();
            for (int i = 0; i < buffer.Length; i++)
            {
                // Next(6) gives a salt from 0 to 5, which fits in the low three bits of the second
                // index.
                byte salt = (byte)random.Next(6);
                buffer[i] = (byte)(buffer[i] ^ salt);
                int index_c1 = buffer[i] % length;
                int index_c2 = buffer[i] / length;
                // The second index holds high*8 + salt; high is at most 255/62 = 4, so the index
                // is at most 37 and stays within the alphabet. E.g. 65 with salt 3 becomes 66, low
                // part 4 gives '5', and index 1*8+3 = 11 gives 'c'.
                index_c2 = (index_c2 * 8) + salt;
                builder.Append(ENCODE_DECODE_B.Substring(index_c1, 1) + ENCODE_DECODE_B.Substring(index_c2, 1));
            }
            return builder.ToString();
        }
        #endregion

    }
}
