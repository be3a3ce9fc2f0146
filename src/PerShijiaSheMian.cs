/*
 * Makes this whole GameObject a button for one ShiJia_Now entry, with the index taken from its
 * name, or for the special name "-1". Start sets font sizes for SetData[4], fills the name, level
 * and Relax labels, and wires the click. A click passes the index to Act_Member_HD_BG on PanelG,
 * shows PanelG and hides the panel four levels up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerShijiaSheMian : MonoBehaviour
{
    float RealxNum;
	void Start ()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initSize();
        initShow();
	}
    void initSize()
    {
        // When SetData[4] is 0, all three labels use size 18. Any other value uses 16.
        if(Mainload.SetData[4]==0)
        {
            transform.Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("Lv").GetComponent<Text>().fontSize = 18;
            transform.Find("Relax").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("Lv").GetComponent<Text>().fontSize = 16;
            transform.Find("Relax").GetComponent<Text>().fontSize = 16;
        }
    }
    void initShow()
    {
        // The name "-1" is not used as a ShiJia_Now index. Its level text comes from FamilyData[2]
        // and the Relax label is blanked, though GetShijiaName is still called with -1.
        if(this.name == "-1")
        {
            transform.Find("Name").GetComponent<Text>().text = FormulaData.GetShijiaName(System.Int32.Parse(this.name), false);
            transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.FamilyData[2]);
            transform.Find("Relax").GetComponent<Text>().text = " ";
        }
        else
        {
            transform.Find("Name").GetComponent<Text>().text = FormulaData.GetShijiaName(System.Int32.Parse(this.name), false);
            transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[System.Int32.Parse(this.name)][2]);
            // Format "f1" keeps one decimal place, so "12.34" shows as 12.3.
            transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", float.Parse(Mainload.ShiJia_Now[System.Int32.Parse(this.name)][3]).ToString("f1"));
        }
    }
    void ClickBT()
    {
        // ShijiaIndex is set before PanelG is activated.
        transform.parent.parent.parent.parent.parent.Find("PanelG").GetComponent<Act_Member_HD_BG>().ShijiaIndex = System.Int32.Parse(this.name);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.gameObject.SetActive(false);
    }
}
