/*
 * Root of the family data screen. On enable it shows PanelA alone. Every frame it checks for a
 * close request and keeps MemberNowInfoPanel in step with the hovered member index and position
 * published in Mainload.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JiazuDataPanel : MonoBehaviour
{
    /// <summary>
    /// Index seen on the previous frame, used to detect a change of hovered member.
    /// </summary>
    private int MemberNowIndex_Enter_Last;

    private void OnEnable()
    {
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        KeyAct();

        updateShow();
    }

    #region Update Show.
    /// <summary>
    /// OnEnableShow.
    /// </summary>
    private void OnEnableShow()
    {
        // -1 means no member is hovered, so updateShow keeps the info panel hidden.
        Mainload.MemberNowIndex_Enter = -1;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;

        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
    }

    private void updateShow()
    { 
        if(Mainload.MemberNowIndex_Enter != -1)
        {
            if(transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                //Check Change Show. Update Posi.
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;

                //Update Posi.
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;

                //To Update Show.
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
    }
    #endregion

    private void KeyAct()
    {
        // Either the first fast key or the Mainload.isClick_NullA flag resets the screen; the flag
        // is cleared so each click acts once.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isJiaZuDataPanelOpen = false;
        }
    }
}
