/*
 * Drives a menu of eleven action buttons (A–H, J, K, L) plus a close button for a king-member
 * screen; each button opens a sibling panel under the shared parent or, for F, changes member
 * status directly. Start registers the click handlers and writes localized labels from
 * AllText.Text_UIA, using Mainload.SetData[4] as the second index. Every OnEnable re-decides which
 * buttons are interactable by checking which of two panels under the grandparent is active:
 * PerMemberKingPanel or PerMemberKingQuPanel. The member searches here read Member_King field 9,
 * whose part before '|' is an '@'-separated code, and stop at the first match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHD_BA : MonoBehaviour
{
    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so the first OnEnableShow runs before
    /// these listeners are added and before InitShow sets the labels.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);
        transform.Find("SelectD").GetComponent<Button>().onClick.AddListener(SelectDBT);
        transform.Find("SelectE").GetComponent<Button>().onClick.AddListener(SelectEBT);
        transform.Find("SelectF").GetComponent<Button>().onClick.AddListener(SelectFBT);
        transform.Find("SelectG").GetComponent<Button>().onClick.AddListener(SelectGBT);
        transform.Find("SelectH").GetComponent<Button>().onClick.AddListener(SelectHBT);
        transform.Find("SelectJ").GetComponent<Button>().onClick.AddListener(SelectJBT);
        transform.Find("SelectK").GetComponent<Button>().onClick.AddListener(SelectKBT);
        transform.Find("SelectL").GetComponent<Button>().onClick.AddListener(SelectLBT);

        InitShow();
    }
    void OnEnable()
    {
        OnEnableShow();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1501][Mainload.SetData[4]];

        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1495][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1496][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1497][Mainload.SetData[4]];
        transform.Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1498][Mainload.SetData[4]];
        transform.Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1499][Mainload.SetData[4]];
        transform.Find("SelectF").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1500][Mainload.SetData[4]];

        transform.Find("SelectG").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1729][Mainload.SetData[4]];
        transform.Find("SelectH").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1730][Mainload.SetData[4]];
        transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1731][Mainload.SetData[4]];
        transform.Find("SelectK").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1732][Mainload.SetData[4]];
        transform.Find("SelectL").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1747][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        // If neither PerMemberKingPanel nor PerMemberKingQuPanel is active, no branch runs and
        // every button keeps the interactable state it had before.
        if (transform.parent.parent.Find("PerMemberKingPanel").gameObject.activeSelf)
        {
            // NowExp stays 0 when no member has the status code "6@5@0@-1@-1", which disables
            // SelectH whenever OldFenjie[1] is above 0.
            int NowExp=0;
            for (int i=0;i<Mainload.Member_King.Count;i++)
            {
                if(Mainload.Member_King[i][9].Split('|')[0]== "6@5@0@-1@-1")
                {
                    NowExp = int.Parse(Mainload.Member_King[i][3]);
                    break;
                }
            }
            // SelectH needs both conditions. For example, NowExp 500 with OldFenjie[1] 400 and
            // XunXing_King[0] "-1" enables it; the same NowExp with XunXing_King[0] "2" disables
            // it.
            if(NowExp>= Mainload.OldFenjie[1]&& Mainload.XunXing_King[0]== "-1")
            {
                transform.Find("SelectH").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("SelectH").GetComponent<Button>().interactable = false;
            }

            transform.Find("SelectA").GetComponent<Button>().interactable = true;
            transform.Find("SelectB").GetComponent<Button>().interactable = true;
            transform.Find("SelectC").GetComponent<Button>().interactable = true;
            transform.Find("SelectD").GetComponent<Button>().interactable = true;
            transform.Find("SelectE").GetComponent<Button>().interactable = true;
            transform.Find("SelectF").GetComponent<Button>().interactable = true;
            transform.Find("SelectG").GetComponent<Button>().interactable = true;
            transform.Find("SelectJ").GetComponent<Button>().interactable = true;
            transform.Find("SelectK").GetComponent<Button>().interactable = true;
            transform.Find("SelectL").GetComponent<Button>().interactable = true;
        }
        else if (transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.activeSelf)
        {
            transform.Find("SelectA").GetComponent<Button>().interactable = true;
            transform.Find("SelectB").GetComponent<Button>().interactable = true;
            transform.Find("SelectC").GetComponent<Button>().interactable = false;
            transform.Find("SelectD").GetComponent<Button>().interactable = false;
            transform.Find("SelectE").GetComponent<Button>().interactable = true;
            transform.Find("SelectF").GetComponent<Button>().interactable = false;
            transform.Find("SelectG").GetComponent<Button>().interactable = true;
            transform.Find("SelectH").GetComponent<Button>().interactable = false;
            transform.Find("SelectJ").GetComponent<Button>().interactable = true;
            transform.Find("SelectK").GetComponent<Button>().interactable = true;
            transform.Find("SelectL").GetComponent<Button>().interactable = false;
        }
    }
    void SelectABT()
    {
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectBBT()
    {
        transform.parent.Find("PanelK").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectCBT()
    {
        // PerData[2] acts as a counter capped at 3. At 2 PanelC opens; at 3 only tip 324 is queued
        // and this menu stays open. Act_MemberHD_BC increments this same value when its purchase
        // succeeds.
        if (Mainload.PerData[2] < 3f)
        {
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            // Tip_Show entries are two-string lists; this file uses "1" on the refusal paths and
            // "0" on the success path of SelectFBT.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[324][Mainload.SetData[4]] });
        }
    }
    void SelectDBT()
    {
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectEBT()
    {
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectFBT()
    {
        // AerolotID is a Member_King index. It is the first member whose status code has "4" in
        // its second '@' field and "1" in its third, or -1 if there is none.
        int AerolotID = -1;
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "4" && Mainload.Member_King[i][9].Split('|')[0].Split('@')[2] == "1")
            {
                AerolotID = i;
                break;
            }
        }
        if (AerolotID >= 0)
        {
            // The first member whose second '@' field is "5" has its whole field 9 overwritten.
            // This happens before NewMemberKingChangeShenfen runs on AerolotID, so the candidate
            // is only promoted after the current holder is reassigned. If no holder exists,
            // nothing is overwritten.
            for (int j = 0; j < Mainload.Member_King.Count; j++)
            {
                if (Mainload.Member_King[j][9].Split('|')[0].Split('@')[1] == "5")
                {
                    Mainload.Member_King[j][9] = "6@6@0@-1@-1|0";
                    break;
                }
            }
            FormulaData.NewMemberKingChangeShenfen(AerolotID);
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[326][Mainload.SetData[4]] });
            // ActPosi on the parent's Act_MemberHD_B chooses the refresh: 0 updates the
            // KingMemberPanelH list under the grandparent, and any other value clears
            // Mainload.isKingPostMeetPanelOpen.
            if (transform.parent.GetComponent<Act_MemberHD_B>().ActPosi == 0)
            {
                transform.parent.parent.Find("PanelH").GetComponent<KingMemberPanelH>().UpdateShow();
            }
            else
            {
                Mainload.isKingPostMeetPanelOpen = false;
            }
            // After a successful change, both member panels, the parent container and this menu
            // are all hidden.
            transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[325][Mainload.SetData[4]] });
        }
    }
    void SelectGBT()
    {
        transform.parent.Find("PanelM").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectHBT()
    {
        // ShowID is assigned before PanelN is activated, so the value is already in place when
        // PanelN's enable callbacks run. H, J and K share PanelN and differ only in this value (0,
        // 1, 2).
        transform.parent.Find("PanelN").GetComponent<Act_MemberHD_BN>().ShowID = 0;
        transform.parent.Find("PanelN").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectJBT()
    {
        transform.parent.Find("PanelN").GetComponent<Act_MemberHD_BN>().ShowID = 1;
        transform.parent.Find("PanelN").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectKBT()
    {
        transform.parent.Find("PanelN").GetComponent<Act_MemberHD_BN>().ShowID = 2;
        transform.parent.Find("PanelN").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectLBT()
    {
        // IndexA uses the same "6@5@0@-1@-1" lookup as OnEnableShow. It stays -1 if no member
        // matches, and that -1 is still passed to PanelO.
        int IndexA = -1;
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            if (Mainload.Member_King[i][9].Split('|')[0] == "6@5@0@-1@-1")
            {
                IndexA = i;
                break;
            }
        }        
        // Both PanelO fields are set before activation so they are ready when PanelO is enabled.
        transform.parent.Find("PanelO").GetComponent<Act_MemberHD_BO>().MemberClass = 0;
        transform.parent.Find("PanelO").GetComponent<Act_MemberHD_BO>().MemberIndex = IndexA;
        transform.parent.Find("PanelO").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        // Closing from PerMemberKingPanel just hides the parent. Closing from PerMemberKingQuPanel
        // first reopens Act_MemberHZ when FamilyData[9] is "0", otherwise Act_MemberHZ_B. If
        // neither panel is active, the click does nothing.
        if (transform.parent.parent.Find("PerMemberKingPanel").gameObject.activeSelf)
        {
            transform.parent.gameObject.SetActive(false);
        }
        else if (transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.activeSelf)
        {
            if (Mainload.FamilyData[9] == "0")
            {
                transform.parent.parent.Find("Act_MemberHZ").gameObject.SetActive(true);
            }
            else
            {
                transform.parent.parent.Find("Act_MemberHZ_B").gameObject.SetActive(true);
            }
            transform.parent.gameObject.SetActive(false);
        }
    }
}
