// The text tables read in the current language, and the name generator.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextTests
{
    static string Caption(string path)
    {
        return Commands.Find(path, TextWriter.Null).GetComponent<Text>().text;
    }

    [Fact]
    public void StartMenuCaptionsFollowTheLanguagePickedInSettings()
    {
        Play.Start("StartGame");
        try
        {
            // An announcement not yet read opens over the menu; closing it (or nothing) returns.
            Play.Run("click GongGaoPanel/CloseBT");
            Assert.Equal("Text_UIA 0", Caption("StartGameUI/0/StartBT/Text"));
            Play.Run("click StartGameUI/0/SetBT");
            // The scene holds the five language options and wires the dropdown's change to
            // SetLanguage.
            Dropdown languages = Commands.Find("SetPanel/Language/AllClass", TextWriter.Null).GetComponent<Dropdown>();
            for (int i = 0; i < 5; i++)
            {
                languages.options.Add(new Dropdown.OptionData());
            }
            Play.Run("pick SetPanel/Language/AllClass 1");
            Commands.Find("SetPanel", TextWriter.Null).GetComponent<SetPanel>().SetLanguage();
            Play.Run("click SetPanel/CloseBT");
            Assert.Equal("Text_UIA 0 L1", Caption("StartGameUI/1/StartBT/Text"));
        }
        finally
        {
            // The switch is saved; later runs start in language 0 again.
            if (Mainload.SetData != null && Mainload.SetData[4] != 0)
            {
                Mainload.SetData[4] = 0;
                SaveData.SaveSetData();
            }
        }
    }

    [Fact]
    public void RandomEstateNameIsDrawnAnewOnEachPress()
    {
        Play.Start("MainScene");
        Play.Run("click MainUI_LeftUI/Fudi_Data/ManageBT", "frames 1", "click ManageFudiPanel/PanelA/NameBT", "frames 1");
        GameObject panel = Commands.Find("ManageFudiPanel/ChangeFudiNamePanel", TextWriter.Null);
        List<string> names = new List<string>();
        for (int i = 0; i < 10; i++)
        {
            Play.Run("click ManageFudiPanel/ChangeFudiNamePanel/RandBT");
            names.Add(panel.transform.Find("NameInPut").GetComponent<InputField>().text);
        }
        Assert.All(names, name => Assert.False(string.IsNullOrWhiteSpace(name)));
        Assert.True(names.Distinct().Count() > 1);
        Play.Run("key Escape", "key Escape");
    }
}
