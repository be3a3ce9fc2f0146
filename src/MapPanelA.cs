/*
 * Wires the close button and fills one of two title variants from a text table; closing advances
 * the guide and clears the shared map-open flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapPanelA : MonoBehaviour
{
    private void Start()
    {
        base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }

    private void initShow()
    {
        // SetData[4] picks the text column; zero shows Title0 and any other value shows Title1,
        // with the unused title hidden.
        if (Mainload.SetData[4] == 0)
        {
            base.transform.Find("Title0").gameObject.SetActive(value: true);
            base.transform.Find("Title1").gameObject.SetActive(value: false);
            base.transform.Find("Title0").Find("Text")
                .GetComponent<Text>().text = AllText.Text_UIA[52][Mainload.SetData[4]];
        }
        else
        {
            base.transform.Find("Title1").gameObject.SetActive(value: true);
            base.transform.Find("Title0").gameObject.SetActive(value: false);
            base.transform.Find("Title1").Find("Text")
                .GetComponent<Text>().text = AllText.Text_UIA[52][Mainload.SetData[4]];
        }
    }

    private void CloseBT()
    {
        // Incrementing stops at 100, so closing alone never lifts Guide_order above 100.
        if (Mainload.Guide_order < 100)
        {
            Mainload.Guide_order++;
        }
        Mainload.isMapPanelOpen = false;
    }
}
