/*
 * Each time this object is enabled, it fills its Name text with a city name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PerJunStartSelect : MonoBehaviour
{
    void OnEnable()
    {
        OnEnableShow();
    }

    void OnEnableShow()
    {
        // The grandparent's name must parse as an int, and only the text before the first '~' is
        // shown.
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[int.Parse(transform.parent.parent.gameObject.name)][Mainload.SetData[4]].Split('~')[0];
    }
}
