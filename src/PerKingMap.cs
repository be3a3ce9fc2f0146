/*
 * Shows one of two buttons, chosen by Mainload.SetData[4], and labels it from the same text table
 * entry. Clicking either button sets Mainload's king city data panel flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerKingMap : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Both buttons share one handler, so whichever one is visible behaves the same.
        transform.Find("ShijiaBT0").GetComponent<Button>().onClick.AddListener(ClickBT);
        transform.Find("ShijiaBT1").GetComponent<Button>().onClick.AddListener(ClickBT);
        initShow();
    }


    void initShow()
    {
        // Zero shows ShijiaBT0 and any other value shows ShijiaBT1. The label text is indexed by
        // that same value.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("ShijiaBT0").gameObject.SetActive(true);
            transform.Find("ShijiaBT1").gameObject.SetActive(false);
            transform.Find("ShijiaBT0/Text").GetComponent<Text>().text = AllText.Text_UIA[1281][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("ShijiaBT0").gameObject.SetActive(false);
            transform.Find("ShijiaBT1").gameObject.SetActive(true);
            transform.Find("ShijiaBT1/Text").GetComponent<Text>().text = AllText.Text_UIA[1281][Mainload.SetData[4]];
        }
    }


    void ClickBT()
    {
        Mainload.isKingCityDataPanelOpen = true;
    }
}
