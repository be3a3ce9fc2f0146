/*
 * Shows the state of the clicked terrain entry
 * Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click] and lets the player act on it. On each
 * enable the panel slides in and picks page ShowA when field [2] is "0" or ShowB when it is "6";
 * any other value leaves both pages as they were. Unity calls OnEnable before Start, so initShow
 * fills the fixed labels only after the first enable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class F_SenPanelA : MonoBehaviour
{
    int SceneIndex;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ShowA").Find("RemoveBT").GetComponent<Button>().onClick.AddListener(RemoveBT);
        transform.Find("ShowA").Find("ShouLieBT").GetComponent<Button>().onClick.AddListener(ShouLieBT);
        transform.Find("ShowB").Find("StopBT").GetComponent<Button>().onClick.AddListener(StopBT);
        initShow();
    }
    void OnEnable()
    {
        // Starts 500 units to the right so the tween below slides the panel to x = 0 in 0.3
        // seconds.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();    //启用面板时加载变量
        OnEnableShow();    //启用面板时加载初始值
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    //界面初始化
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_DiXing[2][Mainload.SetData[4]];
        transform.Find("ShowA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[238][Mainload.SetData[4]];
        transform.Find("ShowA").Find("RemoveBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[239][Mainload.SetData[4]];
        transform.Find("ShowA").Find("ShouLieBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[240][Mainload.SetData[4]];

        transform.Find("ShowB").Find("StopBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[241][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // The second '|'-separated part of SceneID is the scene index for every Sen_Now lookup
        // here, so it must be set before updateShowAB runs.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    //显示本地图点击的地形状态
    void OnEnableShow()
    {
        updateShowAB();
    }
    //更新显示AB页
    void updateShowAB()
    {
        if(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][2]=="0")
        {
            transform.Find("ShowA").gameObject.SetActive(true);
            transform.Find("ShowB").gameObject.SetActive(false);

            transform.Find("ShowA").Find("WorkNum").GetComponent<Text>().text = AllText.Text_UIA[242][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][4])));
        }
        else if (Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][2] == "6")
        {
            transform.Find("ShowA").gameObject.SetActive(false);
            transform.Find("ShowB").gameObject.SetActive(true);

            transform.Find("ShowB").Find("WorkNum").GetComponent<Text>().text = AllText.Text_UIA[231][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][4])));
            // Field [3] reads "first|second": the second number fills "@" and the first fills "$",
            // e.g. "3|5" puts 5 at "@" and 3 at "$".
            transform.Find("ShowB").Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[232][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]))).Replace("$", FormulaData.NumShow(int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0])));
            // Remaining time uses field [4] and the sum of both parts of field [3], which is 8 for
            // "3|5".
            transform.Find("ShowB").Find("LastTime").GetComponent<Text>().text = AllText.Text_UIA[233][Mainload.SetData[4]].Replace("@", FormulaData.CostTimeGongCheng(int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][4]), (int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0]) + int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]))).ToString());
        }
    }

    void RemoveBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    void ShouLieBT()
    {

        // MianJi is set from field [1] before PanelD is activated.
        transform.parent.Find("PanelD").GetComponent<F_SenPanelD>().MianJi = int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][1]);
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
    }
    void StopBT()
    {//停止
        // Status returns to "0" first so that updateShowAB at the end switches to page ShowA.
        Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][2] = "0";

        // Field [3] is read here before it is cleared to "0|0" below. Its second part goes back
        // through FormulaData.RenBack_FengDi, and its first part is added to Mainload.NuLiNum.
        FormulaData.RenBack_FengDi(SceneIndex, int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]));
        Mainload.NuLiNum += int.Parse(Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0]);

        Mainload.Sen_Now[SceneIndex][Mainload.DiXingIndex_click][3] = "0|0";
        updateShowAB();
    }
    void CloseBT()
    {
        // Only clears the shared flag; nothing here deactivates the panel.
        Mainload.isFSenPanelOpen = false;
    }
}
