/*
 * Runs a four-tab panel. Each button ShowABT to ShowDBT sets ShowTip to one child section's name
 * and calls ShowUpdate, which hides all four sections, shows the named one and disables only its
 * own button. On enable the previous tab is kept unless Mainload.MemberIndex_click changed, in
 * which case it falls back to ShowA. Tab B opens only when the clicked member passes a numeric
 * check; otherwise a tip entry is queued instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_1_PanelB : MonoBehaviour
{
    /// <summary>
    /// Click index seen at the last enable, used to tell a new member from a reopened one.
    /// </summary>
    private int MemberIndex_Last;
    private string ShowTip;
    void Awake()
    {
        // Awake runs before the first OnEnable, so a first enable with any click index other than
        // -1 counts as a change and selects ShowA.
        MemberIndex_Last = -1;
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("ShowABT").GetComponent<Button>().onClick.AddListener(ShowABT);
        transform.Find("ShowBBT").GetComponent<Button>().onClick.AddListener(ShowBBT);
        transform.Find("ShowCBT").GetComponent<Button>().onClick.AddListener(ShowCBT);
        transform.Find("ShowDBT").GetComponent<Button>().onClick.AddListener(ShowDBT);

        InitShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1644][Mainload.SetData[4]];
        transform.Find("ShowABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[731][Mainload.SetData[4]];
        transform.Find("ShowBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[732][Mainload.SetData[4]];
        transform.Find("ShowCBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[750][Mainload.SetData[4]];
        transform.Find("ShowDBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[751][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        if(MemberIndex_Last != Mainload.MemberIndex_click)
        {
            MemberIndex_Last = Mainload.MemberIndex_click;
            ShowTip = "ShowA";
        }
    }
    void OnEnableShow()
    {
        ShowUpdate();
    }
    void ShowUpdate()
    {
        transform.Find("ShowA").gameObject.SetActive(false);
        transform.Find("ShowB").gameObject.SetActive(false);
        transform.Find("ShowC").gameObject.SetActive(false);
        transform.Find("ShowD").gameObject.SetActive(false);
        transform.Find(ShowTip).gameObject.SetActive(true);

        transform.Find("ShowABT").GetComponent<Button>().interactable = true;
        transform.Find("ShowBBT").GetComponent<Button>().interactable = true;
        transform.Find("ShowCBT").GetComponent<Button>().interactable = true;
        transform.Find("ShowDBT").GetComponent<Button>().interactable = true;

        // The button name is the section name plus "BT", e.g. "ShowC" gives "ShowCBT", so the open
        // tab's button cannot be pressed again.
        transform.Find(ShowTip+"BT").GetComponent<Button>().interactable = false;
    }
    void ShowABT()
    {
        ShowTip = "ShowA";
        ShowUpdate();
    }
    void ShowBBT()
    {
        // Field 6 of the clicked member's row is parsed on every click; e.g. 12 against an
        // OldFenjie[1] of 16 opens B, while 16 or more queues the tip; a non-numeric value throws
        // FormatException.
        if(int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][6]) < Mainload.OldFenjie[1])
        {
            ShowTip = "ShowB";
            ShowUpdate();
        }
        else
        {
            // Queues a two-string entry on Mainload.Tip_Show and leaves the current tab as it was.
            Mainload.Tip_Show.Add(new List<string>
            {
                "1",
                AllText.Text_TipShow[197][Mainload.SetData[4]],
            });
        }
    }
    void ShowCBT()
    {
        ShowTip = "ShowC";
        ShowUpdate();
    }
    void ShowDBT()
    {
        ShowTip = "ShowD";
        ShowUpdate();
    }
}
