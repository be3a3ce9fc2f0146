/*
 * Plays a short timed report about a vassal king's war. The report shows three lines of text one
 * after another, then the result from FormulaData.FanWang_HDWar. FanWID, CityID and XianID must be
 * set before the panel is enabled, because OnEnable reads them at once. When the panel is enabled,
 * it picks the king's portrait by sex and schedules the text steps with Invoke. The confirm button
 * clears both king panel flags.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KingMemberPanelN : MonoBehaviour {

    //番王ID
    public int FanWID;
    //伐谁
    public int CityID;
    //伐谁方
    public int XianID;

    List<string> ShowText;
    int showIndex;
    /// <summary>
    /// Sex code of the royal member whose ID matches the king's, used as the child name of the
    /// portrait to show under IconShow.
    /// </summary>
    private string SexID_FanW;

    // Use this for initialization
    void Start () {
        //加载按钮
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        //初始化大小
        initSize();
        //初始显示
        InitShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        //开启处理
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize() {
        //英语
        if (Mainload.SetData[4] == 0) {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        } else {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }

    //初始显示
    void InitShow () {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    //开启显示
    void OnEnableData()
    {
        ShowText = new List<string>
        {
            AllText.Text_JiaoHuJinDu[574][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[575][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[576][Mainload.SetData[4]]
        };
        //查询性别
        for (int i = 0; i < Mainload.Member_King.Count; i++) {
            // Field 0 of a Member_King entry is compared with field 0 of the king's WangGData_now
            // entry. If nothing matches, SexID_FanW keeps the value from the previous enabling.
            if (Mainload.Member_King[i][0] == Mainload.WangGData_now[FanWID][0]) {
                SexID_FanW = Mainload.Member_King[i][2].Split('|')[4];
                break;
            }
        }
    }
    void OnEnableShow() {
        for (int i = 0; i < transform.Find("IconShow").childCount; i++) {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        // Every icon is hidden first, so only the child named by the sex code stays visible.
        transform.Find("IconShow").Find(SexID_FanW).gameObject.SetActive(true);

        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";
        showIndex = 0;
        transform.Find("SureBT").gameObject.SetActive(false);
        // Timeline after enabling: tips A, B and C appear at 0.5, 1 and 1.5 seconds, the result at
        // 2 seconds and the confirm button at 2.5 seconds.
        Invoke("AddText", 0.5f);
        Invoke("AddText", 1f);
        Invoke("AddText", 1.5f);
        Invoke("ResultShow", 2f);
    }

    //添加提示
    void AddText() {
        if (showIndex == 0) {
            // showIndex tracks how many AddText calls have run, so the three Invoke calls fill
            // TipA, TipB and TipC in that order. Each "@" is replaced with the king's name text.
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex].Replace("@",AllText.Text_FanWang[FanWID][Mainload.SetData[4]]);
        } else if (showIndex == 1) {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex].Replace("@", AllText.Text_FanWang[FanWID][Mainload.SetData[4]]);
        } else if (showIndex == 2) {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex].Replace("@", AllText.Text_FanWang[FanWID][Mainload.SetData[4]]);
        }
        showIndex++;
    }

    void ResultShow() {
        // The war is resolved only at this point, after the three lines have played, and its
        // returned string goes straight into TipD.
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.FanWang_HDWar(FanWID,CityID,XianID);
        Invoke("ShowBT", 0.5f);
    }

    void ShowBT() {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT() {
        Mainload.isKingPostMeetPanelOpen = false;
        Mainload.isKingMemberPanelOpen = false;
        gameObject.SetActive(false);
    }
}
