/*
 * Drives a city panel with PanelA as its main view and three hover info panels fed by shared
 * Mainload state. Every frame, KeyAct may reset the panel, then UpdateShow syncs each info panel
 * with its Mainload index and position; "null" or -1 means none. Enabling the panel, the
 * FastKey[0] key or isClick_NullB clears those indices and returns to PanelA with every other
 * listed child hidden.
 */
using UnityEngine;

public class CityDataPanel : MonoBehaviour
{
    private string MemberShijiaIndex_Enter_Last;//上个鼠标进入的士绅序号，用于判断鼠标进入后是否改变
    /// <summary>
    /// Last shown indices. A change here, or a stored position that differs from the panel's, makes
    /// UpdateShow move and restart that panel.
    /// </summary>
    private int MemberNowIndex_Enter_Last;
    private int MemberHanMenIndex_Enter_Last;
    
    private void OnEnable()
    {
        OnEnableShow();
    }


    // Update is called once per frame
    private void Update()
    {
        // KeyAct runs first, so a reset clears the indices before UpdateShow reads them in the
        // same frame.
        KeyAct();
        UpdateShow();
    }


    private void OnEnableShow()
    {
        // Clearing the shared indices stops panels from an earlier visit reappearing, since
        // UpdateShow shows any panel whose index is set.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberHanMenIndex_Enter = -1;
        // Copying the cleared values makes the first hover after a reset count as a change.
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
        this.transform.Find("PanelA").gameObject.SetActive(true);
        this.transform.Find("PanelB").gameObject.SetActive(false);
        this.transform.Find("PanelC").gameObject.SetActive(false);
        this.transform.Find("PanelD").gameObject.SetActive(false);
        this.transform.Find("PanelE").gameObject.SetActive(false);
        this.transform.Find("PanelF").gameObject.SetActive(false);
        this.transform.Find("PanelG").gameObject.SetActive(false);
        this.transform.Find("PanelH").gameObject.SetActive(false);
        this.transform.Find("PanelJ").gameObject.SetActive(false);
        this.transform.Find("PanelK").gameObject.SetActive(false);
        this.transform.Find("PanelL").gameObject.SetActive(false);
        this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
    }

    private void UpdateShow()
    {
        if(Mainload.MemberShijiaIndex_Enter != "null")
        {
            // Deactivating and then reactivating runs the panel's OnDisable and OnEnable again so
            // it rebuilds for the new member or position. This happens only on a change, not every
            // frame.
            if(this.transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                this.transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            // Reshows the panel when the index and position are unchanged but it is inactive.
            if (!this.transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
            }
        }

        // Same pattern for MemberNowInfoPanel, using -1 as none and
        // Mainload.MemberNowInfoPanelPosi.
        if(Mainload.MemberNowIndex_Enter != -1)
        {
            if (this.transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                this.transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            if (!this.transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }


        // Same pattern for MemberHanMenInfoPanel, with Mainload.MemberHanMenInfoPanelPosi.
        if(Mainload.MemberHanMenIndex_Enter != -1)
        {
            if (this.transform.Find("MemberHanMenInfoPanel").position != Mainload.MemberHanMenInfoPanelPosi || MemberHanMenIndex_Enter_Last != Mainload.MemberHanMenIndex_Enter)
            {
                MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
                this.transform.Find("MemberHanMenInfoPanel").position = Mainload.MemberHanMenInfoPanelPosi;
                this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
                this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
            if (!this.transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
            {
                this.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
            }
        }
    }

    private void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB)
        {
            // The null-click flag is cleared even when Guide_order is 100 or less, so a click
            // during the guide is used up without a reset.
            Mainload.isClick_NullB = false;
            if (Mainload.Guide_order > 100)
            {
                // Reuses OnEnableShow for the reset, then reports the panel as closed through
                // Mainload.isCityDataPanelOpen.
                OnEnableShow();
                Mainload.isCityDataPanelOpen = false;
            }
        }
    }
}
