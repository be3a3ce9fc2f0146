/*
 * Acts as the container for the war-event info screen. On every enable it shows PanelA, hides
 * PanelB to PanelE, and resets the three hover indices in Mainload to -1. Each frame it first
 * checks for the close key or the isClick_NullA flag. It then syncs three floating info panels
 * with Mainload's hover index and position fields. The *_Last fields remember which index each
 * floating panel was last shown for, so a change of hovered entry refreshes that panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WarEventInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Each holds the Mainload hover index its floating panel last displayed. OnEnableShow sets
    /// them to -1 together with the Mainload values, so the first real index afterwards counts as a
    /// change.
    /// </summary>
    int MemberNowIndex_Enter_Last = 0;
    int MemberQuIndex_Enter_Last = 0;
    int MenkeIndex_Enter_Last = 0;
    private void OnEnable()
    {
        OnEnableShow();
    }
    private void Update()
    {
        // Key handling runs before the panel sync. After a close, UpdateShow sees -1 and leaves
        // the floating panels hidden instead of showing them again for one frame.
        KeyAct();
        UpdateShow();
    }
    private void OnEnableShow()
    {
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        this.transform.Find("PanelA").gameObject.SetActive(true);
        this.transform.Find("PanelB").gameObject.SetActive(false);
        this.transform.Find("PanelC").gameObject.SetActive(false);
        this.transform.Find("PanelD").gameObject.SetActive(false);
        this.transform.Find("PanelE").gameObject.SetActive(false);
        this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        this.transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        this.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }
    private void UpdateShow()
    {
        // An index of -1 means nothing is hovered. Otherwise the panel is moved and restarted when
        // its stored position or the hovered index changed. For example, moving from entry 3 to
        // entry 5 at the same position still triggers the refresh.
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            if (this.transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                this.transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                // Turning the panel off and on makes Unity call OnDisable and OnEnable on its
                // scripts again, so it redraws for the new entry even though it was already
                // active.
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Reshows the panel when it is inactive but neither position nor index changed,
            // without re-running its OnEnable.
            if (!this.transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // The activeSelf check avoids calling SetActive every frame while nothing is hovered.
            if (this.transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }
        // Same sync as above for MemberQuInfoPanel, driven by MemberQuIndex_Enter and
        // MemberQuInfoPanelPosi.
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if (this.transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
            {
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                this.transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
                this.transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
            if (!this.transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            if (this.transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
            }
        }
        // Same sync for MenKeNowInfoPanel, whose position comes from Mainload.MenkeInfoPanelPosi.
        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (this.transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                this.transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                this.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            if (!this.transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }
    }
    private void KeyAct()
    {
        // Closes on the key in Mainload.FastKey[0] or when isClick_NullA has been set. The flag is
        // cleared first so it fires once. Only the panel state is reset and
        // isWarEventInfoPanelOpen cleared; this script does not deactivate its own GameObject.
        if (Input.GetKeyDown(Mainload.FastKey[0])|| Mainload.isClick_NullA == true)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isWarEventInfoPanelOpen = false;

        }
    }
}
