/*
 * Declares a COM-visible contract of eight members. Encrypt and decrypt calls take a key string
 * and the input, in plain and ToHex variants. SignatureFormatter returns a string,
 * SignatureDeformatter returns a bool from a key and two strings, RSAKey takes two paths and
 * returns nothing, and RSACryptDecrypt takes only the input.
 */
using System.Runtime.InteropServices;
namespace RSAForDll
{
    /// <summary>
    /// RSAForDll API 接口
    /// </summary>
    [ComVisible(true)]
    public interface iRSA
    {
        string RSAEncrypt(string xmlPublicKey, string m_strEncryptString);
        string RSADecrypt(string xmlPrivateKey, string m_strDecryptString);
        string SignatureFormatter(string p_strKeyPrivate, string m_strHashbyteSignature);
        bool SignatureDeformatter(string p_strKeyPublic, string p_strHashbyteDeformatter, string p_strDeformatterData);
        void RSAKey(string PrivateKeyPath, string PublicKeyPath);
        string RSAEncryptToHex(string xmlPublicKey, string m_strEncryptString);
        string RSADecryptToHex(string xmlPrivateKey, string m_strDecryptString);
        string RSACryptDecrypt(string m_strDecryptString);
    }
}
