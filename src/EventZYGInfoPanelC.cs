/*
 * Runs a pop-up panel that settles a two-party event by having the player pick one option from
 * each of two button groups: "AllXingFa", with children "0" to "14", and "AllZeFa", with children
 * "0" to "5". Each time the panel is shown, OnEnable reads the event's suggested pair of choices
 * from Mainload.AllMemberEventData, finds both parties in the member lists and plays a pop-in
 * scale tween. The current pair lives in XingFaID and ZeFaID as child-name strings, and
 * SelectTipShow marks it by making the picked buttons non-interactable. Confirming applies the
 * choice to both parties, removes the event and hides the panel, while cancelling returns to the
 * sibling PanelA.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Callers must fill EventG_Data, isTrue and MemberIndex_Guan before activating the GameObject,
/// because OnEnable reads EventG_Data at once, even on the first activation before Start has run.
/// </summary>
public class EventZYGInfoPanelC : MonoBehaviour
{
    //------------------------------------基本数据------------------------------

    public int isTrue;
    /// <summary>
    /// Event record as strings: [0] holds a '~'-separated pair whose second part indexes
    /// Mainload.AllMemberEventData, [1] is the event number passed to RemoveEventG, [3] and [4] are
    /// party A's group code and member id, and [5] and [6] are the same for party B.
    /// </summary>
    public string[] EventG_Data;
    /// <summary>
    /// Index into Mainload.Member_now of a further member affected on confirm; a negative value
    /// skips that step.
    /// </summary>
    public int MemberIndex_Guan;

    /// <summary>
    /// Suggested choices read from the event record on every enable; they seed the current
    /// selection.
    /// </summary>
    private string XingFaID_Best;
    private string ZeFaID_Best;
    /// <summary>
    /// Current selection, kept as button child names so it can be passed straight to Transform.Find
    /// and parsed to int when confirming.
    /// </summary>
    private string XingFaID;
    private string ZeFaID;

    /// <summary>
    /// Where party A was found: ShiJiaIndex_A holds the list code written by OnEnableData and
    /// memberIndex_A the row in that list. MemberClass_A is only ever set to 0 here.
    /// </summary>
    private int MemberClass_A;
    private int ShiJiaIndex_A;
    private int memberIndex_A;
    /// <summary>
    /// The same location data for party B, filled from EventG_Data[5] and [6].
    /// </summary>
    private int MemberClass_B;
    private int ShiJiaIndex_B;
    private int memberIndex_B;


    /// <summary>
    /// Unity calls Start once, after the first OnEnable, so listeners, sizes and labels are set up
    /// after the first data load; later re-enables skip this method.
    /// </summary>
    void Start()
    {

        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CancelBT();
        });

        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SureBT();
        });

        // Each button passes its own child name as the id, so the string matches what
        // SelectTipShow later looks up with Find.
        transform.Find("AllXingFa").Find("0").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("0");
        });
        transform.Find("AllXingFa").Find("1").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("1");
        });
        transform.Find("AllXingFa").Find("2").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("2");
        });
        transform.Find("AllXingFa").Find("3").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("3");
        });
        transform.Find("AllXingFa").Find("4").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("4");
        });
        transform.Find("AllXingFa").Find("5").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("5");
        });
        transform.Find("AllXingFa").Find("6").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("6");
        });
        transform.Find("AllXingFa").Find("7").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("7");
        });
        transform.Find("AllXingFa").Find("8").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("8");
        });
        transform.Find("AllXingFa").Find("9").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("9");
        });
        transform.Find("AllXingFa").Find("10").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("10");
        });
        transform.Find("AllXingFa").Find("11").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("11");
        });
        transform.Find("AllXingFa").Find("12").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("12");
        });
        transform.Find("AllXingFa").Find("13").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("13");
        });
        transform.Find("AllXingFa").Find("14").GetComponent<Button>().onClick.AddListener(() =>
        {
            XingFaSelect("14");
        });

        // The ZeFa group has six buttons, "0" to "5", against fifteen for XingFa.
        transform.Find("AllZeFa").Find("0").GetComponent<Button>().onClick.AddListener(() =>
        {
            ZeFaSelect("0");
        });
        transform.Find("AllZeFa").Find("1").GetComponent<Button>().onClick.AddListener(() =>
        {
            ZeFaSelect("1");
        });
        transform.Find("AllZeFa").Find("2").GetComponent<Button>().onClick.AddListener(() =>
        {
            ZeFaSelect("2");
        });
        transform.Find("AllZeFa").Find("3").GetComponent<Button>().onClick.AddListener(() =>
        {
            ZeFaSelect("3");
        });
        transform.Find("AllZeFa").Find("4").GetComponent<Button>().onClick.AddListener(() =>
        {
            ZeFaSelect("4");
        });
        transform.Find("AllZeFa").Find("5").GetComponent<Button>().onClick.AddListener(() =>
        {
            ZeFaSelect("5");
        });

        // Sizing and labels both depend on Mainload.SetData[4] and run only here, so a later
        // change of that setting does not reach this panel while it exists.
        initSize();
        InitShow();
    }

    private void OnEnable()
    {
        // Collapsing to zero first makes the panel grow in each time it opens instead of appearing
        // at full size.
        this.transform.localScale = new Vector3(0, 0, 0);
        // Data must load before the show step because SelectTipShow looks up buttons by XingFaID
        // and ZeFaID, which OnEnableData sets.
        OnEnableData();
        OnEnableShow();
        // Scales to 1 over 0.3 seconds with an OutBack ease (overshoot 1), so the panel briefly
        // exceeds full size before it settles.
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1);
    }

    /// <summary>
    /// Lays out every choice button for the setting in Mainload.SetData[4]: 0 gives 140x30 buttons
    /// with 18-point text, and any other value gives wider 150x30 buttons with smaller 16-point
    /// text.
    /// </summary>
    private void initSize()
    {

        // The same value selects the text column in InitShow, so layout and labels switch
        // together.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("AllXingFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("6").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("7").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("8").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("9").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("10").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("11").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("12").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("13").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);

            transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("AllXingFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("6").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("7").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("8").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("9").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("10").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("11").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("12").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("13").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);

            transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }

    private void InitShow()
    {
        // Labels come from AllText tables indexed first by entry and then by Mainload.SetData[4];
        // the title and the two tips use entries 608 to 610, and the two buttons use entries 34
        // and 33.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[608][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[609][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[610][Mainload.SetData[4]];

        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];

        // An option string may hold several '|'-separated parts; only the text before the first
        // '|' goes on the button, and a string with no '|' is shown whole.
        transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[0][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[1][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[2][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[3][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[4][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[5][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[6][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[7][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[8][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[9][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[10][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[11][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[12][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[13][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[14][Mainload.SetData[4]].Split('|')[0];

        // ZeFa labels follow the same rule, with table rows 0 to 5 matching the six button names.
        transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[0][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[1][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[2][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[3][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[4][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[5][Mainload.SetData[4]].Split('|')[0];
    }
    /// <summary>
    /// 进入该界面
    /// </summary>
    private void OnEnableData()
    {
        // Parses the index after the '~' in EventG_Data[0] and reads field [1] of that event, a
        // pair split on '|'; for example, a field of "3|1" gives suggested ids "3" and "1".
        // int.Parse throws if the part after '~' is not a number.
        XingFaID_Best = Mainload.AllMemberEventData[int.Parse(EventG_Data[0].Split('~')[1])][1].Split('|')[0];
        ZeFaID_Best = Mainload.AllMemberEventData[int.Parse(EventG_Data[0].Split('~')[1])][1].Split('|')[1];

        // The current selection resets to the suggestion on every enable, which discards any pick
        // made before a cancel.
        XingFaID = XingFaID_Best;
        ZeFaID = ZeFaID_Best;

        // Party A's group code picks the list to search: "-1" Member_now, "-2" Member_King, a
        // non-negative number an entry of Member_other, and "-100" Member_Hanmen. Each search
        // compares EventG_Data[4] with column 0 of every row and stops at the first hit; if
        // nothing matches, the A fields keep whatever they held before.
        if (EventG_Data[3] == "-1")
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (EventG_Data[4] == Mainload.Member_now[i][0])
                {
                    MemberClass_A = 0;
                    memberIndex_A = i;
                    ShiJiaIndex_A = -1;
                    break;
                }
            }
        }
        else if (EventG_Data[3] == "-2")
        {
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (EventG_Data[4] == Mainload.Member_King[i][0])
                {
                    MemberClass_A = 0;
                    memberIndex_A = i;
                    ShiJiaIndex_A = -1;
                    break;
                }
            }
        }
        else if (int.Parse(EventG_Data[3]) >= 0)
        {
            for (int i = 0; i < Mainload.Member_other[int.Parse(EventG_Data[3])].Count; i++)
            {
                if (EventG_Data[4] == Mainload.Member_other[int.Parse(EventG_Data[3])][i][0])
                {
                    MemberClass_A = 0;
                    memberIndex_A = i;
                    // For Member_other the group index itself becomes ShiJiaIndex_A; for example,
                    // code "4" searches Member_other[4] and stores 4.
                    ShiJiaIndex_A = int.Parse(EventG_Data[3]);
                    break;
                }
            }
        }
        else if (EventG_Data[3] == "-100")
        {
            for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
            {
                if (EventG_Data[4] == Mainload.Member_Hanmen[i][0])
                {
                    MemberClass_A = 0;
                    memberIndex_A = i;
                    ShiJiaIndex_A = -100;
                    break;
                }
            }
        }

        // Party B uses the same lookup with EventG_Data[5] and [6]. Here the "-100" text test runs
        // before the numeric one, which routes each code the same way.
        if (EventG_Data[5] == "-1")
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (EventG_Data[6] == Mainload.Member_now[i][0])
                {
                    MemberClass_B = 0;
                    memberIndex_B = i;
                    ShiJiaIndex_B = -1;
                    break;
                }
            }
        }
        else if (EventG_Data[5] == "-2")
        {
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (EventG_Data[6] == Mainload.Member_King[i][0])
                {
                    MemberClass_B = 0;
                    memberIndex_B = i;
                    ShiJiaIndex_B = -1;
                    break;
                }
            }
        }
        else if (EventG_Data[5] == "-100")
        {
            for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
            {
                if (EventG_Data[6] == Mainload.Member_Hanmen[i][0])
                {
                    MemberClass_B = 0;
                    memberIndex_B = i;
                    ShiJiaIndex_B = -100;
                    break;
                }
            }
        }
        else if (int.Parse(EventG_Data[5]) >= 0)
        {
            for (int i = 0; i < Mainload.Member_other[int.Parse(EventG_Data[5])].Count; i++)
            {
                if (EventG_Data[6] == Mainload.Member_other[int.Parse(EventG_Data[5])][i][0])
                {
                    MemberClass_B = 0;
                    memberIndex_B = i;
                    ShiJiaIndex_B = int.Parse(EventG_Data[5]);
                    break;
                }
            }
        }
    }

    private void OnEnableShow()
    {
        SelectTipShow();
    }
    /// <summary>
    /// Re-enables all 21 buttons, then disables only the two whose names equal XingFaID and ZeFaID,
    /// so one button per group shows as selected and cannot be pressed again.
    /// </summary>
    private void SelectTipShow()
    {
        transform.Find("AllXingFa").Find("0").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("1").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("2").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("3").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("4").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("5").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("6").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("7").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("8").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("9").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("10").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("11").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("14").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("0").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("1").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("2").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("3").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("4").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("5").GetComponent<Button>().interactable = true;

        // Find returns null when an id is not a child name, so both ids, including the suggested
        // ones from the event data, must lie within "0" to "14" and "0" to "5".
        transform.Find("AllXingFa").Find(XingFaID).GetComponent<Button>().interactable = false;
        transform.Find("AllZeFa").Find(ZeFaID).GetComponent<Button>().interactable = false;


    }

    /// <summary>
    /// Changes only the XingFa pick and keeps the ZeFa pick, then redraws the highlight for both
    /// groups.
    /// </summary>
    private void XingFaSelect(string id)
    {
        XingFaID = id;
        SelectTipShow();
    }

    /// <summary>
    /// Mirror of XingFaSelect for the ZeFa group.
    /// </summary>
    private void ZeFaSelect(string id)
    {
        ZeFaID = id;
        SelectTipShow();
    }
    //************************************按钮events******************


    private void CancelBT()
    {
        // Shows the sibling PanelA again and hides this panel without removing the event or
        // touching the Mainload flags or party data; reopening reloads everything in OnEnable.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Applies the selection. The steps inside the isTrue == 0 block run only for that value, while
    /// the Member_ChuFa call for party A, the removal of the event and the flag updates run in
    /// every case.
    /// </summary>
    private void SureBT()
    {
        if (isTrue == 0)
        {
            // Party A gets each chosen id minus the size of its data table, and party B gets the
            // exact negation, so the two adjustments mirror each other; with 15 XingFa entries,
            // for example, choosing "3" passes -12 for A and 12 for B.
            FormulaData.RelaxEventG_Shijia(ShiJiaIndex_A, memberIndex_A, MemberClass_A, int.Parse(XingFaID) - Mainload.AllXingFaData.Count, int.Parse(ZeFaID) - Mainload.AllZeFaData.Count);
            FormulaData.RelaxEventG_Shijia(ShiJiaIndex_B, memberIndex_B, MemberClass_B, Mainload.AllXingFaData.Count - int.Parse(XingFaID), Mainload.AllZeFaData.Count - int.Parse(ZeFaID));
            // Runs only when a non-negative Member_now index was supplied.
            if (MemberIndex_Guan >= 0)
            {
                // Adds a member event for MemberIndex_Guan only when TrueRandom.GetRanom(100)
                // returns a value below 50.
                if (TrueRandom.GetRanom(100) < 50)
                {
                    CreateMemberEvent.AddMemberEvent("6@0@null@0@1", -1, 0, MemberIndex_Guan, 0, "null", false, true);
                }
                // Column 16 of that member is rewritten with YiBaiNumChange, which combines the
                // stored string with the amount ShengYuChange_EventG derives from both picks and
                // both table sizes.
                Mainload.Member_now[MemberIndex_Guan][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_Guan][16], FormulaData.ShengYuChange_EventG(int.Parse(XingFaID), Mainload.AllXingFaData.Count, int.Parse(ZeFaID), Mainload.AllZeFaData.Count).ToString(), true);
            }
        }


        // Called for party A only, with the raw selected ids rather than the offsets used above,
        // whatever isTrue holds.
        FormulaData.Member_ChuFa(MemberClass_A, ShiJiaIndex_A, memberIndex_A, int.Parse(XingFaID), int.Parse(ZeFaID), true, true);

        // Removes the event identified by the number in EventG_Data[1]; int.Parse throws if that
        // field is not numeric.
        FormulaData.RemoveEventG(-1, -1, int.Parse(EventG_Data[1]));
        // These two Mainload flags are written only on confirm; CancelBT leaves them as they are.
        Mainload.isKingCityGuanChange = true;
        Mainload.isEventZYGInfoPanelOpen = false;
        // Hiding the panel means the next activation runs OnEnable again with whatever EventG_Data
        // the caller sets.
        this.gameObject.SetActive(false);
    }
}
