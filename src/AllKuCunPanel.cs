/*
 * Resets the storage panel each time it is enabled and watches every frame for a close request.
 * Each reset shows PanelA and PropInfoPanel and hides PanelB. On the first fast key or the shared
 * click flag, it clears that flag, resets the panel and sets Mainload.isKunAllCunPanelOpen to
 * false.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class AllKuCunPanel : MonoBehaviour {
    void OnEnable() {
        OnEnableShow();
    }
    void Update() {
        KeyAct();
    }
    void OnEnableShow() {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
    }
    void KeyAct() {
        if((Input.GetKeyDown(Mainload.FastKey[0])) || Mainload.isClick_NullA) {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isKunAllCunPanelOpen = false;
        }
    }
}
