/*
 * Lets the player add a new ZiBei entry to Mainload.ZiBei_Now. Start wires the four buttons and
 * sets texts and sizes for the current language. Each OnEnable clears the pending text and the
 * input field, and reselects option A. InPutA holds the typed text in AddZiBei_Now. AddZiBeiBT
 * checks that text, appends a "name|number|PosiID" string and asks the sibling PanelA to redraw
 * its ZiBei list. Errors are queued in Mainload.Tip_Show as type "1" tips.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class JiaZuDataPanelC : MonoBehaviour
{
    /// <summary>
    /// Pending entry text; when it is null or empty, AddZiBeiBT shows the "no input" tip instead of
    /// adding anything.
    /// </summary>
    private string AddZiBei_Now;
    /// <summary>
    /// Either "0" or "1", stored as the third pipe field of a new entry; PanelA tints entries
    /// marked "0" differently.
    /// </summary>
    private string PosiID;

    void Start()
    {
        //Event.
        transform.Find("ShowPosiA").GetComponent<Button>().onClick.AddListener(ShowPosiABT);
        transform.Find("ShowPosiB").GetComponent<Button>().onClick.AddListener(ShowPosiBBT);
        transform.Find("AddZiBeiBT").GetComponent<Button>().onClick.AddListener(AddZiBeiBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT); //CloseBT.

        // Texts and sizes depend only on the language setting in Mainload.SetData[4], so they are
        // set once here rather than on each enable.
        initShow();
        InitSize();
    }

    private void OnEnable()
    {
        OnEnableShow();
    }

    #region Init Color or LangText.

    /// <summary>
    /// Init Show.
    /// </summary>
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1709][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1710][Mainload.SetData[4]];
        transform.Find("AddZiBeiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[131][Mainload.SetData[4]];
        transform.Find("ZiBeiInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[1711][Mainload.SetData[4]];
        transform.Find("ShowPosiA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1713][Mainload.SetData[4]];
        transform.Find("ShowPosiB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1714][Mainload.SetData[4]];
    }

    /// <summary>
    /// Init Size.
    /// </summary>
    private void InitSize()
    {
        // Language 0 allows one character per entry. Other languages get no limit, since Unity
        // treats 0 as unlimited, plus wider option buttons with a smaller font.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("ZiBeiInPut").GetComponent<InputField>().characterLimit = 1;
            transform.Find("ShowPosiA").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowPosiB").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowPosiA").GetComponent<RectTransform>().sizeDelta = new Vector2(120, 30);
            transform.Find("ShowPosiB").GetComponent<RectTransform>().sizeDelta = new Vector2(120, 30);
        }
        else
        {
            transform.Find("ZiBeiInPut").GetComponent<InputField>().characterLimit = 0;
            transform.Find("ShowPosiA").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("ShowPosiB").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("ShowPosiA").GetComponent<RectTransform>().sizeDelta = new Vector2(160, 30);
            transform.Find("ShowPosiB").GetComponent<RectTransform>().sizeDelta = new Vector2(160, 30);
        }
    }
    #endregion

    /// <summary>
    /// OnEnableShow.
    /// </summary>
    private void OnEnableShow()
    {
        // Clearing the pending text on each enable means text typed during an earlier visit is
        // never added.
        AddZiBei_Now = null;
        ShowPosiABT();
        transform.Find("ZiBeiInPut").GetComponent<InputField>().SetTextWithoutNotify(null);
    }

    #region BT Even.
    public void InPutA()
    {
        // Only non-empty text overwrites the pending value.
        if (transform.Find("ZiBeiInPut").GetComponent<InputField>().text.Length > 0)
        {
            AddZiBei_Now = transform.Find("ZiBeiInPut").GetComponent<InputField>().text;
        }
    }

    private void ShowPosiABT()
    {
        // The two buttons act as a toggle: the selected option's button is disabled so it cannot
        // be pressed again.
        PosiID = "0";
        transform.Find("ShowPosiA").GetComponent<Button>().interactable = false;
        transform.Find("ShowPosiB").GetComponent<Button>().interactable = true;
    }

    private void ShowPosiBBT()
    {
        PosiID = "1";
        transform.Find("ShowPosiA").GetComponent<Button>().interactable = true;
        transform.Find("ShowPosiB").GetComponent<Button>().interactable = false;
    }

    private void AddZiBeiBT()
    {
        //Has.
        if (!string.IsNullOrEmpty(AddZiBei_Now))
        {
            bool hasSameZiBei = false;
            // Duplicates are found by comparing the first pipe field, the name, with the text
            // exactly as typed.
            for (int i = 0; i < Mainload.ZiBei_Now.Count; i++)
            {
                if(Mainload.ZiBei_Now[i].Split('|')[0] == AddZiBei_Now)
                {
                    hasSameZiBei = true;
                    break;
                }
            }

            if(!hasSameZiBei)
            {
                //Add.
                int MinNum = 10000000;
                // The base number is fixed when the first entry is added: it is the smallest
                // second pipe field of column 4 across Member_now, saved in PerData[7]. Later
                // entries reuse that saved value. If Member_now is empty, the base stays 10000000.
                if (Mainload.ZiBei_Now.Count <= 0)
                {
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (MinNum > int.Parse(Mainload.Member_now[i][4].Split('|')[1]))
                        {
                            MinNum = int.Parse(Mainload.Member_now[i][4].Split('|')[1]);
                        }
                    }

                    Mainload.PerData[7] = MinNum;
                }
                else
                {
                    MinNum = Mathf.RoundToInt(Mainload.PerData[7]);
                }
                            
                // Outside language 0, option B entries are lowercased just before they are stored.
                if(Mainload.SetData[4] != 0 && PosiID == "1")
                {
                    AddZiBei_Now = AddZiBei_Now.ToLower();
                }
                
                // The number is the base plus the current count, so entries are numbered in
                // sequence. With base 3, the first entry stores "A|3|0" and the next "B|4|1".
                Mainload.ZiBei_Now.Add(AddZiBei_Now + "|" + (MinNum + Mainload.ZiBei_Now.Count).ToString() + "|" + PosiID);

                //Show.
                transform.parent.Find("PanelA").GetComponent<JiazuDataPanelA>().ZiBeiShow();
                // After a successful add the pending text is cleared, so pressing the button again
                // without new input shows the "no input" tip.
                AddZiBei_Now = null;
                transform.Find("ZiBeiInPut").GetComponent<InputField>().SetTextWithoutNotify(null);
            }
            else
            {
                //Show ErrorTip. Has.
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[379][Mainload.SetData[4]] });
            }
        }
        else
        {
            //Show ErrorTip. No.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[378][Mainload.SetData[4]] });
        }
    }

    private void CloseBT()
    {
        // Only hides this panel; PanelA and the stored entries are left as they are.
        gameObject.SetActive(false);
    }
    #endregion

}
