/*
 * Turns text into Base64 GZip data and back by converting it to UTF-8 and delegating to
 * GZipForDll.GZip, so errors caught there come back as an empty string.
 */
using System.Text;
using System.Runtime.InteropServices;
using GZipForDll;

namespace DecomForDll
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("FDD4006C-29B9-4024-A5C6-2F8869438526")]
    public class Decom : iDecom
    {
        public Decom()
        {
        }

        //压缩字符串：UTF-8 字节经 GZip 压缩后返回 Base64
        public string Compress(string strSource)
        {
            return new GZip().CompressGZip(Encoding.UTF8.GetBytes(strSource));
        }

        //解压字符串：Base64 解压后返回 UTF-8 文本
        public string Decompress(string strSource)
        {
            // Code type 2 makes GZip return UTF-8 text rather than Base64.
            return new GZip().DecompressGZip(strSource, 2);
        }
    }
}
