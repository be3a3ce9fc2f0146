/*
 * Each test starts MainScene afresh, drives it through Play.Run command strings, and checks the
 * result in Mainload or in scene objects. At resolves a scene path through Commands.Find and drops
 * its messages into a throwaway writer.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The controls the scene wired, the clock's settling of a member action's day, the
/// name search and the item tip.
/// </summary>
public class WiringTests
{
    static Transform At(string path) => Commands.Find(path, new StringWriter()).transform;

    [Fact]
    public void AMemberActionSettlesItsDay()
    {
        Play.Start("MainScene");
        // A copy, so the later comparison is against the date before the visit and not against the
        // same list.
        List<int> Date = new List<int>(Mainload.Time_now);

        // Member 0 visits the tea house, as the tea house's panel does.
        FormuAct.GetXingFu_ChaGuan(0, 0, 0);
        Play.Run("frames 1");

        // A start date of [a, b, c] must become [a, b, c + 1], so this expects the day not to roll
        // into a new month.
        Assert.Equal(new List<int> { Date[0], Date[1], Date[2] + 1 }, Mainload.Time_now);
        Assert.False(Mainload.isTimeGoDay);
    }

    [Fact]
    public void TheFamilyTreeMarksTheMemberSearchedFor()
    {
        Play.Start("MainScene");
        Play.Run("click MainUI_BottomUI/ZupuBT", "frames 5");
        // Taken before typing, so both searches check the same marker.
        GameObject Mark = At("ZupuPanel/PanelA/AllMember/Viewport/Content/Member/0|0/SouSuo").gameObject;

        // Member_now[0][4] holds the name before its first '|'.
        Play.Run("type ZupuPanel/PanelA/NameInPut " + Mainload.Member_now[0][4].Split('|')[0], "frames 1");
        Assert.True(Mark.activeSelf);
        Play.Run("type ZupuPanel/PanelA/NameInPut Nobody", "frames 1");
        Assert.False(Mark.activeSelf);
    }

    [Fact]
    public void HoveringAnItemShowsItsTip()
    {
        Play.Start("MainScene");
        Play.Run("click MainUI_BottomUI/KuCunBT", "frames 5");
        string Item = Mainload.Prop_have[0][0];

        Play.Run("enter AllKuCunPanel/PanelA/AllProp/Viewport/Content/" + Item, "frames 1");

        Transform Tip = At("AllKuCunPanel/PropInfoPanel/InfoShow");
        Assert.True(Tip.gameObject.activeSelf);
        // The item id indexes Text_AllProp and SetData[4] picks the column.
        Assert.Equal(AllText.Text_AllProp[int.Parse(Item)][Mainload.SetData[4]], Tip.Find("Name").GetComponent<Text>().text);
    }
}
