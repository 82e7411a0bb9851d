/*
 * Pins ReadXmlHelper's text handling with worked inputs: each method reads the XML's text and
 * splits it on '#' or '@', and the list methods get null as their second argument.
 */
using System;
using System.Collections.Generic;
using Common;
using Xunit;

public class ReadXmlHelperTests
{
    [Fact]
    public void ReadXmlJoinsTextNodes()
    {
        Assert.Equal("甲乙丙", ReadXmlHelper.ReadXml("<r>甲<a>乙</a><b/>丙</r>"));
    }

    [Fact]
    public void GetListLabelsEnds()
    {
        // Split on '#', pieces are labelled by position, 始发站 first, 终点站 last and 站点 between; the
        // empty piece after the trailing '#' stays bare, and text without a trailing '#' gets no
        // labels.
        var list = ReadXmlHelper.GetList("<r>甲#08:00#0#乙#09:00#09:05#40#丙#10:00#80#</r>", null);
        Assert.Equal(new[] { "始发站：甲", "发车时间：08:00", "公里数：0", "站点：乙", "到站时间：09:00", "发车时间：09:05",
            "公里数：40", "终点站：丙", "到站时间：10:00", "公里数：80", "" }, list);
        Assert.Equal(new[] { "甲", "乙", "丙" }, ReadXmlHelper.GetList("<r>甲#乙#丙</r>", null));
    }

    [Fact]
    public void GetTimeTableKeepsOddPiecesUpToTheirSpace()
    {
        // "a@K1 甲@b@K2 乙" splits into a, "K1 甲", b, "K2 乙"; only the odd positions are kept, each
        // cut before its space.
        Assert.Equal(new[] { "K1", "K2" }, ReadXmlHelper.GetTimeTable("<r>a@K1 甲@b@K2 乙</r>", null));
    }

    [Fact]
    public void GetTimeDropsSpansAndSplits()
    {
        Assert.Equal(new[] { "08:00", "09:30" },
            ReadXmlHelper.GetTime("<r>&lt;span class=H&gt;08:00&lt;/span&gt;#09:30</r>", null));
    }

    [Fact]
    public void GetprogramlistTakesFirstFourthAndSeventhParts()
    {
        var dashes = Environment.NewLine + "-------------------------------------------";
        Assert.Equal(new[] { "a" + Environment.NewLine + "d" + Environment.NewLine + "g" + dashes,
                "h" + Environment.NewLine + "k" + Environment.NewLine + "n" + dashes },
            ReadXmlHelper.Getprogramlist("<r><p>a@b@c@d@e@f@g</p><p>h@i@j@k@l@m@n</p></r>", null));
    }

    [Fact]
    public void GetTVlistKeysEntriesAndStoresALoneValueUnderZero()
    {
        Assert.Equal(new Dictionary<string, string> { ["1"] = "CCTV", ["2"] = "BTV" },
            ReadXmlHelper.GetTVlist("<r><p>1@CCTV</p><p>2@BTV</p></r>", null));
        Assert.Equal(new Dictionary<string, string> { ["0"] = "CCTV" }, ReadXmlHelper.GetTVlist("<r>CCTV</r>", null));
    }
}
