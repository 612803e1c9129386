/*
 * xUnit tests of the AMF helpers in Tools, comparing bytes as dash-separated hex so a failure
 * shows where they differ. Bytes builds expected buffers from mixed parts. The tests check the
 * request packet layout, the AMF3 encoding of each parameter kind, and how AmfResponse parses a
 * fixed envelope into objects, arrays, references and single values.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using Tools;
using Xunit;

public class AmfTests
{
    private static string Hex(byte[] bAry)
    {
        return BitConverter.ToString(bAry);
    }

    private static byte[] Bytes(params object[] oAryParts)
    {
        // Strings become UTF-8, byte arrays are copied and numbers become one byte each.
        // Convert.ToByte throws for values outside 0..255.
        return oAryParts.SelectMany(o => o is string ? Encoding.UTF8.GetBytes((string)o) : o is byte[] ? (byte[])o : new[] { Convert.ToByte(o) }).ToArray();
    }

    [Fact]
    public void RequestPacketHoldsHeaderTargetResponseAndParameters()
    {
        byte[] bAryParameter = new AmfParameter(5).BytesContent.Concat(new AmfParameter("ab").BytesContent).ToArray();
        byte[] bAryPacket = new AmfRequest("svc.get", 2, bAryParameter).Payload;
        // Offset 16 is the low byte of the response-URI length. Version, header count, message
        // count and target length take 2 bytes each, and "svc.get" takes 7, which ends at 14;
        // offset 15 holds the length's high byte.
        string strResponse = Encoding.UTF8.GetString(bAryPacket, 17, bAryPacket[16]);
        // The URI is "/" followed by a number that changes, so the test reads it back instead of
        // fixing it.
        int iIndex = int.Parse(strResponse.Substring(1));
        Assert.Equal("/" + iIndex, strResponse);
        // The body length 13 covers marker 0x0A (1 byte), count 2 (4 bytes), "11 04 05" (3 bytes)
        // and "11 06 05 a b" (5 bytes).
        byte[] bAryExpected = Bytes(0, 3, 0, 0, 0, 1, 0, 7, "svc.get", 0, strResponse.Length, strResponse,
            0, 0, 0, 13, 0x0A, 0, 0, 0, 2, 0x11, 0x04, 5, 0x11, 0x06, 0x05, "ab");
        Assert.Equal(Hex(bAryExpected), Hex(bAryPacket));
        byte[] bAryNext = new AmfRequest("svc.get", 2, bAryParameter).Payload;
        // A second request must carry a different response URI.
        Assert.NotEqual(strResponse, Encoding.UTF8.GetString(bAryNext, 17, bAryNext[16]));
    }

    [Fact]
    public void ParameterEncodesEachKindAsAmf3()
    {
        // U29 example: 128 encodes as 81 00, where the first byte holds 128>>7 = 1 plus the
        // continuation bit. 0x10000000 exceeds the 29-bit signed range, so it is sent as the
        // double marker 0x05 with 8 bytes.
        Assert.Equal("11-04-7F", Hex(new AmfParameter(127).BytesContent));
        Assert.Equal("11-04-81-00", Hex(new AmfParameter(128).BytesContent));
        Assert.Equal("11-04-81-80-00", Hex(new AmfParameter(0x4000).BytesContent));
        Assert.Equal("11-04-80-C0-80-00", Hex(new AmfParameter(0x200000).BytesContent));
        Assert.Equal("11-04-FF-FF-FF-FF", Hex(new AmfParameter(-1).BytesContent));
        Assert.Equal("11-05-41-B0-00-00-00-00-00-00", Hex(new AmfParameter(0x10000000).BytesContent));
        // 0x0D = (6<<1)|1, an inline string of six UTF-8 bytes.
        Assert.Equal("11-06-0D-E4-BD-A0-E5-A5-BD", Hex(new AmfParameter("你好").BytesContent));
        // 05 gives a dense count of 2 and 01 ends the empty associative part. The nested 03 is
        // true.
        Assert.Equal("11-09-05-01-04-01-09-03-01-03", Hex(new AmfParameter(new ArrayList { 1, new ArrayList { true } }).BytesContent));
        Assert.Equal("11-02", Hex(new AmfParameter(false).BytesContent));
    }

    private static AmfResponse Response(params object[] oAryValue)
    {
        // Target "/7/onResult" yields Target 7 and ResultStr "onResult". 0x11 switches to AMF3
        // before the value.
        return new AmfResponse(Bytes(0, 3, 0, 0, 0, 1, 0, 11, "/7/onResult", 0, 4, "null", 0, 0, 0, 0x20, 0x11, Bytes(oAryValue)));
    }

    [Fact]
    public void ResponseResolvesStringTraitsAndObjectReferences()
    {
        // The objects get reference indexes root 0, items 1, first element 2 and second element 3.
        // The second element's 05 reuses trait 1 (5>>2), and its 06 06 takes string reference 3,
        // the value read for the first element. "first" uses 04, object reference 2.
        AmfResponse response = Response(0x0A, 0x0B, 0x01,
            0x0B, "items", 0x09, 0x05, 0x01,
                0x0A, 0x13, 0x09, "Hero", 0x09, "name", 0x06, 0x07, "Guo",
                0x0A, 0x05, 0x06, 0x06,
            0x0B, "first", 0x0A, 0x04,
            0x01);
        Assert.Equal(7, response.Target);
        Assert.Equal("onResult", response.ResultStr);
        Assert.Equal(0x20, response.ResultLength);
        AmfDataObject root = (AmfDataObject)response.AmfData;
        AmfDataArray items = (AmfDataArray)root.Hash["items"];
        Assert.Equal("items", items.Name);
        Assert.Equal(1, items.RefIndex);
        AmfDataObject second = (AmfDataObject)items.AlList[1];
        Assert.Equal("Guo", second.Hash["name"]);
        Assert.Equal(new ArrayList { "name" }, second.AlName);
        Assert.Equal(3, second.RefIndex);
        Assert.Same(items.AlList[0], root.Hash["first"]);
        Assert.Equal(new ArrayList { "items", "first" }, root.AlName);
    }

    [Fact]
    public void ResponseSetsTheStandaloneValueOfEachKind()
    {
        // FF FF FF FF is the U29 for -1, 3F F8... is the double 1.5, 05 is a two-byte string, and
        // 0x03 is true.
        Assert.Equal(-1, Response(0x04, 0xFF, 0xFF, 0xFF, 0xFF).StandaloneValue);
        Assert.Equal(1.5, Response(0x05, new byte[] { 0x3F, 0xF8, 0, 0, 0, 0, 0, 0 }).StandaloneValue);
        Assert.Equal("ok", Response(0x06, 0x05, "ok").StandaloneStrValue);
        Assert.True(Response(0x03).StandaloneBoolValue);
    }

    [Fact]
    public void ResponseReadsDateXmlByteArrayAndNull()
    {
        // The date's double is 1000.0 milliseconds after the epoch, which gives one second.
        Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 1, DateTimeKind.Utc), Response(0x08, 0x01, new byte[] { 0x40, 0x8F, 0x40, 0, 0, 0, 0, 0 }).AmfData);
        Assert.Equal("<a/>", Response(0x0B, 0x09, "<a/>").AmfData);
        Assert.Equal(new byte[] { 1, 2 }, Response(0x0C, 0x05, new byte[] { 1, 2 }).AmfData);
        Assert.Null(Response(0x01).AmfData);
    }

    [Fact]
    public void ResponseRejectsAnUnknownMarker()
    {
        // 0x0D is a marker the parser does not handle.
        Assert.Throws<InvalidDataException>(() => Response(0x0D));
    }
}
