/*
 * Lets the player pick gift props from the inventory for a member of another household, then hands
 * the choice to a follow-up panel. Each time the panel is enabled it rebuilds two lists of
 * [propId, count] pairs: the inventory items whose category matches the member's liked category,
 * and an empty selection. AddBT and RemoveBT move quantities between the two lists, and every
 * change redraws both grids and refreshes the affection preview. SureBT checks that something is
 * selected and, for Show_ID 0 or 1, that the visitor has enough stamina. It then passes the
 * selection on to ActShowPanelA, or for other modes to the sibling PanelB.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberOtherOrQuC : MonoBehaviour
{
    /// <summary>
    /// Copy of the parent's Show_ID taken on enable; SureBT branches on this copy, while HaoGanShow
    /// reads the parent's value live.
    /// </summary>
    int Show_ID;
    /// <summary>
    /// Stamina of the visiting member, read on enable only for Show_ID 0 or 1; in every other mode
    /// it stays 0.
    /// </summary>
    int Tili_BaiFang;
    /// <summary>
    /// Row into AllLikeData and AllText.Text_AllLike. For Show_ID values outside 0 to 3 it is not
    /// reassigned and keeps its previous value.
    /// </summary>
    int LikeID;

    /// <summary>
    /// Inventory props still available, each entry [propId, count]; only props of the liked
    /// category are included.
    /// </summary>
    List<List<int>> PropCanSelect;
    /// <summary>
    /// Props moved into the gift, each entry [propId, count]; it starts empty on every enable.
    /// </summary>
    List<List<int>> PropSelected;

    /// <summary>
    /// In Unity, Start runs after the first OnEnable, so the listeners and static labels are set up
    /// once, after the data and grids have already been built.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);

        initShow();
        initSize();
    }

    /// <summary>
    /// Data must be loaded before showing, because OnEnableShow and PropShow read LikeID and both
    /// prop lists.
    /// </summary>
    void OnEnable()
    {
        OnEanbleData();
        OnEnableShow();
    }

    void initShow()
    {
        // Mainload.SetData[4] selects the text column in every AllText table used here.
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[754][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }

    void initSize()
    {
        // Tip font size depends on that same text column: column 0 gets 18, every other column
        // gets 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
        }
    }

    void OnEanbleData()
    {
        //所有的都要缓存这一段...
        Show_ID = transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID;
        // Show_ID 0, 2 and 3 read the member from Member_other, field 2, part 1; Show_ID 1 reads
        // Member_Other_qu, field 2, part 10, with the same two indices.
        if (
                transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 0 ||
                transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 2 ||
                transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 3
            )
        {
            LikeID = int.Parse(Mainload.Member_other[
                                                      transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA][
                                                      transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA][2].Split('|')[1]);
        }
        else if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 1)
        {
            LikeID = int.Parse(Mainload.Member_Other_qu[
                                                          transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA][
                                                          transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA][2].Split('|')[10]);
        }

        //设置选择可选的赠品.....
        PropCanSelect = new List<List<int>>();
        PropSelected = new List<List<int>>();
        // Each Prop_have row holds the prop id in column 0 and the owned count in column 1; both
        // are parsed to int.
        for (int t1 = 0; t1 < Mainload.Prop_have.Count; t1++)
        {
            // A prop qualifies when column 1 of its AllPropdata row equals column 0 of the liked
            // entry.
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[t1][0])][1] == Mainload.AllLikeData[LikeID][0])
            {
                PropCanSelect.Add(new List<int>()
                {
                    int.Parse(Mainload.Prop_have[t1][0]),int.Parse(Mainload.Prop_have[t1][1])
                });
            }
        }

        //剩余的体力值....
        Tili_BaiFang = 0;
        // Stamina is only needed by SureBT's Show_ID 0/1 path. PanelA's MemberClass_Baifang picks
        // the source: class 0 reads Member_now column 30, class 1 reads Member_qu column 20.
        if (Show_ID == 0 || Show_ID == 1)
        {
            if (transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang == 0)
            {
                Tili_BaiFang = int.Parse(Mainload.Member_now[
                                                               transform.parent.parent.Find("PanelA")
                                                               .GetComponent<ShiJiaPanelA>().MemberIndex_Baifang][30]);
            }
            else if (transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang == 1)
            {
                Tili_BaiFang = int.Parse(Mainload.Member_qu[
                                                               transform.parent.parent.Find("PanelA")
                                                               .GetComponent<ShiJiaPanelA>().MemberIndex_Baifang][20]);
            }
        }
    }
    /// <summary>
    /// All three tips substitute the liked category name for "@"; HaoGanShow may later replace
    /// TipC.
    /// </summary>
    void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text =
            AllText.Text_UIA[1021][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);

        transform.Find("TipB").GetComponent<Text>().text =
            AllText.Text_UIA[1049][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);

        transform.Find("TipC").GetComponent<Text>().text =
            AllText.Text_UIA[1050][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
 
        PropShow();
    }

    void PropShow()
    {

        // Destroy is deferred to the end of the frame, so childCount and GetChild indices stay
        // stable while this loop runs.
        for (int t1 = 0; t1 < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; t1++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(t1).gameObject);
        }
        for (int t1 = 0; t1 < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; t1++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(t1).gameObject);
        }

        // Content height fits a 5-column grid with 70-unit rows plus 50 padding; for 7 props,
        // ceil(7/5)=2 rows gives 50+140=190.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
            50 + 70 * Mathf.CeilToInt(PropCanSelect.Count / 5f));

        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
            50 + 70 * Mathf.CeilToInt(PropSelected.Count / 5f));

        for (int t1 = 0; t1 < PropCanSelect.Count; t1++)
        {
            // Each prop's prefab is loaded from Resources under AllProp/ by its numeric id, and
            // the clone is named with that id.
            GameObject TempPerProp = Instantiate(Resources.Load("AllProp/" + PropCanSelect[t1][0]) as GameObject);
            TempPerProp.name = PropCanSelect[t1][0].ToString();
            // ShowId 2 marks a cell in the available grid; the selected grid below uses 12.
            TempPerProp.transform.GetComponent<PerProp>().ShowId = 2;
            TempPerProp.transform.GetComponent<PerProp>().PriceInit = "1";

            TempPerProp.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[t1][1].ToString();

            TempPerProp.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            TempPerProp.transform.localScale = new Vector3(1, 1, 1);
            // Grid slot from the index: t1=6 gives column 1 and row 1, so x=45+72=117 and
            // y=-40-70=-110.
            TempPerProp.transform.localPosition =
                new Vector3(45 + 72 * (t1 % 5), -40 - 70 * Mathf.FloorToInt(t1 / 5f), 0);
        }

        for (int t1 = 0; t1 < PropSelected.Count; t1++)
        {
            GameObject TempPerProp = Instantiate(Resources.Load("AllProp/" + PropSelected[t1][0]) as GameObject);
            TempPerProp.name = PropSelected[t1][0].ToString();
            TempPerProp.transform.GetComponent<PerProp>().ShowId = 12;
            TempPerProp.transform.GetComponent<PerProp>().PriceInit = "1";

            TempPerProp.transform.Find("Num").GetComponent<Text>().text = PropSelected[t1][1].ToString();

            TempPerProp.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            TempPerProp.transform.localScale = new Vector3(1, 1, 1);
            TempPerProp.transform.localPosition =
                new Vector3(45 + 72 * (t1 % 5), -40 - 70 * Mathf.FloorToInt(t1 / 5f), 0);
        }
        HaoGanShow();
    }

    void HaoGanShow()
    {
        int ZuQiSuoHao = 0;
        // ZuQiSuoHao is 1 only when the parent is in Show_ID 1, the mode that reads
        // Member_Other_qu, and 0 otherwise.
        if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 1)
        {
            ZuQiSuoHao = 1;
        }

        // Estimated affection gain for the current selection; it is recomputed after every add or
        // remove because PropShow ends here.
        float HaoGanAdd = FormuAct.Tou_Qi_Suo_Hao_HaoGanYuGu(
            transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA,
            ZuQiSuoHao,
            transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA,
            PropSelected);
        // A positive estimate is appended to the base TipC text with three decimals. Otherwise
        // TipC is reset, which clears an earlier estimate.
        if (HaoGanAdd > 0)
        {
            transform.Find("TipC").GetComponent<Text>().text =
                  AllText.Text_UIA[1050][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]])
                  + AllText.Text_UIA[1445][Mainload.SetData[4]].Replace("@", HaoGanAdd.ToString("f3"));
            return;
        }

        transform.Find("TipC").GetComponent<Text>().text =
            AllText.Text_UIA[1050][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
    }

    //ADD...RemoveBT....
    public void AddBT(string PropID)
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);

        // The amount moved per click comes from Mainload.SelectNumPerAct[0], which the quantity
        // panel opened by SelectNumBT is next to.
        int TempAddNum = Mainload.SelectNumPerAct[0];

        //大于0是表示确实可以选择的....
        for (int t1 = 0; t1 < PropCanSelect.Count; t1++)
        {
            if (PropID == PropCanSelect[t1][0].ToString())
            {
                // If the stock runs out, only what was there is moved. With 3 owned and a request
                // of 5, the count becomes -2, TempAddNum becomes 5-2=3 and the entry is removed.
                PropCanSelect[t1][1] -= TempAddNum;
                if (PropCanSelect[t1][1] > 0)
                {
                    break;
                }
                //如果小于等于0则说明数量不足的..
                TempAddNum = TempAddNum + PropCanSelect[t1][1];
                PropCanSelect.RemoveAt(t1);
                break;
            }
        }

        bool IfHaveOne = false;
        // Matching ids are merged into one selected entry instead of adding a second row.
        for (int t1 = 0; t1 < PropSelected.Count; t1++)
        {
            if (PropID == PropSelected[t1][0].ToString())
            {
                IfHaveOne = true;
                PropSelected[t1][1] = PropSelected[t1][1] + TempAddNum;
                break;
            }
        }
        if (IfHaveOne == false)
        {
            PropSelected.Add(new List<int>()
            {
                int.Parse(PropID),TempAddNum
            });
        }
        PropShow();
    }

    public void RemoveBT(string PropID)
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);

        // Mirror of AddBT. With 2 selected and a request of 5, the count becomes -3, so 2 are
        // returned and the entry is dropped.
        int TempRemoveNum = Mainload.SelectNumPerAct[0];
        for (int t1 = 0; t1 < PropSelected.Count; t1++)
        {
            if (PropID == PropSelected[t1][0].ToString())
            {
                PropSelected[t1][1] -= TempRemoveNum;
                if (PropSelected[t1][1] > 0)
                {
                    break;
                }

                TempRemoveNum = TempRemoveNum + PropSelected[t1][1];
                PropSelected.RemoveAt(t1);
                break;
            }
        }

        bool IfHaveOne = false;
        // Returned items merge back into the existing available entry, or come back as a new one
        // at the end of the list.
        for (int t1 = 0; t1 < PropCanSelect.Count; t1++)
        {
            if (PropID == PropCanSelect[t1][0].ToString())
            {
                IfHaveOne = true;
                PropCanSelect[t1][1] = PropCanSelect[t1][1] + TempRemoveNum;
                break;
            }
        }
        if(IfHaveOne==false)
        {
            PropCanSelect.Add(new List<int>()
            {
                int.Parse(PropID),TempRemoveNum
            });
        }
        PropShow();
    }

    void CloseBT()
    {
        // Returns to the parent's PanelA and also hides the quantity panel so it does not stay
        // open.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    void SureBT()
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);

        // An empty selection adds tip text 1 to Mainload.Tip_Show with flag "1", and nothing else
        // happens.
        if (PropSelected.Count > 0)
        {
            //友情关系可以操作的...
            if (Show_ID == 0 || Show_ID == 1)
            {
                // The visitor's stamina must reach the current entry of TiliCost; otherwise tip
                // text 163 is queued with flag "0".
                if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
                {
                    // ActShowPanelA receives this same list object, not a copy, so later changes
                    // to one are seen by the other.
                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().PropSelected = PropSelected;

                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA =
                        transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA;

                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA =
                        transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA;

                    // Side B is the visiting member: ShijiaIndexB is set to -1, and the member
                    // index and class come from PanelA's visit selection.
                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberIndex_Baifang;

                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang;

                    // Show_ID 0 becomes ShowID 3 and Show_ID 1 becomes ShowID 4.
                    if (Show_ID == 0)
                    {
                        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 3;
                    }
                    else if (Show_ID == 1)
                    {
                        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 4;
                    }

                    // All fields are assigned before activation, so they are already set when the
                    // panel enables.
                    transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);

                    // After handing off, the grandparent's member panel and PanelA are closed. The
                    // parent's PanelA is made active again so it shows first next time, then this
                    // panel and its parent are hidden.
                    transform.parent.parent.SendMessage("CloseMemberPanel");
                    transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
                    transform.parent.Find("PanelA").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                    transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>()
                    {"0",AllText.Text_TipShow[163][Mainload.SetData[4]]
                    });
                }
            }
            else
            {
                // Show_ID 2 and 3 skip the stamina check. They only pass the selection and
                // continue in the parent's PanelB.
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().PropSelected = PropSelected;

                transform.parent.Find("PanelB").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>()
            {
                "1",AllText.Text_TipShow[1][Mainload.SetData[4]]
            });
        }
    }

    void SelectNumBT()
    {
        // ActID is set before the panel is activated, so the value is already in place when it
        // enables.
        transform.parent.Find("PanelH").GetComponent<PropSelectNumSet>().ActID = 0;
        transform.parent.Find("PanelH").gameObject.SetActive(true);
    }
}
