/*
 * Plays a timed reveal for the count chosen in ZhaoPuPanelA. On each enable it scales up from zero
 * over 0.3 s and hides its four tips and button. It then uses Invoke to show three fixed texts at
 * 0, 0.5 and 1 s, the string returned by FormuAct.ZhaoPuRen(RenNum) at 1.5 s and the confirm
 * button at 2 s. Confirming reopens the sibling PanelA and hides this panel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhaoPuPanelB : MonoBehaviour
{
    /// <summary>
    /// Set by ZhaoPuPanelA before activation and read only in ResultShow.
    /// </summary>
    public int RenNum;
    List<string> ShowTip;
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });
        initSize();
        initData();
        initShow();
    }
    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        if (Mainload.SetData[4]==0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
            return;
        }
        transform.Find("TipA").GetComponent<Text>().fontSize = 16;
        transform.Find("TipB").GetComponent<Text>().fontSize = 16;
        transform.Find("TipC").GetComponent<Text>().fontSize = 16;
        transform.Find("TipD").GetComponent<Text>().fontSize = 16;
    }
    void initData()
    {
        // Texts 700 to 702, in the language at SetData[4], are cached once in Start; TipShow picks
        // from them by TipShowIndex.
        ShowTip = new List<string>() { AllText.Text_UIA[700][Mainload.SetData[4]], AllText.Text_UIA[701][Mainload.SetData[4]], AllText.Text_UIA[702][Mainload.SetData[4]] };
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // Reset so that each opening starts again at TipA.
        TipShowIndex = 0;
    }
    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        // The button stays hidden until ShowBT, so the panel cannot be confirmed before the result
        // text appears.
        transform.Find("SureBT").gameObject.SetActive(false);
        Invoke("TipShow", 0);
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1);
        Invoke("ResultShow", 1.5f);
        Invoke("ShowBT", 2);
    }
    int TipShowIndex;
    void TipShow()
    {
        // Each call reveals the next tip (index 0 to TipA, 1 to TipB, 2 to TipC); any later call
        // only increments the index.
        if (TipShowIndex==0)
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
    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        transform.Find("TipD").GetComponent<Text>().text = FormuAct.ZhaoPuRen(RenNum); 
    }
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
