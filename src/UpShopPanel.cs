/*
 * Runs the same frame-spread upgrade pass as the building panel, but over BuildInto_s for the city
 * index taken from SceneID. Levels go up to the shared Mainload.BuildLvMax, and each one is queued
 * through FormulaData.BuildS_AddData. EndShow here also adds one to task counter 8 before
 * reopening PanelA.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class UpShopPanel : MonoBehaviour
{
    int CityID;

    // Use this for initialization
    void Start()
    {
        InitShow();
    }

    private void OnEnable()
    {
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);

        StartCoroutine("OnEnableData");
    }

    void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1397][Mainload.SetData[4]];
    }

    IEnumerator OnEnableData()
    {

        // Only entries whose field 6 is exactly "-1" are upgraded, with a frame yielded after each
        // one; other entries yield only on every 50th index.
        for (int i = 0; i < Mainload.BuildInto_s.Count; i++)
        {
            //开建筑的情况下
            if (Mainload.BuildInto_s[i][6] == "-1")
            {
                // Field 2 holds the current level and is raised in place, so each iteration prices
                // the next level. With a level of 3 and a BuildLvMax of 5, at most two upgrades
                // happen.
                for (int x = int.Parse(Mainload.BuildInto_s[i][2]); x < Mainload.BuildLvMax; x++)
                {
                    //升级费用
                    int IntCost = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_s[i][1]), int.Parse(Mainload.BuildInto_s[i][2]));

                    //钱足够
                    if (FormulaData.GetCoinsNum() >= IntCost)
                    {
                        Mainload.BuildInto_s[i][2] = (int.Parse(Mainload.BuildInto_s[i][2]) + 1).ToString();

                        //升级数据添加至队列
                        FormulaData.BuildS_AddData(CityID, i, 2, 1, false);

                        //钱扣除数
                        FormulaData.ChangeCoins(-IntCost);
                    }
                    else
                    {
                        // Setting x to 1000 leaves the inner loop, and the coroutine then ends at
                        // its next yield.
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
                yield return null;
            }
            else if ((i + 1) % 50 == 0)
            {
                yield return null;
            }

            // Reaching the last index queues tip 84 and finishes the pass, whether or not anything
            // was upgraded.
            if (i >= Mainload.BuildInto_s.Count - 1)
            {
                Mainload.Tip_Show.Add(new List<string>()
                {
                    "1",
                    AllText.Text_TipShow[84][Mainload.SetData[4]]
                });

                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
            }

            if (Input.GetKeyDown(Mainload.FastKey[0]))
            {
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
            }
        }
    }

    void EndShow()
    {
        FormulaData.TaskOrder_AddNum(8, 1);              //添加到任务计数中

        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
