/*
 * Drives a panel with four subviews, ShowA to ShowD, each paired with a button whose name is the
 * subview name plus "BT". ShowTip names the subview to show, and ShowUpdate makes only that
 * subview visible and disables only its button. On each enable, ShowTip is reset to ShowA if the
 * clicked member differs from the last one; otherwise the previous tab is restored. Tabs B, C and
 * D are gated by the member's column 6 compared with Mainload.OldFenjie[1] and by a match in
 * Mainload.Horse_Have. A blocked request queues a localized tip in Mainload.Tip_Show instead of
 * switching.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//宗族面板B属性

public class ZupuPanelB : MonoBehaviour
{
    /// <summary>
    /// Name of the active child subview; ShowUpdate also appends "BT" to it to find the button, so
    /// it must match the child names exactly.
    /// </summary>
    string ShowTip;
    /// <summary>
    /// Member index the panel was last opened for; it starts at -1 so the first enable for a real
    /// index resets to ShowA.
    /// </summary>
    int MemberIndexLast;
    void Awake()
    {
        // Awake runs before the first OnEnable, so MemberIndexLast is set before OnEnableData
        // compares it.
        AwakeData();
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ShowABT").GetComponent<Button>().onClick.AddListener(ShowABT);
        transform.Find("ShowBBT").GetComponent<Button>().onClick.AddListener(ShowBBT);
        transform.Find("ShowCBT").GetComponent<Button>().onClick.AddListener(ShowCBT);
        transform.Find("ShowDBT").GetComponent<Button>().onClick.AddListener(ShowDBT);

        InitShow();
    }
    private void InitShow()
    {
        // Mainload.SetData[4] selects the language column of each text row; labels are set only
        // once here, in Start.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[730][Mainload.SetData[4]];
        transform.Find("ShowABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[731][Mainload.SetData[4]];
        transform.Find("ShowBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[732][Mainload.SetData[4]];
        transform.Find("ShowCBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[733][Mainload.SetData[4]];
        transform.Find("ShowDBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[734][Mainload.SetData[4]];

    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void AwakeData()
    {
        MemberIndexLast = -1;
    }
    void OnEnableData()
    {
        // Example: the panel was left on ShowC for member 3. Reopening it for member 3 shows ShowC
        // again, while opening it for member 5 returns to ShowA.
        if (MemberIndexLast != Mainload.MemberIndex_click)
        {
            MemberIndexLast = Mainload.MemberIndex_click;
            ShowTip = "ShowA";
        }
    }
    void OnEnableShow()
    {
        ShowUpdate();
    }
    void ShowUpdate()
    {
        // All four subviews are hidden first, so that switching tabs leaves just one visible.
        transform.Find("ShowA").gameObject.SetActive(false);
        transform.Find("ShowB").gameObject.SetActive(false);
        transform.Find("ShowC").gameObject.SetActive(false);
        transform.Find("ShowD").gameObject.SetActive(false);
        transform.Find(ShowTip).gameObject.SetActive(true);

        // Every button is re-enabled before the current one is disabled, so the previously active
        // tab becomes clickable again.
        transform.Find("ShowABT").GetComponent<Button>().interactable= true;
        transform.Find("ShowBBT").GetComponent<Button>().interactable = true;
        transform.Find("ShowCBT").GetComponent<Button>().interactable = true;
        transform.Find("ShowDBT").GetComponent<Button>().interactable = true;
        transform.Find(ShowTip + "BT").GetComponent<Button>().interactable = false;
    }
    void ShowABT()
    {
        ShowTip = "ShowA";
        ShowUpdate();
    }
    void ShowBBT()
    {
        // ShowB opens only below the threshold. For example, with OldFenjie[1] at 16, a column 6
        // value of 12 opens it, while 16 queues tip 197.
        if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][6]) < Mainload.OldFenjie[1])
        {
            ShowTip = "ShowB";
            ShowUpdate();
        }
        else
        {
            // A tip entry is a two-string list of "1" and the localized text; the current tab
            // stays unchanged.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[197][Mainload.SetData[4]] });
        }
    }
    void ShowCBT()
    {
        bool MemberInHorse = false;
        // Scans for a Horse_Have row whose column 6 equals the member's column 0, stopping at the
        // first match.
        for (int i = 0; i < Mainload.Horse_Have.Count; i++)
        {
            if (Mainload.Horse_Have[i][6] == Mainload.Member_now[Mainload.MemberIndex_click][0])
            {
                MemberInHorse = true;
                break;
            }
        }
        // This is the reverse of ShowBBT's check. Below the threshold, tip 199 is queued. At or
        // above it without a Horse_Have match, tip 198 is queued.
        if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][6]) >= Mainload.OldFenjie[1])
        {
            if (MemberInHorse)
            {
                ShowTip = "ShowC";
                ShowUpdate();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[198][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[199][Mainload.SetData[4]] });
        }
    }
    void ShowDBT()
    {
        // Same match search and threshold rule as ShowCBT; only the target tab differs.
        bool MemberInHorse = false;
        for (int i = 0; i < Mainload.Horse_Have.Count; i++)
        {
            if (Mainload.Horse_Have[i][6] == Mainload.Member_now[Mainload.MemberIndex_click][0])
            {
                MemberInHorse = true;
                break;
            }
        }
        if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][6]) >= Mainload.OldFenjie[1])
        {
            if (MemberInHorse)
            {
                ShowTip = "ShowD";
                ShowUpdate();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[198][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[199][Mainload.SetData[4]] });
        }
    }
    void CloseBT()
    {
        // The panel is only deactivated, so the next activation runs OnEnableData and ShowUpdate
        // again.
        gameObject.SetActive(false);
    }
}
