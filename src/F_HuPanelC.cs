/*
 * Pops in a panel that reveals three fixed tip texts one after another, then a result line
 * computed by FormuAct.ZhengDiaoRenNum for the current city, and finally the confirm button. Each
 * enable restarts the sequence: the tip counter and city index are reset, every element is hidden,
 * and the reveals are scheduled by method name with Invoke at half-second steps. Confirming passes
 * the computed count with MinNumNeed and Nuli_Num to FormuAct.StartYaoYi and switches to the
 * sibling PanelA.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class F_HuPanelC : MonoBehaviour
{
    public int MinNumNeed;          //需要的精英人数
    public int Nuli_Num;            //需要消耗的奴隶数

    /// <summary>
    /// Written by ResultShow and read by SureBT; the button appears 0.5 s after ResultShow, so it
    /// always holds the count from the current showing.
    /// </summary>
    private int Min_num; //实际的精英人数


    private List<string> ShowTip;   //内容列表
    private int TipShowIndex;       //显示计数

    private int SceneIndex;         //当前城市

    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        initSize();
        initData();
        initShow();
    }

    private void OnEnable()
    {
        // Starts at zero so the DOScale tween grows it to full size in 0.3 s, overshooting
        // slightly with OutBack.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1);
    }

    private void initSize()
    {
        // SetData[4] also picks the column of every AllText table used here; 0 gets 18-point tips,
        // any other value 16.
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
        // Start runs after the first OnEnable, but the first TipShow fires 0.5 s later, so this
        // list exists in time.
        ShowTip = new List<string>() { AllText.Text_JiaoHuJinDu[122][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[123][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[124][Mainload.SetData[4]] };
    }

    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        TipShowIndex = 0;

        // Takes the second '|'-separated field, e.g. a SceneID of "0|3" gives 3; a SceneID without
        // '|' throws here.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    private void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // Invoke resolves methods by name, so renaming TipShow, ResultShow or ShowBT stops these
        // reveals without a compile error.
        Invoke("TipShow", (float)0.5);
        Invoke("TipShow", (float)1.0);
        Invoke("TipShow", (float)1.5);
        Invoke("ResultShow", (float)2.0);
        Invoke("ShowBT", (float)2.5);
    }

    private void TipShow()
    {
        // The three scheduled calls see index 0, 1 and 2 in turn and fill TipA, TipB, TipC; any
        // later call only increments the counter.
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

        TipShowIndex++;
    }

    private void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        Min_num = FormuAct.ZhengDiaoRenNum(SceneIndex, MinNumNeed);
        // A positive count replaces "@" in text 125, e.g. 4 puts "4" there; zero or below shows
        // text 126 instead.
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
        FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 1, 2, Min_num, Nuli_Num);
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
