using System;
using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The reference tables and a new game hold the rows the jobs read. Each test keeps its
/// saves in a folder of its own.
/// </summary>
public class DataRowsTests : OwnDataDir
{
    /// <summary>A game made through the story (the opening guide once finished), saved and loaded in MainScene.</summary>
    static void SavedGame()
    {
        Play.Start("StartGame");
        Mainload.IsPreGuideFinish = true;
        Play.Run("click GongGaoPanel/CloseBT", "click StartGameUI/0/StartBT", "click CunDangUI/AllCunDang/0", "frames 2");
        Play.Run("key Escape", "frames 1", "click InitGameUI/StartBT", "frames 70");
        Assert.False(Mainload.isFirstGame);
        Play.Run("frames 60");
    }

    /// <summary>Repairs the building of the row (if damaged) and presses its open button.</summary>
    static void Open(string building)
    {
        Play.Run("click " + building + "/Show/UI/Fix/FixBuild", "enter " + building + "/Show/UI/OpenBT", "down " + building + "/Show/UI/OpenBT", "up " + building + "/Show/UI/OpenBT", "frames 2");
    }

    /// <summary>The first row of the area's buildings whose building is of the kind.</summary>
    static string OfKind(List<List<string>> rows, string kind)
    {
        return rows.Find(row => Mainload.AllBuilddata[int.Parse(row[1])][5] == kind)[0];
    }

    static bool Shown(string panel)
    {
        return At("Canvas/" + panel).activeSelf;
    }

