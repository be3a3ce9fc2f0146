/*
 * Drives the clan-member view: enabling it clears the two shared hover indices in Mainload and
 * resets which child panels are visible. Each frame, UpdateShow keeps MemberNowInfoPanel and
 * MemberQuInfoPanel in step with Mainload. Each panel is shown at its stored position while its
 * index is not -1 and hidden otherwise.
 */
using UnityEngine;

public class YaMenClanMemberAct : MonoBehaviour
{
    /// <summary>
    /// Index each info panel was last refreshed for; a change forces a refresh even when the
    /// position stays the same.
    /// </summary>
    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;

    void OnEnable()
    {
       OnEnableShow();
    }

    void Update()
    {
        UpdateShow();
    }

    //OnEnableShow
    void OnEnableShow()
    {
        //其他
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        // Copied after the reset, so both hold -1 and no refresh fires until another script sets
        // an index.
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        //面板
        transform.Find("PerMemberShijiaPanelB").gameObject.SetActive(true);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);

    }

    //updateShow
    void UpdateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Either a new position or a new index counts as a change.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                // Turning the panel off and on makes Unity call OnDisable and OnEnable on its
                // components, so their enable logic runs again for the new member.
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Covers a panel hidden elsewhere while its index and position stayed the same.
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // Checking activeSelf first means SetActive is called only when the state actually
            // changes.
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

    /// <summary>
    /// Hides only the member list; nothing else is reset.
    /// </summary>
    void CloseMemberPanel()
    {
        transform.Find("PerMemberShijiaPanelB").gameObject.gameObject.SetActive(false);
    }
}
