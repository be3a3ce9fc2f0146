/*
 * Runs a timed interaction on a clicked map tile and then hands control back to a sibling PanelA.
 * F_ShanPanelD pops open with a scale tween and shows a tip chosen by ShowID. After set delays it
 * resolves the outcome and reveals buttons: for ShowID 0 it lifts the count stored in slot 5 of
 * the tile's Shan_now row, and for ShowID 1 it may add a row to Kuang_now. Its B button passes the
 * lifted count to F_ShanPanelE, which lists one row per JunYing_now entry, tracks the remaining
 * count through ChangeNum and, on confirm, writes it back to slot 5. Both panels read the scene
 * index from the second '|' field of Mainload.SceneID and the tile from
 * Mainload.DiXingIndex_click.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class F_ShanPanelD : MonoBehaviour
{
    /// <summary>
    /// Must match a child name under ShowIcon, because OnEnableShow finds the icon by
    /// ShowID.ToString().
    /// </summary>
    public int ShowID; //0、审判敌军    1、审判亲族
    private int SceneIndex;
    /// <summary>
    /// Count lifted from the tile in ResultShow; it is reset to zero on every enable and decides
    /// which buttons ShowBT reveals.
    /// </summary>
    private int LiuMinNum_Get;

    private void Start()
    {
        this.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        this.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        this.transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
        // Back shares SelectC's handler, so for ShowID 0 it also returns any lifted count to the
        // tile.
        this.transform.Find("Back").GetComponent<Button>().onClick.AddListener(SelectC);
        initSize();
        initShow();
    }

    private void OnEnable()
    {
        // Starts collapsed so the 0.3 s OutBack tween pops the panel to full size, overshooting
        // past 1 before settling.
        this.transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        this.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initSize()
    {
        // Mainload.SetData[4] also picks the column of every text table used here; the value 0
        // gets the larger font.
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("TipA").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("TipA").GetComponent<Text>().fontSize = 16;
        }
    }

    private void initShow()
    {
        this.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1754][Mainload.SetData[4]];
        this.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1591][Mainload.SetData[4]];
        this.transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // SceneID needs at least two '|'-separated fields with an integer second field; for
        // example "x|3" gives scene index 3.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        LiuMinNum_Get = 0;
    }

    private void OnEnableShow()
    {
        for (int i = 0; i < this.transform.Find("ShowIcon").childCount; i++)
        {
            this.transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false);
        }

        this.transform.Find("ShowIcon").Find(ShowID.ToString()).gameObject.SetActive(true);

        // Buttons stay hidden until ShowBT fires, so no choice can be made before the result is
        // shown.
        this.transform.Find("SelectA").gameObject.SetActive(false);
        this.transform.Find("SelectB").gameObject.SetActive(false);
        this.transform.Find("SelectC").gameObject.SetActive(false);
        if (ShowID == 0)
        {
            this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[610][Mainload.SetData[4]];
        }
        else if (ShowID == 1)
        {
            this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[611][Mainload.SetData[4]];
        }


        // ShowBT reads the LiuMinNum_Get that ResultShow sets, so it must run later; the 0.5 s gap
        // shows the result text before the choices.
        Invoke("ResultShow", 1f);
        Invoke("ShowBT", 1.5f);
    }

    private void ResultShow()
    {
        if (ShowID == 0)
        {
            // Only a positive slot is lifted, and the slot is zeroed while this panel holds the
            // count; the choice handlers write it back or pass it to PanelE.
            if (int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][5]) > 0)
            {
                LiuMinNum_Get = int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][5]);
                Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][5] = "0";
            }

            this.transform.Find("TipA").GetComponent<Text>().text =
                AllText.Text_JiaoHuJinDu[612][Mainload.SetData[4]].Replace("@", LiuMinNum_Get.ToString());
        }
        else if (ShowID == 1)
        {
            // A draw below 25 from a range bounded by 100 adds a group; for example a draw of 24
            // adds one and 25 does not.
            int PerRate = TrueRandom.GetRanom(100);
            if (PerRate < 25)
            {
                //获得一支队伍
                int Perindex = TrueRandom.GetRanom(Mainload.AllKuangdata.Count);
                // Size starts at column 1 and adds a draw bounded by column 2 minus column 1; with
                // 10 and 30 it is 10 plus a draw bounded by 20.
                int PerRenSum = TrueRandom.GetRanom(int.Parse(Mainload.AllKuangdata[Perindex][2]) - int.Parse(Mainload.AllKuangdata[Perindex][1])) +
                              int.Parse(Mainload.AllKuangdata[Perindex][1]);

                // Column 1 is the picked entry and column 2 its size. Column 4 is the AllPropdata
                // value reached through column 3 of the entry, divided by 10 and rounded (47 gives
                // 5). Column 5 copies column 0 of the clicked tile's row.
                Mainload.Kuang_now[SceneIndex].Add(new List<string>
                {
                    "-1",
                    Perindex.ToString(), //狂热队伍
                    PerRenSum.ToString(), //数量
                    "0",
                    Mathf.RoundToInt(float.Parse(Mainload.AllPropdata[int.Parse(Mainload.AllKuangdata[Perindex][3])][0]) / 10f).ToString(),
                    Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][0],
                    "0",
                    "0"
                });
                this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[613][Mainload.SetData[4]].Replace("@", AllText.Text_AllKuang[Perindex][Mainload.SetData[4]]).Replace("$", PerRenSum.ToString());
            }
            else
            {
                this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[614][Mainload.SetData[4]];
            }
        }

        // Set at the end of both branches, whatever the outcome.
        Mainload.isTimeGoDay = true;
    }

    private void ShowBT()
    {
        if (ShowID == 0)
        {
            // Nothing lifted leaves only the exit button; a positive count offers A and B instead.
            if (LiuMinNum_Get <= 0)
            {
                this.transform.Find("SelectA").gameObject.SetActive(false);
                this.transform.Find("SelectB").gameObject.SetActive(false);
                this.transform.Find("SelectC").gameObject.SetActive(true);
            }
            else
            {
                this.transform.Find("SelectA").gameObject.SetActive(true);
                this.transform.Find("SelectB").gameObject.SetActive(true);
                this.transform.Find("SelectC").gameObject.SetActive(false);
            }
        }
        else if (ShowID == 1)
        {
            this.transform.Find("SelectA").gameObject.SetActive(false);
            this.transform.Find("SelectB").gameObject.SetActive(false);
            this.transform.Find("SelectC").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Puts the whole lifted count back on the tile, logs a tip entry and returns to PanelA.
    /// </summary>
    private void SelectA()
    {
        //不送兵
        Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][5] = LiuMinNum_Get.ToString();

        //记录
        Mainload.Tip_Show.Add(new List<string>
        {
            "0",
            AllText.Text_TipShow[386][Mainload.SetData[4]]
        });
        this.transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    private void SelectB()
    {
        // The count must be set before activation, because PanelE's OnEnable shows LiuMinNum at
        // once.
        this.transform.parent.Find("PanelE").GetComponent<F_ShanPanelE>().LiuMinNum = LiuMinNum_Get;
        this.transform.parent.Find("PanelE").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    private void SelectC()
    {
        if (ShowID == 0)
        {
            // The guard leaves a non-positive slot untouched, since ResultShow never changed it.
            if (LiuMinNum_Get > 0)
            {
                Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][5] = LiuMinNum_Get.ToString();
            }
            this.transform.parent.Find("PanelA").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else if (ShowID == 1)
        {
            this.transform.parent.Find("PanelA").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}

public class F_ShanPanelE : MonoBehaviour
{
    /// <summary>
    /// Remaining count, set by F_ShanPanelD before this panel is activated and adjusted through
    /// ChangeNum.
    /// </summary>
    public int LiuMinNum; //流民数量
    private GameObject PerSiBingLiuMinA;
    private int SceneIndex;

    private void Awake()
    {
        // Prefab is loaded once and cloned for each list row.
        PerSiBingLiuMinA = (GameObject)Resources.Load("PerSiBingLiuMinFengdi");
    }

    private void Start()
    {
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void InitShow()
    {
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }


    private void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    private void OnEnableShow()
    {
        LiuMinNumShow();
        //清空
        for (int i = 0; i < this.transform.Find("AllJunYing").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during this
            // loop and every old row is removed.
            Destroy(this.transform.Find("AllJunYing").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        //生成
        for (int i = 0; i < Mainload.JunYing_now[SceneIndex].Count; i++)
        {
            GameObject Obj = Instantiate(PerSiBingLiuMinA);
            // DiXingIndex is the row's index in this scene's JunYing_now list.
            Obj.transform.GetComponent<PerSiBingLiuMinFengdi>().FengDiIndex = SceneIndex;
            Obj.transform.GetComponent<PerSiBingLiuMinFengdi>().DiXingIndex = i;
            Obj.transform.SetParent(this.transform.Find("AllJunYing").Find("Viewport").Find("Content"));
            Obj.transform.localScale = new Vector3(1, 1, 1);
            // Rows step 85 units down from -50; three rows sit at -50, -135 and -220.
            Obj.transform.localPosition = new Vector3(0, -50 - 85 * i, 0);
        }

        // Content height is 80 plus 85 per row; 3 rows give 335, so the scroll view covers every
        // row.
        this.transform.Find("AllJunYing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 85 * Mainload.JunYing_now[SceneIndex].Count);
    }

    private void LiuMinNumShow()
    {
        this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1756][Mainload.SetData[4]].Replace("@", LiuMinNum.ToString());
    }

    /// <summary>
    /// 更新剩余数量
    /// </summary>
    public void ChangeNum(int Num)
    {
        // Num is added as given, so a negative value lowers the remaining count before the label
        // is refreshed.
        LiuMinNum += Num;
        LiuMinNumShow();
    }

    /// <summary>
    /// 确定
    /// </summary>
    private void SureBT()
    {
        // The remaining count goes back to the tile before each row's AddNum runs.
        Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][5] = LiuMinNum.ToString();
        for (int i = 0; i < this.transform.Find("AllJunYing").Find("Viewport").Find("Content").childCount; i++)
        {
            this.transform.Find("AllJunYing").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerSiBingLiuMinFengdi>().AddNum();
        }

        this.transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
