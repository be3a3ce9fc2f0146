/*
 * Sets the shared Mainload.isCanMoveCamera flag to true while the pointer is over this object, and
 * back to false when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetPropBT : MonoBehaviour,
                         UnityEngine.EventSystems.IPointerEnterHandler,
                         UnityEngine.EventSystems.IEventSystemHandler,
                         UnityEngine.EventSystems.IPointerExitHandler
{
	public void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
	{
        Mainload.isCanMoveCamera = true;
	}
		public void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
	{
        Mainload.isCanMoveCamera = false;
	}
}
