/*
 * Raises the count of each type "10" entry in Mainload.BuildInto_m to its capacity while a cap on
 * column 2 of the current scene row in Mainload.Fudi_now allows it. OnEnable reads the scene index
 * and starts OnEnableData. That coroutine visits entries in order, moves each added amount from
 * column 3 into column 2 and yields a frame after each matching entry. Reaching the cap ends the
 * walk with tip 315, reaching the last entry with tip 314, and the fast key with no tip. EndShow
 * then reports the column 2 total across all scene rows and swaps to the sibling PanelA.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FastZhaoPuPanel : MonoBehaviour
{
    int SceneIndex;
    void Start()
    {
        InitShow();
    }
    void OnEnable()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        StartCoroutine("OnEnableData");
    }
    void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1464][Mainload.SetData[4]];
    }
    IEnumerator OnEnableData()
    {
        int i = 0;
        while (i < Mainload.BuildInto_m.Count)
        {
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "10" && int.Parse(Mainload.BuildInto_m[i][6]) >= 0)
            {
                // This is the amount still to add: the capacity from PuNum_PuFang for the entry's
                // type and field 2, minus its current count. Zero or negative means the entry is
                // already full.
                int num_LeftAdd = FormulaData.PuNum_PuFang(int.Parse(Mainload.BuildInto_m[i][1]), int.Parse(Mainload.BuildInto_m[i][2])) - int.Parse(Mainload.BuildInto_m[i][3]);
                // The cap is ceil(FamilyData[2] / 5) * 200; for example, 12 gives ceil(2.4) = 3,
                // so 600. It is checked before adding, so one entry's amount can carry column 2
                // past it.
                if (Mathf.CeilToInt(float.Parse(Mainload.FamilyData[2])/5.0f)*200f > int.Parse(Mainload.Fudi_now[SceneIndex][2]))
                {
                    if (num_LeftAdd > 0)
                    {
                        Mainload.Fudi_now[SceneIndex][2] = (int.Parse(Mainload.Fudi_now[SceneIndex][2]) + num_LeftAdd).ToString();
                        Mainload.Fudi_now[SceneIndex][3] = (int.Parse(Mainload.Fudi_now[SceneIndex][3]) - num_LeftAdd).ToString();
                        Mainload.BuildInto_m[i][3] = (int.Parse(Mainload.BuildInto_m[i][3]) + num_LeftAdd).ToString();

                        Mainload.PLNQCanShowNow += num_LeftAdd;
                        // PLNQCanShowNow rises with the added amount but is held at
                        // MemberQShowNum[0] at most.
                        if(Mainload.PLNQCanShowNow>= Mainload.MemberQShowNum[0])
                        {
                            Mainload.PLNQCanShowNow = Mainload.MemberQShowNum[0];
                        }

                        FormulaData.TaskOrder_AddNum(39, num_LeftAdd);
                    }



                    // This yields even when nothing was added, one frame per matching entry.
                    yield return null;
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[315][Mainload.SetData[4]] });
                    StopCoroutine("OnEnableData");
                    Invoke("EndShow", 0.5f);
                    yield break;
                }
               


            }
            else
            {
                if ((i + 1) % (50) == 0)
                {
                    yield return null;
                }
            }
            if (i >= Mainload.BuildInto_m.Count - 1)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[314][Mainload.SetData[4]] });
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
        int numMain = 0;
        // Sums column 2 over every scene row, not only the current one, for the update entry with
        // id 23.
        for (int i = 0; i < Mainload.Fudi_now.Count; i++)
        {
            numMain += int.Parse(Mainload.Fudi_now[i][2]);
        }
        Mainload.AchDataUpdate.Add(new List<int>() { 23, numMain });
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }


}
