using System.Runtime.InteropServices;

namespace TortaTra
{
    /// <summary>
    /// TortaTra 加解密接口
    /// </summary>
    [ComVisible(true)]
    public interface iCode
    {
        //加密模块
        string EnCode(string explainText);

        //解密模块
        string DeCode(string encryptText);
    }
}
