/*
 * Runs a panel with sub-panels A to K and three hover popups that follow global Mainload state.
 * Enabling resets the three entered indexes to their empty values, shows only PanelA and hides the
 * popups. Each frame, KeyAct checks for the shortcut key or the isClick_NullB flag. UpdateShow
 * then shows, moves or hides each popup to match its Mainload index and position.
 */
using UnityEngine;

public class XianDataPanel : MonoBehaviour
{
    /// <summary>
    /// Last index seen for each popup. When it differs from the global value, UpdateShow refreshes
    /// that popup.
    /// </summary>
    string MemberShijiaIndex_Enter_Last;
    int MemberNowIndex_Enter_Last;
    int MemberHanMenIndex_Enter_Last;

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
        // Clearing the globals first stops hover state from an earlier visit from reopening a
        // popup. The Last copies then match, so nothing refreshes until a new index arrives.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberHanMenIndex_Enter = -1;
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;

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
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
    }
    void UpdateShow()
    {
        //驿站
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            // Refreshes when the stored position differs or a different entry is hovered. Unity's
            // Vector3 inequality uses a small tolerance, so tiny drift does not trigger it.
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)//更新弹窗显示
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                // Turning the popup off and on in the same frame reruns its OnDisable and
                // OnEnable, so it redraws for the new index even if it was already visible.
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            // Covers an unchanged index and position while the popup is hidden, such as right
            // after OnEnableShow.
            if(transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf == false)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // "null" is the empty marker for this index and is compared as a string.
            if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf == true)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
            }
        }
        //纳西
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Same refresh rule as above, with -1 as the empty index.
            if(transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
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
        else
        {
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf == true)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }
        //欢门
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
        else
        {
            if (transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf == true)
            {
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
            }
        }
    }
    void KeyAct()
    {
        //快捷键
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB == true)
        {
            Mainload.isClick_NullB = false;
            OnEnableShow();
            // OnEnableShow has already restored PanelA and cleared hover state, so the default
            // view is in place when the panel is next used.
            Mainload.isXianDataPanelOpen = false;
        }
    }
}
