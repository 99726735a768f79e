/*
 * Declares a COM-visible contract in which UnHex and ToHex take a charset name, ToHex also a bool,
 * and two more members map a string to bytes and bytes to a string.
 */
using System.Runtime.InteropServices;
namespace HexForDll
{
    /// <summary>
    /// Hex到中文转换Ascii to Chinese
    /// </summary>
    [ComVisible(true)]
    public interface iHex
    {
        string UnHex(string hexString, string charset);
        string ToHex(string text, string charset, bool fenge);
        byte[] strToToHexByte(string hexString);
        string byteToHexStr(byte[] bytes);
    }
}
