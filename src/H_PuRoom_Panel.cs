/*
 * Resets a four-panel room view to show only PanelA on enable. Each frame, the first fast key or a
 * pending click flag restores that state and marks the panel closed through a shared flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_PuRoom_Panel : MonoBehaviour
{
    void OnEnable()
    {
        OnEnableShow();
    }
    void Update()
    {
        KeyAct();
    }
    void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
    }
    void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            // The flag is cleared here so that a single click triggers the reset only once.
            Mainload.isClick_NullA = false;
            OnEnableShow();
            transform.Find("PanelC").gameObject.SetActive(false);
            Mainload.isH_PuRoom_PanelOpen = false;
        }
    }
}
