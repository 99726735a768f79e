/*
 * Declares a COM-visible contract of two encode/decode pairs, hexdes_ and
 * hexencode_/hexdecode_ASCII, each taking text and two separate key strings and returning a
 * string.
 */
using System.Security.Cryptography;
using System.Runtime.InteropServices;
namespace DesForHex
{
    [ComVisible(true)]
    public interface iDesHex
    {
        string hexdes_encode(string explainText, string desKey, string desKey2);
        string hexdes_decode(string encryptText, string desKey, string desKey2);
        string hexencode_ASCII(string explainText, string desKey, string desKey2);
        string hexdecode_ASCII(string encryptText, string desKey, string desKey2);
    }
}
