/*
 * Coordinates a container of child panels. On enable, it opens one of two member panels according
 * to Mainload.KingClick, hides every other child except PropInfoPanel, and resets the shared hover
 * indices in Mainload to their sentinels. Every frame it first checks for a close request, then
 * syncs seven info panels with the index and position values in Mainload, showing, moving or
 * hiding each. Other code reaches these panels only through those Mainload statics, and the
 * private _Last fields hold the last index seen so a change can be detected.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class KingPostMeetPanel : MonoBehaviour
{
    //检定界面显示更新
    int MemberKingIndex_Enter_Last = 0;
    /// <summary>
    /// Each _Last field mirrors one Mainload index from the previous frame, so UpdateShow notices a
    /// new entry even when the stored position is unchanged. OnEnableShow sets them to the
    /// sentinels: -1 for ints and the string "null" for the two string indices.
    /// </summary>
    int MemberKingQuIndex_Enter_Last = 0;
    int MemberNowIndex_Enter_Last = 0;
    int MemberQuIndex_Enter_Last = 0;
    string MemberShijiaIndex_Enter_Last = "null";
    int MemberHanMenIndex_Enter_Last = 0;
    string MemberShijiaQuIndex_Enter_Last = "null";
    //===========================
    private void OnEnable()
    {
        OnEnableShow();
    }
    // Update is called once per frame
    void Update()
    {
        // KeyAct runs before UpdateShow, so a close request is handled before the info panels are
        // synced in the same frame.
        KeyAct();
        UpdateShow();
    }
    void OnEnableShow()
    {
        
        // Both member panels are switched off first, so the one switched on below goes from
        // inactive to active and Unity calls its OnEnable.
        transform.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.Find("PerMemberKingPanel").gameObject.SetActive(false);
        // Mainload.KingClick is read as "kind|index": kind "0" opens PerMemberKingPanel and "1"
        // opens PerMemberKingQuPanel, each given the index as MemberIndex; any other kind leaves
        // both closed. A missing '|' or a non-numeric index throws.
        if (Mainload.KingClick.Split('|')[0] == "0")
        {
            transform.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().MemberIndex = int.Parse(Mainload.KingClick.Split('|')[1]);
            // isCanVisit is false only when Mainload.FamilyData[9] is exactly "0". Both fields are
            // set before SetActive(true), so they are in place when the panel activates.
            if (Mainload.FamilyData[9] == "0")
            {
                transform.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = false;
            }
            else
            {
                transform.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = true;
            }
            transform.Find("PerMemberKingPanel").gameObject.SetActive(true);
            transform.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        }
        else if (Mainload.KingClick.Split('|')[0] == "1")
        {
            transform.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().MemberIndex = int.Parse(Mainload.KingClick.Split('|')[1]);
            if (Mainload.FamilyData[9] == "0")
            {
                transform.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = false;
            }
            else
            {
                transform.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = true;
            }
            transform.Find("PerMemberKingQuPanel").gameObject.SetActive(true);
            transform.Find("PerMemberKingPanel").gameObject.SetActive(false);
        }
        //关闭所有面板
        transform.Find("PanelA").gameObject.SetActive(false);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelL").gameObject.SetActive(false);
        transform.Find("PanelK").gameObject.SetActive(false);
        transform.Find("PanelM").gameObject.SetActive(false);
        transform.Find("PanelN").gameObject.SetActive(false);
        transform.Find("PanelO").gameObject.SetActive(false);
        transform.Find("PanelP").gameObject.SetActive(false);
        transform.Find("PanelQ").gameObject.SetActive(false);
        // Apart from the member panel opened above, PropInfoPanel is the only child left active.
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.Find("Act_MemberHZ").gameObject.SetActive(false);
        transform.Find("Act_MemberHD").gameObject.SetActive(false);
        transform.Find("Act_MemberHZ_B").gameObject.SetActive(false);
        transform.Find("Act_MemberHD_B").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);

        transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
        transform.Find("MeetNewMemberRand").gameObject.SetActive(false);

        // The shared indices are cleared and copied into the _Last fields. The first UpdateShow
        // then finds no change and keeps every info panel hidden until other code sets an index.
        Mainload.MemberKingIndex_Enter = -1;
        Mainload.MemberKingQuIndex_Enter = -1;
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MemberShijiaIndex_Enter = "null"; 
        Mainload.MemberShijiaQuIndex_Enter = "null";
        Mainload.MemberHanMenIndex_Enter = -1;
        MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
        MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
    }
    void UpdateShow()
    {
        //名月成员显示
        if (Mainload.MemberKingIndex_Enter != -1)
        {
            // The panel is refreshed when the index changed or its position differs from the
            // stored Mainload position; Unity's Vector3 != compares approximately. For example,
            // index 3 then 5 makes _Last 3 differ from 5, so the panel is moved, toggled off and
            // on so its OnEnable runs again, and _Last becomes 5.
            if (transform.Find("MemberKingInfoPanel").position != Mainload.MemberKingInfoPanelPosi || MemberKingIndex_Enter_Last != Mainload.MemberKingIndex_Enter)
            {
                MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
                transform.Find("MemberKingInfoPanel").position = Mainload.MemberKingInfoPanelPosi;
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
            // This re-shows the panel when the index is unchanged but something else deactivated
            // it.
            if (!transform.Find("MemberKingInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // Hides the panel once the index returns to -1; the activeSelf test makes later frames
            // a no-op.
            if (transform.Find("MemberKingInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
            }
        }
        //名月成员显示-区
        if (Mainload.MemberKingQuIndex_Enter != -1)
        {
            // Same refresh rule, driven by Mainload.MemberKingQuIndex_Enter and
            // MemberKingQuInfoPanelPosi.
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
        //侍假成员显示
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Same refresh rule, driven by Mainload.MemberNowIndex_Enter and
            // MemberNowInfoPanelPosi.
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
        //外部门客成员显示
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            // Same refresh rule, driven by Mainload.MemberQuIndex_Enter and MemberQuInfoPanelPosi.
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
        //相宜成员显示
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            // The string indices use the literal "null" as sentinel and compare by content, so a
            // null reference counts as set and shows the panel.
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi ||MemberShijiaIndex_Enter_Last!= Mainload.MemberShijiaIndex_Enter)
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
        //寒门成员显示
        if (Mainload.MemberHanMenIndex_Enter != -1)
        {
            // Same refresh rule, driven by Mainload.MemberHanMenIndex_Enter and
            // MemberHanMenInfoPanelPosi.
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
        //相宜门客成员显示
        if (Mainload.MemberShijiaQuIndex_Enter != "null")
        {
            // Same rule as the other string index, driven by Mainload.MemberShijiaQuIndex_Enter
            // and MemberShijiaQuInfoPanelPosi.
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
                return;
            }
        }
        else
        {
            if (transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
            }
        }
    }
    void CloseMemberPanel()
    {
        transform.Find("PerMemberKingPanel").gameObject.gameObject.SetActive(false);
        transform.Find("PerMemberKingQuPanel").gameObject.gameObject.SetActive(false);
    }
    void KeyAct()
    {
        // A close request comes from the key in Mainload.FastKey[0] or from
        // Mainload.isClick_NullA. The flag is reset at once, so one request is handled only once.
        if (Input.GetKeyDown(Mainload.FastKey[0])|| Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            HuanYuan();
            // This panel is not deactivated here; after the children are reset, only
            // Mainload.isKingPostMeetPanelOpen is cleared.
            Mainload.isKingPostMeetPanelOpen = false;
            
        }
    }
    void HuanYuan()
    {
        // Hides the member panels, PanelA to PanelF, the event and action panels and
        // ActShowPanelA, and leaves PropInfoPanel active.
        transform.Find("PerMemberKingPanel").gameObject.SetActive(false);
        transform.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.Find("PanelA").gameObject.SetActive(false);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.Find("Act_MemberHZ").gameObject.SetActive(false);
        transform.Find("Act_MemberHD").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);
    }
}
