/*
 * Shows child PanelA on enable; each frame, Mainload.FastKey[0] or a pending isClick_NullA
 * re-shows it and clears isH_KuFangM_PanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class H_KuFangM_Panel : MonoBehaviour
{
    private void OnEnable()
    {
        OnEnableShow();
    }

    private void Update()
    {
        KeyAct();
    }

    private void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
    }

    private void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            // Consumes the click before acting, so it is not handled again next frame.
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isH_KuFangM_PanelOpen = false;
        }
    }
}
