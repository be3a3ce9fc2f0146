/*
 * Lists every item in Mainload.PropIDFuFood as a selectable grid cell and keeps the clicked
 * member's chosen ids as a '|'-joined string stored in the member record. OnEnableData parses that
 * string into PropIDSelected, and OnEnableShow builds the grid from it. Cells report changes
 * through ChangeSelect, which edits the stored string directly and then refreshes the select-all
 * caption. AllBT flips every cell's toggle to one state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


public class ZupuPanelCShowD : MonoBehaviour
{
    /// <summary>
    /// Same meaning as in the other panel: 0 follows the parent ZupuPanelC's ShowID to pick
    /// Member_now or Member_qu, and 1 always uses Member_now.
    /// </summary>
    public int PosiID;
    /// <summary>
    /// Snapshot of the stored ids taken on enable. ChangeSelect does not update it, so it only
    /// affects the next grid build.
    /// </summary>
    List<int> PropIDSelected;
    /// <summary>
    /// True when every cell is selected; it drives the AllBT caption and decides which way AllBT
    /// flips.
    /// </summary>
    bool isSelectAll;

    GameObject PerFuFoodA;
    /// <summary>
    /// Loads the cell prefab once in Awake, which runs before the first OnEnable, so OnEnableShow
    /// can instantiate it right away.
    /// </summary>
    void Awake()
    {
        PerFuFoodA = (GameObject)Resources.Load("PerFuFood");
    }

    void Start()
    {
        transform.Find("AllBT").GetComponent<Button>().onClick.AddListener(AllBT);
        InitShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[760][Mainload.SetData[4]];
    }

    /// <summary>
    /// Starts from an empty list, so a stored "null" yields no selection. Otherwise it splits field
    /// 38 of Member_now or field 28 of Member_qu on '|'. int.Parse throws FormatException on any
    /// part that is not an integer, and duplicate ids are added as-is.
    /// </summary>
    void OnEnableData()
    {
        PropIDSelected = new List<int>();
        string[] storedIds = new string[0];

        if (PosiID == 0)
        {
            if (transform.parent.GetComponent<ZupuPanelC>().ShowID == 0)
            {
                if (Mainload.Member_now[Mainload.MemberIndex_click][38] != "null")
                {
                    storedIds = Mainload.Member_now[Mainload.MemberIndex_click][38].Split('|');
                }
            }
            else if (transform.parent.GetComponent<ZupuPanelC>().ShowID == 1)
            {
                if (Mainload.Member_qu[Mainload.MemberIndex_click][28] != "null")
                {
                    storedIds = Mainload.Member_qu[Mainload.MemberIndex_click][28].Split('|');
                }
            }
        }
        else if (PosiID == 1)
        {
            if (Mainload.Member_now[Mainload.MemberIndex_click][38] != "null")
            {
                storedIds = Mainload.Member_now[Mainload.MemberIndex_click][38].Split('|');
            }
        }



        for (int i = 0; i < storedIds.Length; i++)
        {
            PropIDSelected.Add(int.Parse(storedIds[i]));

        }

    }

    /// <summary>
    /// Clears the old cells and sizes the content to 80 + 145 per row of four. For example, 9 items
    /// give CeilToInt(2.25) = 3 rows, so a height of 80 + 435 = 515.
    /// </summary>
    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 145 * Mathf.CeilToInt((Mainload.PropIDFuFood.Count) / 4f));

        // Starts true and is cleared by any unselected cell, so an empty food list counts as all
        // selected and shows text 1329.
        isSelectAll = true;
        for (int i = 0; i < Mainload.PropIDFuFood.Count; i++)
        {

            GameObject foodItem = Instantiate(PerFuFoodA);
            foodItem.transform.GetComponent<PerFuFood>().PropID = Mainload.PropIDFuFood[i].ToString();

            if (PropIDSelected.Contains(Mainload.PropIDFuFood[i]))
            {
                foodItem.transform.GetComponent<PerFuFood>().isSelct = true;

            }
            else
            {
                isSelectAll = false;
                foodItem.transform.GetComponent<PerFuFood>().isSelct = false;
            }

            foodItem.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            foodItem.transform.localScale = new Vector3(1f, 1f, 1);
            // Four columns, 93 apart horizontally and 145 apart vertically. Item 5 gives column 5
            // % 4 = 1 and row 5 / 4 = 1 (integer division), so it lands at (143, -220).
            foodItem.transform.localPosition = new Vector3(50 + 93 * (i % 4), -75 - 145 * Mathf.FloorToInt(i / 4), 0);
        }
        if (isSelectAll)
        {
            transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1329][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1328][Mainload.SetData[4]];

        }
    }

    /// <summary>
    /// ActID 0 removes the id and ActID 1 adds it; any other value only refreshes the caption. The
    /// stored string in Mainload is edited in place, with the same PosiID/ShowID choice of record
    /// as OnEnableData.
    /// </summary>
    public void ChangeSelect(int PropID, int ActID)
    {
        if (ActID == 0)
        {
            if (PosiID == 0)
            {
                if (transform.parent.GetComponent<ZupuPanelC>().ShowID == 0)
                {

                    // Rebuilds the list without every copy of PropID. For example, "3|7|3" minus 3
                    // gives "7". If nothing is left, or the field was "null", the result is
                    // "null", because splitting "null" yields the single entry "null", which is
                    // kept.
                    string[] oldIds = new string[0];
                    oldIds = Mainload.Member_now[Mainload.MemberIndex_click][38].Split('|');
                    string keptIds = "null";

                    for (int i = 0; i < oldIds.Length; i++)
                    {
                        if (PropID.ToString() != oldIds[i])
                        {
                            if (keptIds == "null")
                            {
                                keptIds = oldIds[i];
                            }
                            else
                            {
                                keptIds = keptIds + "|" + oldIds[i];
                            }
                        }
                    }
                    Mainload.Member_now[Mainload.MemberIndex_click][38] = keptIds;
                }
                else if (transform.parent.GetComponent<ZupuPanelC>().ShowID == 1)
                {
                    string[] oldIds = new string[0];
                    oldIds = Mainload.Member_qu[Mainload.MemberIndex_click][28].Split('|');
                    string keptIds = "null";

                    for (int i = 0; i < oldIds.Length; i++)
                    {
                        if (PropID.ToString() != oldIds[i])
                        {
                            if (keptIds == "null")
                            {
                                keptIds = oldIds[i];
                            }
                            else
                            {
                                keptIds = keptIds + "|" + oldIds[i];
                            }
                        }
                    }
                    Mainload.Member_qu[Mainload.MemberIndex_click][28] = keptIds;
                }
            }
            else if (PosiID == 1)
            {
                string[] oldIds = new string[0];
                oldIds = Mainload.Member_now[Mainload.MemberIndex_click][38].Split('|');
                string keptIds = "null";

                for (int i = 0; i < oldIds.Length; i++)
                {
                    if (PropID.ToString() != oldIds[i])
                    {
                        if (keptIds == "null")
                        {
                            keptIds = oldIds[i];
                        }
                        else
                        {
                            keptIds = keptIds + "|" + oldIds[i];
                        }
                    }
                }
                Mainload.Member_now[Mainload.MemberIndex_click][38] = keptIds;
            }
        }
        else if (ActID == 1)
        {
            if (PosiID == 0)
            {
                if (transform.parent.GetComponent<ZupuPanelC>().ShowID == 0)
                {
                    // Appends without checking for an existing copy, so adding an id already
                    // present stores it twice. A "null" field is replaced instead of extended.
                    if (Mainload.Member_now[Mainload.MemberIndex_click][38] == "null")
                    {
                        Mainload.Member_now[Mainload.MemberIndex_click][38] = PropID.ToString();
                    }
                    else
                    {
                        Mainload.Member_now[Mainload.MemberIndex_click][38] = Mainload.Member_now[Mainload.MemberIndex_click][38] + "|" + PropID.ToString();
                    }
                }
                else if (transform.parent.GetComponent<ZupuPanelC>().ShowID == 1)
                {
                    if (Mainload.Member_qu[Mainload.MemberIndex_click][28] == "null")
                    {
                        Mainload.Member_qu[Mainload.MemberIndex_click][28] = PropID.ToString();
                    }
                    else
                    {
                        Mainload.Member_qu[Mainload.MemberIndex_click][28] = Mainload.Member_qu[Mainload.MemberIndex_click][28] + "|" + PropID.ToString();
                    }
                }
            }
            else if (PosiID == 1)
            {
                if (Mainload.Member_now[Mainload.MemberIndex_click][38] == "null")
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][38] = PropID.ToString();
                }
                else
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][38] = Mainload.Member_now[Mainload.MemberIndex_click][38] + "|" + PropID.ToString();
                }
            }
        }

        updateState();
    }

    /// <summary>
    /// Reads each cell's isSelct rather than the stored string. It stops at the first unselected
    /// cell and sets the caption to 1329 when all are selected, or 1328 otherwise.
    /// </summary>
    void updateState()
    {
        isSelectAll = true;
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            if (!transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerFuFood>().isSelct)
            {
                isSelectAll = false;
                break;
            }
        }
        if (isSelectAll)
        {
            transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1329][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1328][Mainload.SetData[4]];

        }
    }


    /// <summary>
    /// When all cells are selected, switches every selected cell's SelectBT toggle off; otherwise
    /// switches every unselected one on. Changing Toggle.isOn fires that toggle's onValueChanged
    /// listeners, so each cell's own handler runs for the change. The caption and isSelectAll are
    /// set here up front.
    /// </summary>
    void AllBT()
    {
        if (isSelectAll)
        {
            transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1328][Mainload.SetData[4]];
            isSelectAll = false;

            for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
            {
                if (transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerFuFood>().isSelct)
                {
                    transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).Find("SelectBT").GetComponent<Toggle>().isOn = false;
                }

            }
        }
        else
        {
            transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1329][Mainload.SetData[4]];
            isSelectAll = true;
            for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
            {
                if (!transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerFuFood>().isSelct)
                {
                    transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).Find("SelectBT").GetComponent<Toggle>().isOn = true;
                }

            }
        }



    }
}
