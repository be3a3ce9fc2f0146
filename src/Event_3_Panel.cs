/*
 * Hosts the exam event's sub-panels and three floating info panels. On enabling it resets the
 * three hover indices in Mainload to their sentinels (-1, or the string "null"), shows only PanelA
 * and hides the info panels. Every frame it mirrors those indices: while one holds a value, its
 * info panel is moved to the matching Mainload position and kept visible; otherwise the panel is
 * hidden. The *_Last fields keep the index seen last, so a change of target can be detected.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 事件-科举，界面面板
/// </summary>
public class Event_3_Panel : MonoBehaviour {
    private int MemberKingIndex_Enter_Last;
    private int MemberNowIndex_Enter_Last;
    private string MemberShijiaIndex_Enter_Last;

    void OnEnable() {
        OnEnableShow();
    }
    void Update() {
        updateShow();
    }

    void OnEnableShow() {
        // Resetting to the sentinels first keeps indices left over from an earlier use from
        // showing an info panel as soon as the event opens.
        Mainload.MemberKingIndex_Enter = -1; 
        Mainload.MemberNowIndex_Enter = -1; 
        Mainload.MemberShijiaIndex_Enter = "null";

        // Copying the values after the reset means the first real index set later counts as a
        // change in updateShow.
        MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter; 
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;

        transform.Find("PanelA").gameObject.SetActive(true); 
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);

        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false); 
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false); 
        transform.Find("MemberKingInfoPanel").gameObject.SetActive(false); 
    }

    /// <summary>
    /// 刷新信息面板显示
    /// </summary>
    void updateShow() {
        //角色显示
        if (Mainload.MemberNowIndex_Enter != -1) {
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter) {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                // Turning the panel off and on fires its OnDisable and OnEnable, so it redraws for
                // the new target even when it was already active.
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Covers an unchanged position and index on a hidden panel: after the index goes to -1
            // and back to the same value, the _Last copy still matches, so only this branch shows
            // it again.
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        } else {
            // Checking activeSelf first avoids calling SetActive on every frame.
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }

        //世家显示
        if (Mainload.MemberShijiaIndex_Enter != "null") {
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter) {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
        } else {
            if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
            }
        }

        //皇帝显示
        if (Mainload.MemberKingIndex_Enter != -1) {
            if (transform.Find("MemberKingInfoPanel").position != Mainload.MemberKingInfoPanelPosi || MemberKingIndex_Enter_Last != Mainload.MemberKingIndex_Enter) {
                MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
                transform.Find("MemberKingInfoPanel").position = Mainload.MemberKingInfoPanelPosi;
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberKingInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
        } else {
            if (transform.Find("MemberKingInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
            }
        }
    }
}
