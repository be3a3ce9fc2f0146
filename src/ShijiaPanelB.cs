/*
 * Lists the members who can be sent to the clicked record. The list is split into members in the
 * record's own city and members elsewhere, and a pick is handed to `PanelA`. `OnEnableData` reads
 * the record's city ID, and then `SelectA` or `SelectB` sets the city mode and rebuilds the grid
 * through `MemberShow`. `MemberShow` checks both member lists and lays the matching members out in
 * a grid of four per row. `SelectMember` stores the chosen member's list and index on
 * `ShiJiaPanelA` and switches to that panel. The two selection buttons also write
 * `Mainload.TiliCostIndex`, which other code reads.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class ShijiaPanelB : MonoBehaviour
{
    /// <summary>
    /// True shows members in the record's city, and false shows members in other cities.
    /// </summary>
    bool is_CitySame;//选定城市还是附近城市（1是）
    /// <summary>
    /// The first '|' part of field 5 of the clicked record.
    /// </summary>
    string MemberOtherCityID;//事迹所属城市
    GameObject PerMemberA;//门客预制体

    void Awake()
    {
        PerMemberA = Resources.Load("PerMemberBT") as GameObject;
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);

        initSize();

        InitShow();
    }

    //初始化字号
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }


    /// <summary>
    /// 文本
    /// </summary>
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1180][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
    }


    //打开
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();

        SelectA();
    }

    //初始化数据
    void OnEnableData()
    {
        //事迹所属城市
        MemberOtherCityID = Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][5].Split('|')[0];
    }

    //初始化显示
    void OnEnableShow()
    {
        SelectA();
    }

    //门客展示
    void MemberShow()
    {
        //清空当前门客列表
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int perF;

        perF = 0;
        //门客类型0
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // A member from `Member_now` is listed in two cases. First, if field 15 is "0" and the
            // city of the residence it points to (field 3) matches the mode. Second, if field 15
            // is "16" and the first entry of field 12 has part 0 equal to "5", part 2 not "0", and
            // a city in part 3 that matches the mode.
            if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") ||
                (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") ||

                (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") ||
                (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
            {
                // Members pass only if field 6 is at least `OldFenjie[1]`.
                if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                {
                    //生成实务门客预制体
                    GameObject MemberObj = Instantiate(PerMemberA) as GameObject;

                    // The name is the index in `Member_now`, and `ShowId` 121 marks the list, so
                    // the button can tell which list the index belongs to.
                    MemberObj.name = i.ToString();
                    MemberObj.transform.GetComponent<PerMemberBT>().ShowId = 121;


                    MemberObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    MemberObj.transform.localScale = new Vector3(1, 1, 1);


                    // Grid of four columns, 92 wide and 115 tall. The shared counter `perF` goes
                    // across both loops. For `perF` = 5: x = 52 + 92 × 1 = 144, y = -60 - 115 × 1
                    // = -175.
                    MemberObj.transform.localPosition = new Vector3(52 + 92 * (perF % 4), -60 - 115 * Mathf.FloorToInt(perF / 4), 0);

                    perF++;
                }
            }

        }



        //门客类型22
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            // `Member_qu` entries are matched only by the city of the residence in field 4. They
            // also need field 11 to be "0".
            if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]) ||
                (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
            {
                if (Mainload.Member_qu[i][11] == "0")
                {
                    //生成实务门客预制体
                    GameObject MemberObj = Instantiate(PerMemberA) as GameObject;

                    MemberObj.name = i.ToString();
                    // `ShowId` 122 marks indices into `Member_qu`. The slot continues from where
                    // the first list stopped.
                    MemberObj.transform.GetComponent<PerMemberBT>().ShowId = 122;


                    MemberObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    MemberObj.transform.localScale = new Vector3(1, 1, 1);


                    MemberObj.transform.localPosition = new Vector3(52 + 92 * (perF % 4), -60 - 115 * Mathf.FloorToInt(perF / 4), 0);

                    perF++;
                }
            }

        }

        // The height fits every started row. For 5 members, ceil(5/4) = 2, so 60 + 230 = 290. The
        // float division is needed here, or 5/4 would round down to 1.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(perF / 4f));




    }


    //选择一个门客
    public void SelectMember(int MemberClass, int MemberIndex)
    {
        //功能类型门客使用次数+1
        FormulaData.TaskOrder_AddNum(33);


        // `ShowId` 121 or 122 arrives as `MemberClass`. `PanelA` must receive both values before
        // it is activated, since they are set here first.
        transform.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang = MemberClass;
        transform.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberIndex_Baifang = MemberIndex;

        transform.parent.Find("PanelA").gameObject.SetActive(true);
        transform.parent.Find("GoInPanel").gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    //选择本城
    void SelectA()
    {
        // Also records the cost index 0, with 1 used for the other-city choice. Disabling the
        // active button marks it as the current mode.
        is_CitySame = true;
        Mainload.TiliCostIndex = 0;
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;

        MemberShow();

    }
    //选择附近
    void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;

        MemberShow();
    }




    //关闭
    void CloseBT()
    {
        // Only this panel is hidden. `GoInPanel` and the `Mainload` flags are left unchanged.
        this.gameObject.SetActive(false);

    }

}
