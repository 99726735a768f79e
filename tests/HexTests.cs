/*
 * Checks that ToHex writes the charset's bytes as uppercase hex, comma-separated when fenge is
 * true, and that UnHex reads either form back to the text.
 */
using Xunit;

public class HexTests
{
    [Theory]
    [InlineData("中", "gb2312", false, "D6D0")]
    [InlineData("ab", "utf-8", true, "61,62")]
    public void HexWritesAndReadsTheCharset(string text, string charset, bool fenge, string hex)
    {
        HexForDll.Hex h = new HexForDll.Hex();
        Assert.Equal(hex, h.ToHex(text, charset, fenge));
        Assert.Equal(text, h.UnHex(hex, charset));
    }
}
