using System.Runtime.InteropServices;
namespace HexForDll
{
    /// <summary>
    /// Hex到中文转换Ascii to Chinese
    /// </summary>
    [ComVisible(true)]
    public interface iHex
    {
        string UnHex(string string_0, string charset);
        string ToHex(string string_0, string charset, bool fenge);
        byte[] strToToHexByte(string hexString);
        string byteToHexStr(byte[] bytes);
    }
}
