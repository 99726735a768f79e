/*
 * Declares a COM-visible contract in which CompressGZip takes a byte array and returns a string,
 * and DecompressGZip takes a string and an integer codeType.
 */
using System.IO.Compression;
using System.Runtime.InteropServices;
namespace GZipForDll
{
    [ComVisible(true)]
    public interface iGZip
    {
        //压缩字符串
        string CompressGZip(byte[] strSource);

        //解压字符串
        string DecompressGZip(string strSource, int codeType);
    }
}
