/*
 * Declares a COM-visible contract with two encode/decode pairs, encode_ASCII/decode_ASCII and
 * Encstring/Decstring, each taking text and a key. It is a separate type from DesForAsp.iDes
 * despite the shared name.
 */
using System.Runtime.InteropServices;
namespace DradeNo
{
    /// <summary>
    /// DradeNo API 接口
    /// </summary>
    [ComVisible(true)]
    public interface iDes
    {
        string encode_ASCII(string explainText, string desKey);
        string decode_ASCII(string encryptText, string desKey);
        string Encstring(string str, string key);
        string Decstring(string str, string key);
    }
}
