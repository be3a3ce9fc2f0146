/*
 * Drives the build panel's sub-panels and the build and edit mode flags held in the shared
 * Mainload state. On enable it clears the shop plan, shows PanelA and starts in edit mode. Each
 * frame, UpdateShow picks the visible panel and KeyAct reads two shortcut keys. BuildModeBT and
 * EditModeBT switch between build and edit mode; each resets the other mode flags and turns the
 * placement previews on or off through BuildTipShow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System;

/// <summary>
/// 建造面板界面的脚本，存放了建造界面中所有模式选择和显示的代码行为
/// </summary>
public class BuildPanel : MonoBehaviour
{
    void OnEnable()
    {
        // The plan is reset before anything else runs, so the first UpdateShow sees no shop plan
        // picked and PanelA stays shown unless FindProp_FeiXu already holds entries.
        OnEnableData();
        OnEnableShow();
        EditModeBT();
    }

    void Update()
    {
        UpdateShow();
        KeyAct();
    }


    void OnEnableData()
    {
        // The part after '|' being "null" means no plan is picked. UpdateShow indexes [1] after
        // splitting, so this value must always contain a '|'.
        Mainload.ShopIDBuildPlan = "-100|null";
    }

    void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("BuildInfoPanel").gameObject.SetActive(true);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
    }
    
    void UpdateShow()
    {
        // Panels are chosen by priority: a picked shop plan shows PanelB, otherwise a non-empty
        // FindProp_FeiXu shows PanelC, otherwise PanelA. For example, "-100|null" with an empty
        // list shows PanelA.
        if (Mainload.ShopIDBuildPlan.Split('|')[1] != "null")
        {
            // Each panel's state is changed only when it differs from the target, so SetActive is
            // not called again every frame.
            if (transform.Find("PanelA").gameObject.activeSelf)
            {
                transform.Find("PanelA").gameObject.SetActive(false);
            }
            if (!transform.Find("PanelB").gameObject.activeSelf)
            {
                transform.Find("PanelB").gameObject.SetActive(true);
            }
            if (transform.Find("PanelC").gameObject.activeSelf)
            {
                transform.Find("PanelC").gameObject.SetActive(false);
            }
        }
        else if (Mainload.FindProp_FeiXu.Count > 0)
        {
            if (transform.Find("PanelA").gameObject.activeSelf)
            {
                transform.Find("PanelA").gameObject.SetActive(false);
            }
            if (transform.Find("PanelB").gameObject.activeSelf)
            {
                transform.Find("PanelB").gameObject.SetActive(false);
            }
            if (!transform.Find("PanelC").gameObject.activeSelf)
            {
                transform.Find("PanelC").gameObject.SetActive(true);
            }
        }
        else
        {
            if (!transform.Find("PanelA").gameObject.activeSelf)
            {
                transform.Find("PanelA").gameObject.SetActive(true);
            }
            if (transform.Find("PanelB").gameObject.activeSelf)
            {
                transform.Find("PanelB").gameObject.SetActive(false);
            }
            if (transform.Find("PanelC").gameObject.activeSelf)
            {
                transform.Find("PanelC").gameObject.SetActive(false);
            }
        }
    }

    void KeyAct()
    {
        // FastKey[0] leaves the build screen. During a first game it only works once
        // isCanExit_FastKey is set. It restores the default panels, clears the recorded items and
        // drops every mode flag.
        if (Input.GetKeyDown(Mainload.FastKey[0]))
        {
            if ((!Mainload.isFirstGame) || (Mainload.isFirstGame && Mainload.isCanExit_FastKey))
            {
                OnEnableShow();
                //清空非序
                Mainload.FindProp_FeiXu = new List<List<int>>(); //记录非序道具
                Mainload.isBuildPanelOpen = false;
                Mainload.isShiFeiMode = false;
                Mainload.isBuildMode = false;
                Mainload.isBuildEdit = false;
                Mainload.EditBuildShiliID = "null";
                BuildTipShow(false);
            }
        }
        else if (Input.GetKeyDown(Mainload.FastKey[14]))
        {
            // FastKey[14] toggles between build and edit mode using the same handlers as the
            // buttons.
            if (Mainload.isBuildMode) //如果现在是建造模式
            {
                EditModeBT();
            }
            else
            {
                BuildModeBT();
            }
        }

    }


    public void BuildModeBT()
    {
        // Build mode is entered only when a building is selected. With "null", nothing changes and
        // the current mode is kept.
        if (Mainload.BuildID_Creatselect != "null")
        {
            Mainload.isShiFeiMode = false;

            Mainload.isBuildEdit = false;
            Mainload.EditBuildShiliID = "null";

            Mainload.isNoBuild = false;

            Mainload.isFastDeleteBuild = false;
            Mainload.isBuildMode = true; //进入建造模式
            BuildTipShow(true);
        }
    }

    /// <summary>
    /// This is also run from OnEnable, so the panel always opens in edit mode with the previews
    /// hidden.
    /// </summary>
    void EditModeBT()
    {
        Mainload.isBuildMode = false; //退出建造模式
        Mainload.isShiFeiMode = false;


        Mainload.EditBuildShiliID = "null";

        Mainload.isNoBuild = false;

        Mainload.isFastDeleteBuild = false;
        Mainload.isBuildEdit = true; //进入编辑模式
        BuildTipShow(false);
    }

    /// <summary>
    /// The placement preview (PerBuildTip on the area map) goes off, and on again for a pick, so
    /// that it builds the preview of the building picked.
    /// </summary>
    void BuildTipShow(bool isShow)
    {
        // This needs a scene object named "AllBuild" with a "BackMap" child, and every BackMap
        // child must contain a "PerBuildTip". Otherwise, Find yields null and the loop throws.
        Transform BackMap = GameObject.Find("AllBuild").transform.Find("BackMap");
        for (int i = 0; i < BackMap.childCount; i++)
        {
            BackMap.GetChild(i).Find("PerBuildTip").gameObject.SetActive(false);
            BackMap.GetChild(i).Find("PerBuildTip").gameObject.SetActive(isShow);
        }
    }
}
