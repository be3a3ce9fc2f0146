/*
 * Shows one war event as a clickable line of text, and the GameObject's name is the event's index
 * into Mainload.WarEvent_Now. On Start it reads that event's fields to set our side's name, the
 * enemy's name and the place name. It then fills its Text with one of two templates, rebuilds its
 * layout and calls updateSize on the BigEventPanel four parents up. A click stores the index and
 * sets the info-panel flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PerWarEvent : MonoBehaviour
{
    private string OurJun_Name;

    private string Enemy_Name;

    private string PosiName;

    private void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        // InitData must run before InitShow, because InitShow puts the names it sets into the
        // text.
        InitData();
        InitShow();
    }

    private void InitData()
    {
        if (Mainload.WarEvent_Now[int.Parse(name)][0] == "-1")
        {
            OurJun_Name = AllText.Text_UIA[98][Mainload.SetData[4]];
        }
        else if (Mainload.WarEvent_Now[int.Parse(name)][0] == "-2")
        {
            OurJun_Name = AllText.Text_UIA[68][Mainload.SetData[4]];
        }
        else if (Mainload.WarEvent_Now[int.Parse(name)][0] == "-3")
        {
            OurJun_Name = AllText.Text_UIA[1635][Mainload.SetData[4]];
        }
        else if (Mainload.WarEvent_Now[int.Parse(name)][0].Split('@')[0] == "-4")
        {
            OurJun_Name = AllText.Text_UIA[1668][Mainload.SetData[4]];
        }
        else
        {
            OurJun_Name = FormulaData.GetShijiaName(int.Parse(Mainload.WarEvent_Now[int.Parse(name)][0]), false);
        }
        // Enemy_Name is set only when field 6 starts with "0"; otherwise it stays null.
        if (Mainload.WarEvent_Now[int.Parse(name)][6].Split('|')[0] == "0")
        {
            Enemy_Name = AllText.Text_PanJun[int.Parse(Mainload.WarEvent_Now[int.Parse(name)][6].Split('|')[1])][Mainload.SetData[4]];
        }
        // Field 3 is "city|sub". With a sub of -1, the city text before '~' is used. Otherwise,
        // for example, "5|2" takes the third '|' entry after '~' in city 5's text.
        if (Mainload.WarEvent_Now[int.Parse(name)][3].Split('|')[1] == "-1")
        {
            PosiName = AllText.Text_City[int.Parse(Mainload.WarEvent_Now[int.Parse(name)][3].Split('|')[0])][Mainload.SetData[4]].Split('~')[0];
        }
        else
        {
            PosiName = AllText.Text_City[int.Parse(Mainload.WarEvent_Now[int.Parse(name)][3].Split('|')[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(Mainload.WarEvent_Now[int.Parse(name)][3].Split('|')[1])];
        }
    }

    private void InitShow()
    {
        // A field 2 of "0" uses the template that names our side; any other value names the enemy.
        if (Mainload.WarEvent_Now[int.Parse(name)][2] == "0")
        {
            transform.GetComponent<Text>().text = AllText.Text_UIA[967][Mainload.SetData[4]].Replace("@", OurJun_Name).Replace("$", PosiName);
        }
        else
        {
            transform.GetComponent<Text>().text = AllText.Text_UIA[968][Mainload.SetData[4]].Replace("@", Enemy_Name).Replace("$", PosiName);
        }
        // The layout is rebuilt at once, so updateSize works from this entry's size with its new
        // text.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.GetComponent<RectTransform>());
        transform.parent.parent.parent.parent.GetComponent<BigEventPanel>().updateSize();
    }

    private void ClickBT()
    {
        Mainload.WarEventIndex_Click = int.Parse(name);
        Mainload.isWarEventInfoPanelOpen = true;
    }
}
