/*
 * Lists the player's members who qualify for a case event and passes the chosen one to the sibling
 * PanelD. Each time the panel is enabled, OnEnableData reads the official's level and the event's
 * city from Mainload. SelectA then switches to same-city mode and MemberShow rebuilds the grid;
 * SelectB rebuilds it with members outside that city. SelectMember copies the fields the caller
 * set before activation onto PanelD, shows PanelD and hides this panel and PanelA.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class EventGInfoPanelC:MonoBehaviour
{
    /// <summary>
    /// -100 means the player's own official in Member_Hanmen and 0 or more indexes Member_other.
    /// Any other value leaves ZhuGuanLv unchanged.
    /// </summary>
    public int ShiJiaIndex_Guan;                //官员所属势力
    public int ShiJiaIndex_YuanGao;             //原告所属势力
    public int ShiJiaIndex_BeiGao;             //被告所属势力

    public int MemberIndex_Guan;                //官员 身份级别 1 为知府，2为知州，3为进士
    public int MemberIndex_YuanGao;             //原告 身份角色index
    public int MemberIndex_BeiGao;              //被告 身份角色index

    public int MemberClass_YuanGao;             //原告 身份级别 0家族，1游侠，2门客
    public int MemberClass_BeiGao;              //被告 身份级别 0家族，1游侠，2门客

    GameObject PerMemberA;
    /// <summary>
    /// True for the SelectA list (members in the event's city) and false for the SelectB list
    /// (members elsewhere). MemberShow reads it.
    /// </summary>
    bool is_CitySame;

    string ComeToCityID;                        //进入界面时所在的城市ID
    /// <summary>
    /// This is the second '@' part of the first '|' segment of the official's field 9. MemberShow
    /// lists only members whose matching value is strictly greater.
    /// </summary>
    int ZhuGuanLv;                              //主官于官的 等级差

    /// <summary>
    /// Counts the buttons placed by the current MemberShow call. It drives both grid position and
    /// content height.
    /// </summary>
    int AddNum;


    // Use this for initialization
    void Awake()
    {
        // Loaded in Awake because OnEnable runs before Start on first activation and already calls
        // MemberShow, which needs the prefab.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        // Every reopening starts in same-city mode and rebuilds the list with the fresh ZhuGuanLv
        // and city.
        SelectA();
    }

    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[611][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        if (ShiJiaIndex_Guan == -100)                 //自己的主官
        {
            // For example, a field 9 starting "x@3|" gives ZhuGuanLv 3.
            ZhuGuanLv = int.Parse(Mainload.Member_Hanmen[MemberIndex_Guan][9].Split('|')[0].Split('@')[1]);
        }
        else if (ShiJiaIndex_Guan >= 0)        //门客势力
        {
            ZhuGuanLv = int.Parse((Mainload.Member_other[ShiJiaIndex_Guan][MemberIndex_Guan][9].Split('|')[0].Split('@')[1]));
        }

        // The first '|' segment of the clicked event ID is compared against member cities below.
        ComeToCityID = Mainload.GEventID_Click.Split('|')[0];
    }

    void MemberShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays constant while this
        // loop runs and every old button is removed.
        for (int a = 0; a < transform.Find("AllMember").Find("Viewport").
            Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport")
                .Find("Content").GetChild(a).gameObject);
        }

        AddNum = 0;
        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            // A member passes in same-city mode if its home (the Fudi_now entry named by field 3)
            // is in ComeToCityID with field 15 "0". It also passes if field 12 starts with "5",
            // has a third part other than "0", has a fourth part equal to ComeToCityID, and field
            // 15 is "16". Other-city mode runs the same tests with the city compared as unequal.
            if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[a][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[a][15] == "0") || (is_CitySame &&
                 ComeToCityID == Mainload.Member_now[a][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[a][12].Split('|')[0].Split('@')[0] == "5" &&
                 Mainload.Member_now[a][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[a][15] == "16") ||
                 (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[a][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[a][15]
                 == "0") ||(!is_CitySame && ComeToCityID !=
                 Mainload.Member_now[a][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[a][12].Split('|')[0].Split('@')[0] == "5" &&
                 Mainload.Member_now[a][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[a][15] == "16"))
            {
                // Second filter: field 12 must start with "5" and its numeric second part must
                // exceed ZhuGuanLv, so a home-based member without that record is never listed.
                if (Mainload.Member_now[a][12].Split('|')[0].Split('@')[0] == "5" &&
                    int.Parse(Mainload.Member_now[a][12].Split('|')[0].Split('@')[1]) > ZhuGuanLv)
                {
                    GameObject ObjA = Instantiate(PerMemberA);
                    // The name holds the Member_now index a, not the grid position.
                    ObjA.name = a.ToString();
                    ObjA.transform.GetComponent<PerMemberBT>().ShowId = 24;
                    ObjA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    ObjA.transform.localScale = new Vector3(1, 1, 1);
                    // Four columns 92 apart and rows 115 apart. For example, AddNum 5 gives column
                    // 1 and row 1, placing the button at (144, -180).
                    ObjA.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt(AddNum / 4), 0);
                    AddNum++;
                }
            }
        }

        // The height covers every started row: 5 buttons give ceil(1.25) = 2 rows and 65 + 230 =
        // 295, while zero buttons leave 65.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(AddNum / 4.0f));
    }

    void SelectA()
    {
        is_CitySame = true;
        // Stores the mode (0 same city, 1 other city) in shared state for code that reads
        // Mainload.TiliCostIndex.
        Mainload.TiliCostIndex = 0;
        // The active mode's button is disabled so that only the other mode can be picked.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        MemberShow();
    }

    void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShow();
    }

    public void SelectMember(int MemberClass,int MemberIndex)
    {
        // All PanelD fields are set before it is activated, because its OnEnable reads them at
        // once. ShowID 0 selects its first portrait group and result routine.
        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().ShowID = 0;
        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().ShijiaIndex_Guan = ShiJiaIndex_Guan;
        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberIndex_Guan = MemberIndex_Guan;

        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().ShijiaIndex_YuanGao = ShiJiaIndex_YuanGao;
        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().ShijiaIndex_BeiGao  = ShiJiaIndex_BeiGao;

        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberClass_YuanGao= MemberClass_YuanGao;
        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberClass_BeiGao = MemberClass_BeiGao;

        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberIndex_YuanGao = MemberIndex_YuanGao;
        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberIndex_BeiGao = MemberIndex_BeiGao;

        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberClass_Yours = MemberClass;
        transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberIndex_Yours = MemberIndex;
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        // Closing keeps the grid and TiliCostIndex as they are, and OnEnable resets both on the
        // next opening.
        gameObject.SetActive(false);
    }
}
