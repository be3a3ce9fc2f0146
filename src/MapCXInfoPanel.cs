/*
 * Keeps two child panels, InfoPanelA and InfoPanelB, in step with the string keys
 * CityID_XianID_EnterA and CityID_XianID_EnterB. Each frame Update calls UpdateShow, which shows
 * at most one panel, with A taking priority over B, and hides both when neither key is set. A key
 * has the form "x|y": x indexes Mainload.CityData_now and AllText.Text_City, and y is either "-1"
 * or an index that selects row y+1. Panel texts are rebuilt only when the shown panel's position
 * differs from CityXianInfoPosi_Enter, so moving the panel there is what triggers a refill.
 * OnEnable resets both keys to the text "null".
 */
using UnityEngine;
using UnityEngine.UI;

public class MapCXInfoPanel : MonoBehaviour
{

    /// <summary>
    /// The literal text "null" marks a key as unset; UpdateShow compares against that string, not
    /// against a null reference.
    /// </summary>
    public string CityID_XianID_EnterA,CityID_XianID_EnterB;
    /// <summary>
    /// Target world position for whichever panel is shown; a change in this value is what makes
    /// UpdateShow rewrite that panel's texts.
    /// </summary>
    public Vector3 CityXianInfoPosi_Enter;

    /// <summary>
    /// Row of Mainload.WarEvent_Now read by the InfoPanelB branch, both when the panel is refilled
    /// and every frame for the WarTime text.
    /// </summary>
    public int WarEventIndex_Enter;

    /// <summary>
    /// Runs on every enable, so the panel starts with both keys unset and Update hides both panels
    /// until a key is assigned.
    /// </summary>
    private void OnEnable() {
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }


    void OnEnableShow() {
        CityID_XianID_EnterA = "null";
        CityID_XianID_EnterB = "null";
    }

