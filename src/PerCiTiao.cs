/*
 * Publishes which AllText.CiTiaoInfo entry the pointer is over. On enter it writes the matching
 * index and this object's position to shared Mainload fields, and on exit or disable it resets the
 * index to -1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class PerCiTiao : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    /// <summary>
    /// Stays -1 until a hover finds a match, then is reused, so later changes to the label text do
    /// not redo the lookup.
    /// </summary>
    private int CiTiaoID = -1;

    void Start() {
        InitShow();
    }
    void InitShow() {
        if (Mainload.SetData[4] == 0) {
            transform.Find("Text").GetComponent<Text>().fontSize = 18;
        } else {
            transform.Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }

    void OnDisable() {
        Mainload.CiTiaoID_Enter = -1;
    }

    public void OnPointerEnter(PointerEventData eventData) {
        if (CiTiaoID >= 0) {
            Mainload.CiTiaoID_Enter = CiTiaoID;
        } else {
            for (int i = 0; i < AllText.CiTiaoInfo.Count; i++) {
                // Substring match against the entry's text in column SetData[4], and the first
                // matching index wins.
                if (AllText.CiTiaoInfo[i][Mainload.SetData[4]].Contains(transform.Find("Text").GetComponent<Text>().text)) {
                    CiTiaoID = i;
                    Mainload.CiTiaoID_Enter = CiTiaoID;
                    break;
                }
            }
        }
        Mainload.CiTiaoPosi_Enter = transform.position;
    }

    public void OnPointerExit(PointerEventData eventData) {
        Mainload.CiTiaoID_Enter = -1;
    }

}
