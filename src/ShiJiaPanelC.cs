/*
 * A Unity panel offering two choices and a close button. Choosing A or B writes 0 or 1 into ShowID
 * on the sibling PanelK, shows PanelK and hides this panel, while closing only hides this panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class ShiJiaPanelC : MonoBehaviour
{

    private void Start()
    {

        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        // Start runs once per component, so these labels are not refreshed if Mainload.SetData[4]
        // changes and the panel is later re-enabled.
        InitShow();

    }


    private void InitShow()
    {
        // Mainload.SetData[4] picks the column within each Text_UIA row.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1555][Mainload.SetData[4]];
        transform.Find("SelectA/Text").GetComponent<Text>().text = AllText.Text_UIA[1556][Mainload.SetData[4]];
        transform.Find("SelectB/Text").GetComponent<Text>().text = AllText.Text_UIA[1557][Mainload.SetData[4]];
    }

    private void SelectABT()
    {
        // ShowID is written before PanelK is activated, so the value is already set when PanelK's
        // own enable or Start callbacks run.
        transform.parent.Find("PanelK").GetComponent<ShiJiaPanelK>().ShowID = 0;
        transform.parent.Find("PanelK").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void SelectBBT()
    {
        transform.parent.Find("PanelK").GetComponent<ShiJiaPanelK>().ShowID = 1;
        transform.parent.Find("PanelK").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
