using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The city's parts (a city area, KuaiToScene 1): a shop's income and its collect
/// button, other clans' members walking, and a place at war on the map. Each test keeps its saves
/// in a folder of its own.
/// </summary>
public class CityTests : OwnDataDir
{
    [Fact]
    public void AShopTheClanBoughtStoresIncomeByMonthAndItsCollectAddsTheCoins()
    {
        // The in-game guide is done (its first step holds the clock).
        Play.SavedGame(() => Mainload.Guide_order = 10000);
        Play.Run("pick KuaiToScene 1", "frames 90", "click SBI0/Show/UIBT/SellBT", "frames 2", "click ShopPanel/PanelA/Buy_BT", "frames 150");
        // The seller names a price three times in five: else he is asked again.
        for (int i = 0; i < 20 && !At("ShopPanel/PanelC/BuyBT").activeSelf; i++)
        {
            Play.Run("click ShopPanel/PanelC/GiveupBT", "click ShopPanel/PanelA/Buy_BT", "frames 150");
        }
        Play.Run("click ShopPanel/PanelC/BuyBT", "frames 250");
        Assert.Equal("-1", Mainload.BuildInto_s[0][6]);

        // A month has passed: its income is stored and its button shows.
        Assert.True(At("SBI0/Show/UIBT/BuidCoinsBT/BT").activeSelf);
        int coins = FormulaData.GetCoinsNum();
        int stored = int.Parse(Mainload.BuildInto_s[0][9]);
        Assert.Equal(FormulaData.GetShopLiRun(0, 0), stored);
        Play.Run("click SBI0/Show/UIBT/BuidCoinsBT/BT", "frames 2");
        Assert.Equal(coins + stored, FormulaData.GetCoinsNum());
        Assert.False(At("SBI0/Show/UIBT/BuidCoinsBT/BT").activeSelf);
    }

    /// <summary>
    /// The player's path of a walker of another clan in the city area (KuaiToScene 1, city 0): the
    /// shops' spawn points meet a road, and the area is entered again until one comes out.
    /// </summary>
    static string OtherClansMember()
    {
        for (int round = 0; round < 30; round++)
        {
            Play.Run("pick KuaiToScene 1", "frames 90");
            Play.Run(Enumerable.Range(0, Mainload.BuildInto_s.Count).Select(i => "touch SBI" + i + "/Show/OutQCityMem/0 Lu/0/Show/Build/-0.5|0.5").Append("frames 300").ToArray());
            Transform member = At("QNPC").transform.Cast<Transform>().FirstOrDefault(w => w.TryGetComponent(out PerQMember q) && q.ShowID == 2 && int.Parse(q.MemberData.Split('|')[1]) >= 0);
            if (member != null)
            {
                member.name = "Member";
                return "QNPC/Member";
            }
            Play.Run("pick KuaiToScene 0", "frames 90");
        }
        return null;
    }

    /// <summary>Answers the events shown: a clan's event by its choice C, an exam by giving it up.</summary>
    static void AnswerEvents()
    {
        for (int i = 0; i < 20 && Mainload.Event_now.Count > 0; i++)
        {
            Play.Run(Mainload.Event_now[0][0] == "3" ? "click EventShow/Event_3_Panel/PanelA/GiveUp" : "click EventShow/Event_20_Panel/PanelA/SelectC", "frames 5");
        }
    }

    [Fact]
    public void AnotherClansMemberWalksInItsCityAndItsTaskOpensTheTaskPanel()
    {
        Play.SavedGame(() => Mainload.Guide_order = 10000);
        string walker = OtherClansMember();
        string[] data = At(walker).GetComponent<PerQMember>().MemberData.Split('|');
        Assert.Equal("0", Mainload.ShiJia_Now[int.Parse(data[1])][5].Split('|')[0]);
        Assert.Contains(data[1] + "|0|" + data[0], Mainload.ClanMember_City);

        // Now and then he has a task for the clan (one of little learning, field 4, asks more
        // often): his TaskBT opens it. The month's events (a clan's event, the exams) stand his
        // timer as they stand the clock, until they are answered. Where he leaves the city first,
        // another comes.
        for (int round = 0; round < 10 && !(At(walker) != null && At(walker + "/UI/TaskBT").activeSelf); round++)
        {
            walker = round == 0 ? walker : OtherClansMember();
            data = At(walker).GetComponent<PerQMember>().MemberData.Split('|');
            Mainload.Member_other[int.Parse(data[1])].Find(m => m[0] == data[0])[4] = "0";
            for (int i = 0; i < 100 && At(walker) != null && !At(walker + "/UI/TaskBT").activeSelf; i++)
            {
                Play.Run("frames 100");
                AnswerEvents();
            }
        }
        AnswerEvents();
        Play.Run("click " + walker + "/UI/TaskBT", "frames 2");
        Assert.True(At("Canvas/TaskJiShiPanel").activeSelf);
        Assert.StartsWith(data[1] + "@0@", Mainload.TaskJiShi_Click);
    }

