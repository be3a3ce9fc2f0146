/*
 * Releasing the pointer first sets isEndShow on the parent's PerPlayerGuide; each later release
 * increments Mainload.Guide_order instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


public class PerPlayerGuideBackBT : MonoBehaviour,IPointerUpHandler,IPointerDownHandler {
	/// <summary>
	/// Pressing does nothing; only the release acts.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
    {
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (transform.parent.GetComponent<PerPlayerGuide>().isEndShow)
        {
            Mainload.Guide_order++;
        }
        else
        {
            transform.parent.GetComponent<PerPlayerGuide>().isEndShow = true;
        }
    }
}
