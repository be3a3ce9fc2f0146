/*
 * Hovering writes SheZhengID and this position into the sibling SheZhengInfoPanel; leaving sets
 * its ZhengShiID to -1 and keeps ShowPosi.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PerSheZhengTipShow : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    public int SheZhengID;

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.parent.Find("SheZhengInfoPanel").GetComponent<SheZhengInfoPanel>().ZhengShiID = SheZhengID;
        transform.parent.Find("SheZhengInfoPanel").GetComponent<SheZhengInfoPanel>().ShowPosi = transform.position;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.parent.Find("SheZhengInfoPanel").GetComponent<SheZhengInfoPanel>().ZhengShiID = -1;
    }

}
