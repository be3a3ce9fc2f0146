/*
 * Tracks whether the pointer is held on this object: isDownLong is true from press to release and
 * is reset to false whenever the object is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonLongDown : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// 是否长按
    /// </summary>
    public bool isDownLong;

    private void OnEnable()
    {
        isDownLong = false;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        isDownLong = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isDownLong = false;
    }
}
