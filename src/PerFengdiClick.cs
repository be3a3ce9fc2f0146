/*
 * Allows camera movement only while the pointer is over this object: entering sets the shared
 * Mainload flag true and leaving sets it false.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class PerFengdiClick : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

    public void OnPointerEnter(PointerEventData eventData) {
        Mainload.isCanMoveCamera = true;
    }
    public void OnPointerExit(PointerEventData eventData) {
        Mainload.isCanMoveCamera = false;
    }
}
