/*
 * Keeps the floating member info panel in step with Mainload.MemberCiIndex_Enter and
 * Mainload.MemberCiInfoPanelPosi each frame, and resets the view to PanelA when the close key or
 * an outside click is seen.
 */
using UnityEngine;
using UnityEngine.UI;

public class H_CiTang_Panel : MonoBehaviour
{
    private int MemberCiIndex_Enter_Last;
    void OnEnable()
    {
        OnEnableShow();
    }

    void Update()
    {
        KeyAct();
        UpdateShow();
    }

    void OnEnableShow()
    {
        // -1 means no member is hovered; UpdateShow keeps the info panel hidden while it holds.
        Mainload.MemberCiIndex_Enter = -1;
        MemberCiIndex_Enter_Last = Mainload.MemberCiIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("MemberCiInfoPanel").gameObject.SetActive(false);
    }

    void UpdateShow()
    {
        if (Mainload.MemberCiIndex_Enter != -1)
        {
            if (transform.Find("MemberCiInfoPanel").position != Mainload.MemberCiInfoPanelPosi || MemberCiIndex_Enter_Last != Mainload.MemberCiIndex_Enter)
            {
                MemberCiIndex_Enter_Last = Mainload.MemberCiIndex_Enter;
                transform.Find("MemberCiInfoPanel").position = Mainload.MemberCiInfoPanelPosi;
                // Switching the panel off and on runs its OnDisable and OnEnable, so it refreshes
                // for the new member or position.
                transform.Find("MemberCiInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberCiInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberCiInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberCiInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberCiInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberCiInfoPanel").gameObject.SetActive(false);
            }
        }
    }

    void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            // Only the flag is cleared; this component does not deactivate its own GameObject.
            Mainload.isH_CiTang_PanelOpen = false;
        }
    }
}
