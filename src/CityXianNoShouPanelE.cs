/*
 * Builds and runs a Unity panel that gathers troops and supplies for an attack on a city record,
 * or on one of its sub-entries, from Mainload.CityData_now. Once Start has run, Update scans one
 * city per frame and adds a PerJunCanDiao row for each place that passes the data tests and has no
 * war under way. InitStartWarData resets the totals, clears the rows, adds special rows and
 * restarts that scan, so it must run before the Bing_Diao, Bing_Jie, WuziJie and StartWar calls
 * that read the totals. Sent troops and borrowed troops share one cap, JunMax_ChuZheng, and one
 * troop-weighted morale value. StartWar spends supplies, rewrites the target's record and queues a
 * war event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class CityXianNoShouPanelE : MonoBehaviour
{
    /// <summary>
    /// Index into Mainload.Member_now; it picks the troop cap, and StartWar uses it for the state
    /// change, the story entry and the war event.
    /// </summary>
    public int MemberIndex_ZhuShuai;
    /// <summary>
    /// Parsed with int.Parse wherever it is used, so it must hold a valid integer before StartWar
    /// runs.
    /// </summary>
    public string CityID;
    /// <summary>
    /// "-1" targets the city itself; any other value n targets entry n + 1 of that city's list in
    /// CityData_now.
    /// </summary>
    public string XianID;
    GameObject PerJunCanDiaoA;
    /// <summary>
    /// Next city that UpdateShow scans; InitStartWarData resets it to 0 to rebuild the list.
    /// </summary>
    int cityIndex_now;
    int CityNum_All;
    /// <summary>
    /// Number of rows placed so far; it sets each new row's y position and the content height.
    /// </summary>
    int AddNum;
    /// <summary>
    /// Sent troops (JunNum_Zhan) and borrowed troops (JuNNum_Jie) are counted apart, but every cap
    /// check uses their sum.
    /// </summary>
    int JunNum_Zhan;
    int JuNNum_Jie;
    /// <summary>
    /// Troop-weighted average morale of both groups, clamped at 0 after each change.
    /// </summary>
    int JunShiQi_All;
    int JunMax_ChuZheng;
    /// <summary>
    /// Three running supply totals from WuziJie, added to the three provision counts in StartWar;
    /// null until InitStartWarData runs.
    /// </summary>
    List<int> WuZi_Jie;
    void Awake()
    {
        // Loaded in Awake so the prefab is ready before any Update builds rows.
        PerJunCanDiaoA = (GameObject)Resources.Load("PerJunCanDiao");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("QiuZhuBT").GetComponent<Button>().onClick.AddListener(QiuZhuBT);
        // InitData must come first, because UpdateShow compares against CityNum_All, which stays 0
        // until it is set.
        InitData();
        InitShow();
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame handles at most one city, which spreads the row building over CityNum_All
        // frames.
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
        transform.Find("QiuZhuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[456][Mainload.SetData[4]];
    }
    void UpdateShow()
    {
        // Once every city is scanned, nothing more happens until InitStartWarData sets
        // cityIndex_now back to 0.
        if (cityIndex_now < CityNum_All)
        {
            // The city-level entry qualifies when its second field starts with "-1" and its first
            // field's second part is not "0", or when its first field does not start with "-1" and
            // its fourth part is at least 30.
            if ((Mainload.CityData_now[cityIndex_now][0][1].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][0][0].Split('|')[1] != "0") ||
            (Mainload.CityData_now[cityIndex_now][0][0].Split('|')[0] != "-1" && int.Parse(Mainload.CityData_now[cityIndex_now][0][0].Split('|')[3]) >= 30))
            {
                // Places that already have a war are left out of the list.
                if (!FormulaData.HaveWar_CityXian(cityIndex_now, -1))
                {
                    GameObject AB = Instantiate(PerJunCanDiaoA);
                    AB.GetComponent<PerJunCanDiao>().ShowID = 0;
                    AB.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                    AB.GetComponent<PerJunCanDiao>().Xian_ID = -1;                    
                    AB.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                    AB.transform.localScale = new Vector3(1, 1, 1);
                    // Rows are stacked 80 units apart from -45; for example, AddNum 2 gives y =
                    // -205.
                    AB.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                    AddNum++;
                }
            }
            // Starts at 1 because entry 0 is the city itself; data entry i is shown as Xian_ID i -
            // 1, matching the XianID + 1 lookup in StartWar.
            for (int i = 1; i < Mainload.CityData_now[cityIndex_now].Count; i++)
            {
                if ((Mainload.CityData_now[cityIndex_now][i][0].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][i][5].Split('|')[1] != "0") ||
            (Mainload.CityData_now[cityIndex_now][i][5].Split('|')[0] != "-1" && int.Parse(Mainload.CityData_now[cityIndex_now][i][5].Split('|')[3]) >= 30))
                {
                    if (!FormulaData.HaveWar_CityXian(cityIndex_now, i - 1))
                    {
                        GameObject AB = Instantiate(PerJunCanDiaoA);
                        AB.GetComponent<PerJunCanDiao>().ShowID = 0;
                        AB.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                        AB.GetComponent<PerJunCanDiao>().Xian_ID = i - 1;
                        AB.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                        AB.transform.localScale = new Vector3(1, 1, 1);
                        AB.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                        AddNum++;
                    }
                }
            }
            // Refreshed after each city so the scroll area fits every row; 3 rows give 60 + 240 =
            // 300.
            transform.Find("AllJun").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,60+80*AddNum);
            cityIndex_now++;
        }
    }
    public void InitStartWarData()
    {
        GameObject PerJunCanDiaoA = (GameObject)Resources.Load("PerJunCanDiao");
        AddNum = 0;
        cityIndex_now = 0;
        JunNum_Zhan = 0;
        JuNNum_Jie = 0;
        JunShiQi_All = 0;
        WuZi_Jie = new List<int>() { 0, 0, 0 };
        // The cap comes from JunMax_ForWuGuan, indexed by the number after '@' in the first '|'
        // part of the member's field 12.
        JunMax_ChuZheng = Mainload.JunMax_ForWuGuan[int.Parse(Mainload.Member_now[MemberIndex_ZhuShuai][12].Split('|')[0].Split('@')[1])];
        // Unity's Destroy takes effect at the end of the frame, so childCount and the child
        // indices stay the same while this loop runs.
        for(int i = 0; i < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // A row with City_ID -1 is added first when NuLiNum is positive.
        if (Mainload.NuLiNum > 0)
        {
            GameObject AB = Instantiate(PerJunCanDiaoA);
            AB.GetComponent<PerJunCanDiao>().ShowID = 0;
            AB.GetComponent<PerJunCanDiao>().City_ID = -1;
            AB.GetComponent<PerJunCanDiao>().Xian_ID = -1;
            AB.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
            AB.transform.localScale = new Vector3(1, 1, 1);
            AB.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
            AddNum++;
        }
        // A row with City_ID -2 is added when the first KingCityData_now value is positive and any
        // listed field starts with "-1".
        if (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) > 0)
        {
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1" ||
                Mainload.KingCityData_now[1].Split('|')[0] == "-1" || Mainload.KingCityData_now[2].Split('|')[0] == "-1" || Mainload.KingCityData_now[3].Split('|')[0] == "-1" ||
                Mainload.KingCityData_now[4].Split('|')[0] == "-1" || Mainload.KingCityData_now[5].Split('|')[0] == "-1" || Mainload.KingCityData_now[6].Split('|')[0] == "-1" ||
                Mainload.KingCityData_now[7].Split('|')[0] == "-1" || Mainload.KingCityData_now[8].Split('|')[0] == "-1" || Mainload.KingCityData_now[9].Split('|')[0] == "-1" ||
                Mainload.KingCityData_now[10].Split('|')[0] == "-1" || Mainload.KingCityData_now[11].Split('|')[0] == "-1" || Mainload.KingCityData_now[12].Split('|')[0] == "-1")
            {
                GameObject AB = Instantiate(PerJunCanDiaoA);
                AB.GetComponent<PerJunCanDiao>().ShowID = 0;
                AB.GetComponent<PerJunCanDiao>().City_ID = -2;
                AB.GetComponent<PerJunCanDiao>().Xian_ID = -1;
                AB.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                AB.transform.localScale = new Vector3(1, 1, 1);
                AB.transform.localPosition = new Vector3(0, -45 - AddNum * 80, 0);
                AddNum++;
            }
        }
        // "0|0" changes no totals; it only writes the reset numbers to the label.
        Bing_Diao("0|0");
    }
    /// <summary>
    /// Takes "count|morale", adds the count to the sent troops up to the cap and returns the part
    /// that did not fit; a negative count removes troops.
    /// </summary>
    public int Bing_Diao(string changeNum_shiqi)
    {
        int ChuanNum_Zhan = 0;
        int ChuanNum_Jie = 0;
        if (changeNum_shiqi != "0|0")
        {
            if (int.Parse(changeNum_shiqi.Split('|')[0]) > 0)
            {
                // Example: 100 troops at morale 50 plus "50|80" with a cap of 200 gives (100*50 +
                // 50*80) / 150 = 60 and returns 0.
                if (JunNum_Zhan+ JuNNum_Jie + int.Parse(changeNum_shiqi.Split('|')[0]) <= JunMax_ChuZheng)
                {
                    ChuanNum_Zhan = int.Parse(changeNum_shiqi.Split('|')[0]);
                    JunShiQi_All = Mathf.RoundToInt(((JunNum_Zhan + JuNNum_Jie) * JunShiQi_All + ChuanNum_Zhan * int.Parse(changeNum_shiqi.Split('|')[1])) / (float)(JunNum_Zhan + JuNNum_Jie + ChuanNum_Zhan));
                    JunNum_Zhan = JunNum_Zhan + ChuanNum_Zhan;
                }
                else
                {
                    // Example: cap 120, 100 troops at morale 50, "50|80": 20 are taken, morale
                    // becomes (5000 + 1600) / 120 = 55, and 30 is returned.
                    ChuanNum_Zhan = JunMax_ChuZheng - JunNum_Zhan - JuNNum_Jie ;
                    ChuanNum_Jie = int.Parse(changeNum_shiqi.Split('|')[0]) - ChuanNum_Zhan;
                    JunShiQi_All = Mathf.RoundToInt(((JunNum_Zhan + JuNNum_Jie) * JunShiQi_All + ChuanNum_Zhan * int.Parse(changeNum_shiqi.Split('|')[1])) / (float)(JunNum_Zhan + JuNNum_Jie+ ChuanNum_Zhan));
                    JunNum_Zhan = JunNum_Zhan + ChuanNum_Zhan;
                }
            }
            else
            {
                // A negative count subtracts troops and their morale weight; 150 at 60 with
                // "-50|80" gives (9000 - 4000) / 100 = 50.
                ChuanNum_Zhan = int.Parse(changeNum_shiqi.Split('|')[0]);
                JunShiQi_All = Mathf.RoundToInt(((JunNum_Zhan + JuNNum_Jie) * JunShiQi_All + ChuanNum_Zhan * int.Parse(changeNum_shiqi.Split('|')[1])) / (float)(JunNum_Zhan + JuNNum_Jie+ ChuanNum_Zhan));
                JunNum_Zhan = JunNum_Zhan + ChuanNum_Zhan;
            }
        }
        if (JunShiQi_All < 0)
        {
            JunShiQi_All = 0;
        }
        // In text 894, "@" becomes the current total with the cap in brackets and "$" becomes the
        // morale.
        transform.Find("AllJunNum").GetComponent<Text>().text = AllText.Text_UIA[894][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Zhan + JuNNum_Jie) + " (" + FormulaData.NumShow(JunMax_ChuZheng)+")" ).Replace("$", JunShiQi_All.ToString());
        return ChuanNum_Jie;
    }
    /// <summary>
    /// Adds borrowed troops up to the remaining cap and returns how many were actually taken,
    /// unlike Bing_Diao, which returns the overflow.
    /// </summary>
    public int Bing_Jie(int BingNum_jie)
    {
        int ChuanNum_Jie = 0;
        if (BingNum_jie != 0)
        {
            if (JunNum_Zhan + JuNNum_Jie + BingNum_jie <= JunMax_ChuZheng)
            {
                ChuanNum_Jie = BingNum_jie;
                // Borrowed troops bring a morale of TrueRandom.GetRanom(60) + 40, weighted by
                // their count.
                JunShiQi_All = Mathf.RoundToInt(((JunNum_Zhan + JuNNum_Jie) * JunShiQi_All + ChuanNum_Jie * (TrueRandom.GetRanom(60) + 40)) / (float)(JunNum_Zhan + JuNNum_Jie + ChuanNum_Jie));
                JuNNum_Jie = JuNNum_Jie + ChuanNum_Jie;
            }
            else
            {
                // When the request exceeds the cap, only the free space is taken; if the force is
                // already full, this is 0 and morale stays unchanged.
                ChuanNum_Jie = JunMax_ChuZheng - JunNum_Zhan - JuNNum_Jie;
                JunShiQi_All = Mathf.RoundToInt(((JunNum_Zhan + JuNNum_Jie) * JunShiQi_All + ChuanNum_Jie * (TrueRandom.GetRanom(60) + 40)) / (float)(JunNum_Zhan + JuNNum_Jie + ChuanNum_Jie));
                JuNNum_Jie = JuNNum_Jie + ChuanNum_Jie;
            }            
        }
        if (JunShiQi_All < 0)
        {
            JunShiQi_All = 0;
        }
        transform.Find("AllJunNum").GetComponent<Text>().text = AllText.Text_UIA[894][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Zhan + JuNNum_Jie)+ "(" + FormulaData.NumShow(JunMax_ChuZheng) + ")").Replace("$", JunShiQi_All.ToString());
        return ChuanNum_Jie;
    }
    public void WuziJie(List<int> Wuzi_jie)
    {
        // Adds the three incoming values element by element; both lists need at least three items.
        WuZi_Jie = new List<int>() { WuZi_Jie[0] + Wuzi_jie[0], WuZi_Jie[1] + Wuzi_jie[1], WuZi_Jie[2] + Wuzi_jie[2] };
    }
    /// <summary>
    /// Commits the attack: rows confirm their troops, the three provisions are spent, the target
    /// record is rewritten and a war event is queued.
    /// </summary>
    public void StartWar(int LiangNum,int CaiNum,int RouNum) {
        FormulaData.MemberDataChangeForState(10, 1, -1, 0, MemberIndex_ZhuShuai);
        // The place name is the first '~' part of the city text, plus the sub-entry name selected
        // by XianID from the second part.
        string PlayCityName = AllText.Text_City[int.Parse(transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().CityID)][Mainload.SetData[4]].Split('~')[0];
        if (transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().XianID != "-1")
        {
            PlayCityName = PlayCityName + AllText.Text_City[int.Parse(transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().CityID)][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().XianID)];
        }
        FormulaData.AddMemberStory(0, -1, MemberIndex_ZhuShuai, 91 + "", PlayCityName, "null");
        for (int i = 0; i < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; i++)
        {
            // Each row commits its own selection through SureChuZheng.
            transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerJunCanDiao>().SureChuZheng();
        }
        if (LiangNum > 0)
        {
            // Only the first inventory entry with id "2" is reduced; ids "3" and "4" below work
            // the same way for CaiNum and RouNum.
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0]=="2")
                {
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - LiangNum) + "";
                    if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                    {
                        // Removing the entry is fine here because the loop breaks right after.
                        Mainload.Prop_have.RemoveAt(i);
                    }
                    break;
                }
            }
        }
        if (CaiNum > 0)
        {
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == "3")
                {
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - CaiNum) + "";
                    if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                    {
                        Mainload.Prop_have.RemoveAt(i);
                    }
                    break;
                }
            }
        }
        if (RouNum > 0)
        {
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == "4")
                {
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - RouNum) + "";
                    if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                    {
                        Mainload.Prop_have.RemoveAt(i);
                    }
                    break;
                }
            }
        }
        int AllXuHao = LiangNum + CaiNum + RouNum;
        // The total amount spent is added to FamilyData[5].
        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllXuHao) + "";
        string JingChengValue = "0";
        string ZhuShui_id = "0";
        string ZhuShui_DuiHua = "0";
        string ZhuShui_BiaoQing = "0";
        int ZhuShui_Power = 0;
        // City targets read field 0 of entry 0 and get a power of 36 plus TrueRandom.GetRanom(24);
        // sub-entries read field 5 and get 24 plus TrueRandom.GetRanom(12).
        if (XianID == "-1")
        {
            ZhuShui_Power = TrueRandom.GetRanom(24) + 36;
            ZhuShui_id = Mainload.CityData_now[int.Parse(CityID)][0][0].Split('|')[0];
            ZhuShui_DuiHua = Mainload.CityData_now[int.Parse(CityID)][0][0].Split('|')[1];
            ZhuShui_BiaoQing = Mainload.CityData_now[int.Parse(CityID)][0][0].Split('|')[2];
            // Setting the fourth part to "0" means this record no longer passes UpdateShow's "at
            // least 30" test.
            Mainload.CityData_now[int.Parse(CityID)][0][0] = ZhuShui_id + "|" + ZhuShui_DuiHua + "|" + ZhuShui_BiaoQing + "|0";
        }
        else
        {
            ZhuShui_Power = TrueRandom.GetRanom(12) + 24;
            ZhuShui_id = Mainload.CityData_now[int.Parse(CityID)][int.Parse(XianID) + 1][5].Split('|')[0];
            ZhuShui_DuiHua = Mainload.CityData_now[int.Parse(CityID)][int.Parse(XianID) + 1][5].Split('|')[1];
            ZhuShui_BiaoQing = Mainload.CityData_now[int.Parse(CityID)][int.Parse(XianID) + 1][5].Split('|')[2];
            Mainload.CityData_now[int.Parse(CityID)][int.Parse(XianID) + 1][5] = ZhuShui_id + "|" + ZhuShui_DuiHua + "|" + ZhuShui_BiaoQing + "|0";
        }
        // A force of 2000 or more also triggers FormulaData.AutoCheTui_PanJun with "-4@city@xian".
        if (JunNum_Zhan+JuNNum_Jie>= 2000)
        {
            FormulaData.AutoCheTui_PanJun("-4@"+ CityID + "@"+ XianID);
        }
        // The event stores the commander, the target "city|xian", the troop total, the morale, the
        // target's id and dialogue fields, the spent plus borrowed supplies, and the power.
        Mainload.WarEvent_Now.Add(new List<string>()
                        {
                            "-1",
                            "-1|"+Mainload.Member_now[MemberIndex_ZhuShuai][0],
                            "0",
                            CityID+"|"+XianID,
                            (JunNum_Zhan+JuNNum_Jie)+"",
                            JunShiQi_All+"",
                            JingChengValue+"|"+ZhuShui_id,
                            ZhuShui_DuiHua,
                            ZhuShui_BiaoQing,
                            (LiangNum+WuZi_Jie[0])+"|"+ (CaiNum + WuZi_Jie[1])+"|"+ (RouNum + WuZi_Jie[2]),
                            "0",
                            "null",
                            ZhuShui_Power+"",
                            "0"
                        });
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[39][Mainload.SetData[4]] });
        // Clears the open flag so other code can see the panel flow has finished.
        Mainload.isCityXianNoShouPanelOpen = false;
    }
    void QiuZhuBT()
    {
        //qiucan
        if ((JunMax_ChuZheng - JunNum_Zhan- JuNNum_Jie) > 0)
        {
            // PanelJ gets the free space under the cap as its borrowing limit, so borrowing can
            // never go past JunMax_ChuZheng.
            transform.parent.Find("PanelJ").GetComponent<CityXianNoShouPanelJ>().CanJieBingMax = (JunMax_ChuZheng - JunNum_Zhan- JuNNum_Jie);
            transform.parent.Find("PanelJ").GetComponent<CityXianNoShouPanelJ>().ShowID = 1;
            transform.parent.Find("PanelJ").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[238][Mainload.SetData[4]] });
        }
    }
    void SureBT()
    {
        //trueAT
        if (JunNum_Zhan + JuNNum_Jie>0)
        {
            // PanelF receives the combined total, and its own InitStartWarData runs before it is
            // shown.
            transform.parent.Find("PanelF").GetComponent<CityXianNoShouPanelF>().JunNum_Zhan = JunNum_Zhan + JuNNum_Jie; 
            transform.parent.Find("PanelF").GetComponent<CityXianNoShouPanelF>().InitStartWarData();
            transform.parent.Find("PanelF").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }
    void CloseBT()
    {
        // Closing goes back to PanelG instead of just hiding this panel.
        transform.parent.Find("PanelG").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
