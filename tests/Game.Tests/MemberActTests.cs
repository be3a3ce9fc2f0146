using System.Collections.Generic;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The member-action dialogs' pages (Act_MemberOtherOrQu's on another clan's member,
/// Act_MemberHD's and Act_MemberHZ's on the royals), reached through their openers.
/// </summary>
public class MemberActTests : OwnDataDir
{
    /// <summary>
    /// From the clan list, the clan's head visits the head of the first rival clan listed (who is
    /// on good terms with the clan, so he always receives): his actions (Act_MemberOtherOrQu),
    /// returned.
    /// </summary>
    static Act_MemberOtherOrQu VisitARival()
    {
        Play.Run("pick AllShijiaList 1", "frames 2", "click ShijiaPanel/GoInPanel/BaiBT", "frames 2",
            "click ShijiaPanel/PanelB/AllMember/Viewport/Content/0", "frames 2",
            "click ShijiaPanel/PanelA/AllMember/Viewport/Content/0", "frames 2", "click ShijiaPanel/PerMemberShijiaPanel/ActBT0", "frames 2");
        Assert.True(Play.At("ShijiaPanel/Act_MemberOtherOrQu/PanelA/SelectA1").activeInHierarchy);
        return Play.At("ShijiaPanel/Act_MemberOtherOrQu").GetComponent<Act_MemberOtherOrQu>();
    }

    [Fact]
    public void AGiftToARivalsMemberTakesTheGoodsAndRaisesHisRelation()
    {
        // Goods of the class every member likes in the data (AllLikeData's class 0: good 23).
        Play.SavedGame(() =>
        {
            Mainload.Prop_have.Add(new List<string> { "23", "10" });
            Mainload.Member_other.ForEach(Clan => Clan[0][15] = "10");
        });
        Act_MemberOtherOrQu Act = VisitARival();
        List<string> Rival = Mainload.Member_other[Act.ShijiaIndexA][Act.MemberIndexA];
        float Relation = float.Parse(Rival[15]);

        // Four of them, one a click (SelectNumPerAct[0]): worth 400, two points of favour.
        string Good = "click ShijiaPanel/Act_MemberOtherOrQu/PanelC/AllCanSelect/Viewport/Content/23";
        Play.Run("click ShijiaPanel/Act_MemberOtherOrQu/PanelA/SelectA2", "frames 2", Good, Good, Good, Good, "click ShijiaPanel/Act_MemberOtherOrQu/PanelC/SureBT", "frames 150");

        Assert.Equal("6", Mainload.Prop_have.Find(Prop => Prop[0] == "23")[1]);
        Assert.True(float.Parse(Rival[15]) > Relation);
        Assert.True(Play.At("ShijiaPanel/ActShowPanelA/SureBT").activeSelf);
        Play.Run("click ShijiaPanel/ActShowPanelA/SureBT", "key Escape", "frames 2");
    }

    [Fact]
    public void AChanceMeetingAfterAChatRaisesTheGoodwillOfTheMemberItChose()
    {
        // The rival clans' members but their heads (who keep good terms, so the visit is received)
        // are grown up with goodwill 0, so any of them can be met by chance after an action; their
        // spouses cannot.
        Play.SavedGame(() =>
        {
            Mainload.Member_other.ForEach(Clan => Clan.ForEach(Member => { Member[3] = Mainload.OldFenjie[0].ToString(); Member[15] = "0"; }));
            Mainload.Member_other.ForEach(Clan => Clan[0][15] = "10");
            Mainload.Member_Other_qu.ForEach(Clan => Clan.ForEach(Member => Member[12] = "10"));
        });
        Act_MemberOtherOrQu Act = VisitARival();
        List<List<string>> Clan = Mainload.Member_other[Act.ShijiaIndexA];

        // A chat (SelectA1) and its result's SureBT, until a meeting (15 in 100, half of them in
        // this list) comes.
        for (int i = 0; i < 200 && Play.At("ShijiaPanel/MeetNewMemberRand")?.activeSelf != true; i++)
        {
            Mainload.Member_now.ForEach(Member => Member[30] = "100");
            Play.Run("click ShijiaPanel/PanelA/AllMember/Viewport/Content/0", "frames 2", "click ShijiaPanel/PerMemberShijiaPanel/ActBT0", "frames 2",
                "click ShijiaPanel/Act_MemberOtherOrQu/PanelA/SelectA1", "frames 150", "click ShijiaPanel/ActShowPanelA/SureBT", "frames 2");
        }

        Assert.True(Play.At("ShijiaPanel/MeetNewMemberRand").activeSelf);
        Assert.Contains(Clan.GetRange(1, Clan.Count - 1), Member => Member[15] != "0");
    }

    [Fact]
    public void ACourtshipOfARivalsSpouseWithNoStateIsResolved()
    {
        // A rival clan's spouse (Member_Other_qu) whose state field 20 is "null", as the
        // courtship of class 24 allows.
        Play.Start("MainScene");
        int Clan = Mainload.Member_Other_qu.FindIndex(Spouses => Spouses.Count > 0);
        Mainload.Member_Other_qu[Clan][0][20] = "null";

        string Result = FormuAct.You_Hui_Tou_Qing(24, 0, 0, 0, 0, Clan);

        Assert.False(string.IsNullOrEmpty(Result));
    }

