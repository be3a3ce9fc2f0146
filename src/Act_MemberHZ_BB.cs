/*
 * Shows a scrollable list with one button per entry of Mainload.ShiJia_Now and passes the chosen
 * index on to the sibling PanelC. The list is rebuilt every time the panel is enabled, so it
 * always follows the current ShiJia_Now. SelectBT copies ShowID, SexID, MemberIndex_king and the
 * chosen index onto PanelC's Act_MemberHZ_BC, then swaps panels. CloseBT steps back to PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Act_MemberHZ_BB : MonoBehaviour
{
    public int ShowID;//0跨势家指派，1跨势家联姻
    public string SexID;
    public int MemberIndex_king;//跨势家联姻时，国主成员的序号
    //预制类
    private GameObject PerShijiaBTA;

    //脚本类
    void Awake()
    {
        // Awake runs before the first OnEnable, so the prefab is loaded before OnEnableShow
        // instantiates it.
        PerShijiaBTA = Resources.Load("PerShijiaBT") as GameObject;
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
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1533][Mainload.SetData[4]];
    }

    //覆顶界面显示
    private void OnEnableShow()
    {
        int j;
        //清空列表
        for (int i = 0; i < transform.Find("AllShijia").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during this
            // loop and every old child is reached; the old buttons stay in the hierarchy until
            // then.
            Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        j = 0;
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            GameObject MemberObj = Instantiate(PerShijiaBTA) as GameObject;
            MemberObj.name = i.ToString();
            MemberObj.transform.GetComponent<PerShijiaBT>().ShowID = 3;//0封闭BT；1开放BT；2指派传参；3联姻传参
            MemberObj.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
            MemberObj.transform.localScale = new Vector3(1, 1, 1);
            // No entry is skipped, so j always equals i; rows step 60 units down from -35, e.g.
            // the third entry (j = 2) sits at -155, and three entries give a content height of
            // 230.
            MemberObj.transform.localPosition = new Vector3(0, -35 - 60 * j, 0);
            j += 1;
        }
        //刷新滚动条
        transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 60 * j);
    }

    //单击按钮
    public void SelectBT(int ShijiaIndex)
    {
        transform.parent.Find("PanelC").GetComponent<Act_MemberHZ_BC>().ShowID = ShowID;
        transform.parent.Find("PanelC").GetComponent<Act_MemberHZ_BC>().SexID = SexID;
        transform.parent.Find("PanelC").GetComponent<Act_MemberHZ_BC>().MemberIndex_king = MemberIndex_king;
        transform.parent.Find("PanelC").GetComponent<Act_MemberHZ_BC>().ShijiaIndex = ShijiaIndex;
        // PanelC's OnEnable builds its list from these fields, and activation calls it at once, so
        // they must be set before this line.
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    //功能函数
    //关闭按钮
    private void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
