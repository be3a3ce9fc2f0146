/*
 * Runs a member screen that shows one of two member lists plus up to three hover info panels.
 * Enabling it resets the three Mainload hover indexes to -1, hides its sub-panels apart from the
 * prop and horse info panels, and then opens one list according to Mainload.MemberClassID_Click.
 * Each frame the close check runs first. Then each info panel is shown, moved and refreshed while
 * its Mainload index is not -1, and hidden once the index returns to -1. The three *_Last fields
 * remember the index each info panel last showed.
 */
using UnityEngine;

public class QMemberNowQuPanel : MonoBehaviour
{
    /// <summary>
    /// A new hovered index triggers a refresh even when the target position is unchanged.
    /// </summary>
    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;
    int MenkeIndex_Enter_Last;

    private void OnEnable()
    {
        OnEnableShow();
        MemberPanelShow();
    }

    /// <summary>
    /// KeyAct runs first so that a close in this frame has already reset the indexes to -1 when
    /// updateShow checks them, and the info panels stay hidden.
    /// </summary>
    void Update()
    {
        KeyAct();
        updateShow();
    }

    /// <summary>
    /// Also used by KeyAct as the close-time reset. The _Last fields start equal to the -1 indexes,
    /// so the first hover on any entry counts as a change and refreshes its panel.
    /// </summary>
    void OnEnableShow()
    {
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;

        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("HorseInfoPanel").gameObject.SetActive(true);




        // All lettered sub-panels, both lists and all info panels start hidden; MemberPanelShow
        // reopens only the chosen list.
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelK").gameObject.SetActive(false);
        transform.Find("PanelL").gameObject.SetActive(false);
        transform.Find("PanelT").gameObject.SetActive(false);
        transform.Find("PanelU").gameObject.SetActive(false);
        transform.Find("PanelV").gameObject.SetActive(false);
        transform.Find("PanelW").gameObject.SetActive(false);
        transform.Find("PanelX").gameObject.SetActive(false);



        transform.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);
        transform.Find("PerMemberNowPanel").gameObject.SetActive(false);
        transform.Find("PerMemberQuPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }

    void MemberPanelShow()
    {
        // ShowID is set before activation so the value is in place when the panel becomes active;
        // a MemberClassID_Click other than 0 or 1 opens no list.
        if (Mainload.MemberClassID_Click == 0)
        {
            transform.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().ShowID = 1;
            transform.Find("PerMemberNowPanel").gameObject.SetActive(true);
        }
        else if (Mainload.MemberClassID_Click == 1)
        {
            transform.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().ShowID = 1;
            transform.Find("PerMemberQuPanel").gameObject.SetActive(true);
        }
    } 

    void updateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // A new target position or hovered index moves the panel, and the off/on toggle makes
            // Unity run its components' OnDisable and OnEnable again for the new entry.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi ||
                    MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Reactivates the panel if it was hidden while its index is still set, without
            // repositioning it.
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            // Index is back at -1; SetActive is only called when the panel is actually shown.
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false) ;
            }
        }
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi ||
                    MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
            {
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
            }
        }


        // Same rule for MenKeNowInfoPanel, driven by Mainload.MenkeIndex_Enter and
        // MenkeInfoPanelPosi.
        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi ||
                MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }
    }

    void KeyAct()
    {
        // Either the first FastKey binding or the isClick_NullA flag closes the screen; the flag
        // is cleared at once so one click closes only once.
        if (Input.GetKeyDown(Mainload.FastKey[0])|| Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            // Only the open flag is cleared and the sub-panels are reset; this object is not
            // deactivated here.
            Mainload.isQMemberNowQuPanelOpen = false;

        }
    }
}
