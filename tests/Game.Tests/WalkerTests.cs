using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Walkers come out where a building's spawn point meets a road, and a click on one opens
/// its panel. Each test keeps its saves in a folder of its own.
/// </summary>
public class WalkerTests : OwnDataDir
{
    /// <summary>The player's path of the first walker under QNPC that carries T, after at most 3000 frames.</summary>
    static string Walker<T>() where T : Component
    {
        for (int i = 0; i < 30; i++)
        {
            Transform walker = At("QNPC").transform.Cast<Transform>().FirstOrDefault(w => w.TryGetComponent(out T _));
            if (walker != null)
            {
                // Walkers are named after their look: the path names the first of that name. A
                // frame more lets one that has just come out start.
                walker.name = typeof(T).Name;
                Play.Run("frames 1");
                return "QNPC/" + walker.name;
            }
            Play.Run("frames 100");
        }
        return null;
    }

    [Fact]
    public void AClanMemberComesOutWhereItsBuildingMeetsARoadAndItsClickOpensTheMemberScreen()
    {
        Play.SavedGame();
        Play.Run("frames 60", "touch TMB0/Show/OutQMember/0 TMB52/Show/Build/-0.5|0.5");
        string walker = Walker<PerQMember>();
        string id = At(walker).GetComponent<PerQMember>().MemberData.Split('|')[0];

        Play.Run("enter " + walker, "frames 2");
        Assert.Equal(Mainload.Member_now.Single(m => m[0] == id)[4].Split('|')[0], At("MemberInfoTip/Show/Name").GetComponent<Text>().text);
        Play.Run("click " + walker + "/UI/ClickBT", "frames 2");
        Assert.True(At("Canvas/QMemberNowQuPanel").activeSelf);
        Assert.Equal(id, Mainload.Member_now[Mainload.MemberIndex_click][0]);
    }

    /// <summary>
    /// A merchant in the city area (KuaiToScene 1) who sells (his trade tip shows icon "0"): the
    /// shops' spawn points meet a road, and the area is entered again until one comes out (an
    /// entry lets out as many walkers as the crowd budget holds).
    /// </summary>
    static string SellingMerchant()
    {
        for (int round = 0; round < 40; round++)
        {
            Play.Run("pick KuaiToScene 1", "frames 90");
            Play.Run(Enumerable.Range(0, Mainload.BuildInto_s.Count).Select(i => "touch SBI" + i + "/Show/OutQCityMem/0 Lu/0/Show/Build/-0.5|0.5").Append("frames 200").ToArray());
            Transform merchant = At("QNPC").transform.Cast<Transform>().FirstOrDefault(w => w.TryGetComponent(out PerQShangRen _) && w.Find("UI").Find("TradeTip").Find("0").gameObject.activeSelf);
            if (merchant != null)
            {
                merchant.name = "Merchant";
                return "QNPC/Merchant";
            }
            Play.Run("pick KuaiToScene 0", "frames 90");
        }
        return null;
    }

    [Fact]
    public void AMerchantInACityOpensTheTradeAndATradeTakesItsCoins()
    {
        Play.SavedGame();
        // A month: the household's use of its goods frees room in the storehouse (FamilyData[5]).
        Play.Run("frames 250");
        string merchant = SellingMerchant();
        Play.Run("down " + merchant, "up " + merchant, "frames 2");
        Assert.True(At("Canvas/TradePanel").activeSelf);

        int coins = FormulaData.GetCoinsNum();
        string good = Mainload.TradeData_Click[0].ToString();
        Play.Run("click TradePanel/PanelA/ChangeMBT", "frames 2", "click TradePanel/PanelC/AllMember/Viewport/Content/0", "click TradePanel/PanelA/BuyBT", "frames 120");
        Assert.True(FormulaData.GetCoinsNum() < coins);
        Assert.Contains(Mainload.Prop_have, p => p[0] == good);
        Assert.False(At("Canvas/TradePanel").activeSelf);
    }
}
