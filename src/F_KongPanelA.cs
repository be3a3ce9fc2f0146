/*
 * Shows the state of one record, Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click], in a
 * panel that slides in from the right on every enable. Field 2 of the record picks the view: "0"
 * shows ShowA with its figures and four choices, while "4" or "5" shows ShowB with the work in
 * progress and a stop button. ShowA's buttons open the sibling panels PanelB (with a ShowID),
 * PanelD or PanelE while leaving this panel open. StopBT puts the record back into state "0" and
 * hands back the counts held in field 3 before redrawing.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class F_KongPanelA : MonoBehaviour
{
    private int SceneIndex;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        transform.Find("ShowA").Find("RemoveBT").GetComponent<Button>().onClick.AddListener(() => { RemoveBT(); });
        transform.Find("ShowA").Find("BuildNongZBT").GetComponent<Button>().onClick.AddListener(() => { BuildNongZBT(); });
        transform.Find("ShowA").Find("BuildSenBT").GetComponent<Button>().onClick.AddListener(() => { BuildSenBT(); });
        transform.Find("ShowA").Find("BuildJunYBT").GetComponent<Button>().onClick.AddListener(() => { BuildJunYBT(); });
        transform.Find("ShowB").Find("StopBT").GetComponent<Button>().onClick.AddListener(() => { StopBT(); });
        initShow();
    }

    private void OnEnable()
    {
        // The panel starts 500 units right and 460 down; the tween moves only X, so it ends at (0,
        // -460).
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack);
    }

    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_DiXing[1][Mainload.SetData[4]];
        transform.Find("ShowA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[243][Mainload.SetData[4]];
        transform.Find("ShowA").Find("RemoveBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[244][Mainload.SetData[4]];
        transform.Find("ShowA").Find("BuildNongZBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[245][Mainload.SetData[4]];
        transform.Find("ShowA").Find("BuildSenBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[246][Mainload.SetData[4]];
        transform.Find("ShowA").Find("BuildJunYBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1536][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // Read on every enable, before the redraw that indexes Kong_now with it.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    private void OnEnableShow()
    {
        updateShowAB();
    }

    private void updateShowAB()
    {
        // Any other value in field 2 changes neither ShowA nor ShowB, leaving whatever was shown
        // before.
        if (Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][2] == "0")
        {
            transform.Find("ShowA").gameObject.SetActive(true);
            transform.Find("ShowB").gameObject.SetActive(false);
            transform.Find("ShowA").Find("MianJi").GetComponent<Text>().text = AllText.Text_UIA[248][Mainload.SetData[4]].Replace("@", Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][1]);

            // Averages the first N '|'-separated values of field 5, N being field 1: field 1 "3"
            // and field 5 "4|5|6" give 15 / 3 = 5.0.
            float HH = 0;
            string[] GG = Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][5].Split('|');
            for (int ii = 0; ii < int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][1]); ii++)
            {
                HH += int.Parse(GG[ii]);
            }
            HH = HH / float.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][1]);

            transform.Find("ShowA").Find("FeiWo").GetComponent<Text>().text = AllText.Text_UIA[215][Mainload.SetData[4]].Replace("@", HH.ToString("f1"));
            transform.Find("ShowA").Find("WorkNum").GetComponent<Text>().text = AllText.Text_UIA[249][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][4])));
        }
        else if (Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][2] == "4" || Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][2] == "5")
        {
            transform.Find("ShowA").gameObject.SetActive(false);
            transform.Find("ShowB").gameObject.SetActive(true);
            transform.Find("ShowB").Find("WorkNum").GetComponent<Text>().text = AllText.Text_UIA[231][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][4])));
            // Field 3 holds two counts as "a|b"; '@' is replaced with b and '$' with a.
            transform.Find("ShowB").Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[232][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]))).Replace("$", FormulaData.NumShow(int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0])));
            // The time is computed from the amount in field 4 and the sum a + b of both counts in
            // field 3.
            transform.Find("ShowB").Find("LastTime").GetComponent<Text>().text = AllText.Text_UIA[233][Mainload.SetData[4]].Replace("@", FormulaData.CostTimeGongCheng(int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][4]), int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0]) + int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1])).ToString());
            // Only the stop button's label differs between states "4" and "5".
            if (Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][2] == "4")
            {
                transform.Find("ShowB").Find("StopBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[247][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("ShowB").Find("StopBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1447][Mainload.SetData[4]];
            }
        }
    }

    private void RemoveBT()
    {
        // ShowID is set before PanelB is activated, so the value (0 here, 1 from BuildSenBT) is in
        // place when PanelB's OnEnable runs; PanelD is hidden so that only one of the two siblings
        // shows.
        transform.parent.Find("PanelB").GetComponent<F_KongPanelB>().ShowID = 0;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    private void BuildNongZBT()
    {
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
    }

    private void BuildSenBT()
    {
        transform.parent.Find("PanelB").GetComponent<F_KongPanelB>().ShowID = 1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    private void BuildJunYBT()
    {
        // Opens PanelE and hides PanelB, but leaves PanelD as it is.
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
    }

    private void StopBT()
    {
        // Both parts of field 3 are read before it is reset to "0|0"; resetting it first would
        // pass 0 to RenBack_FengDi and add 0 to Mainload.NuLiNum.
        Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][2] = "0";
        // b goes back through FormulaData.RenBack_FengDi for this scene, and a is added to
        // Mainload.NuLiNum.
        FormulaData.RenBack_FengDi(SceneIndex, int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]));
        Mainload.NuLiNum += int.Parse(Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0]);
        Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][3] = "0|0";
        // With field 2 now "0", the redraw switches to ShowA.
        updateShowAB();
    }

    private void CloseBT()
    {
        // Only clears the flag; this method does not deactivate the panel itself.
        Mainload.isFKongPanelOpen = false;
    }
}
