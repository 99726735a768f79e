/*
 * Exercises RSACode end to end: a helper generates a fresh key pair as XML files in a unique
 * temporary folder and reads them back, and the tests encrypt and decrypt as text and hex, sign
 * and verify a Base64 MD5 hash, and sign and verify text with the test.pfx file in the base
 * directory.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xunit;
using RSAForDll;

public class RsaTests
{
    static readonly RSACode Rsa = new RSACode();
    static readonly string Pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.pfx");

    static void Keys(out string privateKey, out string publicKey)
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        Rsa.RSAKey(Path.Combine(dir, "private.xml"), Path.Combine(dir, "public.xml"));
        privateKey = File.ReadAllText(Path.Combine(dir, "private.xml"));
        publicKey = File.ReadAllText(Path.Combine(dir, "public.xml"));
        // The folder is removed once both key texts are in memory, so no key files remain.
        Directory.Delete(dir, true);
    }

    [Fact]
    public void KeyFilesEncryptAndDecrypt()
    {
        Keys(out string privateKey, out string publicKey);
        // Only the private XML carries the private exponent element <D>.
        Assert.Contains("<D>", privateKey);
        Assert.DoesNotContain("<D>", publicKey);
        Assert.Equal("hello 你好", Rsa.RSADecrypt(privateKey, Rsa.RSAEncrypt(publicKey, "hello 你好")));
        // Lowercase hex goes in and uppercase comes back, so the expected value is uppercase.
        Assert.Equal("0A1B2C", Rsa.RSADecryptToHex(privateKey, Rsa.RSAEncryptToHex(publicKey, "0a1b2c")));
    }

    [Fact]
    public void SignatureVerifiesOnlyItsHash()
    {
        Keys(out string privateKey, out string publicKey);
        string hash = Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("text")));
        string other = Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("texT")));
        string signature = Rsa.SignatureFormatter(privateKey, hash);
        Assert.True(Rsa.SignatureDeformatter(publicKey, hash, signature));
        // The hash of a text differing only in one letter's case must fail against the same
        // signature.
        Assert.False(Rsa.SignatureDeformatter(publicKey, other, signature));
    }

    [Theory, InlineData(1), InlineData(2)]
    public void CertificateSignatureVerifiesOnlyItsText(int signType)
    {
        byte[] signature = RSACode.CerRSASignature("hello 你好", Pfx, "test", signType);
        Assert.NotEmpty(signature);
        Assert.True(RSACode.CerRSAVerifySignature("hello 你好", signature, Pfx, "test", signType));
        Assert.False(RSACode.CerRSAVerifySignature("hello 你好!", signature, Pfx, "test", signType));
    }
}
