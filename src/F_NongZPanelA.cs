using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main page of the farm screen for NongZ_now[FengdiIndex_click][DiXingIndex_click]: the split of
/// the farm households into planting, breeding and crafts (column 24, "planting|breeding|crafts").
/// The split is changed in PanelL, which calls NongHuShow afterwards; the worker button opens the
/// worker list (PanelE).
/// </summary>
public class F_NongZPanelA : MonoBehaviour
{
    void Start()
    {
        transform.Find("NongHuBT").GetComponent<Button>().onClick.AddListener(NongHuBT);
        transform.Find("WorkBT").GetComponent<Button>().onClick.AddListener(WorkBT);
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
}
