/*
 * Dialog that acts on field 12 of the clicked member in Mainload.Member_now. Button and title text
 * are set once in Start, and the Info text is rebuilt on every enable. Confirming parses field 12
 * and passes those numbers, with the member's name segment, to FormulaData.GuanZhi_Null. It then
 * resets field 12, refreshes the sibling panels, queues a tip and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZupuPanelH : MonoBehaviour
{
    void Start()
    {
        //关闭编辑
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        //确认
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    void OnEnable()
    {
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        // This runs on each enable because the clicked member can change between openings. Only
        // the part of field 4 before the first '|' replaces "@", so "X|Y" gives "X".
        transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1190][Mainload.SetData[4]].Replace("@", Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[0]);
    }
    //确认
    void SureBT()
    {
        // For example, "a@1@2@3@4|z" gives ss[1..4] = "1","2","3","4". Fewer than five '@' parts
        // or non-numeric items make the parses below throw.
        string[] ss = Mainload.Member_now[Mainload.MemberIndex_click][12].Split('|')[0].Split('@');
        FormulaData.GuanZhi_Null(int.Parse(ss[1]), int.Parse(ss[2]), int.Parse(ss[3]), int.Parse(ss[4]), Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[0],2,Mainload.MemberIndex_click);
        // The new value keeps the same five-part '@' layout before the '|'.
        Mainload.Member_now[Mainload.MemberIndex_click][12] = "0@0@0@-1@-1|0";
        transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
        // Turning the panel off and on again makes its disable and enable handlers rerun.
        transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(true);
        transform.parent.Find("PanelA").GetComponent<ZupuPanelA>().NewShow(0);
        Mainload.Tip_Show.Add(new System.Collections.Generic.List<string> { "0", AllText.Text_TipShow[0][Mainload.SetData[4]] });
        this.gameObject.SetActive(false);
    }
    //关闭编辑
    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
