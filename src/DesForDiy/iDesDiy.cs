/*
 * Declares a COM-visible contract of two encode/decode pairs, yf_ and jcw_, each taking a string
 * and a key and returning a string.
 */
using System.Security.Cryptography;
using System.Runtime.InteropServices;
namespace DesForDiy
{
    [ComVisible(true)]
    public interface iDesDiy
    {
        string yf_encode(string Str, string Key);
        string yf_decode(string Str, string Key);
        string jcw_encode(string Str, string Key);
        string jcw_decode(string Str, string Key);
    }
}
