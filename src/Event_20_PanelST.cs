/*
 * Lets the player pick soldiers from every entry of Mainload.JunYing_now to send against an enemy.
 * Each time it is enabled, it clears the list and builds one PerSiBingCanDiao row per inner entry,
 * recording that entry's position in SiBingOut_ForJunYing. Rows report their changes through
 * ChangeNum, which keeps the total count and the count-weighted averages of zhanli and ZhongC.
 * Confirming asks every row to ReduceNum and hands the totals to sibling PanelTU. BackSiBing later
 * spreads the returning soldiers back over the recorded entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//艾，这琐碎多了去了
public class Event_20_PanelST : MonoBehaviour
{
    public int ShowID;
    public int EnemyNum;
    public int ShijiaIndexA;
    public int ShijiaIndexB;

    /// <summary>
    /// Each record is {outer index, inner index, weight}. The weight starts at 0, and BackSiBing
    /// uses it to share out returns.
    /// </summary>
    public List<List<int>> SiBingOut_ForJunYing;

    GameObject PerSiBingCanDiaoA;//司兵的预制体
    int SiBingNum_Select;
    float zhanli_Select;
    float ZhongC_Select;

    void Awake()
    {
        // Loaded once in Awake, so every rebuild in OnEnableShow can instantiate from it.
        PerSiBingCanDiaoA = Resources.Load("PerSiBingCanDiao") as GameObject;
    }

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

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1569][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        SiBingNum_Select = 0;
        zhanli_Select = 0;
        ZhongC_Select = 0;
        SiBingOut_ForJunYing = new List<List<int>>();
    }

    void OnEnableShow()
    {
        SiBingNumShow();

        for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays constant and
            // indexing by i reaches every old row.
            Destroy(transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int o = 0;//这个是物品预制体出现的下标
        for (int a = 0; a < Mainload.JunYing_now.Count; a++)
        {
            for (int b = 0; b < Mainload.JunYing_now[a].Count; b++)
            {
                // Records are added in the same order the rows are built, one per inner entry.
                SiBingOut_ForJunYing.Add(new List<int>() { a, b, 0 });

                GameObject B = Instantiate(PerSiBingCanDiaoA);
                B.transform.GetComponent<PerSiBingCanDiao>().ShowID = 5;
                B.transform.GetComponent<PerSiBingCanDiao>().FengDiIndex = a;
                B.transform.GetComponent<PerSiBingCanDiao>().DiXingIndex = b;
                B.transform.SetParent(transform.Find("AllSiBing").Find("Viewport").Find("Content"));
                B.transform.localScale = new Vector3(1, 1, 1);
                // Rows are stacked 90 units apart starting 50 down. Three rows sit at -50, -140
                // and -230, and the content height below becomes 50 + 90 * 3 = 320.
                B.transform.localPosition = new Vector3(0, -50 - 90 * o, 0);
                o++;
            }
        }

        transform.Find("AllSiBing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 90 * o);
    }

    void SiBingNumShow()
    {
        transform.Find("SiBingNum").GetComponent<Text>().text = AllText.Text_UIA[1559][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(SiBingNum_Select).ToString());
    }

    public void ChangeNum(int Num, float zhanli, float zhongC)
    {
        // Keeps a running weighted average. With 100 soldiers selected at 2.0, adding 50 at 5.0
        // gives (200 + 250) / 150 = 3.0, and removing those 50 brings it back to 2.0. When the
        // total would drop to 0 or below, the averages reset to 0 instead of dividing by zero.
        // Going from 0 to n simply takes the incoming values.
        if (SiBingNum_Select + Num > 0) //就是选择从0变到1，重新赋值，别的时候就是正常选择
        {
            zhanli_Select = (zhanli_Select * SiBingNum_Select + zhanli * Num) / (SiBingNum_Select + Num);
            ZhongC_Select = (ZhongC_Select * SiBingNum_Select + zhongC * Num) / (SiBingNum_Select + Num);
        }
        else
        {
            zhanli_Select = 0;
            ZhongC_Select = 0;
        }

        SiBingNum_Select = SiBingNum_Select + Num;
        SiBingNumShow();
    }

    void SureBT()
    {
        if (SiBingNum_Select > 0)
        {
            // Each row applies its own selection through ReduceNum before the totals move on.
            for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
            {
                transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerSiBingCanDiao>().ReduceNum();
            }

            // All of PanelTU's fields are set before SetActive(true), so they are ready when it is
            // enabled.
            transform.parent.Find("PanelTU").GetComponent<Event_20_PanelTU>().ShowID = ShowID;
            transform.parent.Find("PanelTU").GetComponent<Event_20_PanelTU>().JunNum_Diao = SiBingNum_Select;
            transform.parent.Find("PanelTU").GetComponent<Event_20_PanelTU>().Zhanli_Diao = zhanli_Select;
            transform.parent.Find("PanelTU").GetComponent<Event_20_PanelTU>().ZhongC_Diao = ZhongC_Select;
            transform.parent.Find("PanelTU").GetComponent<Event_20_PanelTU>().EnemyNumA = EnemyNum;
            transform.parent.Find("PanelTU").GetComponent<Event_20_PanelTU>().ShijiaIndexA = ShijiaIndexA;
            transform.parent.Find("PanelTU").GetComponent<Event_20_PanelTU>().ShijiaIndexB = ShijiaIndexB;
            transform.parent.Find("PanelTU").gameObject.SetActive(true);


            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    public void BackSiBing(int SiBing_Last) //感觉把司兵委派 写在这比较好
    {
        // The sum of all record weights is the denominator, so each entry gets its share of
        // SiBing_Last.
        float allPro = 0; //计算所有的权重
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            allPro = allPro + SiBingOut_ForJunYing[i][2];
        }

        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            // Each share is rounded on its own. Weights 30 and 10 with 20 returning give 15 and 5,
            // while three equal weights with 10 give 3 each.
            int SiBing_Show = Mathf.RoundToInt(SiBing_Last * (SiBingOut_ForJunYing[i][2] / allPro));
            // The share is added to column 2 of the matching JunYing_now entry, which is stored as
            // a string.
            Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2] = (int.Parse(Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2]) + SiBing_Show).ToString();
        }
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();//要在事件的A那里显示选项
        gameObject.SetActive(false);
    }
}
