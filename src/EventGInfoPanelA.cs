/*
 * Shows the details of a clicked city or county event and hands the player's choice on to sibling
 * panels under the same parent. Unity calls Awake, then OnEnable, then Start on first activation.
 * Awake loads the button prefab that OnEnable needs, and Start wires the buttons once. Each time
 * the panel is enabled, OnEnableData parses Mainload.GEventID_Click, reads the event record from
 * Mainload.CityData_now and resolves the official and the two parties into fields. OnEnableShow
 * then turns on one of the child sections "0" to "3" and fills it from those fields. The button
 * handlers copy the same fields into PanelB, C, E, F, G, H or J.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventGInfoPanelA : MonoBehaviour
{
    /// <summary>
    /// The '^'-separated fields of the current event record. Element 0 is a '~'-separated header
    /// whose part 0 is "L" or "D". Element 1 is an amount, elements 3 and 5 are family indices, and
    /// elements 4 and 6 are member ids compared with column 0 of the member lists.
    /// </summary>
    private string[] Event_Data;

    /// <summary>
    /// Section selector kept as a string. It is "0" for "L" events and header part 1 for "D"
    /// events. It is assigned only for those two header kinds, and OnEnableShow parses it as an
    /// int.
    /// </summary>
    private string EventClassID;

    /// <summary>
    /// Filled only for "D" events, from the AllGuanEvent template with the region name and the
    /// formatted amount substituted in.
    /// </summary>
    private string InfoText;

    private string SelectAText;

    private string SelectBText;

    /// <summary>
    /// Index of the official within the list chosen by ShijiaIndex_Guan: Member_now for -1,
    /// Member_other[ShijiaIndex_Guan] for 0 or more, Member_Hanmen for -100.
    /// </summary>
    private int MemberIndex_Guan;

    /// <summary>
    /// Family index read from the region row. The values -1, -100 and 0 or more select which member
    /// list the official is looked up in and which ShowId the official's button gets.
    /// </summary>
    private int ShijiaIndex_Guan;

    /// <summary>
    /// The A and B parties each carry a family index, a member index, a display name, a family name
    /// and a class. The class is 0 for Member_other[family], 1 for Member_Other_qu[family], 2 for
    /// Member_now and 3 for Member_qu.
    /// </summary>
    private int ShijiaIndex_A;

    private int MemberIndex_A;

    private string MemberName_A;

    private string ShijiaName_A;

    private int MemberClass_A;

    private int ShijiaIndex_B;

    private int MemberIndex_B;

    private string MemberName_B;

    private string ShijiaName_B;

    private int MemberClass_B;

    /// <summary>
    /// The C fields record whichever party matched Event_Data[4]. That is party B when the event
    /// orientation is "0" and party A when it is "1", and ShijiaIndex_C is always Event_Data[3].
    /// </summary>
    private int ShijiaIndex_C;

    private int MemberIndex_C;

    private int MemberClass_C;

    /// <summary>
    /// XianID is -1 when the event belongs to the city itself rather than to one of its counties.
    /// </summary>
    private int CityID;

    private int XianID;

    private int EventIndex;

    /// <summary>
    /// Set to true only when the official sits in Member_now (ShijiaIndex_Guan == -1) and a
    /// matching member was found there. It decides whether the choice buttons or the action buttons
    /// are shown.
    /// </summary>
    private bool isCanAct;

    /// <summary>
    /// Prefab for the member buttons, loaded in Awake so that it already exists when the first
    /// OnEnable builds buttons.
    /// </summary>
    private GameObject PerMemberBTA;

    /// <summary>
    /// Runs before the first OnEnable, so PerMemberBTA is ready for OnEnableShow.
    /// </summary>
    private void Awake()
    {
        PerMemberBTA = (Resources.Load("PerMemberBT") as GameObject);
    }

    /// <summary>
    /// Runs once, after the first OnEnable. Listeners are therefore added a single time even though
    /// the panel may be enabled many times. Both Select handlers are called with a threshold of 50.
    /// </summary>
    private void Start()
    {
        base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate
        {
            CloseBT();
        });
        base.transform.Find("0").Find("SelectA").GetComponent<Button>()
            .onClick.AddListener(delegate
            {
                Select_0_A(50);
            });
        base.transform.Find("0").Find("SelectB").GetComponent<Button>()
            .onClick.AddListener(delegate
            {
                Select_0_B(50);
            });
        base.transform.Find("0").Find("ActA").GetComponent<Button>()
            .onClick.AddListener(delegate
            {
                Act_0_A();
            });
        base.transform.Find("0").Find("ActB").GetComponent<Button>()
            .onClick.AddListener(delegate
            {
                Act_0_B();
            });
        base.transform.Find("1").Find("zhengBT").GetComponent<Button>()
            .onClick.AddListener(delegate
            {
                zhengBT();
            });
        base.transform.Find("2").Find("ZhenYaBT").GetComponent<Button>()
            .onClick.AddListener(delegate
            {
                ZhenYaBT();
            });
        base.transform.Find("3").Find("ZhenZaiBT").GetComponent<Button>()
            .onClick.AddListener(delegate
            {
                ZhenZaiBT();
            });
        // Static layout and labels only. The data-dependent content is refreshed in OnEnable
        // instead.
        initSize();
        initShow();
    }

    /// <summary>
    /// Places the panel at y = 500 and then tweens it down to y = 80 over 0.3 s with an OutBack
    /// overshoot. Data is loaded before the show step because OnEnableShow reads every field that
    /// OnEnableData sets.
    /// </summary>
    private void OnEnable()
    {
        base.transform.localPosition = new Vector3(0f, 500f, 0f);
        OnEnableData();
        OnEnableShow();
        base.transform.DOLocalMoveY(80f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// Positions the coin children of sections "2" and "3" according to Mainload.SetData[4].
    /// Zero-duration tweens move them without animation, so 0 gives x = 50 for all four and any
    /// other value gives 60/63/60/8.
    /// </summary>
    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            base.transform.Find("2").Find("CoinsA").DOLocalMoveX(50f, 0f);
            base.transform.Find("2").Find("CoinsB").DOLocalMoveX(50f, 0f);
            base.transform.Find("3").Find("CoinsA").DOLocalMoveX(50f, 0f);
            base.transform.Find("3").Find("CoinsB").DOLocalMoveX(50f, 0f);
        }
        else
        {
            base.transform.Find("2").Find("CoinsA").DOLocalMoveX(60f, 0f);
            base.transform.Find("2").Find("CoinsB").DOLocalMoveX(63f, 0f);
            base.transform.Find("3").Find("CoinsA").DOLocalMoveX(60f, 0f);
            base.transform.Find("3").Find("CoinsB").DOLocalMoveX(8f, 0f);
        }
    }

    /// <summary>
    /// Labels come from AllText.Text_UIA rows, and Mainload.SetData[4] selects the column used for
    /// every text lookup in this class.
    /// </summary>
    private void initShow()
    {
        base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[324][Mainload.SetData[4]];
        base.transform.Find("0").Find("ActA").Find("Text")
            .GetComponent<Text>()
            .text = AllText.Text_UIA[586][Mainload.SetData[4]];
        base.transform.Find("0").Find("ActB").Find("Text")
            .GetComponent<Text>()
            .text = AllText.Text_UIA[587][Mainload.SetData[4]];
        base.transform.Find("1").Find("zhengBT").Find("Text")
            .GetComponent<Text>()
            .text = AllText.Text_UIA[591][Mainload.SetData[4]];
        base.transform.Find("2").Find("ZhenYaBT").Find("Text")
            .GetComponent<Text>()
            .text = AllText.Text_UIA[592][Mainload.SetData[4]];
        base.transform.Find("3").Find("ZhenZaiBT").Find("Text")
            .GetComponent<Text>()
            .text = AllText.Text_UIA[593][Mainload.SetData[4]];
    }

    /// <summary>
    /// Mainload.GEventID_Click holds "city|county|eventIndex", for example "4|2|0". The region row
    /// is CityData_now[city][county + 1], or row 0 when the county is -1, and column 6 of that row
    /// lists the events separated by '|'. This method sets every field that OnEnableShow and the
    /// button handlers read.
    /// </summary>
    private void OnEnableData()
    {
        CityID = int.Parse(Mainload.GEventID_Click.Split('|')[0]);
        XianID = int.Parse(Mainload.GEventID_Click.Split('|')[1]);
        EventIndex = int.Parse(Mainload.GEventID_Click.Split('|')[2]);
        if (XianID != -1)
        {
            Event_Data = Mainload.CityData_now[CityID][XianID + 1][6].Split('|')[EventIndex].Split('^');
            // The official's family index comes from column 0 of a county row. For the city row it
            // comes from column 1 instead.
            ShijiaIndex_Guan = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]);
        }
        else
        {
            Event_Data = Mainload.CityData_now[CityID][0][6].Split('|')[EventIndex].Split('^');
            ShijiaIndex_Guan = int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]);
        }
        // For "D" events, postCodes lists the two post codes an official in Member_now or another
        // list must hold. The official matches when part 0 of the member's post field equals
        // either code.
        List<string> postCodes = new List<string>();
        if (Event_Data[0].Split('~')[0] == "D")
        {
            if (XianID != -1)
            {
                List<string> countyCodes = new List<string>();
                // Worked example: with CityID 4 and XianID 2 a county event accepts "5@1@1@4@2"
                // and "5@0@1@4@2". When header part 1 is "2", the second code becomes "5@0@2@4@2".
                countyCodes.Add("5@1@1@" + CityID + "@" + XianID);
                countyCodes.Add("5@0@1@" + CityID + "@" + XianID);
                postCodes = countyCodes;
                if (Event_Data[0].Split('~')[1] == "2")
                {
                    List<string> countyCodesType2 = new List<string>();
                    countyCodesType2.Add("5@1@1@" + CityID + "@" + XianID);
                    countyCodesType2.Add("5@0@2@" + CityID + "@" + XianID);
                    postCodes = countyCodesType2;
                }
            }
            else
            {
                List<string> cityCodes = new List<string>();
                // City events use the codes 3 and 2 in place of 1 and 0. Because XianID is -1
                // here, CityID 4 gives "5@3@1@4@-1" and "5@2@1@4@-1".
                cityCodes.Add("5@3@1@" + CityID + "@" + XianID);
                cityCodes.Add("5@2@1@" + CityID + "@" + XianID);
                postCodes = cityCodes;
                if (Event_Data[0].Split('~')[1] == "2")
                {
                    List<string> cityCodesType2 = new List<string>();
                    cityCodesType2.Add("5@3@1@" + CityID + "@" + XianID);
                    cityCodesType2.Add("5@2@2@" + CityID + "@" + XianID);
                    postCodes = cityCodesType2;
                }
            }
        }
        // Reset on every enable so that a previous event cannot leave the actions enabled.
        isCanAct = false;
        if (ShijiaIndex_Guan == -1)
        {
            if (Event_Data[0].Split('~')[0] == "L")
            {
                // For "L" events the official is the first Member_now entry whose column 12 post
                // matches header part 2. Only this Member_now branch sets isCanAct.
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.Member_now[i][12].Split('|')[0] == Event_Data[0].Split('~')[2])
                    {
                        isCanAct = true;
                        MemberIndex_Guan = i;
                        break;
                    }
                }
            }
            else if (Event_Data[0].Split('~')[0] == "D")
            {
                for (int j = 0; j < Mainload.Member_now.Count; j++)
                {
                    if (postCodes.Contains(Mainload.Member_now[j][12].Split('|')[0]))
                    {
                        isCanAct = true;
                        MemberIndex_Guan = j;
                        break;
                    }
                }
            }
        }
        else if (ShijiaIndex_Guan >= 0)
        {
            if (Event_Data[0].Split('~')[0] == "L")
            {
                // Member lists other than Member_now keep the post in column 9 rather than column
                // 12. A match here sets only MemberIndex_Guan, so isCanAct stays false.
                for (int k = 0; k < Mainload.Member_other[ShijiaIndex_Guan].Count; k++)
                {
                    if (Mainload.Member_other[ShijiaIndex_Guan][k][9].Split('|')[0] == Event_Data[0].Split('~')[2])
                    {
                        MemberIndex_Guan = k;
                        break;
                    }
                }
            }
            else if (Event_Data[0].Split('~')[0] == "D")
            {
                for (int l = 0; l < Mainload.Member_other[ShijiaIndex_Guan].Count; l++)
                {
                    if (postCodes.Contains(Mainload.Member_other[ShijiaIndex_Guan][l][9].Split('|')[0]))
                    {
                        MemberIndex_Guan = l;
                        break;
                    }
                }
            }
        }
        else if (ShijiaIndex_Guan == -100)
        {
            if (Event_Data[0].Split('~')[0] == "L")
            {
                for (int m = 0; m < Mainload.Member_Hanmen.Count; m++)
                {
                    if (Mainload.Member_Hanmen[m][9].Split('|')[0] == Event_Data[0].Split('~')[2])
                    {
                        MemberIndex_Guan = m;
                        break;
                    }
                }
            }
            else if (Event_Data[0].Split('~')[0] == "D")
            {
                for (int n = 0; n < Mainload.Member_Hanmen.Count; n++)
                {
                    if (postCodes.Contains(Mainload.Member_Hanmen[n][9].Split('|')[0]))
                    {
                        MemberIndex_Guan = n;
                        break;
                    }
                }
            }
        }
        if (Event_Data[0].Split('~')[0] == "L")
        {
            EventClassID = "0";
        }
        else if (Event_Data[0].Split('~')[0] == "D")
        {
            EventClassID = Event_Data[0].Split('~')[1];
            string regionName = "null";
            // Text_City entries are split on '~'. Part 0 is the city name and part 1 is a '|' list
            // of county names indexed by XianID, so the "null" initial value is always
            // overwritten.
            regionName = ((XianID != -1) ? AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID] : AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]);
            // For example, with an amount of 1200, "@" becomes the region name and "$" becomes
            // FormulaData.NumShow(1200).
            InfoText = AllText.AllGuanEvent[int.Parse(EventClassID)][Mainload.SetData[4]].Replace("@", regionName).Replace("$", FormulaData.NumShow(int.Parse(Event_Data[1])));
        }
        ShijiaIndex_C = int.Parse(Event_Data[3]);
        // Column 9 of the AllMemberEventData row named by header part 1 sets the orientation. With
        // "0", party A comes from elements 5/6 and party B from 3/4. With "1", the two are swapped
        // and the button texts change to rows 606/607.
        if (EventClassID == "0")
        {
            if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "0")
            {
                SelectAText = AllText.Text_UIA[589][Mainload.SetData[4]];
                SelectBText = AllText.Text_UIA[590][Mainload.SetData[4]];
                ShijiaIndex_A = int.Parse(Event_Data[5]);
                ShijiaIndex_B = int.Parse(Event_Data[3]);
                ShijiaName_B = FormulaData.GetShijiaName(ShijiaIndex_B, false);
                // A non-negative family index means the member is searched in Member_other[family]
                // first and then in Member_Other_qu[family]. A negative index searches Member_now
                // and then Member_qu. Names are taken from column 2, or column 4 for Member_now,
                // up to the first '|'.
                if (ShijiaIndex_B >= 0)
                {
                    bool isFound = false;
                    for (int memberIndex = 0; memberIndex < Mainload.Member_other[ShijiaIndex_B].Count; memberIndex++)
                    {
                        if (Event_Data[4] == Mainload.Member_other[ShijiaIndex_B][memberIndex][0])
                        {
                            isFound = true;
                            MemberClass_B = 0;
                            MemberName_B = Mainload.Member_other[ShijiaIndex_B][memberIndex][2].Split('|')[0];
                            MemberIndex_B = memberIndex;
                            MemberIndex_C = memberIndex;
                            MemberClass_C = 0;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int memberIndex = 0; memberIndex < Mainload.Member_Other_qu[ShijiaIndex_B].Count; memberIndex++)
                        {
                            if (Event_Data[4] == Mainload.Member_Other_qu[ShijiaIndex_B][memberIndex][0])
                            {
                                MemberClass_B = 1;
                                MemberName_B = Mainload.Member_Other_qu[ShijiaIndex_B][memberIndex][2].Split('|')[0];
                                MemberIndex_B = memberIndex;
                                MemberIndex_C = memberIndex;
                                MemberClass_C = 1;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    bool isFound = false;
                    for (int memberIndex = 0; memberIndex < Mainload.Member_now.Count; memberIndex++)
                    {
                        if (Event_Data[4] == Mainload.Member_now[memberIndex][0])
                        {
                            isFound = true;
                            MemberClass_B = 2;
                            MemberName_B = Mainload.Member_now[memberIndex][4].Split('|')[0];
                            MemberIndex_B = memberIndex;
                            MemberIndex_C = memberIndex;
                            MemberClass_C = 2;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int memberIndex = 0; memberIndex < Mainload.Member_qu.Count; memberIndex++)
                        {
                            if (Event_Data[4] == Mainload.Member_qu[memberIndex][0])
                            {
                                MemberClass_B = 3;
                                MemberName_B = Mainload.Member_qu[memberIndex][2].Split('|')[0];
                                MemberIndex_B = memberIndex;
                                MemberIndex_C = memberIndex;
                                MemberClass_C = 3;
                            }
                        }
                    }
                }
                // Party A is resolved last, so the returns below only end OnEnableData early
                // without skipping any other work.
                ShijiaName_A = FormulaData.GetShijiaName(ShijiaIndex_A, false);
                if (ShijiaIndex_A >= 0)
                {
                    bool isFound = false;
                    for (int memberIndex = 0; memberIndex < Mainload.Member_other[ShijiaIndex_A].Count; memberIndex++)
                    {
                        if (Event_Data[6] == Mainload.Member_other[ShijiaIndex_A][memberIndex][0])
                        {
                            isFound = true;
                            MemberClass_A = 0;
                            MemberName_A = Mainload.Member_other[ShijiaIndex_A][memberIndex][2].Split('|')[0];
                            MemberIndex_A = memberIndex;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int memberIndex = 0; memberIndex < Mainload.Member_Other_qu[ShijiaIndex_A].Count; memberIndex++)
                        {
                            if (Event_Data[6] == Mainload.Member_Other_qu[ShijiaIndex_A][memberIndex][0])
                            {
                                MemberClass_A = 1;
                                MemberName_A = Mainload.Member_Other_qu[ShijiaIndex_A][memberIndex][2].Split('|')[0];
                                MemberIndex_A = memberIndex;
                                return;
                            }
                        }
                        return;
                    }
                }
                else
                {
                    bool isFound = false;
                    for (int memberIndex = 0; memberIndex < Mainload.Member_now.Count; memberIndex++)
                    {
                        if (Event_Data[6] == Mainload.Member_now[memberIndex][0])
                        {
                            isFound = true;
                            MemberClass_A = 2;
                            MemberName_A = Mainload.Member_now[memberIndex][4].Split('|')[0];
                            MemberIndex_A = memberIndex;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int memberIndex = 0; memberIndex < Mainload.Member_qu.Count; memberIndex++)
                        {
                            if (Event_Data[6] == Mainload.Member_qu[memberIndex][0])
                            {
                                MemberClass_A = 3;
                                MemberName_A = Mainload.Member_qu[memberIndex][2].Split('|')[0];
                                MemberIndex_A = memberIndex;
                            }
                        }
                        return;
                    }
                }
            }
            else if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "1")
            {
                // Mirror of the "0" orientation. Here party A is matched against element 4, so A
                // also fills the C fields.
                SelectAText = AllText.Text_UIA[606][Mainload.SetData[4]];
                SelectBText = AllText.Text_UIA[607][Mainload.SetData[4]];
                ShijiaIndex_B = int.Parse(Event_Data[5]);
                ShijiaIndex_A = int.Parse(Event_Data[3]);
                ShijiaName_B = FormulaData.GetShijiaName(ShijiaIndex_B, false);
                if (ShijiaIndex_B >= 0)
                {
                    bool isFound = false;
                    for (int memberIndex = 0; memberIndex < Mainload.Member_other[ShijiaIndex_B].Count; memberIndex++)
                    {
                        if (Event_Data[6] == Mainload.Member_other[ShijiaIndex_B][memberIndex][0])
                        {
                            isFound = true;
                            MemberClass_B = 0;
                            MemberName_B = Mainload.Member_other[ShijiaIndex_B][memberIndex][2].Split('|')[0];
                            MemberIndex_B = memberIndex;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int memberIndex = 0; memberIndex < Mainload.Member_Other_qu[ShijiaIndex_B].Count; memberIndex++)
                        {
                            if (Event_Data[6] == Mainload.Member_Other_qu[ShijiaIndex_B][memberIndex][0])
                            {
                                MemberClass_B = 1;
                                MemberName_B = Mainload.Member_Other_qu[ShijiaIndex_B][memberIndex][2].Split('|')[0];
                                MemberIndex_B = memberIndex;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    bool isFound = false;
                    for (int memberIndex = 0; memberIndex < Mainload.Member_now.Count; memberIndex++)
                    {
                        if (Event_Data[6] == Mainload.Member_now[memberIndex][0])
                        {
                            isFound = true;
                            MemberClass_B = 2;
                            MemberName_B = Mainload.Member_now[memberIndex][4].Split('|')[0];
                            MemberIndex_B = memberIndex;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int memberIndex = 0; memberIndex < Mainload.Member_qu.Count; memberIndex++)
                        {
                            if (Event_Data[6] == Mainload.Member_qu[memberIndex][0])
                            {
                                MemberClass_B = 3;
                                MemberName_B = Mainload.Member_qu[memberIndex][2].Split('|')[0];
                                MemberIndex_B = memberIndex;
                            }
                        }
                    }
                }
                ShijiaName_A = FormulaData.GetShijiaName(ShijiaIndex_A, false);
                if (ShijiaIndex_A >= 0)
                {
                    bool isFound = false;
                    for (int memberIndex = 0; memberIndex < Mainload.Member_other[ShijiaIndex_A].Count; memberIndex++)
                    {
                        if (Event_Data[4] == Mainload.Member_other[ShijiaIndex_A][memberIndex][0])
                        {
                            isFound = true;
                            MemberClass_A = 0;
                            MemberName_A = Mainload.Member_other[ShijiaIndex_A][memberIndex][2].Split('|')[0];
                            MemberIndex_A = memberIndex;
                            MemberIndex_C = memberIndex;
                            MemberClass_C = 0;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int memberIndex = 0; memberIndex < Mainload.Member_Other_qu[ShijiaIndex_A].Count; memberIndex++)
                        {
                            if (Event_Data[4] == Mainload.Member_Other_qu[ShijiaIndex_A][memberIndex][0])
                            {
                                MemberClass_A = 1;
                                MemberName_A = Mainload.Member_Other_qu[ShijiaIndex_A][memberIndex][2].Split('|')[0];
                                MemberIndex_A = memberIndex;
                                MemberIndex_C = memberIndex;
                                MemberClass_C = 1;
                                return;
                            }
                        }
                        return;
                    }
                }
                else
                {
                    bool isFound = false;
                    for (int memberIndex = 0; memberIndex < Mainload.Member_now.Count; memberIndex++)
                    {
                        if (Event_Data[4] == Mainload.Member_now[memberIndex][0])
                        {
                            isFound = true;
                            MemberClass_A = 2;
                            MemberName_A = Mainload.Member_now[memberIndex][4].Split('|')[0];
                            MemberIndex_A = memberIndex;
                            MemberIndex_C = memberIndex;
                            MemberClass_C = 2;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int memberIndex = 0; memberIndex < Mainload.Member_qu.Count; memberIndex++)
                        {
                            if (Event_Data[4] == Mainload.Member_qu[memberIndex][0])
                            {
                                MemberClass_A = 3;
                                MemberName_A = Mainload.Member_qu[memberIndex][2].Split('|')[0];
                                MemberIndex_A = memberIndex;
                                MemberIndex_C = memberIndex;
                                MemberClass_C = 3;
                            }
                        }
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides all four sections and then shows one: IDs 0 to 3 show the section of the same name,
    /// "7" shows "1" and any other ID shows "3". The later branches then fill only the visible
    /// section.
    /// </summary>
    private void OnEnableShow()
    {
        base.transform.Find("0").gameObject.SetActive(value: false);
        base.transform.Find("1").gameObject.SetActive(value: false);
        base.transform.Find("2").gameObject.SetActive(value: false);
        base.transform.Find("3").gameObject.SetActive(value: false);
        if (int.Parse(EventClassID) <= 3)
        {
            base.transform.Find(EventClassID).gameObject.SetActive(value: true);
        }
        else if (EventClassID == "7")
        {
            base.transform.Find("1").gameObject.SetActive(value: true);
        }
        else
        {
            base.transform.Find("3").gameObject.SetActive(value: true);
        }
        if (EventClassID == "0")
        {
            base.transform.Find("0").Find("TipG").GetComponent<Text>()
                .text = AllText.Text_UIA[595][Mainload.SetData[4]];
            base.transform.Find("0").Find("TipA").GetComponent<Text>()
                .text = AllText.Text_UIA[596][Mainload.SetData[4]];
            base.transform.Find("0").Find("TipB").GetComponent<Text>()
                .text = AllText.Text_UIA[597][Mainload.SetData[4]];
            // Part 2 of the member-event text is used. "@" and "$" take party A's family and
            // member names, "~" and "^" take party B's, and "￥" takes the raw Event_Data[1].
            base.transform.Find("0").Find("Info").GetComponent<Text>()
                .text = AllText.Text_AllMemberEvent[int.Parse(Event_Data[0].Split('~')[1])][Mainload.SetData[4]].Split('|')[2].Replace("@", ShijiaName_A)
                .Replace("$", MemberName_A)
                .Replace("~", ShijiaName_B)
                .Replace("^", MemberName_B)
                .Replace("￥", Event_Data[1]);
            // Clearing by index while looping works because Destroy only removes the objects at
            // the end of the frame. The child count does not shrink during the loop.
            for (int i = 0; i < base.transform.Find("0").Find("MemberG").childCount; i++)
            {
                UnityEngine.Object.Destroy(base.transform.Find("0").Find("MemberG").GetChild(i)
                    .gameObject);
            }
            for (int j = 0; j < base.transform.Find("0").Find("MemberA").childCount; j++)
            {
                UnityEngine.Object.Destroy(base.transform.Find("0").Find("MemberA").GetChild(j)
                    .gameObject);
            }
            for (int k = 0; k < base.transform.Find("0").Find("MemberB").childCount; k++)
            {
                UnityEngine.Object.Destroy(base.transform.Find("0").Find("MemberB").GetChild(k)
                    .gameObject);
            }
            // The official's button uses ShowId 15 for Member_now, 1 for Member_Hanmen and 14 plus
            // the family index for Member_other. The instance is named with the member index
            // string.
            if (ShijiaIndex_Guan == -1)
            {
                GameObject officialButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                officialButton.name = MemberIndex_Guan.ToString();
                officialButton.transform.GetComponent<PerMemberBT>().ShowId = 15;
                // SetParent keeps world space by default, so scale and position are reset
                // afterwards to sit the button at the slot's origin at unit scale.
                officialButton.transform.SetParent(base.transform.Find("0").Find("MemberG"));
                officialButton.transform.localScale = new Vector3(1f, 1f, 1f);
                officialButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (ShijiaIndex_Guan == -100)
            {
                GameObject officialButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                officialButton.name = MemberIndex_Guan.ToString();
                officialButton.transform.GetComponent<PerMemberBT>().ShowId = 1;
                officialButton.transform.SetParent(base.transform.Find("0").Find("MemberG"));
                officialButton.transform.localScale = new Vector3(1f, 1f, 1f);
                officialButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (ShijiaIndex_Guan >= 0)
            {
                GameObject officialButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                officialButton.name = MemberIndex_Guan.ToString();
                officialButton.transform.GetComponent<PerMemberBT>().ShowId = 14;
                officialButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_Guan;
                officialButton.transform.SetParent(base.transform.Find("0").Find("MemberG"));
                officialButton.transform.localScale = new Vector3(1f, 1f, 1f);
                officialButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            // Party buttons use ShowId 14, 61, 15 or 7 for classes 0 to 3. Only the two
            // family-based classes also pass ShijiaIndex.
            if (MemberClass_A == 0)
            {
                GameObject memberAButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                memberAButton.name = MemberIndex_A.ToString();
                memberAButton.transform.GetComponent<PerMemberBT>().ShowId = 14;
                memberAButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_A;
                memberAButton.transform.SetParent(base.transform.Find("0").Find("MemberA"));
                memberAButton.transform.localScale = new Vector3(1f, 1f, 1f);
                memberAButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (MemberClass_A == 1)
            {
                GameObject memberAButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                memberAButton.name = MemberIndex_A.ToString();
                memberAButton.transform.GetComponent<PerMemberBT>().ShowId = 61;
                memberAButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_A;
                memberAButton.transform.SetParent(base.transform.Find("0").Find("MemberA"));
                memberAButton.transform.localScale = new Vector3(1f, 1f, 1f);
                memberAButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (MemberClass_A == 2)
            {
                GameObject memberAButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                memberAButton.name = MemberIndex_A.ToString();
                memberAButton.transform.GetComponent<PerMemberBT>().ShowId = 15;
                memberAButton.transform.SetParent(base.transform.Find("0").Find("MemberA"));
                memberAButton.transform.localScale = new Vector3(1f, 1f, 1f);
                memberAButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (MemberClass_A == 3)
            {
                GameObject memberAButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                memberAButton.name = MemberIndex_A.ToString();
                memberAButton.transform.GetComponent<PerMemberBT>().ShowId = 7;
                memberAButton.transform.SetParent(base.transform.Find("0").Find("MemberA"));
                memberAButton.transform.localScale = new Vector3(1f, 1f, 1f);
                memberAButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            if (MemberClass_B == 0)
            {
                GameObject memberBButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                memberBButton.name = MemberIndex_B.ToString();
                memberBButton.transform.GetComponent<PerMemberBT>().ShowId = 14;
                memberBButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_B;
                memberBButton.transform.SetParent(base.transform.Find("0").Find("MemberB"));
                memberBButton.transform.localScale = new Vector3(1f, 1f, 1f);
                memberBButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (MemberClass_B == 1)
            {
                GameObject memberBButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                memberBButton.name = MemberIndex_B.ToString();
                memberBButton.transform.GetComponent<PerMemberBT>().ShowId = 61;
                memberBButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_B;
                memberBButton.transform.SetParent(base.transform.Find("0").Find("MemberB"));
                memberBButton.transform.localScale = new Vector3(1f, 1f, 1f);
                memberBButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (MemberClass_B == 2)
            {
                GameObject memberBButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                memberBButton.name = MemberIndex_B.ToString();
                memberBButton.transform.GetComponent<PerMemberBT>().ShowId = 15;
                memberBButton.transform.SetParent(base.transform.Find("0").Find("MemberB"));
                memberBButton.transform.localScale = new Vector3(1f, 1f, 1f);
                memberBButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (MemberClass_B == 3)
            {
                GameObject memberBButton = UnityEngine.Object.Instantiate(PerMemberBTA);
                memberBButton.name = MemberIndex_B.ToString();
                memberBButton.transform.GetComponent<PerMemberBT>().ShowId = 7;
                memberBButton.transform.SetParent(base.transform.Find("0").Find("MemberB"));
                memberBButton.transform.localScale = new Vector3(1f, 1f, 1f);
                memberBButton.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            // When the official belongs to Member_now, the player picks a side with
            // SelectA/SelectB. Otherwise the ActA/ActB buttons are shown instead.
            if (isCanAct)
            {
                base.transform.Find("0").Find("SelectA").gameObject.SetActive(value: true);
                base.transform.Find("0").Find("SelectB").gameObject.SetActive(value: true);
                base.transform.Find("0").Find("ActA").gameObject.SetActive(value: false);
                base.transform.Find("0").Find("ActB").gameObject.SetActive(value: false);
                base.transform.Find("0").Find("SelectA").Find("Text")
                    .GetComponent<Text>()
                    .text = SelectAText;
                base.transform.Find("0").Find("SelectB").Find("Text")
                    .GetComponent<Text>()
                    .text = SelectBText;
            }
            else
            {
                base.transform.Find("0").Find("SelectA").gameObject.SetActive(value: false);
                base.transform.Find("0").Find("SelectB").gameObject.SetActive(value: false);
                base.transform.Find("0").Find("ActA").gameObject.SetActive(value: true);
                base.transform.Find("0").Find("ActB").gameObject.SetActive(value: true);
            }
        }
        else if (EventClassID == "1" || EventClassID == "7")
        {
            base.transform.Find("1").Find("Info").GetComponent<Text>()
                .text = InfoText;
            if (isCanAct)
            {
                base.transform.Find("1").Find("zhengBT").gameObject.SetActive(value: true);
            }
            else
            {
                base.transform.Find("1").Find("zhengBT").gameObject.SetActive(value: false);
            }
        }
        else if (EventClassID == "2")
        {
            base.transform.Find("2").Find("Info").GetComponent<Text>()
                .text = InfoText;
            if (isCanAct)
            {
                base.transform.Find("2").Find("ZhenYaBT").gameObject.SetActive(value: true);
            }
            else
            {
                base.transform.Find("2").Find("ZhenYaBT").gameObject.SetActive(value: false);
            }
        }
        else if (EventClassID == "3" || EventClassID == "4" || EventClassID == "5" || EventClassID == "6")
        {
            base.transform.Find("3").Find("Info").GetComponent<Text>()
                .text = InfoText;
            if (isCanAct)
            {
                base.transform.Find("3").Find("ZhenZaiBT").gameObject.SetActive(value: true);
            }
            else
            {
                base.transform.Find("3").Find("ZhenZaiBT").gameObject.SetActive(value: false);
            }
        }
    }

    /// <summary>
    /// Only clears the shared open flag. This method does not deactivate the panel itself.
    /// </summary>
    private void CloseBT()
    {
        Mainload.isEventGInfoPanelOpen = false;
    }

    /// <summary>
    /// When TrueRandom.GetRanom(100) returns at least RandSongLi, the choice goes to PanelB with
    /// ZhiChi_SelectID 1. Otherwise PanelE opens with ShowID 0, the other choice's text and party
    /// A's family index. In both cases this panel hides itself.
    /// </summary>
    public void Select_0_A(int RandSongLi)
    {
        if (TrueRandom.GetRanom(100) >= RandSongLi)
        {
            // ResultData depends on orientation and header part 3. With orientation "0", part 3
            // "0" gives 0 and anything else gives 1. Orientation "1" flips the result, so "0"
            // gives 1. Other orientations leave ResultData unchanged.
            if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "0")
            {
                if (Event_Data[0].Split('~')[3] == "0")
                {
                    base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ResultData = 0;
                }
                else
                {
                    base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ResultData = 1;
                }
            }
            else if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "1")
            {
                if (Event_Data[0].Split('~')[3] == "0")
                {
                    base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ResultData = 1;
                }
                else
                {
                    base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ResultData = 0;
                }
            }
            base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ZhiChi_SelectID = 1;
            base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().EventG_Data = Event_Data;
            base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().MemberIndex_Guan = MemberIndex_Guan;
            base.transform.parent.Find("PanelB").gameObject.SetActive(value: true);
            base.gameObject.SetActive(value: false);
        }
        else
        {
            base.transform.parent.Find("PanelE").GetComponent<EventGInfoPanelE>().ShowID = 0;
            base.transform.parent.Find("PanelE").GetComponent<EventGInfoPanelE>().PanJueTip_Gai = SelectBText;
            base.transform.parent.Find("PanelE").GetComponent<EventGInfoPanelE>().shijiaIndex_Song = ShijiaIndex_A;
            base.transform.parent.Find("PanelE").gameObject.SetActive(value: true);
            base.gameObject.SetActive(value: false);
        }
    }

    /// <summary>
    /// Mirror of Select_0_A for side B. It uses ZhiChi_SelectID 2, PanelE ShowID 1, SelectAText and
    /// party B's family index, and its ResultData values are the inverse of side A's for the same
    /// event.
    /// </summary>
    public void Select_0_B(int RandSongLi)
    {
        if (TrueRandom.GetRanom(100) >= RandSongLi)
        {
            if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "0")
            {
                if (Event_Data[0].Split('~')[3] == "0")
                {
                    base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ResultData = 1;
                }
                else
                {
                    base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ResultData = 0;
                }
            }
            else if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "1")
            {
                if (Event_Data[0].Split('~')[3] == "0")
                {
                    base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ResultData = 0;
                }
                else
                {
                    base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ResultData = 1;
                }
            }
            base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().ZhiChi_SelectID = 2;
            base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().EventG_Data = Event_Data;
            base.transform.parent.Find("PanelB").GetComponent<EventGInfoPanelB>().MemberIndex_Guan = MemberIndex_Guan;
            base.transform.parent.Find("PanelB").gameObject.SetActive(value: true);
            base.gameObject.SetActive(value: false);
        }
        else
        {
            base.transform.parent.Find("PanelE").GetComponent<EventGInfoPanelE>().ShowID = 1;
            base.transform.parent.Find("PanelE").GetComponent<EventGInfoPanelE>().PanJueTip_Gai = SelectAText;
            base.transform.parent.Find("PanelE").GetComponent<EventGInfoPanelE>().shijiaIndex_Song = ShijiaIndex_B;
            base.transform.parent.Find("PanelE").gameObject.SetActive(value: true);
            base.gameObject.SetActive(value: false);
        }
    }

    /// <summary>
    /// Hides PanelF first so that only one of PanelC and PanelF is open. It passes A as YuanGao and
    /// B as BeiGao, with their indices and classes. This panel stays active.
    /// </summary>
    private void Act_0_A()
    {
        base.transform.parent.Find("PanelF").gameObject.SetActive(value: false);
        base.transform.parent.Find("PanelC").GetComponent<EventGInfoPanelC>().ShiJiaIndex_Guan = ShijiaIndex_Guan;
        base.transform.parent.Find("PanelC").GetComponent<EventGInfoPanelC>().ShiJiaIndex_YuanGao = ShijiaIndex_A;
        base.transform.parent.Find("PanelC").GetComponent<EventGInfoPanelC>().ShiJiaIndex_BeiGao = ShijiaIndex_B;
        base.transform.parent.Find("PanelC").GetComponent<EventGInfoPanelC>().MemberIndex_Guan = MemberIndex_Guan;
        base.transform.parent.Find("PanelC").GetComponent<EventGInfoPanelC>().MemberIndex_YuanGao = MemberIndex_A;
        base.transform.parent.Find("PanelC").GetComponent<EventGInfoPanelC>().MemberIndex_BeiGao = MemberIndex_B;
        base.transform.parent.Find("PanelC").GetComponent<EventGInfoPanelC>().MemberClass_YuanGao = MemberClass_A;
        base.transform.parent.Find("PanelC").GetComponent<EventGInfoPanelC>().MemberClass_BeiGao = MemberClass_B;
        base.transform.parent.Find("PanelC").gameObject.SetActive(value: true);
    }

    /// <summary>
    /// Counterpart of Act_0_A: it hides PanelC and passes the same fields to PanelF.
    /// </summary>
    private void Act_0_B()
    {
        base.transform.parent.Find("PanelC").gameObject.SetActive(value: false);
        base.transform.parent.Find("PanelF").GetComponent<EventGInfoPanelF>().ShiJiaIndex_Guan = ShijiaIndex_Guan;
        base.transform.parent.Find("PanelF").GetComponent<EventGInfoPanelF>().ShiJiaIndex_YuanGao = ShijiaIndex_A;
        base.transform.parent.Find("PanelF").GetComponent<EventGInfoPanelF>().ShiJiaIndex_BeiGao = ShijiaIndex_B;
        base.transform.parent.Find("PanelF").GetComponent<EventGInfoPanelF>().MemberIndex_Guan = MemberIndex_Guan;
        base.transform.parent.Find("PanelF").GetComponent<EventGInfoPanelF>().MemberIndex_YuanGao = MemberIndex_A;
        base.transform.parent.Find("PanelF").GetComponent<EventGInfoPanelF>().MemberIndex_BeiGao = MemberIndex_B;
        base.transform.parent.Find("PanelF").GetComponent<EventGInfoPanelF>().MemberClass_YuanGao = MemberClass_A;
        base.transform.parent.Find("PanelF").GetComponent<EventGInfoPanelF>().MemberClass_BeiGao = MemberClass_B;
        base.transform.parent.Find("PanelF").gameObject.SetActive(value: true);
    }

    /// <summary>
    /// Passes the region, the event index and Event_Data[1] as TaxNum to PanelG, then hides this
    /// panel.
    /// </summary>
    private void zhengBT()
    {
        base.transform.parent.Find("PanelG").GetComponent<EventGInfoPanelG>().CityID = CityID;
        base.transform.parent.Find("PanelG").GetComponent<EventGInfoPanelG>().XianID = XianID;
        base.transform.parent.Find("PanelG").GetComponent<EventGInfoPanelG>().TaxNum = int.Parse(Event_Data[1]);
        base.transform.parent.Find("PanelG").GetComponent<EventGInfoPanelG>().EventIndex = EventIndex;
        base.transform.parent.Find("PanelG").gameObject.SetActive(value: true);
        base.gameObject.SetActive(value: false);
    }

    /// <summary>
    /// Same hand-off as zhengBT, but to PanelH, with Event_Data[1] as PanJunNum.
    /// </summary>
    private void ZhenYaBT()
    {
        base.transform.parent.Find("PanelH").GetComponent<EventGInfoPanelH>().CityID = CityID;
        base.transform.parent.Find("PanelH").GetComponent<EventGInfoPanelH>().XianID = XianID;
        base.transform.parent.Find("PanelH").GetComponent<EventGInfoPanelH>().PanJunNum = int.Parse(Event_Data[1]);
        base.transform.parent.Find("PanelH").GetComponent<EventGInfoPanelH>().EventIndex = EventIndex;
        base.transform.parent.Find("PanelH").gameObject.SetActive(value: true);
        base.gameObject.SetActive(value: false);
    }

    /// <summary>
    /// Passes header part 1 as EventID and Event_Data[1] as CoinsNeed to PanelJ. Unlike the other
    /// section buttons, it leaves this panel visible.
    /// </summary>
    private void ZhenZaiBT()
    {
        base.transform.parent.Find("PanelJ").GetComponent<EventGInfoPanelJ>().CityID = CityID;
        base.transform.parent.Find("PanelJ").GetComponent<EventGInfoPanelJ>().XianID = XianID;
        base.transform.parent.Find("PanelJ").GetComponent<EventGInfoPanelJ>().EventID = int.Parse(Event_Data[0].Split('~')[1]);
        base.transform.parent.Find("PanelJ").GetComponent<EventGInfoPanelJ>().CoinsNeed = int.Parse(Event_Data[1]);
        base.transform.parent.Find("PanelJ").GetComponent<EventGInfoPanelJ>().EventIndex = EventIndex;
        base.transform.parent.Find("PanelJ").gameObject.SetActive(value: true);
    }
}
