/*
 * Shows a hover tooltip for this element, with a "ShowTip" object four parents up as the shared
 * tooltip. On pointer enter it moves the tooltip here, sets its text, shows it and resizes it; on
 * pointer exit it hides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class PerWorkMinju : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.parent.parent.parent.parent.Find("ShowTip").position = transform.position;
        // Only objects named "0" or "1" set new text; any other name leaves the tooltip's previous
        // text in place.
        if (name == "0")
        {
            transform.parent.parent.parent.parent.Find("ShowTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1366][Mainload.SetData[4]];
        }
        else if (name == "1")
        {
            transform.parent.parent.parent.parent.Find("ShowTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1367][Mainload.SetData[4]];
        }

        transform.parent.parent.parent.parent.Find("ShowTip").gameObject.SetActive(true);
        UpdateSize();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.parent.parent.parent.parent.Find("ShowTip").gameObject.SetActive(false);
    }

    private void UpdateSize()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.parent.parent.parent.parent.Find("ShowTip").Find("Text").GetComponent<RectTransform>());
        transform.parent.parent.parent.parent.Find("ShowTip").GetComponent<RectTransform>().sizeDelta = new Vector2(200, transform.parent.parent.parent.parent.Find("ShowTip").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 10);
    }
}
