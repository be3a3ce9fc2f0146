/*
 * Lets the user add troops to one war event and then commit them. On enable it finds the entry in
 * Mainload.WarEvent_Now whose field 3 equals PosiEvent, reads its morale and picks a troop cap
 * from the commanding member, clears old rows and adds up to two special source rows. Update then
 * adds the rows for one city per frame, each a PerJunCanDiao prefab. The public Bing_Diao takes a
 * "count|morale" change and keeps the running total and blended morale. SureBT has every row
 * commit, writes the totals into the event and calls the PerZhanBao entry named ZhanbaoName.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Event_10_PanelN : MonoBehaviour
{
    /// <summary>
    /// Must equal field 3 of the target WarEvent_Now entry; it is read on every enable, so set it
    /// before activating the panel.
    /// </summary>
    public string PosiEvent;
    /// <summary>
    /// Child name of the PerZhanBao entry under the sibling PanelA list; its ActABT runs on
    /// confirm.
    /// </summary>
    public string ZhanbaoName;
    private GameObject PerJunCanDiaoA;
    /// <summary>
    /// Next city for UpdateShow to scan; reset to 0 on each enable, so the rows are rebuilt one
    /// city per frame every time the panel opens.
    /// </summary>
    private int cityIndex_now;
    private int CityNum_All;
    /// <summary>
    /// Rows added since the last enable; sets each row's vertical slot and the scroll content
    /// height.
    /// </summary>
    private int AddNum;
    /// <summary>
    /// Net troops added in this session; closing without confirming discards it, because
    /// OnEnableData zeroes it.
    /// </summary>
    private int JunNum_Add;
    /// <summary>
    /// Same running total, but leaving out changes whose source id is -2; it is the amount passed
    /// to WarZhu_ShijiaKing.
    /// </summary>
    private int JunNum_LocalHelp;
    /// <summary>
    /// Field 4 of this entry is the troop count that Bing_Diao builds on and SureBT adds to; field
    /// 5 is its morale.
    /// </summary>
    private int WarEventIndex;
    /// <summary>
    /// Blended morale of existing plus added troops, seeded from field 5.
    /// </summary>
    private int JunShiQi_New;
    /// <summary>
    /// Upper bound for field 4 plus JunNum_Add.
    /// </summary>
    private int JunMax_ChuZheng;
    void Awake()
    {
        PerJunCanDiaoA = (GameObject)Resources.Load("PerJunCanDiao");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        // Start runs after the first OnEnable, so the first OnEnableShow has already run by now;
        // CityNum_All is set here before the first Update reads it.
        InitData();
        InitShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void Update()
    {
        UpdateShow();
    }
    void InitData()
    {
        CityNum_All = Mainload.All_City.Count;
    }


    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[462][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        AddNum = 0;
        cityIndex_now = 0;
        JunNum_Add = 0;
        JunNum_LocalHelp = 0;
        // Linear search by field 3. If nothing matches, WarEventIndex keeps its previous value,
        // which is 0 on the first opening.
        for (int x = 0; x < Mainload.WarEvent_Now.Count; x++)
        {
            if (Mainload.WarEvent_Now[x][3] == PosiEvent)
            {
                WarEventIndex = x;
                break;
            }
        }
        JunShiQi_New = int.Parse(Mainload.WarEvent_Now[WarEventIndex][5]);

        // The default cap index is the last entry of JunMax_ForWuGuan. Unless field 1 is "null",
        // it holds two '|' parts: -1 (search Member_now) or a faction index (search Member_other),
        // then an id matched against column 0.
        int JunMax_ChuZheng_ID = Mainload.JunMax_ForWuGuan.Count - 1;
        if (Mainload.WarEvent_Now[WarEventIndex][1] != "null")
        {
            int AttackOne_LocalID = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
            if (AttackOne_LocalID == -1)//本势力_君主
            {
                for (int x = 0; x < Mainload.Member_now.Count; x++)
                {
                    if (Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1] == Mainload.Member_now[x][0])
                    {
                        // Column 12 has the form "a@b|..."; the number after '@' in its first '|'
                        // part is the cap index. If no member matches, the default stays.
                        JunMax_ChuZheng_ID = int.Parse(Mainload.Member_now[x][12].Split('|')[0].Split('@')[1]);
                        break;
                    }
                }
            }
            else if (AttackOne_LocalID >= 0)//他国君主
            {
                for (int x = 0; x < Mainload.Member_other[AttackOne_LocalID].Count; x++)
                {
                    if (Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1] == Mainload.Member_other[AttackOne_LocalID][x][0])
                    {
                        // Members of other factions carry the same value in column 9 instead of
                        // column 12.
                        JunMax_ChuZheng_ID = int.Parse(Mainload.Member_other[AttackOne_LocalID][x][9].Split('|')[0].Split('@')[1]);
                        break;
                    }
                }
            }
        }
        JunMax_ChuZheng = Mainload.JunMax_ForWuGuan[JunMax_ChuZheng_ID];
    }

    void OnEnableShow()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed during the loop
        // and every old row goes; the new rows are added after the loop.
        for (int x = 0; x < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; x++)
        {
            Destroy(transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(x).gameObject);
        }
        // Special rows come first: City_ID -1 when NuLiNum is positive, then City_ID -2. Each row
        // sits 80 below the last, starting at y = -45, so the second row lands at -125.
        if (Mainload.NuLiNum > 0)
        {
            GameObject PerJunCanDiao_Now = Instantiate(PerJunCanDiaoA);
            PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().ShowID = 3;
            PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().City_ID = -1;
            PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().Xian_ID = -1;
            PerJunCanDiao_Now.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
            PerJunCanDiao_Now.transform.localScale = new Vector3(1, 1, 1);
            PerJunCanDiao_Now.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
            AddNum += 1;
        }
        // The -2 row needs the first part of KingCityData_now[0] above zero, and at least one of
        // Guan_JingCheng[0][6] or KingCityData_now[1..12] whose first part is "-1".
        if (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) > 0)
        {
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1" || Mainload.KingCityData_now[1].Split('|')[0] == "-1" || Mainload.KingCityData_now[2].Split('|')[0] == "-1" || Mainload.KingCityData_now[3].Split('|')[0] == "-1" || Mainload.KingCityData_now[4].Split('|')[0] == "-1" || Mainload.KingCityData_now[5].Split('|')[0] == "-1" || Mainload.KingCityData_now[6].Split('|')[0] == "-1" || Mainload.KingCityData_now[7].Split('|')[0] == "-1" || Mainload.KingCityData_now[8].Split('|')[0] == "-1" || Mainload.KingCityData_now[9].Split('|')[0] == "-1" || Mainload.KingCityData_now[10].Split('|')[0] == "-1" || Mainload.KingCityData_now[11].Split('|')[0] == "-1" || Mainload.KingCityData_now[12].Split('|')[0] == "-1")
            {
                GameObject PerJunCanDiao_Now = Instantiate(PerJunCanDiaoA);
                PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().ShowID = 3;
                PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().City_ID = -2;
                PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().Xian_ID = -1;
                PerJunCanDiao_Now.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                PerJunCanDiao_Now.transform.localScale = new Vector3(1, 1, 1);
                PerJunCanDiao_Now.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                AddNum += 1;
            }

        }
        // "0|0" changes nothing; the call only fills the BuJunNum label with the new cap.
        Bing_Diao("0|0", 0);

    }
    void UpdateShow()
    {
        // Handles one city per frame until CityNum_All, spreading out the instantiation, so the
        // list can still be growing after the panel opens.
        if (cityIndex_now < CityNum_All)
        {
            // && binds tighter than ||. A city qualifies if row 0 column 1 starts with "-1" and
            // the second part of column 0 isn't "0", or if column 0 doesn't start with "-1" and
            // its fourth part is at least 30. It must also have HaveWar_CityXian false.
            if (Mainload.CityData_now[cityIndex_now][0][1].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][0][0].Split('|')[1] != "0" || Mainload.CityData_now[cityIndex_now][0][0].Split('|')[0] != "-1" && int.Parse(Mainload.CityData_now[cityIndex_now][0][0].Split('|')[3]) >= 30)
            {
                if (FormulaData.HaveWar_CityXian(cityIndex_now, -1) == false)
                {
                    GameObject PerJunCanDiao_Now = Instantiate(PerJunCanDiaoA);
                    PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().ShowID = 3;
                    PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                    PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().Xian_ID = -1;
                    PerJunCanDiao_Now.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                    PerJunCanDiao_Now.transform.localScale = new Vector3(1, 1, 1);
                    PerJunCanDiao_Now.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                    AddNum += 1;
                }
            }
            // Rows 1 and up give Xian_ID x - 1. The test uses column 0 where the city test uses
            // column 1, and column 5 where it uses column 0.
            for (int x = 1; x < Mainload.CityData_now[cityIndex_now].Count; x++)
            {
                if (Mainload.CityData_now[cityIndex_now][x][0].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][x][5].Split('|')[1] != "0" || Mainload.CityData_now[cityIndex_now][x][5].Split('|')[0] != "-1" && int.Parse(Mainload.CityData_now[cityIndex_now][x][5].Split('|')[3]) >= 30)
                {
                    if (FormulaData.HaveWar_CityXian(cityIndex_now, x - 1) == false)
                    {
                        GameObject PerJunCanDiao_Now = Instantiate(PerJunCanDiaoA);
                        PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().ShowID = 3;
                        PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                        PerJunCanDiao_Now.GetComponent<PerJunCanDiao>().Xian_ID = x - 1;
                        PerJunCanDiao_Now.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                        PerJunCanDiao_Now.transform.localScale = new Vector3(1, 1, 1);
                        PerJunCanDiao_Now.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                        AddNum += 1;
                    }
                }

            }
            //调整滑动区域大小
            transform.Find("AllJun").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 80 * AddNum);
            // The content height was just set to 60 + 80 * AddNum, for example 300 for three rows.
            // Advancing here means each city is scanned once per opening.
            cityIndex_now += 1;
        }
    }

    //兵调
    public int Bing_Diao(string changeNum_shiqi, int CityID)
    {
        // changeNum_shiqi is "count|morale", and the count may be negative. The return value
        // TipNum is the part of a positive request that did not fit under JunMax_ChuZheng, or 0.
        int changeNum_vlaue = 0;
        int TipNum = 0;
        if (changeNum_shiqi != "0|0")
        {
            if (int.Parse(changeNum_shiqi.Split('|')[0]) > 0)//兵增加
            {
                // The base is field 4 plus JunNum_Add. New morale is the troop-weighted mean: 100
                // troops at 50 plus 50 at 80 gives (5000 + 4000) / 150 = 60.
                if (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + int.Parse(changeNum_shiqi.Split('|')[0]) <= JunMax_ChuZheng)//限制数量以内
                {
                    changeNum_vlaue = int.Parse(changeNum_shiqi.Split('|')[0]);
                    JunShiQi_New = Mathf.RoundToInt((float)((int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add) * JunShiQi_New + changeNum_vlaue * int.Parse(changeNum_shiqi.Split('|')[1])) / (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + changeNum_vlaue));
                    JunNum_Add += changeNum_vlaue;
                }
                else//大于限制数量
                {
                    // Only the remaining room is added. With cap 120, base 100 and a request of
                    // 50, 20 is added and TipNum is 30. At the cap, 0 is added and the morale is
                    // unchanged.
                    changeNum_vlaue = JunMax_ChuZheng - JunNum_Add - int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]);
                    TipNum = int.Parse(changeNum_shiqi.Split('|')[0]) - changeNum_vlaue;
                    JunShiQi_New = Mathf.RoundToInt((float)((int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add) * JunShiQi_New + changeNum_vlaue * int.Parse(changeNum_shiqi.Split('|')[1])) / (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + changeNum_vlaue));
                    JunNum_Add += changeNum_vlaue;
                }

            }
            else//减少兵力
            {
                // Removal uses the same formula with a negative count: 150 at 60 minus 50 at 80
                // gives (9000 - 4000) / 100 = 50.
                changeNum_vlaue = int.Parse(changeNum_shiqi.Split('|')[0]);
                JunShiQi_New = Mathf.RoundToInt((float)((int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add) * JunShiQi_New + changeNum_vlaue * int.Parse(changeNum_shiqi.Split('|')[1])) / (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add + changeNum_vlaue));
                JunNum_Add += changeNum_vlaue;
            }
            // Every source except -2 also counts toward JunNum_LocalHelp.
            if (CityID != -2)
            {
                JunNum_LocalHelp += changeNum_vlaue;
            }
        }
        // '@' in the label becomes JunNum_Add, followed in brackets by the room under the cap
        // before this session's additions.
        transform.Find("BuJunNum").GetComponent<Text>().text = AllText.Text_UIA[488][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Add)) + "(" + FormulaData.NumShow(JunMax_ChuZheng - int.Parse(Mainload.WarEvent_Now[WarEventIndex][4])) + ")";

        return TipNum;
    }

    void SureBT()
    {
        // A zero or negative net commits nothing; a tip is queued instead and the panel stays
        // open.
        if (JunNum_Add > 0)
        {
            // The rows commit through SureChuZheng before the event fields are changed.
            for (int x = 0; x < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; x++)
            {
                transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(x).GetComponent<PerJunCanDiao>().SureChuZheng();
            }
            // Troops go into field 4 and blended morale into field 5.
            Mainload.WarEvent_Now[WarEventIndex][4] = (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + JunNum_Add).ToString();
            Mainload.WarEvent_Now[WarEventIndex][5] = JunShiQi_New.ToString();
            transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
            // If field 0 is "-2" or "-3", or its part before '@' is "-4", JunNum_LocalHelp goes to
            // WarZhu_ShijiaKing. A non-negative value is a faction index that gets the whole
            // JunNum_Add. Other negatives call neither.
            if (Mainload.WarEvent_Now[WarEventIndex][0] == "-2" || Mainload.WarEvent_Now[WarEventIndex][0] == "-3" || Mainload.WarEvent_Now[WarEventIndex][0].Split('@')[0] == "-4")//-2：为玩家势力君主
            {
                FormulaData.WarZhu_ShijiaKing(JunNum_LocalHelp, 1);
            }
            else if (int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]) >= 0)//大于等于0:为他国
            {
                FormulaData.WarZhu_ShijiaOther(int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]), JunNum_Add, 1);
            }
            this.gameObject.SetActive(false);
        }
        else
        {
            //提醒城内兵力不足！！
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        // Nothing is written on close; the next OnEnable resets the counters and rebuilds the
        // rows.
        this.gameObject.SetActive(false);
    }

}
