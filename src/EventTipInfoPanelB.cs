/*
 * Lets the player choose quantities of owned props for the clicked event tip, then deducts them
 * from inventory and passes them on. OnEnableData copies eligible rows of Mainload.Prop_have into
 * PropCanSelect as [id, count] pairs, keeping only rows whose Mainload.AllPropdata type field
 * matches a fixed set. AddPropBT and RemovePropBT shift counts between PropCanSelect and
 * PropSelected and keep PropNum equal to the selected total. PropShow rebuilds both grids after
 * every change. Shared inventory is untouched until SureBT, so CloseBT simply discards the
 * selection and the next activation rebuilds it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;

public class EventTipInfoPanelB : MonoBehaviour
{
    /// <summary>
    /// Pairs of [prop id, count] still available. Counts start at the owned amounts and drop as
    /// units are selected.
    /// </summary>
    private List<List<int>> PropCanSelect;
    /// <summary>
    /// Pairs of [prop id, count] chosen so far. An id appears at most once, because AddPropBT
    /// merges into an existing pair and RemovePropBT never appends here.
    /// </summary>
    private List<List<int>> PropSelected;
    /// <summary>
    /// Running total of all counts in PropSelected, shown in TipB.
    /// </summary>
    private int PropNum;
    /// <summary>
    /// Listeners are wired once here. OnEnable runs on every activation, so per-open state is reset
    /// there instead.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        InitShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void InitShow()
    {
        // Each text table row is indexed by Mainload.SetData[4] to pick the displayed string.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[512][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // Every activation starts with an empty selection, so earlier unconfirmed choices are
        // dropped.
        PropNum = 0;
        PropCanSelect = new List<List<int>>();
        PropSelected = new List<List<int>>();
        for (int a = 0; a < Mainload.Prop_have.Count; a++)
        {
            // Only props whose AllPropdata type field is one of the listed values are offered.
            // Prop_have stores id and count as strings, so both are parsed.
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "4"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "6"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "7"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "8"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "12"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "14"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "15"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "16"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "17"
                || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[a][0])][1] == "19")
            {
                this.PropCanSelect.Add(new List<int>
                {
                    int.Parse(Mainload.Prop_have[a][0]),
                    int.Parse(Mainload.Prop_have[a][1])
                });
            }
        }
    }
    private void OnEnableShow()
    {
        this.PropShow();
    }
    private void PropShow()
    {
        // The "@" placeholder in the text is replaced by the current selected total.
        this.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[513][Mainload.SetData[4]].Replace("@", this.PropNum.ToString());
        // Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
        // and every old entry gets removed.
        for (int i = 0; i < this.transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(this.transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < this.transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(this.transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Grids hold five props per row, at 70 units per row plus 50 of padding. For example, 7
        // entries need ceil(7/5)=2 rows, giving a height of 190.
        this.transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(this.PropCanSelect.Count / 5f));
        this.transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(this.PropSelected.Count / 5f));
        for (int i = 0; i < this.PropCanSelect.Count; i++)
        {
            GameObject NewProp = (GameObject)Instantiate(Resources.Load("AllProp/" + this.PropCanSelect[i][0].ToString()));
            NewProp.name = this.PropCanSelect[i][0].ToString();
            // ShowId is 50 here and 51 in the selected grid. That is the only difference between
            // the two builds.
            NewProp.transform.GetComponent<PerProp>().ShowId = 50;
            NewProp.transform.GetComponent<PerProp>().PriceInit = "1";
            NewProp.transform.Find("Num").GetComponent<Text>().text = this.PropCanSelect[i][1].ToString();
            NewProp.transform.SetParent(this.transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            NewProp.transform.localScale = new Vector3(1f, 1f, 1f);
            // Column i%5 steps by 72 from x=45, and row i/5 steps down by 70 from y=-40. For
            // example, index 6 lands at (117, -110).
            NewProp.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0f);
        }
        for (int i = 0; i < this.PropSelected.Count; i++)
        {
            GameObject NewProp = (GameObject)Instantiate(Resources.Load("AllProp/" + this.PropSelected[i][0].ToString()));
            NewProp.name = this.PropSelected[i][0].ToString();
            NewProp.transform.GetComponent<PerProp>().ShowId = 51;
            NewProp.transform.GetComponent<PerProp>().PriceInit = "1";
            NewProp.transform.Find("Num").GetComponent<Text>().text = this.PropSelected[i][1].ToString();
            NewProp.transform.SetParent(this.transform.Find("AllSelected").Find("Viewport").Find("Content"));
            NewProp.transform.localScale = new Vector3(1f, 1f, 1f);
            NewProp.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0f);
        }
    }
    /// <summary>
    /// Moves up to Mainload.SelectNumPerAct[7] units of PropID from the available list to the
    /// selected list, then redraws. It also hides the sibling PanelC.
    /// </summary>
    public void AddPropBT(int PropID)
    {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        // moveAmount starts as the per-click step and ends as the amount actually moved.
        int moveAmount = Mainload.SelectNumPerAct[7];
        for (int i = 0; i < this.PropCanSelect.Count; i++)
        {
            if (PropID == this.PropCanSelect[i][0])
            {
                this.PropCanSelect[i][1] = this.PropCanSelect[i][1] - moveAmount;
                if (this.PropCanSelect[i][1] > 0)
                {
                    // Some units remain available, so the full step moves and the entry stays.
                    break;
                }
                // The remainder here is zero or negative, so adding it caps moveAmount at what was held.
                // Holding 3 with a step of 5 leaves -2, moveAmount becomes 3, and the entry is removed.
                moveAmount = moveAmount + this.PropCanSelect[i][1];
                this.PropCanSelect.RemoveAt(i);
                break;
            }
        }
        // If the id is already selected, the amount is merged into its pair. Otherwise a new pair
        // is appended.
        bool isAlreadySelected = false;
        for (int a = 0; a < this.PropSelected.Count; a++)
        {
            if (PropID == this.PropSelected[a][0])
            {
                this.PropSelected[a][1] = this.PropSelected[a][1] + moveAmount;
                isAlreadySelected = true;
                break;
            }
        }
        if (!isAlreadySelected)
        {
            this.PropSelected.Add(new List<int>
            {
                PropID,
                moveAmount
            });
        }
        // Keeps PropNum equal to the sum of the selected counts.
        this.PropNum += moveAmount;
        this.PropShow();
    }
    /// <summary>
    /// Mirror of AddPropBT. It returns up to one step of PropID to the available list, capped at
    /// the amount that was selected.
    /// </summary>
    public void RemovePropBT(int PropID)
    {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        int returnAmount = Mainload.SelectNumPerAct[7];
        for (int i = 0; i < this.PropSelected.Count; i++)
        {
            if (PropID == this.PropSelected[i][0])
            {
                this.PropSelected[i][1] = this.PropSelected[i][1] - returnAmount;
                if (this.PropSelected[i][1] > 0)
                {
                    break;
                }
                // Same cap as in AddPropBT: a remainder of -2 from a step of 5 returns only 3, and
                // the selected entry is removed.
                returnAmount += this.PropSelected[i][1];
                this.PropSelected.RemoveAt(i);
                break;
            }
        }
        bool isAlreadyListed = false;
        for (int a = 0; a < this.PropCanSelect.Count; a++)
        {
            if (PropID == this.PropCanSelect[a][0])
            {
                this.PropCanSelect[a][1] = this.PropCanSelect[a][1] + returnAmount;
                isAlreadyListed = true;
                break;
            }
        }
        if (!isAlreadyListed)
        {
            this.PropCanSelect.Add(new List<int>
            {
                PropID,
                returnAmount
            });
        }
        this.PropNum -= returnAmount;
        this.PropShow();
    }
    /// <summary>
    /// Commits the selection. It subtracts each selected count from Mainload.Prop_have, deleting
    /// rows that reach zero or below. It then resolves the two members named in the clicked tip and
    /// passes everything to FormulaData.GetRelax_SongLi.
    /// </summary>
    void SureBT()
    {
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        for (int a = 0; a < this.PropSelected.Count; a++)
        {
            for (int b = 0; b < Mainload.Prop_have.Count; b++)
            {
                // Prop_have stores ids as strings, so the int id is converted before comparing.
                // Only the first matching row is changed.
                if (this.PropSelected[a][0].ToString() == Mainload.Prop_have[b][0])
                {
                    Mainload.Prop_have[b][1] = (int.Parse(Mainload.Prop_have[b][1]) - this.PropSelected[a][1]).ToString();
                    if (int.Parse(Mainload.Prop_have[b][1]) > 0)
                    {
                        break;
                    }
                    Mainload.Prop_have.RemoveAt(b);
                    break;
                }
            }
        }
        //统计数据出来
        int TipType = int.Parse(Mainload.EventTipData_Click[1].Split('|')[0].Split('@')[0]);
        // EventTipData_Click[1] is split on '|' into groups, and each group is split on '@' into
        // fields. Field 0 of group 0 gives TipType, field 3 of group 0 gives the first member id,
        // and field 1 of group 1 gives the second.
        string MemberTiYuanNoID = Mainload.EventTipData_Click[1].Split('|')[0].Split('@')[3];
        string MemberHeZuoQuTiaoNoID = Mainload.EventTipData_Click[1].Split('|')[1].Split('@')[1];
        // Both indices stay -1 when no id matches, or when TipType is negative but not -2.
        int MemberShijiaIndex_King_1 = -1, MemberShijiaIndex_King_2 = -1;
        // TipType -2 searches Member_King and Member_King_qu. A non-negative TipType searches the
        // Member_other and Member_Other_qu lists at that index.
        if (TipType == -2)
        {
            for (int a = 0; a < Mainload.Member_King.Count; a++)
            {
                if (MemberTiYuanNoID == Mainload.Member_King[a][0])
                {
                    MemberShijiaIndex_King_1 = a;
                    break;
                }
            }
            for (int a = 0; a < Mainload.Member_King_qu.Count; a++)
            {
                if (MemberHeZuoQuTiaoNoID == Mainload.Member_King_qu[a][0])
                {
                    MemberShijiaIndex_King_2 = a;
                    break;
                }
            }
        }
        else if (TipType >= 0)
        {
            for (int a = 0; a < Mainload.Member_other[TipType].Count; a++)
            {
                if (MemberTiYuanNoID == Mainload.Member_other[TipType][a][0])
                {
                    MemberShijiaIndex_King_1 = a;
                    break;
                }
            }
            for (int a = 0; a < Mainload.Member_Other_qu[TipType].Count; a++)
            {
                if (MemberHeZuoQuTiaoNoID == Mainload.Member_Other_qu[TipType][a][0])
                {
                    MemberShijiaIndex_King_2 = a;
                    break;
                }
            }
        }
        FormulaData.GetRelax_SongLi(this.PropSelected, TipType, MemberShijiaIndex_King_1, MemberShijiaIndex_King_2);
        // Setting isEventTipRemove lets EventTipPanel delete the tip whose data matches
        // Mainload.EventTipData_Click on its next update.
        Mainload.isEventTipInfoPanelOpen = false;
        Mainload.isEventTipRemove = true;
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Closes without touching inventory. The selection is discarded because OnEnable rebuilds it.
    /// </summary>
    void CloseBT()
    {
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
    void SelectNumBT()
    {
        // Opens the sibling PanelC. Every other action in this panel closes it again.
        this.transform.parent.Find("PanelC").gameObject.SetActive(true);
    }
}
