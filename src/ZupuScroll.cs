/*
 * Sets the parent ZupuPanelA's isCanScaleZupu to true while the pointer is over this object and to
 * false when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZupuScroll : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.parent.GetComponent<ZupuPanelA>().isCanScaleZupu = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.parent.GetComponent<ZupuPanelA>().isCanScaleZupu = false;
    }
}
