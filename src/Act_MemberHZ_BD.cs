/*
 * Builds a scrollable list of buttons for the entries of Mainload.WangGData_now whose first field
 * is "null" and whose Mainload.CityData_now entry at the same index has "-1" as the first '|' part
 * of its first field. Each button is named by its index and carries MemberKingIndex. The list is
 * rebuilt on every enable, and CloseBT returns to PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Act_MemberHZ_BD : MonoBehaviour
{
    public int MemberKingIndex;
    //预制类
    private GameObject PerWangGKongA;

    //脚本类
    void Awake()
    {
        PerWangGKongA = Resources.Load("PerWangGKong") as GameObject;
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        InitShow();
    }

    void OnEnable() //UI覆盖显示方式
    {
        OnEnableShow();
    }

    //初始化显示
    private void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1631][Mainload.SetData[4]];
    }

    //覆顶界面显示
    private void OnEnableShow()
    {
        int j;
        //清空列表
        for (int i = 0; i < transform.Find("AllFanWang").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllFanWang").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        j = 0;
        for (int i = 0; i < Mainload.WangGData_now.Count; i++)
        {
            if(Mainload.WangGData_now[i][0] == "null" )//去掉无主州王国，在有主州必然无主
            {
                // CityData_now is read with the same index i as WangGData_now, so the two lists
                // must stay aligned and CityData_now must be at least as long.
                if (Mainload.CityData_now[i][0][0].Split('|')[0] == "-1")//去掉孤城
                {
                    GameObject PerWangGObj = Instantiate(PerWangGKongA) as GameObject;
                    PerWangGObj.name = i.ToString();
                    PerWangGObj.transform.GetComponent<PerWangGKong>().MemberKingIndex = MemberKingIndex;
                    PerWangGObj.transform.SetParent(transform.Find("AllFanWang").Find("Viewport").Find("Content"));
                    PerWangGObj.transform.localScale = new Vector3(1, 1, 1);
                    // Rows fall 55 units apart from -30, and the content height is 50 plus 55 per
                    // button, e.g. four buttons give 270.
                    PerWangGObj.transform.localPosition = new Vector3(0, -30 - 55 * j, 0);
                    j += 1;
                }
            }
        }
        //刷新滚动条
        transform.Find("AllFanWang").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 55 * j);
    }

    //功能函数
    //关闭按钮
    private void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
