/*
 * Shows one building from Mainload.BuildInto_m, with its title, level, the value from
 * FormulaData.MaNum_HorseRoom and its upgrade costs, and lets the player raise its level by one or
 * straight to LvMax. OnEnable reads the clicked row and calls UpShow, which recomputes both costs
 * and decides which buttons show. Both upgrade paths charge coins through FormulaData.ChangeCoins,
 * add to column 2 of the row, call BuildM_AddData once per level gained and then call UpShow
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_HorseRoom_PanelA : MonoBehaviour
{
    //==========================
    private int LvMax = 5;//最大等级
    //==========================
    private int FudiIndex;
    /// <summary>
    /// Building type id from column 1 of the row, used for the title and every cost lookup.
    /// </summary>
    private int buildClassID;
    /// <summary>
    /// Level cached by UpShow; UpBT prices the next level from it, so it must be refreshed after
    /// each change, as UpShow does.
    /// </summary>
    private int Lv;
    /// <summary>
    /// Total coins needed to reach LvMax from the current level.
    /// </summary>
    private int Cost_UpMax;
    //==========================
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() =>{
            CloseBT();
        });
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(() =>{
            UpBT();
        });
        transform.Find("TopUpBT").GetComponent<Button>().onClick.AddListener(() =>{
            TopUpBT();
        });
        initSize();
        initShow();
    }
    //==========================
    private void OnEnable()
    {
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        UpShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);//启用时使用动画到达指定为止
    }
    //==========================
    private void initShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[176][Mainload.SetData[4]];
        transform.Find("TopUpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1382][Mainload.SetData[4]];
    }
    //===========================
    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("UpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(190, 30);
            transform.Find("TopUpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(190, 30);
        }
        else
        {
            transform.Find("UpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(210, 30);
            transform.Find("TopUpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(210, 30);
        }
    }
    //==========================
    private void OnEnableData()
    {
        // Number after the first '|' in SceneID, passed to BuildM_AddData as its first argument.
        FudiIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        buildClassID = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]);
    }
    //==========================
    private void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[buildClassID][Mainload.SetData[4]].Split('|')[0];
    }
    //============================
    private void UpShow()
    {
        Cost_UpMax = 0;
        // Sums the cost of each remaining level: at level 3 it is cost(3) plus cost(4). At level 5
        // or above the loop is empty and the total is 0.
        for (int i = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]); i < LvMax; i++)
        {
            Cost_UpMax += FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), i);
        }
        // Shown as a raw number, unlike the single-level cost, which goes through NumShow.
        transform.Find("TopUpBT").Find("Coins").Find("Num").GetComponent<Text>().text = Cost_UpMax.ToString();
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) >= LvMax)
        {
            transform.Find("TopUpBT").gameObject.SetActive(false);
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("TipB").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("TopUpBT").gameObject.SetActive(true);
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("TipB").gameObject.SetActive(false);
        }
        Lv = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Lv.ToString());
        transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[177][Mainload.SetData[4]].Replace("@", FormulaData.MaNum_HorseRoom(buildClassID, Lv).ToString());
        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(buildClassID, Lv));
    }
    //============================
    private void UpBT()//升一级
    {
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) < LvMax)
        {
            // Uses the Lv cached by the last UpShow.
            if (FormulaData.GetCoinsNum() >= FormulaData.UpBuildCost(buildClassID, Lv))
            {
                FormulaData.ChangeCoins(-FormulaData.UpBuildCost(buildClassID, Lv));
                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildM_AddData(FudiIndex, Mainload.BuildIndex_click, 2, true, false);
                UpShow();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });//金钱不足提示
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[85][Mainload.SetData[4]] });//已经是最高等级
        }
    }
    //============================
    private void TopUpBT()//快速升级
    {
        if (FormulaData.GetCoinsNum() >= Cost_UpMax)
        {
            // Runs LvMax minus the starting level times, calling BuildM_AddData after each single
            // step as UpBT does. The coins are charged once afterwards, as the sum UpShow
            // computed.
            for (int i = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]); i < LvMax; i++)
            {
                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildM_AddData(FudiIndex, Mainload.BuildIndex_click, 2, true, false);
            }
            FormulaData.ChangeCoins(-Cost_UpMax);
            // Success tips carry "0" as their first element, while refusals carry "1".
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[84][Mainload.SetData[4]] });
            UpShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });//金钱不足提示
        }
    }
    //============================
    private void CloseBT()
    {
        // Only the open flag in Mainload is cleared here.
        Mainload.isH_HorseRoom_PanelOpen = false;
    }
}
