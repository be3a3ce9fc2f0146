using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerOtherLockMap : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IPointerDownHandler,IPointerUpHandler,IBeginDragHandler,IDragHandler
{
    private float alphaThreshold = 0.15f;

    private int DragNum;


    // Start is called before the first frame update
    void Start()
    {
        // Pixels with alpha below 0.15 ignore the pointer, so only the visible shape reacts.
        GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hovering doubles the red tint alpha from 0.15 to 0.3. Exit restores it.
        GetComponent<Image>().color = new Color(1, 0, 0, alphaThreshold * 2);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        GetComponent<Image>().color = new Color(1, 0, 0, alphaThreshold);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Drags are passed to AllMapInit three levels up, so the map still pans when a drag starts
        // on a locked area.
        transform.parent.parent.parent.GetComponent<AllMapInit>().OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        DragNum++;

        transform.parent.parent.parent.GetComponent<AllMapInit>().OnDrag(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        DragNum = 0;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Fewer than two drag events counts as a click and shows the locked tip.
        if(DragNum < 2)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[14][Mainload.SetData[4]] });
        }
    }
}
