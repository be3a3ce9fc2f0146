/*
 * Lists one report entry per '~'-separated item of the first queued event's data, stacked in a
 * scroll view. The panel slides in on every enable and clears its counter, so each showing starts
 * with nothing resolved. ReSalve counts resolved entries. Closing only happens once that count
 * reaches the number of entries, and it then dequeues the event and hides the parent screen.
 * Otherwise closing queues a tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Event_10_PanelA : MonoBehaviour
{

    private string[] EventData;
    private int ReSalveNum;
    private GameObject PeZhanBaoA;
    private void Awake()
    {
        // Loaded once and instantiated for every entry.
        PeZhanBaoA = (GameObject)Resources.Load("PeZhanBao");
    }
    void Start()
    {

        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        initShow();
    }
    void OnEnable()
    {
        // Starts 500 units right and tweens x to 0 over 0.3 seconds, overshooting slightly with
        // OutBack.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[428][Mainload.SetData[4 ] ];
    }
    private void OnEnableData()
    {
        // Reset on every enable, so each entry must be resolved again whenever the panel reopens.
        ReSalveNum = 0;
        EventData = Mainload.Event_now[0][1].Split('~');
    }
    private void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every old child gets removed.
        for (int i = 0; i < transform.Find("AllZhanBao").Find("Viewport").Find("Content").childCount; i++)
        {
            GameObject.Destroy(transform.Find("AllZhanBao").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }     // 清空原来面板

        // Height is 120 plus 210 per entry. For example, three entries give 750.
        transform.Find("AllZhanBao").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 120 + 210 * EventData.Length);
        for (int i = 0; i < EventData.Length; i++)
        {
            GameObject reportEntry = GameObject.Instantiate(PeZhanBaoA);
            reportEntry.name = i.ToString();

            reportEntry.transform.GetComponent<PerZhanBao>().ZhanBaoData = EventData[i];

            reportEntry.transform.SetParent(transform.Find("AllZhanBao").Find("Viewport").Find("Content"));
            reportEntry.transform.localScale = new Vector3(1, 1, 1);

            // Entries sit 210 apart from -110 down, so entry 2 is at -530.
            reportEntry.transform.localPosition = new Vector3(0, -110 - 210 * i, 0);

        }     //添加新面板
    }
    /// <summary>
    /// Each call counts one resolved entry toward the total that CloseBT requires.
    /// </summary>
    public void  ReSalve()
    {
        ReSalveNum++;
    }
    private void CloseBT()
    {
        // Three entries, for example, need three ReSalve calls before closing works.
        if(ReSalveNum>= EventData.Length)
        {
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);

            // Removing the front event means the next enable reads the following one.
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[45][Mainload.SetData[4]]});
        }

    }
}
