/*
 * Fills and places a hover tooltip from Mainload.MemberData_Enter, a '|'-separated key whose first
 * field selects the data source. Text is rebuilt only when the key differs from the cached one.
 * PanelSize then resizes the background to the Shijia text and sets the vertical offset, which
 * each physics step adds to the mouse position.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemberInfoTipShow : MonoBehaviour {

    /// <summary>
    /// Cache of the last shown key. A "null" key skips the refresh, so the previous text stays.
    /// </summary>
    private string MemberID_last;
    /// <summary>
    /// Last position written, so the transform is moved only when the mouse or offset changes.
    /// </summary>
    private Vector3 BuildPosi_last;
    private string MemberName;
    private string ShijiaName;
    /// <summary>
    /// Vertical offset equal to the Shijia height. It is zero until PanelSize first runs.
    /// </summary>
    private Vector3 AddPosi;

    private void FixedUpdate() {
        //member
        if (Mainload.MemberData_Enter != "null" && MemberID_last != Mainload.MemberData_Enter) {
            // Field 0 selects the source; field 1 ("0"/"1") selects the first or the "qu" list;
            // field 2 is a row index hint; field 3 is the ID that must match column 0 of that row.
            string[] MemberData = Mainload.MemberData_Enter.Split('|');
            //now
            if (MemberData[0] == "-1") {
                if (MemberData[1] == "0") {
                    // Fast path: the hinted row is used if it is in range and its column 0 equals
                    // the ID. Otherwise a linear scan finds the first row with that ID, and
                    // MemberName stays "null" if none matches.
                    if (int.Parse(MemberData[2]) < Mainload.Member_now.Count && MemberData[3] == Mainload.Member_now[int.Parse(MemberData[2])][0]) {
                        // Member_now keeps the name in column 4; every other list here keeps it in
                        // column 2.
                        MemberName = Mainload.Member_now[int.Parse(MemberData[2])][4].Split('|')[0];
                    } else {
                        MemberName = "null";
                        for (int i = 0; i < Mainload.Member_now.Count; i++) {
                            if (MemberData[3] == Mainload.Member_now[i][0]) {
                                MemberName = Mainload.Member_now[i][4].Split('|')[0];
                                break;
                            }
                        }
                    }
                }else if (MemberData[1] == "1") {
                    if (int.Parse(MemberData[2]) < Mainload.Member_qu.Count && MemberData[3] == Mainload.Member_qu[int.Parse(MemberData[2])][0]) {
                        MemberName = Mainload.Member_qu[int.Parse(MemberData[2])][2].Split('|')[0];
                    } else {
                        MemberName = "null";
                        for (int i = 0; i < Mainload.Member_qu.Count; i++) {
                            if (MemberData[3] == Mainload.Member_qu[i][0]) {
                                MemberName = Mainload.Member_qu[i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
                ShijiaName = AllText.Text_UIA[931][Mainload.SetData[4]];
            }else if(MemberData[0] == "-2") {
                if (MemberData[1] == "0") {
                    if (int.Parse(MemberData[2]) < Mainload.Member_King.Count && MemberData[3] == Mainload.Member_King[int.Parse(MemberData[2])][0]) {
                        MemberName = Mainload.Member_King[int.Parse(MemberData[2])][2].Split('|')[0];
                    } else {
                        MemberName = "null";
                        for (int i = 0; i < Mainload.Member_King.Count; i++) {
                            if (MemberData[3] == Mainload.Member_King[i][0]) {
                                MemberName = Mainload.Member_King[i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                } else if (MemberData[1] == "1") {
                    if (int.Parse(MemberData[2]) < Mainload.Member_King_qu.Count && MemberData[3] == Mainload.Member_King_qu[int.Parse(MemberData[2])][0]) {
                        MemberName = Mainload.Member_King_qu[int.Parse(MemberData[2])][2].Split('|')[0];
                    } else {
                        MemberName = "null";
                        for (int i = 0; i < Mainload.Member_King_qu.Count; i++) {
                            if (MemberData[3] == Mainload.Member_King_qu[i][0]) {
                                MemberName = Mainload.Member_King_qu[i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
                ShijiaName = AllText.Text_UIA[932][Mainload.SetData[4]];
                //others
            }else if (MemberData[0] == "-100") {
                MemberName = MemberData[2];
                ShijiaName = AllText.Text_UIA[933][Mainload.SetData[4]];
            }else if(int.Parse(MemberData[0]) >= 0) {
                if (MemberData[1] == "0") {
                    if (int.Parse(MemberData[2]) < Mainload.Member_other[int.Parse(MemberData[0])].Count && MemberData[3] == Mainload.Member_other[int.Parse(MemberData[0])][int.Parse(MemberData[2])][0]) {
                        MemberName = Mainload.Member_other[int.Parse(MemberData[0])][int.Parse(MemberData[2])][2].Split('|')[0];
                    } else {
                        MemberName = "null";
                        for (int i = 0; i < Mainload.Member_other[int.Parse(MemberData[0])].Count; i++) {
                            if (MemberData[3] == Mainload.Member_other[int.Parse(MemberData[0])][i][0]) {
                                MemberName = Mainload.Member_other[int.Parse(MemberData[0])][i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                } else if (MemberData[1] == "1") {
                    if (int.Parse(MemberData[2]) < Mainload.Member_Other_qu[int.Parse(MemberData[0])].Count && MemberData[3] == Mainload.Member_Other_qu[int.Parse(MemberData[0])][int.Parse(MemberData[2])][0]) {
                        MemberName = Mainload.Member_Other_qu[int.Parse(MemberData[0])][int.Parse(MemberData[2])][2].Split('|')[0];
                    } else {
                        MemberName = "null";
                        for (int i = 0; i < Mainload.Member_Other_qu[int.Parse(MemberData[0])].Count; i++) {
                            if (MemberData[3] == Mainload.Member_Other_qu[int.Parse(MemberData[0])][i][0]) {
                                MemberName = Mainload.Member_Other_qu[int.Parse(MemberData[0])][i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
                ShijiaName = "<color=#387E3Aff>@</color>".Replace("@",FormulaData.GetShijiaName(int.Parse(MemberData[0]),false));
            }else if(MemberData[0] == "-200") {
                MemberName = AllText.Text_UIA[934][Mainload.SetData[4]];
                if (int.Parse(MemberData[1]) >= 0) {
                    if(int.Parse(MemberData[2]) > 0) {
                        ShijiaName = AllText.Text_UIA[935][Mainload.SetData[4]].Replace("@",AllText.Text_AllProp[int.Parse(MemberData[1])][Mainload.SetData[4]]).Replace("$",MemberData[2]);
                    }else {
                        ShijiaName = AllText.Text_UIA[936][Mainload.SetData[4]].Replace("@", AllText.Text_AllProp[int.Parse(MemberData[1])][Mainload.SetData[4]]).Replace("$", (-int.Parse(MemberData[2])).ToString());
                    }
                }else if(MemberData[1] == "-1") {
                    ShijiaName = AllText.Text_UIA[937][Mainload.SetData[4]];
                }
            }
            else if (MemberData[0] == "-300") {
                // Codes -300 to -600 differ only in the name text and share Shijia text 941.
                MemberName = AllText.Text_UIA[938][Mainload.SetData[4]];
                ShijiaName = AllText.Text_UIA[941][Mainload.SetData[4]];
            }
            else if (MemberData[0] == "-400") {
                MemberName = AllText.Text_UIA[939][Mainload.SetData[4]];
                ShijiaName = AllText.Text_UIA[941][Mainload.SetData[4]];
            }
            else if (MemberData[0] == "-500") {
                MemberName = AllText.Text_UIA[940][Mainload.SetData[4]];
                ShijiaName = AllText.Text_UIA[941][Mainload.SetData[4]];
            }
            else if (MemberData[0] == "-600") {
                MemberName = AllText.Text_UIA[1349][Mainload.SetData[4]];
                ShijiaName = AllText.Text_UIA[941][Mainload.SetData[4]];
            }
            // "null" means a list lookup found no matching ID, so fallback texts 1368/1369 are
            // shown instead.
            if (MemberName != "null") {
                transform.Find("Name").GetComponent<Text>().text = MemberName;
                transform.Find("Shijia").GetComponent<Text>().text = ShijiaName;
            }else {
                transform.Find("Name").GetComponent<Text>().text = AllText.Text_UIA[1368][Mainload.SetData[4]];
                transform.Find("Shijia").GetComponent<Text>().text = AllText.Text_UIA[1369][Mainload.SetData[4]];
            }
            // Cached only after the text is set, so the same key is not processed again on later
            // steps.
            MemberID_last = Mainload.MemberData_Enter;
            // Must follow the text update so the measured Shijia height reflects the new content.
            PanelSize();
        }

        //pos
        if (BuildPosi_last != Input.mousePosition+AddPosi) {
            transform.position = Input.mousePosition + AddPosi;
            BuildPosi_last = Input.mousePosition + AddPosi;
        }
    }

    private void PanelSize() {
        // Forces the layout to recompute now so Shijia's sizeDelta is current in the same step.
        // The panel height becomes Shijia height + 65 (for example, 40 gives 105), and the offset
        // y becomes 40.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Shijia").GetComponent<RectTransform>());
        transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = 
            new Vector2(transform.Find("Panel").GetComponent<RectTransform>().sizeDelta.x, transform.Find("Shijia").GetComponent<RectTransform>().sizeDelta.y + 65);
        AddPosi = new Vector3(0,transform.Find("Shijia").GetComponent<RectTransform>().sizeDelta.y,0);
    }
}
