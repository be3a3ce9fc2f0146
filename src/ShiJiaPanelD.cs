/*
 * Lets the player pick soldiers from Mainload.JunYing_now for a dispatch and passes the result to
 * PanelE. Each time the panel is enabled, the selection is cleared and one row is built per inner
 * entry of JunYing_now. ChangeNum keeps a running count plus count-weighted strength and weight
 * averages. SureBT copies these values into PanelE, then shows PanelE and hides GoInPanel and this
 * panel. PanelE later calls BackSiBing to add the surviving soldiers back into JunYing_now.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShiJiaPanelD : MonoBehaviour
{
    public int ShowID;
    public int MemberClass_ZhuShuai;
    public int MemberIndex_ZhuShuai;
    /// <summary>
    /// Row prefab, loaded once in Awake and cloned for every entry in OnEnableShow.
    /// </summary>
    private GameObject PerSiBingCanDiaoA;
    /// <summary>
    /// One entry per row, in row order: [0] is the outer index into JunYing_now, [1] is the inner
    /// index, and [2] is a count that starts at 0 and weights the split in BackSiBing.
    /// </summary>
    public List<List<int>> SiBingOut_ForJunYing;
    /// <summary>
    /// Running total of selected soldiers; ChangeNum keeps zhanli_Select and ZhongC_Select as
    /// count-weighted averages alongside it.
    /// </summary>
    private int SiBingNum_Select;
    private float zhanli_Select;
    private float ZhongC_Select;

    void Awake()
    {
        PerSiBingCanDiaoA = (GameObject)Resources.Load("PerSiBingCanDiao");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }

    void OnEnable()
    {
        // Unity calls OnEnable before Start on first activation, so every opening resets the
        // selection before the rows are rebuilt.
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1558][Mainload.SetData[4]];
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
        //如果数量太多，要有滑动条
        for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during this
            // loop and GetChild(i) reaches every old row.
            Destroy(transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int Num_now = 0;
        for (int k = 0; k < Mainload.JunYing_now.Count; k++)
        {
            for (int l = 0; l < Mainload.JunYing_now[k].Count; l++)
            {
                SiBingOut_ForJunYing.Add(new List<int> { k, l, 0 });
                GameObject PerSiBingCanDiaoNew = Instantiate(PerSiBingCanDiaoA);
                PerSiBingCanDiaoNew.transform.GetComponent<PerSiBingCanDiao>().ShowID = 0;
                PerSiBingCanDiaoNew.transform.GetComponent<PerSiBingCanDiao>().FengDiIndex = k;
                PerSiBingCanDiaoNew.transform.GetComponent<PerSiBingCanDiao>().DiXingIndex = l;
                PerSiBingCanDiaoNew.transform.SetParent(transform.Find("AllSiBing").Find("Viewport").Find("Content"));
                PerSiBingCanDiaoNew.transform.localScale = new Vector3(1, 1, 1);
                // Rows step down 90 units from -50. With three rows, y is -50, -140 and -230, and
                // the content height set below becomes 50 + 90*3 = 320, so the last row can be
                // scrolled to.
                PerSiBingCanDiaoNew.transform.localPosition = new Vector3(0, -50 - 90 * Num_now, 0);
                Num_now++;
            }
        }

        transform.Find("AllSiBing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 90 * Num_now);
    }

    void SiBingNumShow()
    {
        transform.Find("SiBingNum").GetComponent<Text>().text =
            AllText.Text_UIA[1559][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(SiBingNum_Select));
    }

    public void ChangeNum(int Num, float zhanli, float zhongC)
    {
        if (SiBingNum_Select + Num > 0)
        {
            // Folds the change into the count-weighted averages: 10 selected at 5 plus Num 5 at 8
            // gives (50+40)/15 = 6. A negative Num removes units, and if the total reaches 0 or
            // less both averages reset to 0.
            zhanli_Select = (zhanli_Select * SiBingNum_Select + zhanli * Num) / (SiBingNum_Select + Num);
            ZhongC_Select = (ZhongC_Select * SiBingNum_Select + zhongC * Num) / (SiBingNum_Select + Num);
        }
        else
        {
            zhanli_Select = 0;
            ZhongC_Select = 0;
        }
            SiBingNum_Select += Num;
            SiBingNumShow();
    }

    void SureBT()
    {
        if (SiBingNum_Select > 0)
        {
            //已经选择了才能返回
            for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
            {
                transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerSiBingCanDiao>().ReduceNum();
            }
            // Values are written to PanelE before it is activated because PanelE's OnEnable
            // immediately uses ShowID to pick its tips.
            transform.parent.Find("PanelE").GetComponent<ShiJiaPanelE>().ShowID = ShowID;
            transform.parent.Find("PanelE").GetComponent<ShiJiaPanelE>().JunNum_Diao = SiBingNum_Select;
            transform.parent.Find("PanelE").GetComponent<ShiJiaPanelE>().Zhanli_Diao = zhanli_Select;
            transform.parent.Find("PanelE").GetComponent<ShiJiaPanelE>().ZhongC_Diao = ZhongC_Select;
            transform.parent.Find("PanelE").GetComponent<ShiJiaPanelE>().MemberClass_ZhuShuai = MemberClass_ZhuShuai;
            transform.parent.Find("PanelE").GetComponent<ShiJiaPanelE>().MemberIndex_ZhuShuai = MemberIndex_ZhuShuai;
            transform.parent.Find("PanelE").gameObject.SetActive(true);
            transform.parent.Find("GoInPanel").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            //大于0才行
             Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    public void BackSiBing(int SiBing_Last)
    {
        //计算总兵数
        int AllNum_SiBing = 0;
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            AllNum_SiBing = AllNum_SiBing + SiBingOut_ForJunYing[i][2];
        }

        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            // Splits SiBing_Last in proportion to each entry's [2] count and adds the share to the
            // stored string in JunYing_now. Each share is rounded separately, so with counts 1, 1
            // and 1 and 10 left, each entry gets 3 and only 9 are returned.
            int SiBingBack_Num= Mathf.RoundToInt(SiBing_Last * ((float)SiBingOut_ForJunYing[i][2]/ AllNum_SiBing)); ;
            Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2] = (int.Parse(Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2]) + SiBingBack_Num).ToString();
        }
    }

    void CloseBT()
    {
        // Goes back to PanelC without clearing anything; OnEnable resets the selection on the next
        // opening.
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
