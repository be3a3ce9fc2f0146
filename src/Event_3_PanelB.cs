/*
 * Plays the exam's short text sequence and then works out each chosen member's result. On enabling
 * it scales in, shows the icon for the exam, blanks four tip lines, and schedules AddText four
 * times half a second apart, followed by EndShow at two seconds. EndShow asks
 * FormulaData.KeJu_Result for each chosen member, keeps outcomes other than "null", and passes
 * them with the choice and KejuID to PanelC. KejuID and MemberIndex_selected must be set before
 * activation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 事件-科举，PanelB界面演出过程
/// </summary>
public class Event_3_PanelB : MonoBehaviour {
    /// <summary>
    /// 科举ID
    /// </summary>
    [HideInInspector]
    public int KejuID;
    /// <summary>
    /// 被选择的成员
    /// </summary>
    [HideInInspector]
    public List<int> MemberIndex_selected;

    /// <summary>
    /// Which tip line AddText fills next; reset to 0 on each enabling.
    /// </summary>
    private int showIndex = 0;
    private List<List<string>> ShowText;

    void Start() {
        initSize();
        initData();
    }

    void OnEnable() {
        transform.localScale = new Vector3(0f, 0f, 0f);
        OnEnableShow();

        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void initData() {
        // One row of four lines per exam ID, indexed directly by KejuID, so KejuID must stay
        // between 0 and 7; rows 4 to 7 reuse the text entries of rows 0 to 3.
        ShowText = new List<List<string>>() {
            //0.童生科举
            new List<string>(){ AllText.Text_JiaoHuJinDu[4][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[6][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[10][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[11][Mainload.SetData[4]]},
            //1.破格科举
            new List<string>(){ AllText.Text_JiaoHuJinDu[4][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[7][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[10][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[12][Mainload.SetData[4]] },
            //2.经济科举
            new List<string>(){ AllText.Text_JiaoHuJinDu[4][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[8][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[10][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[13][Mainload.SetData[4]] },
            //3.翰林科举
            new List<string>(){ AllText.Text_JiaoHuJinDu[5][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[9][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[10][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[14][Mainload.SetData[4]] },
            //4.财经园童生科举
            new List<string>(){ AllText.Text_JiaoHuJinDu[4][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[6][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[10][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[11][Mainload.SetData[4]]},
            //5.财经破格科举
            new List<string>(){ AllText.Text_JiaoHuJinDu[4][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[7][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[10][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[12][Mainload.SetData[4]] },
            //6.财经经济科举
            new List<string>(){ AllText.Text_JiaoHuJinDu[4][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[8][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[10][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[13][Mainload.SetData[4]] },
            //7.财经翰林科举
            new List<string>(){ AllText.Text_JiaoHuJinDu[5][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[9][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[10][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[14][Mainload.SetData[4]] },
        };
    }
    /// <summary>
    /// 初始化尺寸显示
    /// </summary>
    void initSize() {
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

    void OnEnableShow() {
        //图标显示
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            // Every icon is hidden first, so at most one is visible once the code below has run.
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        if (KejuID == 3 || KejuID == 7)
        {
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                // Takes the first king entry whose field 9 has "5" after the '@' in its first '|'
                // segment; the fifth '|' segment of its field 2 names the icon, so KejuID 7 with
                // segment "1" gives "7_1". If no entry matches, no icon is shown.
                if (Mainload.Member_King[i][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1] == "5")
                {
                    transform.Find("IconShow").Find(KejuID + "_" + Mainload.Member_King[i][2].Split(new char[] { '|' })[4]).gameObject.SetActive(true);
                    break;
                }
            }
        }
        else
        {
            // Other exams use an icon named by the bare ID, such as "2".
            transform.Find("IconShow").Find(KejuID.ToString()).gameObject.SetActive(true);
        }
        //内容显示
        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";
        // The lines are blanked to a space and the counter is reset, so reopening the panel
        // replays the sequence from TipA.
        showIndex = 0;
        // Invoke calls methods by name, so renaming AddText or EndShow stops these calls without a
        // compile error; EndShow at 2 s comes after the last line at 1.5 s.
        Invoke("AddText",0f);
        Invoke("AddText", 0.5f);
        Invoke("AddText", 1f);
        Invoke("AddText", 1.5f);

        Invoke("EndShow",2f);
    }
    void AddText() {
        if (showIndex == 0) {
            transform.Find("TipA").GetComponent<Text>().text = ShowText[KejuID][showIndex];
        } else if (showIndex == 1) {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[KejuID][showIndex];
        } else if (showIndex == 2) {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[KejuID][showIndex];
        } else if (showIndex == 3) {
            transform.Find("TipD").GetComponent<Text>().text = ShowText[KejuID][showIndex];
        }
        // Values past 3 match none of the branches above and change nothing on screen.
        showIndex += 1;
    }
    void EndShow() {
        //得出结果
        List<List<string>> allKeJuReSult = new List<List<string>>();
        for (int i = 0; i < MemberIndex_selected.Count; i++) {
            List<string> atr = FormulaData.KeJu_Result(KejuID, MemberIndex_selected[i], -1, false, false);
            // A "null" first entry leaves the member out of the results, so the result list can be
            // shorter than the choice.
            if (atr[0] != "null") {
                // Outcomes "7", "8" or "9" set KingCityData_now[15] to "1" and queue a tip, once
                // for each such member.
                if (atr[0] == "7" || atr[0] == "8" || atr[0] == "9") {
                    Mainload.KingCityData_now[15] = "1";
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[260][Mainload.SetData[4]] });
                }
                // Each kept entry holds the member index, the outcome, and the second value
                // returned by KeJu_Result.
                allKeJuReSult.Add(new List<string>() { MemberIndex_selected[i].ToString(), atr[0], atr[1] });
            }
        }

        // Fields are assigned before SetActive(true), so they are in place when PanelC enables;
        // the choice list is the same object that PanelA built.
        transform.parent.Find("PanelC").GetComponent<Event_3_PanelC>().MemberIndex_selected = MemberIndex_selected;
        transform.parent.Find("PanelC").GetComponent<Event_3_PanelC>().AllKeJuReSult = allKeJuReSult;
        transform.parent.Find("PanelC").GetComponent<Event_3_PanelC>().KejuID = KejuID;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
