/*
 * Works like the clan-member view, but for the HanMen list. On enable it resets the same Mainload
 * hover indices, shows PerMemberHanMenPanel and PropInfoPanel, and hides PanelA through PanelD and
 * both info panels. Each frame, updateShow shows, moves and refreshes MemberNowInfoPanel and
 * MemberQuInfoPanel from Mainload. Both views write the same static fields, so whichever is
 * enabled last resets them.
 */
using UnityEngine;

public class YaMenHanMenAct : MonoBehaviour
{

    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_last;

    void OnEnable()
    {
        OnEnableShow();
    }

    void Update()
    {
        updateShow();
    }

    //onEnableShow
    void OnEnableShow()
    {
        //其他
        Mainload.MemberNowIndex_Enter = -1;
        // -1 means nothing is hovered, so updateShow keeps both info panels hidden until another
        // script sets an index.
        Mainload.MemberQuIndex_Enter = -1;
        // Matching the reset values keeps the first frame from counting as a change.
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_last = Mainload.MemberQuIndex_Enter;
        //面板
        transform.Find("PerMemberHanMenPanel").gameObject.SetActive(true);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("PanelA").gameObject.SetActive(false);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
    }

    //updateShow
    void updateShow()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Refresh when the shared position moved or a different member is hovered; Vector3 !=
            // treats very close vectors as equal.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                // The off/on toggle makes the panel's components run OnDisable and OnEnable again,
                // rebuilding their content for the new index.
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

        // The Qu panel follows the same rules with its own index, position and last-index field.
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_last != Mainload.MemberQuIndex_Enter)
            {
                MemberQuIndex_Enter_last = Mainload.MemberQuIndex_Enter;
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
            // Hiding happens only once the index returns to -1.
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
            }
        }
    }

}
