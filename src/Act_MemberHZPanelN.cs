/*
 * Picks a Member_King member for PanelQ in one of two modes chosen by the public ShowID, which
 * this class reads but never sets. Mode 0 takes two steps tracked by ShowIndex, first a fief list
 * and then a filtered member list, and sends PanelQ ShowID 7 with the fief index. Mode 1 shows a
 * single member list and sends ShowID 8. UpdateShow rebuilds whichever list the state calls for,
 * SelectFanWang and SelectBT move forward, and CloseBT steps back or returns to PanelH.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Act_MemberHZPanelN : MonoBehaviour
{
    private void Awake()
    {
        this.perMemberBTA = (Resources.Load("PerMemberBT") as GameObject);
        this.PerWangGKongA = (Resources.Load("PerWangGKingQuAsk") as GameObject);
    }

    private void Start()
    {
        base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
    }

    /// <summary>
    /// ShowIndex is reset before drawing, so every activation starts mode 0 at the fief list;
    /// ShowID is left as it is.
    /// </summary>
    private void OnEnable()
    {
        this.OnEnableData();
        this.OnEnableShow();
    }

    private void OnEnableData()
    {
        this.ShowIndex = 0;
    }

    private void OnEnableShow()
    {
        this.UpdateShow();
    }

    /// <summary>
    /// Both containers are emptied every time and only the one in use is left active, so switching
    /// steps leaves no old buttons behind.
    /// </summary>
    private void UpdateShow()
    {
        for (int i = 0; i < base.transform.Find("AllFanWei").Find("Viewport").Find("Content").childCount; i++)
        {
            UnityEngine.Object.Destroy(base.transform.Find("AllFanWei").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int j = 0; j < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; j++)
        {
            UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(j).gameObject);
        }
        if (this.ShowID == 0)
        {
            if (this.ShowIndex == 0)
            {
                base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1631][Mainload.SetData[4]];
                base.transform.Find("AllFanWei").gameObject.SetActive(true);
                base.transform.Find("AllMember").gameObject.SetActive(false);
                int fiefCount = 0;
                for (int k = 0; k < Mainload.WangGData_now.Count; k++)
                {
                    // A fief qualifies when its WangGData_now entry is "null" and the first '|'
                    // part of CityData_now[k][0][0] is "-1". The same k indexes both lists, so
                    // CityData_now needs at least as many entries as WangGData_now.
                    if (Mainload.WangGData_now[k][0] == "null" && Mainload.CityData_now[k][0][0].Split(new char[]
                    {
                        '|'
                    })[0] == "-1")
                    {
                        GameObject fiefButton = UnityEngine.Object.Instantiate<GameObject>(this.PerWangGKongA);
                        fiefButton.name = k.ToString();
                        fiefButton.transform.SetParent(base.transform.Find("AllFanWei").Find("Viewport").Find("Content"));
                        fiefButton.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Single column from y = -30 in steps of 55. The content height is 50 +
                        // 55*fiefCount, which is 50 when the list is empty.
                        fiefButton.transform.localPosition = new Vector3(0f, (float)(-30 - 55 * fiefCount), 0f);
                        fiefCount++;
                    }
                }
                base.transform.Find("AllFanWei").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 55 * fiefCount));
            }
            else if (this.ShowIndex == 1)
            {
                base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1826][Mainload.SetData[4]];
                base.transform.Find("AllFanWei").gameObject.SetActive(false);
                base.transform.Find("AllMember").gameObject.SetActive(true);
                int memberCount = 0;
                for (int l = 0; l < Mainload.Member_King.Count; l++)
                {
                    // Skips members whose first '|' part of field 9 equals "6@5@0@-1@-1" or
                    // "6@4@1@-1@-1", and those whose field 10 begins with "4". Mode 1 below lists
                    // the opposite set on field 10 and still excludes "6@5@0@-1@-1".
                    if (Mainload.Member_King[l][9].Split(new char[]
                    {
                        '|'
                    })[0] != "6@5@0@-1@-1" && Mainload.Member_King[l][9].Split(new char[]
                    {
                        '|'
                    })[0] != "6@4@1@-1@-1" && Mainload.Member_King[l][10].Split(new char[]
                    {
                        '|'
                    })[0] != "4")
                    {
                        GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
                        memberButton.name = l.ToString();
                        memberButton.transform.GetComponent<PerMemberBT>().ShowId = 205;
                        memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
                        memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Uses the same four-column grid as the other member lists: n = 7 sits at
                        // x 328, y -180.
                        memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (memberCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)memberCount / 4f)), 0f);
                        memberCount++;
                    }
                }
                base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(100 + 115 * Mathf.CeilToInt((float)memberCount / 4f)));
            }
        }
        else if (this.ShowID == 1)
        {
            base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1838][Mainload.SetData[4]];
            base.transform.Find("AllFanWei").gameObject.SetActive(false);
            base.transform.Find("AllMember").gameObject.SetActive(true);
            int shownMemberCount = 0;
            for (int m = 0; m < Mainload.Member_King.Count; m++)
            {
                if (Mainload.Member_King[m][10].Split(new char[]
                {
                    '|'
                })[0] == "4" && Mainload.Member_King[m][9].Split(new char[]
                {
                    '|'
                })[0] != "6@5@0@-1@-1")
                {
                    GameObject shownMemberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
                    shownMemberButton.name = m.ToString();
                    shownMemberButton.transform.GetComponent<PerMemberBT>().ShowId = 205;
                    shownMemberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
                    shownMemberButton.transform.localScale = new Vector3(1f, 1f, 1f);
                    shownMemberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownMemberCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownMemberCount / 4f)), 0f);
                    shownMemberCount++;
                }
            }
            base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(100 + 115 * Mathf.CeilToInt((float)shownMemberCount / 4f)));
        }
    }

    /// <summary>
    /// Acts only while ShowIndex is 0. It keeps the fief index for SelectBT and switches to the
    /// member list. Later calls are ignored until CloseBT or a new activation resets ShowIndex.
    /// </summary>
    public void SelectFanWang(int FanWang_Index)
    {
        if (this.ShowIndex == 0)
        {
            this.FanWangIndex = FanWang_Index;
            this.ShowIndex = 1;
            this.UpdateShow();
        }
    }

    public void SelectBT(int MemberIndex_Select)
    {
        if (this.ShowID == 0)
        {
            // Mode 0 rejects members whose numeric field 3 is below Mainload.OldFenjie[1]: it
            // queues tip 358 with type "1" and leaves the panel open. int.Parse throws on a field
            // that is not an integer.
            if (int.Parse(Mainload.Member_King[MemberIndex_Select][3]) < Mainload.OldFenjie[1])
            {
                Mainload.Tip_Show.Add(new List<string>
                {
                    "1",
                    AllText.Text_TipShow[358][Mainload.SetData[4]]
                });
                return;
            }
            // PanelQ's fields are set before it is activated. Then both member panels, PanelH when
            // ActPosi is 0, the parent and this panel are hidden.
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 7;
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = this.MemberIndex_King;
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = this.MemberIndex_KingQu;
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().FanWangIndex = this.FanWangIndex;
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().MemberKingIndex_To_FanWang = MemberIndex_Select;
            base.transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);
            base.transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            base.transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            if (base.transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
            {
                base.transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
            }
            base.transform.parent.gameObject.SetActive(false);
            base.gameObject.SetActive(false);
            return;
        }
        else if (this.ShowID == 1)
        {
            // Mode 1 has no threshold check, and FanWangIndex is not written to PanelQ.
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 8;
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = this.MemberIndex_King;
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = this.MemberIndex_KingQu;
            base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().MemberKingIndex_To_FanWang = MemberIndex_Select;
            base.transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);
            base.transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            base.transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            if (base.transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
            {
                base.transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
            }
            base.transform.parent.gameObject.SetActive(false);
            base.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// In mode 0 the member step goes back to the fief list. Anywhere else the panel closes and the
    /// parent's PanelH reappears.
    /// </summary>
    private void CloseBT()
    {
        if (this.ShowID == 0 && this.ShowIndex == 1)
        {
            this.ShowIndex = 0;
            this.UpdateShow();
            return;
        }
        base.transform.parent.Find("PanelH").gameObject.SetActive(true);
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Mode selector read by UpdateShow, SelectBT and CloseBT; never assigned in this class.
    /// </summary>
    public int ShowID = 0;

    public int MemberIndex_King = 0;

    public int MemberIndex_KingQu = 0;

    private GameObject perMemberBTA;

    private GameObject PerWangGKongA;

    /// <summary>
    /// Fief picked in step 0, passed to PanelQ in mode 0.
    /// </summary>
    private int FanWangIndex = 0;

    /// <summary>
    /// Step within mode 0: 0 is the fief list, 1 is the member list.
    /// </summary>
    private int ShowIndex = 0;
}
