/*
 * Drives a container of event sub-panels and five floating info panels from shared state in
 * Mainload. Enabling the panel, pressing the close key or raising isClick_NullA resets every
 * Mainload hover index to its empty value, which is -1 or the string "null" for the Shijia one,
 * and shows only PanelA. Each frame UpdateShow compares each Mainload index and target position
 * with what it last applied. When either changes it moves and reopens the matching info panel, and
 * it hides the panel when the index is empty. The *_Last fields are the only state kept here;
 * everything else is read from Mainload every frame.
 */
using UnityEngine;

public class MinJuEventPanel : MonoBehaviour
{
    /// <summary>
    /// Index last applied to MenKeNowInfoPanel. Comparing it with Mainload.MenkeIndex_Enter detects
    /// a new entry even when the panel position is unchanged; the next three ints do the same for
    /// their own panels.
    /// </summary>
    private int MenkeIndex_Enter_Last;
    private int MemberNowIndex_Enter_Last;
    private int MemberQuIndex_Enter_Last;
    private int MemberHanMenShuoMeiIndex_Enter_Last;
    /// <summary>
    /// String counterpart for the Shijia panel, where "null" rather than -1 means nothing is
    /// entered.
    /// </summary>
    private string MemberShijiaIndex_Enter_Last;
    void OnEnable()
    {
        // Runs on every activation, not only the first, so the panel always reopens on PanelA with
        // all info panels hidden.
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        // UpdateShow runs before KeyAct, so on a frame where the close key is pressed the info
        // panels are placed first and then hidden by the reset.
        UpdateShow();
        KeyAct();
    }
    private void OnEnableShow()
    {
        // The Mainload indices are cleared before the Last fields copy them, so both start equal
        // and UpdateShow sees no change until a new index is written.
        Mainload.MenkeIndex_Enter = -1;
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MemberHanMenShuoMeiIndex_Enter = -1;
        Mainload.MemberShijiaIndex_Enter = "null";
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MemberHanMenShuoMeiIndex_Enter_Last = Mainload.MemberHanMenShuoMeiIndex_Enter;
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        // Only PanelA is shown; sub-panels B to J and the five info panels start hidden.
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelI").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("HanMenShuoMeiInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);

    }
    private void UpdateShow()
    {
        if (Mainload.MenkeIndex_Enter != -1)
        {
            // Repositions when either the stored target position or the index differs. Toggling
            // the object off and then on makes Unity call OnDisable and OnEnable on its components
            // again, so the panel reruns its enable logic for the new entry even when it was
            // already visible.
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            // Keeps the panel visible for as long as the index stays set, even when neither
            // position nor index changed since the last frame.
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // Checking activeSelf first avoids calling SetActive(false) on an already hidden panel
            // every frame.
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }
        //member
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // The member, quqilu, hanmenshuomei and Shijia blocks repeat the same show, move,
            // reopen and hide steps, each with its own index, position and panel.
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
        //quqilu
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
        //hanmenshuomei
        if (Mainload.MemberHanMenShuoMeiIndex_Enter != -1)
        {
            if (transform.Find("HanMenShuoMeiInfoPanel").position != Mainload.MemberHanMenShuoMeiInfoPanelPosi || MemberHanMenShuoMeiIndex_Enter_Last != Mainload.MemberHanMenShuoMeiIndex_Enter)
            {
                MemberHanMenShuoMeiIndex_Enter_Last = Mainload.MemberHanMenShuoMeiIndex_Enter;
                transform.Find("HanMenShuoMeiInfoPanel").position = Mainload.MemberHanMenShuoMeiInfoPanelPosi;
                transform.Find("HanMenShuoMeiInfoPanel").gameObject.SetActive(false);
                transform.Find("HanMenShuoMeiInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("HanMenShuoMeiInfoPanel").gameObject.activeSelf)
            {
                transform.Find("HanMenShuoMeiInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("HanMenShuoMeiInfoPanel").gameObject.activeSelf)
            {
                transform.Find("HanMenShuoMeiInfoPanel").gameObject.SetActive(false);
            }
        }
        //sijiajuzhu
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
    }
    private void KeyAct()
    {
        // The flag is cleared before the reset, so a single raised isClick_NullA triggers it only
        // once.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            // Only the flag, the indices and the child panels are reset; this object's own active
            // state is left unchanged.
            Mainload.isMinJuEventPanelOpen = false;
        }
    }
}
