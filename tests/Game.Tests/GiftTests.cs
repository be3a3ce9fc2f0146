using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>A proposal at a residents' house pays its betrothal gifts.</summary>
public class GiftTests : OwnDataDir
{
    [Fact]
    public void AProposalTakesTheGiftsPickedForIt()
    {
        // A saved game past the in-game guide whose clan holds coins, gold and 10000 of each good a
        // gift line may ask for (good N is of class N), and whose count picker is set to 5000.
        int[] GiftClasses = { 4, 6, 7, 9, 10, 11, 12, 14, 15, 16, 17 };
        Play.SavedGame(() =>
        {
            Mainload.Guide_order = 10000;
            Mainload.CGNum[0] = "1000000";
            Mainload.CGNum[1] = "1000";
            Mainload.Prop_have = GiftClasses.Select(Good => new List<string> { Good.ToString(), "10000" }).ToList();
            Mainload.SelectNumPerAct[5] = 5000;
        });
        // The clan head moves into the estate's residence TMB2, then the clan goes to its first city,
        // whose residents' house shows event 1 (the proposal) as often as its row says.
        Play.Run("pick KuaiToScene 0", "frames 120", "click TMB2/Show/UI/Fix/FixBuild", "enter TMB2/Show/UI/OpenBT", "up TMB2/Show/UI/OpenBT", "frames 2",
            "click H_ZhuZhai_Panel/PanelA/AddBT", "click H_ZhuZhai_Panel/PanelB/AllMember/Viewport/Content/0", "key Escape", "frames 2", "pick KuaiToScene 1", "frames 120");
        Mainload.AllEventMinJuData = new List<List<string>> { new List<string> { "0" }, new List<string> { "100" } };
        string Button = Mainload.BuildInto_c.Find(Row => Mainload.AllBuilddata[int.Parse(Row[1])][5] == "26")[0] + "/Show/UIBT/MinJuEventBT/1";
        for (int i = 0; i < 400 && !At(Button).activeSelf; i++)
        {
            Play.Run("frames 60");
        }
        Play.Run("click " + Button, "frames 2");

        // The head is proposed for until the bride price asks for goods (each line is drawn by chance).
        string H = "MinJuEventPanel/PanelH/";
        PerCailiShuoMei Gift = null;
        for (int i = 0; i < 10 && Gift == null; i++)
        {
            Play.Run("click MinJuEventPanel/PanelA/AllEvent/1/ChangeBT", "click MinJuEventPanel/PanelF/AllMember/Viewport/Content/0",
                "click MinJuEventPanel/PanelA/AllEvent/1/SureBT", "click MinJuEventPanel/PanelG/SureBT", "frames 2");
            Gift = At(H + "Panel_0/AllCaiLi/Viewport/Content").GetComponentsInChildren<PerCailiShuoMei>().FirstOrDefault(Line => Line.CailiData[0] >= 0);
            Play.Run(Gift == null ? "click " + H + "CloseBT" : "frames 1");
        }
        string Good = Gift.CailiData[0].ToString();
        // The line's good is picked by hand (one click picks the count picker's 5000), worth more than
        // the line asks: the picker takes it and gives the list back. Then the proposal is made.
        Play.Run("click " + H + "Panel_0/AllCaiLi/Viewport/Content/" + Gift.name, "frames 2", "click " + H + "Panel_1/AllCanSelect/Viewport/Content/" + Good, "frames 2",
            "click " + H + "Panel_1/SureBT", "frames 2");
        Assert.True(At(H + "Panel_0").activeSelf);
        Play.Run("click " + H + "SureBT", "frames 2");

        Assert.Equal("5000", Mainload.Prop_have.Find(Row => Row[0] == Good)[1]);
    }
}
