/*
 * Plays the same timed reveal as the other result panel and works out how many of the JunNum_Diao
 * units come back, along a path chosen by ShowID. OnEnable picks one of two sets of three tip
 * texts, shows the IconShow child named after ShowID, and schedules the tips, the result and the
 * confirm button half a second apart. ResultShow turns units, Zhanli_Diao and ZhongC_Diao into a
 * score, reports it through FormulaData and stores the survivors in SiBing_Last. SureBT passes
 * that count to PanelST.BackSiBing, drops the head of Mainload.Event_now and closes.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelTU : MonoBehaviour
{
    public int ShowID;//0负出 1 正出 2正攻 3止反 4反攻
    public int JunNum_Diao;
    public float Zhanli_Diao;
    public float ZhongC_Diao;
    public int EnemyNumA;
    public int ShijiaIndexA;
    public int ShijiaIndexB;
    /// <summary>
    /// Units handed to PanelST on confirm: JunNum_Diao minus losses, or 0 when the ShowID 2 check
    /// fails.
    /// </summary>
    int SiBing_Last;
    List<string> ShowTip;
    int TipShowIndex;
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        initSize();
        initShow();
    }
    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
    }

    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];

    }
    void OnEnableData()
    {
        TipShowIndex = 0;
        // Any other ShowID leaves ShowTip unchanged from the last enable.
        if (ShowID == 0 || ShowID == 1 || ShowID == 3 || ShowID == 4)
        {
            ShowTip = new List<string>() {
         AllText.Text_JiaoHuJinDu[517][Mainload.SetData[4]],
         AllText.Text_JiaoHuJinDu[518][Mainload.SetData[4]],
         AllText.Text_JiaoHuJinDu[519][Mainload.SetData[4]]
        };
        }
        else if (ShowID == 2)
        {
            ShowTip = new List<string>() {
         AllText.Text_JiaoHuJinDu[526][Mainload.SetData[4]],
         AllText.Text_JiaoHuJinDu[527][Mainload.SetData[4]],
         AllText.Text_JiaoHuJinDu[528][Mainload.SetData[4]]
        };
        }
    }
    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        // All icons are hidden first, so only the child named by ShowID (for example "2") stays
        // visible.
        transform.Find("IconShow").Find(ShowID.ToString()).gameObject.SetActive(true);
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2);
        Invoke("ShowBT", 2.5f);
    }
    void TipShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        TipShowIndex += 1;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        if (ShowID == 0 || ShowID == 1)
        {
            // The score is units × Zhanli_Diao × (0.7 + ZhongC_Diao/100), rounded up. For example,
            // 1000 units, 1.5 and 50 give 1000 × 1.5 × 1.2 = 1800, and ShowID 0 passes it negated.
            int R1 = Mathf.CeilToInt(JunNum_Diao * Zhanli_Diao * (0.7f + ZhongC_Diao * 0.01f));
            if (ShowID == 0)
                R1 = -R1;
            transform.Find("TipD").GetComponent<Text>().text = FormulaData.HuoPin_Other(ShijiaIndexA, EnemyNumA, ShijiaIndexB, R1);//交战成果

            // Losses are JunNum_Diao × (random draw + 1) / 10, rounded up, so 2000 units with a
            // draw of 1 lose 400. Any result over 1500 is replaced by 1000 plus GetRanom(500).
            int SiSunSH = Mathf.CeilToInt((float)JunNum_Diao * (float)(TrueRandom.GetRanom(3) + 1) / 10f);
            if (SiSunSH > 1500)
                SiSunSH = 1000 + TrueRandom.GetRanom(500);
            SiBing_Last = JunNum_Diao - SiSunSH;
            transform.Find("TipD").GetComponent<Text>().text = transform.Find("TipD").GetComponent<Text>().text + AllText.Text_UIA[1584][Mainload.SetData[4]].Replace("@", SiSunSH.ToString());
        }
        else if (ShowID == 2)
        {
            // The index comes from field 1 of the head event: part 3 after splitting on '|', then
            // part 1 after splitting on '@'. Field 0 of that Fudi_now row holds "city|xian"
            // indices.
            int FuDiN = int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[1]);
            int CityN = int.Parse(Mainload.Fudi_now[FuDiN][0].Split('|')[0]);
            int XianN = int.Parse(Mainload.Fudi_now[FuDiN][0].Split('|')[1]);
            // Twice the score is compared with the product of fields 1 and 2 of the target record.
            // For example, a score of 1800 gives 3600, which beats 1000 × 3 = 3000.
            if (JunNum_Diao * Zhanli_Diao * (0.7f + ZhongC_Diao * 0.01f) * 2 > float.Parse(Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[1]) * float.Parse(Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[2]))
            {
                // Losses are units × (draw + 1) / 20, rounded up, and never exceed field 1 of the
                // target record. For example, 1000 units with draw + 1 = 3 lose 150.
                int SiunSR = Mathf.CeilToInt(JunNum_Diao * (((TrueRandom.GetRanom(4) + 1)) / 20f));
                if (SiunSR > int.Parse(Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[1]))
                    SiunSR = int.Parse(Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[1]);
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[529][Mainload.SetData[4]].Replace("@", SiunSR.ToString());

                SiBing_Last = JunNum_Diao - SiunSR;
            }
            else
            {
                // This branch omits the 0.7 term. With fields 2000 and 3, 1000 units, Zhanli 1.5
                // and ZhongC 50, it gives CeilToInt((6000 - 750) / 3) = 1750, which replaces field
                // 1 while fields 0, 2 and 3 are kept.
                int TroopLost = Mathf.CeilToInt((float.Parse(Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[1]) * float.Parse(Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[2]) - JunNum_Diao * Zhanli_Diao * ZhongC_Diao * 0.01f) / float.Parse(Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[2]));

                Mainload.CityData_now[CityN][XianN + 1][5] = Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[0] + '|' + (TroopLost).ToString() + '|' + Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[2]+ '|' + Mainload.CityData_now[CityN][XianN + 1][5].Split('|')[3];

                // Each of the three scans picks rows whose location part matches FuDiN, whose
                // stored value is beaten by a 150 roll, and that then pass a 10-in-100 roll. Each
                // list also needs its own status field to match.
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.Member_now[i][15] == "0" && Mainload.Member_now[i][3].Split('|')[0] == FuDiN.ToString() && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_now[i][8]) && TrueRandom.GetRanom(100) < 10)
                        FormulaData.Member_now_Dead(i, "8", 0);
                }
                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    if (Mainload.Member_qu[i][11] == "0" && Mainload.Member_qu[i][4].Split('|')[0] == FuDiN.ToString() && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_qu[i][7]) && TrueRandom.GetRanom(100) < 10)
                    {
                        FormulaData.Member_qu_Dead(i, "8", 0);
                        // Stepping back keeps the scan on slot i in case the call removed the
                        // current row and shifted the next one into it.
                        i--;
                    }
                }
                for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                {
                    if (Mainload.MenKe_Now[i][10] == "0" || Mainload.MenKe_Now[i][10] == "21" || Mainload.MenKe_Now[i][10] == "22" || Mainload.MenKe_Now[i][10] == "23" || Mainload.MenKe_Now[i][10] == "24")
                    {
                        if (Mainload.MenKe_Now[i][9].Split('|')[0] == FuDiN.ToString() && TrueRandom.GetRanom(150) > float.Parse(Mainload.MenKe_Now[i][5]) && TrueRandom.GetRanom(100) < 10)
                        {
                            FormulaData.MenKe_Dead(i);
                            i--;
                        }
                    }
                }
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[530][Mainload.SetData[4]];

                // A failed attempt returns no units.
                SiBing_Last = 0;
            }
        }
        else if (ShowID == 3 || ShowID == 4) {

            // Same score as above; here ShowID 4 passes it negated to FormulaData.ZaoFan_FanWang.
            int R1 = Mathf.CeilToInt(JunNum_Diao * Zhanli_Diao * (0.7f + ZhongC_Diao * 0.01f));
            if (ShowID == 4)
                R1 = -R1;
            transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZaoFan_FanWang(ShijiaIndexA, R1);//交战成果

            int SiSunSH = Mathf.CeilToInt((float)JunNum_Diao * (float)(TrueRandom.GetRanom(3) + 1) / 10f);
            // This cap is higher than for ShowID 0 and 1: losses above 3000 become 2000 plus
            // GetRanom(1000).
            if (SiSunSH > 3000)
                SiSunSH = 2000 + TrueRandom.GetRanom(1000);
            SiBing_Last = JunNum_Diao - SiSunSH;
            transform.Find("TipD").GetComponent<Text>().text = transform.Find("TipD").GetComponent<Text>().text + AllText.Text_UIA[1584][Mainload.SetData[4]].Replace("@", SiSunSH.ToString());

        }

    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // SiBing_Last is set in ResultShow at 2 s, and the button only appears at 2.5 s, so it
        // always holds this pass's count.
        transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().BackSiBing(SiBing_Last);
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