    /// <summary>
    /// Branch order matters: EnterA is tested first, so when both keys are set only InfoPanelA is
    /// shown and EnterB is ignored.
    /// </summary>
    void UpdateShow() {

        if (CityID_XianID_EnterA != "null") {
            // The activeSelf checks make SetActive run only in frames where the state actually
            // changes.
            if (!transform.Find("InfoPanelA").gameObject.activeSelf) {
                transform.Find("InfoPanelA").gameObject.SetActive(true);
            }

            if (transform.Find("InfoPanelB").gameObject.activeSelf) {
                transform.Find("InfoPanelB").gameObject.SetActive(false);
            }

            // Position acts as a change marker: texts are rewritten only in the frame the panel is
            // moved, so a new EnterA with an unchanged CityXianInfoPosi_Enter leaves the earlier
            // texts in place.
            if (transform.Find("InfoPanelA").position != CityXianInfoPosi_Enter) {
                transform.Find("InfoPanelA").position = CityXianInfoPosi_Enter;

                // Example: "3|2" gives {"3","2"}, reading Mainload.CityData_now[3][3] and item 2
                // of the second '~' segment of AllText.Text_City[3]. "3|-1" reads
                // CityData_now[3][0] and the first '~' segment instead.
                string[] shujuTemp = CityID_XianID_EnterA.Split("|"[0]);

                if (shujuTemp[1] != "-1") {
                    // Field 5 of the row is a '|' list. Item 0 is an AllText.Text_PanJun index or
                    // "-1", and it chooses which set of templates follows. Item 1 is parsed as an
                    // int and formatted by FormulaData.NumShow, and items 2 and 3 are inserted as
                    // raw text.
                    if (Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1]) + 1][5].Split("|"[0])[0] != "-1") {
                        // Each Text_UIA entry is a template whose "@" is replaced by the value;
                        // Mainload.SetData[4] picks the column of every AllText table read here.
                        transform.Find("InfoPanelA").Find("Name").GetComponent<Text>().text = AllText.Text_City[int.Parse(shujuTemp[0])][Mainload.SetData[4]].Split("~"[0])[1].Split("|"[0])[int.Parse(shujuTemp[1])] + " " + AllText.Text_UIA[56][Mainload.SetData[4]];
                        transform.Find("InfoPanelA").Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[57][Mainload.SetData[4]].Replace("@", AllText.Text_PanJun[int.Parse(Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][5].Split("|"[0])[0])][Mainload.SetData[4]]);
                        transform.Find("InfoPanelA").Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[58][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1]) + 1][5].Split("|"[0])[1])));
                        transform.Find("InfoPanelA").Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[59][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][5].Split("|"[0])[2]);
                        transform.Find("InfoPanelA").Find("JunRelax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@",Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][5].Split("|"[0])[3]);
                        transform.Find("InfoPanelA").Find("GuanData").GetComponent<Text>().text = " ";
                    } else {
                        // Item 0 is "-1": the name has no Text_UIA[56] suffix, JunName is a fixed
                        // text, and JunRelax takes field 3 of the row as a number instead of item
                        // 3 of field 5.
                        transform.Find("InfoPanelA").Find("Name").GetComponent<Text>().text = AllText.Text_City[int.Parse(shujuTemp[0])][Mainload.SetData[4]].Split("~"[0])[1].Split("|"[0])[int.Parse(shujuTemp[1])];
                        transform.Find("InfoPanelA").Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[61][Mainload.SetData[4]];
                        transform.Find("InfoPanelA").Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[62][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][5].Split("|"[0])[1])));
                        transform.Find("InfoPanelA").Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[63][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][5].Split("|"[0])[2]);
                        transform.Find("InfoPanelA").Find("JunRelax").GetComponent<Text>().text = AllText.Text_UIA[64][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][3])));

                        // GuanData uses Text_UIA[1781] if any of fields 0, 1 or 2 of the row is
                        // exactly "-2|null", and Text_UIA[1780] otherwise. For example, fields
                        // {"5|x","-2|null","7|y"} give 1781.
                        if (Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][0] == "-2|null" || Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][1] == "-2|null" || Mainload.CityData_now[int.Parse(shujuTemp[0])][int.Parse(shujuTemp[1])+1][2] == "-2|null") {
                            transform.Find("InfoPanelA").Find("GuanData").GetComponent<Text>().text = AllText.Text_UIA[1781][Mainload.SetData[4]];
                        } else {
                            transform.Find("InfoPanelA").Find("GuanData").GetComponent<Text>().text = AllText.Text_UIA[1780][Mainload.SetData[4]];
                        }
                    }
                } else {
                    // With y equal to "-1", the same layout is read from row 0, whose field 0
                    // holds the '|' list that field 5 holds in other rows.
                    if (Mainload.CityData_now[int.Parse(shujuTemp[0])][0][0].Split("|"[0])[0] != "-1") {
                        transform.Find("InfoPanelA").Find("Name").GetComponent<Text>().text = AllText.Text_City[int.Parse(shujuTemp[0])][Mainload.SetData[4]].Split("~"[0])[0] + " " + AllText.Text_UIA[56][Mainload.SetData[4]];
                        transform.Find("InfoPanelA").Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[57][Mainload.SetData[4]].Replace("@", AllText.Text_PanJun[int.Parse(Mainload.CityData_now[int.Parse(shujuTemp[0])][0][0].Split("|"[0])[0])][Mainload.SetData[4]]);
                        transform.Find("InfoPanelA").Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[58][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[int.Parse(shujuTemp[0])][0][0].Split("|"[0])[1])));
                        transform.Find("InfoPanelA").Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[59][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[int.Parse(shujuTemp[0])][0][0].Split("|"[0])[2]);
                        transform.Find("InfoPanelA").Find("JunRelax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[int.Parse(shujuTemp[0])][0][0].Split("|"[0])[3]);
                        transform.Find("InfoPanelA").Find("GuanData").GetComponent<Text>().text = " ";
                    } else {
                        transform.Find("InfoPanelA").Find("Name").GetComponent<Text>().text = AllText.Text_City[int.Parse(shujuTemp[0])][Mainload.SetData[4]].Split("~"[0])[0];
                        transform.Find("InfoPanelA").Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[61][Mainload.SetData[4]];
                        transform.Find("InfoPanelA").Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[62][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[int.Parse(shujuTemp[0])][0][0].Split("|"[0])[1])));
                        transform.Find("InfoPanelA").Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[63][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[int.Parse(shujuTemp[0])][0][0].Split("|"[0])[2]);
                        // Row 0 keeps the JunRelax number in field 7, and its GuanData test below
                        // covers fields 1 to 4 instead of 0 to 2.
                        transform.Find("InfoPanelA").Find("JunRelax").GetComponent<Text>().text = AllText.Text_UIA[64][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[int.Parse(shujuTemp[0])][0][7])));

                        if (Mainload.CityData_now[int.Parse(shujuTemp[0])][0][1] == "-2|null" || Mainload.CityData_now[int.Parse(shujuTemp[0])][0][2] == "-2|null" || Mainload.CityData_now[int.Parse(shujuTemp[0])][0][3] == "-2|null" || Mainload.CityData_now[int.Parse(shujuTemp[0])][0][4] == "-2|null") {
                            transform.Find("InfoPanelA").Find("GuanData").GetComponent<Text>().text = AllText.Text_UIA[1781][Mainload.SetData[4]];
                        } else {
                            transform.Find("InfoPanelA").Find("GuanData").GetComponent<Text>().text = AllText.Text_UIA[1780][Mainload.SetData[4]];
                        }
                    }
                }
            }
        } else if (CityID_XianID_EnterB != "null") {
            if (!transform.Find("InfoPanelB").gameObject.activeSelf) {
                transform.Find("InfoPanelB").gameObject.SetActive(true);
            }

            if (transform.Find("InfoPanelA").gameObject.activeSelf) {
                transform.Find("InfoPanelA").gameObject.SetActive(false);
            }

            // Same position-as-marker rule as InfoPanelA: the name and side labels are filled only
            // in the frame the panel is moved.
            if(transform.Find("InfoPanelB").position != CityXianInfoPosi_Enter) {
                transform.Find("InfoPanelB").position = CityXianInfoPosi_Enter;

                string[] shujuTemp = CityID_XianID_EnterB.Split("|"[0]);

                if (shujuTemp[1] != "-1") {
                    transform.Find("InfoPanelB").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[65][Mainload.SetData[4]].Replace("@", AllText.Text_City[int.Parse(shujuTemp[0])][Mainload.SetData[4]].Split("~"[0])[1].Split("|"[0])[int.Parse(shujuTemp[1])]);

                } else {
                    transform.Find("InfoPanelB").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[65][Mainload.SetData[4]].Replace("@", AllText.Text_City[int.Parse(shujuTemp[0])][Mainload.SetData[4]].Split("~"[0])[0]);
                }

                // Field 2 equal to "0" sets the orientation: the field 6 side goes to JunNameA
                // (template 66) and the field 0 party to JunNameB (template 67). Any other value
                // swaps the two labels.
                if (Mainload.WarEvent_Now[WarEventIndex_Enter][2] == "0") {
                    // Field 6 is a '|' pair. Item 1 is used as a Text_PanJun index only when item
                    // 0 is "0"; otherwise this label keeps the text it already had.
                    if (Mainload.WarEvent_Now[WarEventIndex_Enter][6].Split("|"[0])[0] == "0") {
                        transform.Find("InfoPanelB").Find("JunNameA").GetComponent<Text>().text = AllText.Text_UIA[66][Mainload.SetData[4]].Replace("@", AllText.Text_PanJun[int.Parse(Mainload.WarEvent_Now[WarEventIndex_Enter][6].Split("|"[0])[1])][Mainload.SetData[4]]);
                    }
                    // Field 0 is matched against "-2", "-3" and a value whose part before '@' is
                    // "-4", each mapped to a fixed Text_UIA entry. Any other value is parsed as an
                    // int and named through FormulaData.GetShijiaName.
                    if (Mainload.WarEvent_Now[WarEventIndex_Enter][0] == "-2") {
                        transform.Find("InfoPanelB").Find("JunNameB").GetComponent<Text>().text = AllText.Text_UIA[67][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[68][Mainload.SetData[4]]);
                    } else if (Mainload.WarEvent_Now[WarEventIndex_Enter][0] == "-3") {
                        transform.Find("InfoPanelB").Find("JunNameB").GetComponent<Text>().text = AllText.Text_UIA[67][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[1635][Mainload.SetData[4]]);
                    } else if (Mainload.WarEvent_Now[WarEventIndex_Enter][0].Split("@"[0])[0] == "-4") {
                        transform.Find("InfoPanelB").Find("JunNameB").GetComponent<Text>().text = AllText.Text_UIA[67][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[1668][Mainload.SetData[4]]);
                    } else {
                        transform.Find("InfoPanelB").Find("JunNameB").GetComponent<Text>().text = AllText.Text_UIA[67][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(Mainload.WarEvent_Now[WarEventIndex_Enter][0]),false));
                    }
                } else {
                    if (Mainload.WarEvent_Now[WarEventIndex_Enter][6].Split("|"[0])[0] == "0") {
                        transform.Find("InfoPanelB").Find("JunNameB").GetComponent<Text>().text = AllText.Text_UIA[67][Mainload.SetData[4]].Replace("@", AllText.Text_PanJun[int.Parse(Mainload.WarEvent_Now[WarEventIndex_Enter][6].Split("|"[0])[1])][Mainload.SetData[4]]);
                    }
                    if (Mainload.WarEvent_Now[WarEventIndex_Enter][0] == "-2") {
                        transform.Find("InfoPanelB").Find("JunNameA").GetComponent<Text>().text = AllText.Text_UIA[66][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[68][Mainload.SetData[4]]);
                    } else if (Mainload.WarEvent_Now[WarEventIndex_Enter][0] == "-3") {
                        transform.Find("InfoPanelB").Find("JunNameA").GetComponent<Text>().text = AllText.Text_UIA[66][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[1635][Mainload.SetData[4]]);
                    } else if (Mainload.WarEvent_Now[WarEventIndex_Enter][0].Split("@"[0])[0] == "-4") {
                        transform.Find("InfoPanelB").Find("JunNameA").GetComponent<Text>().text = AllText.Text_UIA[66][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[1668][Mainload.SetData[4]]);
                    } else {
                        transform.Find("InfoPanelB").Find("JunNameA").GetComponent<Text>().text = AllText.Text_UIA[66][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(Mainload.WarEvent_Now[WarEventIndex_Enter][0]), false));
                    }
                }
            }
            // This check sits outside the position test, so WarTime follows field 10 every frame
            // while InfoPanelB is shown. The comparison limits the assignment to frames where the
            // built string differs.
            if (transform.Find("InfoPanelB").Find("WarTime").GetComponent<Text>().text != AllText.Text_UIA[69][Mainload.SetData[4]].Replace("@", Mainload.WarEvent_Now[WarEventIndex_Enter][10])) {
                transform.Find("InfoPanelB").Find("WarTime").GetComponent<Text>().text = AllText.Text_UIA[69][Mainload.SetData[4]].Replace("@", Mainload.WarEvent_Now[WarEventIndex_Enter][10]);
            }
        } else {
            // Neither key is set: both panels are hidden, which is also the state right after
            // OnEnable.
            if (transform.Find("InfoPanelA").gameObject.activeSelf) {
                transform.Find("InfoPanelA").gameObject.SetActive(false);
            }
            if (transform.Find("InfoPanelB").gameObject.activeSelf) {
                transform.Find("InfoPanelB").gameObject.SetActive(false);
            }
        }
    

    }
}
