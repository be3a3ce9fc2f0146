/*
 * Fills matching entries of Mainload.BuildInto_m up to a target count drawn from a shared free
 * pool, spread over frames. Each time the object is enabled, OnEnable reads the scene index and
 * starts the OnEnableData coroutine. That coroutine walks the list in order and updates both the
 * entry's count and the scene row in Mainload.Fudi_now. The walk ends on reaching the last entry,
 * on running out of pool, or on the key in Mainload.FastKey[0]. Each exit schedules EndShow half a
 * second later, which shows the sibling PanelA and hides this panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FastAnPaiPuPanel : MonoBehaviour
{
    int SceneIndex;
    // Start is called before the first frame update
    void Start()
    {
        InitShow();
    }
    private void OnEnable()
    {
        // The part after the first '|' of SceneID is the row index into Fudi_now; it is reread on
        // every enable, while the label text is set only once in Start.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        StartCoroutine("OnEnableData");
    }
    void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1465][Mainload.SetData[4]];
    }
    IEnumerator OnEnableData()
    {
        int i = 0;
        while (i < Mainload.BuildInto_m.Count)
        {
            // Only entries whose building type field is "8" and whose field 6 is not negative are
            // filled.
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "8" && int.Parse(Mainload.BuildInto_m[i][6]) >= 0)
            {
                int PuNum = FormulaData.PuNumForZhuZhai(i);
                // The free pool is column 2 minus column 4 of the scene row.
                int PuNum_Left = int.Parse(Mainload.Fudi_now[SceneIndex][2]) - int.Parse(Mainload.Fudi_now[SceneIndex][4]);
                if (PuNum_Left > 0 && int.Parse(Mainload.BuildInto_m[i][3]) < PuNum)
                {
                    int placedNum = 0;
                    // Example: target 6, current 2, pool 3. The need of 4 exceeds 3, so tip 312 is
                    // queued and 3 are placed, leaving the pool at 0.
                    if (PuNum_Left >= PuNum - int.Parse(Mainload.BuildInto_m[i][3]))
                    {
                        placedNum = PuNum - int.Parse(Mainload.BuildInto_m[i][3]);
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[312][Mainload.SetData[4]] });
                        placedNum = PuNum_Left;
                    }
                    // Both counters rise by placedNum so the next entry sees the smaller free count.
                    Mainload.BuildInto_m[i][3] = (int.Parse(Mainload.BuildInto_m[i][3]) + placedNum).ToString();
                    Mainload.Fudi_now[SceneIndex][4] = (int.Parse(Mainload.Fudi_now[SceneIndex][4]) + placedNum).ToString();
                    FormulaData.TaskOrder_AddNum(40, placedNum);
                    yield return null;
                }
                else if (PuNum_Left <= 0)
                {
                    // With the pool empty, any further matching entry, even one already full, ends
                    // the walk with tip 312.
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[312][Mainload.SetData[4]] });
                    StopCoroutine("OnEnableData");
                    Invoke("EndShow", 0.5f);
                    yield break;
                }
                 else
                {
                    yield return null;
                }
            }
            else
            {
                // Non-matching entries yield only on every 50th index, so long runs of them still
                // let frames through.
                if ((i + 1) % (50) == 0)
                {
                    yield return null;
                }
            }
            // This is checked after the entry is handled, so the last entry is processed before
            // the finishing tip 313.
            if (i >= Mainload.BuildInto_m.Count - 1)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[313][Mainload.SetData[4]] });
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
                yield break;
            }
            // The key ends the walk without queuing any tip.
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
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
