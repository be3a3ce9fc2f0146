/*
 * Lets the player pick a new trading partner from three tabs: same-city members, other-city
 * members, and MenKe_Now entries. Each enable caches the current city ID and the MenKe_Now count,
 * then opens the same-city tab. Each tab button sets is_CitySame and Mainload.TiliCostIndex before
 * MemberShow rebuilds the scroll list. The disabled tab button marks which tab is open, and
 * UpdateShow checks it every frame to rebuild the third tab when MenKe_Now changes size.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class TradePanelC : MonoBehaviour
{
    public string MemberID_now;     //当前选中成员

    /// <summary>
    /// Only SelectA (true) and SelectB (false) set this. SelectC leaves it unchanged because
    /// MemberShow(1) never reads it.
    /// </summary>
    bool is_CitySame;     //是否同城

    int MenkeNum_last;

    /// <summary>
    /// Holds the second '|'-separated field of Mainload.SceneID, compared as a string with the
    /// first field of Fudi_now records.
    /// </summary>
    string ComeToCityID;

    GameObject PerMemberA;

    void Awake()
    {
        PerMemberA = Resources.Load("PerMemberBT") as GameObject;
    }

    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);

        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        SelectA();
    }

    void Update()
    {
        UpdateShow();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[532][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        ComeToCityID = Mainload.SceneID.Split('|')[1];

        MenkeNum_last = Mainload.MenKe_Now.Count;
    }

    //更新显示
    void UpdateShow()
    {
        // A count change while another tab is open only updates the cache, so opening the third
        // tab later still builds from the current list.
        if (MenkeNum_last != Mainload.MenKe_Now.Count)
        {
            MenkeNum_last = Mainload.MenKe_Now.Count;
            // Only the retainer tab is rebuilt (id 1).
            if (!transform.Find("SelectC").GetComponent<Button>().interactable)
            {
                MemberShow(1);
            }
        }
    }

    /// <summary>
    /// 门客显示
    /// </summary>
    void MemberShow(int id)
    {
        //重置子对象
        for(int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // IntA counts placed entries across both loops so they share one grid. Afterwards the
        // content height becomes 60 plus 115 per started row of four: 5 entries give 60 + 115 × 2
        // = 290, and none give 60.
        int IntA;
        GameObject PerMember;
        IntA = 0;
        //显示全部
        if ( id == 0)
        {
            // A Member_now entry is listed when its city matches ComeToCityID on the same-city tab
            // or differs from it on the other tab. Its city is the first field of the Fudi_now
            // record indexed by field 3. The entry also needs a first '@' part of field 12 other
            // than "5", field 6 at least OldFenjie[1], field 15 equal to "0", and an ID other than
            // MemberID_now.
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                //相同城池
                if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] != "5")
                     || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] != "5"))
                {
                    //满足条件
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][15] == "0" && MemberID_now != Mainload.Member_now[i][0])
                    {
                        //显示该门客
                        PerMember = Instantiate(PerMemberA);
                        // The object name is the index within its own list, so a Member_now and a
                        // Member_qu entry can share a name. ShowId tells them apart: 40 here, 42
                        // for Member_qu, 68 for MenKe_Now.
                        PerMember.name = i.ToString();
                        PerMember.transform.GetComponent<PerMemberBT>().ShowId = 40;
                        PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMember.transform.localScale = new Vector3(1, 1, 1);
                        // Entries sit in four columns 92 apart from x 52 and rows 115 apart from y
                        // -60, so the sixth entry (IntA 5) lands at column 1, row 1, (144, -175).
                        PerMember.transform.localPosition = new Vector3(52 + 92 * (IntA % 4), -60 - 115 * Mathf.FloorToInt(IntA / 4), 0);

                        IntA++;
                    }
                }
            }
            // Member_qu uses the same city test through field 4 and a threshold on field 5,
            // without the field 12 and 15 checks.
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                //相同城池
                if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                     || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
                {
                    //满足条件
                    if (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && MemberID_now != Mainload.Member_qu[i][0])
                    {
                        //显示该趣人
                        PerMember = Instantiate(PerMemberA);
                        PerMember.name = i.ToString();
                        PerMember.transform.GetComponent<PerMemberBT>().ShowId = 42;
                        PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMember.transform.localScale = new Vector3(1, 1, 1);
                        PerMember.transform.localPosition = new Vector3(52 + 92 * (IntA % 4), -60 - 115 * Mathf.FloorToInt(IntA / 4), 0);

                        IntA++;
                    }
                }
            }
        }
        //显示随机客
        else if( id == 1)
        {
            // Only entries whose field 9 has "null" in its second and third '|' parts and whose
            // field 10 is "0" are shown, with no city filter.
            for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
            {
                //空闲中
                if (Mainload.MenKe_Now[i][9].Split('|')[1] == "null" && Mainload.MenKe_Now[i][9].Split('|')[2] == "null" &&  Mainload.MenKe_Now[i][10] == "0" && MemberID_now != Mainload.MenKe_Now[i][0])
                {
                    //显示该随机客
                    PerMember = Instantiate(PerMemberA);
                    PerMember.name = i.ToString();
                    PerMember.transform.GetComponent<PerMemberBT>().ShowId = 68;
                    PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerMember.transform.localScale = new Vector3(1, 1, 1);
                    PerMember.transform.localPosition = new Vector3(52 + 92 * (IntA % 4), -60 - 115 * Mathf.FloorToInt(IntA / 4), 0);

                    IntA++;
                }
            }
        }
        //详情内容调整
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(IntA / 4f));
    }

    /// <summary>
    /// 选中本城
    /// </summary>
    void SelectA()
    {
        is_CitySame = true;
        Mainload.TiliCostIndex = 0;
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        MemberShow(0);
    }

    /// <summary>
    /// 选中他城
    /// </summary>
    void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        MemberShow(0);
    }

    /// <summary>
    /// 选中随机客
    /// </summary>
    void SelectC()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;

        //判断是本城还是他城
        bool is_true = false;
        // TiliCostIndex is 0 if any Fudi_now record's first field equals the current city and 1
        // otherwise, the same values SelectA and SelectB set directly.
        for(int i = 0; i < Mainload.Fudi_now.Count; i++)
        {
            if(Mainload.Fudi_now[i][0].Split('|')[0] == ComeToCityID)
            {
                is_true = true;
                break;
            }
        }

        if(is_true)
            Mainload.TiliCostIndex = 0;
        else
            Mainload.TiliCostIndex = 1;

        MemberShow(1);
    }

    public void SelectMember(int MemberClass ,int MemberIndex)
    {
        // This needs a sibling named PanelA that carries TradePanelA, and the choice is handed
        // over before this panel hides.
        transform.parent.Find("PanelA").GetComponent<TradePanelA>().ChangeMember(MemberClass, MemberIndex);
        this.gameObject.SetActive(false);
    }

    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
