using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The map (MapPanel, opened by its key C) and what a click on it opens: a county, a
/// clan's marker, a fief; the locks and the markers the game adds as it runs.
/// </summary>
public class MapTests
{
    const string Map = "MapPanel/Map/Viewport/AllMap";

    /// <summary>A new game in the main scene with its map opened by the key, as the player does.</summary>
    static void OpenMap()
    {
        Play.Start("MainScene");
        Play.Run("key C", "frames 2");
        Assert.DoesNotContain("MapPanel (inactive)", Play.Run("show MapPanel"));
    }

    [Fact]
    public void ACountyOpensItsData()
    {
        OpenMap();

        Play.Run("click " + Map + "/3/AllXian/0/2", "frames 2");

        Assert.Equal("3|2", Mainload.City_XianIndex_Click);
        Assert.True(Engine.FindPath("Canvas/XianDataPanel/PanelA").activeInHierarchy);
        Assert.Contains("Name <Text> \"Text_City 3.2\"", Play.Run("show XianDataPanel/PanelA/Name"));
    }

    [Fact]
    public void AClansMarkerOpensItsPanel()
    {
        OpenMap();

        Play.Run("click " + Map + "/AllPosi/3/Shijia/1/PerShijiaMap", "frames 2");

        Assert.Equal(3, Mainload.ShijiaIndex_click);
        Assert.True(Engine.FindPath("Canvas/ShijiaPanel/GoInPanel").activeInHierarchy);
        Assert.Contains("Name <Text> \"Text_UIA 29 Text_City 3.1 " + Mainload.ShiJia_Now[3][1] + "\"", Play.Run("show ShijiaPanel/GoInPanel/Name"));
    }

    [Fact]
    public void AFiefTravelsThereAndItsLandIsBuilt()
    {
        OpenMap();
        // City 3's fief granted to the player, as the court's grant marks it; a new game laid out its land.
        Mainload.Fengdi_now[4][0] = "1";
        Assert.NotEmpty(Mainload.Cun_now[4]);

        Play.Run("frames 2", "click " + Map + "/AllPosi/3/AllFengdi/4", "frames 60");

        Assert.Equal("F|4", Mainload.SceneID);
        Assert.Contains("MapPanel (inactive)", Play.Run("show MapPanel"));
        Assert.False(Mainload.isSwichPanelOpen);
        Transform Area = Engine.FindPath("AllBuild/BackMap").transform.GetChild(0);
        Assert.True(Area.gameObject.TryGetComponent(out PerFengdiScene _));
        Assert.Equal(Mainload.Cun_now[4].Count, Area.Find("Cun").childCount);
        Assert.Equal(Mainload.Zhen_now[4].Count, Area.Find("Zhen").childCount);
    }

    [Fact]
    public void TheMapPlacesWhatTheGameAddsAndTellsALockedPlace()
    {
        OpenMap();
        // A clan risen in county 2 of city 5 (as a month's new clan is made) and a vassal king
        // given city 5's kingdom.
        FormulaData.NewShijiaData(5, 2, false);
        int Clan = Mainload.ShiJia_Now.Count - 1;
        FormulaData.FanWang_Add(5, Mainload.Member_King.FindIndex(m => m[10].Split('|')[0] != "4"), false);
        Play.Run("frames 2", "click " + Map + "/AllPosi/5/Shijia/2/PerShijiaMap(Clone)", "frames 2");
        Assert.Equal(Clan, Mainload.ShijiaIndex_click);

        Play.Run("click ShijiaPanel/GoInPanel/CloseBT", "click " + Map + "/AllPosi/5/WangG/5", "frames 2");
        Assert.Contains("Title <Text> \"Text_FanWang 5\"", Play.Run("show WangGPanel/PanelA/Title"));

        Play.Run("click WangGPanel/PanelA/CloseBT", "down " + Map + "/Lock/-1", "up " + Map + "/Lock/-1");
        Assert.Contains("Text_TipShow 284", Play.Run("show TipShow_Show"));
        Play.Run("click MapPanel/PanelA/CloseBT", "frames 2");
        Assert.Contains("MapPanel (inactive)", Play.Run("show MapPanel"));
    }
}
