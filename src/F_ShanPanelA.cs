/*
 * Drives a sliding panel for the Mainload.Shan_now entry picked by Mainload.DiXingIndex_click, in
 * the scene whose index is the second '|' part of Mainload.SceneID. Each time the panel is enabled
 * it reads that entry and shows one of two views. ShowA appears when field [2] is "0", and ShowB
 * appears when it is "1", with counts and a time figure. ShowA's buttons hand off to the sibling
 * panels PanelB and PanelD. ShowB's stop button gives back the counts held in field [3] and sets
 * the entry back to "0".
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class F_ShanPanelA : MonoBehaviour
{
    private int SceneIndex;
    /// <summary>
    /// Unity calls OnEnable before the first Start, so on the first opening the view is refreshed
    /// before initShow fills the labels; the listeners are added once and persist across
    /// reopenings.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CloseBT();
        });
        transform.Find("ShowA").Find("RemoveBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            RemoveBT();
        });
        transform.Find("ShowA").Find("SouRenBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SouRenBT();
        });
        transform.Find("ShowA").Find("SouKuangBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SouKuangBT();
        });
        transform.Find("ShowB").Find("StopBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            StopBT();
        });
        initShow();
    }
    private void OnEnable()
    {
        // Reset to the off-screen start each time so the slide-in tween replays on every opening
        // rather than starting from wherever the last one ended.
        transform.localPosition = new Vector3(500, -460, 0);
        // Data must load first, because updateShowAB indexes Shan_now with SceneIndex.
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }
    private void initShow()
    {
        // Each label takes the column of its text table selected by Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_DiXing[3][Mainload.SetData[4]];
        transform.Find("ShowA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[227][Mainload.SetData[4]];
        transform.Find("ShowA").Find("RemoveBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[228][Mainload.SetData[4]];
        transform.Find("ShowA").Find("SouRenBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1752][Mainload.SetData[4]];
        transform.Find("ShowA").Find("SouKuangBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1753][Mainload.SetData[4]];
        transform.Find("ShowB").Find("StopBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[229][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // Only the second '|' part of SceneID is used, so "x|3" gives 3.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    private void OnEnableShow()
    {
        updateShowAB();
    }
    private void updateShowAB()
    {
        // Field [2] picks the view; a value other than "0" or "1" leaves both views as they were.
        if (Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][2]=="0")
        {
            transform.Find("ShowA").gameObject.SetActive(true);
            transform.Find("ShowB").gameObject.SetActive(false);
            transform.Find("ShowA").Find("WorkNum").GetComponent<Text>().text = AllText.Text_UIA[230][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][4])));
        }
        else if (Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][2]=="1")
        {
            transform.Find("ShowA").gameObject.SetActive(false);
            transform.Find("ShowB").gameObject.SetActive(true);
            transform.Find("ShowB").Find("WorkNum").GetComponent<Text>().text = AllText.Text_UIA[231][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][4])));
            // Field [3] holds a pair: the second part fills "@" and the first part fills "$", so
            // "20|5" shows 5 for @ and 20 for $.
            transform.Find("ShowB").Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[232][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]))).Replace("$",FormulaData.NumShow(int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0])));
            // The time figure is built from field [4] and the sum of both parts of field [3],
            // which is 25 for "20|5".
            transform.Find("ShowB").Find("LastTime").GetComponent<Text>().text = AllText.Text_UIA[233][Mainload.SetData[4]].Replace("@", FormulaData.CostTimeGongCheng(int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][4]), int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]) + int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0])).ToString());
        }
    }
    private void RemoveBT()
    {
        // PanelB opens while this panel stays active; PanelB's close button activates this panel
        // again.
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }
    private void SouRenBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        // ShowID is assigned before PanelD is activated, so it is already in place by the time
        // PanelD is enabled.
        transform.parent.Find("PanelD").GetComponent<F_ShanPanelD>().ShowID = 0;
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SouKuangBT()
    {
        bool isCan = false;
        // Looks for any Kuang_now entry in this scene whose field [5] equals field [0] of the
        // selected entry; the first match ends the search.
        for (int i = 0; i < Mainload.Kuang_now[SceneIndex].Count; i++)
        {
            if (Mainload.Kuang_now[SceneIndex][i][5] == Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][0])
            {
                isCan = true;
                break;
            }
        }
        // PanelD opens with ShowID 1 only when nothing matched; otherwise a tip is queued and this
        // panel stays as it is.
        if (isCan == false)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelD").GetComponent<F_ShanPanelD>().ShowID = 1;
            transform.parent.Find("PanelD").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[387][Mainload.SetData[4]] });
        }
    }
    private void StopBT()
    {
        // Field [3] is read below before it is reset to "0|0"; resetting first would hand back
        // zeros. With "20|5", 5 goes to FormulaData.RenBack_FengDi and 20 is added back to
        // Mainload.NuLiNum.
        Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][2] = "0";
        FormulaData.RenBack_FengDi(SceneIndex, int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]));
        Mainload.NuLiNum += int.Parse(Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0]);
        Mainload.Shan_now[SceneIndex][Mainload.DiXingIndex_click][3] = "0|0";
        // Redraws so ShowA replaces ShowB now that field [2] is "0".
        updateShowAB();
    }
    private void CloseBT()
    {
        // Only clears the shared flag; this object is not deactivated here.
        Mainload.isFShanPanelOpen = false;
    }
}
