/*
 * Shows an upgrade panel for the building record Mainload.BuildInto_m[Mainload.BuildIndex_click],
 * which holds the building type at [1] and its level as a string at [2], and lets the player raise
 * that level by one step or straight to LvMax for coins. Each time the panel is enabled it rereads
 * the scene index, redraws the title and icon, recomputes costs in UpdataShow and slides in from
 * the right. Both upgrade buttons write the new level back into the shared record, report it
 * through FormulaData.BuildM_AddData and queue a message on Mainload.Tip_Show. CloseBT only clears
 * Mainload.isH_KuFangM_PanelOpen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_KuFangM_PanelA : MonoBehaviour
{
    private int SceneIndex;
    /// <summary>
    /// Level cap for this panel only; H_Miao_PanelA checks Mainload.BuildLvMax instead.
    /// </summary>
    private int LvMax = 20;
    /// <summary>
    /// Total coins needed to go from the current level to LvMax. UpdataShow sets it and TopUpBT
    /// reads it, so it is only valid after UpdataShow has run for the current building.
    /// </summary>
    private int Cost_UpMax;


    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(delegate { UpBT(); });
        transform.Find("TopUpBT").GetComponent<Button>().onClick.AddListener(delegate { TopUpBT(); });

        // Start runs after the first OnEnable, so these sizes and labels are set once and are not
        // refreshed when the panel is reopened.
        initSize();
        initShow();
    }
    void OnEnable()
    {
        // Reset to the off-screen start point before each open so the tween below slides in from x
        // = 500.
        transform.localPosition = new Vector3(500, -460, 0);

        OnEnableData();
        OnEnableShow();
        UpdataShow();

        // Moves to x = 0 over 0.3 s with an OutBack ease; only X is tweened, so y stays at -460.
        transform.DOLocalMoveX(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];

        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[178][Mainload.SetData[4]];
        transform.Find("TopUpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1382][Mainload.SetData[4]];
    }
    void initSize()
    {
        // SetData[4] picks the column of every text table; for any value other than 0 the buttons
        // get 210 width instead of 190.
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
        // Takes the second '|'-separated part of SceneID, so "A|3" gives 3; a SceneID with no '|'
        // throws here.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];

        //建筑物外观显示
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // the loop and every old icon is removed.
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject buildIcon;
        // The prefab path is AllBuild/<field [7]>/Icon/<type [1]>. If no prefab is found, the cast
        // yields null and Instantiate throws.
        buildIcon = Instantiate((GameObject)Resources.Load("AllBuild/" + Mainload.BuildInto_m[Mainload.BuildIndex_click][7] + "/Icon/" + Mainload.BuildInto_m[Mainload.BuildIndex_click][1]));
        buildIcon.transform.SetParent(transform.Find("IconShow"));
        buildIcon.transform.localScale = new Vector3(2, 2, 1);
        // After reparenting, the icon is centred in IconShow and shown at double scale.
        buildIcon.transform.localPosition = new Vector3(0, 0, 0);
    }

    void UpdataShow()
    {
        Cost_UpMax = 0;
        // Sums UpBuildCost for each level still to climb. At level 18 with LvMax 20 it adds the
        // costs for 18 and 19. At or above LvMax the loop does not run and the total is 0.
        for (int i = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]); i < LvMax; i++)
        {
            Cost_UpMax += FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), i);
        }
        transform.Find("TopUpBT").Find("Coins").Find("Num").GetComponent<Text>().text = Cost_UpMax.ToString();
        // At the cap both upgrade buttons are hidden and TipB is shown in their place.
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

        // The Text_UIA entries carry an '@' placeholder, which is replaced by the level string or
        // a formatted number.
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);

        transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[179][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(FormulaData.CunNum_KuFang(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]))));

        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));
    }
    void UpBT()
    {
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) < LvMax)
        {
            // Cost of going from the current level n to n+1.
            int cost = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]));
            if (FormulaData.GetCoinsNum() >= cost)
            {
                // Coins are taken before the level is rewritten. The level is stored as text, so
                // it is parsed, incremented and written back.
                FormulaData.ChangeCoins(-cost);
                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildM_AddData(SceneIndex, Mainload.BuildIndex_click, 2, true, false);
                // Redraws so that Cost_UpMax and the button states match the new level before the
                // next click.
                UpdataShow();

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
        // Uses Cost_UpMax from the last UpdataShow, not a fresh sum.
        if (FormulaData.GetCoinsNum() >= Cost_UpMax)
        {
            // Raises the level one step per iteration and calls BuildM_AddData after each step.
            // Going from 18 to 20 therefore calls it twice.
            for (int i = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]); i < LvMax; i++)
            {
                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildM_AddData(SceneIndex, Mainload.BuildIndex_click, 2, true, false);
            }
            // Coins are deducted once, for the whole sum, after all levels have been applied.
            FormulaData.ChangeCoins(-Cost_UpMax);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[84][Mainload.SetData[4]] });
            UpdataShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }
    void CloseBT()
    {
        // Only the flag is cleared; the panel's GameObject is not deactivated here.
        Mainload.isH_KuFangM_PanelOpen = false;
    }
}
