/*
 * Keeps a city panel's pop-up info panels in step with the member indices and positions stored in
 * Mainload. Enabling the panel, or pressing the close input, resets every shared index to its
 * empty value and restores the default layout with PanelA and PropInfoPanel shown. Each frame,
 * Update handles the close input first. It then shows, moves or hides each of the five info panels
 * from its matching Mainload index and position, and opens PanelD when SaoRao_ShiJia has entries.
 */
using UnityEngine;

public class CityXianNoShouPanel : MonoBehaviour
{
    /// <summary>
    /// Last index seen for each info panel; compared every frame to detect a change, and reset
    /// together with the shared values.
    /// </summary>
    private int MemberNowIndex_Enter_Last;
    private int MenkeIndex_Enter_Last;
    private int MemberQuIndex_Enter_Last;
    private string MemberShijiaIndex_Enter_Last;
    private string MemberShijiaQuIndex_Enter_Last;

    void OnEnable()
    {
        OnEnableShow();
    }

    /// <summary>
    /// KeyAct runs first, so after a reset the same frame's UpdateShow already sees the empty
    /// indices.
    /// </summary>
    void Update()
    {
        KeyAct();
        UpdateShow();
    }

    private void OnEnableShow()
    {
        // The empty values are -1 for the integer indices and the string "null" for the Shijia
        // ones, which are exactly what UpdateShow tests for.
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";
        // Copying after the reset makes each Last field equal its shared value, so no panel
        // refreshes because of a stale value.
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;

        // PanelD is not in this list, so an open PanelD is left as it is.
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelK").gameObject.SetActive(false);
        transform.Find("PanelL").gameObject.SetActive(false);
        transform.Find("PanelM").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
    }

    private void UpdateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // A new position (by Unity's approximate Vector3 comparison) or a different index
            // moves the panel and switches it off and on, so Unity calls its OnDisable and
            // OnEnable again.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Also reactivates a panel that was switched off while its index stayed set.
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // A cleared index hides the panel; the activeSelf check skips redundant SetActive
            // calls.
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

        
        // The Shijia panels use string indices with "null" as empty but otherwise follow the same
        // pattern.
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
            }
        }

        if (Mainload.MemberShijiaQuIndex_Enter != "null")
        {
            if (transform.Find("MemberShijiaQuInfoPanel").position != Mainload.MemberShijiaQuInfoPanelPosi || MemberShijiaQuIndex_Enter_Last != Mainload.MemberShijiaQuIndex_Enter)
            {
                MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
                transform.Find("MemberShijiaQuInfoPanel").position = Mainload.MemberShijiaQuInfoPanelPosi;
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
            }
        }


        // MenKeNowInfoPanel follows the same pattern, using MenkeInfoPanelPosi for its position.
        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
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

        // PanelD opens only while SaoRao_ShiJia has entries and neither ActShowPanelA nor PanelD
        // is showing; nothing here closes it.
        if (Mainload.SaoRao_ShiJia.Count > 0 && transform.Find("ActShowPanelA").gameObject.activeSelf == false && transform.Find("PanelD").gameObject.activeSelf == false)
        {
            transform.Find("PanelD").gameObject.SetActive(true);
        }
    }

    private void KeyAct()
    {
        // Either FastKey[0] or the Mainload.isClick_NullB flag triggers the reset; the flag is
        // cleared first so it acts only once, and this GameObject stays active while only
        // isCityXianNoShouPanelOpen is cleared.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB)
        {
            Mainload.isClick_NullB = false;
            OnEnableShow();
            Mainload.isCityXianNoShouPanelOpen = false;
        }
    }
}
