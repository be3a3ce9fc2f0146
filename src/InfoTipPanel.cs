/*
 * Shows a floating tip driven by the shared list Mainload.MainUITipShow_Enter, whose element 0
 * picks the tip text (-1 hides it) and whose elements 1 and 2 offset the panel from the world
 * point Mainload.MainUITipShowPosi_Enter. Start resets the list to the hidden state, then every
 * FixedUpdate reads it and fills the text in the language chosen by Mainload.SetData[4]. It then
 * sizes the background to the text and moves the panel. Each property is written only when it
 * differs, so unchanged frames assign nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Steamworks;

public class InfoTipPanel : MonoBehaviour
{
    private void Start()
    {
        initData();
    }
    private void FixedUpdate()
    {
        UpdateShow();
    }
    private void initData()
    {
        // Layout is [tip index, x offset, y offset]; index -1 keeps the panel hidden until
        // something writes a real index.
        List<int> hiddenTip = new List<int>();
        hiddenTip.Add(-1);
        hiddenTip.Add(0);
        hiddenTip.Add(0);
        Mainload.MainUITipShow_Enter = hiddenTip;
    }
    private void UpdateShow()
    {
        if (Mainload.MainUITipShow_Enter[0] != -1)
        {
            if (transform.Find("Tip").gameObject.activeSelf == false) 
            {
                transform.Find("Tip").gameObject.SetActive(true);
            }
            // Tips 0 to 9 may hold "@", replaced by a hotkey name; for example, index 2 inserts
            // FastKey[10]. Indices 6 and 7 match no branch and keep the literal "null".
            if (Mainload.MainUITipShow_Enter[0] <= 9)
            {
                string KeyName = "null";
                if (Mainload.MainUITipShow_Enter[0] == 0)
                {
                    KeyName = Mainload.FastKey[8].ToString();
                }
                else if (Mainload.MainUITipShow_Enter[0] == 1)
                {
                    KeyName = Mainload.FastKey[9].ToString();
                }
                else if (Mainload.MainUITipShow_Enter[0] == 2)
                {
                    KeyName = Mainload.FastKey[10].ToString();
                }
                else if (Mainload.MainUITipShow_Enter[0] == 3)
                {
                    KeyName = Mainload.FastKey[11].ToString();
                }
                else if (Mainload.MainUITipShow_Enter[0] == 4)
                {
                    KeyName = Mainload.FastKey[12].ToString();
                }
                else if (Mainload.MainUITipShow_Enter[0] == 5)
                {
                    KeyName = Mainload.FastKey[13].ToString();
                }
                else if (Mainload.MainUITipShow_Enter[0] == 8 || Mainload.MainUITipShow_Enter[0] == 9)
                {
                    KeyName = Mainload.FastKey[1].ToString();
                }
                if (transform.Find("Tip").Find("Text").GetComponent<Text>().text != AllText.Text_MainUITip[Mainload.MainUITipShow_Enter[0]][Mainload.SetData[4]].Replace("@", KeyName))
                {
                    transform.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_MainUITip[Mainload.MainUITipShow_Enter[0]][Mainload.SetData[4]].Replace("@", KeyName);
                }
            }
            else
            {
                // Indices above 9 show their stored text with no key replacement.
                if (transform.Find("Tip").Find("Text").GetComponent<Text>().text != AllText.Text_MainUITip[Mainload.MainUITipShow_Enter[0]][Mainload.SetData[4]])
                {
                    transform.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_MainUITip[Mainload.MainUITipShow_Enter[0]][Mainload.SetData[4]];
                }
            }
            // The background is the text width plus 40 and a fixed 30 high, so a text 120 wide
            // gives 160 by 30.
            if (transform.Find("Tip").GetComponent<RectTransform>().sizeDelta != new Vector2(transform.Find("Tip").Find("Text").GetComponent<RectTransform>().sizeDelta.x+40, 30))
            {
                transform.Find("Tip").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Tip").Find("Text").GetComponent<RectTransform>().sizeDelta.x + 40, 30);
            }
            // The world anchor is converted into the parent's local space before the offsets are
            // added, so the panel follows the anchor even when the parent moves.
            if (transform.localPosition != transform.parent.InverseTransformPoint(Mainload.MainUITipShowPosi_Enter)+new Vector3(Mainload.MainUITipShow_Enter[1], Mainload.MainUITipShow_Enter[2], 0))
            {
                transform.localPosition = transform.parent.InverseTransformPoint(Mainload.MainUITipShowPosi_Enter) + new Vector3(Mainload.MainUITipShow_Enter[1], Mainload.MainUITipShow_Enter[2], 0);
            }
        }
        else if (transform.Find("Tip").gameObject.activeSelf == true) 
        {
            // Runs only while the tip is active, so an already hidden tip is left alone.
            transform.Find("Tip").gameObject.SetActive(false);
        }
    }
}
