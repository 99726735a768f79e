/*
 * Declares a COM-visible contract with string Encrypt/Decrypt and byte-array
 * Encrypt_byte/Decrypt_byte, each taking an input, an offset, a length and a key.
 */
using System.Runtime.InteropServices;
namespace XydForHex
{
    [ComVisible(true)]
    public interface iXydHex
    {
        string Encrypt(string In, int offset, int len, string key);
        string Decrypt(string In, int offset, int len, string key);
        byte[] Encrypt_byte(byte[] In, int offset, int len, byte[] key);
        byte[] Decrypt_byte(byte[] In, int offset, int len, byte[] key);
    }
}
