using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main page of the farm screen for NongZ_now[FengdiIndex_click][DiXingIndex_click]: the split of
/// the farm households into planting, breeding and crafts (column 24, "planting|breeding|crafts").
/// The split is changed in PanelL, which calls NongHuShow afterwards; the worker button opens the
/// worker list (PanelE); the other buttons open the screen's dialogs: the rename PanelK, the
/// demolish question PanelJ, the upgrade of all UpBuildPanel, the households' shares PanelM and the
/// fertilizing PanelN.
/// </summary>
public class F_NongZPanelA : MonoBehaviour
{
    void Start()
    {
        transform.Find("NongHuBT").GetComponent<Button>().onClick.AddListener(NongHuBT);
        transform.Find("WorkBT").GetComponent<Button>().onClick.AddListener(WorkBT);
        transform.Find("NameBT").GetComponent<Button>().onClick.AddListener(NameBT);
        transform.Find("DelBuildBT").GetComponent<Button>().onClick.AddListener(DelBuildBT);
        transform.Find("UpBuildBT").GetComponent<Button>().onClick.AddListener(delegate { OpenPanel("UpBuildPanel"); });
        transform.Find("NongHuBiliBT").GetComponent<Button>().onClick.AddListener(NongHuBiliBT);
        transform.Find("ShiFeiBT").GetComponent<Button>().onClick.AddListener(ShiFeiBT);
    }

    void OnEnable()
    {
        NongHuShow();
    }

    public void NongHuShow()
    {
        string[] NongHu = Mainload.NongZ_now[Mainload.FengdiIndex_click][Mainload.DiXingIndex_click][24].Split('|');
        transform.Find("ZhongZhi").GetComponent<Text>().text = AllText.Text_UIA[206][Mainload.SetData[4]].Replace("@", NongHu[0]);
        transform.Find("YangZhi").GetComponent<Text>().text = AllText.Text_UIA[207][Mainload.SetData[4]].Replace("@", NongHu[1]);
        transform.Find("ShouGong").GetComponent<Text>().text = AllText.Text_UIA[208][Mainload.SetData[4]].Replace("@", NongHu[2]);
    }

    void NongHuBT()
    {
        transform.parent.Find("PanelL").gameObject.SetActive(true);
    }

    void WorkBT()
    {
        transform.parent.Find("PanelE").gameObject.SetActive(true);
    }

    void NameBT()
    {
        transform.parent.Find("PanelK").gameObject.SetActive(true);
    }

    /// <summary>
    /// The farm-wide demolish asks first: PanelJ's SureBT opens DelBuildPanel.
    /// </summary>
    void DelBuildBT()
    {
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
    }

    void NongHuBiliBT()
    {
        transform.parent.Find("PanelM").gameObject.SetActive(true);
    }

    /// <summary>
    /// PanelN's SelectA hides this page itself as it opens ShiFeiAllPanel.
    /// </summary>
    void ShiFeiBT()
    {
        transform.parent.Find("PanelN").gameObject.SetActive(true);
    }

    /// <summary>
    /// The upgrade of all brings this page back when it ends.
    /// </summary>
    void OpenPanel(string PanelName)
    {
        transform.parent.Find(PanelName).gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
