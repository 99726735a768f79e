/*
 * Converts text to hex and back in a named character set, with the hex parsing and formatting done
 * by RSACode, which the two public pass-through helpers also expose.
 */
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using RSAForDll;

namespace HexForDll
{
    /// <summary>
    /// Hex到中文转换，十六进制的读写由 RSAForDll.RSACode 完成
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("29B0AC9A-62E9-4FB2-92FF-BDFCA9F1C0A0")]
    public class Hex : iHex
    {
        public Hex()
        {
        }

        /// <summary>
        /// 十六进制转为指定编码的字符串，可带 "," 分隔
        /// </summary>
        public string UnHex(string hexString, string charset)
        {
            // Commas are removed first, so "61,62" and "6162" read as the same bytes; an unknown
            // charset name throws, since nothing here catches.
            return Encoding.GetEncoding(charset).GetString(strToToHexByte(hexString.Replace(",", "")));
        }

        /// <summary>
        /// 字符串按指定编码转为十六进制，fenge 为 true 时每个字节以 "," 分隔
        /// </summary>
        public string ToHex(string text, string charset, bool fenge)
        {
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(text);
            if (!fenge)
                return byteToHexStr(bytes);
            // Each byte is formatted on its own and the pieces are joined, so "ab" in UTF-8 gives
            // "61,62".
            return string.Join(",", bytes.Select(b => byteToHexStr(new byte[] { b })));
        }

        public byte[] strToToHexByte(string hexString)
        {
            return RSACode.strToToHexByte(hexString);
        }

        public string byteToHexStr(byte[] bytes)
        {
            return RSACode.byteToHexStr(bytes);
        }
    }
}
