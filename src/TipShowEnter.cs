/*
 * Publishes hover state to Mainload. On enter it stores ShowID, the two offsets and this object's
 * world position; on exit it stores -1 as the ID with the same offsets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
// 类名：TipShowEnter
public class TipShowEnter : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	// 变量：位置
	public int ShowID;
	public int Show_X;
	public int Show_Y;
	// 进入
	public void OnPointerEnter(PointerEventData eventData)
	{
		// 位置
		Mainload.MainUITipShow_Enter = new List<int> { ShowID, Show_X, Show_Y };
		Mainload.MainUITipShowPosi_Enter = transform.position;
	}
	// 退出
	public void OnPointerExit(PointerEventData eventData)
	{
		// 位置
		Mainload.MainUITipShow_Enter = new List<int> { -1, Show_X, Show_Y };
	}
}
