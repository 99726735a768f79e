/*
 * Declares a COM-visible contract of three string methods that each take a key, two of them also a
 * user name and password.
 */
using System.Runtime.InteropServices;
namespace MD5ForDll
{
    /// <summary>
    /// MD5ForDll API 接口
    /// </summary>
 [ComVisible(true)]
    public interface iMD5
    {
        string GetMachineKey(string Key);
        string GetSessionKey(string Key, string UserName, string Password);
        string GetToken(string Key, string UserName, string Password);
    }
}
