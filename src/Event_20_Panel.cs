/*
 * Drives this event panel's info popups from shared Mainload fields. Each enable clears ten
 * *_Enter selectors to sentinels (-1, or the text "null" for string ones), records those as
 * last-seen values, shows PanelA and hides the other listed sub-panels and all info panels. Then
 * every FixedUpdate, UpdateShow walks the ten selector and panel pairs: a set selector keeps its
 * info panel active at the position Mainload supplies, re-toggling it when the selector or
 * position changed, and a sentinel selector hides it. Showing a popup therefore needs both the
 * selector and its matching position field written on Mainload.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event_20_Panel : MonoBehaviour
{
    /// <summary>
    /// Selector values UpdateShow last acted on, one per info panel; comparing against them is how
    /// a new selection at an unchanged position still triggers a refresh.
    /// </summary>
    private string ZhuangTouData_Enter_Last;
    private int MemberKingIndex_Enter_Last;
    private int MemberKingQuIndex_Enter_Last;
    private int MemberNowIndex_Enter_Last;
    private int MemberQuIndex_Enter_Last;
    private int MemberHanMenIndex_Enter_Last;
    private string MemberShijiaIndex_Enter_Last;
    private string MemberShijiaQuIndex_Enter_Last;
    private string DoctorIndex_Enter_Last;
    private int MenkeIndex_Enter_Last;

    /// <summary>
    /// OnEnable runs each time the panel is activated, so every visit starts from a cleared
    /// selection.
    /// </summary>
    void OnEnable()
    {
        OnEnableShow();
    }
    /// <summary>
    /// FixedUpdate runs at the physics step rate rather than per frame, so popups follow selector
    /// changes on that cadence; each pass repeats every transform.Find lookup.
    /// </summary>
    void FixedUpdate()
    {
        UpdateShow();
    }
    void OnEnableShow()
    {
        // Resetting first means a selection left over from an earlier visit never opens a popup on
        // entry.
        Mainload.MemberKingIndex_Enter = -1;
        Mainload.MemberKingQuIndex_Enter = -1;
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MemberHanMenIndex_Enter = -1;
        // These sentinels are the four-character text "null", not a null reference; UpdateShow
        // compares against that text, so a selector set to a real null would count as set.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";
        Mainload.DoctorIndex_Enter = "null";
        Mainload.ZhuangTouData_Enter = "null";
        Mainload.MenkeIndex_Enter = -1;
        // Copying after the reset makes each Last field equal its sentinel, so the first
        // UpdateShow sees no change until some selector is set.
        ZhuangTouData_Enter_Last = Mainload.ZhuangTouData_Enter;
        MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
        MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
        DoctorIndex_Enter_Last = Mainload.DoctorIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;

        // transform.Find with a plain name searches direct children only, so each listed child
        // must sit directly under this object or Find returns null and the call throws. Only
        // PanelA is left visible.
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
        transform.Find("PanelO").gameObject.SetActive(false);
        transform.Find("PanelP").gameObject.SetActive(false);
        transform.Find("PanelQ").gameObject.SetActive(false);
        transform.Find("PanelR").gameObject.SetActive(false);
        transform.Find("PanelS").gameObject.SetActive(false);
        transform.Find("PanelT").gameObject.SetActive(false);
        transform.Find("PanelU").gameObject.SetActive(false);
        transform.Find("PanelV").gameObject.SetActive(false);
        transform.Find("PanelW").gameObject.SetActive(false);
        transform.Find("PanelX").gameObject.SetActive(false);
        transform.Find("PanelY").gameObject.SetActive(false);
        transform.Find("PanelZ").gameObject.SetActive(false);
        transform.Find("PanelAB").gameObject.SetActive(false);
        transform.Find("PanelCD").gameObject.SetActive(false);
        transform.Find("PanelEF").gameObject.SetActive(false);
        transform.Find("PanelGH").gameObject.SetActive(false);
        transform.Find("PanelJK").gameObject.SetActive(false);
        transform.Find("PanelLM").gameObject.SetActive(false);
        transform.Find("PanelNO").gameObject.SetActive(false);
        transform.Find("PanelPQ").gameObject.SetActive(false);
        transform.Find("PanelRS").gameObject.SetActive(false);
        transform.Find("PanelST").gameObject.SetActive(false);
        transform.Find("PanelTU").gameObject.SetActive(false);
        transform.Find("PanelUV").gameObject.SetActive(false);
        transform.Find("PanelVW").gameObject.SetActive(false);
        transform.Find("PanelWX").gameObject.SetActive(false);
        transform.Find("PanelXY").gameObject.SetActive(false);
        transform.Find("PanelYZ").gameObject.SetActive(false);
        transform.Find("PanelShuoMei").gameObject.SetActive(false);
        transform.Find("PanelChengFa").gameObject.SetActive(false);

        // Info panels start hidden; UpdateShow governs their visibility from the next fixed step.
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
        transform.Find("DoctorInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
        transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }
    /// <summary>
    /// Ten blocks of the same shape follow, in the order King, KingQu, Now, Qu, HanMen, Shijia,
    /// ShijiaQu, Doctor, ZhuangTou, Menke; each touches only its own panel, so several popups can
    /// be open together.
    /// </summary>
    void UpdateShow()
    {
        if(Mainload.MemberKingIndex_Enter != -1)
        {
            // Vector3 != uses Unity's approximate comparison, so drifts below its tolerance do not
            // count as a move; a real move or a different selector value triggers the refresh.
            if (transform.Find("MemberKingInfoPanel").position != Mainload.MemberKingInfoPanelPosi || MemberKingIndex_Enter_Last != Mainload.MemberKingIndex_Enter)
            {
                // Storing the value here makes the next pass see no change and leave the panel
                // alone.
                MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
                transform.Find("MemberKingInfoPanel").position = Mainload.MemberKingInfoPanelPosi;
                // Turning an active panel off then on makes Unity call OnDisable and OnEnable on
                // its components, so scripts that fill the panel on enable rebuild for the new
                // selection; if the panel was hidden, the off call does nothing and the on call
                // shows it.
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
            // Shows a panel that is inactive while its selection and position are unchanged,
            // without the off and on toggle.
            if(!transform.Find("MemberKingInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // A sentinel selector hides the panel, and checking activeSelf first avoids calling
            // SetActive every step. The Last value is not reset here, so reselecting the same
            // index at the same position takes the activeSelf branch above instead; activation
            // still runs the panel's OnEnable.
            if (transform.Find("MemberKingInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
            }
        }

        // Same pattern for MemberKingQuInfoPanel, keyed by MemberKingQuIndex_Enter and placed at
        // MemberKingQuInfoPanelPosi.
        if (Mainload.MemberKingQuIndex_Enter != -1)
        {
            if (transform.Find("MemberKingQuInfoPanel").position != Mainload.MemberKingQuInfoPanelPosi || MemberKingQuIndex_Enter_Last != Mainload.MemberKingQuIndex_Enter)
            {
                MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
                transform.Find("MemberKingQuInfoPanel").position = Mainload.MemberKingQuInfoPanelPosi;
                transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberKingQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberKingQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
            }
        }

        // Same pattern for MemberNowInfoPanel, keyed by MemberNowIndex_Enter and placed at
        // MemberNowInfoPanelPosi.
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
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

        // Same pattern for MemberQuInfoPanel, keyed by MemberQuIndex_Enter and placed at
        // MemberQuInfoPanelPosi.
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if(transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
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

        // Same pattern for MemberHanMenInfoPanel, keyed by MemberHanMenIndex_Enter and placed at
        // MemberHanMenInfoPanelPosi.
        if (Mainload.MemberHanMenIndex_Enter != -1)
        {
            if (transform.Find("MemberHanMenInfoPanel").position != Mainload.MemberHanMenInfoPanelPosi || MemberHanMenIndex_Enter_Last != Mainload.MemberHanMenIndex_Enter)
            {
                MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
                transform.Find("MemberHanMenInfoPanel").position = Mainload.MemberHanMenInfoPanelPosi;
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
            }
        }

        // String selectors compare by value in C#, so a new string with the same text as
        // MemberShijiaIndex_Enter_Last is not a change and does not re-toggle the panel.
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

        // Same string-keyed pattern for MemberShijiaQuInfoPanel, with "null" as the hidden state.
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

        // Same string-keyed pattern for DoctorInfoPanel, placed at DoctorInfoPanelPosi.
        if (Mainload.DoctorIndex_Enter != "null")
        {
            if (transform.Find("DoctorInfoPanel").position != Mainload.DoctorInfoPanelPosi || DoctorIndex_Enter_Last != Mainload.DoctorIndex_Enter)
            {
                DoctorIndex_Enter_Last = Mainload.DoctorIndex_Enter;
                transform.Find("DoctorInfoPanel").position = Mainload.DoctorInfoPanelPosi;
                transform.Find("DoctorInfoPanel").gameObject.SetActive(false);
                transform.Find("DoctorInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("DoctorInfoPanel").gameObject.activeSelf)
            {
                transform.Find("DoctorInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("DoctorInfoPanel").gameObject.activeSelf)
            {
                transform.Find("DoctorInfoPanel").gameObject.SetActive(false);
            }
        }

        // ZhuangTouData_Enter is a string selector handled like the two before, driving
        // ZhuangTouInfoPanel.
        if(Mainload.ZhuangTouData_Enter != "null")
        {
            if(transform.Find("ZhuangTouInfoPanel").position != Mainload.ZhuangTouInfoPanelPosi || ZhuangTouData_Enter_Last != Mainload.ZhuangTouData_Enter)
            {
                ZhuangTouData_Enter_Last = Mainload.ZhuangTouData_Enter;
                transform.Find("ZhuangTouInfoPanel").position = Mainload.ZhuangTouInfoPanelPosi;
                transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(false);
                transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("ZhuangTouInfoPanel").gameObject.activeSelf)
            {
                transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("ZhuangTouInfoPanel").gameObject.activeSelf)
            {
                transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(false);
            }
        }
        // The Menke selector drives the child named MenKeNowInfoPanel and reads its position from
        // MenkeInfoPanelPosi; these three names must stay in step when any is renamed.
        if(Mainload.MenkeIndex_Enter != -1)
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
    }
}
