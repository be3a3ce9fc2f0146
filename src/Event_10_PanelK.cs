/*
 * Lists Mainload.ShiJia_Now entries as PerShijiaQiuZhu rows and returns to PanelB or PanelC when
 * closed. ShowID selects a threshold of 30 or 60, which is shown in TipA and used as a filter:
 * only entries whose field 0 is "0" and whose field 3 is at least the threshold are listed. Rows
 * for indexes passed to UseShijia are marked unusable. InitShijiaUseData must run before the panel
 * is enabled, because OnEnableShow reads ShijiaIndex_Used.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Event_10_PanelK : MonoBehaviour
{
    [HideInInspector]
    public int ShowID;
    [HideInInspector]
    public string ZhanbaoName;
    [HideInInspector]
    public string PosiEvent;
    [HideInInspector]
    public int CanJiebingMax;
    /// <summary>
    /// This stays null until InitShijiaUseData is called. Duplicate indexes are allowed and do not
    /// change the Contains check.
    /// </summary>
    private List<int> ShijiaIndex_Used;
    private int AddNum;
    GameObject PerShijiaQiuZhuA;
    private void Awake()
    {
        PerShijiaQiuZhuA = (GameObject)Resources.Load("PerShijiaQiuZhu");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }
    private void OnEnable()
    {
        OnEnableShow();
    }
    public void InitShijiaUseData()
    {
        ShijiaIndex_Used = new List<int>();
    }
    public void UseShijia(int ShijiaIndex)
    {
        ShijiaIndex_Used.Add(ShijiaIndex);
    }
    private void OnEnableShow()
    {
        int XiaoHao = 0;
        // A ShowID other than 0 or 1 leaves XiaoHao at 0, so every entry with field 0 "0" and a
        // non-negative field 3 is listed, and TipA keeps its old text.
        if(ShowID == 0)
        {
            XiaoHao = 30;
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[481][Mainload.SetData[4]].Replace("@","30");
        }
        else if(ShowID == 1)
        {
            XiaoHao = 60;
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[481][Mainload.SetData[4]].Replace("@", "60");
        }
        for (int i = 0; i < transform.Find("AllShiJia").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllShiJia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        AddNum = 0;
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            if(Mainload.ShiJia_Now[i][0] == "0" && float.Parse(Mainload.ShiJia_Now[i][3])>= XiaoHao)
            {
                GameObject A = Instantiate(PerShijiaQiuZhuA);
                // Each row is named with its index in ShiJia_Now.
                A.name = i.ToString();
                if (ShijiaIndex_Used.Contains(i))
                {
                    A.transform.GetComponent<PerShijiaQiuZhu>().isCanUse = false;
                }
                else
                {
                    A.transform.GetComponent<PerShijiaQiuZhu>().isCanUse = true;
                }
                A.transform.GetComponent<PerShijiaQiuZhu>().ShowID = ShowID;
                A.transform.GetComponent<PerShijiaQiuZhu>().ZhanbaoName = ZhanbaoName;
                A.transform.SetParent(transform.Find("AllShiJia").Find("Viewport").Find("Content"));
                A.transform.localScale = new Vector3(1f, 1f, 1f);
                // Rows are 75 units apart, and the content height is 50 + 75 per row, so two rows
                // give 200.
                A.transform.localPosition = new Vector3(0, -40 - 75 * AddNum, 0);
                AddNum++;
            }
        }
        transform.Find("AllShiJia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * AddNum);
    }
    private void CloseBT()
    {
        if(ShowID == 0)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
        }
        else if(ShowID == 1)
        {
            transform.parent.Find("PanelC").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
}
