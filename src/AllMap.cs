using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// World map: dragging pans it within bounds that depend on its RectTransform size and scale. The
/// lock regions on it (PerLockMap, PerOtherLockMap) hand their drags on to it.
/// </summary>
public class AllMap : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    private Vector2 MovePosiBegin;
    private Vector2 MovePosiDrag;
    float PosiXMax;
    float PosiYMax;

    private void OnEnable()
    {
        // Bounds must exist before the first drag, which clamps against them.
        GetBianJieData();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        MovePosiBegin = eventData.position;//开始移动的位置
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Each event adds only its own movement since the last one.
        MovePosiDrag = eventData.position - MovePosiBegin;
        MovePosiBegin = eventData.position;
        if (transform.localPosition.y >= -PosiYMax && transform.localPosition.y <= PosiYMax)
        {
            transform.localPosition = transform.localPosition + new Vector3(0, MovePosiDrag.y, 0);
        }
        if (transform.localPosition.x >= -PosiXMax && transform.localPosition.x <= PosiXMax)
        {
            transform.localPosition = transform.localPosition + new Vector3(MovePosiDrag.x, 0, 0);
        }
        BianJie();
    }

    private void GetBianJieData()//获得边界数据
    {
        PosiXMax = transform.GetComponent<RectTransform>().sizeDelta.x * 0.97f * transform.localScale.x / 2f - 960;
        PosiYMax = transform.GetComponent<RectTransform>().sizeDelta.y * 0.97f * transform.localScale.y / 2f - 540;
    }

    private void BianJie()//防止移动到边界
    {
        if (transform.localPosition.y < -PosiYMax)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -PosiYMax, 0);
        }
        if (transform.localPosition.y > PosiYMax)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, PosiYMax, 0);
        }
        if (transform.localPosition.x < -PosiXMax)
        {
            transform.localPosition = new Vector3(-PosiXMax, transform.localPosition.y, 0);
        }
        if (transform.localPosition.x > PosiXMax)
        {
            transform.localPosition = new Vector3(PosiXMax, transform.localPosition.y, 0);
        }
    }
}
