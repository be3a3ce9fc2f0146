/*
 * Drives a building panel that shows the clicked building's title, icon, level, upgrade prices and
 * a count-against-capacity line. The player can upgrade one level or straight to the maximum, or
 * open the sibling panels PanelB and PanelD. Every method reads and writes the shared string
 * record Mainload.BuildInto_m[Mainload.BuildIndex_click]: index 1 is the building type id, 2 the
 * level, 3 the current count, and 7 is part of the icon's resource path. Each enable reparses the
 * scene index, rebuilds the display and slides the panel in from the right. UpDataShow must run
 * before TopUpBT because it caches the full upgrade price.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class H_PuRoom_PanelA : MonoBehaviour
{
    #region 一т变量申明
    /// <summary>
    /// Second '|'-separated field of Mainload.SceneID, passed to every BuildM_AddData call made
    /// here.
    /// </summary>
    private int SceneIndex;//当前进入的场景
    /// <summary>
    /// Summed price of every remaining upgrade from the current level up to Mainload.BuildLvMax,
    /// cached by UpDataShow and checked by TopUpBT.
    /// </summary>
    private int Cost_UpMax;
    #endregion
    #region 二в基础功能
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(UpBT);
        transform.Find("ZhaoMuBT").GetComponent<Button>().onClick.AddListener(ZhaoMuBT);
        transform.Find("SanPuBT").GetComponent<Button>().onClick.AddListener(SanPuBT);
        transform.Find("TopUpBT").GetComponent<Button>().onClick.AddListener(TopUpBT);
        initShow();
    }

    void OnEnable()
    {
        // Starts off to the right on every enable; the tween below moves x to 0 over 0.3 seconds
        // with an overshooting OutBack ease.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    #endregion
    #region 三в按钮方法
    void initShow()
    {
        // Static labels; each text table row is indexed by the column in Mainload.SetData[4].
        // Unity runs the first OnEnable before Start, so these are filled after the first dynamic
        // refresh.
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("ZhaoMuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[168][Mainload.SetData[4]];
        transform.Find("SanPuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[169][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[170][Mainload.SetData[4]];
        transform.Find("TopUpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1382][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // Throws if SceneID has no '|' or its second field is not an integer.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        //建筑图标生成
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount and GetChild(i) stay
            // stable while this loop removes the previous icon.
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        // The prefab path is AllBuild/<field 7>/Icon/<type id>, so both fields must match a
        // Resources folder.
        GameObject ac = Instantiate((GameObject)Resources.Load("AllBuild/" + Mainload.BuildInto_m[Mainload.BuildIndex_click][7] + "/Icon/" + Mainload.BuildInto_m[Mainload.BuildIndex_click][1]));
        ac.transform.SetParent(transform.Find("IconShow"));
        ac.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        ac.transform.localPosition = new Vector3(0, 0, 0);
        //升级按钮最大升级
        UpDataShow();
        PuRenNumShow();
    }
    void UpDataShow()
    {
        // Example: at level 3 with BuildLvMax 5 this is UpBuildCost(type,3)+UpBuildCost(type,4);
        // at or above the maximum the loop never runs and the total stays 0.
        Cost_UpMax = 0;
        for(int i = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]); i < Mainload.BuildLvMax; i++)
        {
            Cost_UpMax += FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), i);
        }
        transform.Find("TopUpBT").Find("Coins").Find("Num").GetComponent<Text>().text = Cost_UpMax.ToString();
        // At the maximum both upgrade buttons are hidden and TipB is shown; the check is >=, so a
        // level past the cap is treated the same.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) >= Mainload.BuildLvMax)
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
        // The "@" placeholder is replaced by the raw level string.
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);
        //升级价格更改
        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));

    }
    public void PuRenNumShow()
    {
        // "@" becomes the count at index 3 and "$" the capacity from PuNum_PuFang for this type
        // and level.
        transform.Find("DataA").GetComponent<Text>().text =
            AllText.Text_UIA[171][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][3]).Replace("$", FormulaData.PuNum_PuFang(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])).ToString());
    }
    void UpBT()
    {
        // Price of the next single level, from the type and current level.
        int cos = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]));
        if (FormulaData.GetCoinsNum() >= cos)
        {
            // Task counter 38 is bumped only when the upgrade is paid for.
            FormulaData.TaskOrder_AddNum(38, 1);

            FormulaData.ChangeCoins(-cos);
            // The level is stored as a string, so it is parsed, incremented and written back
            // before BuildM_AddData and the refreshes read it.
            Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
            FormulaData.BuildM_AddData(this.SceneIndex, Mainload.BuildIndex_click, 2, true, false);
            UpDataShow();
            PuRenNumShow();
            // Tip entries pair a flag with text: "0" after success, "1" after failure for too few
            // coins.
            Mainload.Tip_Show.Add(new List<string>(new string[] { "0", AllText.Text_TipShow[84][Mainload.SetData[4]] }));
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(new string[] { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] }));
        }
        // Both sibling panels close whether or not the upgrade happened.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }
    void TopUpBT()
    {
        // Relies on Cost_UpMax from the last UpDataShow; it is 0 at the maximum level, when this
        // button is hidden.
        if (FormulaData.GetCoinsNum() >= Cost_UpMax)
        {
            // Copied before UpDataShow recomputes Cost_UpMax, which drops to 0 once the cap is
            // reached, so the charge below still uses the original total.
            int cost = Cost_UpMax;
            // The start level is parsed once, so the loop runs BuildLvMax minus start times and
            // records each single step; from 3 to a cap of 5 it runs twice.
            for (int i = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]); i < Mainload.BuildLvMax; i++)
            {
                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildM_AddData(this.SceneIndex, Mainload.BuildIndex_click, 2, true, false);
            }
            // Counted once per purchase, however many levels were gained.
            FormulaData.TaskOrder_AddNum(38, 1);
            UpDataShow();
            PuRenNumShow();
            FormulaData.ChangeCoins(-cost);
            Mainload.Tip_Show.Add(new List<string>(new string[] { "0", AllText.Text_TipShow[84][Mainload.SetData[4]] }));
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelD").gameObject.SetActive(false);
        }
        else
        {
            // On failure the sibling panels are left as they were, unlike UpBT.
            Mainload.Tip_Show.Add(new List<string>(new string[] { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] }));
        }
    }
    void ZhaoMuBT()
    {
        // PanelB opens only while the count at index 3 is below the capacity for the current type
        // and level; otherwise tip 89 is queued.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) < FormulaData.PuNum_PuFang(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])))
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            transform.parent.Find("PanelD").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(new string[] { "1", AllText.Text_TipShow[89][Mainload.SetData[4]] }));
        }
    }
    void SanPuBT()
    {
        // PanelD needs a count above zero; at zero tip 90 is queued. Each of these two buttons
        // leaves at most one of PanelB and PanelD active.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) > 0)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelD").gameObject.SetActive(true);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(new string[] { "1", AllText.Text_TipShow[90][Mainload.SetData[4]] }));
        }
    }

    void CloseBT()
    {
        // Only clears the shared flag; nothing in this class deactivates the panel.
        Mainload.isH_PuRoom_PanelOpen = false;
    }
    #endregion
}
