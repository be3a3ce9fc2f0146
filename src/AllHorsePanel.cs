/*
 * Resets the horse panel each time it is enabled and watches every frame for a close request. On
 * the first fast key or the Mainload.isClick_NullA flag, it clears that flag, reactivates PanelA
 * and HorseInfoPanel, and marks the panel closed in Mainload.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using Steamworks;
using UnityEngine.Events;
public class AllHorsePanel:MonoBehaviour {

    void OnEnable() {
        OnEnableShow();
    }
    void Update() {
        KeyAct();
    }
    void OnEnableShow() {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("HorseInfoPanel").gameObject.SetActive(true);
    }
    void KeyAct() {
        // The shared click flag is cleared first so one click is consumed only once.
        if((Input.GetKeyDown(Mainload.FastKey[0])) || Mainload.isClick_NullA) {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isAllHorsePanelOpen = false;
        }
    }
}
