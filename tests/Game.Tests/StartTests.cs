using System.Globalization;
using Xunit;

public class StartTests
{
    [Fact]
    public void MainloadStartFixesTheCulture()
    {
        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
        Play.Start("MainScene");
        Assert.Equal("1234.5", 1234.5f.ToString(CultureInfo.DefaultThreadCurrentCulture));
    }
}
