using StandIn;
using Xunit;

/// <summary>
/// The player's commands reach an item's click and refuse a locked dropdown. Each test
/// keeps its saves in a folder of its own.
/// </summary>
public class PlayerTests : OwnDataDir
{
    [Fact]
    public void ClickingAnItemInStorageSelectsIt()
    {
        Play.SavedGame();
        string Item = Mainload.Prop_have[0][0];

        Play.Run("key V", "frames 30", "click AllKuCunPanel/PanelA/AllProp/Viewport/Content/" + Item, "frames 2");

        AllKuCunPanelB Throw = Engine.FindPath("Canvas/AllKuCunPanel/PanelB").GetComponent<AllKuCunPanelB>();
        Assert.True(Throw.gameObject.activeSelf);
        Assert.Equal(Item, Throw.PropID_Throw);
    }

    [Fact]
    public void APickOnThePauseMenusLanguageChangesNothing()
    {
        Play.Start("MainScene");
        int Language = Mainload.SetData[4];

        string Said = Play.Run("key Escape", "frames 20", "click GamePausePanel/PanelA/SetBT", "frames 2", "pick GamePausePanel/SetPanel/Language/AllClass " + (Language + 1));

        Assert.Contains("not interactable", Said);
        Assert.Equal(Language, Mainload.SetData[4]);
    }
}
