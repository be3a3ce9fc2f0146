/*
 * Shows a seven-choice menu for one member picked in the parent Act_MemberHZ, and routes each
 * choice to another panel. Every time it is enabled, OnEnableData takes the parent's MemberIndexA
 * and scans Mainload.Member_King and Member_King_qu to set MemberIndex_King, isHaveTaiZi and
 * isHuangHou. OnEnableShow then uses those flags to relabel SelectA4 and to enable or disable
 * SelectA4 to SelectA6. Each Select handler copies the two indices, and usually a ShowID, into a
 * target panel before activating it. The handler then hides this panel, and some handlers also
 * hide the surrounding panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZPanelH : MonoBehaviour
{
    /// <summary>
    /// Row index into Mainload.Member_King_qu, copied from the parent on each enable.
    /// </summary>
    private int MemberIndex_KingQu;
    /// <summary>
    /// Index of the last Member_King row whose first field-9 segment is "6@5@0@-1@-1". It falls
    /// back to 0 when no row matches, which looks the same as a match on row 0.
    /// </summary>
    private int MemberIndex_King;

    private bool isHaveTaiZi;
    private bool isHuangHou;

    /// <summary>
    /// In Unity, OnEnable runs before Start, so the first enable fills data and labels before the
    /// listeners and the fixed labels here exist. Start itself runs only once.
    /// </summary>
    void Start()
    {
        //创建监听
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA0").GetComponent<Button>().onClick.AddListener(SelectA0);
        transform.Find("SelectA1").GetComponent<Button>().onClick.AddListener(SelectA1);
        transform.Find("SelectA2").GetComponent<Button>().onClick.AddListener(SelectA2);
        transform.Find("SelectA3").GetComponent<Button>().onClick.AddListener(SelectA3);
        transform.Find("SelectA4").GetComponent<Button>().onClick.AddListener(SelectA4);
        transform.Find("SelectA5").GetComponent<Button>().onClick.AddListener(SelectA5);
        transform.Find("SelectA6").GetComponent<Button>().onClick.AddListener(SelectA6);

        InitShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void InitShow()
    {
        // Each Text_UIA row is one text id, and Mainload.SetData[4] picks the column used for
        // every label on this panel.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1840][Mainload.SetData[4]];
        transform.Find("SelectA0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1817][Mainload.SetData[4]];
        transform.Find("SelectA1").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1818][Mainload.SetData[4]];
        transform.Find("SelectA2").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1819][Mainload.SetData[4]];
        transform.Find("SelectA3").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1820][Mainload.SetData[4]];
        // SelectA4 gets no fixed label here because OnEnableShow sets it again on every enable.
        transform.Find("SelectA5").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1824][Mainload.SetData[4]];
        transform.Find("SelectA6").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1825][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        //初始化判断
        MemberIndex_KingQu = transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;

        isHaveTaiZi = false;
        MemberIndex_King = 0;
        // The loop has no break. isHaveTaiZi becomes true if any row matches, and MemberIndex_King
        // keeps the last matching row.
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            // Only the text before the first '|' is compared, so "6@4@1@-1@-1|…" still matches. A
            // field without '|' is compared whole.
            if (Mainload.Member_King[i][9].Split('|')[0] == "6@4@1@-1@-1")
            {
                isHaveTaiZi = true;
            }else if (Mainload.Member_King[i][9].Split('|')[0] == "6@5@0@-1@-1")
            {
                MemberIndex_King = i;
            }
        }

        isHuangHou = false;
        // Reads the second '@' token of the first '|' segment of field 18. For example, "2@5@…"
        // gives "5" and sets isHuangHou.
        if (Mainload.Member_King_qu[MemberIndex_KingQu][18].Split('|')[0].Split('@')[1] == "5")
        {
            isHuangHou = true;
        }
    }

    void OnEnableShow()
    {
        // The SelectA4 label switches between text ids 1822 and 1823, matching the two branches in
        // SelectA4.
        if (!isHaveTaiZi)
        {
            transform.Find("SelectA4").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1822][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("SelectA4").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1823][Mainload.SetData[4]];
        }

        // Interactivity is set in both directions on every enable, because the same panel object
        // is reused for different members.
        if (!isHuangHou)
        {
            transform.Find("SelectA4").GetComponent<Button>().interactable = false;
            transform.Find("SelectA5").GetComponent<Button>().interactable = false;
            transform.Find("SelectA6").GetComponent<Button>().interactable = false;
        }
        else
        {
            transform.Find("SelectA4").GetComponent<Button>().interactable = true;
            transform.Find("SelectA5").GetComponent<Button>().interactable = true;
            transform.Find("SelectA6").GetComponent<Button>().interactable = true;
        }
    }

    //选择T_T的类型
    void SelectA0()
    {
        // PanelQ sits under the grandparent, beside the parent, so it stays visible after the
        // parent is hidden below. Its fields are set before SetActive(true), so they are in place
        // when its OnEnable runs.
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 0;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = MemberIndex_King;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = MemberIndex_KingQu;
        transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);

        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        // PanelH is hidden as well only when the parent's ActPosi is 0.
        if (transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    void SelectA1()
    {
        // PanelK reads ShowID in its OnEnable: 1 selects tip 1734 and button ShowID 12, and 2
        // selects tip 1735 and 13.
        transform.parent.Find("PanelK").GetComponent<Act_MemberHZPanelK>().ShowID = 1;
        transform.parent.Find("PanelK").GetComponent<Act_MemberHZPanelK>().MemberIndex_King = MemberIndex_King;
        transform.parent.Find("PanelK").GetComponent<Act_MemberHZPanelK>().MemberIndex_KingQu = MemberIndex_KingQu;
        transform.parent.Find("PanelK").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void SelectA2()
    {
        transform.parent.Find("PanelK").GetComponent<Act_MemberHZPanelK>().ShowID = 2;
        transform.parent.Find("PanelK").GetComponent<Act_MemberHZPanelK>().MemberIndex_King = MemberIndex_King;
        transform.parent.Find("PanelK").GetComponent<Act_MemberHZPanelK>().MemberIndex_KingQu = MemberIndex_KingQu;
        transform.parent.Find("PanelK").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void SelectA3()
    {
        // PanelL gets only the two indices and no ShowID.
        transform.parent.Find("PanelL").GetComponent<Act_MemberHZPanelL>().MemberIndex_King = MemberIndex_King;
        transform.parent.Find("PanelL").GetComponent<Act_MemberHZPanelL>().MemberIndex_KingQu = MemberIndex_KingQu;
        transform.parent.Find("PanelL").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void SelectA4()
    {
        // The branch uses the flag computed at enable time, the same flag that chose the SelectA4
        // label. If it is set, PanelQ opens with ShowID 6 and the full close path; otherwise the
        // sibling PanelM opens.
        if (isHaveTaiZi)
        {
            transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 6;
            transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = MemberIndex_King;
            transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = MemberIndex_KingQu;
            transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);

            transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            if (transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
            {
                transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
            }
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            transform.parent.Find("PanelM").GetComponent<Act_MemberHZPanelM>().MemberIndex_King = MemberIndex_King;
            transform.parent.Find("PanelM").GetComponent<Act_MemberHZPanelM>().MemberIndex_KingQu = MemberIndex_KingQu;
            transform.parent.Find("PanelM").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    void SelectA5()
    {
        // SelectA5 and SelectA6 open the same PanelN and differ only by ShowID 0 or 1.
        transform.parent.Find("PanelN").GetComponent<Act_MemberHZPanelN>().ShowID = 0;
        transform.parent.Find("PanelN").GetComponent<Act_MemberHZPanelN>().MemberIndex_King = MemberIndex_King;
        transform.parent.Find("PanelN").GetComponent<Act_MemberHZPanelN>().MemberIndex_KingQu = MemberIndex_KingQu;
        transform.parent.Find("PanelN").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectA6()
    {
        transform.parent.Find("PanelN").GetComponent<Act_MemberHZPanelN>().ShowID = 1;
        transform.parent.Find("PanelN").GetComponent<Act_MemberHZPanelN>().MemberIndex_King = MemberIndex_King;
        transform.parent.Find("PanelN").GetComponent<Act_MemberHZPanelN>().MemberIndex_KingQu = MemberIndex_KingQu;
        transform.parent.Find("PanelN").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        // Closing returns to the sibling PanelA rather than closing the whole parent.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
