/*
 * Shows the result of a rent attempt whose amount PanelC put in Coins_Rent before activating this
 * panel. On enable the panel scales in from zero and shows TipA. After one second, ResultShow asks
 * FormuAct.ZhaoZu_Minju for the outcome. On success it adds the amount to city field 21 and writes
 * status "4", the amount and the current time to the clicked building. Half a second later the
 * confirm button appears, and it returns to PanelA.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_MinJuPanelD : MonoBehaviour
{
    public int Coins_Rent;
    private int SceneIndex;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    private void OnEnable()
    {
        // Scale is reset to zero each time so the DOScale tween replays on every enable.
        transform.localScale = new Vector3(0, 0, 1);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[290][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(true);
        transform.Find("TipB").gameObject.SetActive(false);
        // The button stays hidden until BTShow, so the panel cannot be left before ResultShow has
        // run.
        transform.Find("SureBT").gameObject.SetActive(false);
        Invoke("ResultShow", 1);
    }
    void ResultShow()
    {
        if (FormuAct.ZhaoZu_Minju(Coins_Rent, int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1])][3].Split('|')[1])))
        {
            Mainload.CityData_now[SceneIndex][0][21] = (int.Parse(Mainload.CityData_now[SceneIndex][0][21]) + Coins_Rent).ToString();
            Mainload.BuildInto_c[Mainload.BuildIndex_click][5] = "4";
            Mainload.BuildInto_c[Mainload.BuildIndex_click][7] = Coins_Rent.ToString();
            // The time is stored as Time_now[0] and Time_now[1] joined by '|'.
            Mainload.BuildInto_c[Mainload.BuildIndex_click][8] =  Mainload.Time_now[0]+"|"+ Mainload.Time_now[1];
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[295][Mainload.SetData[4]];
            FormulaData.TaskOrder_AddNum(46, 1);
        }
        else
        {
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[296][Mainload.SetData[4]];
        }
        transform.Find("TipB").gameObject.SetActive(true);
        Invoke("BTShow", 0.5f);
    }
    void BTShow()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
