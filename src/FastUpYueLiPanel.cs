/*
 * Runs when the panel is enabled and steps through Mainload.BuildInto_m as a coroutine spread
 * across frames. Each building entry whose AllBuilddata column 5 is "8" and whose field 6 is
 * non-negative gets field 4 set to "5". That value is also copied into the resident records of
 * Member_qu and Member_now that point at that building. After the last entry a tip is queued;
 * pressing the fast key stops the loop early with no tip. Half a second later the sibling PanelA
 * is shown and this panel hides itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FastUpYueLiPanel : MonoBehaviour {
    private void Start() {
        InitShow();
    }

    private void OnEnable() {
        // The coroutine is started by name so the string-based StopCoroutine calls inside it can
        // stop it.
        StartCoroutine("OnEnableData");
    }

    private void InitShow() {
        //标题
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1463][Mainload.SetData[4]];
    }

    IEnumerator OnEnableData() {
        for (int i = 0; i < Mainload.BuildInto_m.Count; i++) {
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "8" && int.Parse(Mainload.BuildInto_m[i][6]) >= 0) {
                List<int> quResidents = new List<int>();
                List<int> nowResidents = new List<int>();
                for (int j = 0; j < Mainload.Member_qu.Count; j++) {
                    // Member_qu holds the building id as the second '|' segment of field 4, while
                    // Member_now keeps it in field 3.
                    if (Mainload.BuildInto_m[i][0] == Mainload.Member_qu[j][4].Split('|')[1]) {
                        quResidents.Add(j);
                    }
                }
                for (int j = 0; j < Mainload.Member_now.Count; j++) {
                    if (Mainload.BuildInto_m[i][0] == Mainload.Member_now[j][3].Split('|')[1]) {
                        nowResidents.Add(j);
                    }
                }

                Mainload.BuildInto_m[i][4] = "5";
                for (int j = 0; j < nowResidents.Count; j++) {
                    // The first three segments are kept and everything after them is replaced by
                    // the building's new value, so "a|b|c|d" becomes "a|b|c|5".
                    Mainload.Member_now[nowResidents[j]][3] = Mainload.Member_now[nowResidents[j]][3].Split('|')[0] + "|" + Mainload.Member_now[nowResidents[j]][3].Split('|')[1] + "|" + Mainload.Member_now[nowResidents[j]][3].Split('|')[2] + "|" + Mainload.BuildInto_m[i][4];
                }
                for (int j = 0; j < quResidents.Count; j++) {
                    Mainload.Member_qu[quResidents[j]][4] = Mainload.Member_qu[quResidents[j]][4].Split('|')[0] + "|" + Mainload.Member_qu[quResidents[j]][4].Split('|')[1] + "|" + Mainload.Member_qu[quResidents[j]][4].Split('|')[2] + "|" + Mainload.BuildInto_m[i][4];
                }
                yield return null;
            } else if ((i + 1) % 50 == 0) {
                yield return null;
            }

            // Completion is detected inside the loop, so an empty BuildInto_m never reaches this
            // and EndShow is not invoked.
            if (i >= Mainload.BuildInto_m.Count - 1) {
                Mainload.Tip_Show.Add(new List<string> {
                    "1",
                    AllText.Text_TipShow[311][Mainload.SetData[4]]
                });
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
                yield break;
            }

            // GetKeyDown is only true in the frame of the press, and the check runs after each
            // entry.
            if (Input.GetKeyDown(Mainload.FastKey[0])) {
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
                yield break;
            }
        }
    }

    private void EndShow() {
        transform.parent.Find("PanelA").gameObject.SetActive(true);

        gameObject.SetActive(false);
    }
}
