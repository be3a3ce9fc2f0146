/*
 * Hosts the YaMen screen. On enable it clears the shared Mainload selection values, shows PanelE,
 * and hides the HanMenAct and ClanMemberAct views and both floating info panels. Each frame it
 * first handles closing through KeyAct. It then shows, moves or refreshes MemberShijiaInfoPanel
 * and HanMenCityInfoPanel from values other scripts write into Mainload.
 */
using System.Collections.Generic;
using UnityEngine;

public class YaMenPanel : MonoBehaviour
{

    /// <summary>
    /// Last values the two info panels were refreshed for; the string "null" marks none.
    /// </summary>
    string MemberShijiaIndex_Enter_Last;
    string HanMenIDCity_Enter_Last;

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }


    void Update()
    {
        KeyAct();
        UpdateShow();
    }

    //数据
    void OnEnableData()
    {
        //其他
        Mainload.MemberShijiaIndex_Enter = "null";
        // MemberShijiaIndex_Enter uses the string "null" as its empty value and
        // HenMenDataCity_Enter an empty list; both keep their panels hidden.
        Mainload.HenMenDataCity_Enter = new List<string>();
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        HanMenIDCity_Enter_Last = "null";
    }

    //显示
    void OnEnableShow()
    {
        transform.Find("PanelE").gameObject.SetActive(true);
        transform.Find("HanMenAct").gameObject.SetActive(false);
        transform.Find("ClanMemberAct").gameObject.SetActive(false);
      transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
      transform.Find("HanMenCityInfoPanel").gameObject.SetActive(false);
    }

    //更新显示
    void UpdateShow()
    {
        // This compares against the literal string "null"; it is not a null check.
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

        // The HanMen panel is keyed by the list's first element, so changes only in later elements
        // do not refresh it.
        if (Mainload.HenMenDataCity_Enter.Count > 0)
        {
            if (transform.Find("HanMenCityInfoPanel").position != Mainload.HanMenInfoPanelPosi || HanMenIDCity_Enter_Last != Mainload.HenMenDataCity_Enter[0])
            {
                HanMenIDCity_Enter_Last = Mainload.HenMenDataCity_Enter[0];
                transform.Find("HanMenCityInfoPanel").position = Mainload.HanMenInfoPanelPosi;
                // Off then on re-runs the panel's OnEnable, so it reloads for the new entry.
                transform.Find("HanMenCityInfoPanel").gameObject.SetActive(false);
                transform.Find("HanMenCityInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("HanMenCityInfoPanel").gameObject.activeSelf)
            {
                transform.Find("HanMenCityInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("HanMenCityInfoPanel").gameObject.activeSelf)
            {
                transform.Find("HanMenCityInfoPanel").gameObject.SetActive(false);
            }
        }
    }

    //按键
    void KeyAct()
    {
        // Either a press of FastKey[0] or the isClick_NullA flag set elsewhere counts as a close
        // request.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            // The flag is cleared even when closing is refused, so a refused request is dropped
            // rather than retried.
            Mainload.isClick_NullA = false;

            // Equivalent to !isFirstGame || isCanExit_FastKey: during a first game, closing waits
            // until isCanExit_FastKey is true.
            if (!Mainload.isFirstGame|| (Mainload.isFirstGame&& Mainload.isCanExit_FastKey))
            {
                // This only clears the shared flag; the panel does not deactivate itself here.
                Mainload.isYaMenPanelOpen = false;
            }
        }
    }
}
