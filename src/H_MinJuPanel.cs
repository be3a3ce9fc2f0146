/*
 * Root panel that resets to show only PanelA and sets Mainload.MenkeIndex_Enter to -1 when it is
 * enabled, and again on FastKey[0] or isClick_NullA. That second path also clears
 * Mainload.isHMinJuPanelOpen. Every frame it keeps MenKeNowInfoPanel at
 * Mainload.MenkeInfoPanelPosi while MenkeIndex_Enter is not -1, and hidden otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class H_MinJuPanel : MonoBehaviour
{
    private int MenkeIndex_Enter_Last;
    void OnEnable()
    {
        OnEnableShow();
    }

    void Update()
    {
        KeyAct();

        UpdateShow();
    }
   
    void OnEnableShow()
    {
        Mainload.MenkeIndex_Enter = -1;
        // Last is also set to -1, so the first index other than -1 counts as a change.
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;

        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);

        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }
    void UpdateShow()
    {
        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                // Switching off and on again re-runs OnEnable on the info panel's components. This
                // happens only when the index or position changed, not every frame.
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            // Covers the case where index and position are unchanged but the panel is hidden.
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
    }
    void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0])|| Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isHMinJuPanelOpen = false;
        }
    }
}
