/*
 * Shows a summary of the record at Mainload.NongZ_now[FengdiIndex_click][DiXingIndex_click] and
 * routes to sibling panels. Each OnEnable reads the clicked indices and derives the owner name,
 * plot count, average, household total and name. It then fills the texts and slides the panel in
 * from x 500. Data must be read before the show step uses the fields. The buy button moves on to
 * PanelB, the other button opens PanelE, and close clears the open flag.
 */
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine;
using UnityEngine.UI;
using System;

public class F_NongZOtherPanelA : MonoBehaviour
{
    private int FengdiIndex;
    private int NongZIndex;
    private string ShijiaName;
    private string NongZName;
    private int NonghuNum;
    private int TudiNum;
    private string FeiWoNum;
    private string[] NongHuClass;

    // Use this for initialization
    void Start()
    {

        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            BuyBT();
        });

        transform.Find("QiangBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            QiangBT();
        });

        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            CloseBT();
        });

        initShow();

    }

    void OnEnable()
    {
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initShow()
    {
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[212][Mainload.SetData[4]];
        transform.Find("QiangBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1581][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {

        FengdiIndex = Mainload.FengdiIndex_click;
        NongZIndex = Mainload.DiXingIndex_click;
        // Field 0 holds the owner index, which is turned into a display name.
        ShijiaName = FormulaData.GetShijiaName(int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][0]), false);

        string[] tudiClass = Mainload.NongZ_now[FengdiIndex][NongZIndex][2].Split('|');

        int feiwoNum = 0;
        // Field 5 is the count of entries read from the '|' list in field 2, and also the divisor.
        // For example, "3|4|5" with count 3 sums to 12 and gives "4.0".
        for (int i = 0; i < int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5]); i++)
        {
            int poi = int.Parse(tudiClass[i]);
            feiwoNum += poi;
        }
        // Dividing the int sum by a float keeps the decimal; a count of "0" makes 0/0f, which
        // formats as NaN.
        FeiWoNum = (feiwoNum / float.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5])).ToString("f1");
        TudiNum = int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5]);

        NongZName = Mainload.NongZ_now[FengdiIndex][NongZIndex][6];

        // Field 24 holds three '|'-separated counts. The total adds them, e.g. "2|3|1" gives 6,
        // and the show step puts each count into its own placeholder.
        NongHuClass = Mainload.NongZ_now[FengdiIndex][NongZIndex][24].Split('|');
        NonghuNum = int.Parse(NongHuClass[0]) + int.Parse(NongHuClass[1]) + int.Parse(NongHuClass[2]);


    }


    private void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = NongZName;
        transform.Find("ShijiaName").GetComponent<Text>().text = AllText.Text_UIA[213][Mainload.SetData[4]].Replace("@", ShijiaName);
        transform.Find("Tudi_Num").GetComponent<Text>().text = AllText.Text_UIA[214][Mainload.SetData[4]].Replace("@", TudiNum.ToString());
        transform.Find("FeiWo_Num").GetComponent<Text>().text = AllText.Text_UIA[215][Mainload.SetData[4]].Replace("@", FeiWoNum);
        transform.Find("Nonghu_Num").GetComponent<Text>().text = AllText.Text_UIA[216][Mainload.SetData[4]].Replace("@", NonghuNum.ToString());
        // The template uses @, $ and ~ as placeholders for the three counts, in that order.
        transform.Find("Nonghu_Class").GetComponent<Text>().text = AllText.Text_UIA[217][Mainload.SetData[4]].Replace("@", NongHuClass[0]).Replace("$", NongHuClass[1]).Replace("~", NongHuClass[2]);
    }


    private void BuyBT()
    {

        // During the first game each press advances PreOrderIndex one step.
        if (Mainload.isFirstGame == true)
        {
            Mainload.PreOrderIndex++;
        }

        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens PanelE beside this panel, which stays visible, and hides PanelD.
    /// </summary>
    private void QiangBT()
    {
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the open flag and hides this panel.
    /// </summary>
    private void CloseBT()
    {
        Mainload.isFNongZOtherPanelOpen = false;
        gameObject.SetActive(false);
    }
}
