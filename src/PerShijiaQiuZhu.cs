/*
 * Builds one clickable row for the ShiJia_Now entry whose index is this GameObject's name, which
 * must parse as an integer. Start wires the button and fills the labels once. A click calls
 * Event_10_PanelK.UseShijia on the panel four levels up, hands this row's data to its sibling
 * PanelL, shows PanelL and hides the first panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerShijiaQiuZhu : MonoBehaviour
{
    public int ShowID;
    public bool isCanUse;
    public string ZhanbaoName;
	void Start ()
    {
        transform.Find("QiuZhuBT").GetComponent<Button>().onClick.AddListener(QiuZhuBT);
        initShow();
	}
    void initShow()
    {
        transform.Find("QiuZhuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[456][Mainload.SetData[4]];

        transform.Find("ShijiaName").GetComponent<Text>().text = FormulaData.GetShijiaName(System.Int32.Parse(this.name), false);

        // Field 3 of the row is parsed as a float and rounded to a whole number for the "@" slot;
        // for example, "12.6" shows as 13.
        transform.Find("RelaxNum").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", float.Parse(Mainload.ShiJia_Now[System.Int32.Parse(this.name)][3]).ToString("f0"));

        // isCanUse is read only here, so it must be set before Start runs. Changing it later does
        // not update the button.
        transform.Find("QiuZhuBT").GetComponent<Button>().interactable = isCanUse;
    }
    void QiuZhuBT()
    {
        transform.parent.parent.parent.parent.GetComponent<Event_10_PanelK>().UseShijia(System.Int32.Parse(this.name));
        // PanelL gets PanelK's PosiEvent only after UseShijia has run. All of PanelL's fields are
        // assigned before PanelL is activated below.
        transform.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<Event_10_PanelL>().PosiEvent = transform.parent.parent.parent.parent.GetComponent<Event_10_PanelK>().PosiEvent;
        transform.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<Event_10_PanelL>().ShowID = ShowID;
        transform.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<Event_10_PanelL>().ShijiaIndex = System.Int32.Parse(this.name);
        transform.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<Event_10_PanelL>().ZhanbaoName = ZhanbaoName;
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(true);

        transform.parent.parent.parent.parent.gameObject.SetActive(false);
    }
}
