/*
 * Fills one row for the ShiJia_Now entry whose index is this GameObject's name, which must parse
 * as an integer, and positions its labels for the current SetData[4] value. Start wires the
 * button, sets the layout and fills the text once. A click calls CityXianNoShouPanelJ.UseShijia on
 * the panel four levels up and copies this row's values into the sibling PanelK. It then switches
 * the visible panels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PerShijiaQiuZhuB : MonoBehaviour
{
    public int ShowID;
    public int JunNum_Start;
    public bool isCanUse;
    public List<int> WuZiNow;
	void Start ()
    {
        transform.Find("QiuZhuBT").GetComponent<Button>().onClick.AddListener(QiuZhuBT);
        initSize();
        initShow();
	}
    void initSize()
    {
        // When SetData[4] is 0, one set of positions is used. Any other value moves the name and
        // the Relax label 10 units right and the button 10 units left, so all three sit closer to
        // the centre.
        if(Mainload.SetData[4]==0)
        {
            transform.Find("ShijiaName").localPosition = new Vector3(-155, 13, 0);
            transform.Find("Relax").localPosition = new Vector3(-155, -13, 0);
            transform.Find("QiuZhuBT").localPosition = new Vector3(105, 0, 0);
        }
        else
        {
            transform.Find("ShijiaName").localPosition = new Vector3(-145, 13, 0);
            transform.Find("Relax").localPosition = new Vector3(-145, -13, 0);
            transform.Find("QiuZhuBT").localPosition = new Vector3(95, 0, 0);
        }  
    }
    void initShow()
    {
        transform.Find("QiuZhuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[456][Mainload.SetData[4]];

        transform.Find("ShijiaName").GetComponent<Text>().text = FormulaData.GetShijiaName(System.Int32.Parse(this.name), false);

        // The "@" slot gets field 3 of the row, rounded to a whole number; for example, "7.5"
        // shows as 8.
        transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", float.Parse(Mainload.ShiJia_Now[System.Int32.Parse(this.name)][3]).ToString("f0"));

        // Because isCanUse is read once in Start, it must be set before the row becomes active.
        transform.Find("QiuZhuBT").GetComponent<Button>().interactable = isCanUse;
    }
    void QiuZhuBT()
    {
        transform.parent.parent.parent.parent.GetComponent<CityXianNoShouPanelJ>().UseShijia(System.Int32.Parse(this.name));
        transform.parent.parent.parent.parent.parent.Find("PanelK").GetComponent<CityXianNoShouPanelK>().ShowID = ShowID;
        transform.parent.parent.parent.parent.parent.Find("PanelK").GetComponent<CityXianNoShouPanelK>().JunNum_Start = JunNum_Start;
        // WuZiNow is a List, so PanelK receives a reference to the same list, not a copy. Changes
        // made through either component are seen by both.
        transform.parent.parent.parent.parent.parent.Find("PanelK").GetComponent<CityXianNoShouPanelK>().WuZiNow = WuZiNow;
        transform.parent.parent.parent.parent.parent.Find("PanelK").GetComponent<CityXianNoShouPanelK>().ShijiaIndex = System.Int32.Parse(this.name);
        // PanelK is filled before it is activated. After that, PanelA and the panel four levels up
        // are hidden.
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelA").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.gameObject.SetActive(false);
    }
}
