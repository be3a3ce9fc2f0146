/*
 * Lets the player pick which members sit the exam named by the first queued event. Each enabling
 * re-reads KejuID and the cap, rebuilds the candidate list from Member_now, and redraws two grids
 * (candidates and chosen) along with the coin cost of the current choice. AddMemberBT and
 * RemoveMemberBT move one Member_now index between the two lists and redraw. SureBT charges coins
 * and hands the choice to PanelB, while GiveUp drops the event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 事件-科举，PanelA界面参与人选择
/// </summary>
public class Event_3_PanelA : MonoBehaviour {
    private GameObject PerMemberA;
    private List<int> MemberIndex_Canselect;
    private List<int> MemberIndex_selected;
    private int CanKejuNum_Max;
    private int KejuID;

    void Awake() {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    /// <summary>
    /// Start runs after the first OnEnable, so listeners and fixed texts are set once, while the
    /// data is rebuilt on every enabling.
    /// </summary>
    void Start() {
        transform.Find("GiveUp").GetComponent<Button>().onClick.AddListener(() => { GiveUp(); });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });

        initSize();
        initData();
    }

    void OnEnable() {
        // Starts 500 units to the right and slides to x 0 in 0.3 s; y stays at -460.
        transform.localPosition = new Vector3(500f, -460f, 0f);
        OnEnableData();
        OnEnableShow();

        transform.DOLocalMoveX(0f, 0.3f,false).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void initData() {
        transform.Find("GiveUp").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[297][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[362][Mainload.SetData[4]];
    }

    /// <summary>
    /// 初始化尺寸显示
    /// </summary>
    void initSize() {
        if (Mainload.SetData[4] == 0) {
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
        } else {
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
        }
    }

    /// <summary>
    /// OnEnable时数据
    /// </summary>
    void OnEnableData() {
        // KejuID is the first '|' field of the head event's second entry, so "3|..." gives 3; it
        // also indexes All_KeJuData and the exam texts.
        KejuID = int.Parse(Mainload.Event_now[0][1].Split(new char[] { '|' })[0]);
        CanKejuNum_Max = FormulaData.GetCanKejuNumMax();

        // Both lists are created anew on each enabling, so a choice made during an earlier opening
        // is dropped.
        MemberIndex_Canselect = new List<int>();
        MemberIndex_selected = new List<int>();

        // The first row of this exam's data is a '|' list of the values allowed in member field
        // 13.
        string[] atr = Mainload.All_KeJuData[KejuID][0].Split(new char[] { '|' });
        List<string> atr2 = new List<string>();
        for (int i = 0; i < atr.Length; i++) {
            atr2.Add(atr[i]);
        }

        // Exam IDs 0 and 4 admit members whose field 6 reaches OldFenjie[0]; every exam admits
        // members whose field 6 reaches OldFenjie[1].
        for (int j = 0; j < Mainload.Member_now.Count; j++) {
            //科举条件1.分界
            if ((KejuID == 0 && int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[0]) || (KejuID == 4 && int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[0]) || int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1])
            {
                //科举条件2.属性
                if (atr2.Contains(Mainload.Member_now[j][13]))
                {
                    //科举条件3.功德且不在蜀山
                    if (Mainload.Member_now[j][12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0] != "5" || (Mainload.Member_now[j][12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0] == "5" && int.Parse(Mainload.Member_now[j][12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1]) < 3))
                    {
                        //科举条件4.不能是大师兄
                        if (Mainload.Member_now[j][15] != "16")
                        {
                            // Reached only when field 12's first '|' segment, split on '@', does
                            // not start with "5", or starts with "5" and has a second part below 3
                            // ("5@2" passes, "5@3" fails), and field 15 is not "16".
                            MemberIndex_Canselect.Add(j);
                        }
                    }
                }
            }
        }
    }

    void OnEnableShow() {
        if (KejuID == 0 || KejuID == 4) {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[363][Mainload.SetData[4]];
        } else {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1227][Mainload.SetData[4]];
        }
        // The exam text is a '|' pair: its first part replaces '@' in the title template and its
        // second part fills TipC.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[365][Mainload.SetData[4]].Replace("@",AllText.Text_All_KeJu[KejuID][Mainload.SetData[4]].Split(new char[] { '|' })[0]);
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_All_KeJu[KejuID][Mainload.SetData[4]].Split(new char[] { '|' })[1];
        UpdateMemberShow();
    }
    /// <summary>
    /// 刷新成员界面显示
    /// </summary>
    void UpdateMemberShow() {
        // '@' takes the current count and '$' the cap, so choosing 2 of 5 shows both numbers in
        // the template.
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[364][Mainload.SetData[4]].Replace("@",MemberIndex_selected.Count.ToString()).Replace("$",CanKejuNum_Max.ToString());
        transform.Find("SureBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.CostCoinsForKeju(MemberIndex_selected.Count, KejuID));
        //清空数据
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++) {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++) {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Heights follow the list sizes: 5 candidates need ceil(5/4) = 2 rows, so 60 + 230 = 290.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(MemberIndex_Canselect.Count / 4f));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(MemberIndex_selected.Count / 4f));
        for (int i = 0; i < MemberIndex_Canselect.Count; i++) {
            GameObject a = Instantiate(PerMemberA);
            a.name = MemberIndex_Canselect[i].ToString();
            a.transform.GetComponent<PerMemberBT>().ShowId = 12;
            a.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            a.transform.localScale = new Vector3(1f, 1f, 1f);
            // Four columns 92 apart: i = 6 sits at x 52 + 184 = 236, y -60 - 115 = -175.
            a.transform.localPosition = new Vector3(52 + 92 * (i % 4), -60 - 115 * Mathf.FloorToInt(i / 4f), 0f);
        }
        for (int i = 0; i < MemberIndex_selected.Count; i++) {
            GameObject a = Instantiate(PerMemberA);
            a.name = MemberIndex_selected[i].ToString();
            a.transform.GetComponent<PerMemberBT>().ShowId = 29;
            a.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            a.transform.localScale = new Vector3(1f, 1f, 1f);
            a.transform.localPosition = new Vector3(52 + 92 * (i % 4), -60 - 115 * Mathf.FloorToInt(i / 4f), 0f);
        }
    }
    /// <summary>
    /// 收录成员
    /// </summary>
    /// <param name="memberIndex"></param>
    public void AddMemberBT(int memberIndex) {
        if (MemberIndex_selected.Count < CanKejuNum_Max) {
            for (int i = 0; i < MemberIndex_Canselect.Count; i++) {
                if (memberIndex == MemberIndex_Canselect[i]) {
                    MemberIndex_Canselect.RemoveAt(i);
                    break;
                }
            }
            MemberIndex_selected.Add(memberIndex);
            UpdateMemberShow();
            // Clearing the hover index lets Event_3_Panel hide the member info panel, since the
            // buttons were just rebuilt.
            Mainload.MemberNowIndex_Enter = -1;
        } else {
            Mainload.Tip_Show.Add(new List<string>() { "1",AllText.Text_TipShow[40][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// 剔除收录成员
    /// </summary>
    /// <param name="memberIndex"></param>
    public void RemoveMemberBT(int memberIndex) {
        for (int i = 0; i < MemberIndex_selected.Count; i++) {
            if (memberIndex == MemberIndex_selected[i]) {
                MemberIndex_selected.RemoveAt(i);
                break;
            }
        }
        // The member goes to the end of the candidate list, so its grid position can differ from
        // where it was before.
        MemberIndex_Canselect.Add(memberIndex);
        UpdateMemberShow();
        Mainload.MemberNowIndex_Enter = -1;
    }

    /// <summary>
    /// Ends the exam event without charging: the queued event is dropped and both this panel and
    /// its parent are hidden.
    /// </summary>
    void GiveUp() {
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    void SureBT() {
        // The cost is worked out from the final count and exam before the check, and is charged
        // only when at least one member is chosen.
        int cost = FormulaData.CostCoinsForKeju(MemberIndex_selected.Count, KejuID);
        if (MemberIndex_selected.Count > 0)
        {
            FormulaData.ChangeCoins(-cost);
            // KejuID and the choice are set before PanelB is activated, because PanelB's OnEnable
            // reads KejuID at once; the list is passed by reference, not copied.
            transform.parent.Find("PanelB").GetComponent<Event_3_PanelB>().KejuID = KejuID;
            transform.parent.Find("PanelB").GetComponent<Event_3_PanelB>().MemberIndex_selected = MemberIndex_selected;
            transform.parent.Find("PanelB").gameObject.SetActive(true);

            //任务计数
            FormulaData.TaskOrder_AddNum(35, 1);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[59][Mainload.SetData[4]] });
        }
    }
}
