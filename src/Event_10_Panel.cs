/*
 * Runs a multi-panel event screen whose opening shows only PanelA and hides every other sub-panel
 * and the member info panel. Each frame it first checks a shortcut key, then syncs the info panel
 * with the shared Mainload.MemberNowIndex_Enter and Mainload.MemberNowInfoPanelPosi. The shortcut
 * key resets the sub-panels and asks PanelA to close.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Event_10_Panel : MonoBehaviour
{
    /// <summary>
    /// Index seen on the previous frame, so UpdateShow can tell when the selected member changes.
    /// </summary>
    private int MemberNowIndex_Enter_Last;
    void OnEnable()
    {
        OnEnableShow();
    }
    void Update()
    {
        KeyAct();
        UpdateShow();
    }
    private void OnEnableShow()
    {
        // Minus one means no member is selected, so UpdateShow keeps the info panel hidden until
        // something sets an index.
        Mainload.MemberNowIndex_Enter = -1;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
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
        transform.Find("PanelM").gameObject.SetActive(false);
        transform.Find("PanelN").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
    }
    private void UpdateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi||MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                // Turning the panel off and on again fires OnDisable and OnEnable on its
                // components, so anything they set up on enable runs again for the new member or
                // position.
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);


            }
            // Covers an unchanged index whose panel was hidden elsewhere.
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
        {
            transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        }
    }
    private void KeyAct()
    {
        // The panels are reset first, and PanelA's CloseBT still decides whether the event
        // actually closes.
        if (Input.GetKeyDown(Mainload.FastKey[0]))
        {
            OnEnableShow();
            transform.Find("PanelA").gameObject.SendMessage("CloseBT");
        }
    }
}
