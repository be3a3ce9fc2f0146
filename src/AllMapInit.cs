/*
 * Lets the player pan a UI map by dragging it and zoom it with the mouse wheel, while keeping its
 * local position inside bounds that depend on the map's size and current scale. On enable it shows
 * one of two label sets under twelve numbered child groups, chosen by Mainload.SetData[4], and
 * then computes the bounds. Drag events move localPosition by the pointer's movement since the
 * previous event. OnGUI changes localScale in 0.01 steps from wheel input. Both paths end in
 * BianJie, which clamps against PosiXMax and PosiYMax. Those bounds come from GetBianJieData,
 * which OnGUI reruns after each clamp so later clamps see the new scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// The object needs a RectTransform, which GetBianJieData reads, and the numbered child hierarchy
/// that ShowLanguage walks. The drag interfaces make the event system send OnBeginDrag and OnDrag
/// when a drag starts over it.
/// </summary>
public class AllMapInit : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    /// <summary>
    /// Holds the last pointer position in screen pixels. OnBeginDrag seeds it and every OnDrag
    /// overwrites it, so each delta covers one event rather than the whole drag.
    /// </summary>
    private Vector2 MovePosiBegin;
    private Vector2 MovePosiDrag;
    /// <summary>
    /// PosiXMax and PosiYMax are the largest absolute local x and y the map may sit at. They start
    /// at 0 and are filled by GetBianJieData.
    /// </summary>
    float PosiXMax;
    float PosiYMax;

    private void OnEnable()
    {
        // The language choice runs only here, so a changed setting shows only after the object is
        // enabled again.
        ShowLanguage();
        // The bounds must be set before the first drag; while they are still 0, BianJie would pin
        // the map to the origin.
        GetBianJieData();//获得边界数据
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, for layout and repaint events, and the wheel
    /// axis is read on each call, so one frame of scrolling can apply more than one step.
    /// </summary>
    private void OnGUI()
    {
        // Only the x scale is tested. x and y change by the same amount, so they stay equal if
        // they start equal.
        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            // The limit is checked before stepping, so the scale can pass it by one step: 0.305
            // becomes 0.295 and then stops.
            if (transform.localScale.x > 0.3)
            {
                transform.localScale = transform.localScale - new Vector3(0.01f, 0.01f, 0);
            }
        }
        else if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            // Here too the limit is checked first: 0.995 steps to 1.005 and no further.
            if (transform.localScale.x < 1)
            {
                transform.localScale = transform.localScale + new Vector3(0.01f, 0.01f, 0);
            }
        }
        // The clamp uses bounds from the previous call, and the bounds are refreshed only
        // afterwards. With width 4000, zooming from 0.5 to 0.49 shrinks the x bound from 10 to 0,
        // but a map at x = 10 is pulled back only on the next OnGUI call.
        BianJie();
        GetBianJieData();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Sets the reference point so the first OnDrag delta is measured from where the drag
        // began.
        MovePosiBegin = eventData.position;//开始移动的位置
    }

    public void OnDrag(PointerEventData eventData)
    {
        MovePosiDrag = eventData.position - MovePosiBegin;//拖动位置减去开始位置
        // Storing the current position keeps deltas incremental. Pointer moves of (+20,-5) and
        // then (+10,-5) shift the map by exactly those amounts. The screen-pixel delta is added to
        // localPosition as it is, with no correction for scale.
        MovePosiBegin = eventData.position;
        // Each axis moves only while it is inside its band. BianJie leaves the position inside, so
        // this normally holds, and any overshoot is clamped at the end. With a bound of 0 the map
        // still moves during the event but ends back at 0.
        if (transform.localPosition.y >= -PosiYMax && transform.localPosition.y <= PosiYMax)
        {
            transform.localPosition = transform.localPosition + new Vector3(0, MovePosiDrag.y, 0);
        }
        if (transform.localPosition.x >= -PosiXMax && transform.localPosition.x <= PosiXMax)
        {
            transform.localPosition = transform.localPosition + new Vector3(MovePosiDrag.x, 0, 0);
        }
        // Dragging does not change the scale, so the current bounds are still valid and are not
        // recomputed here.
        BianJie();

    }
    /// <summary>
    /// The existing comments mark 0 as Chinese and every other value as English. The method expects
    /// children "0" to "11", each with AllStreet and AllXian holding children "0" and "1".
    /// Transform.Find returns null for a missing name, so a missing node throws a
    /// NullReferenceException here.
    /// </summary>
    private void ShowLanguage()
    {
        // For every group, exactly one of the two label children ends up active.
        if (Mainload.SetData[4] == 0)//中文
        {
            transform.Find("0").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("0").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("0").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("0").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("1").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("1").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("1").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("1").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("2").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("2").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("2").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("2").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("3").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("3").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("3").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("3").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("4").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("4").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("4").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("4").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("5").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("5").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("5").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("5").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("6").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("6").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("6").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("6").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("7").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("7").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("7").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("7").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("8").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("8").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("8").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("8").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("9").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("9").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("9").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("9").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("10").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("10").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("10").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("10").Find("AllXian").Find("1").gameObject.SetActive(false);

            transform.Find("11").Find("AllStreet").Find("0").gameObject.SetActive(true);
            transform.Find("11").Find("AllStreet").Find("1").gameObject.SetActive(false);
            transform.Find("11").Find("AllXian").Find("0").gameObject.SetActive(true);
            transform.Find("11").Find("AllXian").Find("1").gameObject.SetActive(false);
        }
        else//英文
        {
            // This branch mirrors the one above with every flag inverted.
            transform.Find("0").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("0").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("0").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("0").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("1").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("1").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("1").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("1").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("2").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("2").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("2").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("2").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("3").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("3").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("3").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("3").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("4").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("4").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("4").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("4").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("5").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("5").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("5").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("5").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("6").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("6").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("6").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("6").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("7").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("7").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("7").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("7").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("8").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("8").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("8").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("8").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("9").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("9").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("9").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("9").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("10").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("10").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("10").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("10").Find("AllXian").Find("1").gameObject.SetActive(true);

            transform.Find("11").Find("AllStreet").Find("0").gameObject.SetActive(false);
            transform.Find("11").Find("AllStreet").Find("1").gameObject.SetActive(true);
            transform.Find("11").Find("AllXian").Find("0").gameObject.SetActive(false);
            transform.Find("11").Find("AllXian").Find("1").gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Each bound is max(0, size × 0.97 × scale / 2 − a fixed offset). A width of 4000 at scale 1
    /// gives 1940 − 960 = 980, so x may range from −980 to 980. At scale 0.5 it gives 970 − 960 =
    /// 10. At 0.3 the result is negative and is floored to 0. The floor keeps −Max ≤ Max, so
    /// BianJie's two clamps on one axis never conflict.
    /// </summary>
    private void GetBianJieData()//获得边界数据
    {

        // sizeDelta does not include localScale, so the scale is multiplied in here. Only the x
        // scale feeds this bound and only the y scale feeds the next one.
        PosiXMax = Mathf.Max(0f, transform.GetComponent<RectTransform>().sizeDelta.x * 0.97f * transform.localScale.x / 2f - 960);
        // For example, a height of 3000 at scale 1 gives 1455 − 540 = 915.
        PosiYMax = Mathf.Max(0f, transform.GetComponent<RectTransform>().sizeDelta.y * 0.97f * transform.localScale.y / 2f - 540);

    }
    /// <summary>
    /// Clamps localPosition into -PosiMax..PosiMax on each axis. A bound never goes below 0, so
    /// when the map is small the position on that axis is held at 0, keeping the map centred.
    /// </summary>
    private void BianJie()//防止移动到边界
    {
        // Each clamp builds a new vector from the current values with z set to 0, so any z offset
        // on the map is lost once a clamp fires.
        if (transform.localPosition.y < -PosiYMax)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -PosiYMax, 0);
        }
        if (transform.localPosition.y > PosiYMax)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, PosiYMax, 0);
        }
        // The x clamps read y after the y clamps have run, so all four checks together leave both
        // axes inside their bands.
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
