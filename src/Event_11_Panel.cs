/*
 * Keeps three member info panels in step with shared Mainload state. On enable it resets the three
 * indices to their "none" values ("null" or -1), shows PanelA and hides PanelB and the info
 * panels. Each FixedUpdate then shows, moves or hides each info panel from its index and stored
 * position.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
public class Event_11_Panel : MonoBehaviour
{
    /// <summary>
    /// The index each panel was last shown for; a change forces a refresh.
    /// </summary>
    private string MemberShijiaIndex_Enter_Last;
    private int MemberNowIndex_Enter_Last;
    private int MemberHanMenIndex_Enter_Last;
    void OnEnable()
    {
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberHanMenIndex_Enter = -1;
        // Copied after the reset, so the first index that gets set counts as a change.
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
    }
    void FixedUpdate()
    {
        // Runs on the fixed timestep. When the index or stored position changes, the panel is
        // moved and switched off then on, so its disable and enable callbacks run again; otherwise
        // it is only kept active.
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf == false)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
        }
        else if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf == true)
        {
            // An index back at "null" hides the panel.
            transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        }

        // Same steps for MemberNowInfoPanel and, below, MemberHanMenInfoPanel, with -1 as the
        // "none" value.
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf == false)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf == true)
        {
            transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        }

        if (Mainload.MemberHanMenIndex_Enter != -1)
        {
            if (transform.Find("MemberHanMenInfoPanel").position != Mainload.MemberHanMenInfoPanelPosi || MemberHanMenIndex_Enter_Last != Mainload.MemberHanMenIndex_Enter)
            {
                MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
                transform.Find("MemberHanMenInfoPanel").position = Mainload.MemberHanMenInfoPanelPosi;
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
            if (transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf == false)
            {
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
        }
        else if (transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf == true)
        {
            transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
        }
    }


}
