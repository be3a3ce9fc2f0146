/*
 * Fills one row of a list from Mainload.ShiJia_Now, using this GameObject's name parsed as an int
 * as the row index, and on click hands that index to an Act_MemberHDPanelH. Start wires the click,
 * then sizes fonts by Mainload.SetData[4], then writes the texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Steamworks;

public class PerShijiaForKing : MonoBehaviour
{
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initSize();
        InitShow();
    }
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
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
    void InitShow()
    {
        transform.Find("Name").GetComponent<Text>().text = FormulaData.GetShijiaName(int.Parse(this.name), false);
        // Column 2 replaces "@" in the Text_UIA[28] template chosen by SetData[4].
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[int.Parse(this.name)][2]);
        // Column 3 is parsed as a float and shown with two decimals, so "3.5" becomes "3.50".
        transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", float.Parse(Mainload.ShiJia_Now[int.Parse(this.name)][3]).ToString("f2"));
    }
    void ClickBT()
    {
        // The Act_MemberHDPanelH must sit exactly five parents up.
        transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberHDPanelH>().MemerShow_OtherShijia(int.Parse(this.name));
    }
}
