/*
 * Declares a COM-visible contract whose Compress and Decompress methods each take one string and
 * return one string.
 */
using System.Runtime.InteropServices;
namespace DecomForDll
{
    /// <summary>
    /// DecomForDll API 接口
    /// </summary>
   [ComVisible(true)]
    public interface iDecom
    {
        string Decompress(string strSource);
        string Compress(string strSource);
    }
}
