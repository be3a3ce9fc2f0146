/*
 * Tries to bring each entry of Mainload.BuildInto_s whose field 6 is "-1" up to its maximum count,
 * with one random roll per entry. OnEnable resets the running total and the failure flag and
 * starts OnEnableData. EndShow is scheduled half a second after the walk ends. It refreshes the
 * city through FormulaData.CityShopLiRunUpdate, reports the total gained and swaps to the sibling
 * PanelA.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FastZhaoRenPanel : MonoBehaviour
{
    int RenNum_Get;
    int CityID;
    bool isHaveFailed;
    void Start()
    {
        InitShow();
    }
    void OnEnable()
    {
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        // These are reset on each enable so a later run does not inherit the previous total or
        // failure.
        isHaveFailed = false;
        RenNum_Get = 0;
        StartCoroutine("OnEnableData");
    }
    void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[827][Mainload.SetData[4]];
    }
    IEnumerator OnEnableData()
    {
        int i = 0;
        while (i < Mainload.BuildInto_s.Count)
        {
            if (Mainload.BuildInto_s[i][6] == "-1")
            {
                if (int.Parse(Mainload.BuildInto_s[i][3]) < FormulaData.GetShopManNumMax(int.Parse(Mainload.BuildInto_s[i][1]),int.Parse(Mainload.BuildInto_s[i][2])))
                {
                    // The roll threshold is field 8 divided by twice the number after '|' in the
                    // building data's field 3; for example, 60 and 3 give 10.
                    if (TrueRandom.GetRanom(100) < float.Parse(Mainload.BuildInto_s[i][8])/(2f*int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[i][1])][3].Split('|')[1])))
                    {
                        // On success the entry jumps straight to its maximum, and only the
                        // difference is added to the total.
                        RenNum_Get += FormulaData.GetShopManNumMax(int.Parse(Mainload.BuildInto_s[i][1]), int.Parse(Mainload.BuildInto_s[i][2])) - int.Parse(Mainload.BuildInto_s[i][3]);
                        Mainload.BuildInto_s[i][3] = FormulaData.GetShopManNumMax(int.Parse(Mainload.BuildInto_s[i][1]),int.Parse(Mainload.BuildInto_s[i][2])).ToString();
                    }
                    else
                    {
                        isHaveFailed = true;
                    }
                    
                }
                // This yields once per entry with field 6 equal to "-1", whether or not it was
                // already full.
                yield return null;
            }
            else
            {
                if ((i + 1) % (50) == 0)
                {
                    yield return null;
                }
            }
            if (i>= Mainload.BuildInto_s.Count-1)
            {
                // Tip 397 is used if any roll failed during this run; otherwise tip 398 is used.
                if(!isHaveFailed)
                Mainload.Tip_Show.Add(new List<string>() { "0",AllText.Text_TipShow[398][Mainload.SetData[4]] });
                else
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[397][Mainload.SetData[4]] });
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
                yield break;
            }
            if (Input.GetKeyDown(Mainload.FastKey[0]))
            {
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
                yield break;
            }
            i++;
        }
    }
    void EndShow()
    {
        FormulaData.CityShopLiRunUpdate(CityID);
        // The total is reported even when the fast key cut the walk short.
        FormulaData.TaskOrder_AddNum(9, RenNum_Get);
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
