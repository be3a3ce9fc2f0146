/*
 * Resolves one encounter for the entry in Mainload.SaoRao_ShiJia when the panel is enabled, then
 * reveals the queued member outcomes one by one and applies them on confirm. OnEnableData compares
 * the product of the two numbers in ShiJia_Now field 11 with the product of two numbers from a
 * city record, reduces both sides and writes them back. When the first product is smaller, it also
 * queues randomly picked members of Member_other and Member_Other_qu in SaoRaoData. Update
 * throttles UpdateShow, which adds one card per tick and switches TipA, TipB and SureBT. SureBT
 * applies the queue, may start a war event, clears SaoRao_ShiJia and returns to PanelA.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CityXianNoShouPanelD : MonoBehaviour
{
    /// <summary>
    /// Outcome codes 0 and 1 both lead to the dead call in SureBT; code 2 leads to field changes
    /// instead.
    /// </summary>
    List<List<int>> SaoRaoData=new List<List<int>>(); //0式家，1人物，2类型，3配置

    /// <summary>
    /// Frame counter for the throttle in Update: UpdateShow runs on every 31st frame. The counter
    /// is not reset on enable, so the first tick after reopening can come sooner.
    /// </summary>
    int CD_Now;
    /// <summary>
    /// Counts UpdateShow ticks that find SaoRaoData empty; it is reset in OnEnableData so the delay
    /// restarts on each opening.
    /// </summary>
    int CD_Kong;
    GameObject PerSaoRaoEventA;
    void Awake()
    {
        PerSaoRaoEventA = (GameObject)Resources.Load("PerEventSaoRao");
    }
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }

    void OnEnable()
    {
        // Scale is zeroed before DOScale so the panel grows from nothing to full size with an
        // overshoot on every opening.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void Update()
    {
        if (CD_Now < 30)
        {
            CD_Now += 1;
            return;
        }
        CD_Now = 0;
        UpdateShow();
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];

    }
    void OnEnableData()
    {
        CD_Kong = 0;
        SaoRaoData = new List<List<int>>();
        // SaoRao_ShiJia must hold at least three ints before this panel is enabled; [0] selects
        // the ShiJia_Now entry and [1] selects the city.
        float N = float.Parse(Mainload.ShiJia_Now[Mainload.SaoRao_ShiJia[0]][11].Split('|')[0]);
        float J = float.Parse(Mainload.ShiJia_Now[Mainload.SaoRao_ShiJia[0]][11].Split('|')[1]);
        float FenZi=0;
        float FenMu=0;
        // A SaoRao_ShiJia[2] of -1 selects the city's record [0][0]; any other value selects
        // sub-record [value+1] field 5. The string is rebuilt from four '|' parts on write-back,
        // so it needs at least four.
        if (Mainload.SaoRao_ShiJia[2] != -1)
        {
            FenZi = float.Parse(Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5].Split('|')[1]);
            FenMu = float.Parse(Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5].Split('|')[2]);
        }
        else
        {
            FenZi = float.Parse(Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0].Split('|')[1]);
            FenMu = float.Parse(Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0].Split('|')[2]);
        }
        // Compares products: e.g. N=200, J=3 (600) against FenZi=40, FenMu=20 (800) takes this
        // branch.
        if (N*J < FenZi * FenMu)
        {
            //失败
            if (N >= 100)
            {
                // From 100 upward N loses 10% rounded up (e.g. 155 -> 140); below 100 it drops to
                // 0.
                N = Mathf.CeilToInt(N*0.9f);
            }
            else
            {
                N = 0;
            }                   
            // J is written back with only rounding applied, so only N changes.
            Mainload.ShiJia_Now[Mainload.SaoRao_ShiJia[0]][11] = Mathf.RoundToInt(N) .ToString()+ "|" + Mathf.RoundToInt(J).ToString();
            // FenZi loses 5% rounded up here, e.g. 40 -> 38; parts 0, 2 and 3 of the record are
            // copied back unchanged.
            FenZi = Mathf.CeilToInt(FenZi * 0.95f);
            if (Mainload.SaoRao_ShiJia[2] != -1)
            {
                Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5] = Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5].Split('|')[0] + "|" + FenZi.ToString() + "|" + Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5].Split('|')[2] + "|" + Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5].Split('|')[3];               
            }
            else
            {
                Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0] = Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0].Split('|')[0] + "|" + FenZi.ToString() + "|" + Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0].Split('|')[2] + "|" + Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0].Split('|')[3];
            }
            //其他门客受伤
            for (int i = 0; i < Mainload.Member_other[Mainload.SaoRao_ShiJia[0]].Count; i++)
            {
                // A Member_other entry can be picked only if its field 16 is "0", and each one
                // gets its own roll below 10. If field 2 part 4 is "1" the code is 0. If field 3
                // lies in [OldFenjie[1], OldFenjie[2]) the code is GetRanom(2)+1. Otherwise the
                // code is 0.
                if (TrueRandom.GetRanom(100) < 10 && Mainload.Member_other[Mainload.SaoRao_ShiJia[0]][i][16] == "0")
                {
                    if (Mainload.Member_other[Mainload.SaoRao_ShiJia[0]][i][2].Split('|')[4] == "1")
                    {
                        SaoRaoData.Add(new List<int> { Mainload.SaoRao_ShiJia[0], i, 0,0});//0式家ID，1是门客ID，2是门客类型，3配置
                    }
                    else if (int.Parse(Mainload.Member_other[Mainload.SaoRao_ShiJia[0]][i][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[Mainload.SaoRao_ShiJia[0]][i][3]) < Mainload.OldFenjie[2])
                    {
                        int Num = TrueRandom.GetRanom(2) + 1;
                        SaoRaoData.Add(new List<int> { Mainload.SaoRao_ShiJia[0], i, 0, Num });//0式家ID，1是门客ID，2是门客类型，3配置
                    }
                    else
                    {
                        SaoRaoData.Add(new List<int> { Mainload.SaoRao_ShiJia[0], i, 0, 0 });//0式家ID，1是门客ID，2是门客类型，3配置
                    }
                }
                
            }
            //其他齐门客受伤
            for (int i = 0; i < Mainload.Member_Other_qu[Mainload.SaoRao_ShiJia[0]].Count; i++)
            {
                // The threshold is 20 minus 10 for every entry already queued, including those
                // this loop adds. With no earlier picks it is 20, with one it is 10, and with two
                // or more it is 0 or below.
                if (TrueRandom.GetRanom(100) < 20- SaoRaoData.Count*10 && Mainload.Member_Other_qu[Mainload.SaoRao_ShiJia[0]][i][9] == "0")
                {
                    
                    // The code depends only on field 3 lying between OldFenjie[1] inclusive and
                    // OldFenjie[2] exclusive.
                    if (int.Parse(Mainload.Member_Other_qu[Mainload.SaoRao_ShiJia[0]][i][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_Other_qu[Mainload.SaoRao_ShiJia[0]][i][3]) < Mainload.OldFenjie[2])
                    {
                        int Num = TrueRandom.GetRanom(2) + 1;
                        SaoRaoData.Add(new List<int> { Mainload.SaoRao_ShiJia[0], i, 1, Num });//0式家ID，1是门客ID，2是门客类型，3配置
                    }
                    else
                    {
                        SaoRaoData.Add(new List<int> { Mainload.SaoRao_ShiJia[0], i, 1, 0 });//0式家ID，1是门客ID，2是门客类型，3配置
                    }
                }
                
            }
        }
        else
        {
            //成功
            N = Mathf.CeilToInt(N* 0.95f);
            // On this branch N loses 5% rounded up (e.g. 200 -> 190). No members are queued, so
            // UpdateShow goes straight to its empty-queue countdown.
            Mainload.ShiJia_Now[Mainload.SaoRao_ShiJia[0]][11] = Mathf.RoundToInt(N).ToString() + "|" + Mathf.RoundToInt(J).ToString();
            // FenZi loses 10% here instead of 5%, e.g. 40 -> 36.
            FenZi = Mathf.CeilToInt(FenZi * 0.9f);
            if (Mainload.SaoRao_ShiJia[2] != -1)
            {
                Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5] = Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5].Split('|')[0] + "|" + FenZi.ToString() + "|" + Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5].Split('|')[2] + "|" + Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][Mainload.SaoRao_ShiJia[2] + 1][5].Split('|')[3];
            }
            else
            {
                Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0] = Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0].Split('|')[0] + "|" + FenZi.ToString() + "|" + Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0].Split('|')[2] + "|" + Mainload.CityData_now[Mainload.SaoRao_ShiJia[1]][0][0].Split('|')[3];
            }
        }
        // PanelA is refreshed only after the shared Mainload values have been rewritten, so it
        // reads the reduced N and FenZi.
        transform.parent.Find("PanelA").GetComponent<CityXianNoShouPanelA>().UpdateData();

    }
    void OnEnableShow()
    {
        // Both texts get the entry's name in place of '@'. TipA starts visible while TipB and
        // SureBT stay hidden until UpdateShow switches them.
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[892][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(Mainload.SaoRao_ShiJia[0],false));
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[893][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(Mainload.SaoRao_ShiJia[0], false));
        transform.Find("TipA").gameObject.SetActive(true) ;
        transform.Find("TipB").gameObject.SetActive(false) ;
        transform.Find("SureBT").gameObject.SetActive(false) ;
        for (int i=0;i< transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            // Cards from the previous opening are removed; Destroy is deferred to the end of the
            // frame.
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        
    }
    void UpdateShow()
    {
        // With an empty queue, the first two ticks keep TipA showing and SureBT hidden; from the
        // third tick on, TipB and SureBT appear and TipA hides.
        if (SaoRaoData.Count <= 0)
        {
            CD_Kong += 1;
            if (CD_Kong > 2)
            {
                // Each SetActive is guarded by activeSelf, so nothing is called when the state
                // already matches.
                if (!transform.Find("SureBT").gameObject.activeSelf)
                {
                    transform.Find("SureBT").gameObject.SetActive(true);
                }
                if (!transform.Find("TipB").gameObject.activeSelf)
                {
                    transform.Find("TipB").gameObject.SetActive(true);
                }
                if (transform.Find("TipA").gameObject.activeSelf)
                {
                    transform.Find("TipA").gameObject.SetActive(false);
                }
            }
            else
            {
                if (transform.Find("SureBT").gameObject.activeSelf)
                {
                    transform.Find("SureBT").gameObject.SetActive(false);
                }
                if (!transform.Find("TipA").gameObject.activeSelf)
                {
                    transform.Find("TipA").gameObject.SetActive(true);
                }
                if (transform.Find("TipB").gameObject.activeSelf)
                {
                    transform.Find("TipB").gameObject.SetActive(false);
                }
            }
            return;
        }
        // One card is added per tick. The current childCount is the index of the next SaoRaoData
        // entry, so the queue is revealed in order.
        if (transform.Find("AllMember").Find("Viewport").Find("Content").childCount < SaoRaoData.Count)
        {
            GameObject A = Instantiate((GameObject)PerSaoRaoEventA);
            A.transform.GetComponent<PerEventSaoRao>().ShowID =SaoRaoData[transform.Find("AllMember").Find("Viewport").Find("Content").childCount][2];
            A.transform.GetComponent<PerEventSaoRao>().ShijiaIndex = SaoRaoData[transform.Find("AllMember").Find("Viewport").Find("Content").childCount][0];
            A.transform.GetComponent<PerEventSaoRao>().MemberIndex = SaoRaoData[transform.Find("AllMember").Find("Viewport").Find("Content").childCount][1];
            A.transform.GetComponent<PerEventSaoRao>().EventID = SaoRaoData[transform.Find("AllMember").Find("Viewport").Find("Content").childCount][3];
            A.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1, 1, 1);
            // Cards form a 3-column grid. The n-th card goes to column (n-1)%3 at x 90+160*column
            // and to row floor((n-1)/3) at y -180-200*row, so the 4th card lands at (90, -380).
            A.transform.localPosition = new Vector3(90+160*( (transform.Find("AllMember").Find("Viewport").Find("Content").childCount-1)%3) ,-180-200* Mathf.FloorToInt((transform.Find("AllMember").Find("Viewport").Find("Content").childCount - 1)/3f),0);
            // Height is 20 plus 200 per started row; e.g. 4 cards fill 2 rows and give 420.
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,20+200* Mathf.CeilToInt(transform.Find("AllMember").Find("Viewport").Find("Content").childCount/3f));
            if (transform.Find("SureBT").gameObject.activeSelf)
            {
                transform.Find("SureBT").gameObject.SetActive(false);
            }
            if (!transform.Find("TipA").gameObject.activeSelf)
            {
                transform.Find("TipA").gameObject.SetActive(true);
            }
            if (transform.Find("TipB").gameObject.activeSelf)
            {
                transform.Find("TipB").gameObject.SetActive(false);
            }
        }
        else
        {
            // Once every queued entry has a card, SureBT shows and both tips hide.
            if (!transform.Find("SureBT").gameObject.activeSelf)
            {
                transform.Find("SureBT").gameObject.SetActive(true);
            }
            if (transform.Find("TipA").gameObject.activeSelf)
            {
                transform.Find("TipA").gameObject.SetActive(false);
            }
            if (transform.Find("TipB").gameObject.activeSelf)
            {
                transform.Find("TipB").gameObject.SetActive(false);
            }
        }
    }
    void SureBT()
    {
        // Ids (field 0) are gathered first, and each index is looked up again by id in the next
        // loop instead of reusing the stored index. This way the lookup does not rely on list
        // positions staying the same while earlier entries are applied.
        List<string> MemberID = new List<string>();
        for (int i = 0; i < SaoRaoData.Count; i++)
        {
            if (SaoRaoData[i][2] == 0)
            {
                MemberID.Add(Mainload.Member_other[SaoRaoData[i][0]][SaoRaoData[i][1]][0]);
            }
            else
            {
                MemberID.Add(Mainload.Member_Other_qu[SaoRaoData[i][0]][SaoRaoData[i][1]][0]);
            }
        }
        for (int i = 0; i < SaoRaoData.Count; i++)
        {
            int MemberIndex =  FormulaData.Get_Memberindex(SaoRaoData[i][0], SaoRaoData[i][2], MemberID[i]);
            if (SaoRaoData[i][2] == 0)
            {
                // Codes 0 and 1 take the same dead path; only code 2 reaches the field changes
                // below.
                if (SaoRaoData[i][3] == 0)
                {
                    //死亡
                    FormulaData.Member_Other_Dead(SaoRaoData[i][0], MemberIndex);
                }
                else if (SaoRaoData[i][3] == 1)
                {
                    //死亡
                    FormulaData.Member_Other_Dead(SaoRaoData[i][0], MemberIndex);
                }
                else if (SaoRaoData[i][3] == 2)
                {
                    // Field 12 becomes "10" only on a roll below 60, while it is still "-1" and
                    // while field 3 is at least OldFenjie[1]. Fields 8 and 17 then both change
                    // through YiBaiNumChange by -(GetRanom(30)+50), with different last arguments.
                    if (TrueRandom.GetRanom(100) < 60 && Mainload.Member_other[SaoRaoData[i][0]][MemberIndex][12] == "-1" && int.Parse(Mainload.Member_other[SaoRaoData[i][0]][MemberIndex][3]) >= Mainload.OldFenjie[1])
                    {
                        Mainload.Member_other[SaoRaoData[i][0]][MemberIndex][12] = "10";
                    }
                    Mainload.Member_other[SaoRaoData[i][0]][MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_other[SaoRaoData[i][0]][MemberIndex][8], (-TrueRandom.GetRanom(30) - 50).ToString(), false);
                    Mainload.Member_other[SaoRaoData[i][0]][MemberIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[SaoRaoData[i][0]][MemberIndex][17], (-TrueRandom.GetRanom(30) - 50).ToString(), true);
                }
            }else if (SaoRaoData[i][2] == 1)
            {
                if (SaoRaoData[i][3] == 0)
                {
                    //死亡
                    FormulaData.Member_OtherQu_Dead(SaoRaoData[i][0], MemberIndex);
                }
                else if (SaoRaoData[i][3] == 1)
                {
                    //死亡
                    FormulaData.Member_OtherQu_Dead(SaoRaoData[i][0], MemberIndex);
                }
                else if (SaoRaoData[i][3] == 2)
                {
                    // Follows the same pattern for Member_Other_qu using fields 13, 8 and 10, with
                    // no field 3 check.
                    if (TrueRandom.GetRanom(100) < 60 && Mainload.Member_Other_qu[SaoRaoData[i][0]][MemberIndex][13] == "-1")
                    {
                        Mainload.Member_Other_qu[SaoRaoData[i][0]][MemberIndex][13] = "10";
                    } 
                    Mainload.Member_Other_qu[SaoRaoData[i][0]][MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[SaoRaoData[i][0]][MemberIndex][8], (-TrueRandom.GetRanom(30) - 50).ToString(), false);
                    Mainload.Member_Other_qu[SaoRaoData[i][0]][MemberIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[SaoRaoData[i][0]][MemberIndex][10], (-TrueRandom.GetRanom(30) - 50).ToString(), true);
                }
            }
        }
        // Checked only when something was queued. The threshold is field 7 of the entry times 100
        // plus 30 (e.g. 0.2 gives 50), and part 0 of KingCityData_now[0] must be at least 20000.
        if (SaoRaoData.Count > 0 && TrueRandom.GetRanom(100) < float.Parse(Mainload.ShiJia_Now[SaoRaoData[0][0]][7]) * 100f + 30 && int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) >= 20000)
        {
            //进攻
            bool Have = false;
            for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
            {
                // Field 3 of WarEvent_Now is matched against "city|sub-record" from
                // SaoRao_ShiJia[1] and [2], so no second event is started for the same target.
                if (Mainload.WarEvent_Now[i][3] == Mainload.SaoRao_ShiJia[1].ToString()+ "|"+ Mainload.SaoRao_ShiJia[2].ToString() )
                {
                    Have = true;
                    break;
                }
            }
            if (!Have)
            {
                FormulaData.ToWarCityXian_King(Mainload.SaoRao_ShiJia[1], Mainload.SaoRao_ShiJia[2]);
            }
        }
        // SaoRao_ShiJia is left empty, so it must be filled again before this panel is next
        // enabled, because OnEnableData indexes it directly.
        Mainload.SaoRao_ShiJia = new List<int>();

        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
