/*
 * Confirmation dialog for the member at Mainload.MemberIndex_click. Start wires both buttons and
 * sets labels from AllText.Text_UIA, with Mainload.SetData[4] as the column. Confirming calls
 * FormulaData.Member_now_Out, redraws the sibling PanelA, and hides PerMemberNowPanel and this
 * panel. Closing only hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZupuPanelF : MonoBehaviour
{
    void Start()
    {
        //关闭编辑
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        //确认
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }
    void InitShow()
    {
        transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[771][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    //确认
    void SureBT()
    {
        // The index is read when the button is clicked, so it must already point at the intended
        // member.
        FormulaData.Member_now_Out(Mainload.MemberIndex_click);
        // PanelA is redrawn only after Member_now_Out has run.
        transform.parent.Find("PanelA").GetComponent<ZupuPanelA>().NewShow(0);
        transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
    //关闭编辑
    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
