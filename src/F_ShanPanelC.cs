/*
 * Plays a timed result screen after PanelB hands over MinNumNeed and Nuli_Num. On each opening it
 * scales in and hides its four tips and button. It then uses Invoke to reveal three fixed tips
 * half a second apart, work out and show the result at 2 seconds, and show the confirm button at
 * 2.5 seconds. SureBT passes that result, Min_num, to FormuAct.StartYaoYi with Nuli_Num, then
 * reactivates PanelA and clears the shared open flag.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class F_ShanPanelC : MonoBehaviour
{
    public int MinNumNeed;
    public int Nuli_Num;
    int Min_num;
    List<string> ShowTip;
    int TipShowIndex;
    int SceneIndex;
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SureBT();
        });
        // Start runs after the first OnEnable, but the Invoke calls scheduled there fire at least
        // 0.5 seconds later, by which time ShowTip has been built here.
        initSize();
        initData();
        initShow();
    }
    private void OnEnable()
    {
        transform.localScale = new Vector3(0f, 0f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    private void initSize()
    {
        // When Mainload.SetData[4] is 0, all four tips use size 18; any other value gives 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }
    private void initData()
    {
        ShowTip = new List<string>()
        {
            AllText.Text_JiaoHuJinDu[122][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[123][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[124][Mainload.SetData[4]],
        };
    }
    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // Reset on every opening so the three TipShow calls fill TipA, TipB and TipC in that
        // order.
        TipShowIndex = 0;
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    private void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // Delays count from this opening; the button appears last, half a second after ResultShow
        // has set Min_num, so it cannot be pressed before the result exists.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }
    private void TipShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        TipShowIndex += 1;
    }
    private void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // Min_num is assigned only here, so confirming uses this result rather than MinNumNeed; a
        // result of 0 or less shows the other text.
        Min_num = FormuAct.ZhengDiaoRenNum(SceneIndex, MinNumNeed);
        if (Min_num > 0)
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[125][Mainload.SetData[4]].Replace("@", Min_num.ToString());
        }
        else
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[126][Mainload.SetData[4]];
        }
    }
    private void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    private void SureBT()
    {
        // Starts with the computed Min_num rather than the requested MinNumNeed.
        FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 0, 1, Min_num, Nuli_Num);
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
        Mainload.isFShanPanelOpen = false;
    }
}
