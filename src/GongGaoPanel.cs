/*
 * Shows a localized update roadmap in a scroll view over the start screen. Each enable drops the
 * panel in from y = 500 with a bounce, picks the title and body text by language, writes them, and
 * sizes the scroll content to fit the text. The close button, the Back background and the first
 * shortcut key in Mainload.FastKey all close it. Closing saves settings and reactivates the
 * sibling StartGameUI.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GongGaoPanel : MonoBehaviour
{
    string Titile_Text;
    string Info_Text;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    void OnEnable()
    {
        // The position is reset before the tween so that every reopen replays the slide from the
        // same starting point.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void Update()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]))
        {
            CloseBT();
        }
    }

    void OnEnableData()
    {
        // Setting 4 selects the language: 0 gets the Chinese text and any other value gets the
        // English text. The color tags depend on the Text component's rich text support.
        if (Mainload.SetData[4] == 0)
        {
            Titile_Text = "EA版本更新计划";
            Info_Text = "<color=#A15050ff>*版本一【宗盟鼎革】</color>" + "\n"
                + "1.更多世家间的合作与争斗。" + "\n"
                + "2.更多官场玩法。" + "\n"
                + "3.更多事件内容。" + "\n"
                + "4.增加皇室外戚、宫斗、藩王玩法。" + "\n"
                + "5.增加皇亲家族玩法。" + "\n"
                + "6.多种音乐。" + "\n"
                + "另外也会根据玩家的反馈不断扩充新内容。" + "\n"
                + "<color=#A15050ff>*版本二【青史铭心】</color>" + "\n"
                + "1.家国大事件。" + "\n"
                + "2.世家剧情。" + "\n"
                + "3.官场剧情。" + "\n"
                + "4.皇室剧情。" + "\n"
                + "5.剧情将配合玩法，您可参与其中。" + "\n"
                + "<color=#A15050ff>*版本三【万邦来朝】</color>" + "\n"
                + "1.新地图开放。" + "\n"
                + "2.外邦大规模国战。" + "\n"
                + "3.合纵连横。" + "\n"
                + "<color=#A15050ff>*更多规划</color>" + "\n"
                + "1.官方编辑器工具。" + "\n"
                + "2.自定义家族开局。" + "\n"
                + "3.更多内容规划中..." + "\n"
                + "更新计划仅展现部分内容，每个模块我们都会在社区中汲取玩家建议，增加游戏的合理性和趣味性！";
        }
        else
        {
            Titile_Text = "UPDATE ROADMAP";
            Info_Text = "<color=#A15050ff>*Reshaping the Great Houses</color>" + "\n"
                + "1.Cooperation & Rivalry Among Noble Houses." + "\n"
                + "2.Expanded Event System." + "\n"
                + "3.Deeper Court Politics Gameplay." + "\n"
                + "4.Royal Relatives, Palace Intrigue & Vassal Princes." + "\n"
                + "5.Imperial Kinship System." + "\n"
                + "6.New Music Tracks." + "\n"
                + "More features will be added based on player feedback." + "\n"
                + "<color=#A15050ff>*Echoes in History</color>" + "\n"
                + "1.Major National Events." + "\n"
                + "2.Noble House Storylines." + "\n"
                + "3.Political Career Storylines." + "\n"
                + "4.Royal Family Storylines." + "\n"
                + "5.Experience the story through your own choices and actions." + "\n"
                + "<color=#A15050ff>*Tribute of Nations</color>" + "\n"
                + "1.New Map Regions." + "\n"
                + "2.Large-scale Wars with Foreign Kingdoms." + "\n"
                + "3.Diplomacy, Alliances & Betrayals." + "\n"
                + "<color=#A15050ff>*More to Come</color>" + "\n"
                + "Official Editor Tools." + "\n"
                + "Custom Noble House Start." + "\n"
                + "Additional Content in Progress..." + "\n"
                + "This roadmap highlights only part of our plans. We actively gather player suggestions to make each module more engaging and meaningful." + "\n";
        }
    }

    void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = Titile_Text;
        transform.Find("AllText/Viewport/Content/InfoText").GetComponent<Text>().text = Info_Text;
        // Forces the text's layout to recompute now, so its sizeDelta reflects the new string
        // before SetSize reads it.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("AllText/Viewport/Content/InfoText").GetComponent<RectTransform>());
        // SetSize is run a tenth of a second later by name through Invoke, so renaming that method
        // silently stops the resize.
        Invoke("SetSize", 0.1f);
    }

    void SetSize()
    {
        // The content height becomes the text height plus 40, so the scroll range covers the whole
        // text with a margin. For example, a text 600 high gives content 640 high.
        transform.Find("AllText/Viewport/Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, transform.Find("AllText/Viewport/Content/InfoText").GetComponent<RectTransform>().sizeDelta.y + 40);
    }

    void CloseBT()
    {
        // Settings are saved on every close, whichever of the three triggers fired.
        SaveData.SaveSetData();
        transform.parent.Find("StartGameUI").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
