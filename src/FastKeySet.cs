/*
 * Reports which key slot is selected to the SetPanel two levels up in the hierarchy, and reports
 * -1 when the selection leaves. Clicking the button makes it the selected object, which then
 * triggers that report.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class FastKeySet : MonoBehaviour, ISelectHandler, IDeselectHandler {

    void Start() {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
    }

    public void OnSelect(BaseEventData eventData) {
        // The slot index is the text after the first '_' in the parent's name, so a parent named
        // "Key_3" gives 3.
        transform.parent.parent.GetComponent<SetPanel>().SelectKey(int.Parse(transform.parent.gameObject.name.Split('_')[1]));
    }

    public void OnDeselect(BaseEventData eventData) {
        transform.parent.parent.GetComponent<SetPanel>().SelectKey(-1);
    }

    void ClickBT() {
        transform.GetComponent<Button>().Select();
    }
}
