/*
 * Shows a tooltip at the mouse's height whose text is the part after the first '|' of a task order
 * entry, then resizes the tooltip to fit that text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class TaskOrderTip : MonoBehaviour
{
    private void OnEnable()
    {
        OnEnableShow();
    }
    private void OnEnableShow()
    {


        transform.position = new Vector3(transform.position.x, Input.mousePosition.y, 0);


        transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllTaskOrder[Mainload.TaskOderIndex_Enter][Mainload.SetData[4]].Split('|')[1];
        UpdateSize();


    }
    void UpdateSize()
    {
        // Rebuilding first makes sizeDelta reflect the newly set text.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Info").GetComponent<RectTransform>());
        float height = transform.Find("Info").GetComponent<RectTransform>().sizeDelta.y + 30;
        // 30 pixels of padding with a minimum height of 130, so an 80-high Info gives 130.
        if (height < 130)
        {
            height = 130;
        }
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(transform.GetComponent<RectTransform>().sizeDelta.x, height);


    } 
}
