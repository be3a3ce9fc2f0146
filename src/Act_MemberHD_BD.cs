/*
 * Runs a two-choice dialog among sibling panels: Start wires the close and select buttons and
 * fills the labels once. Either choice writes SexID on the KingMemberPanelK of the grandparent's
 * PanelK, shows PanelK, and hides the PerMemberKing panels and this dialog. It also hides PanelH,
 * but only when the parent's Act_MemberHD_B has ActPosi 0. Closing shows the sibling PanelA.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHD_BD : MonoBehaviour
{

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        InitShow();
    }
    /// <summary>
    /// 初始化显示文本
    /// </summary>
    private void InitShow()
    {
        // Mainload.SetData[4] selects the entry within each Text_UIA row, so all three labels
        // follow one setting.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1498][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1522][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1523][Mainload.SetData[4]];
    }
    private void SelectABT()
    {
        // SexID is set before PanelK is activated, so it is already in place once that panel
        // becomes active; SelectBBT differs only by writing "1".
        transform.parent.parent.Find("PanelK").GetComponent<KingMemberPanelK>().SexID = "0";
        transform.parent.parent.Find("PanelK").gameObject.SetActive(true);
        // Any other ActPosi leaves PanelH as it is.
        if (transform.parent.GetComponent<Act_MemberHD_B>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void SelectBBT()
    {
        transform.parent.parent.Find("PanelK").GetComponent<KingMemberPanelK>().SexID = "1";
        transform.parent.parent.Find("PanelK").gameObject.SetActive(true);
        if (transform.parent.GetComponent<Act_MemberHD_B>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
