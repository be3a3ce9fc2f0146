/*
 * Offers actions on the member at MemberIndex_PeiOu, who is found from the Member_King_qu record
 * that the parent Act_MemberHZ points at. Each enable recomputes that index, then labels
 * SelectA1–SelectA4 and enables or disables them from column 10 of that member's Member_King
 * record. SelectA0, SelectA2, SelectA3 and SelectA4 configure the grandparent's PanelQ with a
 * ShowID and two indices and hide this panel chain. SelectA1 hands the same indices to the sibling
 * PanelJ instead, and CloseBT returns to the sibling PanelA.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZPanelG  : MonoBehaviour
{
    /// <summary>
    /// This index into Mainload.Member_King is recomputed on every enable and read by every Select
    /// handler.
    /// </summary>
    int MemberIndex_PeiOu;
    /// <summary>
    /// Listeners are added once. The title and SelectA0's label are static here, while the other
    /// four labels depend on data and are set in OnEnableShow.
    /// </summary>
    void Start ()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        transform.Find("SelectA0").GetComponent<Button>().onClick.AddListener(SelectA0);
        transform.Find("SelectA1").GetComponent<Button>().onClick.AddListener(SelectA1);
        transform.Find("SelectA2").GetComponent<Button>().onClick.AddListener(SelectA2);
        transform.Find("SelectA3").GetComponent<Button>().onClick.AddListener(SelectA3);
        transform.Find("SelectA4").GetComponent<Button>().onClick.AddListener(SelectA4);

        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1839][Mainload.SetData[4]];
        transform.Find("SelectA0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1810][Mainload.SetData[4]];
    }

    //--------------------------------Data-------------------------------------
    void OnEnableData()
    {
        // Part 9 of the '|'-split column 2 of the Member_King_qu row at the parent's MemberIndexA
        // is passed with -2 and 0 to FormulaData.Get_Memberindex. The result is used directly as a
        // Member_King index.
        MemberIndex_PeiOu = FormulaData.Get_Memberindex(-2, 0, Mainload.Member_King_qu[transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][2].Split('|')[9]);
    }

    void OnEnableShow()
    {
        // Column 10 of the member record is '|'-separated. When its first part is "4", the second
        // part is parsed as a Text_FanWang index, that text replaces "@" in each label, and all
        // four buttons are enabled.
        if (Mainload.Member_King[MemberIndex_PeiOu][10].Split('|')[0] == "4")
        {
            int fawangID = int.Parse(Mainload.Member_King[MemberIndex_PeiOu][10].Split('|')[1]);
            transform.Find("SelectA1").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1811][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[fawangID][Mainload.SetData[4]]);
            transform.Find("SelectA2").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1812][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[fawangID][Mainload.SetData[4]]);
            transform.Find("SelectA3").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1816][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[fawangID][Mainload.SetData[4]]);
            transform.Find("SelectA4").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1813][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[fawangID][Mainload.SetData[4]]);

            transform.Find("SelectA1").GetComponent<Button>().interactable = true;
            transform.Find("SelectA2").GetComponent<Button>().interactable = true;
            transform.Find("SelectA3").GetComponent<Button>().interactable = true;
            transform.Find("SelectA4").GetComponent<Button>().interactable = true;
        }
        else{
            // In any other case "@" takes the Text_UIA row 1814 text and the four buttons are
            // disabled, leaving only SelectA0 and CloseBT clickable.
            transform.Find("SelectA1").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1811][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[1814][Mainload.SetData[4]]);
            transform.Find("SelectA2").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1812][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[1814][Mainload.SetData[4]]);
            transform.Find("SelectA3").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1816][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[1814][Mainload.SetData[4]]);
            transform.Find("SelectA4").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1813][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[1814][Mainload.SetData[4]]);
            
            transform.Find("SelectA1").GetComponent<Button>().interactable = false;
            transform.Find("SelectA2").GetComponent<Button>().interactable = false;
            transform.Find("SelectA3").GetComponent<Button>().interactable = false;
            transform.Find("SelectA4").GetComponent<Button>().interactable = false;
        }
    }

    //--------------------------------Fuc-------------------------------------
    void SelectA0()
    {
        // ShowID 0 opens PanelQ without setting FanWangIndex. King_Index and KingQu_Index carry
        // the two member indices.
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 0;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = MemberIndex_PeiOu;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
        transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);

        // Both member detail panels are hidden. PanelH is hidden as well, but only when the
        // parent's ActPosi is 0.
        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);

        if (transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        // The parent and this panel are deactivated last, after PanelQ has its data and has been
        // shown.
        transform.parent.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    void SelectA1()
    {
        // Unlike the other handlers, this stays inside the parent: it passes the indices to the
        // sibling PanelJ and leaves the parent active.
        transform.parent.Find("PanelJ").GetComponent<Act_MemberHZPanelJ>().King_Index = MemberIndex_PeiOu;
        transform.parent.Find("PanelJ").GetComponent<Act_MemberHZPanelJ>().KingQu_Index = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void SelectA2()
    {
        // ShowID 2 differs from SelectA0 by also setting FanWangIndex from the second part of
        // column 10. This button is interactable only when the first part is "4", the case in
        // which OnEnableShow already parsed that value.
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 2;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = MemberIndex_PeiOu;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().FanWangIndex = int.Parse(Mainload.Member_King[MemberIndex_PeiOu][10].Split('|')[1]);
        transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);

        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);

        if (transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    void SelectA3()
    {
        // This is the same sequence as SelectA2, with ShowID 3.
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 3;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = MemberIndex_PeiOu;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().FanWangIndex = int.Parse(Mainload.Member_King[MemberIndex_PeiOu][10].Split('|')[1]);
        transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);

        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);

        if (transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    void SelectA4()
    {
        // This is the same sequence as SelectA2, with ShowID 4.
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 4;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = MemberIndex_PeiOu;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().FanWangIndex = int.Parse(Mainload.Member_King[MemberIndex_PeiOu][10].Split('|')[1]);
        transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);

        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);

        if (transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    void CloseBT()
    {
        // PanelA is shown again without touching PanelQ, and the parent stays active.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
