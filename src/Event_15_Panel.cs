/*
 * Enabling the screen opens PanelA and PropInfoPanel, hides PanelB, PanelC and ZhuangTouInfoPanel,
 * and resets Mainload.ZhuangTouData_Enter to the string "null". Each FixedUpdate then shows
 * ZhuangTouInfoPanel at Mainload.ZhuangTouInfoPanelPosi while that value is anything but "null",
 * and hides it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event_15_Panel : MonoBehaviour
{
    /// <summary>
    /// Last value seen, used to tell when ZhuangTouData_Enter changes between polls.
    /// </summary>
    private string ZhuangTouData_Enter_last;
    
    private void OnEnable()
    {
        OnEnbleShow();
    }

    private void FixedUpdate()
    {
        UpdateShow();
    }

    private void OnEnbleShow()
    {
        Mainload.ZhuangTouData_Enter = "null";
        ZhuangTouData_Enter_last = Mainload.ZhuangTouData_Enter;
        
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(false);
    }

    private void UpdateShow()
    {
        if (Mainload.ZhuangTouData_Enter != "null")
        {
            if (transform.Find("ZhuangTouInfoPanel").position != Mainload.ZhuangTouInfoPanelPosi ||
                ZhuangTouData_Enter_last != Mainload.ZhuangTouData_Enter)
            {
                ZhuangTouData_Enter_last = Mainload.ZhuangTouData_Enter;
                transform.Find("ZhuangTouInfoPanel").position = Mainload.ZhuangTouInfoPanelPosi;
                // Switching it off and on again makes the info panel run its OnDisable and
                // OnEnable, so OnEnable runs again for the new data or position.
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
    }
}
