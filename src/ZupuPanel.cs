/*
 * Runs the family-tree screen. Enabling it, or pressing the close key, resets four shared
 * selection values in Mainload to their empty markers and restores the default layout: PanelA and
 * two info panels shown, the rest hidden. Each frame, KeyAct handles the close key first, then
 * updateShow shows, moves or hides four detail panels to follow those selection values and their
 * target positions in Mainload. Each detail panel has a last-seen copy of its selection value
 * here, so only a change in value or position triggers a refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.IO.Compression;
using UnityEngine.SceneManagement;

public class ZupuPanel : MonoBehaviour
{

      /// <summary>
      /// Last-seen copies of the Mainload selection values; a difference from the current value
      /// triggers a panel refresh in updateShow.
      /// </summary>
      int MemberNowIndex_Enter_last;
      int MemberQuIndex_Enter_Last;
      int MenkeIndex_Enter_Last;
      string DoctorIndex_Enter_Last;
    private void OnEnable()
    {
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        // KeyAct runs before updateShow, so after a close resets the selection values, the detail
        // panels are hidden in the same frame.
        KeyAct();
        updateShow();
    }

    void OnEnableShow()
    {
        // -1 and the string "null" mean nothing is selected; updateShow hides the detail panels,
        // which the list below does not touch, on its next call.
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        Mainload.DoctorIndex_Enter = "null";
        // Copying after the reset makes the last-seen values -1 or "null", so the first selection
        // afterwards counts as a change.
        MemberNowIndex_Enter_last =  Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        DoctorIndex_Enter_Last = Mainload.DoctorIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("HorseInfoPanel").gameObject.SetActive(true);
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
        transform.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);
        transform.Find("PerMemberNowPanel").gameObject.SetActive(false);
        transform.Find("PerMemberQuPanel").gameObject.SetActive(false);
        transform.Find("PerMenKePanel").gameObject.SetActive(false);
    }



    /// <summary>
    /// Applies one pattern to the member, Qu member, MenKe and doctor detail panels: with a
    /// selection, the panel is moved to its Mainload position and shown; without one, it is hidden.
    /// </summary>
    void updateShow()
    {

        
        if (Mainload.MemberNowIndex_Enter!=-1)
        {
            // A new selection or a moved target restarts the panel with SetActive(false) then
            // SetActive(true), so the OnDisable and OnEnable of its components run again.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi|| MemberNowIndex_Enter_last!= Mainload.MemberNowIndex_Enter) 
            { 
                MemberNowIndex_Enter_last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            // Keeps the panel shown if something deactivated it while the selection and position
            // stayed the same.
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
        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last!= Mainload.MenkeIndex_Enter) 
            { 
                MenkeIndex_Enter_Last= Mainload.MenkeIndex_Enter;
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
        // The doctor selection is a string, so "null" rather than -1 marks it as empty.
        if (Mainload.DoctorIndex_Enter!="null")
        {
            if (transform.Find("DoctorInfoPanel").position != Mainload.DoctorInfoPanelPosi || DoctorIndex_Enter_Last!= Mainload.DoctorIndex_Enter) 
            { 
                DoctorIndex_Enter_Last= Mainload.DoctorIndex_Enter;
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

    }

    /// <summary>
    /// Closes the screen on FastKey[0] or the isClick_NullA flag; the flag is cleared even when
    /// closing is not allowed.
    /// </summary>
    void KeyAct()
    {

        if (Input.GetKeyDown(Mainload.FastKey[0])|| Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            // During a first game, the close works only while isCanExit_FastKey is set, and each
            // such close advances PreOrderIndex by 1.
            if (!Mainload.isFirstGame || (Mainload.isFirstGame && Mainload.isCanExit_FastKey))
            {
                if (Mainload.isFirstGame)
                {
                    Mainload.PreOrderIndex += 1;
                }
                // Closing resets the layout and selections, sets ZupuPanelA.isCanScaleZupu to
                // false and clears isZupuPanelOpen; this component does not deactivate its own
                // object.
                OnEnableShow();
                transform.Find("PanelA").GetComponent<ZupuPanelA>().isCanScaleZupu = false;
                Mainload.isZupuPanelOpen = false;
            }
        }
    }
}
