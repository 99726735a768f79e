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
        /// <param name="string_1">密文</param>
        /// <returns></returns>
        public string DeCode(string string_1)
        {
            if (string.IsNullOrEmpty(string_1))
                return "";

            try
            {
                int index = 0;
                int length = ENCODE_DECODE_B.Length;
                byte[] buffer = new byte[string_1.Length / 2];
                for (int i = 0; i < string_1.Length; i += 2)
                {
                    int index_c1 = ENCODE_DECODE_B.IndexOf(string_1[i]);
                    int index_c2 = ENCODE_DECODE_B.IndexOf(string_1[i + 1]);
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
        /// <param name="string_1">原文</param>
        /// <returns></returns>
        public string EnCode(string string_1)
        {
            if (string.IsNullOrEmpty(string_1))
                return "";
            byte[] buffer = System.Text.Encoding.Default.GetBytes(string_1);
            int num2 = ENCODE_DECODE_B.Length;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            Random random = new Random();
            for (int i = 0; i < buffer.Length; i++)
            {
                byte num4 = (byte)random.Next(6);
                buffer[i] = (byte)(buffer[i] ^ num4);
                int num3 = buffer[i] % num2;
                int num5 = buffer[i] / num2;
                num5 = (num5 * 8) + num4;
                builder.Append(ENCODE_DECODE_B.Substring(num3, 1) + ENCODE_DECODE_B.Substring(num5, 1));
            }
            return builder.ToString();
        }
        #endregion

    }
}
