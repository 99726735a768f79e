/*
 * Checks machine and session keys against plain MD5 hex of their joined parts, and that the token
 * changes with the password.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class MD5Tests
{
    static readonly MD5ForDll.MD5Code Md5 = new MD5ForDll.MD5Code();

    [Fact]
    public void KeysAreTheMD5OfTheirParts()
    {
        byte[] machine = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("k" + Environment.MachineName));
        // BitConverter hex without dashes gives the 32 uppercase digits GetMachineKey must match.
        Assert.Equal(BitConverter.ToString(machine).Replace("-", ""), Md5.GetMachineKey("k"));
        Assert.Equal("96B6E384CAD40D608EDE8815F8CC5B33", Md5.GetSessionKey("k", "u", "p"));
        Assert.NotEqual(Md5.GetToken("k", "u", "p"), Md5.GetToken("k", "u", "q"));
    }
}
