/*
 * Declares the COM-visible contract that Des implements: eighteen string methods in nine
 * encode/decode pairs. Output of each encoder decodes only with its own partner and the same key
 * strings.
 */
using System.Runtime.InteropServices;
namespace DesForAsp
{
    [ComVisible(true)]
    public interface iDes
    {
        string encode(string explainText, string desKey);
        string decode(string encryptText, string desKey);
        string encode2(string explainText, string desKey);
        string decode2(string encryptText, string desKey);
        string encode3(string explainText, string desKey);
        string decode3(string encryptText, string desKey);
        string encode_ASCII(string explainText, string desKey);
        string decode_ASCII(string encryptText, string desKey);
        string yt_encode(string explainText, string desKey);
        string yt_decode(string encryptText, string desKey);
        string AliFresh_Encrypt(string pToEncrypt);
        string AliFresh_Decrypt(string pToDecrypt);
        /// <summary>
        /// The three-argument pairs take the IV as its own string: zx_ reads key and IV as ASCII,
        /// while LB_ and des_ read them as UTF-8.
        /// </summary>
        string zx_encode(string explainText, string des_Key, string des_rgbIV);
        string zx_decode(string encryptText, string des_Key, string des_rgbIV);
        string LB_Encrypt(string sourceString, string des_Key, string des_rgbIV);
        string LB_Decrypt(string encryptedString, string des_Key, string des_rgbIV);
        string des_encode(string explainText, string desKey, string desKey2);
        string des_decode(string encryptText, string desKey, string desKey2);
    }
}
