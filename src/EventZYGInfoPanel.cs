/*
 * Controls the hover info panels shown over this panel. Other code writes the Mainload *_Enter
 * indices and the matching position fields. UpdateShow polls them every frame and shows, moves or
 * hides each of the five member info panels. OnEnableShow and KeyAct reset all indices to their
 * empty markers and show only PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EventZYGInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Last-seen copies of the Mainload enter indices, used to detect when the hovered member
    /// changes.
    /// </summary>
    private string MemberShijiaIndex_Enter_Last;
    private int MemberNowIndex_Enter_Last;
    private int MemberHanMenIndex_Enter_Last;
    private int MemberKingIndex_Enter_Last;
    private int MemberKingQuIndex_Enter_Last;
    void OnEnable()
    {
        OnEnableShow();
    }
    void Update()
    {
        // KeyAct runs first, so indices cleared by a reset hide the info panels in the same frame.
        KeyAct();
        UpdateShow();
    }
    void OnEnableShow()
    {
        // The string "null" is the empty marker for the Shijia index, and -1 is the marker for the
        // others. UpdateShow tests against exactly these values.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberHanMenIndex_Enter = -1;
        Mainload.MemberKingIndex_Enter = -1;
        Mainload.MemberKingQuIndex_Enter = -1;
        // Syncing the copies prevents a spurious refresh on the first UpdateShow.
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
        MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
        MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
        this.transform.Find("PanelA").gameObject.SetActive(true);
        this.transform.Find("PanelB").gameObject.SetActive(false);
        this.transform.Find("PanelC").gameObject.SetActive(false);
        this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
        this.transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
        this.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
    }
    void UpdateShow()
    {
        //显示-------------
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            // A moved position or a new index triggers a refresh. Toggling the panel inactive and
            // then active makes Unity run its OnEnable again, so it reloads for the new member.
            if (this.transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi
                || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                this.transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            // Shows the panel if it is inactive while its index is still set.
            if (!this.transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // Deactivates only when the panel is active, which avoids a redundant call each frame.
            if (this.transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
            }
        }
        //显示-------------
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Same refresh, show and hide logic as above, applied to MemberNowInfoPanel with -1 as
            // the empty marker.
            if (this.transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi
                || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                this.transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            if (!this.transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }
        //显示-------------
        if (Mainload.MemberHanMenIndex_Enter != -1)
        {
            // Same logic for MemberHanMenInfoPanel.
            if (this.transform.Find("MemberHanMenInfoPanel").position != Mainload.MemberHanMenInfoPanelPosi
                || MemberHanMenIndex_Enter_Last != Mainload.MemberHanMenIndex_Enter)
            {
                MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
                this.transform.Find("MemberHanMenInfoPanel").position = Mainload.MemberHanMenInfoPanelPosi;
                this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
            if (!this.transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
            }
        }
        //显示-------------
        if (Mainload.MemberKingIndex_Enter != -1)
        {
            // Same logic for MemberKingInfoPanel.
            if (this.transform.Find("MemberKingInfoPanel").position != Mainload.MemberKingInfoPanelPosi
                || MemberKingIndex_Enter_Last != Mainload.MemberKingIndex_Enter)
            {
                MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
                this.transform.Find("MemberKingInfoPanel").position = Mainload.MemberKingInfoPanelPosi;
                this.transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
            if (!this.transform.Find("MemberKingInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("MemberKingInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
            }
        }
        //显示-------------
        if (Mainload.MemberKingQuIndex_Enter != -1)
        {
            // Same logic for MemberKingQuInfoPanel.
            if (this.transform.Find("MemberKingQuInfoPanel").position != Mainload.MemberKingQuInfoPanelPosi
                || MemberKingQuIndex_Enter_Last != Mainload.MemberKingQuIndex_Enter)
            {
                MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
                this.transform.Find("MemberKingQuInfoPanel").position = Mainload.MemberKingQuInfoPanelPosi;
                this.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(true);
            }
            if (!this.transform.Find("MemberKingQuInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("MemberKingQuInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
            }
        }
    }
    //检测按键输入
    void KeyAct()
    {
        // Either the key Mainload.FastKey[0] or the isClick_NullB flag resets the panel. The flag
        // is cleared so each click acts once. This object stays active; only
        // isEventZYGInfoPanelOpen is cleared.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB)
        {
            Mainload.isClick_NullB = false;
            OnEnableShow();
            Mainload.isEventZYGInfoPanelOpen = false;
        }
    }
}
