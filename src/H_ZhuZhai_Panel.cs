/*
 * Shows each of two member info popups while its hover index is set, and resets the view on a
 * close request. Mainload holds the shared state: MemberNowIndex_Enter and MemberQuIndex_Enter,
 * with -1 meaning none, plus a stored position for each popup. Each frame KeyAct runs before
 * updateShow, so a close hides both popups in that same frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using Steamworks;
using System.Text.RegularExpressions;//正则

public class H_ZhuZhai_Panel : MonoBehaviour {
    /// <summary>
    /// Last index applied to each popup; a mismatch with the global value forces a refresh.
    /// </summary>
    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;

    void OnEnable() {
        OnEnableShow();
    }

    void Update() {
        KeyAct();
        updateShow();
    }

    /// <summary>
    /// Clears both indices to -1 and syncs the last-seen copies, so neither popup shows until a new
    /// hover sets an index; PanelA is restored with PanelB closed.
    /// </summary>
    void OnEnableShow() {
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
    }

    void updateShow() {
        if (Mainload.MemberNowIndex_Enter != -1) {
            // A new index or a moved anchor relocates the popup and toggles it off and on, so its
            // own enable logic reruns and loads the newly hovered member.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter) {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        } else {
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }

        if (Mainload.MemberQuIndex_Enter != -1) {
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter) {
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberQuInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
        } else {
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf) {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
            }
        }
    }

    void KeyAct() {
        // isClick_NullA is consumed even when closing is refused, so a blocked click is not
        // retried on the next frame.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA) {
            Mainload.isClick_NullA = false;
            // In the first game closing needs isCanExit_FastKey; otherwise it always closes,
            // resets the popups and clears isH_ZhuZhai_PanelOpen.
            if (!Mainload.isFirstGame || Mainload.isFirstGame && Mainload.isCanExit_FastKey) {
                OnEnableShow();
                Mainload.isH_ZhuZhai_PanelOpen = false;
            }
        }
    }
}
