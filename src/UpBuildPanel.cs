/*
 * On each enable, a coroutine walks every entry of Mainload.BuildInto_z and, for buildings whose
 * AllBuilddata code is "11" or "33", buys level-ups toward 5 while coins last. It then posts a tip
 * and, half a second later, shows the sibling PanelA and hides this panel. A FastKey press also
 * ends it early. Start sets the tip label once, in the language picked by Mainload.SetData[4].
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpBuildPanel : MonoBehaviour
{
    private void Start()
    {
        InitShow();
    }

    private void OnEnable()
    {
        StartCoroutine("OnEnableData");
    }

    private void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1397][Mainload.SetData[4]];
    }

    System.Collections.IEnumerator OnEnableData()
    {
        int i = 0;
        while (i < Mainload.BuildInto_z.Count)
        {
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[i][1])][5] == "11" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[i][1])][5] == "33")
            {
                int BuildLevel = int.Parse(Mainload.BuildInto_z[i][2]);

                // Levels are bought one at a time up to 5, and the cost is re-read each pass
                // because the stored level string rises after each purchase.
                for (int n = BuildLevel; n < 5; n++)
                {
                    int NeelCoins = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_z[i][1]), int.Parse(Mainload.BuildInto_z[i][2]));

                    if (FormulaData.GetCoinsNum() >= NeelCoins)
                    {
                        Mainload.BuildInto_z[i][2] = (int.Parse(Mainload.BuildInto_z[i][2]) + 1).ToString();
                        FormulaData.BuildZ_AddData(Mainload.FengdiIndex_click, Mainload.DiXingIndex_click, i, 2, true, false);
                        FormulaData.ChangeCoins(-NeelCoins);
                    }
                    else
                    {
                        // Setting n to 1000 leaves the level loop at once when coins run short.
                        n = 1000;
                        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                        StopCoroutine("OnEnableData");
                        Invoke("EndShow", 0.5f);
                    }
                }
                yield return null;
            }
            else if ((i + 1) % 50 == 0)
            {
                // Skipped entries yield only on every 50th index, such as i = 49 or 99, so long
                // lists spread over frames.
                yield return null;
            }
            // Reaching the last index posts the completion tip and schedules the panel switch.
            if (i >= Mainload.BuildInto_z.Count - 1)
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[84][Mainload.SetData[4]] });
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
            }

            if (Input.GetKeyDown(Mainload.FastKey[0]))
            {
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
            }
            i++;
        }
    }

    private void EndShow()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
