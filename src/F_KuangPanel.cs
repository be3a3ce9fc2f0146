/*
 * Keeps a panel group in its default view, with PanelA and PropInfoPanel shown and PanelB to
 * PanelD hidden, restoring it on enable and whenever the first fast key or the shared click flag
 * fires.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class F_KuangPanel : MonoBehaviour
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
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
    }

    void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0])|| Mainload.isClick_NullA)
        {
            // Cleared first so one click triggers the reset only once instead of on every frame.
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isFKuangPanelOpen = false;
        }
    }

}
