/*
 * Runs one exchange with the entry at ShijiaIndex and hands its result back to sibling panels. On
 * enable it zeroes the stored amounts and pops the panel in. It then reveals three lines, each
 * carrying the entry's name, half a second apart. It computes the outcome at 1.5 seconds and shows
 * both buttons at 2 seconds. ShowID 0 yields three amounts from
 * FormuAct.Jie_Liang_Shijia_StartWar. ShowID 1 yields one amount from
 * FormuAct.Jie_Bing_Shijia_StartWar, capped by PanelJ. SureBT passes the amounts to PanelE (and to
 * PanelF for ShowID 0) and reopens PanelA together with the panel the request came from; CancelBT
 * reopens the same panels without passing anything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CityXianNoShouPanelK : MonoBehaviour
{
    void Start()
    {
        this.transform.Find("Cancel").GetComponent<Button>().onClick.AddListener(CancelBT);
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    void OnEnable()
    {
        this.transform.localScale = new Vector3(0, 0, 0);
        //数据
        OnEnableData();
        //显示
        OnEnableShow();
        this.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        this.transform.Find("Cancel").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[482][Mainload.SetData[4]];
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[483][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        //核算数据
        //敌方士绅名字
        LiangNum_jie = 0;
        CaiNum_jie = 0;
        RouNum_jie = 0;
        BingNum_jie = 0;
        ShijiaName = FormulaData.GetShijiaName(ShijiaIndex, false);
    }
    void OnEnableShow()
    {
        this.transform.Find("TipA").GetComponent<Text>().text = " ";
        this.transform.Find("TipB").GetComponent<Text>().text = " ";
        this.transform.Find("TipC").GetComponent<Text>().text = " ";
        this.transform.Find("TipD").GetComponent<Text>().text = " ";
        showIndex = 0;
        // Both buttons stay hidden until BTShow, so SureBT never runs before ResultShow has filled
        // the amounts.
        this.transform.Find("Cancel").gameObject.SetActive(false);
        this.transform.Find("SureBT").gameObject.SetActive(false);
        if (ShowID == 0)
        {
            this.transform.Find("IconShow").Find("0").gameObject.SetActive(true);
            this.transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            // The two modes share the first and third lines and differ only in the middle one (16
            // or 17); any other ShowID schedules nothing, leaving the tips blank and the buttons
            // hidden.
            ShowText = new List<string> { AllText.Text_JiaoHuJinDu[15][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[16][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[18][Mainload.SetData[4]] };
            Invoke("AddText", 0f);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1.0f);
            Invoke("ResultShow", 1.5f);
        }
        else if (ShowID == 1)
        {
            this.transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            this.transform.Find("IconShow").Find("1").gameObject.SetActive(true);
            ShowText = new List<string> { AllText.Text_JiaoHuJinDu[15][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[17][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[18][Mainload.SetData[4]] };
            Invoke("AddText", 0f);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1.0f);
            Invoke("ResultShow", 1.5f);
        }
    }
    void AddText()
    {
        if (showIndex == 0)
        {
            this.transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex].Replace("@", ShijiaName);
        }
        else if (showIndex == 1)
        {
            this.transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex].Replace("@", ShijiaName);
        }
        else if (showIndex == 2)
        {
            this.transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex].Replace("@", ShijiaName);
        }
        showIndex++;
    }
    void ResultShow()
    {
        if (ShowID == 0)
        {
            string Result = FormuAct.Jie_Liang_Shijia_StartWar(ShijiaIndex, JunNum_Start, WuZiNow);
            // The result must hold three '|'-separated integers in the order of the three amounts;
            // a missing part or a non-number makes the indexing or int.Parse throw before TipD is
            // filled.
            string[] HaveGet = Result.Split('|');
            LiangNum_jie = int.Parse(HaveGet[0]);
            CaiNum_jie = int.Parse(HaveGet[1]);
            RouNum_jie = int.Parse(HaveGet[2]);
            // '@', '$' and '^' in the template take the first, second and third amount, each
            // formatted through FormulaData.NumShow.
            this.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[19][Mainload.SetData[4]]
                .Replace("@", FormulaData.NumShow(int.Parse(HaveGet[0]))).Replace("$", FormulaData.NumShow(int.Parse(HaveGet[1]))).Replace("^", FormulaData.NumShow(int.Parse(HaveGet[2])));
        }
        else if (ShowID == 1)
        {
            // Mainload.City_XianIndex_Click must hold two '|'-separated integers, which become the
            // last two arguments.
            string Result = FormuAct.Jie_Bing_Shijia_StartWar(ShijiaIndex, JunNum_Start, int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]), int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]));
            BingNum_jie = int.Parse(Result);
            // The amount is capped by PanelJ's CanJieBingMax: a result of 800 with a cap of 500
            // stores and shows 500.
            if (BingNum_jie> this.transform.parent.Find("PanelJ").GetComponent<CityXianNoShouPanelJ>().CanJieBingMax)
            {
                BingNum_jie = this.transform.parent.Find("PanelJ").GetComponent<CityXianNoShouPanelJ>().CanJieBingMax;
            }
            this.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[20][Mainload.SetData[4]]
                 .Replace("@", FormulaData.NumShow(BingNum_jie));
        }
        Invoke("BTShow", 0.5f);
    }
    void BTShow()
    {
        this.transform.Find("Cancel").gameObject.SetActive(true);
        this.transform.Find("SureBT").gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns to the panel matching ShowID, the same one PanelJ's CloseBT opens, without handing
    /// any amount over.
    /// </summary>
    void CancelBT()
    {
        if (ShowID == 0)
        {
            this.transform.parent.Find("PanelF").gameObject.SetActive(true);
        }
        else if (ShowID == 1)
        {
            this.transform.parent.Find("PanelE").gameObject.SetActive(true);
        }
        this.transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    void SureBT()
    {
        if (ShowID == 0)
        {
            // PanelE and PanelF each receive a list with the same three amounts in the same order.
            this.transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().WuziJie(new List<int> { LiangNum_jie, CaiNum_jie, RouNum_jie });
            this.transform.parent.Find("PanelF").GetComponent<CityXianNoShouPanelF>().WuziJie(new List<int> { LiangNum_jie, CaiNum_jie, RouNum_jie });
            this.transform.parent.Find("PanelA").gameObject.SetActive(true);
            this.transform.parent.Find("PanelF").gameObject.SetActive(true);
        }
        else if (ShowID == 1)
        {
            // Only PanelE receives the soldier amount in this mode; PanelF is not told anything.
            this.transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().Bing_Jie(BingNum_jie);
            this.transform.parent.Find("PanelA").gameObject.SetActive(true);
            this.transform.parent.Find("PanelE").gameObject.SetActive(true);
        }
        this.gameObject.SetActive(false);
    }
    public int ShowID;//0=表示粮草，1=表示士兵
    public int ShijiaIndex;
    public int JunNum_Start;
    public List<int> WuZiNow;
    private int showIndex;
    private List<string> ShowText;
    private string ShijiaName;
    private int LiangNum_jie;
    private int CaiNum_jie;
    private int RouNum_jie;
    private int BingNum_jie;
}
