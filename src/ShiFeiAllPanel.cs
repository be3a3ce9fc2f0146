/*
 * Fertilizes every plot of the clicked farm at once. A coroutine walks the '|'-separated levels
 * from field 2 of the selected Mainload.NongZ_now entry, one plot per frame, raising each of the
 * first N levels (N from field 5) toward Mainload.FeiWoMax by spending items of type "1". When the
 * list ends or the shortcut key is pressed, ChangeScene writes the levels back and reports the
 * count. After timed delays the change is flagged and PanelA returns, with Mainload.isShiFeiMode
 * set throughout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShiFeiAllPanel : MonoBehaviour
{

    private int FengdiIndex;
    private int NongZIndex;
    private int ShiFeiNum = 0;
    private string[] FeiData;
    /// <summary>
    /// Set when a plot could not be raised because items ran short; it triggers a tip at the end.
    /// </summary>
    private bool isNoZuGou = false;

    // Start is called before the first frame update
    void Start()
    {
        InitShow();
    }

    void OnEnable()
    {
        ShiFeiNum = 0;
        isNoZuGou = false;

        FengdiIndex = Mainload.FengdiIndex_click;
        NongZIndex = Mainload.DiXingIndex_click;
        // Split yields a separate array of levels, which ChangeScene later joins back into the
        // same field.
        FeiData = Mainload.NongZ_now[FengdiIndex][NongZIndex][2].Split('|');


        Mainload.isShiFeiMode = true;
        StartCoroutine("OnEnableData");
    }

    private void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1724][Mainload.SetData[4]];
    }

    IEnumerator OnEnableData()
    {
        for(int a=0;a<FeiData.Length;a++)
        {
            // Only plots with an index below field 5 are processed; the rest still take one frame
            // each.
            if(a < int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5]))
            {
                while(int.Parse(FeiData[a]) < Mainload.FeiWoMax)
                {
                    bool isOver = false;
                    // Only the first inventory entry of type "1" is examined. If it covers the
                    // cost GetFeiLiaoNum(level), the cost is deducted and added to FamilyData[5],
                    // and the level rises by one; for example, 10 items at cost c leave 10 - c. An
                    // entry left at zero is removed. If the entry falls short, or none exists, the
                    // plot stops and shortage is flagged.
                    for(int b=0;b<Mainload.Prop_have.Count;b++)
                    {
                        if(Mainload.Prop_have[b][0] == "1")
                        {
                            if(int.Parse(Mainload.Prop_have[b][1]) >= FormulaData.GetFeiLiaoNum(int.Parse(FeiData[a])))
                            {
                                isOver = true;
                                Mainload.Prop_have[b][1] = (int.Parse(Mainload.Prop_have[b][1]) - FormulaData.GetFeiLiaoNum(int.Parse(FeiData[a]))).ToString();
                                if(int.Parse(Mainload.Prop_have[b][1]) <= 0)
                                {
                                    Mainload.Prop_have.RemoveAt(b);
                                }
                                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + FormulaData.GetFeiLiaoNum(int.Parse(FeiData[a]))).ToString();
                                FeiData[a] = (int.Parse(FeiData[a]) + 1).ToString();
                                ShiFeiNum += 1;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    if(isOver == false)
                    {
                        isNoZuGou = true;
                        break;
                    }
                }
            }

            yield return null;

            if(a >= FeiData.Length - 1)//最后一个
            {
                if(isNoZuGou == true)
                {
                    Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[135][Mainload.SetData[4]]});
                }
                StopCoroutine("OnEnableData");
                Invoke("ChangeScene",0.1f);
            }

            // The shortcut key ends the run early; levels raised so far are still written back.
            if(Input.GetKeyDown(Mainload.FastKey[0]))
            {
                StopCoroutine("OnEnableData");
                Invoke("ChangeScene",0.1f);
            }
        }
    }

    private void ChangeScene()
    {
        if(ShiFeiNum > 0)
        {
            FormulaData.TaskOrder_AddNum(60,ShiFeiNum);
        }
        // Rebuilds the field by joining the levels with '|'; for example, {"3","5"} becomes "3|5".
        for(int a=0;a<FeiData.Length;a++)
        {
            if(a == 0)
            {
                Mainload.NongZ_now[FengdiIndex][NongZIndex][2] = FeiData[a];
            }
            else
            {
                Mainload.NongZ_now[FengdiIndex][NongZIndex][2] = Mainload.NongZ_now[FengdiIndex][NongZIndex][2] + "|" + FeiData[a];
            }
        }

        Invoke("DiKuaiUpdateData",0.2f);
    }

    private void DiKuaiUpdateData()
    {
        Mainload.isChangeFeiWoNongZ = true;
        Invoke("EndShow",1f);
    }

    private void EndShow()
    {
        Mainload.isShiFeiMode = false;
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