    /// <summary>Whether the notice (Text_TipShow row) is among those TipShow_Show shows.</summary>
    static bool TipShown(int row)
    {
        Play.Run("frames 12");
        foreach (Text text in At("TipShow_Show").GetComponentsInChildren<Text>())
        {
            if (text.text == AllText.Text_TipShow[row][0])
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void EachRoomOfTheEstateOpensItsPanelByItsKind()
    {
        SavedGame();
        string[,] rooms =
        {
            { "0", "H_CiTang_Panel" }, { "2", "H_Miao_Panel" }, { "3", "H_SiShu_Panel" }, { "4", "H_XiTai_Panel" },
            { "5", "H_CangShuGe_Panel" }, { "6", "H_HorseRoom_Panel" }, { "7", "H_KuFangM_Panel" }, { "8", "H_ZhuZhai_Panel" },
            { "10", "H_PuRoom_Panel" }
        };
        for (int i = 0; i < rooms.GetLength(0); i++)
        {
            Open(OfKind(Mainload.BuildInto_m, rooms[i, 0]));
            Assert.True(Shown(rooms[i, 1]), rooms[i, 1]);
            Play.Run("click " + rooms[i, 1] + "/PanelA/CloseBT", "frames 2");
            Assert.False(Shown(rooms[i, 1]), rooms[i, 1]);
        }

        // The build panel offers the estate's buildings on its first tab.
        Play.Run("click MainUI_BottomUI/BuildBT", "frames 5");
        Assert.True(At("BuildPanel/PanelA/AllBuild/Viewport/Content").transform.childCount > 2);
    }

    [Fact]
    public void ALibraryWithNoRecordStoresTheBookShelvedInIt()
    {
        // A saved game whose estate lists no library record (as a new estate's list starts empty)
        // and that holds book 170 (class 9, shelf 1).
        Play.SavedGame(() =>
        {
            Mainload.Guide_order = 10000;
            Mainload.CangShuGeData_Now[0].Clear();
            Mainload.Prop_have.Add(new List<string> { "170", "1" });
        });
        string library = OfKind(Mainload.BuildInto_m, "5");
        Open(library);
        Play.Run("click H_CangShuGe_Panel/PanelA/AddBT", "frames 1", "click H_CangShuGe_Panel/PanelB/AllBooks/Viewport/Content/170", "frames 1",
            "click H_CangShuGe_Panel/PanelA/CloseBT", "frames 2");

        Assert.Equal(new List<string> { library + "|170@1@0|null|null|null|null|null|null|null|null|null|null|null" }, Mainload.CangShuGeData_Now[0]);
    }

    [Fact]
    public void AStagesBonusStaysInTheEstateWhenARetainerComesWhileItsPickerIsOpen()
    {
        Play.SavedGame(() => Mainload.Guide_order = 10000);
        // The stage holds piece 0 (worth 1) and a retainer of skill 500 plays on it: its bonus is 1.
        string stage = OfKind(Mainload.BuildInto_m, "4");
        Mainload.XiQuHave_Now.Add(new List<string> { "0", stage });
        Mainload.MenKe_Now.Add(Retainer("MK0", "0|" + stage + "|null", "22"));
        float estate = float.Parse(Mainload.Fudi_now[0][9]);

        // The retainer picker is open while another retainer is hired, then the stage is closed.
        Open(stage);
        Play.Run("click H_XiTai_Panel/PanelA/Add_Actor_BT", "frames 2");
        Mainload.MenKe_Now.Add(Retainer("MK1", "0|null|null", "0"));
        Play.Run("frames 2", "click H_XiTai_Panel/PanelA/CloseBT", "frames 2");

        Assert.Equal(estate, float.Parse(Mainload.Fudi_now[0][9]));
    }

    /// <summary>A retainer row in the shape a hire writes, of skill 500, at the place and in the state given.</summary>
    static List<string> Retainer(string id, string place, string state)
    {
        return new List<string> { id, "0|0|0|0", "Retainer|0|0|0|0|0|0|0|0|null", "30", "40", "40", "40", "500", "50", place, state, "5", "1", "20", "50", "30", "0",
            "-1", "0", "100", "0", "0" };
    }

    [Fact]
    public void EachPublicBuildingOfTheCityOpensItsPanel()
    {
        SavedGame();
        Play.Run("pick KuaiToScene 1", "frames 90");
        Assert.Equal("S|0", Mainload.SceneID);

        string[,] buildings = { { "28", "CityDataPanel" }, { "26", "H_MinJuPanel" }, { "1", "JiHuiPanel" } };
        for (int i = 0; i < buildings.GetLength(0); i++)
        {
            Open(OfKind(Mainload.BuildInto_c, buildings[i, 0]));
            Assert.True(Shown(buildings[i, 1]), buildings[i, 1]);
            Play.Run("click " + buildings[i, 1] + "/PanelA/CloseBT", "frames 2");
        }
        Open(OfKind(Mainload.BuildInto_s, "13"));
        Assert.True(Shown("ShopPanel"));
        Play.Run("click ShopPanel/PanelM/CloseBT", "frames 2");

        // The academy is for the clan that holds the city's seat (tip 393 to any other).
        string academy = OfKind(Mainload.BuildInto_c, "27");
        Open(academy);
        Assert.False(Shown("H_CityXueYuanPanel"));
        Assert.True(TipShown(393));
        FormulaData.GuanZhi_Get(3, 1, 0, -1, -1, 0, false);
        Open(academy);
        Assert.True(Shown("H_CityXueYuanPanel"));
    }

    [Fact]
    public void TheShopsGoodsPageListsGoodsAndABuyTakesTheirPrice()
    {
        SavedGame();
        Play.Run("pick KuaiToScene 1", "frames 90");
        // Shop 53 always stocks the first of its goods (FormulaData.GetShopProp).
        Open(Mainload.BuildInto_s.Find(row => row[1] == "53")[0]);
        Transform goods = At("ShopPanel/PanelM/AllPropShop/Viewport/Content").transform;
        Assert.True(goods.childCount > 0);

        // A pointer click on the first good picks it (PerProp), the buy button pays.
        string good = goods.GetChild(0).name;
        goods.GetChild(0).GetComponent<PerProp>().OnPointerClick(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left });
        int coins = FormulaData.GetCoinsNum();
        int price = int.Parse(At("ShopPanel/PanelM/BuyBT/Coins/Num").GetComponent<Text>().text);
        Assert.True(price > 0);
        Play.Run("click ShopPanel/PanelM/BuyBT", "frames 2");
        Assert.Equal(coins - price, FormulaData.GetCoinsNum());
        Assert.Contains(Mainload.Prop_have, item => item[0] == good);

        // With too few coins the buy is refused (tip 8).
        FormulaData.ChangeCoins(-FormulaData.GetCoinsNum());
        Open(Mainload.BuildInto_s.Find(row => row[1] == "53")[0]);
        goods.GetChild(0).GetComponent<PerProp>().OnPointerClick(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left });
        Play.Run("click ShopPanel/PanelM/BuyBT", "frames 2");
        Assert.Equal(0, FormulaData.GetCoinsNum());
        Assert.True(TipShown(8));
    }

