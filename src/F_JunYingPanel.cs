/*
 * Hosts sub-panels PanelA to PanelG plus three hover info panels whose visibility follows indices
 * kept in Mainload. Each enable clears those indices to -1, shows only PanelA and hides everything
 * else. Every frame, KeyAct handles the close key or the isClick_NullA flag, then UpdateShow
 * shows, moves and refreshes each info panel from its Mainload index and position, or hides it
 * when the index is -1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class F_JunYingPanel : MonoBehaviour
{
    /// <summary>
    /// Index each info panel was last shown for; UpdateShow compares it with the Mainload value to
    /// detect a switch to another entry.
    /// </summary>
    private int MemberNowIndex_Enter_Last;
    private int MemberQuIndex_Enter_Last;
    private int MenkeIndex_Enter_Last;
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void Update()
    {
        KeyAct();
        UpdateShow();
    }

    private void OnEnableData()
    {
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        // Copied after the reset so both sides start at -1 and no index left from an earlier
        // opening counts as a change.
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
    }

    private void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);

        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }

    private void KeyAct()
    {
        //关闭当前界面
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            // The flag is cleared first so it does not trigger again next frame; this only
            // restores the sub-panel layout and clears isFJunYingPanelOpen, nothing here
            // deactivates this object.
            Mainload.isClick_NullA = false;
            OnEnableShow();

            Mainload.isFJunYingPanelOpen = false;
        }
    }

    private void UpdateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // A new target position or a different index means new content: the panel is moved,
            // then turned off and on so its OnDisable and OnEnable run again and redraw for the
            // new entry.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Covers an unchanged index and position while the panel is hidden, e.g. after
            // OnEnableShow, or after the index went to -1 and back to the same value.
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf) { transform.Find("MemberNowInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            // The activeSelf checks keep SetActive from being called every frame when nothing
            // changes.
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf) { transform.Find("MemberNowInfoPanel").gameObject.SetActive(false); }
        }

        if (Mainload.MemberQuIndex_Enter != -1)
        {
            // Same handling as MemberNowInfoPanel, driven by MemberQuIndex_Enter and
            // MemberQuInfoPanelPosi.
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
            {
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberQuInfoPanel").gameObject.activeSelf) { transform.Find("MemberQuInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf) { transform.Find("MemberQuInfoPanel").gameObject.SetActive(false); }
        }

        if (Mainload.MenkeIndex_Enter != -1)
        {
            // Same again for MenKeNowInfoPanel, driven by MenkeIndex_Enter and MenkeInfoPanelPosi.
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf) { transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf) { transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false); }
        }
    }
}
