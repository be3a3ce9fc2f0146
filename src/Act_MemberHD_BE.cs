/*
 * Runs a two-choice dialog with a close button, and Start fills its labels once. Choice A shows
 * PanelM on the grandparent and hides the PerMemberKing panels, plus PanelH when the parent's
 * Act_MemberHD_B has ActPosi 0. Choice B only swaps to the sibling PanelF. Closing returns to the
 * sibling PanelA.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHD_BE : MonoBehaviour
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
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1499][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1524][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1525][Mainload.SetData[4]];
    }
    private void SelectABT()
    {
        transform.parent.parent.Find("PanelM").gameObject.SetActive(true);
        // With any other ActPosi value, PanelH keeps its current visibility.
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
        // Unlike choice A, this leaves the grandparent's panels, including PanelH, as they are.
        transform.parent.Find("PanelF").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
