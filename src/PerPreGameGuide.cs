/*
 * Runs one step of a scripted pre-game guide; the GameObject's name gives the step number, and
 * Start uses it once to pick the step's texts, layout and portrait. Texts come from rows of
 * AllText.PreGameGuideText, with the column picked by Mainload.SetData[4], and placeholder
 * characters are replaced with data from Mainload's member and family tables. Some steps slide the
 * panel in, build a layered portrait with LiHuiShow and type their line out in FixedUpdate; others
 * show the whole line at once in a panel sized to fit it. A click first finishes a line that is
 * still being typed, then writes the next step number to Mainload.PreOrderIndex, fading the
 * background music when the next number reaches the parent's child count minus two.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerPreGameGuide : MonoBehaviour
{
    /// <summary>
    /// Becomes true once the typed line is fully on screen, either because typing finished or
    /// because a click skipped it; ClickBT reads it to tell a reveal-click from an advance-click.
    /// InitData resets it to false, so any value set in the Inspector is overwritten.
    /// </summary>
    public bool isEndShow;
    /// <summary>
    /// Copied into Mainload.isCanExit_FastKey when the step starts, so each step object can set
    /// that shared flag from the Inspector.
    /// </summary>
    public bool isCanExit_FastKey;
    /// <summary>
    /// Number of characters of TextTip already appended to the Tip text; the typewriter is done
    /// when it equals TextTip.Length.
    /// </summary>
    int TextShowIndex;
    /// <summary>
    /// Step number parsed from the GameObject's name; InitShow branches on it, and EndThis advances
    /// it.
    /// </summary>
    int OrderIndex;
    /// <summary>
    /// Full line to type out; the literal string "null" means this step has no typed line, so
    /// TextShow does nothing and a single click ends the step.
    /// </summary>
    string TextTip;
    /// <summary>
    /// Tick counter that runs from 0 to 2 and paces the typewriter to one character every third
    /// FixedUpdate.
    /// </summary>
    int TextShowCD;
    // Start is called before the first frame update
    void Start()
    {
        // The Button must be on this same GameObject; its click is the only input this step
        // handles.
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        // InitData must run before InitShow because InitShow branches on the OrderIndex that
        // InitData parses.
        InitData();
        InitShow();
    }

    void FixedUpdate()
    {
        // Typing is paced by fixed-timestep ticks rather than rendered frames, so its speed
        // follows the physics step setting and not the frame rate.
        TextShow();
    }
    void InitData()
    {
        // This writes a shared static, so the value from the most recently started step wins.
        Mainload.isCanExit_FastKey = isCanExit_FastKey;
        TextShowCD = 0;
        isEndShow = false;
        TextShowIndex = 0;
        // int.Parse throws a FormatException if the object's name is not a plain integer, so every
        // step object must be named by its number.
        OrderIndex = int.Parse(transform.name);
    }
    void InitShow()
    {
        // Reset to the sentinel first; only the portrait steps (2, 11, 28, 33, 40, 49) replace it
        // with a real line to type.
        TextTip = "null";
        if (OrderIndex == 0)
        {
            // When SetData[4] is 0, the 0_x group of Text objects is shown and filled; otherwise
            // the 1_x group is. Both groups get the same three text rows (48, 0, 1) in the chosen
            // column.
            if (Mainload.SetData[4] == 0)
            {
                transform.Find("PerGameGuide0_0").gameObject.SetActive(true);
                transform.Find("PerGameGuide0_1").gameObject.SetActive(true);
                transform.Find("PerGameGuide0_2").gameObject.SetActive(true);
                transform.Find("PerGameGuide1_0").gameObject.SetActive(false);
                transform.Find("PerGameGuide1_1").gameObject.SetActive(false);
                transform.Find("PerGameGuide1_2").gameObject.SetActive(false);
                transform.Find("PerGameGuide0_0").GetComponent<Text>().text = AllText.PreGameGuideText[48][Mainload.SetData[4]];
                transform.Find("PerGameGuide0_1").GetComponent<Text>().text = AllText.PreGameGuideText[0][Mainload.SetData[4]];
                transform.Find("PerGameGuide0_2").GetComponent<Text>().text = AllText.PreGameGuideText[1][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("PerGameGuide0_0").gameObject.SetActive(false);
                transform.Find("PerGameGuide0_1").gameObject.SetActive(false);
                transform.Find("PerGameGuide0_2").gameObject.SetActive(false);
                transform.Find("PerGameGuide1_0").gameObject.SetActive(true);
                transform.Find("PerGameGuide1_1").gameObject.SetActive(true);
                transform.Find("PerGameGuide1_2").gameObject.SetActive(true);
                transform.Find("PerGameGuide1_0").GetComponent<Text>().text = AllText.PreGameGuideText[48][Mainload.SetData[4]];
                transform.Find("PerGameGuide1_1").GetComponent<Text>().text = AllText.PreGameGuideText[0][Mainload.SetData[4]];
                transform.Find("PerGameGuide1_2").GetComponent<Text>().text = AllText.PreGameGuideText[1][Mainload.SetData[4]];
            }
        }
        else if (OrderIndex == 1)
        {
            if (Mainload.SetData[4] == 0)
            {
                // Same pattern as step 0, with two child groups named "0" and "1", each holding a
                // "Text" child; only the active one is filled.
                transform.Find("0").gameObject.SetActive(true);
                transform.Find("1").gameObject.SetActive(false);
                transform.Find("0").Find("Text").GetComponent<Text>().text = AllText.PreGameGuideText[2][Mainload.SetData[4]];

            }
            else
            {
                transform.Find("1").gameObject.SetActive(true);
                transform.Find("0").gameObject.SetActive(false);
                transform.Find("1").Find("Text").GetComponent<Text>().text = AllText.PreGameGuideText[2][Mainload.SetData[4]];
            }
        }
        else if (OrderIndex >= 2 && OrderIndex <= 10)
        {
            if (OrderIndex == 2)
            {
                // The panel is placed 500 units below its rest position and tweened back to y = 0
                // over 0.3 s with an OutBack ease (overshoot 1), so it slides up slightly past its
                // rest point and settles.
                transform.localPosition = new Vector3(0, -500, 0);
                transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
                // The Tip is cleared so that TextShow can build the line one character at a time.
                transform.Find("Panel").Find("Tip").GetComponent<Text>().text = null;
                // The portrait always comes from Member_now[0]: its fifth '|' field of entry 4
                // gives the folder, the fields of entry 1 give the hair, body, head and front-hair
                // pieces, and entry 5 gives the PX piece.
                LiHuiShow(Mainload.Member_now[0][4].Split('|')[4], Mainload.Member_now[0][1].Split('|')[0], Mainload.Member_now[0][1].Split('|')[1], Mainload.Member_now[0][1].Split('|')[2], Mainload.Member_now[0][5], Mainload.Member_now[0][1].Split('|')[3]);
                // '@' in the text row is replaced with the first '|' field of Member_now[4][4]
                // before typing starts.
                TextTip = AllText.PreGameGuideText[3][Mainload.SetData[4]].Replace("@", Mainload.Member_now[4][4].Split('|')[0]);
            }
            else if (OrderIndex == 3)
            {
                // The panel is reset to 100x60 before the new text goes in, and TipPanelSize then
                // widens it to fit that text.
                transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
                transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[4][Mainload.SetData[4]];
                TipPanelSize();
            }
            else if (OrderIndex == 4)
            {
                transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
                transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[5][Mainload.SetData[4]];
                TipPanelSize();
            }
            else if (OrderIndex == 5)
            {
                transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
                transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[6][Mainload.SetData[4]];
                TipPanelSize();
            }
            else if (OrderIndex == 6)
            {
                transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
                transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[7][Mainload.SetData[4]];
                TipPanelSize();
            }
            else if (OrderIndex == 7)
            {
                transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
                transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[8][Mainload.SetData[4]];
                TipPanelSize();
            }
            else if (OrderIndex == 8)
            {
                transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
                transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[9][Mainload.SetData[4]].Replace("@", Mainload.Member_now[4][4].Split('|')[0]);
                TipPanelSize();
            }
        }
        else if (OrderIndex == 11)
        {
            transform.localPosition = new Vector3(0, -500, 0);
            transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = null;
            LiHuiShow(Mainload.Member_now[0][4].Split('|')[4], Mainload.Member_now[0][1].Split('|')[0], Mainload.Member_now[0][1].Split('|')[1], Mainload.Member_now[0][1].Split('|')[2], Mainload.Member_now[0][5], Mainload.Member_now[0][1].Split('|')[3]);
            // Three placeholders are swapped in order: '@' for the family name from
            // FormulaData.GetShijiaName(0, false), '$' for the first '|' field of
            // Member_other[0][6][2], and '^' for the first '|' field of Member_now[4][4].
            TextTip = AllText.PreGameGuideText[10][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(0, false)).Replace("$", Mainload.Member_other[0][6][2].Split('|')[0]).Replace("^", Mainload.Member_now[4][4].Split('|')[0]);
        }
        else if (OrderIndex == 12)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[11][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 13)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            // Unlike the other tip steps, this one fills '@' with the GetShijiaName result rather
            // than with a member name.
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[12][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(0, false));
            TipPanelSize();
        }
        else if (OrderIndex == 14)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[13][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 15)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[14][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 16)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            // '@' here comes from the same Member_other[0][6][2] field used for '$' in step 11.
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[15][Mainload.SetData[4]].Replace("@", Mainload.Member_other[0][6][2].Split('|')[0]);
            TipPanelSize();
        }
        else if (OrderIndex == 17)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[16][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 18)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[17][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 19)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[18][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 20)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[19][Mainload.SetData[4]];
            TipPanelSize();
        }

        else if (OrderIndex == 26)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[20][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 27)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[21][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 28)
        {
            transform.localPosition = new Vector3(0, -500, 0);
            transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = null;
            LiHuiShow(Mainload.Member_now[0][4].Split('|')[4], Mainload.Member_now[0][1].Split('|')[0], Mainload.Member_now[0][1].Split('|')[1], Mainload.Member_now[0][1].Split('|')[2], Mainload.Member_now[0][5], Mainload.Member_now[0][1].Split('|')[3]);
            // Steps 28, 31, 33, 35 and 38 fill '@' from Member_now[3][4] rather than from
            // Member_now[4][4] as steps 2 to 11 do.
            TextTip = AllText.PreGameGuideText[22][Mainload.SetData[4]].Replace("@", Mainload.Member_now[3][4].Split('|')[0]);
        }
        else if (OrderIndex == 29)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[23][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 30)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[24][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 31)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[25][Mainload.SetData[4]].Replace("@", Mainload.Member_now[3][4].Split('|')[0]);
            TipPanelSize();
        }
        else if (OrderIndex == 32)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[26][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 33)
        {
            transform.localPosition = new Vector3(0, -500, 0);
            transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = null;
            LiHuiShow(Mainload.Member_now[0][4].Split('|')[4], Mainload.Member_now[0][1].Split('|')[0], Mainload.Member_now[0][1].Split('|')[1], Mainload.Member_now[0][1].Split('|')[2], Mainload.Member_now[0][5], Mainload.Member_now[0][1].Split('|')[3]);
            TextTip = AllText.PreGameGuideText[27][Mainload.SetData[4]].Replace("@", Mainload.Member_now[3][4].Split('|')[0]);
        }
        else if (OrderIndex == 34)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[28][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 35)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[29][Mainload.SetData[4]].Replace("@", Mainload.Member_now[3][4].Split('|')[0]);
            TipPanelSize();
        }
        else if (OrderIndex == 36)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[30][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 37)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[31][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 38)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[32][Mainload.SetData[4]].Replace("@", Mainload.Member_now[3][4].Split('|')[0]);
            TipPanelSize();
        }
        else if (OrderIndex == 39)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[33][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 40)
        {
            transform.localPosition = new Vector3(0, -500, 0);
            transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
            // Besides showing text, this step writes "1" into the shared field
            // Mainload.NongZ_now[0][0][8]; the write happens every time a step named 40 starts.
            Mainload.NongZ_now[0][0][8] = "1";
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = null;
            LiHuiShow(Mainload.Member_now[0][4].Split('|')[4], Mainload.Member_now[0][1].Split('|')[0], Mainload.Member_now[0][1].Split('|')[1], Mainload.Member_now[0][1].Split('|')[2], Mainload.Member_now[0][5], Mainload.Member_now[0][1].Split('|')[3]);
            TextTip = AllText.PreGameGuideText[34][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(0, false));
        }
        else if (OrderIndex == 41)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            // This reuses text row 11, the same row as step 12.
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[11][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 42)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[35][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 43)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[36][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 45)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[37][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 47)
        {
            transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
            // This reuses text row 21, the same row as step 27.
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = AllText.PreGameGuideText[21][Mainload.SetData[4]];
            TipPanelSize();
        }
        else if (OrderIndex == 48)
        {
            // This step shows nothing and only appends one entry to the shared Mainload.Event_now
            // list. Each start of a step named 48 appends another copy, and with TextTip left as
            // "null" one click ends it.
            Mainload.Event_now.Add(new List<string>() { "20", "0|0@0@MSJ003|-1@0@MN002|2@43@-1@MN002@0@1|0" });
        }
        else if (OrderIndex == 49)
        {
            transform.localPosition = new Vector3(0, -500, 0);
            transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
            transform.Find("Panel").Find("Tip").GetComponent<Text>().text = null;
            LiHuiShow(Mainload.Member_now[0][4].Split('|')[4], Mainload.Member_now[0][1].Split('|')[0], Mainload.Member_now[0][1].Split('|')[1], Mainload.Member_now[0][1].Split('|')[2], Mainload.Member_now[0][5], Mainload.Member_now[0][1].Split('|')[3]);
            // This is the only portrait step whose line has no placeholder replacement.
            TextTip = AllText.PreGameGuideText[38][Mainload.SetData[4]];
        }
    }

    /// <summary>
    /// The step's end: its animation's event called EndThis (and AudioReudce at the last step);
    /// here a click on the step does. A click while a line is typed shows it whole first.
    /// </summary>
    void ClickBT()
    {
        // The first click on a step that is still typing only sets isEndShow; the full text
        // appears on the next FixedUpdate, and a second click is needed to advance.
        if (TextTip != "null" && !isEndShow)
        {
            isEndShow = true;
            return;
        }
        // Example: with 52 children under the parent, the limit is 50, so step 49 (49 + 1 >= 50)
        // starts the music fade before advancing.
        if (OrderIndex + 1 >= transform.parent.childCount - 2)
        {
            AudioReudce();
        }
        EndThis();
    }

    public void EndThis()
    {
        // OrderIndex is not read again by InitShow after Start, so this object's content does not
        // change; the new number only matters once it is published below. Each call advances it by
        // one more.
        OrderIndex++;
        // The next step number goes into a shared static, which other code can watch to move the
        // sequence on.
        Mainload.PreOrderIndex = OrderIndex;
    }
    public void AudioReudce()
    {
        // The music source is looked up as a sibling named "KaiChangBGM_B", and its volume is
        // tweened to 0 over 0.6 s rather than being stopped.
        transform.parent.Find("KaiChangBGM_B").GetComponent<AudioSource>().DOFade(0, 0.6f);
    }

    void TipPanelSize()
    {
        // The forced rebuild makes the Tip's RectTransform reflect the new text now instead of at
        // the next layout pass, so the width read below is current.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Panel").Find("Tip").GetComponent<RectTransform>());
        // The panel becomes 50 units wider than the Tip and 60 units high; for example, a Tip 320
        // wide gives a 370x60 panel.
        transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Panel").Find("Tip").GetComponent<RectTransform>().sizeDelta.x + 50, 60);

    }

    void TextShow()
    {
        // Steps with no typed line skip the typewriter entirely.
        if (TextTip != "null")
        {
            //判断点击跳过
            if (isEndShow)
            {
                // Once the line is marked finished, the whole line is written on every tick and
                // the index jumps to the end, so a skip shows the complete line on the next tick.
                transform.Find("Panel").Find("Tip").GetComponent<Text>().text = TextTip;
                TextShowIndex = TextTip.Length;
            }

            // Example: for a 10-character line, ticks 1 and 2 only count, tick 3 appends the first
            // character, and the tenth character lands on tick 30.
            if (TextShowIndex < TextTip.Length)
            {
                //显示控制
                if (TextShowCD < 2)
                {
                    TextShowCD++;
                }
                else
                {
                    TextShowCD = 0;
                    //实时显示用
                    transform.Find("Panel").Find("Tip").GetComponent<Text>().text += TextTip[TextShowIndex].ToString();
                    TextShowIndex++;
                }
            }
            else
            {
                // The tick after the last character sets the flag, so from then on a click
                // advances instead of only revealing the line.
                isEndShow = true;
            }
        }


    }

    /// <summary>
    /// Builds a portrait from five prefabs loaded from Resources and stacked under the "MemShow"
    /// child. Sex selects the top folder, and A, C, D and E select the hair, head, PX and
    /// front-hair pieces. B selects the body, and its parity can also switch the body to an
    /// alternate set.
    /// </summary>
    void LiHuiShow(string Sex, string A, string B, string C, string D, string E)
    {
        string Zi = "null";
        // The alternate body set is used only when the first '|' field of Member_now[0][12] has
        // "5" as its first '@' part. FormulaData.is_WuGuan then chooses between folder pair A/B
        // and folder pair C/D.
        if (Mainload.Member_now[0][12].Split('|')[0].Split('@')[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_now[0][12].Split('|')[0]) == false)
        {
            // int.Parse on B runs only in these branches, and a non-numeric B throws here. For
            // example, a field "5@7" with B = "12" and is_WuGuan false gives Zi = "A/7".
            if (int.Parse(B) % 2 == 0)
            {
                Zi = "A/" + Mainload.Member_now[0][12].Split('|')[0].Split('@')[1];
            }
            else
            {
                Zi = "B/" + Mainload.Member_now[0][12].Split('|')[0].Split('@')[1];
            }
        }
        else if (Mainload.Member_now[0][12].Split('|')[0].Split('@')[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_now[0][12].Split('|')[0]) == true)
        {
            if (int.Parse(B) % 2 == 0)
            {
                Zi = "C/" + Mainload.Member_now[0][12].Split('|')[0].Split('@')[1];
            }
            else
            {
                Zi = "D/" + Mainload.Member_now[0][12].Split('|')[0].Split('@')[1];
            }
        }
        string LiHui1 = "AllLooks/Member_B/" + Sex + "/2/houfa" + "/" + A;
        string LiHui2 = "AllLooks/Member_B/" + Sex + "/2/shen" + "/" + B;
        // In that example the body path becomes "AllLooks/Member_B/<Sex>/5/A/7" instead of the
        // regular body piece under "/2/shen".
        if (Zi != "null") { LiHui2 = "AllLooks/Member_B/" + Sex + "/5" + "/" + Zi; }
        string LiHui3 = "AllLooks/Member_B/" + Sex + "/2/tou" + "/" + C;
        string LiHui4 = "AllLooks/Member_B/" + Sex + "/2/PX" + "/" + D;
        string LiHui5 = "AllLooks/Member_B/" + Sex + "/2/qianfa" + "/" + E;
        // The pieces are instantiated in the order back hair, body, head, PX, front hair, so each
        // becomes a later child of MemShow than the one before it.
        GameObject lihui1 = Instantiate(Resources.Load(LiHui1)) as GameObject;
        // SetParent without a second argument keeps the world transform, so the local scale and
        // position are reset next to line each piece up with MemShow.
        lihui1.transform.SetParent(transform.Find("MemShow"));
        lihui1.transform.localScale = new Vector3(1, 1, 1);
        lihui1.transform.localPosition = new Vector3(0, 0, 0);

        GameObject lihui2 = Instantiate(Resources.Load(LiHui2)) as GameObject;
        lihui2.transform.SetParent(transform.Find("MemShow"));
        lihui2.transform.localScale = new Vector3(1, 1, 1);
        lihui2.transform.localPosition = new Vector3(0, 0, 0);

        GameObject lihui3 = Instantiate(Resources.Load(LiHui3)) as GameObject;
        lihui3.transform.SetParent(transform.Find("MemShow"));
        lihui3.transform.localScale = new Vector3(1, 1, 1);
        lihui3.transform.localPosition = new Vector3(0, 0, 0);

        GameObject lihui4 = Instantiate(Resources.Load(LiHui4)) as GameObject;
        lihui4.transform.SetParent(transform.Find("MemShow"));
        lihui4.transform.localScale = new Vector3(1, 1, 1);
        lihui4.transform.localPosition = new Vector3(0, 0, 0);

        GameObject lihui5 = Instantiate(Resources.Load(LiHui5)) as GameObject;
        lihui5.transform.SetParent(transform.Find("MemShow"));
        lihui5.transform.localScale = new Vector3(1, 1, 1);
        lihui5.transform.localPosition = new Vector3(0, 0, 0);

        // All five pieces are enlarged together by scaling their shared parent to 1.5 in x and y.
        transform.Find("MemShow").localScale = new Vector3(1.5f, 1.5f, 1);
    }

}
