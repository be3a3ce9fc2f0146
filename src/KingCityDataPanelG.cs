/*
 * Lets the player pick a charge to bring against one member and then applies it. On enable it
 * reads that member's current event IDs and rebuilds two displays: one button for the acting
 * member, and a two-column grid with one entry per ID in Mainload.CanTanHeEventID. Entries the
 * member already has get isTrue set. SureBT needs TanHeEventIDSelect to be 0 or more. It adds a
 * member event, appends a record to KingCityData_now[14], removes the matching existing event and
 * applies the relax change. It then refreshes PanelA and hides itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KingCityDataPanelG : MonoBehaviour
{
    #region 定义
    public int ShiJiaIndex_BeTanhe;
    public string MemberID_BeTanhe;
    public int MemberIndex_TanHe;
    public int EventIDSelect;
    public int TanHeEventIDSelect;
    public bool isTrueSelect;


    private GameObject PerTanHeA;
    private GameObject PerMemberBTA;
    private List<string> EventID_L_Have;
    private int MemberIndex_BeTanHe;
    #endregion


    #region 初始化
    /// <summary>
    /// Both prefabs load in Awake because Unity runs Awake before the first OnEnable, and
    /// OnEanbleShow instantiates them. Start only runs after that first OnEnable.
    /// </summary>
    void Awake()
    {
        PerTanHeA = (GameObject)Resources.Load("PerTanHe");
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }


    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }


    void OnEnable()
    {
        OnEnableData();
        OnEanbleShow();
    }
    #endregion


    #region 显示
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1286][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1287][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }


    void OnEnableData()
    {
        // -1 means nothing is chosen, and SureBT refuses to go on until this field is set to 0 or
        // more from outside this class.
        TanHeEventIDSelect = -1;


        MemberIndex_BeTanHe = FormulaData.Get_Memberindex(ShiJiaIndex_BeTanhe, 0, MemberID_BeTanhe);
        EventID_L_Have = new List<string>();
        string[] memberevent = new string[0];
        // -100 reads the Member_Hanmen table, and 0 or more indexes Member_other; any other value
        // leaves the list empty. Field 13 is "null" when there are no events. Otherwise it holds
        // '|'-separated entries, and the first '@' part of each is the ID, so "7@a|9@b" gives
        // ["7","9"].
        if (ShiJiaIndex_BeTanhe == -100)
        {
            if (Mainload.Member_Hanmen[MemberIndex_BeTanHe][13] != "null")
            {
                memberevent = Mainload.Member_Hanmen[MemberIndex_BeTanHe][13].Split('|');
            }
        }
        else if (ShiJiaIndex_BeTanhe >= 0)
        {
            if (Mainload.Member_other[ShiJiaIndex_BeTanhe][MemberIndex_BeTanHe][13] != "null")
            {
                memberevent = Mainload.Member_other[ShiJiaIndex_BeTanhe][MemberIndex_BeTanHe][13].Split('|');
            }
        }
        for(int a = 0; a < memberevent.Length; a++)
        {
            EventID_L_Have.Add(memberevent[a].Split('@')[0]);
        }
    }


    void OnEanbleShow()
    {
        for (int a = 0; a < transform.Find("MemberShow").childCount; a++)
        {
            // Destroy takes effect at the end of the frame, so childCount and GetChild(a) stay
            // stable while this loop runs.
            Destroy(transform.Find("MemberShow").GetChild(a).gameObject);
        }
        GameObject A = Instantiate(PerMemberBTA);
        A.name = MemberIndex_TanHe.ToString();
        A.transform.GetComponent<PerMemberBT>().ShowId = 15;
        A.transform.SetParent(transform.Find("MemberShow"));
        A.transform.localScale = new Vector3(1, 1, 1);
        A.transform.localPosition = new Vector3(0, 0, 0);

        for (int a = 0; a < transform.Find("AllZui").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllZui").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }
        // Each row holds two entries and is 35 high, plus 25 of padding. Five entries need
        // CeilToInt(2.5) = 3 rows, giving 25 + 105 = 130.
        transform.Find("AllZui").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 25 + 35 * Mathf.CeilToInt(Mainload.CanTanHeEventID.Count / 2f));
        for (int a = 0; a < Mainload.CanTanHeEventID.Count; a++)
        {
            GameObject B = Instantiate(PerTanHeA);
            B.transform.GetComponent<PerTanHe>().ShowID = 2;
            B.transform.GetComponent<PerTanHe>().EventID_TanHeEventID = Mainload.CanTanHeEventID[a];
            bool getthis = false;
            // Only the text before the first '|' of the candidate is compared with the member's
            // event IDs.
            if (EventID_L_Have.Contains(Mainload.CanTanHeEventID[a].Split('|')[0]))
            {
                getthis = true;
            }
            B.transform.GetComponent<PerTanHe>().isTrue = getthis;

            B.transform.SetParent(transform.Find("AllZui").Find("Viewport").Find("Content"));
            B.transform.localScale = new Vector3(1, 1, 1);
            // Even indices sit at x = 98 and odd ones at x = 288, with row a/2. Entry 3 therefore
            // lands at (288, -60).
            B.transform.localPosition = new Vector3(98 + 190 * (a % 2), -25 - 35 * Mathf.FloorToInt(a / 2f), 0);
        }
    }
    #endregion


    #region 按钮判定
    void SureBT()
    {
        if (TanHeEventIDSelect >= 0)
        {
            //加载任务
            FormulaData.TaskOrder_AddNum(63, 1);

            // show becomes "1" when isTrueSelect is set, and the same flag is written into both
            // the member event and the record below.
            string show = "0";
            if (isTrueSelect)
            {
                show = "1";
            }
            //添加事件触发
            CreateMemberEvent.AddMemberEvent(TanHeEventIDSelect.ToString() + "@-1@" + Mainload.Member_now[MemberIndex_TanHe][0] + "@0@" + show.ToString(), ShiJiaIndex_BeTanhe, 0, MemberIndex_BeTanHe, -1, Mainload.Member_now[MemberIndex_TanHe][0]);
            //添加处理过的事件
            string AddData = "L~" + TanHeEventIDSelect.ToString() + "~5@4@1@-1@-1~" + show + "^0^1^" + ShiJiaIndex_BeTanhe + "^" + MemberID_BeTanhe + "^-1^" + Mainload.Member_now[MemberIndex_TanHe][0];
            // "null" marks an empty record list, so the first record replaces it and later ones
            // are appended after '|'.
            if (Mainload.KingCityData_now[14] == "null")
            {
                Mainload.KingCityData_now[14] = AddData;
            }
            else
            {
                Mainload.KingCityData_now[14] = Mainload.KingCityData_now[14] + "|" + AddData;
            }
            //解除已有事件
            if (EventID_L_Have.Contains(EventIDSelect.ToString()))
            {
                for (int a = 0; a < EventID_L_Have.Count; a++)
                {
                    if (EventID_L_Have[a] == EventIDSelect.ToString())
                    {
                        CreateMemberEvent.RemoveMember_Event(ShiJiaIndex_BeTanhe, MemberIndex_BeTanHe, 0, a);
                        break;
                    }
                }
            }

            //处理缓和势力
            float RelaxSJ_Num = FormulaData.RelaxChangeShiJia(MemberIndex_BeTanHe, float.Parse(Mainload.AllMemberEventData[EventIDSelect][3]), ShiJiaIndex_BeTanhe, 0);
            // The relax amount is shown negated to two decimals. "@" in the tip text becomes the
            // part of the member's field 2 before '|'.
            if (ShiJiaIndex_BeTanhe >= 0)
            {
                string NameA = Mainload.Member_other[ShiJiaIndex_BeTanhe][MemberIndex_BeTanHe][2].Split('|')[0];
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", NameA).Replace("$", (-RelaxSJ_Num).ToString("f2")) });
            }
            else if (ShiJiaIndex_BeTanhe == -100)
            {
                string NameA = Mainload.Member_Hanmen[MemberIndex_BeTanHe][2].Split('|')[0];
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", NameA).Replace("$", (-RelaxSJ_Num).ToString("f2")) });
            }

            //更新页面
            transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
            //关闭页面
            gameObject.SetActive(false);
        }
        else
        {
            // Nothing is selected, so only a tip is shown and the panel stays open.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[251][Mainload.SetData[4]] });
        }
    }


    void CloseBT()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
