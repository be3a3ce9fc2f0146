/*
 * Hosts a set of sub-panels and four floating info panels, keeping each info panel in step with a
 * hover index published in Mainload. Enabling resets all four indices to their empty markers and
 * shows only PanelA. Every frame KeyAct runs before UpdateShow. KeyAct handles the back key or an
 * empty-area click by resetting the panel and calling PanelA's CloseBT. UpdateShow then shows,
 * hides or moves each info panel according to its index and the target position stored in
 * Mainload.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class H_SiShu_Panel : MonoBehaviour
{
    #region 一、变量申明
    /// <summary>
    /// The four Mainload enter indices as last acted on, so UpdateShow can tell when a different
    /// entry is entered even if the position is unchanged.
    /// </summary>
    private string MemberShijiaIndex_Enter_Last;
    private int MenkeIndex_Enter_Last;
    private int MemberNowIndex_Enter_Last;
    private int MemberHanMenShuoMeiIndex_Enter_Last;
    #endregion   

    #region 二、基础方法
    void OnEnable()
    {
        OnEnableShow();
    }
    void Update()
    {
        KeyAct();
        UpdateShow();
    }
    #endregion

    #region 三、按钮方法
    void OnEnableShow()
    {
        // Empty markers are the string "null" for the Shijia index and -1 for the other three;
        // UpdateShow compares against exactly these.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MenkeIndex_Enter = -1;
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberHanMenShuoMeiIndex_Enter = -1;
        // Copying after the reset makes each Last field start at its empty marker, so the first
        // real index always counts as a change.
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberHanMenShuoMeiIndex_Enter_Last = Mainload.MemberHanMenShuoMeiIndex_Enter;
        // Only PanelA starts visible; the other five panels and all four info panels stay hidden
        // until selected.
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("HanMenShuoMeiInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
    }
    void UpdateShow()
    {
        if (Mainload.MenkeIndex_Enter != -1)
        {
            // Fires when the target position moved or a different entry was entered while the
            // panel was already showing.
            if (transform.Find("MenKeNowInfoPanel").position!= Mainload.MenkeInfoPanelPosi ||MenkeIndex_Enter_Last!= Mainload.MenkeIndex_Enter)//位置变动时
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                // Deactivating then reactivating makes Unity run the panel's OnDisable and
                // OnEnable again for the new entry at the new spot.
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            // Covers a panel that is inactive although its index and position already match.
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // An index back at -1 hides the panel, calling SetActive only if it is still showing.
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }

        // Same pattern for the member panel, keyed on MemberNowIndex_Enter and
        // MemberNowInfoPanelPosi.
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)//位置变动时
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

        // Compares against the string "null", not a null reference, so an actual null here counts
        // as an entered index.
        if (Mainload.MemberShijiaIndex_Enter !="null")
        {
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi ||MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)//位置变动时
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

        // Same pattern for the HanMenShuoMei panel, with -1 as its empty marker.
        if (Mainload.MemberHanMenShuoMeiIndex_Enter != -1)
        {
            if (transform.Find("HanMenShuoMeiInfoPanel").position != Mainload.MemberHanMenShuoMeiInfoPanelPosi ||MemberHanMenShuoMeiIndex_Enter_Last!= Mainload.MemberHanMenShuoMeiIndex_Enter)//位置变动时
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
    }
    #endregion
    #region 四、快捷方式
    /// <summary>
    /// Triggers on the first key in Mainload.FastKey or on the isClick_NullA flag, which is cleared
    /// at once so one click acts only once.
    /// </summary>
    void KeyAct()
    {
        //中断/返回
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            // Outside the first game it always closes. During the first game it closes only when
            // isCanExit_FastKey is set, and then PreOrderIndex advances by one.
            if (Mainload.isFirstGame == false || (Mainload.isFirstGame && Mainload.isCanExit_FastKey == true))
            {
                if (Mainload.isFirstGame == true)
                {
                    Mainload.PreOrderIndex++;
                }
                // Resetting first clears the hover indices and re-shows PanelA before PanelA's own
                // CloseBT is called.
                OnEnableShow();
                transform.Find("PanelA").GetComponent<H_SiShu_PanelA>().CloseBT();
            }
        }
    }
    #endregion
}
