/*
 * Hosts the event tip panels and a floating member info panel. Enabling resets to PanelA alone
 * with no member selected. Every frame it keeps MemberNowInfoPanel shown at
 * Mainload.MemberNowInfoPanelPosi while Mainload.MemberNowIndex_Enter is not -1 and hidden
 * otherwise, and a close key or click resets the view and clears Mainload.isEventTipInfoPanelOpen.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class EventTipInfoPanel : MonoBehaviour
{
    /*检查对应的小面板是否在场景中*/
    private int MemberNowIndex_Enter_Last;
    void OnEnable()
    {        
        OnEnableShow();
    }
    
    // Update is called once per frame
    void Update()
    {
        updateShow();
        KeyAct();
    }
    /*************************************/
    #region 初始显示页面
    void OnEnableShow()
    {
        // Setting -1 here and copying it to MemberNowIndex_Enter_Last means no member panel shows
        // until a member index is set elsewhere.
        Mainload.MemberNowIndex_Enter = -1;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
    }
    #endregion
    /*************************************/

    //键盘交互
    void KeyAct()
    {
        // Either the configured key or Mainload.isClick_NullA closes; the flag is cleared here so
        // one click closes only once.
        if(Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)//esc按下
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isEventTipInfoPanelOpen = false;
        }
    }

    void updateShow()
    {
        if(Mainload.MemberNowIndex_Enter!=-1)
        {
            if(transform.Find("MemberNowInfoPanel").position!=Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last!=Mainload.MemberNowIndex_Enter)
            {
                //更新位置
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                // Turning it off and on again reruns its OnDisable and OnEnable handlers, so it
                // refreshes for the new member or position.
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            if(transform.Find("MemberNowInfoPanel").gameObject.activeSelf==false)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else//无
        {
            if(transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }
    }
    
}
