/*
 * Round-trips one mixed ASCII and Chinese text through each encrypt and decrypt pair listed in
 * Pairs, then pins each class's failure value: some return "" and some "err", and short keys are
 * rejected. Further facts check that decode2 and decode3 cut a long key as their encoders do, that
 * DesHex matches des_encode's bytes in hex, that empty keys fall back to a default key, and that
 * TortaTra handles empty text.
 */
using System;
using Xunit;

public class SecurityTests
{
    const string Text = "hello 你好";

    /// <summary>
    /// One instance of each class serves every case; TripleDESCode and TortaTra.Code are instead
    /// created inside each closure.
    /// </summary>
    static readonly AlriRa.Wellenor Wellenor = new AlriRa.Wellenor();
    static readonly CrypForDll.Cryp Cryp = new CrypForDll.Cryp();
    static readonly DesForAsp.Des Des = new DesForAsp.Des();
    static readonly DesForHex.DesHex DesHex = new DesForHex.DesHex();
    static readonly RC2ForDll.RC2Code Rc2 = new RC2ForDll.RC2Code();
    static readonly DesForDiy.DesDiy DesDiy = new DesForDiy.DesDiy();
    static readonly DradeNo.Des Xor = new DradeNo.Des();

    // Each encrypt/decrypt pair: the cipher text differs from the text, and decrypts back to it.
    public static TheoryData<string, Func<string, string>, Func<string, string>> Pairs =>
        new TheoryData<string, Func<string, string>, Func<string, string>>
        {
            { Text, t => Wellenor.Encrypt(t, "key"), c => Wellenor.Decrypt(c, "key") },
            { Text, t => new Cls3DES.TripleDESCode().EncryptString(t, "key"), c => new Cls3DES.TripleDESCode().DecryptString(c, "key") },
            { Text, t => Cryp.Encrypto(t, "key"), c => Cryp.Decrypto(c, "key") },
            { Text, t => Des.encode(t, "12345678"), c => Des.decode(c, "12345678") },
            { Text, t => Des.encode2(t, "12345678"), c => Des.decode2(c, "12345678") },
            { Text, t => Des.encode3(t, "12345678"), c => Des.decode3(c, "12345678") },
            { Text, t => Des.encode_ASCII(t, "12345678"), c => Des.decode_ASCII(c, "12345678") },
            { Text, t => Des.yt_encode(t, "key"), c => Des.yt_decode(c, "key") },
            { Text, t => Des.AliFresh_Encrypt(t), c => Des.AliFresh_Decrypt(c) },
            { Text, t => Des.zx_encode(t, "12345678", "87654321"), c => Des.zx_decode(c, "12345678", "87654321") },
            { Text, t => Des.LB_Encrypt(t, "12345678", "87654321"), c => Des.LB_Decrypt(c, "12345678", "87654321") },
            { Text, t => Des.des_encode(t, "12345678", "87654321"), c => Des.des_decode(c, "12345678", "87654321") },
            { Text, t => DesHex.hexdes_encode(t, "12345678", "87654321"), c => DesHex.hexdes_decode(c, "12345678", "87654321") },
            { Text, t => DesHex.hexencode_ASCII(t, "12345678", "87654321"), c => DesHex.hexdecode_ASCII(c, "12345678", "87654321") },
            { Text, t => Rc2.rc2_encode(t, "12345678", "87654321"), c => Rc2.rc2_decode(c, "12345678", "87654321") },
            { Text, t => Rc2.yt_RC2Encrypt(t, "key"), c => Rc2.yt_RC2Decrypt(c, "key") },
            { Text, t => DesDiy.yf_encode(t, "12345678"), c => DesDiy.yf_decode(c, "12345678") },
            { Text, t => DesDiy.jcw_encode(t, "12345678"), c => DesDiy.jcw_decode(c, "12345678") },
            { Text, t => Xor.encode_ASCII(t, "key"), c => Xor.decode_ASCII(c, "key") },
            { Text, t => Xor.Encstring(t, "key"), c => Xor.Decstring(c, "key") },
            { Text, t => new TortaTra.Code().EnCode(t), c => new TortaTra.Code().DeCode(c) },
        };

