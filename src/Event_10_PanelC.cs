/*
 * Lets the player pick reinforcements for one war event and previews the resulting troop count and
 * morale before committing. InitActData finds the event whose position key equals PosiEvent,
 * clears the list, adds fixed source rows and works out the troop cap from the commander. Update
 * then adds one city's eligible rows per frame. Bing_Diao and Bing_Jie take troop changes, add
 * them to JunNum_Add and JunNum_Jie, and re-average JunShiQi_New. SureBT commits every listed row,
 * then writes the summed troops and new morale back into the event row.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelC : MonoBehaviour
{
    public string PosiEvent;
    public string ZhanbaoName;

    /// <summary>
    /// Prefab for each source row, loaded once in Awake and instantiated by UpdateShow.
    /// </summary>
    GameObject PerJunCanDiaoA;

    /// <summary>
    /// Next city UpdateShow will scan; InitActData resets it to 0, so the list is rebuilt one city
    /// per frame.
    /// </summary>
    private int cityIndex_now;
    private int CityNum_All;
    /// <summary>
    /// Count of rows placed so far; it sets each row's vertical offset and the content height.
    /// </summary>
    private int AddNum;
    /// <summary>
    /// Troops taken through Bing_Diao (JunNum_Add) and Bing_Jie (JunNum_Jie). Both start at 0 in
    /// InitActData and are added to the event's existing count in column 4 when checked against the
    /// cap.
    /// </summary>
    private int JunNum_Add;
    private int JunNum_Jie;
    /// <summary>
    /// Row of Mainload.WarEvent_Now matched by PosiEvent; if no row matches, it keeps its previous
    /// value.
    /// </summary>
    private int WarEventIndex;
    /// <summary>
    /// Preview morale, seeded from the event's column 5 and updated as a troop-weighted average on
    /// each change.
    /// </summary>
    private int JunShiQi_New;
    /// <summary>
    /// Cap on the event's total troops, taken from Mainload.JunMax_ForWuGuan.
    /// </summary>
    private int JunMax_ChuZheng;

    private void Awake()
    {
        PerJunCanDiaoA = Resources.Load<GameObject>("PerJunCanDiao");
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("QiuZhuBT").GetComponent<Button>().onClick.AddListener(QiuZhuBT);
        InitData();
        InitShow();
    }
    void Update()
    {
        UpdateShow();
    }
    void InitData()
    {
        // Read once in Start, so UpdateShow scans only the cities counted at that moment.
        CityNum_All = Mainload.All_City.Count;
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[462][Mainload.SetData[4]];
        transform.Find("QiuZhuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[456][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[463][Mainload.SetData[4]];
    }


    /// <summary>
    /// Resets the reinforcement state for the event in PosiEvent; Bing_Diao, Bing_Jie, QiuZhuBT and
    /// SureBT all read the WarEventIndex and JunMax_ChuZheng set here.
    /// </summary>
    public void InitActData()
    {
        AddNum = 0;
        GameObject MemberToggle = Resources.Load<GameObject>("PerJunCanDiao");
        cityIndex_now = 0;
        JunNum_Add = 0;
        JunNum_Jie = 0;
        for (int i=0;i< Mainload.WarEvent_Now.Count;i++)
        {
            if(Mainload.WarEvent_Now[i][3]== PosiEvent)
            {
                WarEventIndex = i;
                break;
            }
        }
        JunShiQi_New = int.Parse(Mainload.WarEvent_Now[WarEventIndex][5]);
        // Destroy takes effect at the end of the frame, so childCount does not shrink during this
        // loop and every existing row is reached.
        for (int i = 0; i < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // A row with City_ID -1 stands for the Mainload.NuLiNum source and is shown only when that
        // count is positive.
        if (Mainload.NuLiNum > 0)
        {
            GameObject A = Instantiate(MemberToggle);
            A.GetComponent<PerJunCanDiao>().ShowID = 2;
            A.GetComponent<PerJunCanDiao>().City_ID = -1;
            A.GetComponent<PerJunCanDiao>().Xian_ID = -1;
            A.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1f, 1f, 1f);
            A.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
            AddNum++;

        }
        //京城
        if (int.Parse(Mainload.KingCityData_now[0].Split('|')[0])>0)
        {
            // The capital row (City_ID -2) is added only when the first field of
            // KingCityData_now[0] is positive and at least one checked field (Guan_JingCheng[0][6]
            // or KingCityData_now[1] to [12]) starts with "-1".
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1" || Mainload.KingCityData_now[1].Split('|')[0] == "-1" || Mainload.KingCityData_now[2].Split('|')[0] == "-1" || Mainload.KingCityData_now[3].Split('|')[0] == "-1" || Mainload.KingCityData_now[4].Split('|')[0] == "-1" || Mainload.KingCityData_now[5].Split('|')[0] == "-1" || Mainload.KingCityData_now[6].Split('|')[0] == "-1" || Mainload.KingCityData_now[7].Split('|')[0] == "-1" || Mainload.KingCityData_now[8].Split('|')[0] == "-1" || Mainload.KingCityData_now[9].Split('|')[0] == "-1" || Mainload.KingCityData_now[10].Split('|')[0] == "-1"
            || Mainload.KingCityData_now[11].Split('|')[0] == "-1" || Mainload.KingCityData_now[12].Split('|')[0] == "-1")
            {
                GameObject A = Instantiate(MemberToggle);
                A.GetComponent<PerJunCanDiao>().ShowID = 2;
                A.GetComponent<PerJunCanDiao>().City_ID = -2;
                A.GetComponent<PerJunCanDiao>().Xian_ID = -1;
                A.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                A.transform.localScale = new Vector3(1f, 1f, 1f);
                A.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                AddNum++;
            }
        }
        // Defaults to the last index of JunMax_ForWuGuan, which is used when the event's commander
        // is "null" or not found.
        int JunNum = Mainload.JunMax_ForWuGuan.Count - 1;
        //武官
        if(Mainload.WarEvent_Now[WarEventIndex][1]!="null")
        {
            // A "-1" prefix means the commander is the player's own member, looked up in
            // Member_now by the id after '|' and read from column 12. A non-negative prefix
            // indexes Member_other and reads column 9. In both cases the index is the second '@'
            // field of the first '|' field, so "x@3|..." gives 3.
            if(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]== "-1")
            {
                for (int i=0;i<Mainload.Member_now.Count;i++)
                {
                    if(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]== Mainload.Member_now[i][0])
                    {
                        JunNum = int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]);
                        break;
                    }
                }
            }
            else
            {
                int Gid = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
                if(Gid >=0)
                {
                    for (int i = 0; i < Mainload.Member_other[Gid].Count; i++)
                    {
                        if (Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1] == Mainload.Member_other[Gid][i][0])
                        {
                            JunNum = int.Parse(Mainload.Member_other[Gid][i][9].Split('|')[0].Split('@')[1]);
                            break;
                        }
                    }
                }
            }
        }
        // For example, an index of 3 makes the cap JunMax_ForWuGuan[3].
        JunMax_ChuZheng = Mainload.JunMax_ForWuGuan[JunNum];
        // "0|0" applies no change and only refreshes the troop label.
        Bing_Diao("0|0");
    }


    /// <summary>
    /// Scans one city per frame until cityIndex_now reaches CityNum_All, spreading row creation
    /// across frames. The city itself becomes row Xian_ID -1 from entry 0. A place is listed when
    /// its test fields pass and FormulaData.HaveWar_CityXian reports no war there. The test passes
    /// on a "-1" first field with a second field other than "0", or on a non-"-1" first field with
    /// a fourth field of at least 30.
    /// </summary>
    void UpdateShow()
    {
        if(cityIndex_now < CityNum_All)
        {
            if ((Mainload.CityData_now[cityIndex_now][0][1].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][0][0].Split('|')[1] != "0") || (Mainload.CityData_now[cityIndex_now][0][0].Split('|')[0] != "-1" && int.Parse(Mainload.CityData_now[cityIndex_now][0][0].Split('|')[3]) >= 30))
            {
                if (!FormulaData.HaveWar_CityXian(cityIndex_now, -1))
                {
                    GameObject A1 = Instantiate(PerJunCanDiaoA);
                    A1.GetComponent<PerJunCanDiao>().ShowID = 2;
                    A1.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                    A1.GetComponent<PerJunCanDiao>().Xian_ID = -1;
                    A1.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                    A1.transform.localScale = new Vector3(1f, 1f, 1f);
                    A1.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                    AddNum++;
                }
            }
            // Entry 0 is the city row handled above, so counties start at 1 and Xian_ID is shifted
            // down by one.
            for (int i = 1; i < Mainload.CityData_now[cityIndex_now].Count; i++)
            {
                if ((Mainload.CityData_now[cityIndex_now][i][0].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][i][5].Split('|')[1] != "0") || (Mainload.CityData_now[cityIndex_now][i][5].Split('|')[0] != "-1" && int.Parse(Mainload.CityData_now[cityIndex_now][i][5].Split('|')[3]) >= 30))
                {
                    if (!FormulaData.HaveWar_CityXian(cityIndex_now,i-1))
                    {
                        GameObject A1 = Instantiate(PerJunCanDiaoA);
                        A1.GetComponent<PerJunCanDiao>().ShowID = 2;
                        A1.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                        A1.GetComponent<PerJunCanDiao>().Xian_ID = i-1;
                        A1.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                        A1.transform.localScale = new Vector3(1f, 1f, 1f);
                        A1.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                        AddNum++;
                    }
                }
            }
            // Height matches the row layout: rows sit at -45 - 80·n, so 3 rows give a content
            // height of 60 + 240 = 300.
            transform.Find("AllJun").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 80 * AddNum);
            cityIndex_now++;
        }
    }


    /// <summary>
    /// Adds BingNum_jie troops to JunNum_Jie, clamped so existing plus both added counts stay
    /// within JunMax_ChuZheng; 0 only refreshes the label. Each accepted batch gets a morale of
    /// TrueRandom.GetRanom(60) + 40, blended into JunShiQi_New by troop weight.
    /// </summary>
    public void Bing_Jie(int BingNum_jie)
    {
        int canshu = 0;
        if(BingNum_jie != 0)
        {
            if(int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie + BingNum_jie <= JunMax_ChuZheng)
            {
                canshu = BingNum_jie;
                JunShiQi_New = Mathf.RoundToInt(((int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie) * JunShiQi_New + (canshu * (TrueRandom.GetRanom(60) + 40))) / (float)(int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie + canshu));
                JunNum_Jie += canshu;
            }
            else
            {
                // Over the cap, only the remaining room is taken: with a cap of 2000, 1000
                // existing and 700 already added, a 500 request accepts 300.
                canshu = JunMax_ChuZheng - JunNum_Add - JunNum_Jie - int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]);
                JunShiQi_New = Mathf.RoundToInt(((int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie) * JunShiQi_New + (canshu * (TrueRandom.GetRanom(60) + 40))) / (float)(int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie + canshu));
                JunNum_Jie += canshu;
            }
        }
        // Shows the added total and, in brackets, JunMax_ChuZheng.
        transform.Find("BuJunNum").GetComponent<Text>().text = AllText.Text_UIA[464][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Add + JunNum_Jie)) + "(" + FormulaData.NumShow(JunMax_ChuZheng) + ")";
    }

    /// <summary>
    /// Takes a change as "count|morale". A positive count is clamped to the room left under
    /// JunMax_ChuZheng, and the part that does not fit is returned. A negative count is applied in
    /// full and removes troops. "0|0" changes nothing and returns 0.
    /// </summary>
    public int Bing_Diao(string changeNum_shiqi)
    {
        int canshu = 0;
        int shengyu = 0;
        if (changeNum_shiqi != "0|0")
        {
            if (int.Parse(changeNum_shiqi.Split('|')[0]) > 0)
            {
                if (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie + int.Parse(changeNum_shiqi.Split('|')[0]) <= JunMax_ChuZheng)
                {
                    canshu = int.Parse(changeNum_shiqi.Split('|')[0]);
                    // Troop-weighted average: 1000 existing at morale 50 plus 500 added at 80
                    // gives (1000·50 + 500·80) / 1500 = 60.
                    JunShiQi_New = Mathf.RoundToInt(((int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie) * JunShiQi_New + canshu * int.Parse(changeNum_shiqi.Split('|')[1])) / (float)(int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie + canshu));
                    JunNum_Add += canshu;
                }
                else
                {
                    canshu = JunMax_ChuZheng - JunNum_Add - JunNum_Jie - int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]);
                    // Leftover returned to the caller: with a cap of 2000, 1000 existing and none
                    // added, a 1500 request accepts 1000 and returns 500.
                    shengyu = int.Parse(changeNum_shiqi.Split('|')[0]) - canshu;
                    JunShiQi_New = Mathf.RoundToInt(((int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie) * JunShiQi_New + canshu * int.Parse(changeNum_shiqi.Split('|')[1])) / (float)(int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie + canshu));
                    JunNum_Add += canshu;
                }
            }
            else
            {
                // A negative count takes its own morale back out of the average: 1500 troops at 60
                // minus 500 at 80 gives (90000 - 40000) / 1000 = 50.
                canshu = int.Parse(changeNum_shiqi.Split('|')[0]);
                JunShiQi_New = Mathf.RoundToInt(((int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie) * JunShiQi_New + canshu * int.Parse(changeNum_shiqi.Split('|')[1])) / (float)(int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie + canshu));
                JunNum_Add += canshu;
            }
        }
        // The bracket here shows the room above the event's existing troops, JunMax_ChuZheng minus
        // column 4.
        transform.Find("BuJunNum").GetComponent<Text>().text = AllText.Text_UIA[464][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Add + JunNum_Jie)) + "(" + FormulaData.NumShow(JunMax_ChuZheng - int.Parse(Mainload.WarEvent_Now[WarEventIndex][4])) + ")";
        return shengyu;
    }


    /// <summary>
    /// Opens PanelK in mode 1, passing the event key, the report name and the cap minus troops
    /// added so far, then hides this panel.
    /// </summary>
    private void QiuZhuBT()
    {
        transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().ShowID = 1;
        transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().CanJiebingMax = JunMax_ChuZheng - JunNum_Add - JunNum_Jie;
        transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().PosiEvent = PosiEvent;
        transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().ZhanbaoName = ZhanbaoName;
        transform.parent.Find("PanelK").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SureBT()
    {
        // Each row's SureChuZheng runs before the event row gets its new troop total and morale.
        for(int i=0;i< transform.Find("AllJun").Find("Viewport").Find("Content").childCount; i++)
        {
            transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerJunCanDiao>().SureChuZheng();
        }
        Mainload.WarEvent_Now[WarEventIndex][4] = (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + JunNum_Jie).ToString();
        Mainload.WarEvent_Now[WarEventIndex][5] = JunShiQi_New.ToString();
        // Refreshes the matching war report entry in PanelA, found by the child name ZhanbaoName.
        transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
        gameObject.SetActive(false);
    }
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
