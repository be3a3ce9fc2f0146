/*
 * Hosts the task window's sub-panels and two floating info panels for members. On enable it resets
 * to PanelA with the others hidden, and sets Mainload.MemberNowIndex_Enter and MemberQuIndex_Enter
 * to -1. Each frame KeyAct checks for closing first. UpdateShow then shows, moves or hides
 * MemberNowInfoPanel and MemberQuInfoPanel, following the indices and positions that other code
 * writes into Mainload.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskJiShiPanel : MonoBehaviour {

    /// <summary>
    /// Last index applied to each info panel; a change forces a hide-then-show cycle.
    /// </summary>
    private int MemberNowIndex_Enter_Last;
    private int MemberQuIndex_Enter_Last;

    void Update()
    {
        KeyAct();
        UpdateShow();
    }
    private void OnEnable()
    {
        OnEnableShow();
    }
    void OnEnableShow()
    {
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        // The last-seen values match the reset -1, so the first real index counts as a change.
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
    }
    void UpdateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Turning the panel off and on again makes Unity run its OnDisable and OnEnable, so it
            // refreshes for the new member or position.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi||MemberNowIndex_Enter_Last!=Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Covers the case where nothing changed but the panel is hidden, for example after
            // OnEnableShow.
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
            
        }
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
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
    }
    void KeyAct()
    {
        // FastKey[0] or the isClick_NullA flag closes the window. The flag is consumed, the state
        // is reset so the next opening starts on PanelA, and isTaskJiShiPanelOpen is cleared.
        if (Input.GetKeyDown(Mainload.FastKey[0])||Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isTaskJiShiPanelOpen = false;
        }
    }
}
