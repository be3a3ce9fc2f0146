/*
 * Hosts a set of sub-panels plus three hover info panels driven by shared Mainload state. OnEnable
 * clears the three hover indices to -1, copies them into the local _Last fields and resets the
 * view to PanelA alone. Every frame, KeyAct lets the first fast key or a background click reset
 * the view to PanelA and clear isFNongZOtherPanelOpen. UpdateShow then shows, moves or hides each
 * info panel from its Mainload index and position.
 */
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine;
using UnityEngine.UI;

public class F_NongZOtherPanel : MonoBehaviour
{
    /// <summary>
    /// Last hover index acted on for each info panel, so UpdateShow can tell a new entry from the
    /// same one even when the panel position does not move.
    /// </summary>
    private int MemberNowIndex_Enter_Last;
    private int MemberQuIndex_Enter_Last;
    private int MenkeIndex_Enter_Last;
    // Use this for initialization
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    // Update is called once per frame
    void Update()
    {
        KeyAct();
        UpdateShow();
    }

    private void OnEnableData()
    {
        // Reset before copying so the _Last fields start equal to the live values and no info
        // panel opens until a new index is written.
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;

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
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }

    private void KeyAct()
    {
        // isClick_NullB is a one-shot request: it is cleared here whether or not the reset below
        // is allowed.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB)
        {
            Mainload.isClick_NullB = false;
            // Outside the first game the reset always runs; during it, the reset runs only when
            // isCanExit_FastKey permits.
            if ((Mainload.isFirstGame == false) || (Mainload.isFirstGame == true && Mainload.isCanExit_FastKey == true))
            {
                OnEnableShow();
                Mainload.isFNongZOtherPanelOpen = false;
            }
        }
    }

    private void UpdateShow(){

        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Refresh when the panel must move or the hovered index changed. For example, _Last 3
            // and live 5 at the same spot still refresh.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;

                // Turning the panel off and on fires its OnDisable and OnEnable, so its scripts
                // rebuild for the new index. If it was already off, only the enable fires.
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
            // Index -1 means nothing is hovered; the activeSelf check avoids calling SetActive
            // every frame.
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf == true)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }


        // Same move, refresh and hide rules as the first info panel, driven by the second index
        // and position.
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
            {
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;

                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf == false)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf == true)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
            }
        }


        // Same rules again for the third panel, whose child is named MenKeNowInfoPanel while its
        // state uses the Menke fields.
        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;

                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf == false)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf == true)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }
    }

}
