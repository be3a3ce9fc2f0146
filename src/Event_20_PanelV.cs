/*
 * Runs a Unity UI dialog in which the user picks one of fifteen options from the AllXingFa button
 * group and one of six from the AllZeFa group for an event involving two members, then applies the
 * outcome to game data. Start wires every button and sizes and labels it by the language index
 * Mainload.SetData[4]. Each OnEnable pops the panel in with a DOTween scale, reloads the suggested
 * pair of ids from the event record named in EventG_Data, and finds members A and B in the
 * Mainload member lists. The chosen ids are strings equal to the button child names, and
 * SelectTipShow marks the current pick by making that button non-interactable. SureBT passes the
 * ids to FormulaData routines, dequeues the head of Mainload.Event_now and hides the panel and its
 * parent, while CancelBT only swaps back to the sibling PanelA.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Expects these children: CancelBT, SureBT, Title, TipA, TipB, AllXingFa (children named 0 to 14)
/// and AllZeFa (children named 0 to 5), with a Text child under each option. It also expects a
/// sibling named PanelA and a Back object under its grandparent.
/// </summary>
public class Event_20_PanelV : MonoBehaviour
{
    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so the first selection marking
    /// happens before these listeners and labels exist. EventG_Data must therefore be assigned
    /// before the object is first activated.
    /// </summary>
    private void Start()
    {
        // Transform.Find returns null for a missing child, so a renamed button makes GetComponent
        // throw and stops the rest of Start.
        base.transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CancelBT));
        base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SureBT));
        // Each option button passes its own child name as the id, so a click stores a string that
        // SelectTipShow can later resolve with Find under AllXingFa.
        base.transform.Find("AllXingFa").Find("0").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("0");
    });
        base.transform.Find("AllXingFa").Find("1").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("1");
    });
        base.transform.Find("AllXingFa").Find("2").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("2");
    });
        base.transform.Find("AllXingFa").Find("3").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("3");
    });
        base.transform.Find("AllXingFa").Find("4").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("4");
    });
        base.transform.Find("AllXingFa").Find("5").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("5");
    });
        base.transform.Find("AllXingFa").Find("6").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("6");
    });
        base.transform.Find("AllXingFa").Find("7").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("7");
    });
        base.transform.Find("AllXingFa").Find("8").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("8");
    });
        base.transform.Find("AllXingFa").Find("9").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("9");
    });
        base.transform.Find("AllXingFa").Find("10").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("10");
    });
        base.transform.Find("AllXingFa").Find("11").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("11");
    });
        base.transform.Find("AllXingFa").Find("12").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("12");
    });
        base.transform.Find("AllXingFa").Find("13").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("13");
    });
        base.transform.Find("AllXingFa").Find("14").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.XingFaSelect("14");
    });
        // The six AllZeFa buttons follow the same pattern and feed ZeFaSelect.
        base.transform.Find("AllZeFa").Find("0").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.ZeFaSelect("0");
    });
        base.transform.Find("AllZeFa").Find("1").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.ZeFaSelect("1");
    });
        base.transform.Find("AllZeFa").Find("2").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.ZeFaSelect("2");
    });
        base.transform.Find("AllZeFa").Find("3").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.ZeFaSelect("3");
    });
        base.transform.Find("AllZeFa").Find("4").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.ZeFaSelect("4");
    });
        base.transform.Find("AllZeFa").Find("5").GetComponent<Button>().onClick.AddListener(delegate ()
        {
        this.ZeFaSelect("5");
    });

        // Sizing and labelling run once here rather than per enable, so a later change of
        // SetData[4] is not reapplied by OnEnable.
        this.initSize();
        this.InitShow();
    }

    /// <summary>
    /// Runs on every activation, and the order matters: the panel is shrunk first, then data is
    /// loaded and the buttons are marked, so it is ready before it grows back in.
    /// </summary>
    private void OnEnable()
    {
        // Starting at zero scale lets the tween below grow the panel from nothing.
        base.transform.localScale = new Vector3(0f, 0f, 0f);
        this.OnEnableData();
        this.OnEnableShow();
        // Ease.OutBack with overshoot 1 makes the scale pass slightly beyond 1 before it settles,
        // over 0.3 seconds.
        base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// Gives all 21 option buttons the same width, height 30 and font size, choosing one of two
    /// layouts from the language index.
    /// </summary>
    private void initSize()
    {
        // Index 0 gets narrower 140-wide buttons with 18-point text. The early return keeps the
        // second layout from overwriting it.
        if (Mainload.SetData[4] == 0)
        {
            base.transform.Find("AllXingFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("6").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("7").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("8").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("9").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("10").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("11").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("12").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("13").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllZeFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllZeFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllZeFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllZeFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllZeFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllZeFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
            base.transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 18;
            base.transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 18;
            return;
        }
        // Every language index other than 0 gets 150-wide buttons with 16-point text.
        base.transform.Find("AllXingFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("6").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("7").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("8").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("9").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("10").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("11").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("12").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("13").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllZeFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllZeFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllZeFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllZeFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllZeFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllZeFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
        base.transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 16;
        base.transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 16;
    }

    /// <summary>
    /// Fills every label from the AllText tables, which are indexed first by entry and then by the
    /// language index SetData[4]; that index must be valid for each row used.
    /// </summary>
    private void InitShow()
    {
        base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[608][Mainload.SetData[4]];
        base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[609][Mainload.SetData[4]];
        base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[610][Mainload.SetData[4]];
        base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        base.transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        // Option strings can hold several '|'-separated parts, and only the part before the first
        // '|' is shown; a string with no '|' is shown whole. Entry n of Text_AllXingFa labels the
        // button named n, so the table order must match the child names.
        base.transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[0][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[1][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[2][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[3][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[4][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[5][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[6][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[7][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[8][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[9][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[10][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[11][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[12][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[13][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[14][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[0][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[1][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[2][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[3][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[4][Mainload.SetData[4]].Split(new char[]{'|'})[0];
        base.transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[5][Mainload.SetData[4]].Split(new char[]{'|'})[0];
    }

    /// <summary>
    /// Reads the event record and resolves both members into a class, a list code and a position,
    /// which SureBT passes on to FormulaData.
    /// </summary>
    private void OnEnableData()
    {
        // EventG_Data[0] must contain a '~'. The part after the first '~' is parsed as an index
        // into Mainload.AllMemberEventData, and field 1 of that record is read as two
        // '|'-separated ids. A field of "4|2" suggests "4" and "2".
        this.XingFaID_Best = Mainload.AllMemberEventData[int.Parse(this.EventG_Data[0].Split(new char[]{'~'})[1])][1].Split(new char[]{'|'})[0];
        this.ZeFaID_Best = Mainload.AllMemberEventData[int.Parse(this.EventG_Data[0].Split(new char[]{'~'})[1])][1].Split(new char[]{'|'})[1];
        // The suggested pair becomes the starting selection each time the panel opens, replacing
        // any pick left from the previous showing.
        this.XingFaID = this.XingFaID_Best;
        this.ZeFaID = this.ZeFaID_Best;
        // EventG_Data[3] names the list that holds member A, and EventG_Data[4] is the id matched
        // against field 0 of each entry. The codes are "-1" for Member_now, "-2" for Member_King,
        // "-100" for Member_Hanmen, and any non-negative number for an index into Member_other. If
        // no entry matches, the A fields keep the values from the previous showing, or zero on the
        // first.
        if (this.EventG_Data[3] == "-1")
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (this.EventG_Data[4] == Mainload.Member_now[i][0])
                {
                    // Every branch sets MemberClass_A to 0. Matches in Member_now and in
                    // Member_King both record ShiJiaIndex_A as -1.
                    this.MemberClass_A = 0;
                    this.memberIndex_A = i;
                    this.ShiJiaIndex_A = -1;
                    break;
                }
            }
        }
        else if (this.EventG_Data[3] == "-2")
        {
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (this.EventG_Data[4] == Mainload.Member_King[i][0])
                {
                    this.MemberClass_A = 0;
                    this.memberIndex_A = i;
                    this.ShiJiaIndex_A = -1;
                    break;
                }
            }
        }
        else if (int.Parse(this.EventG_Data[3]) >= 0)
        {
            // The Member_other index is parsed again on each pass and each comparison, and it must
            // be a valid index into Member_other or the lookup throws.
            for (int i = 0; i < Mainload.Member_other[int.Parse(this.EventG_Data[3])].Count; i++)
            {
                if (this.EventG_Data[4] == Mainload.Member_other[int.Parse(this.EventG_Data[3])][i][0])
                {
                    this.MemberClass_A = 0;
                    this.memberIndex_A = i;
                    this.ShiJiaIndex_A = int.Parse(this.EventG_Data[3]);
                    break;
                }
            }
        }
        else if (this.EventG_Data[3] == "-100")
        {
            for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
            {
                if (this.EventG_Data[4] == Mainload.Member_Hanmen[i][0])
                {
                    this.MemberClass_A = 0;
                    this.memberIndex_A = i;
                    this.ShiJiaIndex_A = -100;
                    break;
                }
            }
        }
        // Member B is resolved the same way from EventG_Data[5] and [6]. Each branch returns
        // whether or not a match is found, which ends OnEnableData.
        if (this.EventG_Data[5] == "-1")
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (this.EventG_Data[6] == Mainload.Member_now[i][0])
                {
                    this.MemberClass_B = 0;
                    this.memberIndex_B = i;
                    this.ShiJiaIndex_B = -1;
                    return;
                }
            }
            return;
        }
        if (this.EventG_Data[5] == "-2")
        {
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (this.EventG_Data[6] == Mainload.Member_King[i][0])
                {
                    this.MemberClass_B = 0;
                    this.memberIndex_B = i;
                    this.ShiJiaIndex_B = -1;
                    return;
                }
            }
            return;
        }
        if (this.EventG_Data[5] == "-100")
        {
            for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
            {
                if (this.EventG_Data[6] == Mainload.Member_Hanmen[i][0])
                {
                    this.MemberClass_B = 0;
                    this.memberIndex_B = i;
                    this.ShiJiaIndex_B = -100;
                    return;
                }
            }
            return;
        }
        // Any other code reaches int.Parse, which throws if the code is not an integer. A negative
        // value other than the three named codes matches nothing and leaves the B fields
        // unchanged; the same holds for member A above.
        if (int.Parse(this.EventG_Data[5]) >= 0)
        {
            for (int i = 0; i < Mainload.Member_other[int.Parse(this.EventG_Data[5])].Count; i++)
            {
                if (this.EventG_Data[6] == Mainload.Member_other[int.Parse(this.EventG_Data[5])][i][0])
                {
                    this.MemberClass_B = 0;
                    this.memberIndex_B = i;
                    this.ShiJiaIndex_B = int.Parse(this.EventG_Data[5]);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Only refreshes the button marking, and it runs after OnEnableData so it uses the freshly
    /// loaded ids.
    /// </summary>
    private void OnEnableShow()
    {
        this.SelectTipShow();
    }

    /// <summary>
    /// Re-enables all 21 option buttons, then disables the two whose names equal XingFaID and
    /// ZeFaID, so the disabled button in each group shows the current choice.
    /// </summary>
    private void SelectTipShow()
    {
        base.transform.Find("AllXingFa").Find("0").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("1").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("2").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("3").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("4").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("5").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("6").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("7").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("8").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("9").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("10").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("11").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = true;
        base.transform.Find("AllXingFa").Find("14").GetComponent<Button>().interactable = true;
        base.transform.Find("AllZeFa").Find("0").GetComponent<Button>().interactable = true;
        base.transform.Find("AllZeFa").Find("1").GetComponent<Button>().interactable = true;
        base.transform.Find("AllZeFa").Find("2").GetComponent<Button>().interactable = true;
        base.transform.Find("AllZeFa").Find("3").GetComponent<Button>().interactable = true;
        base.transform.Find("AllZeFa").Find("4").GetComponent<Button>().interactable = true;
        base.transform.Find("AllZeFa").Find("5").GetComponent<Button>().interactable = true;
        // The ids must name existing children (0 to 14 here, 0 to 5 below); otherwise Find returns
        // null and GetComponent throws. This also applies to the ids suggested by the event
        // record.
        base.transform.Find("AllXingFa").Find(this.XingFaID).GetComponent<Button>().interactable = false;
        base.transform.Find("AllZeFa").Find(this.ZeFaID).GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Stores the clicked id and redraws the marking. Nothing is applied to game data until SureBT.
    /// </summary>
    private void XingFaSelect(string id)
    {
        this.XingFaID = id;
        this.SelectTipShow();
    }

    /// <summary>
    /// Same as XingFaSelect, for the six-option group.
    /// </summary>
    private void ZeFaSelect(string id)
    {
        this.ZeFaID = id;
        this.SelectTipShow();
    }

    /// <summary>
    /// Leaves without applying anything: PanelA is shown again, while the event stays in
    /// Mainload.Event_now and the parent stays active.
    /// </summary>
    private void CancelBT()
    {
        base.transform.parent.Find("PanelA").gameObject.SetActive(true);
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Applies the chosen pair and closes the event; both ids are parsed with int.Parse at each
    /// use.
    /// </summary>
    private void SureBT()
    {
        // When isTrue is 0, both members and the optional member at MemberIndex_Guan are affected
        // first; with any other value only the Member_ChuFa step below runs.
        if (this.isTrue == 0)
        {
            // Member A receives each id minus the size of its data list, and member B gets the
            // same amounts with the sign flipped. With an AllXingFaData count of 15 and XingFaID
            // "3", A gets -12 and B gets 12.
            FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_A, this.memberIndex_A, this.MemberClass_A, int.Parse(this.XingFaID) - Mainload.AllXingFaData.Count, int.Parse(this.ZeFaID) - Mainload.AllZeFaData.Count);
            FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_B, this.memberIndex_B, this.MemberClass_B, Mainload.AllXingFaData.Count - int.Parse(this.XingFaID), Mainload.AllZeFaData.Count - int.Parse(this.ZeFaID));
            // A negative MemberIndex_Guan skips this step; otherwise it is used directly as an
            // index into Mainload.Member_now.
            if (this.MemberIndex_Guan >= 0)
            {
                // Adds a member event to that member when GetRanom(100) returns a value below 50.
                if (TrueRandom.GetRanom(100) < 50)
                {
                    CreateMemberEvent.AddMemberEvent("6@0@null@0@1", -1, 0, this.MemberIndex_Guan, 0, "null", false, true);
                }
                // Field 16 of that member is rewritten by YiBaiNumChange, which takes its current
                // string and a delta. ShengYuChange_EventG derives that delta from both ids and
                // both list sizes, and it is converted to a string before being passed.
                Mainload.Member_now[this.MemberIndex_Guan][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[this.MemberIndex_Guan][16], FormulaData.ShengYuChange_EventG(int.Parse(this.XingFaID), Mainload.AllXingFaData.Count, int.Parse(this.ZeFaID), Mainload.AllZeFaData.Count).ToString(), true);
            }
        }
        // Runs whatever the value of isTrue, and only for member A. It passes the raw ids rather
        // than the offsets used above.
        FormulaData.Member_ChuFa(this.MemberClass_A, this.ShiJiaIndex_A, this.memberIndex_A, int.Parse(this.XingFaID), int.Parse(this.ZeFaID), true, true);
        // PanelA is set active even though the parent is hidden below, so it is already showing
        // when the parent is next activated; isShowPanel is then cleared and the Back object two
        // levels up is hidden.
        base.transform.parent.Find("PanelA").gameObject.SetActive(true);
        Mainload.isShowPanel = false;
        base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
        // Removes the first entry of Mainload.Event_now, treating the event this panel showed as
        // the head of that list; an empty list throws here.
        Mainload.Event_now.RemoveAt(0);
        // This object is also set inactive, not just its parent, so that reactivating the parent
        // later shows PanelA without this panel; the panel reappears only when it is enabled
        // directly.
        base.transform.parent.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Chooses whether SureBT applies the A/B and MemberIndex_Guan effects (0) or only Member_ChuFa
    /// (any other value). It is not assigned in this class.
    /// </summary>
    public int isTrue;

    /// <summary>
    /// The event record read on each enable: [0] holds '~'-separated data whose second part indexes
    /// AllMemberEventData, [3] and [4] locate member A, and [5] and [6] locate member B.
    /// </summary>
    public string[] EventG_Data;

    /// <summary>
    /// Index into Mainload.Member_now of an extra member affected by SureBT when isTrue is 0; a
    /// negative value turns that effect off.
    /// </summary>
    public int MemberIndex_Guan;

    /// <summary>
    /// Suggested ids taken from the event record and copied into the current choices on each
    /// enable.
    /// </summary>
    private string XingFaID_Best;

    private string ZeFaID_Best;

    /// <summary>
    /// Current choices, kept as strings equal to the child names under AllXingFa and AllZeFa so
    /// they double as Find keys; SureBT parses them to int.
    /// </summary>
    private string XingFaID;

    private string ZeFaID;

    /// <summary>
    /// Location of member A as resolved by OnEnableData: MemberClass_A is 0, ShiJiaIndex_A is -1,
    /// -100 or the Member_other index, and memberIndex_A is the position in that list.
    /// </summary>
    private int MemberClass_A;

    private int ShiJiaIndex_A;

    private int memberIndex_A;

    /// <summary>
    /// The same three values for member B, resolved from EventG_Data[5] and [6].
    /// </summary>
    private int MemberClass_B;

    private int ShiJiaIndex_B;

    private int memberIndex_B;
}
