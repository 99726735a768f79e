/*
 * Checks XydHex against a fixed cipher text, round trips in hex and in bytes, and the empty or
 * null results for a wrong key or a bad length.
 */
using System.Linq;
using Xunit;

public class XydHexTests
{
    const string Key = "00112233445566778899AABBCCDDEEFF";
    static readonly XydForHex.XydHex Tea = new XydForHex.XydHex();

    [Fact]
    public void HexDecryptsAKnownCipherTextAndRoundTrips()
    {
        Assert.Equal("48656C6C6F2C20E4BDA0E5A5BD", Tea.Decrypt("E5D8C2C2B1F7FA9185C6B83BBEA0527D9E13A379B932AB6F", 0, 24, Key));
        // Five bytes pad to a 16-byte cipher, so Decrypt is given 16 as its length.
        string cipher = Tea.Encrypt("48656C6C6F", 0, 5, Key);
        Assert.Equal("48656C6C6F", Tea.Decrypt(cipher, 0, 16, Key));
        Assert.Equal("", Tea.Decrypt(cipher, 0, 16, "F0112233445566778899AABBCCDDEEFF"));
    }

    [Fact]
    public void BytesRoundTripFromAnOffset()
    {
        byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
        byte[] buffer = Enumerable.Range(0, 40).Select(i => (byte)i).ToArray();
        byte[] cipher = Tea.Encrypt_byte(buffer, 5, 30, key);
        // The 40-byte cipher (30 bytes, pad 0) sits after three filler bytes to test a nonzero
        // offset.
        Assert.Equal(buffer.Skip(5).Take(30), Tea.Decrypt_byte(new byte[3].Concat(cipher).ToArray(), 3, cipher.Length, key));
        // Twelve is under the 16-byte minimum, so null comes back.
        Assert.Null(Tea.Decrypt_byte(cipher, 0, 12, key));
    }
}
