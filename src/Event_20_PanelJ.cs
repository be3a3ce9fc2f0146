/*
 * Shows the result values from PanelH as a six-column grid of PerMemberBT buttons. SureBT then
 * ends the current event: it clears Mainload.isShowPanel, hides the "Back" object, removes entry 0
 * of Mainload.Event_now and deactivates both the parent and this panel.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Event_20_PanelJ : MonoBehaviour
{

    /// <summary>
    /// Assigned by PanelH before activation. OnEnableShow reads it at once.
    /// </summary>
    public List<int> AllXuanxiuReSult;

    private GameObject PerMemberA;
    private void Awake()
    {

        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }


    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }
    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();

        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[337][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableShow()
    {


        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so this loop visits every old child.
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }


        // The height is 100 + 115 per row of six. For example, 7 results give CeilToInt(7/6) = 2
        // rows and a height of 330, and 0 results give 100.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(AllXuanxiuReSult.Count / 6f));
        for (int i = 0; i < AllXuanxiuReSult.Count; i++)
        {
            GameObject a = Instantiate(PerMemberA);
            // The button name is the result value itself, as returned by
            // FormulaData.XuanXiu_Result.
            a.name = AllXuanxiuReSult[i].ToString();
            a.transform.GetComponent<PerMemberBT>().ShowId = 60;
            a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            a.transform.localScale = new Vector3(1, 1, 1);
            // Column i % 6 sets x = 55 + 94·col and row floor(i/6) sets y = −60 − 115·row. So i =
            // 7 lands at x = 149, y = −175.
            a.transform.localPosition = new Vector3(55 + 94 * (i % 6), -60 - 115 * Mathf.FloorToInt(i / 6f), 0);
        }

    }


    private void SureBT()
    {
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        // This assumes the event being handled is entry 0. It throws if Event_now is empty.
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
