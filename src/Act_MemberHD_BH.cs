/*
 * Runs a two-choice dialog in which every path hides this dialog. Choice A resets FanWangID on the
 * sibling PanelB's Act_MemberHD_BB to -1 and opens that panel. Choice B opens the sibling PanelJ,
 * and close returns to PanelA.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHD_BH : MonoBehaviour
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
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1495][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1651][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1652][Mainload.SetData[4]];
    }
    private void SelectABT()
    {
        // FanWangID is reset before PanelB is shown, so that panel opens with -1 rather than
        // whatever value the field held before.
        transform.parent.Find("PanelB").GetComponent<Act_MemberHD_BB>().FanWangID = -1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SelectBBT()
    {
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
