/*
 * Plays a timed three-line animation for one of three actions and then shows the result and the
 * buttons that fit it. OnEnable records the member's name and gender, the member list size and the
 * clicked MenKe entry, builds the animation and schedules AddText three times followed by
 * ResultShow. ResultShow calls the FormuAct function that matches ShowID and treats a change in
 * Mainload.Member_qu.Count as success. On failure of ShowID 0 or 1, QiangQinBT reopens the panel
 * with ShowID 2 so that the whole sequence runs again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZupuPanelO : MonoBehaviour
{
    public int ShowID;
    public int MemberIndex;
    public List<List<int>> PropSelected;
    public string MemberName;

    private int showIndex;
    private List<string> ShowText;
    /// <summary>
    /// Member_qu.Count taken on enable; ResultShow compares it with the count after the FormuAct
    /// call to tell whether the action succeeded.
    /// </summary>
    private int MemberQuNum_last;
    private string MemberID_MenKe;
    private int GongZi_Menke;
    private string SexA;
    private string SexB;
    void Start()
    {       
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("QiangQinBT").GetComponent<Button>().onClick.AddListener(QiangQinBT);
        initSize();
        InitShow();
    }
    void OnEnable()
    {
        // Starts at scale 0 and eases up to full size over 0.3 s with OutBack, which overshoots
        // slightly before settling.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
    }
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
            transform.Find("CancelBT").GetComponent<RectTransform>().sizeDelta = new Vector2(180, 30);
            transform.Find("QiangQinBT").GetComponent<RectTransform>().sizeDelta = new Vector2(180, 30);
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
            transform.Find("CancelBT").GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30);
            transform.Find("QiangQinBT").GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30);
        }
    }
    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // Member_now[..][4] is a '|' separated record: part 0 is the name shown in place of '@'
        // and part 4 feeds the animation prefab name.
        MemberName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
        SexA = Mainload.Member_now[MemberIndex][4].Split('|')[4];
        MemberQuNum_last = Mainload.Member_qu.Count;
        // Reads the clicked entry through Mainload.MemberIndex_click, not through MemberIndex; its
        // id is added to QMemberID_Remove on success.
        MemberID_MenKe = Mainload.MenKe_Now[Mainload.MemberIndex_click][0];
        SexB = Mainload.MenKe_Now[Mainload.MemberIndex_click][2].Split('|')[4];
    }
    void OnEnableShow()
    {
        //删除已有的人物图片
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        transform.Find("TipA").GetComponent<Text>().text=" ";
        transform.Find("TipB").GetComponent<Text>().text=" ";
        transform.Find("TipC").GetComponent<Text>().text=" ";
        transform.Find("TipD").GetComponent<Text>().text=" ";
        // Resets the AddText counter, so a repeated enable fills TipA to TipC again from the
        // start.
        showIndex = 0;
        transform.Find("SureBT").gameObject.SetActive(false);
        transform.Find("CancelBT").gameObject.SetActive(false);
        transform.Find("QiangQinBT").gameObject.SetActive(false);

        if (ShowID == 0)
        {
            GameObject show = Instantiate((GameObject)Resources.Load("AllAct/0_0_1"));
            show.transform.SetParent(transform.Find("IconShow"));
            show.transform.localScale = new Vector3(1, 1, 1);
            show.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string>()
        {
            AllText.Text_JiaoHuJinDu[91][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[92][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]],
        };
            // Timeline: lines at 0, 0.5 and 1 s, result at 1.5 s and buttons 0.5 s after that; the
            // three AddText calls must stay before ResultShow.
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
        else if (ShowID == 1)
        {
            GameObject show = Instantiate((GameObject)Resources.Load("AllAct/0_0_1"));
            show.transform.SetParent(transform.Find("IconShow"));
            show.transform.localScale = new Vector3(1, 1, 1);
            show.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string>()
        {
            AllText.Text_JiaoHuJinDu[94][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[92][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]],
        };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
        else if (ShowID == 2)
        {
            // The prefab name is built from both genders; for example SexA "0" and SexB "1" load
            // "AllAct/34_0_1".
            GameObject show = Instantiate((GameObject)Resources.Load("AllAct/34_" + SexA + "_" + SexB));
            show.transform.SetParent(transform.Find("IconShow"));
            show.transform.localScale = new Vector3(1, 1, 1);
            show.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string>()
        {
            AllText.Text_JiaoHuJinDu[104][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[105][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[106][Mainload.SetData[4]],
        };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
    }

    void AddText()
    {
        // showIndex picks the target Tip and the line in ShowText, then moves on; a fourth call
        // would match no branch and only increment the counter.
        if (showIndex == 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        else if (showIndex == 1)
        {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        else if (showIndex == 2)
        {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        showIndex++;
    }
    void ResultShow()
    {
        if (ShowID == 0 || ShowID == 1)
        {
            // Receives the same PropSelected list that PanelN filled.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.TiQin_Menke(MemberIndex, PropSelected,Mainload.MemberIndex_click);
            //如果成功，则显示确认键
            if (MemberQuNum_last != Mainload.Member_qu.Count)
            {
                // Counter 15 goes up by one only on success.
                FormulaData.TaskOrder_AddNum(15,1);
                Invoke("ShowBTA", 0.5f);
                Mainload.QMemberID_Remove.Add(MemberID_MenKe);
            }
            else
            {
                // On failure the player is offered cancel or QiangQin in place of the confirm
                // button.
                Invoke("ShowBTB", 0.5f);
            }
        }
        else if (ShowID == 2)
        {
            transform.Find("TipD").GetComponent<Text>().text =FormuAct.QiaoQin_MenKe(MemberIndex, Mainload.MemberIndex_click);
            if (MemberQuNum_last != Mainload.Member_qu.Count)
            {
                FormulaData.TaskOrder_AddNum(15, 1);
            }
            // With ShowID 2 the confirm button appears whether or not the count changed; only the
            // counter update depends on it.
            Invoke("ShowBTA", 0.5f);
        }
    }
    void ShowBTA()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
        transform.Find("CancelBT").gameObject.SetActive(false);
        transform.Find("QiangQinBT").gameObject.SetActive(false);
    }
    void ShowBTB()
    {
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[629][Mainload.SetData[4]];
        transform.Find("QiangQinBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[630][Mainload.SetData[4]];
        transform.Find("SureBT").gameObject.SetActive(false);
        transform.Find("CancelBT").gameObject.SetActive(true);
        transform.Find("QiangQinBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        transform.parent.Find("PanelA").GetComponent<ZupuPanelA>().NewShow(2);
        gameObject.SetActive(false);
    }
    void QiangQinBT()
    {
        // The call is scheduled before the object is deactivated; ChongKai then reactivates it
        // with ShowID 2, so OnEnable runs again, takes a new Member_qu snapshot and plays the
        // ShowID 2 sequence.
        Invoke("ChongKai", 0.1f);
        gameObject.SetActive(false);        
    }
    void ChongKai()
    {
        ShowID = 2;
        gameObject.SetActive(true);
    }
    void CancelBT()
    {
        gameObject.SetActive(false);
    }
}
