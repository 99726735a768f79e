/*
 * Compresses bytes into Base64 GZip data and expands such data back, either as Base64 of the raw
 * bytes or as UTF-8 text. Both methods catch every exception and return an empty string, which a
 * caller cannot tell apart from an empty result.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Runtime.InteropServices;

namespace GZipForDll
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("235F4751-F15E-42B5-89D5-3E0983046EC4")]
    public class GZip : iGZip
    {
        public GZip()
        {
        }

        //压缩字符串：GZip 压缩后返回 Base64
        public string CompressGZip(byte[] strSource)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                // The GZip stream must be disposed before ToArray so its last block and footer
                // reach the memory stream; a closed MemoryStream still returns its bytes.
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                {
                    zip.Write(strSource, 0, strSource.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }

        //解压字符串：codeType 为 1 返回 Base64，为 2 返回 UTF-8 文本
        public string DecompressGZip(string strSource, int codeType)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                using (GZipStream zip = new GZipStream(new MemoryStream(Convert.FromBase64String(strSource)), CompressionMode.Decompress))
                {
                    zip.CopyTo(ms);
                }
                // Any codeType other than 1 selects UTF-8 text.
                return codeType == 1 ? Convert.ToBase64String(ms.ToArray()) : Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }
    }
}
