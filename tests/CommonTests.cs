/*
 * Tests of Common's byte helpers. The same two characters take three bytes each in UTF-8 but two
 * bytes each in GB2312, so a test passes only when an overload decodes with the right encoding
 * from the right offset.
 */
using Tools;
using Xunit;

public class CommonTests
{
    [Fact]
    public void Byte2stringUsesTheEncodingAndRangeOfEachOverload()
    {
        byte[] bAryUtf8 = { 0x41, 0xE4, 0xBD, 0xA0, 0xE5, 0xA5, 0xBD };
        byte[] bAryGb2312 = { 0x41, 0xC4, 0xE3, 0xBA, 0xC3 };
        // The (bytes, start, count) overload decodes UTF-8. The (bytes, start) overload decodes
        // GB2312 to the end of the array.
        Assert.Equal("你", Common.Byte2string(bAryUtf8, 1, 3));
        Assert.Equal("你好", Common.Byte2string(bAryGb2312, 1));
        Assert.Equal("A你好", Common.Byte2string(bAryGb2312));
        Assert.Equal("好", Common.Byte2string(bAryUtf8, "UTF-8", 4));
    }

    /// <summary>
    /// Three bytes carry 21 bits, up to 0x1FFFFF. A fourth byte adds all 8 of its bits, so FF FF FF
    /// FF gives 0x1FFFFFFF.
    /// </summary>
    [Theory]
    [InlineData(new byte[] { 0x7F }, 0x7F)]
    [InlineData(new byte[] { 0x81, 0x00 }, 0x80)]
    [InlineData(new byte[] { 0xFF, 0xFF, 0x7F }, 0x1FFFFF)]
    [InlineData(new byte[] { 0x80, 0xC0, 0x80, 0x00 }, 0x200000)]
    [InlineData(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, 0x1FFFFFFF)]
    public void AmfBytes2intReadsU29OfOneToFourBytes(byte[] bAry, int iExpected)
    {
        Assert.Equal(iExpected, Common.AmfBytes2int(bAry));
    }

    [Fact]
    public void AmfBytes2AmfStringIntSkipsTheMarker()
    {
        // Marker 0x06 is skipped, and then 81 07 gives (1<<7)|7 = 0x87.
        Assert.Equal(0x87, Common.AmfBytes2AmfStringInt(new byte[] { 0x06, 0x81, 0x07 }));
    }
}
