/*
 * Drives a panel whose two info subpanels follow shared static indices in Mainload, where -1 means
 * nothing is selected. Enabling the panel resets both indices and sets the starting visibility of
 * the child panels. Each frame, KeyAct first checks for a reset request, then UpdateShow hides,
 * re-shows or moves each info panel. A cached last index per panel lets a panel restart only when
 * its index or position changes.
 */
using UnityEngine;

public class MemberMeetPanel : MonoBehaviour {


    /// <summary>
    /// Last index UpdateShow acted on for MemberNowInfoPanel, compared each frame to detect a new
    /// selection.
    /// </summary>
    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;


    private void OnEnable()
    {
        OnEnableShow();
    }


    // Update is called once per frame
    void Update () {
        KeyAct();

        UpdateShow();

	}



    void OnEnableShow()
    {
        // Setting both indices to -1 before caching them means both info panels start hidden and
        // the caches match.
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;

        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        transform.Find("PerMemberShijiaPanelB").gameObject.SetActive(true);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);

        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);

    }

    void UpdateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                // Toggling off then on re-runs OnDisable and OnEnable on the panel's components,
                // so it rebuilds for the new index or position.
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            else
            {
                // Index and position are unchanged, so the panel is only re-shown if something
                // else hid it, without a restart.
                if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf == false)
                    transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // The activeSelf check avoids calling SetActive every frame while nothing is selected.
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf == true)
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        }



        // Same logic as above for MemberQuInfoPanel, with its own cached index and position.
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
            {
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
            else
            {
                if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf == false)
                    transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf == true)
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        }
    }




    void CloseMemberPanel()
    {
        // Hides only PerMemberShijiaPanelB and leaves the other children as they are.
        transform.Find("PerMemberShijiaPanelB").gameObject.gameObject.SetActive(false);
    }

    void KeyAct()
    {
        // Either the first fast key or the isClick_NullA flag triggers a reset, and the flag is
        // cleared so it fires once.
        if (Input.GetKeyDown(Mainload.FastKey[0])||Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            // Restores the starting layout and clears both selections before isMemberMeetPanelOpen
            // is set to false.
            OnEnableShow();
            Mainload.isMemberMeetPanelOpen = false;
        }
    }
}
