/*
 * Turns a pointer release on this object into one of three shared flag changes chosen by ShowID;
 * any other ShowID does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickNullForClose : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    public int ShowID;//0就对应一些可点击的，1就对应一些固定弹窗之类的

    /// <summary>
    /// Kept, though empty, because Unity sends pointer-up only to an object that handled the
    /// pointer-down.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    //为关闭一些固定弹窗，只能通过点空白关闭的用的方法
    public void OnPointerUp(PointerEventData eventData)
    {
        if (ShowID == 0)
        {
            Mainload.isClick_NullA = true;
        }
        else if (ShowID == 1)
        {
            Mainload.isClick_NullB = true;
        }
        else if (ShowID == 2)
        {
            Mainload.isGamePausePanelOpen = false;
        }
    }
}
