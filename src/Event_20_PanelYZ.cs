/*
 * Drives a panel where the player picks an action for one event member from a two-option dropdown,
 * moves held props of certain categories between a can-select list and a selected list, and pays a
 * fixed coin cost to proceed. Each time it is enabled, OnEnableData finds the member named in
 * Mainload.Event_now and rebuilds both prop lists from Mainload.Prop_have, then OnEnableShow
 * resets the dropdown and redraws. AddPropBT and RemovePropBT shift counts between the two lists
 * by the amount in Mainload.SelectNumPerAct[5] and rebuild the icon grids. SureBT hands the member
 * index, action, selected list and cost to the sibling PanelShuoMei and hides this panel, while
 * GoRoomBT and CloseBT return to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
public class Event_20_PanelYZ : MonoBehaviour
{
    /// <summary>
    /// Index into Mainload.Member_now; it is negative when OnEnableData finds no matching member,
    /// and UpdateShow then skips its member check.
    /// </summary>
    private int MemberIndex_now;//成员列表中的序号
    /// <summary>
    /// Dropdown index: 0 is the first option, 1 the second, whose text depends on the member's
    /// flag.
    /// </summary>
    private int ActID;//行为类型
    /// <summary>
    /// Each entry is {prop id, count}; entries are removed once their count reaches zero or below.
    /// </summary>
    private List<List<int>> Prop_CanSelect;//可供选择的道具总数
    private List<List<int>> Prop_Selected;//选择的道具总数
    /// <summary>
    /// Shown on SureBT by initShow and compared with FormulaData.GetCoinsNum in SureBT; it is
    /// passed on, not deducted here.
    /// </summary>
    private int CostCoins = 5000;
    void Awake()
    {
    }
    /// <summary>
    /// Unity runs this once, after the first OnEnable, so buttons are wired and static texts set a
    /// single time, while data is rebuilt on every enable.
    /// </summary>
    void Start()
    {
        //按键
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        transform.Find("GoRoomBT").GetComponent<Button>().onClick.AddListener(GoRoomBT);
        //显示
        initShow();
    }
    /// <summary>
    /// Order matters: data must be rebuilt before OnEnableShow draws from Prop_CanSelect and
    /// Prop_Selected.
    /// </summary>
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void initShow()
    {
        // Each label takes its string from AllText.Text_UIA at the column given by
        // Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1787][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[626][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[627][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1788][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1237][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Coins").Find("Num").GetComponent<Text>().text = CostCoins.ToString();
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
        transform.Find("GoRoomBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1798][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        ActID = 0;
        //成员列表中寻找
        MemberIndex_now= FormulaData.Get_Memberindex(-1, 0, Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]);
        if (MemberIndex_now >= 0)
        {
            // Options are rebuilt from scratch only when a member was found; otherwise the
            // dropdown keeps whatever options it held.
            transform.Find("ActClass").GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();
            Dropdown.OptionData newOption1 = new Dropdown.OptionData();
            newOption1.text = AllText.Text_UIA[1007][Mainload.SetData[4]];
            transform.Find("ActClass").GetComponent<Dropdown>().options.Add(newOption1);
            // The second option's text depends on whether the fifth '|' field of the member's
            // column 4 equals "1".
            if (Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "1")
            {
                Dropdown.OptionData newOption2 = new Dropdown.OptionData();
                newOption2.text = AllText.Text_UIA[1015][Mainload.SetData[4]];
                transform.Find("ActClass").GetComponent<Dropdown>().options.Add(newOption2);
            }
            else
            {
                Dropdown.OptionData newOption2 = new Dropdown.OptionData();
                newOption2.text = AllText.Text_UIA[1016][Mainload.SetData[4]];
                transform.Find("ActClass").GetComponent<Dropdown>().options.Add(newOption2);
            }
        }
        Prop_CanSelect = new List<List<int>>();
        Prop_Selected = new List<List<int>>();
        // Only props whose category, column 1 of their AllPropdata row, is one of the ten listed
        // values are offered, and the selected list always starts empty.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "4" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "6" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "7" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "8" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "12" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "14" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "15" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "16" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "17" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "19")
            {
                Prop_CanSelect.Add(new List<int> { int.Parse(Mainload.Prop_have[i][0]) , int.Parse(Mainload.Prop_have[i][1]) });
            }
        }
    }
    private void OnEnableShow()
    {
        // Stepping to 10 first, which the Dropdown clamps to its last option, makes the next call
        // a real change, so the caption redraws for the rebuilt options even when ActID equals the
        // old value.
        transform.Find("ActClass").GetComponent<Dropdown>().SetValueWithoutNotify(10);
        transform.Find("ActClass").GetComponent<Dropdown>().SetValueWithoutNotify(ActID);
        transform.Find("SelectNumSetPanel").gameObject.SetActive(false);
        updatePropShow();
        UpdateShow();
    }
    private void updatePropShow()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed while the loop
        // runs and every old icon is removed.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Height fits rows of five, 70 units per row plus 50; 7 props give 50+70*ceil(1.4)=190.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(Prop_CanSelect.Count / 5f));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(Prop_Selected.Count / 5f));
        for (int i = 0; i < Prop_CanSelect.Count; i++)
        {
            GameObject newProp = Instantiate((GameObject)Resources.Load("AllProp/" + Prop_CanSelect[i][0].ToString()));
            newProp.name = Prop_CanSelect[i][0].ToString();
            // Distinct ShowId values mark icons from the two grids: 059 here, 060 for the selected
            // grid.
            newProp.transform.GetComponent<PerProp>().ShowId = 059;
            newProp.transform.GetComponent<PerProp>().PriceInit = "1";
            newProp.transform.Find("Num").GetComponent<Text>().text = Prop_CanSelect[i][1].ToString();
            newProp.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            newProp.transform.localScale= new Vector3 (1, 1, 1);
            // Slot is column i%5, row i/5; i=6 lands at x=45+72*1=117, y=-40-70*1=-110. Integer
            // division already floors, so FloorToInt changes nothing.
            newProp.transform.localPosition = new Vector3(45+72 * (i % 5), -40-70*Mathf.FloorToInt(i/5), 0);
        }
        for (int i = 0; i < Prop_Selected.Count; i++)
        {
            GameObject newProp = Instantiate((GameObject)Resources.Load("AllProp/" + Prop_Selected[i][0].ToString()));
            newProp.name = Prop_Selected[i][0].ToString();
            newProp.transform.GetComponent<PerProp>().ShowId = 060;
            newProp.transform.GetComponent<PerProp>().PriceInit = "1";
            newProp.transform.Find("Num").GetComponent<Text>().text = Prop_Selected[i][1].ToString();
            newProp.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            newProp.transform.localScale = new Vector3(1, 1, 1);
            newProp.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5), 0);
        }
    }
    /// <summary>
    /// Moves up to SelectNumPerAct[5] of propID from the can-select list to the selected list;
    /// index 5 matches the ActID that SelectNumBT gives the count panel.
    /// </summary>
    public void AddPropBT(int propID)
    {
        transform.Find("SelectNumSetPanel").gameObject.SetActive(false);
        int moveAmount = Mainload.SelectNumPerAct[5];
        // Removing inside the loop does not skip entries because the loop breaks right after.
        for (int i = 0;i< Prop_CanSelect.Count; i++)
        {
            if (propID == Prop_CanSelect[i][0])
            {
                Prop_CanSelect[i][1]-=moveAmount;
                if (Prop_CanSelect[i][1] <= 0)
                {
                    // The remainder is zero or negative here, so moveAmount shrinks to what was really
                    // left. Holding 3 and asking for 5 gives 3-5=-2 and moveAmount=5-2=3, and only 3 move
                    // to the selected list.
                    moveAmount += Prop_CanSelect[i][1];
                    Prop_CanSelect.RemoveAt(i);
                }
                break;
            }
        }
        // Merging into an existing entry keeps each prop id once in Prop_Selected.
        bool haveHad = false;
        for (int i = 0; i < Prop_Selected.Count; i++)
        {
            if (propID == Prop_Selected[i][0])
            {
                haveHad = true;
                Prop_Selected[i][1]+=moveAmount;
                break;
            }
        }
        if (!haveHad)
        {
            Prop_Selected.Add(new List<int>() { propID , moveAmount });
        }
        updatePropShow();
    }
    /// <summary>
    /// Mirror of AddPropBT with the same clamp: holding 2 selected and returning 5 gives 2-5=-3,
    /// returnAmount=5-3=2, and the entry is dropped.
    /// </summary>
    public void RemovePropBT(int propID)
    {
        transform.Find("SelectNumSetPanel").gameObject.SetActive(false);
        int returnAmount = Mainload.SelectNumPerAct[5];
        for (int i = 0; i < Prop_Selected.Count; i++)
        {
            if (propID == Prop_Selected[i][0])
            {
                Prop_Selected[i][1] -= returnAmount;
                if (Prop_Selected[i][1] <= 0)
                {
                    returnAmount += Prop_Selected[i][1];
                    Prop_Selected.RemoveAt(i);
                }
                break;
            }
        }
        bool haveHad = false;
        for (int i = 0; i < Prop_CanSelect.Count; i++)
        {
            if (propID == Prop_CanSelect[i][0])
            {
                haveHad = true;
                Prop_CanSelect[i][1] += returnAmount;
                break;
            }
        }
        if (!haveHad)
        {
            Prop_CanSelect.Add(new List<int>() { propID, returnAmount });
        }
        updatePropShow();
    }
    /// <summary>
    /// Reads the dropdown's current index into ActID and refreshes GoRoomBT's state.
    /// </summary>
    public void ChangeActClass()
    {
        ActID = transform.Find("ActClass").GetComponent<Dropdown>().value;
        UpdateShow();
    }
    private void UpdateShow()
    {
        bool canDress = true;
        // The house check applies only when option 0 is picked with member flag "1", or option 1
        // with flag "0"; every other case counts as allowed.
        if (MemberIndex_now >= 0 && ((ActID == 0 && Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "1")||(ActID == 1 && Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "0")))
        {
            canDress = FormulaData.isHaveHouseMemberNow(MemberIndex_now);
        }
        // GoRoomBT is clickable only when the house check fails.
        if (canDress)
        {
            transform.Find("GoRoomBT").GetComponent<Button>().interactable = false;
        }
        else
        {
            transform.Find("GoRoomBT").GetComponent<Button>().interactable = true;
        }
    }
    private void SelectNumBT()
    {
        // The count panel is given ActID 5, the same slot AddPropBT and RemovePropBT read from
        // SelectNumPerAct.
        transform.Find("SelectNumSetPanel").GetComponent<PropSelectNumSet>().ActID = 5;
        //选择数量面板状态
        transform.Find("SelectNumSetPanel").gameObject.SetActive(true);
    }
    private void SureBT()
    {
        bool canDress = true;
        // Repeats UpdateShow's house check so the press is judged on the current ActID.
        if ((ActID == 0 && Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "1") || (ActID == 1 && Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "0"))
        {
            canDress = FormulaData.isHaveHouseMemberNow(MemberIndex_now);
        }
        if (canDress)
        {
            // Coins are only compared here; Cost_Num carries the amount on to PanelShuoMei.
            if (FormulaData.GetCoinsNum() >= CostCoins)
            {
                transform.parent.Find("PanelShuoMei").GetComponent<Event_20_PanelShuoMei>().MemberIndex_now = MemberIndex_now;
                transform.parent.Find("PanelShuoMei").GetComponent<Event_20_PanelShuoMei>().ActID = ActID;
                // The list reference itself is handed over; OnEnableData allocates fresh lists on
                // the next enable, so later edits in this panel do not touch it.
                transform.parent.Find("PanelShuoMei").GetComponent<Event_20_PanelShuoMei>().Prop_Selected = Prop_Selected;
                transform.parent.Find("PanelShuoMei").GetComponent<Event_20_PanelShuoMei>().Cost_Num = CostCoins;
                transform.parent.Find("PanelShuoMei").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                // Not enough coins queues tip 8, while a failed house check queues tip 7 instead;
                // the panel stays open in both cases.
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[7][Mainload.SetData[4]] });
        }
    }
    private void GoRoomBT()
    {
        // The ID is added once; a repeat press leaves NeedTuoMei_MemberIDNow unchanged.
        if (!Mainload.NeedTuoMei_MemberIDNow.Contains(Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]))
        {
            Mainload.NeedTuoMei_MemberIDNow.Add(Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]);
        }
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
    private void CloseBT()
    {
        // Same exit as GoRoomBT, without marking the member.
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
