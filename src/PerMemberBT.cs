/*
 * Shows one member as a button with a small portrait, reports the member under the pointer to
 * Mainload, and on a click hands the member's row index to the panel that holds the list. Start
 * first maps ShowId to a source list (MemberClass) and parses the index from the name, then builds
 * the portrait from that class; hover and click read the same fields later, so ShowId, the name
 * and the index fields must be set before Start runs. Hovering writes one Mainload slot for the
 * button's list, and leaving clears every list's slot. Every click branch that acts clears the
 * slots too, then climbs a fixed number of parents (four in most branches) to the panel and calls
 * it with the index and, where one panel serves several lists, a small code telling which list it
 * came from.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Member button of the member lists. The name is the member's index in the list that ShowId
/// selects (for the family-tree cards it is "side|index"); ShijiaIndex is the family for the
/// Member_other lists, CityID the city for doctors, FengdiIndex and NongZIndex the farm for the
/// farm heads. ShowId picks the list, the hover info that is shown and the panel a click goes to.
/// Click targets are found at fixed parent depths, so the hierarchy must keep its shape.
/// </summary>
public class PerMemberBT : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// MemberClass is worked out from this once, in Start, but ClickBT reads ShowId on every click,
    /// so a change made after Start moves the click target and leaves the portrait and hover slot
    /// on the old list.
    /// </summary>
    public int ShowId;
    /// <summary>
    /// Family index for Member_other and Member_Other_qu rows. Some click branches pass it on;
    /// others pass -100, -1 or -2 in its place to mark a list that is not another family's.
    /// </summary>
    public int ShijiaIndex;
    /// <summary>
    /// Read only for doctor rows (MemberClass 10): it goes to the portrait as its ShijiaIndex and
    /// into the "city|member" hover string.
    /// </summary>
    public int CityID;
    /// <summary>
    /// Both farm fields go only to the portrait of MemberClass 11; no hover or click branch reads
    /// them.
    /// </summary>
    public int FengdiIndex;
    public int NongZIndex;

    /// <summary>
    /// Row in the source list, parsed once from the name in initData, so the name must be a number
    /// or "side|number".
    /// </summary>
    private int MemberIndex;
    // Source list: 0 Member_now, 1 Member_qu, 2 Member_other, 3 Member_Other_qu, 4 Member_King,
    // 5 Member_King_qu, 6 MenKe_Now, 7 Member_Hanmen, 8 HanMen_City, 9 Member_Qinglou,
    // 10 Doctor_now, 11 ZhuangTou_now.
    private int MemberClass;

    void Start()
    {
        // initData must run before initShow, because initShow builds the portrait from MemberClass.
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initData();
        initShow();
    }

    private void initData()
    {
        // Family-tree cards carry the name of their PerMemberZuPu, "side|index".
        if (name.Contains("|"))
        {
            // Only the part after the bar is kept: a card named "1|5" gets MemberIndex 5, and the
            // side is not stored here.
            MemberIndex = int.Parse(name.Split('|')[1]);
        }
        else
        {
            // A plain row is named by its bare index, so "12" gives 12.
            MemberIndex = int.Parse(name);
        }

        // ShowIds are grouped by the list their index points into. A ShowId found in none of the
        // groups, such as 3 or 127, keeps the field's default of 0 and is treated as a Member_now
        // row for the portrait and the hover.
        if (ShowId == 2 || ShowId == 4 || ShowId == 5 || ShowId == 8 || ShowId == 12 || ShowId == 15 || ShowId == 16 || ShowId == 18 || ShowId == 21
            || ShowId == 24 || ShowId == 26 || ShowId == 28 || ShowId == 29 || ShowId == 30 || ShowId == 31 || ShowId == 39 || ShowId == 40 || ShowId == 41
            || ShowId == 43 || ShowId == 44 || ShowId == 45 || ShowId == 46 || ShowId == 47 || ShowId == 48 || ShowId == 49 || ShowId == 50 || ShowId == 55
            || ShowId == 57 || ShowId == 62 || ShowId == 64 || ShowId == 65 || ShowId == 66 || ShowId == 73 || ShowId == 74 || ShowId == 76 || ShowId == 79
            || ShowId == 85 || ShowId == 86 || ShowId == 88 || ShowId == 89 || ShowId == 93 || ShowId == 101 || ShowId == 108 || ShowId == 109 || ShowId == 112
            || ShowId == 114 || ShowId == 119 || ShowId == 121 || ShowId == 123 || ShowId == 125 || ShowId == 128 || ShowId == 130 || ShowId == 135 || ShowId == 140
            || ShowId == 143 || ShowId == 145 || ShowId == 146 || ShowId == 153 || ShowId == 154 || ShowId == 157 || ShowId == 161 || ShowId == 165 || ShowId == 168
            || ShowId == 169 || ShowId == 172 || ShowId == 175 || ShowId == 176 || ShowId == 177 || ShowId == 181 || ShowId == 184 || ShowId == 188 || ShowId == 195
            || ShowId == 197 || ShowId == 199 || ShowId == 200 || ShowId == 203 || ShowId == 206)
        {
            MemberClass = 0;
        }
        else if (ShowId == 6 || ShowId == 7 || ShowId == 17 || ShowId == 22 || ShowId == 23 || ShowId == 32 || ShowId == 37 || ShowId == 38 || ShowId == 42
            || ShowId == 56 || ShowId == 63 || ShowId == 67 || ShowId == 75 || ShowId == 77 || ShowId == 80 || ShowId == 90 || ShowId == 94 || ShowId == 95
            || ShowId == 102 || ShowId == 115 || ShowId == 117 || ShowId == 122 || ShowId == 124 || ShowId == 126 || ShowId == 129 || ShowId == 148 || ShowId == 158
            || ShowId == 166 || ShowId == 170 || ShowId == 173 || ShowId == 178 || ShowId == 182 || ShowId == 189 || ShowId == 204)
        {
            MemberClass = 1;
        }
        else if (ShowId == 13 || ShowId == 14 || ShowId == 19 || ShowId == 71 || ShowId == 84 || ShowId == 87 || ShowId == 113 || ShowId == 120 || ShowId == 132
            || ShowId == 136 || ShowId == 141 || ShowId == 144 || ShowId == 147 || ShowId == 152 || ShowId == 163 || ShowId == 167 || ShowId == 186 || ShowId == 196
            || ShowId == 198 || ShowId == 201 || ShowId == 202 || ShowId == 207)
        {
            // Member_other is indexed by family first and row second, so rows of this class only
            // make sense together with ShijiaIndex.
            MemberClass = 2;
        }
        else if (ShowId == 35 || ShowId == 59 || ShowId == 61 || ShowId == 72 || ShowId == 164 || ShowId == 187)
        {
            // Spouses of other families, also read with ShijiaIndex in the portrait and the hover
            // string.
            MemberClass = 3;
        }
        else if (ShowId == 58 || ShowId == 81 || ShowId == 82 || ShowId == 110 || ShowId == 131 || ShowId == 155 || ShowId == 159 || ShowId == 162 || ShowId == 185
            || ShowId == 205)
        {
            MemberClass = 4;
        }
        else if (ShowId == 51 || ShowId == 60 || ShowId == 83 || ShowId == 104 || ShowId == 111 || ShowId == 156 || ShowId == 160)
        {
            MemberClass = 5;
        }
        else if (ShowId == 0 || ShowId == 33 || ShowId == 34 || ShowId == 36 || ShowId == 52 || ShowId == 53 || ShowId == 68 || ShowId == 69 || ShowId == 70
            || ShowId == 96 || ShowId == 97 || ShowId == 99 || ShowId == 100 || ShowId == 103 || ShowId == 106 || ShowId == 107 || ShowId == 116 || ShowId == 118
            || ShowId == 171 || ShowId == 174 || ShowId == 179 || ShowId == 180 || ShowId == 183)
        {
            // Menke rows. The war-event click sends this class as 2, the code most multi-list
            // panels below use for menke.
            MemberClass = 6;
        }
        else if (ShowId == 1 || ShowId == 9 || ShowId == 137 || ShowId == 138 || ShowId == 139 || ShowId == 142 || ShowId == 150)
        {
            MemberClass = 7;
        }
        else if (ShowId == 151)
        {
            // Only ShowId 151 lands here. Its hover slot takes the whole HanMen_City row, not the
            // index.
            MemberClass = 8;
        }
        else if (ShowId == 25 || ShowId == 27)
        {
            MemberClass = 9;
        }
        else if (ShowId == 54)
        {
            // Doctor rows are found by city and row, so CityID goes along with the index.
            MemberClass = 10;
        }
        else if (ShowId == 91)
        {
            // Farm heads get a portrait, but there is no hover branch for this class and ShowId 91
            // has no click branch, so hovering or clicking one changes nothing in Mainload.
            MemberClass = 11;
        }
    }

    private void initShow()
    {
        // The portrait is a PerLiHuiSmall named by the member index; its ShowID names the same list.
        GameObject LiHui = Instantiate((GameObject)Resources.Load("PerLiHuiSmall"));
        LiHui.name = MemberIndex.ToString();
        // The portrait's own list codes differ from MemberClass. For example, class 1 (Member_qu)
        // becomes ShowID 3 and class 5 (Member_King_qu) becomes ShowID 1.
        if (MemberClass == 0)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 0;
        }
        else if (MemberClass == 1)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 3;
        }
        else if (MemberClass == 2)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 5;
            // A Member_other row cannot be found by row alone, so the family index goes with it.
            // Class 3 does the same.
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShijiaIndex = ShijiaIndex;
        }
        else if (MemberClass == 3)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 11;
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShijiaIndex = ShijiaIndex;
        }
        else if (MemberClass == 4)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 12;
        }
        else if (MemberClass == 5)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 1;
        }
        else if (MemberClass == 6)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 4;
        }
        else if (MemberClass == 7)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 15;
        }
        else if (MemberClass == 8)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 16;
        }
        else if (MemberClass == 9)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 7;
        }
        else if (MemberClass == 10)
        {
            // Doctor_now is indexed by city first; PerLiHuiSmall reads that index from ShijiaIndex.
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 6;
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShijiaIndex = CityID;
        }
        else if (MemberClass == 11)
        {
            LiHui.transform.GetComponent<PerLiHuiSmall>().ShowID = 13;
            LiHui.transform.GetComponent<PerLiHuiSmall>().FengdiIndex = FengdiIndex;
            // A farm head is found by fief and farm, so both indices go with ShowID 13.
            LiHui.transform.GetComponent<PerLiHuiSmall>().NongZIndex = NongZIndex;
        }
        // SetParent keeps the world transform by default, so scale and position are set afterwards
        // to put the portrait at the holder's origin at unit scale. A child named "LiHui" must
        // exist.
        LiHui.transform.SetParent(transform.Find("LiHui"));
        LiHui.transform.localScale = new Vector3(1f, 1f, 1f);
        LiHui.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    //鼠标进入
    public void OnPointerEnter(PointerEventData eventData)
    {
        // The hovered member goes to the Mainload slot of its list; the panel that holds the list
        // shows the matching info panel 100 units left of the button.
        if (MemberClass == 0)
        {
            Mainload.MemberNowIndex_Enter = MemberIndex;
            Mainload.MemberNowInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 1)
        {
            Mainload.MemberQuIndex_Enter = MemberIndex;
            Mainload.MemberQuInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 2)
        {
            // Family lists store "family|row" as a string because one index alone does not find
            // the member. For example, family 2, row 7 gives "2|7".
            Mainload.MemberShijiaIndex_Enter = ShijiaIndex.ToString() + "|" + MemberIndex.ToString();
            Mainload.MemberShijiaInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 3)
        {
            Mainload.MemberShijiaQuIndex_Enter = ShijiaIndex.ToString() + "|" + MemberIndex.ToString();
            Mainload.MemberShijiaQuInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 4)
        {
            Mainload.MemberKingIndex_Enter = MemberIndex;
            Mainload.MemberKingInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 5)
        {
            Mainload.MemberKingQuIndex_Enter = MemberIndex;
            Mainload.MemberKingQuInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 6)
        {
            Mainload.MenkeIndex_Enter = MemberIndex;
            Mainload.MenkeInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 7)
        {
            Mainload.MemberHanMenIndex_Enter = MemberIndex;
            Mainload.MemberHanMenInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 8)
        {
            // The slot takes the row itself, so the info panel needs no index. That is why
            // ClearEnter resets this one to an empty list instead of -1.
            Mainload.HenMenDataCity_Enter = Mainload.HanMen_City[MemberIndex];
            Mainload.HanMenInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 9)
        {
            Mainload.MemberQingLouIndex_Enter = MemberIndex;
            Mainload.MemberQingLouInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
        else if (MemberClass == 10)
        {
            // DoctorInfoPanel reads "city|member".
            Mainload.DoctorIndex_Enter = CityID.ToString() + "|" + MemberIndex.ToString();
            Mainload.DoctorInfoPanelPosi = transform.position + new Vector3(-100f, 0f, 0f);
        }
    }

    //鼠标退出
    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving clears every list's slot, not only this button's, so a slot left set by any
        // other button is cleared as well.
        ClearEnter();
    }

    /// <summary>
    /// Integer slots go back to -1, string slots to "null" and the city commoner slot to an empty
    /// list, whatever this button's list is.
    /// </summary>
    private void ClearEnter()
    {
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";
        Mainload.MemberKingIndex_Enter = -1;
        Mainload.MemberKingQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        Mainload.MemberHanMenIndex_Enter = -1;
        Mainload.HenMenDataCity_Enter = new List<string>();
        Mainload.MemberQingLouIndex_Enter = -1;
        Mainload.DoctorIndex_Enter = "null";
    }

    /// <summary>
    /// Clearing before the call means the info panel no longer asks for this member once the pick
    /// has been handed on.
    /// </summary>
    void ClickBT()
    {
        // Lists made only to show who is meant (1, 7, 14, 15, 25, 43, 58, 60, 61, 69, 71, 72, 91,
        // 96, 110, 111) have no branch: a click on them does nothing.
        if (ShowId == 0)
        {
            //门客 选择
            ClearEnter();
            // Two panels hold this menke list at the same depth. TryGetComponent checks for the
            // county panel first, and any other holder is taken as EventGInfoPanelF. Both get 2
            // for menke, as their Member_now lists send 0 and their Member_qu lists 1.
            if (transform.parent.parent.parent.parent.TryGetComponent(out CityXianNoShouPanelL panelL))
            {
                panelL.SelectMember(2, MemberIndex);
            }
            else
            {
                transform.parent.parent.parent.parent.GetComponent<EventGInfoPanelF>().SelectMember(2, MemberIndex);
            }
        }
        else if (ShowId == 2)
        {
            //私塾 添加学生
            ClearEnter();
            // The component is looked up four parents above the button. If the list is nested at
            // another depth, GetComponent finds nothing and the call throws.
            transform.parent.parent.parent.parent.GetComponent<H_SiShu_PanelC>().AddStudentsBT(MemberIndex);
        }
        else if (ShowId == 4)
        {
            //私塾 移除学生，只在选学生界面开着时
            if (transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.activeSelf)
            {
                // While PanelC is hidden nothing runs, not even ClearEnter, so the hover slot this
                // button set stays until the pointer leaves.
                ClearEnter();
                transform.parent.parent.parent.parent.parent.Find("PanelC").GetComponent<H_SiShu_PanelC>().RemoveStudentsBT(MemberIndex);
            }
        }
        else if (ShowId == 5 || ShowId == 6)
        {
            //住宅 搬家
            ClearEnter();
            // Here 0 means Member_now (ShowId 5) and 1 means Member_qu (ShowId 6).
            transform.parent.parent.parent.parent.GetComponent<H_ZhuZhai_PanelB>().SelectBT(ShowId == 5 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 8 || ShowId == 23)
        {
            //族谱 查看成员
            ClearEnter();
            // The family tree nests its cards deeper, so ZupuPanelA is seven parents up. ShowId 8
            // (Member_now) passes 0 and 23 (Member_qu) passes 1, while ShowId 103 reaches the same
            // method from four parents up with 2 for menke.
            transform.parent.parent.parent.parent.parent.parent.parent.GetComponent<ZupuPanelA>().SelectBT(ShowId == 8 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 9 || ShowId == 87)
        {
            ClearEnter();
            // ShowId 9 is a Member_Hanmen row and passes -100 in place of a family. ShowId 87 is a
            // Member_other row and passes its ShijiaIndex.
            transform.parent.parent.parent.parent.GetComponent<Event_11_PanelB>().SelectMemberOther(ShowId == 9 ? -100 : ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 30)
        {
            ClearEnter();
            // A Member_now pick on the same panel goes to a separate method that takes only the
            // index.
            transform.parent.parent.parent.parent.GetComponent<Event_11_PanelB>().SelectMemberNow(MemberIndex);
        }
        else if (ShowId == 12)
        {
            //科举 添加
            ClearEnter();
            // Adding (12) and removing (29) go to two methods of the same panel, and both lists
            // are Member_now rows.
            transform.parent.parent.parent.parent.GetComponent<Event_3_PanelA>().AddMemberBT(MemberIndex);
        }
        else if (ShowId == 29)
        {
            //科举 移除
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_3_PanelA>().RemoveMemberBT(MemberIndex);
        }
        else if (ShowId == 13 || ShowId == 59)
        {
            //势家 成员
            ClearEnter();
            // ShowId 13 is a Member_other row (0) and 59 a Member_Other_qu row (1); the family
            // index is not passed.
            transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelA>().SelectBT(ShowId == 13 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 16 || ShowId == 17 || ShowId == 35)
        {
            ClearEnter();
            // The list code is the second argument here: 16 (Member_now) gives 0, and both 17
            // (Member_qu) and 35 (Member_Other_qu) give 1.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQuB>().SelectBT(MemberIndex, ShowId == 16 ? 0 : 1);
        }
        else if (ShowId == 18)
        {
            //县 任命
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<XianDataPanelF>().SelectMemberNow(MemberIndex);
        }
        else if (ShowId == 19 || ShowId == 138)
        {
            ClearEnter();
            // ShowId 19 is a Member_other row sent with its family. ShowId 138 is a Member_Hanmen
            // row, marked -100.
            transform.parent.parent.parent.parent.GetComponent<XianDataPanelF>().SelectMemberOther(ShowId == 19 ? ShijiaIndex : -100, MemberIndex);
        }
        else if (ShowId == 21 || ShowId == 22)
        {
            //茶馆
            ClearEnter();
            // ShowId 21 (Member_now) gives 0 and 22 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<ShopPanelCD>().SelectMember(ShowId == 21 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 24)
        {
            ClearEnter();
            // Only a Member_now list reaches EventGInfoPanelC from this button, always with code
            // 0.
            transform.parent.parent.parent.parent.GetComponent<EventGInfoPanelC>().SelectMember(0, MemberIndex);
        }
        else if (ShowId == 26)
        {
            //青楼 选择成员
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<ShopPanelEF>().SelectMember(MemberIndex);
        }
        else if (ShowId == 27)
        {
            //青楼 选择女子
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<ShopPanelFG>().SelectMember(MemberIndex);
        }
        else if (ShowId == 28 || ShowId == 37)
        {
            //成员事件
            ClearEnter();
            // ShowId 28 (Member_now) gives 0 and 37 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<MemberEventPanelB>().SelectMember(ShowId == 28 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 31 || ShowId == 51)
        {
            ClearEnter();
            // The index comes first. ShowId 31 (Member_now) gives 0 and 51 (Member_King_qu) gives
            // 1.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelB>().SelectBT(MemberIndex, ShowId == 31 ? 0 : 1);
        }
        else if (ShowId == 32)
        {
            // Member_qu in two lists: the royal activity list and the county quest list.
            ClearEnter();
            // This Member_qu list serves two panels at the same depth. The county panel is tried
            // first and gets 1; Act_MemberHZPanelB gets the same code 1 its Member_King_qu list
            // uses.
            if (transform.parent.parent.parent.parent.TryGetComponent(out CityXianNoShouPanelL panelL))
            {
                panelL.SelectMember(1, MemberIndex);
            }
            else
            {
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelB>().SelectBT(MemberIndex, 1);
            }
        }
        else if (ShowId == 50)
        {
            ClearEnter();
            // The county panel's Member_now list always sends 0.
            transform.parent.parent.parent.parent.GetComponent<CityXianNoShouPanelL>().SelectMember(0, MemberIndex);
        }
        else if (ShowId == 33)
        {
            //私塾 添加先生
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<H_SiShu_PanelB>().AddTeacherBT(MemberIndex);
        }
        else if (ShowId == 34)
        {
            //私塾 移除先生，只在选先生界面开着时
            if (transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.activeSelf)
            {
                // As with the students, a teacher is removed only while the sibling PanelB is
                // shown; otherwise the click does nothing.
                ClearEnter();
                transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<H_SiShu_PanelB>().RemoveTeacherBT(MemberIndex);
            }
        }
        else if (ShowId == 36)
        {
            //族谱 选门客为师
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelD>().SelectBT(MemberIndex);
        }
        else if (ShowId == 38 || ShowId == 39)
        {
            ClearEnter();
            // ShowId 39 (Member_now) gives 0 and 38 (Member_qu) gives 1; ShowId 0 sends 2 to the
            // same method for menke.
            transform.parent.parent.parent.parent.GetComponent<EventGInfoPanelF>().SelectMember(ShowId == 39 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 40 || ShowId == 42 || ShowId == 68)
        {
            //商队 选择成员
            ClearEnter();
            // ShowId 40 (Member_now) gives 0, 42 (Member_qu) gives 1 and 68 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<TradePanelC>().SelectMember(ShowId == 40 ? 0 : (ShowId == 42 ? 1 : 2), MemberIndex);
        }
        else if (ShowId == 41 || ShowId == 95)
        {
            ClearEnter();
            // ShowId 41 (Member_now) gives 0 and 95 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<MemberHanMenPanelA>().SelectBT(ShowId == 41 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 44)
        {
            //族长
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<JiazuDataPanelB>().SelectBT(MemberIndex);
        }
        else if (ShowId == 45)
        {
            //狩猎 添加
            ClearEnter();
            // Adding (45) and removing (46) are both Member_now lists and go to two methods of the
            // same panel.
            transform.parent.parent.parent.parent.GetComponent<F_SenPanelD>().AddBT(MemberIndex);
        }
        else if (ShowId == 46)
        {
            //狩猎 移除
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<F_SenPanelD>().RemoveBT(MemberIndex);
        }
        else if (ShowId == 47 || ShowId == 80)
        {
            ClearEnter();
            // ShowId 47 (Member_now) gives 0 and 80 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelQ>().SelectBT(ShowId == 47 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 48)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelF>().SelectBT(MemberIndex);
        }
        else if (ShowId == 49)
        {
            //迁移
            ClearEnter();
            // Only Member_now, with code 0, reaches ZupuPanelM from this button.
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelM>().SelectBT(0, MemberIndex);
        }
        else if (ShowId == 52)
        {
            //戏台 添加
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<H_XiTai_PanelC>().AddBT(MemberIndex);
        }
        else if (ShowId == 53)
        {
            //戏台 移除，只在选戏子界面开着时
            if (transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.activeSelf)
            {
                ClearEnter();
                // The player must still be on the pick screen, the sibling PanelC, for the removal
                // to run.
                transform.parent.parent.parent.parent.parent.Find("PanelC").GetComponent<H_XiTai_PanelC>().RemoveBT(MemberIndex);
            }
        }
        else if (ShowId == 54)
        {
            // The doctor row (PerDoctor) sits in the list of either doctor panel, so the pick goes
            // by name to whichever panel holds the list.
            ClearEnter();
            // This list sits six parents below its panel, deeper than most. SendMessage calls
            // SelectMemberA on every component of that object that has it, and Unity logs an error
            // if none does.
            transform.parent.parent.parent.parent.parent.parent.gameObject.SendMessage("SelectMemberA", MemberIndex);
        }
        else if (ShowId == 55 || ShowId == 56 || ShowId == 74)
        {
            // {class, index} to whichever event panel holds the list.
            ClearEnter();
            // SendMessage carries one argument, so class and index travel as a two-item list: 56
            // (Member_qu) sends {1, index}, while 55 and 74 (Member_now) send {0, index}.
            transform.parent.parent.parent.parent.gameObject.SendMessage("SelectMember", new List<int> { ShowId == 56 ? 1 : 0, MemberIndex });
        }
        else if (ShowId == 57 || ShowId == 115 || ShowId == 116)
        {
            //商会
            ClearEnter();
            // ShowId 57 (Member_now) gives 0, 115 (Member_qu) gives 1 and 116 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<CityShangHuiPanelB>().SelectBT(ShowId == 57 ? 0 : (ShowId == 115 ? 1 : 2), MemberIndex);
        }
        else if (ShowId == 62 || ShowId == 63)
        {
            ClearEnter();
            // ShowId 62 (Member_now) gives 0 and 63 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<TaskJiShiPanelB>().SelectBT(ShowId == 62 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 64)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelG>().AddMemberBT(MemberIndex);
        }
        else if (ShowId == 65)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelG>().RemoveMemberBT(MemberIndex);
        }
        else if (ShowId == 66 || ShowId == 67 || ShowId == 100)
        {
            //民居事件
            ClearEnter();
            // ShowId 66 (Member_now) gives 0, 67 (Member_qu) gives 1 and 100 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<MinJuEventPanelB>().SelectBT(ShowId == 66 ? 0 : (ShowId == 67 ? 1 : 2), MemberIndex);
        }
        else if (ShowId == 70 || ShowId == 89 || ShowId == 90)
        {
            //工作
            ClearEnter();
            // The index comes first and the codes do not follow ShowId order: 89 (Member_now)
            // gives 0, 90 (Member_qu) gives 1 and 70 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<WorkPanelA>().SelectBT(MemberIndex, ShowId == 89 ? 0 : (ShowId == 90 ? 1 : 2));
        }
        else if (ShowId == 73 || ShowId == 75 || ShowId == 76 || ShowId == 77 || ShowId == 99 || ShowId == 184)
        {
            //战争事件
            ClearEnter();
            // The list code is MemberClass itself, except that menke (6) is sent as 2. So 73, 76
            // and 184 send 0, 75 and 77 send 1, and 99 sends 2.
            transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelB>().SelectMember(new List<int> { MemberClass == 6 ? 2 : MemberClass, MemberIndex });
        }
        else if (ShowId == 79 || ShowId == 148 || ShowId == 104)
        {
            ClearEnter();
            // ShowId 79 (Member_now) gives 0; 148 (Member_qu) and 104 (Member_King_qu) both give
            // 1.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHDPanelB>().SelectBT(MemberIndex, ShowId == 79 ? 0 : 1);
        }
        else if (ShowId == 81 || ShowId == 112)
        {
            ClearEnter();
            // ShowId 81 is a Member_King row, marked -2, and 112 is a Member_now row, marked -1.
            // ShowId 113 below calls the same method with a real family index.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHDPanelH>().SelectMember(MemberIndex, ShowId == 81 ? -2 : -1);
        }
        else if (ShowId == 113)
        {
            ClearEnter();
            // This list sits one level deeper, so the panel is five parents up.
            transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberHDPanelH>().SelectMember(MemberIndex, ShijiaIndex);
        }
        else if (ShowId == 82 || ShowId == 83)
        {
            ClearEnter();
            // ShowId 82 (Member_King) gives 0 and 83 (Member_King_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHDPanelD>().ClickMember(ShowId == 82 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 84 || ShowId == 150)
        {
            ClearEnter();
            // Both 84 (Member_other) and 150 (Member_Hanmen) pass ShijiaIndex as it is set on the
            // button.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHDPanelG>().SelectBT(ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 85)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<CityXianNoShouPanelG>().SelectBT(MemberIndex);
        }
        else if (ShowId == 86)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_10_PanelE>().SelectBT(MemberIndex);
        }
        else if (ShowId == 88)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelK>().SelectBT(MemberIndex);
        }
        else if (ShowId == 93 || ShowId == 94 || ShowId == 97)
        {
            //农庄
            ClearEnter();
            // ShowId 93 (Member_now) gives 0, 94 (Member_qu) gives 1 and 97 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<F_NongZPanelE>().SelectBT(ShowId == 93 ? 0 : (ShowId == 94 ? 1 : 2), MemberIndex);
        }
        else if (ShowId == 101 || ShowId == 102)
        {
            ClearEnter();
            // ShowId 101 (Member_now) gives 0 and 102 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<Event_6_PanelB>().SelectBT(ShowId == 101 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 103)
        {
            //族谱 门客
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelA>().SelectBT(2, MemberIndex);
        }
        else if (ShowId == 106)
        {
            //民居 门客
            ClearEnter();
            // The same menke pick for H_MinJuPanelA is five parents up; for H_MinJuPanelB it is
            // four.
            transform.parent.parent.parent.parent.parent.GetComponent<H_MinJuPanelA>().SelectMenke(MemberIndex);
        }
        else if (ShowId == 107)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<H_MinJuPanelB>().SelectMenke(MemberIndex);
        }
        else if (ShowId == 108 || ShowId == 117 || ShowId == 118)
        {
            //商会 成员条目
            ClearEnter();
            // SelectMember gets no argument. The pick goes to the PerMBShangHui two parents up,
            // whatever MemberIndex is.
            transform.parent.parent.GetComponent<PerMBShangHui>().SelectMember();
        }
        else if (ShowId == 109)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<KingPanelD>().SelectMemberBT(MemberIndex);
        }
        else if (ShowId == 114)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.parent.GetComponent<Event_9_PanelE>().SelectMember(MemberIndex);
        }
        else if (ShowId == 119)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<CityDataPanelF>().SelectMemberNow(MemberIndex);
        }
        else if (ShowId == 120 || ShowId == 139)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<CityDataPanelF>().SelectMemberOther(ShowId == 120 ? ShijiaIndex : -100, MemberIndex);
        }
        else if (ShowId == 121 || ShowId == 122)
        {
            ClearEnter();
            // ShowId 121 (Member_now) gives 0 and 122 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<ShijiaPanelB>().SelectMember(ShowId == 121 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 123 || ShowId == 124)
        {
            ClearEnter();
            // The index comes first. ShowId 123 (Member_now) gives 0 and 124 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<KingPostMeetPanelE>().SelectBT(MemberIndex, ShowId == 123 ? 0 : 1);
        }
        else if (ShowId == 125 || ShowId == 126 || ShowId == 180)
        {
            ClearEnter();
            // ShowId 125 (Member_now) gives 0, 126 (Member_qu) gives 1 and 180 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelB>().SelectBT(ShowId == 125 ? 0 : (ShowId == 126 ? 1 : 2), MemberIndex);
        }
        else if (ShowId == 127 || ShowId == 128 || ShowId == 132)
        {
            ClearEnter();
            // ShowIds 127, 128 and 132 all pass ShijiaIndex with code 0. ShowId 128 is Member_now
            // and 132 is Member_other, while 127 is in no MemberClass group, so its portrait and
            // hover use Member_now.
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelN>().SelectBT(ShijiaIndex, 0, MemberIndex);
        }
        else if (ShowId == 129)
        {
            ClearEnter();
            // A Member_qu row (129) passes family -1 and code 1.
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelN>().SelectBT(-1, 1, MemberIndex);
        }
        else if (ShowId == 131)
        {
            ClearEnter();
            // A Member_King row (131) passes family -2 and code 0.
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelN>().SelectBT(-2, 0, MemberIndex);
        }
        else if (ShowId == 130)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<MinJuEventPanelF>().SelectBT(MemberIndex);
        }
        else if (ShowId == 135)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelU>().SelectMemberNow(MemberIndex);
        }
        else if (ShowId == 136 || ShowId == 137)
        {
            ClearEnter();
            // ShowId 136 is a Member_other row with its family; 137 is a Member_Hanmen row, marked
            // -100.
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelU>().SelectMemberOther(ShowId == 136 ? ShijiaIndex : -100, MemberIndex);
        }
        else if (ShowId == 140)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelE>().SelectMemberNow(MemberIndex);
        }
        else if (ShowId == 141 || ShowId == 142)
        {
            ClearEnter();
            // ShowId 141 is a Member_other row with its family; 142 is a Member_Hanmen row, marked
            // -100.
            transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelE>().SelectMemberOther(ShowId == 141 ? ShijiaIndex : -100, MemberIndex);
        }
        else if (ShowId == 143)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelC>().SelectMemberNow(MemberIndex);
        }
        else if (ShowId == 144)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelC>().SelectMemberOther(ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 145)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_3_PanelC>().ChangeSelectMemberBT(MemberIndex);
        }
        else if (ShowId == 146 || ShowId == 147)
        {
            ClearEnter();
            // ShowId 146 (Member_now) is marked -1; 147 (Member_other) passes its family.
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelW>().SelectMemberBT(ShowId == 146 ? -1 : ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 151 || ShowId == 152)
        {
            //衙门 寒门与族人
            ClearEnter();
            // ShowId 151 (HanMen_City) is marked -100; 152 (Member_other) passes its family.
            transform.parent.parent.parent.parent.GetComponent<YaMenPanelE>().SelectBT(ShowId == 151 ? -100 : ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 153)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelJK>().SelectBT(MemberIndex);
        }
        else if (ShowId == 154)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_2_PanelC>().SelectBT(MemberIndex);
        }
        else if (ShowId == 155 || ShowId == 156)
        {
            //皇室 成员
            ClearEnter();
            // ShowId 155 (Member_King) gives 0 and 156 (Member_King_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<KingMemberPanelH>().SelectABT(ShowId == 155 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 157 || ShowId == 158)
        {
            //皇室 拜访者
            ClearEnter();
            // ShowId 157 (Member_now) gives 0 and 158 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<KingMemberPanelH>().SelectBaiFang(ShowId == 157 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 159 || ShowId == 160)
        {
            //皇室族谱
            ClearEnter();
            // Like the clan tree, the royal tree keeps its cards seven parents below the panel.
            // ShowId 159 (Member_King) gives 0 and 160 (Member_King_qu) gives 1.
            transform.parent.parent.parent.parent.parent.parent.parent.GetComponent<KingMemberPanelH>().SelectBBT(ShowId == 159 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 161)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<H_SiShu_PanelD>().SelectMemberBT(MemberIndex);
        }
        else if (ShowId == 162)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<KingMemberPanelL>().SelectBT(MemberIndex);
        }
        else if (ShowId == 163 || ShowId == 164)
        {
            ClearEnter();
            // ShowId 163 (Member_other) gives 0 and 164 (Member_Other_qu) gives 1, both with the
            // family. ShowIds 165 and 166 below reach the same method with -1 in place of a
            // family.
            transform.parent.parent.parent.parent.GetComponent<Act_Member_HD_BG>().SelectBT(ShijiaIndex, ShowId == 163 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 165 || ShowId == 166)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Act_Member_HD_BG>().SelectBT(-1, ShowId == 165 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 167)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZ_BC>().SelectBT(MemberIndex);
        }
        else if (ShowId == 168)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelJ>().SelectMemberBT(MemberIndex);
        }
        else if (ShowId == 169 || ShowId == 170 || ShowId == 171)
        {
            ClearEnter();
            // ShowId 169 (Member_now) gives 0, 170 (Member_qu) gives 1 and 171 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelK>().SelectMember(ShowId == 169 ? 0 : (ShowId == 170 ? 1 : 2), MemberIndex);
        }
        else if (ShowId == 172 || ShowId == 173 || ShowId == 174)
        {
            ClearEnter();
            // ShowId 172 (Member_now) gives 0, 173 (Member_qu) gives 1 and 174 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelK>().SelectMember(ShowId == 172 ? 0 : (ShowId == 173 ? 1 : 2), MemberIndex);
        }
        else if (ShowId == 175)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelN>().SelectMember(MemberIndex);
        }
        else if (ShowId == 176)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelQ>().SelectMemberBT(MemberIndex);
        }
        else if (ShowId == 177 || ShowId == 178 || ShowId == 179)
        {
            ClearEnter();
            // ShowId 177 (Member_now) gives 0, 178 (Member_qu) gives 1 and 179 (menke) gives 2.
            transform.parent.parent.parent.parent.GetComponent<F_NongZOtherPanelE>().SelectMember(ShowId == 177 ? 0 : (ShowId == 178 ? 1 : 2), MemberIndex);
        }
        else if (ShowId == 181)
        {
            //军营 选择将领，传成员ID
            ClearEnter();
            // The camp gets column 0 of the member's row, not the row index. The first argument
            // tells which list the value comes from: 0 Member_now, 1 Member_qu, 2 MenKe_Now.
            transform.parent.parent.parent.parent.GetComponent<F_JunYingPanelF>().SelectMember(0, Mainload.Member_now[MemberIndex][0]);
        }
        else if (ShowId == 182)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<F_JunYingPanelF>().SelectMember(1, Mainload.Member_qu[MemberIndex][0]);
        }
        else if (ShowId == 183)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<F_JunYingPanelF>().SelectMember(2, Mainload.MenKe_Now[MemberIndex][0]);
        }
        else if (ShowId == 185)
        {
            //藩王
            ClearEnter();
            // WangGPanelA is only two parents up, unlike the four of most lists.
            transform.parent.parent.GetComponent<WangGPanelA>().FanWangBT(MemberIndex);
        }
        else if (ShowId == 186 || ShowId == 187)
        {
            ClearEnter();
            // ShowId 186 (Member_other) gives 0 and 187 (Member_Other_qu) gives 1; the family is
            // not passed.
            transform.parent.parent.parent.parent.GetComponent<WangGPanelE>().SelectMemberBT(ShowId == 186 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 188 || ShowId == 189)
        {
            ClearEnter();
            // ShowId 188 (Member_now) gives 0 and 189 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<WangGPaneG>().SelectMember(ShowId == 188 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 195)
        {
            //求娶 自家成员
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHDQiuCiHun>().MemberNowSelect(MemberIndex);
        }
        else if (ShowId == 196)
        {
            ClearEnter();
            // Other families' members go to a second method of the same panel, together with the
            // family index.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHDQiuCiHun>().MemberOtherSelect(ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 197 || ShowId == 198)
        {
            ClearEnter();
            // ShowId 197 (Member_now) is marked -1 in place of a family; 198 (Member_other) passes
            // its family.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHD_BCiHun>().MemberSelect(ShowId == 197 ? -1 : ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 199)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelX>().SelectMember(MemberIndex);
        }
        else if (ShowId == 200 || ShowId == 201)
        {
            ClearEnter();
            // ShowId 200 (Member_now) is marked -1; 201 (Member_other) passes its family.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZ_BK>().SelectBT(ShowId == 200 ? -1 : ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 202)
        {
            ClearEnter();
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelShuoMei>().SelectBT(ShijiaIndex, MemberIndex);
        }
        else if (ShowId == 203 || ShowId == 204)
        {
            ClearEnter();
            // ShowId 203 (Member_now) gives 0 and 204 (Member_qu) gives 1.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelJ>().SelectBT(ShowId == 203 ? 0 : 1, MemberIndex);
        }
        else if (ShowId == 205)
        {
            // The royal list of both heir panels (PanelM, PanelN): the pick goes by name.
            ClearEnter();
            // This is a Member_King row, and the index is sent alone with no list code.
            transform.parent.parent.parent.parent.gameObject.SendMessage("SelectBT", MemberIndex);
        }
        else if (ShowId == 206 || ShowId == 207)
        {
            ClearEnter();
            // ShowId 206 (Member_now) is marked -1; 207 (Member_other) passes its family.
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelL>().MemberSelect(ShowId == 206 ? -1 : ShijiaIndex, MemberIndex);
        }
    }
}
