/*
 * Checks that GZip and Decom round-trip mixed ASCII and Chinese text and return an empty string
 * for input that is not Base64 or not GZip data.
 */
using System;
using System.Text;
using Xunit;

public class CompressTests
{
    const string Text = "hello 你好";

    [Fact]
    public void GZipDecompressesToTextOrBase64()
    {
        GZipForDll.GZip gzip = new GZipForDll.GZip();
        string compressed = gzip.CompressGZip(Encoding.UTF8.GetBytes(Text));
        Assert.Equal(Text, gzip.DecompressGZip(compressed, 2));
        // Code type 1 returns the decompressed bytes as Base64, here the UTF-8 text's own Base64.
        Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes(Text)), gzip.DecompressGZip(compressed, 1));
        Assert.Equal("", gzip.DecompressGZip("not base64", 2));
        Assert.Equal("", gzip.DecompressGZip(Convert.ToBase64String(Encoding.UTF8.GetBytes(Text)), 2));
    }

    [Fact]
    public void DecomRoundTrips()
    {
        DecomForDll.Decom decom = new DecomForDll.Decom();
        Assert.Equal(Text, decom.Decompress(decom.Compress(Text)));
        Assert.Equal("", decom.Decompress("not base64"));
    }
}
