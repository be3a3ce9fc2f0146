/*
 * Plays a timed reveal of three fixed tip lines and a result line. On confirmation, it moves one
 * entry out of the current scene's Mainload.Member_Qinglou list into either Mainload.Member_qu or
 * Mainload.MenKe_Now. Start wires the button and fills the localized texts. OnEnable resets the
 * reveal counter, rereads the scene index and schedules the reveal with Invoke. The public index
 * fields and JunNum_Diao are read when the reveal and the confirmation run. ResultShow and SureBT
 * test the same condition, so the line shown matches the branch SureBT takes if the data has not
 * changed in between.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.Button;

public class ShopPanelRS : MonoBehaviour
{
    /// <summary>
    /// Read only in SureBT, where a random amount is subtracted from it to get the count sent back
    /// to PanelQR.
    /// </summary>
    public int JunNum_Diao;

    public float Zhanli_Diao;
    public float ZhongC_Diao;
    /// <summary>
    /// Index into Mainload.Member_Qinglou[SceneIndex] of the entry this panel handles. SureBT
    /// removes that entry at its end, so the index no longer points at it afterwards.
    /// </summary>
    public int MemberIndex_QingLou;
    /// <summary>
    /// Index into Mainload.Member_now of the member compared in ResultShow and SureBT, and updated
    /// in SureBT's first branch.
    /// </summary>
    public int MemberIndex_now;
    private int SiBing_Last;
    /// <summary>
    /// Three localized lines that TipShow shows in turn, indexed by TipShowIndex.
    /// </summary>
    private List<string> ShowTip;
    /// <summary>
    /// Counts TipShow calls since the last enable and selects TipA, TipB, then TipC. OnEnableData
    /// resets it to 0.
    /// </summary>
    private int TipShowIndex;
    /// <summary>
    /// Second '|' segment of Mainload.SceneID, so a SceneID of "x|3" gives 3. It is reread on every
    /// enable.
    /// </summary>
    private int SceneIndex;

    void Start()
    {
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });

        // On the first activation OnEnable has already run and scheduled the reveal. Its earliest
        // delayed call is 0.5 s away, so ShowTip is filled before TipShow reads it.
        initSize();
        initData();
        initShow();
    }

    private void OnEnable()
    {
        // Starting from zero scale lets the DOScale tween below pop the panel in with an OutBack
        // overshoot over 0.3 s.
        this.transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();

        this.transform.DOScale(1.0f, 0.3f).SetEase(Ease.OutBack);
    }


    private void initSize()
    {
        // Mainload.SetData[4] is the column index used everywhere here to pick from AllText
        // tables. A value of 0 gives all four tip labels 18-point text, and any other value gives
        // 16.
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            this.transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            this.transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            this.transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            this.transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            this.transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            this.transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }


    private void initData()
    {
        ShowTip = new List<string> { AllText.Text_JiaoHuJinDu[509][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[510][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[511][Mainload.SetData[4]] };
    }


    private void initShow()
    {
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        TipShowIndex = 0;
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    private void OnEnableShow()
    {

        // Hides every line and the button first, so the staggered Invoke calls reveal them one at
        // a time on each opening: tips at 0.5, 1.0 and 1.5 s, the result at 2.0 s, the button at
        // 2.5 s.
        this.transform.Find("TipA").gameObject.SetActive(false);
        this.transform.Find("TipB").gameObject.SetActive(false);
        this.transform.Find("TipC").gameObject.SetActive(false);
        this.transform.Find("TipD").gameObject.SetActive(false);
        this.transform.Find("SureBT").gameObject.SetActive(false);
        this.Invoke("TipShow", 0.5f);
        this.Invoke("TipShow", 1.0f);
        this.Invoke("TipShow", 1.5f);
        this.Invoke("ResultShow", 2.0f);
        this.Invoke("ShowBT", 2.5f);
    }

    private void TipShow()
    {
        // An index above 2 only advances the counter. With the three scheduled calls the counter
        // ends at 3.
        if (TipShowIndex == 0)
        {
            this.transform.Find("TipA").gameObject.SetActive(true);
            this.transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            this.transform.Find("TipB").gameObject.SetActive(true);
            this.transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            this.transform.Find("TipC").gameObject.SetActive(true);
            this.transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        TipShowIndex += 1;
    }

    private void ResultShow()
    {
        this.transform.Find("TipD").gameObject.SetActive(true);
        // Compares segment 4 of the entry's field 3 with segment 4 of the member's field 4.
        // FormulaData.isCanNaQie is consulted only when they differ. Only if both tests pass does
        // TipD get text 512, with '@' replaced by segment 0 of the member's field 4; otherwise it
        // gets text 513.
        if (Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][3].Split('|')[4] != Mainload.Member_now[MemberIndex_now][4].Split('|')[4])
        {
            if (FormulaData.isCanNaQie(-1, MemberIndex_now))
            {
                this.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[512][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberIndex_now][4].Split('|')[0]);
            }
            else
            {
                this.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[513][Mainload.SetData[4]];
            }
        }
        else
        {
            this.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[513][Mainload.SetData[4]];
        }
    }

    private void ShowBT()
    {
        this.transform.Find("SureBT").gameObject.SetActive(true);
    }

    /// <summary>
    /// Steps run in a fixed order: report the remaining count to PanelQR, copy the entry into one
    /// of two lists, update related records, then remove the entry and close.
    /// </summary>
    private void SureBT()
    {
        // Clamped at zero. For example, JunNum_Diao 1 minus a random result of 2 gives -1, which
        // is stored as 0.
        SiBing_Last = JunNum_Diao - TrueRandom.GetRanom(2);
        if (SiBing_Last < 0)
        {
            SiBing_Last = 0;
        }
        this.transform.parent.Find("PanelQR").GetComponent<ShopPanelQR>().BackSiBing(SiBing_Last);

        //MenKe
        string[] Info_RR = Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][3].Split('|');
        // Same test as ResultShow, evaluated again at click time. True appends a record to
        // Mainload.Member_qu; false appends one to Mainload.MenKe_Now, made from the entry's field
        // 3 segments 0 to 8 plus "null".
        if (Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][3].Split('|')[4] != Mainload.Member_now[MemberIndex_now][4].Split('|')[4] &&
            FormulaData.isCanNaQie(-1, MemberIndex_now))
        {
            string[] Info_LQMan = Mainload.Member_now[MemberIndex_now][3].Split('|');
            // Taken from field 26 before that field is rewritten further down. A value of "1" or
            // "3" gives "1" and also triggers RelaxFuqiEffect_ChiCu.
            string BabyNum = "0";
            if (Mainload.Member_now[MemberIndex_now][26] == "1" || Mainload.Member_now[MemberIndex_now][26] == "3")
            {
                BabyNum = "1";
                FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex_now);
            }

            // Set when any '|' entry of the member's field 23 has "0" or "1" before its first '@';
            // only if none does is the entry's field 17 checked the same way. For example,
            // "2@a|1@b" sets it on the second entry. MemberQu_Relaxinit receives it.
            bool FuqiCG = false;
            string[] FuqiInfo = Mainload.Member_now[MemberIndex_now][23].Split('|');
            string[] FuqiInfo_V = Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][17].Split('|');
            for (int i = 0; i < FuqiInfo.Length; i++)
            {
                if (FuqiInfo[i].Split('@')[0] == "0" || FuqiInfo[i].Split('@')[0] == "1")
                {
                    FuqiCG = true;
                    break;
                }
            }
            if (!FuqiCG)
            {
                for (int i = 0; i < FuqiInfo_V.Length; i++)
                {
                    if (FuqiInfo_V[i].Split('@')[0] == "0" || FuqiInfo_V[i].Split('@')[0] == "1")
                    {
                        FuqiCG = true;
                        break;
                    }
                }
            }
            //写入对象
            Mainload.Member_qu.Add(new List<string> {
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][1],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][2],
                    Info_RR[0]+"|-100|"+Info_RR[2]+"|"+Info_RR[3]+"|"+ Info_RR[4]+"|"+ Info_RR[5]+"|"+ Info_RR[6]+"|"+ Info_RR[7]+"|"+ Info_RR[8]+"|"+Mainload.Member_now[MemberIndex_now][0]+"|"+ Info_RR[1]+"|null",
                    "null",
                    Info_LQMan[0]+"|"+Info_LQMan[1]+"|null|"+Info_LQMan[3],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][4],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][5],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][6],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][7],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][8],
                    (TrueRandom.GetRanom(20)+80).ToString(),
                    "0",
                    (TrueRandom.GetRanom(20)+20).ToString(),
                    "0",
                    "null|null|null",
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][10],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][11],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][9],
                    "-1",
                    (TrueRandom.GetRanom(70)+30).ToString(),
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][12],
                    "0|0|0|0|0|0|0",
                    Mainload.Member_now[MemberIndex_now][32].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex_now][32].Split('|')[1]+"|0|0|0|0",
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][15],
                    FormulaData.NoChild(int.Parse(Info_RR[4])),
                    "0",
                    "null",
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][17],
                    "null",
                    BabyNum,
                    "0@0@0@-1@-1|0",
                    FormulaData.MemberQu_Relaxinit(FuqiCG,Mainload.Member_now[MemberIndex_now][7],Mainload.Member_now[MemberIndex_now][8],Mainload.Member_now[MemberIndex_now][9],Mainload.Member_now[MemberIndex_now][10],Mainload.Member_now[MemberIndex_now][20],Mainload.Member_now[MemberIndex_now][5],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][5]
                    ,Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][6],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][7],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][8],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][10],Info_RR[8],0,3),
                    "-1|0|0"
            });
            // Segment 4 of the entry's field 3 picks the story codes: "0" uses 80 and 82, anything
            // else 79 and 81. The second call targets Member_qu.Count - 1, the record added just
            // above, so the Add must come first.
            if (Info_RR[4] == "0")
            {
                //女方故事
                FormulaData.AddMemberStory(0, -1, MemberIndex_now, "80", FormulaData.GetShijiaName(-100, false), Info_RR[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "82", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex_now][4].Split('|')[0]);
            }
            else
            {
                //女方故事
                FormulaData.AddMemberStory(0, -1, MemberIndex_now, "79", FormulaData.GetShijiaName(-100, false), Info_RR[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "81", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex_now][4].Split('|')[0]);
            }
            // Steps field 26: "0" becomes "1", and "2", "4", "5" or "6" become "3". An existing
            // "1" or "3" instead increments field 39 by one. Any other value is left unchanged.
            if (Mainload.Member_now[MemberIndex_now][26] == "0")
            {
                Mainload.Member_now[MemberIndex_now][26] = "1";
            }
            else if (Mainload.Member_now[MemberIndex_now][26] == "2" || Mainload.Member_now[MemberIndex_now][26] == "4" || Mainload.Member_now[MemberIndex_now][26] == "5" || Mainload.Member_now[MemberIndex_now][26] == "6")
            {
                Mainload.Member_now[MemberIndex_now][26] = "3";
            }
            else if (Mainload.Member_now[MemberIndex_now][26] == "1" || Mainload.Member_now[MemberIndex_now][26] == "3")
            {
                Mainload.Member_now[MemberIndex_now][39] = (int.Parse(Mainload.Member_now[MemberIndex_now][39]) + 1).ToString();
            }

            // A field 34 value of zero or less is reset to a random result plus 1.
            if (int.Parse(Mainload.Member_now[MemberIndex_now][34]) <= 0)
            {
                Mainload.Member_now[MemberIndex_now][34] = (TrueRandom.GetRanom(2) + 1).ToString();
            }

            // When segment 0 of the member's field 3 is not "null", it is used as an index into
            // Mainload.Fudi_now. That record's field 5 is incremented by one before
            // Fudi_HSB_Member runs on the same index.
            if (Mainload.Member_now[MemberIndex_now][3].Split('|')[0] != "null")
            {
                //我有房产
                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_now][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_now][3].Split('|')[0])][5]) + 1).ToString();
                FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex_now][3].Split('|')[0]), -1);
            }
        }
        else
        {
            //对家丁操作
            Mainload.MenKe_Now.Add(new List<string> {
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][1],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][2],
                    Info_RR[0]+"|"+Info_RR[1]+"|"+Info_RR[2]+"|"+Info_RR[3]+"|"+ Info_RR[4]+"|"+ Info_RR[5]+"|"+ Info_RR[6]+"|"+ Info_RR[7]+"|"+ Info_RR[8]+"|null",
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][4],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][5],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][6],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][7],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][8],
                    (TrueRandom.GetRanom(20)+10).ToString(),
                    "0|null|null",
                    "0",
                    (TrueRandom.GetRanom(9)+2).ToString(),
                    "1",
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][10],
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][11],
                    (TrueRandom.GetRanom(40)+10).ToString(),
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][15],
                    "-1",//18
                    "0",
                    FormulaData.GetTiliMax(int.Parse(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][4])).ToString(),
                    "0",//21
                    Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][17]
            });
        }
        // Removal comes last because every step above reads the entry through MemberIndex_QingLou.
        // Removing it shifts later entries down by one.
        Mainload.Member_Qinglou[SceneIndex].RemoveAt(MemberIndex_QingLou);
        // Clears the shared open flag and hides the panel; the next OnEnable restarts the reveal.
        Mainload.isShopPanelOpen = false;
        this.gameObject.SetActive(false);
    }


}
