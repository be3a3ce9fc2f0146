using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
public class ZzProbe
{
    readonly ITestOutputHelper o; public ZzProbe(ITestOutputHelper o){this.o=o;}
    [Theory]
    [InlineData("15", "0@0")]
    [InlineData("3", "0")]
    [InlineData("11", "0|0")]
    [InlineData("10", "x")]
    [InlineData("2", "M1|1|0|null")]
    [InlineData("9", "nullABC")]
    public void Probe(string kind, string data)
    {
        var sw = new StringWriter(); var old = Console.Out; Console.SetOut(sw);
        try {
        Play.Start("MainScene");
        Mainload.Event_now.Add(new List<string>{kind, data});
        string s = Play.Run("frames 2", "show EventShow");
        o.WriteLine(string.Join("\n", s.Split('\n').Where(l => !l.Contains("(inactive)") || l.StartsWith("  E"))));
        o.WriteLine("q=" + string.Join(" ; ", Mainload.Event_now.Select(e => string.Join(",", e)))+" show="+Mainload.isShowPanel);
        } finally { Console.SetOut(old); }
        o.WriteLine(sw.ToString().Substring(0, Math.Min(3000, sw.ToString().Length)));
    }
}
