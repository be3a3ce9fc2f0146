/*
 * Hovering this element copies its DataID and world position into shared Mainload fields, and
 * leaving it sets the shown ID back to -1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerMemberData : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler
{
    public int DataID;
    public void OnPointerEnter(PointerEventData eventData)
    {
        Mainload.MemberDataInfoShowID = DataID;
        Mainload.MemberDataInfoPanelPosi = this.transform.position;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.MemberDataInfoShowID = -1;
    }
}
