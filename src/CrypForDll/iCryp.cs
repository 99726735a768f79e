/*
 * Declares a COM-visible contract whose Encrypto and Decrypto methods each take a source string
 * and a key and return a string.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Web.Security;
namespace CrypForDll
{
    [ComVisible(true)]
    public interface iCryp
    {
        string Encrypto(string Source, string Key);
        string Decrypto(string Source, string Key);
    }
}