    /// <summary>
    /// Another clan's member seen in the city shows his pop-up (PerMemberShijiaPanelB) in
    /// the city hall's list of the clans' members (ClanMemberAct) and from his walker's ClickBT
    /// (MemberMeetPanel); a chat through it (ActBT0: Act_MemberOtherOrQu, Show_ID 2 in a city)
    /// raises his relation, and its SureBT closes the panel.
    /// </summary>
    [Fact]
    public void AnotherClansMemberMetShowsHisPopUpAndAChatThroughItRaisesHisRelation()
    {
        Play.SavedGame(() =>
        {
            Mainload.Guide_order = 10000;
            Mainload.Member_other.ForEach(Clan => Clan.ForEach(Member => Member[15] = "10"));
        });
        string walker = OtherClansMember();
        string[] data = At(walker).GetComponent<PerQMember>().MemberData.Split('|');
        List<string> Met = Mainload.Member_other[int.Parse(data[1])].Find(m => m[0] == data[0]);
        // The list's rows are named by the member's index in his clan.
        Play.Run("click MainUI_LeftUI/ShopS_Data/MemberCityBT", "frames 5", "click YaMenPanel/PanelE/SelectB", "frames 2", "click YaMenPanel/PanelE/AllMember/Viewport/Content/" + Mainload.Member_other[int.Parse(data[1])].IndexOf(Met), "frames 2");
        Assert.Equal(Met[2].Split('|')[0], At("YaMenPanel/ClanMemberAct/PerMemberShijiaPanelB/Name").GetComponent<Text>().text);

        float Relation = float.Parse(Met[15]);
        string Act = "MemberMeetPanel/Act_MemberOtherOrQu/";
        Play.Run("key Escape", "frames 2", "click " + walker + "/UI/ClickBT", "frames 2");
        Assert.Equal(Met[2].Split('|')[0], At("MemberMeetPanel/PerMemberShijiaPanelB/Name").GetComponent<Text>().text);
        Play.Run("click MemberMeetPanel/PerMemberShijiaPanelB/ActBT0", "frames 2", "click " + Act + "PanelA/SelectA1", "frames 2");
        Play.Run("click " + Act + "PanelB/AllMember/Viewport/Content/" + At(Act + "PanelB/AllMember/Viewport/Content").transform.GetChild(0).name, "frames 150");
        Assert.True(float.Parse(Met[15]) > Relation);
        Play.Run("click MemberMeetPanel/ActShowPanelA/SureBT", "frames 2");
        Assert.False(At("Canvas/MemberMeetPanel").activeSelf);
    }

    [Fact]
    public void ACommonerOfTheResidentsHouseIsListedByTheCitysPeopleAndOpensHisPage()
    {
        Play.SavedGame(() => Mainload.Guide_order = 10000);
        Play.Run("pick KuaiToScene 1", "frames 90");
        // Only the residents' house (kind 26) lets walkers out, where its point meets a road.
        string House = Mainload.BuildInto_c.Find(Row => Mainload.AllBuilddata[int.Parse(Row[1])][5] == "26")[0];
        for (int i = 0; i < 50 && Mainload.HanMen_City.Count == 0; i++)
        {
            // Passers-by use up the walkers' budget too (PLNQCanShowNow) and nobody walks them
            // off here, so the budget is kept open until a commoner has come.
            Mainload.PLNQCanShowNow = System.Math.Max(Mainload.PLNQCanShowNow, 1);
            Play.Run("touch " + House + "/Show/OutQHanMenMem/0 Lu/0/Show/Build/-0.5|0.5", "frames 100");
        }
        // A commoner who comes meanwhile redraws the list: its new row is clicked again.
        Play.Run("click MainUI_LeftUI/ShopS_Data/MemberCityBT", "frames 5");
        for (int i = 0; i < 10 && !At("YaMenPanel/HanMenAct").activeSelf; i++)
        {
            Play.Run("click YaMenPanel/PanelE/AllMember/Viewport/Content/0", "frames 5");
        }

        Assert.True(At("YaMenPanel/HanMenAct").activeSelf);
        Assert.Equal(Mainload.HanMen_City[0][2].Split('|')[0], At("YaMenPanel/HanMenAct/PerMemberHanMenPanel/Name").GetComponent<Text>().text);
    }