    [Theory, MemberData(nameof(Pairs))]
    public void PairRoundTrips(string text, Func<string, string> encrypt, Func<string, string> decrypt)
    {
        string encrypted = encrypt(text);
        // The inequality catches a pair that passes the text through unchanged and would still
        // round-trip.
        Assert.NotEqual(text, encrypted);
        Assert.Equal(text, decrypt(encrypted));
    }

    [Fact]
    public void WrongKeyOrShortKeyGivesTheErrorReturn()
    {
        // Wellenor and TripleDESCode must both return "" for a wrong key, confirming that the
        // wrapper passes Wellenor's failure on.
        Assert.Equal("", Wellenor.Decrypt(Wellenor.Encrypt(Text, "key"), "other"));
        Assert.Equal("", new Cls3DES.TripleDESCode().DecryptString(Wellenor.Encrypt(Text, "key"), "other"));
        Assert.Equal("err", Des.decode_ASCII(Des.encode_ASCII(Text, "12345678"), "87654321"));
        // A wrong RC2 key may yield garbled text instead of an error, so only inequality is
        // asserted.
        Assert.NotEqual(Text, Rc2.rc2_decode(Rc2.rc2_encode(Text, "12345678", "87654321"), "12345679", "87654321"));
        Assert.Equal("", Rc2.yt_RC2Decrypt("not base64", "key"));
        // Seven-character keys cannot form an 8-byte DES key; each class signals this with its own
        // error value, "err" or "".
        Assert.Equal("err", DesDiy.yf_encode(Text, "1234567"));
        Assert.Equal("", Des.encode2(Text, "1234567"));
        Assert.Equal("", Des.encode3(Text, "1234567"));
        Assert.Equal("", Des.zx_encode(Text, "1234567", "87654321"));
        Assert.Equal("err", DesHex.hexdes_encode(Text, "1234567", "87654321"));
        Assert.Equal("err", DesHex.hexdes_decode("not hex", "12345678", "87654321"));
    }

    [Fact]
    public void Decode2AndDecode3CutALongKeyAsTheEncodersDo()
    {
        // A 10-character key must round-trip, so the decoders have to shorten it the same way the
        // encoders do.
        Assert.Equal(Text, Des.decode2(Des.encode2(Text, "12345678ab"), "12345678ab"));
        Assert.Equal(Text, Des.decode3(Des.encode3(Text, "12345678ab"), "12345678ab"));
    }

    [Fact]
    public void DesHexIsDesWithHexAndItsIV()
    {
        byte[] des = Convert.FromBase64String(Des.des_encode(Text, "12345678", "87654321"));
        // Decoding des_encode's Base64 and writing it as hex gives hexdes_encode's output, so the
        // two differ only in text form.
        Assert.Equal(RSAForDll.RSACode.byteToHexStr(des), DesHex.hexdes_encode(Text, "12345678", "87654321"));
        // A vector one digit off must not restore the text.
        Assert.NotEqual(Text, DesHex.hexdecode_ASCII(DesHex.hexencode_ASCII(Text, "12345678", "87654321"), "12345678", "12345679"));
    }

    [Fact]
    public void XorEmptyKeyIsTheDefaultKey()
    {
        // Text encrypted with an empty key must decrypt with the named default key.
        Assert.Equal(Text, Xor.decode_ASCII(Xor.encode_ASCII(Text, ""), "nswdxpg"));
        Assert.Equal(Text, Xor.Decstring(Xor.Encstring(Text, ""), "nswdxpg"));
    }

    [Fact]
    public void TortaTraEmptyTextGivesEmpty()
    {
        // Empty input gives empty output in both directions.
        Assert.Equal("", new TortaTra.Code().EnCode(""));
        Assert.Equal("", new TortaTra.Code().DeCode(""));
    }
}
