/*
 * Builds and handles a member-picking grid inside a parent that carries an Act_MemberHZ component.
 * Each time the panel is enabled, it reads the action code ActID_Click from that parent, clears
 * the scroll content, and fills it with PerMemberBT buttons for the members that pass that
 * action's filter over the Mainload member tables. Buttons are laid out four per row, and the
 * content height is resized to fit them. SelectBT takes the picked member's index and class id
 * and, based on the same action code, does one of three things: records the pick on the parent and
 * opens sibling PanelD, opens PanelE, or fills the ActShowPanelA beside the parent and closes the
 * panel group. The close button returns to sibling PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//行动成员互展主界面
public class Act_MemberHZPanelB : MonoBehaviour
{
    /// <summary>
    /// Copy of the parent's action code, refreshed on every enable. Both the list build and
    /// SelectBT branch on it, so within one opening they agree on which action is in progress.
    /// </summary>
    string ActID_Click;
    /// <summary>
    /// Prefab loaded once in Awake and cloned once per listed member.
    /// </summary>
    GameObject perMemberBTA;

    //初始化
    void Awake()
    {
        // Resources.Load returns null when no asset with this name sits under a Resources folder;
        // every Instantiate below would then fail.
        perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    //自定义Start
    void Start()
    {
        // Start runs only once per component, so the listener is added once even though the panel
        // is toggled many times. On first activation Unity calls OnEnable before Start, so the
        // first list is built before this binding.
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }
    //脚本唤醒，窗口开启
    void OnEnable()
    {
        // Order matters: OnEanbleShow branches on ActID_Click, so the code must be copied from the
        // parent first.
        OnEnableData();
        OnEanbleShow();
    }

    void OnEnableData()
    {
        // Assumes the direct parent has an Act_MemberHZ component. Without it, this line throws
        // and the list is not rebuilt.
        ActID_Click = transform.parent.GetComponent<Act_MemberHZ>().ActID_Click;
    }

    //脚本唤醒，窗口开启,显示
    void OnEanbleShow()
    {
        // Counts the buttons placed by every loop of the chosen branch. It drives each button's
        // grid position and the final content height.
        int Ccount = 0;
        //删除之前所有按钮
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            // Object.Destroy is deferred to the end of the frame, so childCount does not shrink
            // during this loop and every old button is removed. The old buttons coexist with the
            // new ones until the frame ends.
            Object.Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
            //功能设置
            if (ActID_Click == "A0")
        {
            // Shared static written on every opening: 1 for A0 and A10, 0 for the other listed
            // codes. An unmatched code leaves the previous value in place.
            Mainload.TiliCostIndex = 1;

            string Jies_Cishu = "0";
            // The acting member's row comes from Member_King for class id 0 and from
            // Member_King_qu otherwise. Field 2 is split on '|' and its part at index 4 is kept
            // for the comparisons below.
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                Jies_Cishu = Mainload.Member_King[transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][2].Split('|')[4];
            }
            else
            {
                Jies_Cishu = Mainload.Member_King_qu[transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][2].Split('|')[4];
            }
            // Picks tip text 1017 when the acting member's value is "0", and 1018 for any other
            // value. Mainload.SetData[4] selects the column of the text table.
            if (Jies_Cishu == "0")
            {
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1017][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1018][Mainload.SetData[4]];
            }

            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Field 6 is parsed with int.Parse, which throws on non-numeric text and stops the
                // rebuild. The threshold is inclusive here.
                if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                {
                    // Candidates must hold the opposite value at field 4 part 4. For example, an
                    // acting value "0" lists only candidates with "1". An acting value "1" lists
                    // candidates with "0" whose field 12 code (first '|' segment, then first '@'
                    // part) is not "5". Any other acting value lists nobody.
                    if ((Mainload.Member_now[i][4].Split('|')[4] == "0" && Jies_Cishu == "1" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] != "5") || (Mainload.Member_now[i][4].Split('|')[4] == "1" && Jies_Cishu == "0"))
                    {
                        // Field 26 must be one of the five listed values, and field 15 must be
                        // "0", before a button is made.
                        if (Mainload.Member_now[i][26] == "0" || Mainload.Member_now[i][26] == "2" || Mainload.Member_now[i][26] == "4" || Mainload.Member_now[i][26] == "5" || Mainload.Member_now[i][26] == "6")
                        {
                            if (Mainload.Member_now[i][15] == "0")
                            {
                                GameObject Same = Object.Instantiate(perMemberBTA);
                                // The button name holds the row index in Member_now, which ties
                                // the button back to its row.
                                Same.name = i.ToString();
                                Same.transform.GetComponent<PerMemberBT>().ShowId = 31;
                                Same.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                                Same.transform.localScale = new Vector3(1, 1, 1);
                                // Four columns 92 apart and rows 115 apart. For example, Ccount 4
                                // gives x 52, y -180, and Ccount 5 gives x 144, y -180.
                                Same.transform.localPosition = new Vector3(52 + 92 * (Ccount % 4), -65 - 115 * Mathf.FloorToInt(Ccount / 4f), 0);
                                Ccount += 1;
                            }
                        }
                    }
                }
            }
        }

        //总部调查
        if (ActID_Click == "A10")
        {
            Mainload.TiliCostIndex = 1;
            string Jies_Cishu = Mainload.Member_King[transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][2].Split('|')[4];

            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1018][Mainload.SetData[4]];

            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Unlike A0, only candidates holding "1" at field 4 part 4 and a field 12 code
                // other than "5" are listed, whatever the acting member holds.
                if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][4].Split('|')[4] == "1" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] != "5")
                {
                    if (Mainload.Member_now[i][26] == "0" || Mainload.Member_now[i][26] == "2" || Mainload.Member_now[i][26] == "4" || Mainload.Member_now[i][26] == "5" || Mainload.Member_now[i][26] == "6")
                    {
                        if (Mainload.Member_now[i][15] == "0")
                        {
                            GameObject Same = Object.Instantiate(perMemberBTA);
                            Same.name = i.ToString();
                            Same.transform.GetComponent<PerMemberBT>().ShowId = 31;
                            Same.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            Same.transform.localScale = new Vector3(1, 1, 1);
                            Same.transform.localPosition = new Vector3(52 + 92 * (Ccount % 4), -65 - 115 * Mathf.FloorToInt(Ccount / 4f), 0);
                            Ccount += 1;
                        }
                    }
                }
            }
        }


        //臨時行動·根据后代的执行力减少体力或心情
        else if (ActID_Click == "A1" || ActID_Click == "A2" || ActID_Click == "A3" || ActID_Click == "A4" || ActID_Click == "A5")
        {
            // A1 to A5 share one filter, one tip text and cost index 0.
            Mainload.TiliCostIndex = 0;
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[575][Mainload.SetData[4]];

            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Field 12's first '|' segment must split on '@' into at least three parts: part 0
                // equal to "5", part 1 numeric and at least 4, and part 2 not "0". Field 15 must
                // be "15" or "0". Field 6 must be strictly above OldFenjie[1]. Too few parts
                // throws IndexOutOfRangeException.
                if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) >= 4 && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && (Mainload.Member_now[i][15] == "15" || Mainload.Member_now[i][15] == "0") && int.Parse(Mainload.Member_now[i][6]) > Mainload.OldFenjie[1])
                {
                    GameObject Same = Object.Instantiate(perMemberBTA);
                    Same.name = i.ToString();
                    Same.transform.GetComponent<PerMemberBT>().ShowId = 31;
                    Same.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Same.transform.localScale = new Vector3(1, 1, 1);
                    Same.transform.localPosition = new Vector3(52 + 92 * (Ccount % 4), -65 - 115 * Mathf.FloorToInt(Ccount / 4f), 0);
                    Ccount += 1;
                }
            }
        }


        //未确定被继承者·根据后代的执行力减少体力或心情
        else if (ActID_Click == "A7" || ActID_Click == "A8")
        {
            Mainload.TiliCostIndex = 0;
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[987][Mainload.SetData[4]];

            // Scans Member_King_qu rather than Member_now, so button names here are indexes into
            // that list.
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1" && Mainload.Member_King_qu[i][9] == "0")
                {
                    bool kaifang = true;
                    // When the acting member belongs to this same list (class id 1), its own row
                    // is skipped so it cannot pick itself.
                    if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 1 && i == transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA)
                    {
                        kaifang = false;
                    }

                    if (kaifang)
                    {
                        GameObject Same = Object.Instantiate(perMemberBTA);
                        Same.name = i.ToString();
                        // ShowId 51 and ShijiaIndex -2 set these buttons apart from the ShowId 31
                        // buttons of the other branches.
                        Same.transform.GetComponent<PerMemberBT>().ShowId = 51;
                        Same.transform.GetComponent<PerMemberBT>().ShijiaIndex = -2;
                        Same.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Same.transform.localScale = new Vector3(1, 1, 1);
                        Same.transform.localPosition = new Vector3(52 + 92 * (Ccount % 4), -65 - 115 * Mathf.FloorToInt(Ccount / 4f), 0);
                        Ccount += 1;
                    }
                }
            }
        }


        //赠与特殊物品成员
        else if (ActID_Click == "A9")
        {
            Mainload.TiliCostIndex = 0;
            // A9 lists members from two tables into the same grid.
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1019][Mainload.SetData[4]];

            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Field 6 strictly above OldFenjie[1], field 15 equal to "0", and field 4 part 6
                // equal to "1".
                if (int.Parse(Mainload.Member_now[i][6]) > Mainload.OldFenjie[1] && Mainload.Member_now[i][15] == "0" && Mainload.Member_now[i][4].Split('|')[6] == "1")
                {
                    GameObject Same = Object.Instantiate(perMemberBTA);
                    Same.name = i.ToString();
                    Same.transform.GetComponent<PerMemberBT>().ShowId = 31;
                    Same.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Same.transform.localScale = new Vector3(1, 1, 1);
                    Same.transform.localPosition = new Vector3(52 + 92 * (Ccount % 4), -65 - 115 * Mathf.FloorToInt(Ccount / 4f), 0);
                    Ccount += 1;
                }
            }

            // Ccount continues from the first loop, so these buttons follow on the same rows.
            // Names restart at 0 and can repeat names from the first loop; only ShowId 32 versus
            // 31 tells the two tables apart.
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (Mainload.Member_qu[i][11] == "0" && Mainload.Member_qu[i][2].Split('|')[6] == "1")
                {
                    GameObject Same = Object.Instantiate(perMemberBTA);
                    Same.name = i.ToString();
                    Same.transform.GetComponent<PerMemberBT>().ShowId = 32;
                    Same.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Same.transform.localScale = new Vector3(1, 1, 1);
                    Same.transform.localPosition = new Vector3(52 + 92 * (Ccount % 4), -65 - 115 * Mathf.FloorToInt(Ccount / 4f), 0);
                    Ccount += 1;
                }
            }
        }

        // Height is 100 + 115 × ceil(Ccount / 4). Five buttons give 100 + 115 × 2 = 330, and an
        // empty list gives 100.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(Ccount / 4f));

    }

    //选人
    public void SelectBT(int MemberIndexB, int MemberClassID)
    {
        //功能設置
        if (ActID_Click == "A0")
        {
            // For A0, a candidate holding "0" at field 4 part 4 is accepted at once. Any other
            // candidate also needs FormulaData.isHaveHouseMemberNow to return true for that row.
            if (Mainload.Member_now[MemberIndexB][4].Split('|')[4] == "0")
            {
                // The pick is recorded on the parent Act_MemberHZ. PanelD is then shown and this
                // panel hidden, with the parent kept active.
                transform.parent.GetComponent<Act_MemberHZ>().MemberIndexB = MemberIndexB;
                transform.parent.GetComponent<Act_MemberHZ>().MemberB_ClassID = MemberClassID;
                transform.parent.Find("PanelD").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                if (FormulaData.isHaveHouseMemberNow(MemberIndexB))
                {
                    transform.parent.GetComponent<Act_MemberHZ>().MemberIndexB = MemberIndexB;
                    transform.parent.GetComponent<Act_MemberHZ>().MemberB_ClassID = MemberClassID;
                    transform.parent.Find("PanelD").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    // On refusal, this panel stays open and a two-item entry, "1" plus a localized
                    // message, is appended to Mainload.Tip_Show.
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[7][Mainload.SetData[4]] });
                }
            }
        }

        //總部調查
        else if (ActID_Click == "A10")
        {
            // A10 mirrors A0 with the roles swapped: "1" passes directly, and other values need
            // the same FormulaData check.
            if (Mainload.Member_now[MemberIndexB][4].Split('|')[4] == "1")
            {
                transform.parent.GetComponent<Act_MemberHZ>().MemberIndexB = MemberIndexB;
                transform.parent.GetComponent<Act_MemberHZ>().MemberB_ClassID = MemberClassID;
                transform.parent.Find("PanelD").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                if (FormulaData.isHaveHouseMemberNow(MemberIndexB))
                {
                    transform.parent.GetComponent<Act_MemberHZ>().MemberIndexB = MemberIndexB;
                    transform.parent.GetComponent<Act_MemberHZ>().MemberB_ClassID = MemberClassID;
                    transform.parent.Find("PanelD").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[7][Mainload.SetData[4]] });
                }
            }
        }

        //临时行动
        //A1性格监视
        else if (ActID_Click == "A1")
        {
            // A1 to A5, A7 and A9 share one hand-off: fill the ActShowPanelA found under the
            // grandparent with both members, with ShijiaIndexA -2 and ShijiaIndexB -1 (-2 for A7
            // and A8), then close the panel group.
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            //王族
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                // In A1 only class ids 0 and 1 set ShowID. Any other id leaves ActShowPanelA with
                // whatever ShowID it held before.
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 127;
            }
            //去
            else if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 1)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 128;
            }
            // Every field is assigned before the panel is activated.
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            // SendMessage uses the default RequireReceiver option, so Unity logs an error if
            // nothing on the grandparent defines CloseMemberPanel.
            transform.parent.parent.SendMessage("CloseMemberPanel");
            // PanelA is reactivated before this panel and its parent are hidden. When the parent
            // is shown again, it opens on PanelA rather than on this list.
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        
        //A2性格改良
        else if (ActID_Click == "A2")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            //王族
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 136;
            }
            //倡
            else
            {
                // Unlike A1, this else covers every class id other than 0.
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 137;
            }
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }

        //A3性格培育
        else if (ActID_Click == "A3")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            //王族
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 140;
            }
            //倡
            else
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 141;
            }
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }

        //A4人格强化
        else if (ActID_Click == "A4")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            //王族
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 144;
            }
            //倡
            else
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 145;
            }
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        
        //A5人格破坏
        else if (ActID_Click == "A5")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            //王族
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 149;
            }
            //倡
            else
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 125;
            }
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }

        //未指定继承人，压倒
        else if (ActID_Click == "A7")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
            // ShijiaIndexB -2 matches the ShijiaIndex -2 given to the A7 and A8 buttons, whose
            // indexes point into Member_King_qu.
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            //王族
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 147;
            }
            //倡
            else
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 126;
            }
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }

        //未指定继承者，施行
        else if (ActID_Click == "A8")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            //王族
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 109;
            }
            //倡
            else
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 110;
            }

            // A8 leaves ActShowPanelA filled but inactive, and no CloseMemberPanel message is
            // sent. PanelE is shown instead, and the parent stays active.
            transform.parent.Find("PanelE").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }

        //赠与特殊物品
        else if (ActID_Click == "A9")
        {
            // A9 sends the picked index with whatever class id the caller passed. Buttons from
            // both source tables reach this same branch.
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            //王族
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 111;
            }
            //倡
            else
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 112;
            }
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
    }

    //关闭界面的按钮
    void CloseBT()
    {
        // Returns to PanelA within the still-active parent. No state on the parent or on Mainload
        // is changed here.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
