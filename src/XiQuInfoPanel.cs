/*
 * Fills Name and Info each time the panel is enabled, using the entry for Mainload.XiQuID_Enter
 * split on '|' (part 0 is the name, part 1 the description). The Info font size is set once in
 * Start from SetData[4].
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class XiQuInfoPanel : MonoBehaviour
{
    void Start()
    {
        InitSize();
    }
    void OnEnable()
    {
        OnEnableShow();
    }
    void OnEnableShow()
    {
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_AllXiQu[Mainload.XiQuID_Enter][Mainload.SetData[4]].Split('|')[0];
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllXiQu[Mainload.XiQuID_Enter][Mainload.SetData[4]].Split('|')[1];
    }
    void InitSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
        }
    }
}
