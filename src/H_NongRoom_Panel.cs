/*
 * Shows the PanelA child on enable; each frame, the first fast key or a pending click flag shows
 * it again and clears the shared open flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_NongRoom_Panel : MonoBehaviour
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
    }
    void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isH_NongFang_PanelOpen = false;
        }
    }
}
