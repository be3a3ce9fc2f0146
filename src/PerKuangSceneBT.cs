/*
 * Tracks pointer input on the marker's main button: entering resets dragNum and sets
 * Mainload.isCanMoveCamera, leaving clears it and hides the tip, and each drag event increments
 * dragNum, which PerKuangScene reads to tell clicks from drags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerKuangSceneBT : MonoBehaviour
    , IPointerEnterHandler
    , IPointerExitHandler
    , IDragHandler
{

    public int dragNum;

    public void OnPointerEnter(PointerEventData eventData)
    {
        Mainload.isCanMoveCamera = true;
        dragNum = 0;
        // The tip appears only while the Prop button is hidden.
        if (!transform.parent.Find("Prop").gameObject.activeSelf)
        {
            transform.parent.Find("Tip").gameObject.SetActive(true);
            Invoke("ReSize", 0.05f);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.parent.Find("Tip").gameObject.SetActive(false);
        Mainload.isCanMoveCamera = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        dragNum++;
    }

    void ReSize()
    {
        // Tip background becomes the text width plus 30 wide and 50 high, measured 0.05 s after
        // the tip is shown.
        transform.parent.Find("Tip").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.parent.Find("Tip").Find("Text").GetComponent<RectTransform>().sizeDelta.x + 30, 50 );
    }
}
