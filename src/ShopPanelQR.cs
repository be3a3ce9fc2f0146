/*
 * Lists every entry of Mainload.JunYing_now as a PerSiBingCanDiao row and keeps a running total
 * and weighted averages, which the rows report through ChangeNum. On confirm it calls ReduceNum on
 * each row and passes the totals and member indices to PanelRS. BackSiBing later spreads a number
 * back over JunYing_now in proportion to the third field of each SiBingOut_ForJunYing entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
//军营-抽兵
public class ShopPanelQR : MonoBehaviour
{
    /// <summary>
    /// Neither index is used here; both are copied to ShopPanelRS by SureBT.
    /// </summary>
    public int MemberIndex_QingLou;
    public int MemberIndex_now;
    /// <summary>
    /// Each entry is {a, b, count}: a and b index JunYing_now[a][b], and count starts at 0 and is
    /// the weight BackSiBing uses.
    /// </summary>
    public List<List<int>> SiBingOut_ForJunYing;
    //private
    GameObject PerSiBingCanDiaoA;
    int SiBingNum_Select;
    float zhanli_Select, ZhongC_Select;
    //Awake
    void Awake()
    {
        // The prefab is loaded in Awake, which runs before the first OnEnable, so it is ready when
        // OnEnableShow instantiates rows.
        PerSiBingCanDiaoA = (GameObject)Resources.Load("PerSiBingCanDiao");
    }
    //Start
    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    //OnEnable
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1558][Mainload.SetData[4]];
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // Totals and the entry list are reset on every opening and rebuilt in OnEnableShow, so
        // they stay aligned with the rows created there.
        SiBingNum_Select = 0;
        zhanli_Select = 0;
        ZhongC_Select = 0;
        SiBingOut_ForJunYing = new List<List<int>>();
    }
    void OnEnableShow()
    {
        //兵力
        SiBingNumShow();
        //出征兵
        for (int a = 0; a < this.transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; a++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays constant during
            // this loop.
            Destroy(this.transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }
        int i = 0;
        for (int a = 0; a < Mainload.JunYing_now.Count; a++)
        {
            for (int b = 0; b < Mainload.JunYing_now[a].Count; b++)
            {
                // Entries are added in the same a, b order as the rows are created, one per row.
                SiBingOut_ForJunYing.Add(new List<int> { a, b, 0 });
                GameObject AddGO = Instantiate(PerSiBingCanDiaoA);
                AddGO.transform.GetComponent<PerSiBingCanDiao>().ShowID = 4;
                AddGO.transform.GetComponent<PerSiBingCanDiao>().FengDiIndex = a;
                AddGO.transform.GetComponent<PerSiBingCanDiao>().DiXingIndex = b;
                AddGO.transform.SetParent(this.transform.Find("AllSiBing").Find("Viewport").Find("Content"));
                AddGO.transform.localScale = new Vector3(1, 1, 1);
                // Rows are stacked 90 units apart from y = -50, and the content height is 50 + 90
                // × count. For example, three rows sit at -50, -140 and -230 in a height of 320.
                AddGO.transform.localPosition = new Vector3(0, -50 - 90 * i, 0);
                i++;
            }
        }
        this.transform.Find("AllSiBing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 90 * i);
    }
    //SiBingNumShow
    void SiBingNumShow()
    {
        this.transform.Find("SiBingNum").GetComponent<Text>().text = AllText.Text_UIA[1559][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(SiBingNum_Select));
    }
    //ChangeNum
    public void ChangeNum(int Num, float zhanli, float zhongC)
    {
        // Num may be negative. When the new total is above 0, each average is reweighted by count.
        // For example, 10 at zhanli 5 plus 30 at 9 gives (50 + 270) / 40 = 8. A total of 0 or less
        // resets both averages to 0.
        if(SiBingNum_Select + Num > 0)
        {
            zhanli_Select = (zhanli_Select * SiBingNum_Select + zhanli * Num) / (SiBingNum_Select + Num);
            ZhongC_Select = (ZhongC_Select * SiBingNum_Select + zhongC * Num) / (SiBingNum_Select + Num);
        }
        else
        {
            zhanli_Select = 0;
            ZhongC_Select = 0;
        }
        
        // The total is updated after the averages, because both formulas need the old count.
        SiBingNum_Select += Num;
        SiBingNumShow();
    }
    //SureBT
    void SureBT()
    {
        if (SiBingNum_Select > 0)
        {
            for (int i = 0; i < this.transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
            {
                // Every row under Content is told to ReduceNum before the totals are handed to
                // PanelRS.
                this.transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerSiBingCanDiao>().ReduceNum();
            }
            this.transform.parent.Find("PanelRS").GetComponent<ShopPanelRS>().JunNum_Diao = SiBingNum_Select;
            this.transform.parent.Find("PanelRS").GetComponent<ShopPanelRS>().Zhanli_Diao = zhanli_Select;
            this.transform.parent.Find("PanelRS").GetComponent<ShopPanelRS>().ZhongC_Diao = ZhongC_Select;
            this.transform.parent.Find("PanelRS").GetComponent<ShopPanelRS>().MemberIndex_now = MemberIndex_now;
            this.transform.parent.Find("PanelRS").GetComponent<ShopPanelRS>().MemberIndex_QingLou = MemberIndex_QingLou;
            this.transform.parent.Find("PanelRS").gameObject.SetActive(true);
            this.transform.parent.Find("PanelHI").gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }
    //BackSiBing
    public void BackSiBing(int SiBing_Last)
    {
        int allNum = 0;
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            allNum += SiBingOut_ForJunYing[i][2];
        }
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            // Each entry receives SiBing_Last scaled by its share of the counts, rounded. For
            // example, counts 30 and 10 with SiBing_Last 20 add 15 and 5 to field 2 of their
            // JunYing_now rows. Because each share is rounded separately, the sum can differ from
            // SiBing_Last.
            int ReduceNum = (int)Mathf.Round(SiBing_Last * ((float)SiBingOut_ForJunYing[i][2] / (float)allNum));
            Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2] = (int.Parse(Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2]) + ReduceNum).ToString();
        }
    }
    //CloseBT
    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
