/*
 * Declares a COM-visible contract with two string methods, EncryptString and DecryptString, each
 * taking a value and a key string.
 */
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Cls3DES
{
    [ComVisible(true)]
    public interface i3DES
    {
        string EncryptString(string encryptValue, string sKey);
        string DecryptString(string encryptedValue, string sKey);
    }
}
