/*
 * Drives the first page of a war-event dialog for the record
 * Mainload.WarEvent_Now[Mainload.WarEventIndex_Click]. It turns the record's fields into localized
 * names and a summary text. It then picks one of three button groups (ShowA, ShowB, ShowC) from
 * the side code in index 0. The buttons switch sibling panels under the same parent: PanelB gets a
 * ShowID before it is re-enabled, and PanelC gets a troop count. The public Act_ methods hand the
 * event and a member to PanelD, or apply an enlistment directly. Every opening rebuilds the cached
 * strings, then pops the panel in with a scale tween.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WarEventInfoPanelA : MonoBehaviour
{
    /// <summary>
    /// Cached pieces of the summary text, filled by OnEnableData and consumed by the placeholder
    /// replacement in OnEnableShow. They keep their last values between openings.
    /// </summary>
    string OurJun_Name = "";
    string Enemy_Name = "";
    string PosiName = "";
    string OurJun_Num = "";
    string Enemy_Num = "";

    string OurJun_ShiQi = "";
    string Enemy_ShiQi = "";



    private void Start()
    {
        // Listeners are added once in Start. ShowB and ShowC reuse SelectBB and SelectBC for their
        // SelectB and SelectC buttons, so both groups open the same PanelB pages.
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        this.transform.Find("ShowA").Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectAA);
        this.transform.Find("ShowA").Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectAB);
        this.transform.Find("ShowA").Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectAC);
        this.transform.Find("ShowB").Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBB);
        this.transform.Find("ShowB").Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectBC);
        this.transform.Find("ShowB").Find("SelectD").GetComponent<Button>().onClick.AddListener(SelectBD);

        this.transform.Find("ShowC").Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBB);
        this.transform.Find("ShowC").Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectBC);

        this.transform.Find("ZhanBuBT").GetComponent<Button>().onClick.AddListener(ZhanBuBT);
        // Unity runs OnEnable before Start on the first activation, so the record text is built
        // before these labels are set. initShow only writes the title and the ZhanBu button label,
        // which do not depend on the record.
        initShow();
    }
    private void OnEnable()
    {
        // The panel starts at zero scale and tweens to 1 over 0.3 seconds with an OutBack ease.
        // Data and text are refreshed before the tween starts, so the panel grows with current
        // content.
        this.transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        this.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);

    }
    void initShow()
    {
        // Mainload.SetData[4] picks the column of every AllText table used in this class.
        this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[577][Mainload.SetData[4]];

        this.transform.Find("ZhanBuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1618][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        // Record layout read here: [0] our side code, [3] place as "city|scene", [4]/[5] our count
        // and ShiQi, [6] enemy as "type|index", [7]/[8] enemy count and ShiQi. Counts and ShiQi
        // are shown as the raw strings.
        OurJun_Num = Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][4];
        OurJun_ShiQi = Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][5];
        Enemy_Num = Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][7];
        Enemy_ShiQi = Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][8];
        // Codes -1, -2 and -3 must match exactly, while -4 only needs to be the part before '@',
        // as in "-4@x". Any other code is parsed as an int and passed to
        // FormulaData.GetShijiaName, and the result fills the '@' in text 99.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-1")
        {
            OurJun_Name = AllText.Text_UIA[98][Mainload.SetData[4]];
        }
        else if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-2")
        {
            OurJun_Name = AllText.Text_UIA[68][Mainload.SetData[4]];
        }
        else if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-3")
        {
            OurJun_Name = AllText.Text_UIA[1635][Mainload.SetData[4]];
        }
        else if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0].Split('@')[0] == "-4")
        {
            OurJun_Name = AllText.Text_UIA[1668][Mainload.SetData[4]];
        }
        else
        {
            OurJun_Name = AllText.Text_UIA[99][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0])));
        }
        // Enemy type 0 inserts the Text_PanJun entry at the index after '|' into text 100; for
        // example, "0|3" uses entry 3. Type 1 uses text 1634. Any other type leaves Enemy_Name as
        // it was on the previous opening.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][6].Split('|')[0] == "0")
        {
            Enemy_Name = AllText.Text_UIA[100][Mainload.SetData[4]].Replace("@", AllText.Text_PanJun[int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][6].Split('|')[1])][Mainload.SetData[4]]);
        }
        else
        {
            if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][6].Split('|')[0] == "1")
            {
                Enemy_Name = AllText.Text_UIA[1634][Mainload.SetData[4]];
            }
        }

        // A scene index of -1 gives the city name alone. Otherwise the city text is split at '~':
        // the part before is the city name, and the part after is a '|' list indexed by the scene.
        // For example, "4|1" with city text "N~a|b" gives "Nb".
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split('|')[1] != "-1")
        {
            PosiName = AllText.Text_UIA[101][Mainload.SetData[4]].Replace("@", AllText.Text_City[int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split('|')[0])][Mainload.SetData[4]].Split('~')[0] + AllText.Text_City[int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split('|')[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split('|')[1])]);

        }
        else
        {
            PosiName = AllText.Text_UIA[101][Mainload.SetData[4]].Replace("@", AllText.Text_City[int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split('|')[0])][Mainload.SetData[4]].Split('~')[0]);

        }

    }
    void OnEnableShow()
    {
        // Pads the record with one "0" when it has fewer than 14 entries, so a 13-entry record
        // gains index 13. The padding is added to the Mainload record itself. A "0" at index 13
        // enables the ZhanBu button; any other value disables it.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click].Count<14)
        {
            Mainload.WarEvent_Now[Mainload.WarEventIndex_Click].Add("0");
        }
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][13]=="0")
        {
            this.transform.Find("ZhanBuBT").GetComponent<Button>().interactable = true;

        }
        else
        {
            this.transform.Find("ZhanBuBT").GetComponent<Button>().interactable = false;

        }
        // Field [2] chooses between template 578 (for "0") and 579 (anything else). Both use the
        // same seven placeholders: @ our name, $ place, ^ enemy name, ~ and * our count and ShiQi,
        // # and % enemy count and ShiQi.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][2] == "0")
        {
            this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[578][Mainload.SetData[4]].Replace("@", OurJun_Name).Replace("$", PosiName).Replace("^", Enemy_Name).Replace("~", OurJun_Num).Replace("*", OurJun_ShiQi).Replace("#", Enemy_Num).Replace("%", Enemy_ShiQi);

        }
        else
        {
            this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[579][Mainload.SetData[4]].Replace("@", OurJun_Name).Replace("$", PosiName).Replace("^", Enemy_Name).Replace("~", OurJun_Num).Replace("*", OurJun_ShiQi).Replace("#", Enemy_Num).Replace("%", Enemy_ShiQi);
        }

        // The side code picks the button group. -1 shows ShowA with three buttons whose second
        // label depends on [2]. -2 and -3 show ShowB with label 584 on SelectD. A -4@ code shows
        // ShowC with two buttons. Every other code shows ShowB with label 585 on SelectD.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-1")
        {
            this.transform.Find("ShowA").gameObject.SetActive(true);
            this.transform.Find("ShowB").gameObject.SetActive(false);
            this.transform.Find("ShowC").gameObject.SetActive(false);
            if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][2] == "0")
            {
                this.transform.Find("ShowA").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[580][Mainload.SetData[4]];
                this.transform.Find("ShowA").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[581][Mainload.SetData[4]];
            }
            else
            {
                this.transform.Find("ShowA").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[580][Mainload.SetData[4]];
                this.transform.Find("ShowA").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[582][Mainload.SetData[4]];
            }
            this.transform.Find("ShowA").Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[583][Mainload.SetData[4]];


        }
        else if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-2" || Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-3")
        {
            this.transform.Find("ShowA").gameObject.SetActive(false);
            this.transform.Find("ShowB").gameObject.SetActive(true);
            this.transform.Find("ShowC").gameObject.SetActive(false);
            this.transform.Find("ShowB").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[580][Mainload.SetData[4]];
            this.transform.Find("ShowB").Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[583][Mainload.SetData[4]];
            this.transform.Find("ShowB").Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[584][Mainload.SetData[4]];

        }
        else if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0].Split('@')[0] == "-4")
        {
            this.transform.Find("ShowA").gameObject.SetActive(false);
            this.transform.Find("ShowB").gameObject.SetActive(false);
            this.transform.Find("ShowC").gameObject.SetActive(true);
            this.transform.Find("ShowC").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[580][Mainload.SetData[4]];
            this.transform.Find("ShowC").Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[583][Mainload.SetData[4]];

        }
        else
        {
            this.transform.Find("ShowA").gameObject.SetActive(false);
            this.transform.Find("ShowB").gameObject.SetActive(true);
            this.transform.Find("ShowC").gameObject.SetActive(false);
            this.transform.Find("ShowB").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[580][Mainload.SetData[4]];
            this.transform.Find("ShowB").Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[583][Mainload.SetData[4]];
            this.transform.Find("ShowB").Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[585][Mainload.SetData[4]];

        }

    }




    void SelectAA()
    {



        // Each Select handler turns PanelC and PanelB off, sets PanelB.ShowID, then turns PanelB
        // on. The off step makes Unity call PanelB's OnEnable again after the new ShowID is set,
        // even when PanelB was already showing.
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").GetComponent<WarEventInfoPanelB>().ShowID = 2;
        this.transform.parent.Find("PanelB").gameObject.SetActive(true);


    }
    void SelectAB()
    {

        // When [2] is "0", this button opens PanelC instead of PanelB. It passes our troop count
        // from [4], parsed as an int, so a non-numeric value there throws.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][2] == "0")
        {
            ///被攻击后重整
            this.transform.parent.Find("PanelC").gameObject.SetActive(false);
            this.transform.parent.Find("PanelB").gameObject.SetActive(false);
            this.transform.parent.Find("PanelC").GetComponent<WarEventInfoPanelC>().AllJunNum_Back = int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][4]);

            this.transform.parent.Find("PanelC").gameObject.SetActive(true);


        }
        else
        {

            this.transform.parent.Find("PanelC").gameObject.SetActive(false);
            this.transform.parent.Find("PanelB").gameObject.SetActive(false);
            // Otherwise the button opens PanelB page 1, the same page SelectBD opens for side
            // codes other than -2 and -3.
            this.transform.parent.Find("PanelB").GetComponent<WarEventInfoPanelB>().ShowID = 1;
            this.transform.parent.Find("PanelB").gameObject.SetActive(true);
        }

    }
    void SelectBB()
    {


        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        // SelectBB opens the same page 2 as SelectAA, and SelectBC and SelectAC both open page 3.
        this.transform.parent.Find("PanelB").GetComponent<WarEventInfoPanelB>().ShowID = 2;
        this.transform.parent.Find("PanelB").gameObject.SetActive(true);

    }

    void SelectBC()
    {
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").GetComponent<WarEventInfoPanelB>().ShowID = 3;
        this.transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    void SelectAC()
    {
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").GetComponent<WarEventInfoPanelB>().ShowID = 3;
        this.transform.parent.Find("PanelB").gameObject.SetActive(true);

    }

    void SelectBD()
    {

        // SelectD leads to PanelB page 0 for side codes -2 and -3, and to page 1 for all others.
        // This matches the 584 and 585 labels set in OnEnableShow.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-2" || Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-3")
        {
            this.transform.parent.Find("PanelC").gameObject.SetActive(false);
            this.transform.parent.Find("PanelB").gameObject.SetActive(false);
            this.transform.parent.Find("PanelB").GetComponent<WarEventInfoPanelB>().ShowID = 0;
            this.transform.parent.Find("PanelB").gameObject.SetActive(true);
        }
        else
        {
            this.transform.parent.Find("PanelC").gameObject.SetActive(false);
            this.transform.parent.Find("PanelB").gameObject.SetActive(false);
            this.transform.parent.Find("PanelB").GetComponent<WarEventInfoPanelB>().ShowID = 1;
            this.transform.parent.Find("PanelB").gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// 参军
    /// </summary>
    public void Act_CongJun(int MemberIndex)
    {
        // Applies the member state change first, then records the story, the member's entry in
        // [11], a tip, and a task counter increment. PosiName here is a local that shadows the
        // field and holds only the place, without the text-101 wrapper.
        FormulaData.MemberDataChangeForState(10, 1, -1, 0, MemberIndex);
        int citych= int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split('|')[0]);
        int sceneh = int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split('|')[1]);
        string PosiName = AllText.Text_City[citych][Mainload.SetData[4]].Split('~')[0];
        if (sceneh!=-1)
        {
             PosiName = PosiName+ AllText.Text_City[citych][Mainload.SetData[4]].Split('~')[1].Split('|')[sceneh];
        }
        FormulaData.AddMemberStory(0, -1, MemberIndex, "92", PosiName, "null");
        // "null" marks an empty list, and member ids from Member_now[...][0] are joined with '|'.
        // For example, "null" becomes "7", then "7" becomes "7|9". Adding the same member twice
        // lists it twice.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][11]=="null")
        {
            Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][11] = Mainload.Member_now[MemberIndex][0];
        }
        else
        {
            Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][11] = Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][11] + "|"+ Mainload.Member_now[MemberIndex][0];
        }


        // The tip shows the part of Member_now[MemberIndex][4] before '|'.
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[188][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberIndex][4].Split('|')[0]) });
        // Member field [12] is read as '|' segments made of '@' parts. Only when the first part of
        // the first segment is "2" is its fourth part parsed and passed to ChangeMemberSHEndGX.
        if (Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[0]=="2")
        {
            FormulaData.ChangeMemberSHEndGX(int.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[3]), -1, 0, MemberIndex);
        }
        FormulaData.TaskOrder_AddNum(36, 1);




    }
    /// <summary>
    /// 不战
    /// </summary>
    /// <param name="MemberIndex"></param>
    public void Act_NoZhan(int MemberIndex,int ShowID)
    {
        // All PanelD fields are set before PanelD is activated, with MemberClass carrying the
        // caller's ShowID and PanelD's own ShowID fixed at 0. This panel then hides itself so
        // PanelD takes over.
        this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().WarEventIndex = Mainload.WarEventIndex_Click;
        this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().MemberIndex = MemberIndex;
        this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().MemberClass = ShowID;
        this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().ShowID = 0;
        this.transform.parent.Find("PanelD").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 义和
    /// </summary>
    public void Act_YiHe(int MemberIndex, int MemberClass)
    {
        // The PanelD page depends on the side code. Code -1 uses page 1, but only when [2] is "1";
        // otherwise nothing happens and this panel stays open. Codes -2 and -3 use page 2, and all
        // other codes, -4@ ones included, use page 3.
        if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-1")
        {
            if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][2] == "1")
            {
                //我方战败义和
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().WarEventIndex = Mainload.WarEventIndex_Click;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().MemberIndex = MemberIndex;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().MemberClass = MemberClass;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().ShowID = 1;
                this.transform.parent.Find("PanelD").gameObject.SetActive(true);
                this.gameObject.SetActive(false);

            }
        }
        else
        {
            if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-2" || Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-3")
            {
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().WarEventIndex = Mainload.WarEventIndex_Click;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().MemberIndex = MemberIndex;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().MemberClass = MemberClass;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().ShowID = 2;
                this.transform.parent.Find("PanelD").gameObject.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().WarEventIndex = Mainload.WarEventIndex_Click;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().MemberIndex = MemberIndex;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().MemberClass = MemberClass;
                this.transform.parent.Find("PanelD").GetComponent<WarEventInfoPanelD>().ShowID = 3;
                this.transform.parent.Find("PanelD").gameObject.SetActive(true);
                this.gameObject.SetActive(false);
            }
        }

    }
    /// <summary>
    /// 详细占卜
    /// </summary>
    void ZhanBuBT()
    {

        // Opens PanelB page 4. OnEnableShow makes this button interactable only when record field
        // [13] is "0".
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").GetComponent<WarEventInfoPanelB>().ShowID = 4;
        this.transform.parent.Find("PanelB").gameObject.SetActive(true);
    }
    void CloseBT()
    {
        // Closing hides PanelB and PanelC and clears isWarEventInfoPanelOpen, the same flag
        // WarEventInfoPanel.KeyAct clears. This panel's own GameObject is not deactivated here.
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        Mainload.isWarEventInfoPanelOpen = false;


    }

}
