/*
 * Plays a timed result sequence: each enable scales the panel in from zero and hides four text
 * lines and the confirm button. Three fixed lines then appear at 0.5, 1 and 1.5 seconds, a result
 * line from FormuAct.ZhuaRen_FanWang at 2 seconds, and the button at 2.5 seconds. shijiaIndex,
 * MemberClass and MemberIndex are read only when the result line appears. Confirming reopens the
 * sibling PanelA and hides this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class WangGPaneF : MonoBehaviour
{
    public int shijiaIndex;

    public int MemberClass;
    public int MemberIndex;

    // Use this for initialization
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });

        initSize();
        initData();
        initShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
    }

    void initSize()
    {
        // Language index 0 gets font size 18, and any other gets 16.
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

    void initData()
    {
        // This list is built once in Start. On the first activation OnEnable runs before Start,
        // but the first TipShow fires 0.5 s later, by which time ShowTip is filled.
        ShowTip = new List<string>()
        {
            AllText.Text_JiaoHuJinDu[561][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[562][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[563][Mainload.SetData[4]]
        };
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    List<string> ShowTip;
    int TipShowIndex;

    void OnEnableData()
    {
        // The index is reset on every enable so the three TipShow calls fill TipA, TipB and TipC
        // in order.
        TipShowIndex = 0;
    }

    void OnEnableShow()
    {
        transform.Find(("TipA")).gameObject.SetActive(false);
        transform.Find(("TipB")).gameObject.SetActive(false);
        transform.Find(("TipC")).gameObject.SetActive(false);
        transform.Find(("TipD")).gameObject.SetActive(false);
        transform.Find(("SureBT")).gameObject.SetActive(false);

        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }

    void TipShow()
    {
        // Each call shows the next line and advances the index, and an index of 3 or more shows
        // nothing.
        if (TipShowIndex == 0)
        {
            transform.Find(("TipA")).gameObject.SetActive(true);
            transform.Find(("TipA")).GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            transform.Find(("TipB")).gameObject.SetActive(true);
            transform.Find(("TipB")).GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            transform.Find(("TipC")).gameObject.SetActive(true);
            transform.Find(("TipC")).GetComponent<Text>().text = ShowTip[TipShowIndex];
        }

        TipShowIndex++;
    }

    void ResultShow()
    {
        transform.Find(("TipD")).gameObject.SetActive(true);
        transform.Find(("TipD")).GetComponent<Text>().text = FormuAct.ZhuaRen_FanWang(Mainload.WangGIndex_click,shijiaIndex, MemberClass, MemberIndex);
    }

    void ShowBT()
    {
        transform.Find(("SureBT")).gameObject.SetActive(true);
    }

    void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
