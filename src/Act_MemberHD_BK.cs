/*
 * Runs a five-choice dialog whose buttons map to entries 0 to 4 of AllText.AllZhengLing. Start
 * adds the listeners once and labels each button with the matching entry. Pressing a button writes
 * that index into ID_ZhengLing on the sibling PanelL's Act_MemberHD_BL, shows PanelL and hides
 * this dialog. Closing shows the sibling PanelA.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHD_BK : MonoBehaviour
{

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);
        transform.Find("SelectD").GetComponent<Button>().onClick.AddListener(SelectDBT);
        transform.Find("SelectE").GetComponent<Button>().onClick.AddListener(SelectEBT);
        InitShow();
    }
    /// <summary>
    /// 初始化显示文本
    /// </summary>
    private void InitShow()
    {
        // TipA and all five labels read the entry chosen by Mainload.SetData[4], and AllZhengLing
        // needs at least five rows for these lookups.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1496][Mainload.SetData[4]];
        // Label index and handler index must stay aligned. For example, SelectC shows
        // AllZhengLing[2] and SelectCBT writes 2, so PanelL receives the index of the text that
        // was shown.
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.AllZhengLing[0][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.AllZhengLing[1][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.AllZhengLing[2][Mainload.SetData[4]];
        transform.Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.AllZhengLing[3][Mainload.SetData[4]];
        transform.Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.AllZhengLing[4][Mainload.SetData[4]];
    }
    private void SelectABT()
    {
        // The index is written before PanelL is activated, so it is set by the time that panel
        // becomes active; the other four handlers repeat this with 1 to 4.
        transform.parent.Find("PanelL").GetComponent<Act_MemberHD_BL>().ID_ZhengLing = 0;
        transform.parent.Find("PanelL").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SelectBBT()
    {
        transform.parent.Find("PanelL").GetComponent<Act_MemberHD_BL>().ID_ZhengLing = 1;
        transform.parent.Find("PanelL").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SelectCBT()
    {
        transform.parent.Find("PanelL").GetComponent<Act_MemberHD_BL>().ID_ZhengLing = 2;
        transform.parent.Find("PanelL").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SelectDBT()
    {
        transform.parent.Find("PanelL").GetComponent<Act_MemberHD_BL>().ID_ZhengLing = 3;
        transform.parent.Find("PanelL").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SelectEBT()
    {
        transform.parent.Find("PanelL").GetComponent<Act_MemberHD_BL>().ID_ZhengLing = 4;
        transform.parent.Find("PanelL").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
