/*
 * Keeps the event's sub-panels and its two hover info panels in step with shared state in
 * Mainload. Each time the object is enabled, it clears both hover indices to -1, shows PanelA
 * alone and hides the info panels. After that, every FixedUpdate polls
 * Mainload.MemberNowIndex_Enter and Mainload.MemberQuIndex_Enter. Each info panel is shown while
 * its index is not -1 and hidden when it is -1. A panel is moved and re-enabled whenever its
 * target position or its index differs from what this class last saw.
 */
using UnityEngine;

public class Event_6_Panel : MonoBehaviour
{
    /// <summary>
    /// Last hover indices this panel reacted to; comparing them with Mainload's current values
    /// shows when a different member is hovered.
    /// </summary>
    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;


    void OnEnable()
    {
        OnEnableShow();
    }
    private void FixedUpdate()
    {
        UpdateShow();
    }

    void OnEnableShow()
    {
        // Starting both indices at -1 means no hover info panel appears until something writes a
        // real index.
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        // Every opening begins on PanelA with the other steps hidden, whichever panel was left
        // open last time.
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
    }

    void UpdateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Reacts if the panel is away from the shared target position or the hovered member
            // has changed; if neither changed, the panel is left alone so it is not rebuilt every
            // tick.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || (MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter))
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                // Disabling and then re-enabling makes Unity run the info panel's OnEnable again,
                // so it redraws for the new member even if it was already visible.
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Covers a panel that was hidden elsewhere while the index stayed the same, which the
            // check above would miss.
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
            // Same refresh rule as the first info panel, driven by the second index and position.
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || (MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter))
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
}
