/*
 * Exposes to COM clients one encrypt and one decrypt call over strings; each call creates a fresh
 * AlriRa.Wellenor and hands it the text and key unchanged, so results and failures are Wellenor's
 * own.
 */
using System.Runtime.InteropServices;
using AlriRa;

namespace Cls3DES
{
    /// <summary>
    /// 3DES 加密解密，由 AlriRa.Wellenor 完成
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("F17073AB-6A8A-4A33-AA19-D7B09C00643F")]
    public class TripleDESCode : i3DES
    {
        public TripleDESCode()
        {
        }

        public string EncryptString(string encryptValue, string sKey)
        {
            return new Wellenor().Encrypt(encryptValue, sKey);
        }

        public string DecryptString(string encryptedValue, string sKey)
        {
            return new Wellenor().Decrypt(encryptedValue, sKey);
        }
    }
}