    [Fact]
    public void AFiefsTaxSliderMovesItsTax()
    {
        SavedGame();
        // The court grants the clan a free fief (its reward, event 156 tells it).
        FormulaData.BeKing_Rewards(100, 0);
        int fief = Mainload.Fengdi_now.FindIndex(1, row => row[0] == "1");
        Assert.True(fief > 0);
        Play.Run("frames 5", "click EventShow/Event_20_Panel/PanelA/SelectC", "frames 5");

        Play.Run("pick KuaiToScene 1", "frames 90");
        Assert.Equal("F|" + fief, Mainload.SceneID);
        Play.Run("click MainUI_LeftUI/Fengdi_Data/ActBT", "frames 5", "slide FengdiPanel/PanelA/AllTaxBili/TaxA/Slider 30");
        Assert.Equal("30|0|0", Mainload.Fengdi_now[fief][2]);
    }

    [Fact]
    public void TheGuidedFirstGameReachesTheStoryWithoutAnException()
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Play.Start("StartGame");
            printed.Write(Play.Run("click GongGaoPanel/CloseBT", "click StartGameUI/0/StartBT", "click CunDangUI/AllCunDang/0", "frames 70"));
            Assert.True(Mainload.isFirstGame);
            for (int i = -1; i <= 49; i++)
            {
                printed.Write(Play.Run("frames 2", "click PreGameGuide/" + i, "frames 2", "click PreGameGuide/" + i));
            }
            Play.Run("frames 2");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("Story", Engine.ActiveScene);
        Assert.DoesNotContain("Exception", printed.ToString());
    }

    [Fact]
    public void AGatheringsGiftsLeaveTheStorage()
    {
        // A saved game holding 5 of prop 9, which gatherings take as gifts, and a clan that can
        // come.
        Play.SavedGame(() =>
        {
            Mainload.Guide_order = 10000;
            Mainload.Prop_have.RemoveAll(item => item[0] == "9");
            Mainload.Prop_have.Add(new List<string> { "9", "5" });
            Mainload.ShiJia_Now[0][0] = "0";
        });
        Play.Run("pick KuaiToScene 1", "frames 90");
        Open(OfKind(Mainload.BuildInto_c, "1"));
        Play.Run("frames 10");
        At("JiHuiPanel/PanelA/AllJiHui/Viewport/Content").transform.GetChild(0).name = "First";
        // Two of them are given, one family is asked, and the gathering is held.
        Play.Run("click JiHuiPanel/PanelA/AllJiHui/Viewport/Content/First/MeetBT", "frames 2", "click JiHuiPanel/PanelB/AllCanSelect/Viewport/Content/9", "frames 2",
            "click JiHuiPanel/PanelB/AllCanSelect/Viewport/Content/9", "frames 2", "click JiHuiPanel/PanelB/SureBT", "frames 2",
            "toggle JiHuiPanel/PanelC/AllShijia/Viewport/Content/0/SelectBT on", "click JiHuiPanel/PanelC/SureBT", "frames 400", "click JiHuiPanel/PanelD/SureBT", "frames 2");

        Assert.Equal(1, Mainload.JiHuiMeet_now[0]);
        Assert.Equal("3", Mainload.Prop_have.Find(item => item[0] == "9")[1]);
    }
}