    /// <summary>
    /// The capital, in a game whose clan has a daughter married to the ruler (Member_King_qu 0, of
    /// clan -1) with a royal child (Member_King 1); the royal tree (KingBT) with the clan's head
    /// picked as the visitor, then the royal's page (the list's card named by his index).
    /// </summary>
    static void RoyalPage(string Card)
    {
        Play.Capital();
        string[] Qu = Mainload.Member_King_qu[0][2].Split('|');
        Qu[1] = "-1";
        Mainload.Member_King_qu[0][2] = string.Join("|", Qu);
        Mainload.Member_King_qu[0][23] = Mainload.Member_King[1][0];
        Play.Run("click MainUI_LeftUI/KingCity_Data/KingBT", "frames 5",
            "click KingMemberPanel/PanelH/AllMemberA/Viewport/Content/0", "frames 2", "click KingMemberPanel/PanelH/AllMemberB/Viewport/Content/" + Card, "frames 2");
    }

    [Fact]
    public void ARoyalsVisitSpendsTheVisitorsStaminaAndItsResultGoesBackToHisPage()
    {
        RoyalPage("1");
        int Stamina = int.Parse(Mainload.Member_now[0][30]);

        Play.Run("click KingMemberPanel/PerMemberKingPanel/ActBT0", "frames 2", "click KingMemberPanel/Act_MemberHD/PanelA/SelectA2", "frames 150");

        Assert.Equal(Stamina - Mainload.TiliCost[Mainload.TiliCostIndex], int.Parse(Mainload.Member_now[0][30]));
        // The result's SureBT brings the royal's page back (the scene's ActPosi 4).
        Play.Run("click KingMemberPanel/ActShowPanelA/SureBT", "frames 2");
        Assert.True(Play.At("KingMemberPanel/PerMemberKingPanel").activeSelf);
        Assert.Null(Play.At("KingMemberPanel/PanelA"));
        Play.Run("key Escape", "frames 2");
    }

    [Fact]
    public void AConsortsActionsOpenAndWithoutStaminaAnActionIsRefused()
    {
        RoyalPage("0");
        Mainload.Member_now[0][30] = "0";

        string Shown = Play.Run("click KingMemberPanel/PerMemberKingQuPanel/ActBT0", "frames 2", "click KingMemberPanel/Act_MemberHZ/PanelA/SelectA5", "frames 2", "show TipShow_Show");

        Assert.Contains("Text_TipShow 163", Shown);
        Assert.True(Play.At("KingMemberPanel/Act_MemberHZ/PanelA").activeSelf);
        Play.Run("key Escape", "frames 2");
    }

    /// <summary>
    /// The audience (KingPostMeetPanel) on a royal of the palace buildings 0…2 (Member_King), whose
    /// row a click opens in the capital (rows show now and then).
    /// </summary>
    static void Audience()
    {
        Play.Capital();
        // A royal's row in the palace buildings 0…2 (Member_King), shown now and then.
        string Row = null;
        for (int i = 0; i < 100 && Row == null; i++)
        {
            Play.Run("frames 60");
            for (int k = 0; k < 3 && Row == null; k++)
            {
                Row = Play.At("KingMember/" + k).transform.childCount > 0 ? "KingMember/" + k + "/PerKMShow(Clone)" : null;
            }
        }
        Play.Run("click " + Row, "frames 2");
    }

    [Fact]
    public void InTheAudienceTheClanSendsAMemberBeforeARoyalsActions()
    {
        Audience();
        // The royal has asked for the clan's head (field 29), so the meeting is granted.
        Mainload.Member_King[int.Parse(Mainload.KingClick.Split('|')[1])][29] = "-1|" + Mainload.Member_now[0][0];
        Assert.False(Play.At("KingPostMeetPanel/PerMemberKingPanel/ActBT0").GetComponent<Button>().interactable);

        Play.Run("click KingPostMeetPanel/PerMemberKingPanel/ActBT3", "frames 2", "click KingPostMeetPanel/PanelE/AllMember/Viewport/Content/0", "frames 120");

        Assert.True(Play.At("KingPostMeetPanel/PerMemberKingPanel/ActBT0").GetComponent<Button>().interactable);
        Assert.False(Play.At("KingPostMeetPanel/PerMemberKingPanel/ActBT3").activeSelf);
    }

    [Fact]
    public void TheAmnestyInTheAudienceFreesAMemberAndClosesIt()
    {
        Audience();
        Mainload.Member_now[1][15] = "3";

        Play.Run("click KingPostMeetPanel/PerMemberKingPanel/ActBT2", "frames 2", "click KingPostMeetPanel/Act_MemberHD_B/PanelA/SelectE", "frames 2",
            "click KingPostMeetPanel/Act_MemberHD_B/PanelE/SelectA", "frames 60", "click KingPostMeetPanel/PanelM/SureBT");

        Assert.Equal("0", Mainload.Member_now[1][15]);
        Assert.False(Mainload.isKingPostMeetPanelOpen);
    }
}
