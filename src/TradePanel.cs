/*
 * Coordinates the trade window's child panels from shared static state in Mainload. Enabling shows
 * only PanelA and resets the three indices MemberNowIndex_Enter, MemberQuIndex_Enter and
 * MenkeIndex_Enter to -1, which hides their info panels. Each frame KeyAct checks for a close
 * first, then updateShow shows each info panel whose index is not -1 at the position Mainload
 * supplies. A panel is re-enabled when its index or position changes. The three info panels follow
 * the same rule independently.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
//交易打开的页面管理
public class TradePanel : MonoBehaviour
{

    /// <summary>
    /// Index last shown by MemberNowInfoPanel; the next two fields do the same for
    /// MemberQuInfoPanel and MenKeNowInfoPanel.
    /// </summary>
    private int MemberNowIndex_Enter_Last;
    private int MemberQuIndex_Enter_Last;
    private int MenkeIndex_Enter_Last;

    void OnEnable()
    {
        OnEnableShow();
    }
    void Update()
    {
        // KeyAct runs first so that a close in this frame resets the indices to -1 before
        // updateShow hides the info panels.
        KeyAct();
        updateShow();
    }
    void OnEnableShow()
    {
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        // The remembered copies start equal to -1, so the first real index always differs and
        // forces a refresh.
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }
    void updateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Position is compared with the Vector3 == operator, which treats very close vectors
            // as equal, so tiny drifts do not trigger a refresh.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi||
                MemberNowIndex_Enter_Last!= Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                // Switching off and on re-runs the panel's OnDisable and OnEnable, so it redraws
                // for the new index even though it was already visible.
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Shows a panel whose index and position are unchanged but which is inactive, without
            // the extra off-on cycle.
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
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi ||
                MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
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

        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi ||
                MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }
    }

    void KeyAct()
    {
        // Either the key in Mainload.FastKey[0] or the isClick_NullA flag closes the window. The
        // flag is cleared first so one click acts once, and the panels return to their opening
        // state before isTradePanelOpen is cleared.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isTradePanelOpen = false;
        }
    }
}
