/*
 * Declares a COM-visible contract of two encode/decode pairs. rc2_encode and rc2_decode take text
 * and two key strings, while yt_RC2Encrypt and yt_RC2Decrypt take text and one key.
 */
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace RC2ForDll
{
    /// <summary>
    /// RC2ForDll API 接口
    /// </summary>
    [ComVisible(true)]
    public interface iRC2
    {
        string rc2_encode(string explainText, string desKey, string desKey2);
        string rc2_decode(string encryptText, string desKey, string desKey2);
        string yt_RC2Encrypt(string Str, string Key);
        string yt_RC2Decrypt(string Str, string Key);
        
    }
     
}
