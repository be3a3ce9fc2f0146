/*
 * Upgrades the current scene's buildings in one pass spread over frames. OnEnable reads the scene
 * index from SceneID and starts a coroutine that walks BuildInto_m, raising each qualifying
 * building's level while coins last, queueing each upgrade through FormulaData.BuildM_AddData and
 * charging its cost. The pass ends when a cost can't be paid or the last entry is reached, each
 * case adding a tip to Tip_Show, or when the fast key is pressed. Every exit schedules EndShow
 * half a second later, which reopens the sibling PanelA and hides this panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class UpBuildMPanel : MonoBehaviour
{
    int SceneIndex;

    // Use this for initialization
    void Start()
    {
        InitShow();
    }

    private void OnEnable()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        StartCoroutine("OnEnableData");
    }

    void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1397][Mainload.SetData[4]];
    }

    IEnumerator OnEnableData()
    {

        // Only buildings whose AllBuilddata type is 0, 2 to 8, 10 or 34 are upgraded, and only
        // when field 6 parses to zero or more. The type is field 5 of the definition named by
        // field 1.
        for (int i = 0; i < Mainload.BuildInto_m.Count; i++)
        {
            //可进行升级的建筑
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "0" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "34"
                || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "2" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "3" 
                || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "4" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "5"
                || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "6" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "7" 
                || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "8" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "10")
            {
                if (int.Parse(Mainload.BuildInto_m[i][6]) >= 0)
                {
                    // The level cap is 10 by default, 5 for type "6" and 20 for type "7". Counting
                    // starts from field 2, so a building at level 8 with cap 10 gets at most two
                    // upgrades.
                    int IntLoop = 10; //升级上限
                    if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "6")
                        IntLoop = 5;
                    else if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "7")
                        IntLoop = 20;

                    for (int x = int.Parse(Mainload.BuildInto_m[i][2]); x < IntLoop; x++)
                    {
                        //升级费用
                        int IntCost = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[i][1]), int.Parse(Mainload.BuildInto_m[i][2]));
                        //钱足够
                        if (FormulaData.GetCoinsNum() >= IntCost)
                        {
                            // The level is raised before the next iteration reads it back, so each
                            // iteration prices the following level.
                            Mainload.BuildInto_m[i][2] = (int.Parse(Mainload.BuildInto_m[i][2]) + 1).ToString();

                            //升级数据添加至队列
                            FormulaData.BuildM_AddData(SceneIndex, i, 2, true);

                            FormulaData.ChangeCoins(-IntCost);
                        }
                        else
                        {
                            // Pushing x past any cap ends the inner loop. Stopping the coroutine
                            // by name lets the current step run on to its next yield, after which
                            // no further buildings are visited.
                            x = 1000;
                            Mainload.Tip_Show.Add(new List<string>()
                            {
                                "1",
                                AllText.Text_TipShow[8][Mainload.SetData[4]]
                            });

                            StopCoroutine("OnEnableData");
                            Invoke("EndShow", 0.5f);
                        }
                    }
                    // A frame is yielded after every qualifying building, and otherwise only after
                    // every 50th index, such as i = 49 and 99.
                    yield return null;
                }
                else if ((i + 1) % 50 == 0)
                {
                    yield return null;
                }
            }
            else if ((i + 1) % 50 == 0)
            {
                yield return null;
            }

            if (i >= Mainload.BuildInto_m.Count - 1)
            {
                Mainload.Tip_Show.Add(new List<string>()
                {
                    "1",
                    AllText.Text_TipShow[84][Mainload.SetData[4]]
                });

                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
            }

            // GetKeyDown is true only during the frame the key goes down, so only iterations that
            // run in that frame see it.
            if (Input.GetKeyDown(Mainload.FastKey[0]))
            {
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
            }
        }
    }

    void EndShow()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
