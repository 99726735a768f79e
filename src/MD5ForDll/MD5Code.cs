/*
 * Derives 32-digit uppercase hex MD5 keys from strings: one adds the machine name to the key, one
 * the user name and password, and the token hashes those two hex results joined, so it changes
 * with the machine, key, user or password. Texts are UTF-8 encoded and hashed by Wellenor.MakeMD5.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using AlriRa;
using RSAForDll;

namespace MD5ForDll
{
    /// <summary>
    /// MD5ForDll 密钥与令牌：UTF-8 文本的 MD5，32 位大写十六进制
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("1CDAB4B8-3DC0-4B3B-9D82-14BBABC508A9")]
    public class MD5Code : iMD5
    {
        public MD5Code()
        {
        }

        //与本机名绑定的密钥
        public string GetMachineKey(string Key)
        {
            return GetMD5(Key + Environment.MachineName);
        }

        //用户的会话密钥
        public string GetSessionKey(string Key, string UserName, string Password)
        {
            return GetMD5(Key + UserName + Password);
        }

        //与本机绑定的用户会话令牌
        public string GetToken(string Key, string UserName, string Password)
        {
            return GetMD5(GetMachineKey(Key) + GetSessionKey(Key, UserName, Password));
        }

        private static string GetMD5(string text)
        {
            return RSACode.byteToHexStr(Wellenor.MakeMD5(Encoding.UTF8.GetBytes(text)));
        }
    }
}
