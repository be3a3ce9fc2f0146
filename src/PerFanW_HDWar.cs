/*
 * Sets up one button in a list, using the object's name parsed as an integer as its index into the
 * name table and the data rows. Start wires the click handler, fills the three labels and then
 * sets their font size from the language index in Mainload.SetData[4]. A click passes the index to
 * a PanelB found five parents up, shows that panel and hides the container four parents up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PerFanW_HDWar : MonoBehaviour {
    void Start() {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);

        InitShow();
        InitSize();
    }
    void InitShow() {  
             // int.Parse throws if the object's name is not an integer.
             transform.Find("Name").GetComponent<Text>().text = AllText.Text_FanWang[int.Parse(name)][Mainload.SetData[4]]; 
             // Fields 5 and 6 of the row are stored as strings, parsed and formatted by NumShow,
             // then replace "@" in each template.
             transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[1623][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.WangGData_now[int.Parse(name)][5])));
             transform.Find("ZhanLi").GetComponent<Text>().text = AllText.Text_UIA[1656][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.WangGData_now[int.Parse(name)][6])));
    }
    void InitSize() {
        // Language index 0 uses 18-point text; every other index uses 16.
        if (Mainload.SetData[4] == 0) {
            transform.Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("JunNum").GetComponent<Text>().fontSize = 18;
            transform.Find("ZhanLi").GetComponent<Text>().fontSize = 18;
        } else {
            transform.Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("JunNum").GetComponent<Text>().fontSize = 16;
            transform.Find("ZhanLi").GetComponent<Text>().fontSize = 16;
        }
    }
    void ClickBT() { 
             // The ID is assigned before SetActive(true), so it is already in place when the panel
             // becomes active.
             transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<Act_MemberHD_BB>().FanWangID = int.Parse(name); 
             transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true); 
             transform.parent.parent.parent.parent.gameObject.SetActive(false); 
    }
}
