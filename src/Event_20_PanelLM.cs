/*
 * Gathers troops from every fief and terrain pool and passes the selection to the sibling PanelNO.
 * Each enable resets the selection and rebuilds one PerSiBingCanDiao row per JunYing_now entry.
 * The public ChangeNum keeps a running troop count together with count-weighted averages of two
 * strength values. SureBT commits the pick: it calls ReduceNum on every row, fills PanelNO and
 * switches to it. BackSiBing later returns surviving troops to the pools in proportion to what
 * each pool sent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelLM : MonoBehaviour
{
    /// <summary>
    /// These values are copied unchanged to PanelNO in SureBT.
    /// </summary>
    public int ShowID;
    public int FanWangIndex;
    public int EnemyNum;
    public string FudiIndex;
    public int ShijiaIndex;
    /// <summary>
    /// The list is rebuilt on every enable with each count at 0; BackSiBing reads only the count.
    /// </summary>
    public List<List<int>> SiBingOut_ForJunYing;//分别对应： 封底Index，地形Index，数量

    private GameObject PerSiBingCanDiaoA;
    private int SiBingNum_Select;
    /// <summary>
    /// Both values are count-weighted averages over all troops currently selected.
    /// </summary>
    private float zhanli_Select, ZhongC_Select;
    private void Awake()
    {
        PerSiBingCanDiaoA = (GameObject)Resources.Load("PerSiBingCanDiao");
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }


    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1569][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        SiBingNum_Select = 0;
        zhanli_Select = 0;
        ZhongC_Select = 0;
        // A new list is created on each enable, so BackSiBing only sees pools listed since the
        // latest enable.
        SiBingOut_ForJunYing = new List<List<int>>();
    }
    private void OnEnableShow()
    {
        SiBingNumShow();

        for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed while every
            // old row is removed.
            Destroy(transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int HangNum = 0;
        for (int i = 0; i < Mainload.JunYing_now.Count; i++)
        {
            for (int j = 0; j < Mainload.JunYing_now[i].Count; j++)
            {
                SiBingOut_ForJunYing.Add(new List<int>() { i, j, 0 });

                GameObject siBingRow = Instantiate(PerSiBingCanDiaoA);
                siBingRow.transform.GetComponent<PerSiBingCanDiao>().ShowID = 2;
                siBingRow.transform.GetComponent<PerSiBingCanDiao>().FengDiIndex = i;
                siBingRow.transform.GetComponent<PerSiBingCanDiao>().DiXingIndex = j;
                siBingRow.transform.SetParent(transform.Find("AllSiBing").Find("Viewport").Find("Content"));
                siBingRow.transform.localScale = new Vector3(1, 1, 1);
                // Rows are 90 units apart from y -50, and Content grows to 50 + 90 per row; with 3
                // rows, the last sits at y -230 in a 320-unit Content.
                siBingRow.transform.localPosition = new Vector3(0, -50 - 90 * HangNum, 0);
                HangNum++;
            }
        }
        transform.Find("AllSiBing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 90 * HangNum);
    }
    private void SiBingNumShow()
    {
        transform.Find("SiBingNum").GetComponent<Text>().text = AllText.Text_UIA[1559][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(SiBingNum_Select));
    }
    public void ChangeNum(int Num, float zhanli, float zhongC)
    {
        // The averages merge by weight; for example, 100 troops at 10 plus 50 at 16 give (1000 +
        // 800) / 150 = 12.
        if (SiBingNum_Select + Num > 0)
        {
            zhanli_Select = (zhanli_Select * SiBingNum_Select + zhanli * Num) / (SiBingNum_Select + Num);
            ZhongC_Select = (ZhongC_Select * SiBingNum_Select + zhongC * Num) / (SiBingNum_Select + Num);
        }
        else
        {
            // When the net count drops to zero or below, both averages reset to 0 instead of
            // dividing by a non-positive count.
            zhanli_Select = 0;
            ZhongC_Select = 0;
        }
        SiBingNum_Select += Num;
        SiBingNumShow();
    }
    private void SureBT()
    {
        if (SiBingNum_Select > 0)
        {
            for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
            {
                // ReduceNum is called on every row, not only the rows with a selection.
                transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerSiBingCanDiao>().ReduceNum();
            }

            transform.parent.Find("PanelNO").GetComponent<Event_20_PanelNO>().ShowID = ShowID;
            transform.parent.Find("PanelNO").GetComponent<Event_20_PanelNO>().FanWangIndex = FanWangIndex;
            transform.parent.Find("PanelNO").GetComponent<Event_20_PanelNO>().JunNum_Diao = SiBingNum_Select;
            transform.parent.Find("PanelNO").GetComponent<Event_20_PanelNO>().Zhanli_Diao = zhanli_Select;
            transform.parent.Find("PanelNO").GetComponent<Event_20_PanelNO>().ZhongC_Diao = ZhongC_Select;
            transform.parent.Find("PanelNO").GetComponent<Event_20_PanelNO>().EnemyNum = EnemyNum;
            transform.parent.Find("PanelNO").GetComponent<Event_20_PanelNO>().FudiIndex = FudiIndex;
            transform.parent.Find("PanelNO").GetComponent<Event_20_PanelNO>().ShijiaIndex = ShijiaIndex;
            transform.parent.Find("PanelNO").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            // With nothing selected, the panel stays open and queues tip 16.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }
    public void BackSiBing(int SiBing_Last)//按出兵比例返还士兵，会有舍入现象
    {
        int SiBing_All = 0;//总的选择兵力
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            SiBing_All += SiBingOut_ForJunYing[i][2];
        }

        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            // Each pool gets back its share of the survivors, rounded; pools that sent 60 and 40
            // with 25 survivors receive 15 and 10, while three pools that sent 1 each with 2
            // survivors receive 1 apiece, 3 in total.
            int SiBing_Hui = Mathf.RoundToInt((float)SiBing_Last * ((float)SiBingOut_ForJunYing[i][2] / (float)SiBing_All));
            // Pool counts are stored as strings, so each one is parsed, increased and written
            // back.
            Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2] = (int.Parse(Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2]) + SiBing_Hui).ToString();
        }
    }


    private void CloseBT()
    {
        // Closing calls ShowSelectBT on PanelA before hiding this panel, and the selection is not
        // committed.
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
