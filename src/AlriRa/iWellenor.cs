/*
 * Declares a COM-visible contract whose Encrypt and Decrypt each take a string and a key string
 * and return a string.
 */
using System.Runtime.InteropServices;
namespace AlriRa
{
    /// <summary>
    /// Wellenor API 接口
    /// </summary>
  [ComVisible(true)]
    public interface iWellenor
    {
        string Encrypt(string original, string key);
        string Decrypt(string original, string Key);
    }
    
}