    [Fact]
    public void APlaceAtWarShowsItOnTheMapAndItsClickOpensThatWar()
    {
        Play.Start("MainScene");
        // The wars a run has started (as CityXianNoShouPanelE adds one): on city 0 itself and on
        // county 2 of city 3.
        foreach (string Place in new[] { "0|-1", "3|2" })
        {
            Mainload.WarEvent_Now.Add(new List<string> { "-1", "-1|" + Mainload.Member_now[0][0], "0", Place, "1000", "50", "0|3", "0", "0", "0|0|0", "7", "null", "100", "0" });
        }
        Play.Run("key C", "frames 2");
        string Map = "MapPanel/Map/Viewport/AllMap/";
        Assert.True(At(Map + "0/AllStreet/0/WarShow").activeSelf);
        Assert.True(At(Map + "3/AllXian/0/2/WarShow").activeSelf);
        Assert.False(At(Map + "3/AllXian/0/1/WarShow").activeSelf);

        Play.Run("enter " + Map + "3/AllXian/0/2", "frames 2");
        Assert.Equal(1, At("MapPanel/MapCXInfoPanel").GetComponent<MapCXInfoPanel>().WarEventIndex_Enter);
        Play.Run("exit " + Map + "3/AllXian/0/2", "click " + Map + "3/AllXian/0/2", "frames 2");
        Assert.True(At("Canvas/CityXianWarPanel/PanelA").activeInHierarchy);
        Assert.Equal("3|2", Mainload.City_XianIndex_Click);
        Assert.Contains("Text_City 3.2", At("CityXianWarPanel/PanelA/CXName").GetComponent<Text>().text);
    }

    /// <summary>
    /// The house of kind 17 (ShopPanel PanelEF, FG, GH): a member of the clan picks one of its
    /// women; either visit that the coins do not cover is refused and spends none of his stamina.
    /// </summary>
    [Fact]
    public void AVisitInTheCityHouseThatTheCoinsDoNotCoverLeavesTheMembersStamina()
    {
        Play.SavedGame(() => Mainload.Guide_order = 10000);
        Play.Run("pick KuaiToScene 1", "frames 90");
        string House = Mainload.BuildInto_s.Find(Row => Mainload.AllBuilddata[int.Parse(Row[1])][5] == "17")[0];
        // A new game's city is of no renown, which allows the house no women (MemberQingLouNumMax).
        Mainload.CityData_now[0][0][10] = "500";
        Play.Run("enter " + House + "/Show/UI/OpenBT", "down " + House + "/Show/UI/OpenBT", "up " + House + "/Show/UI/OpenBT", "frames 2");
        string Member = At("ShopPanel/PanelEF/AllMember/Viewport/Content").transform.GetChild(0).name;
        Play.Run("click ShopPanel/PanelEF/AllMember/Viewport/Content/" + Member, "frames 2");
        Play.Run("click ShopPanel/PanelFG/AllNvZi/Viewport/Content/" + At("ShopPanel/PanelFG/AllNvZi/Viewport/Content").transform.GetChild(0).name, "frames 2");

        Mainload.Member_now[int.Parse(Member)][30] = "50";
        FormulaData.ChangeCoins(-FormulaData.GetCoinsNum());
        Play.Run("click ShopPanel/PanelGH/SelectA", "frames 2", "click ShopPanel/PanelGH/SelectB", "frames 2");
        Assert.True(At("ShopPanel/PanelGH").activeSelf);
        Assert.Equal("50", Mainload.Member_now[int.Parse(Member)][30]);
    }

    [Fact]
    public void AWarPanelOpenedAfterARebelArmysWarKeepsNoRebelNameForAnotherEnemy()
    {
        Play.Start("MainScene");
        // A rebel army (enemy kind 0, rebel 3) at county 2 of city 3, and an enemy of another kind
        // at city 0.
        foreach (string[] War in new[] { new[] { "3|2", "0|3" }, new[] { "0|-1", "1|0" } })
        {
            Mainload.WarEvent_Now.Add(new List<string> { "-1", "-1|" + Mainload.Member_now[0][0], "0", War[0], "1000", "50", War[1], "0", "0", "0|0|0", "7", "null", "100", "0" });
        }
        string Map = "MapPanel/Map/Viewport/AllMap/";
        Play.Run("key C", "frames 2", "click " + Map + "3/AllXian/0/2", "frames 2");
        Assert.Contains("Text_PanJun 3", At("CityXianWarPanel/PanelA/JunA/JunName").GetComponent<Text>().text);
        Play.Run("click CityXianWarPanel/PanelA/CloseBT", "frames 2", "click " + Map + "0/AllStreet/0", "frames 2");
        Assert.Equal("0|-1", Mainload.City_XianIndex_Click);
        Assert.DoesNotContain("Text_PanJun", At("CityXianWarPanel/PanelA/JunA/JunName").GetComponent<Text>().text);
    }
}
