/*
 * Shows one event tip line; a click hands its data list to Mainload and raises the tip info panel
 * flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class PerEventTip : MonoBehaviour
{
    public List<string> EventTipData;

    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);

        InitShow();
    }

    void InitShow()
    {
        transform.GetComponent<Text>().text = FormulaData.EventTip_Show(EventTipData).Split('|')[1];
        // The layout is rebuilt at once so that EventTipPanel, four parents up, resizes against
        // this line's new height.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.GetComponent<RectTransform>());
        transform.parent.parent.parent.parent.GetComponent<EventTipPanel>().UpdateSize();
    }

    void ClickBT()
    {
        Mainload.EventTipData_Click = EventTipData;
        Mainload.isEventTipInfoPanelOpen = true;
    }
}
