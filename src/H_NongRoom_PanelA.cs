/*
 * Shows and upgrades the clicked building in BuildInto_z up to level LvMax (5), where field 2
 * holds the level and field 1 the type index. On enable the panel slides in from x = 500 and reads
 * two indices from SceneID. UpDataShow then fills in the level, a FormulaData.NongNum_NongRoom
 * value and both costs. UpBT raises the level by one. TopUpBT raises it straight to LvMax for the
 * summed Cost_UpMax. Every level step calls FormulaData.BuildZ_AddData, while CloseBT only clears
 * Mainload.isH_NongFang_PanelOpen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_NongRoom_PanelA : MonoBehaviour
{
    /// <summary>
    /// Cost_UpMax is only valid after UpDataShow has run for the current level, and TopUpBT relies
    /// on it.
    /// </summary>
    private int FengdiIndex, NongZIndex, LvMax=5,Cost_UpMax;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(() => { UpBT(); });
        transform.Find("TopUpBT").GetComponent<Button>().onClick.AddListener(() => { TopUpBT(); });
        initSize();
        initShow();
    }

    void OnEnable()
    {
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[172][Mainload.SetData[4]];
        transform.Find("TopUpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1382][Mainload.SetData[4]];
    }
    void initSize()
    {
        // Language 0 gets buttons 190 wide, and every other language gets 210.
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
    void OnEnableData()
    {
        // SceneID parts 1 and 2 are passed to BuildZ_AddData on each level gain.
        FengdiIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        NongZIndex = int.Parse(Mainload.SceneID.Split('|')[2]);
    }
    void OnEnableShow()
    {
        TitleIconShow();
        UpDataShow();
    }
    void TitleIconShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        // The icon prefab path is built from field 10 and field 1 of the building.
        GameObject IconShow = Instantiate(Resources.Load("AllBuild/" + Mainload.BuildInto_z[Mainload.BuildIndex_click][10]+ "/Icon/" + Mainload.BuildInto_z[Mainload.BuildIndex_click][1]) as GameObject);
        IconShow.transform.SetParent(transform.Find("IconShow"));
        IconShow.transform.localScale = new Vector3(1.5f ,1.5f, 1);
        IconShow.transform.localPosition = new Vector3(0 , 0, 0);
    }
    void UpDataShow()
    {
        Cost_UpMax = 0;
        // This sums the cost of each remaining step. From level 3 it adds UpBuildCost(type, 3) and
        // UpBuildCost(type, 4). At level 5 or above the loop is skipped and the total is 0.
        for (int i = int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]); i < LvMax; i++)
        {
            Cost_UpMax += FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1]), i);
        }
        transform.Find("TopUpBT").Find("Coins").Find("Num").GetComponent<Text>().text = Cost_UpMax.ToString();
        // At or above LvMax both upgrade buttons are hidden and TipB is shown in their place.
        if (int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]) >= LvMax)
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
        // The '@' placeholder in each text is replaced by the level or by the computed value.
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_z[Mainload.BuildIndex_click][2]);
        transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[173][Mainload.SetData[4]].Replace("@", FormulaData.NongNum_NongRoom(int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2])).ToString());
        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2])));
    }
    void UpBT()
    {
        if (int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2])< LvMax)
        {
            int Cost = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]));
            // Coins are deducted before the level string is raised. If coins are short, a tip is
            // queued and nothing changes.
            if (FormulaData.GetCoinsNum() >= Cost)
            {
                FormulaData.ChangeCoins(-Cost);
                Mainload.BuildInto_z[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildZ_AddData(FengdiIndex, NongZIndex, Mainload.BuildIndex_click, 2, true, false);
                UpDataShow();
                FormulaData.TaskOrder_AddNum(23, 1);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[84][Mainload.SetData[4]] });
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[85][Mainload.SetData[4]] });
        }
    }
    void TopUpBT()
    {
        // Cost_UpMax comes from the last UpDataShow. At LvMax it is 0 and the button is hidden.
        if (FormulaData.GetCoinsNum() >= Cost_UpMax)
        {
            // Task progress is added once with the number of levels gained, read before the loop
            // changes field 2. For example, from level 2 it adds 3.
            FormulaData.TaskOrder_AddNum(23, LvMax - int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]));
            // The loop counter is fixed from the starting level while field 2 is re-read on each
            // pass. Each pass therefore raises the level by one and calls BuildZ_AddData once per
            // level.
            for (int i = int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]); i < LvMax; i++)
            {
                Mainload.BuildInto_z[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildZ_AddData(FengdiIndex, NongZIndex, Mainload.BuildIndex_click, 2, true, false);
            }
            FormulaData.ChangeCoins(-Cost_UpMax);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[84][Mainload.SetData[4]] });
            // UpDataShow recomputes Cost_UpMax as 0 and hides both buttons now that the level
            // equals LvMax.
            UpDataShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }
    void CloseBT()
    {
        // Only the flag is cleared here; this panel's GameObject is not deactivated.
        Mainload.isH_NongFang_PanelOpen = false;
    }
}
