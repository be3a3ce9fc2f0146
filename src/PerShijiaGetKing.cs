/*
 * Fills a display-only row, with no click handler, from the Mainload.ShiJia_Now row named by this
 * GameObject's integer name. Start sets font sizes and positions by Mainload.SetData[4], then
 * writes the texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Steamworks;

public class PerShijiaGetKing : MonoBehaviour
{
    void Start()
    {
        initSize();
        InitShow();
    }
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("Effect").GetComponent<Text>().fontSize = 18;
            // With SetData[4] at 0, Effect sits at x -20 rather than 35.
            transform.Find("Name").localPosition = new Vector3(-140, 0, 0);
            transform.Find("Effect").localPosition = new Vector3(-20, 0, 0);
        }
        else
        {
            transform.Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("Effect").GetComponent<Text>().fontSize = 16;
            transform.Find("Name").localPosition = new Vector3(-160, 0, 0);
            transform.Find("Effect").localPosition = new Vector3(35, 0, 0);
        }
    }
    void InitShow()
    {
        transform.Find("Name").GetComponent<Text>().text = FormulaData.GetShijiaName(int.Parse(this.name), false);
        // Column 7 of the row replaces "@" in the Text_UIA[102] template chosen by SetData[4].
        transform.Find("Effect").GetComponent<Text>().text = AllText.Text_UIA[102][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[int.Parse(this.name)][7]);
    }
}
