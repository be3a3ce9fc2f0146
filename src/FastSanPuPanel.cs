/*
 * Clears the counts held by matching entries of Mainload.BuildInto_m and takes them back out of
 * the current scene row of Mainload.Fudi_now. OnEnable reads the scene index and starts
 * OnEnableData, which visits every entry in order. Type "8" entries lower column 4. Type "10"
 * entries move their count from column 2 to column 3 and lower Mainload.PLNQCanShowNow. The walk
 * ends at the last entry with tip 366, or early on the fast key, and EndShow then swaps to the
 * sibling PanelA.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FastSanPuPanel : MonoBehaviour
{
    int SceneIndex;
    // Start is called before the first frame update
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
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1673][Mainload.SetData[4]];
    }
    IEnumerator OnEnableData()
    {
        int i = 0;
        while (i < Mainload.BuildInto_m.Count)
        {
            // Matching entries never yield, so consecutive ones are all handled within a single
            // frame.
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "8" && int.Parse(Mainload.BuildInto_m[i][6]) >= 0)
            {
                Mainload.Fudi_now[SceneIndex][4] = (int.Parse(Mainload.Fudi_now[SceneIndex][4]) - int.Parse(Mainload.BuildInto_m[i][3])).ToString();
                // Clamped at zero after the subtraction; for example, column 4 at 3 minus an entry
                // count of 5 gives -2, which is stored as 0.
                if (int.Parse(Mainload.Fudi_now[SceneIndex][4]) < 0)
                {
                    Mainload.Fudi_now[SceneIndex][4] = "0";
                }
                Mainload.BuildInto_m[i][3] = "0";
            }
            else if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "10" && int.Parse(Mainload.BuildInto_m[i][6]) >= 0)
            {
                Mainload.Fudi_now[SceneIndex][2] = (int.Parse(Mainload.Fudi_now[SceneIndex][2]) - int.Parse(Mainload.BuildInto_m[i][3])).ToString();

                // Column 3 gains the full entry count before column 2 is clamped. Example: column
                // 2 at 10, column 3 at 5 and an entry of 4 give 6 and 9.
                Mainload.Fudi_now[SceneIndex][3] = (int.Parse(Mainload.Fudi_now[SceneIndex][3]) + int.Parse(Mainload.BuildInto_m[i][3])).ToString();
                if (int.Parse(Mainload.Fudi_now[SceneIndex][2]) < 0)
                {
                    Mainload.Fudi_now[SceneIndex][2] = "0";
                }
                Mainload.PLNQCanShowNow -= int.Parse(Mainload.BuildInto_m[i][3]);
                if (Mainload.PLNQCanShowNow < 0)
                {
                    Mainload.PLNQCanShowNow = 0;
                }
                // The entry is zeroed last so its count is still there for all three adjustments
                // above.
                Mainload.BuildInto_m[i][3] = "0";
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
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[366][Mainload.SetData[4]] });
                StopCoroutine("OnEnableData");
                Invoke("EndShow", 0.5f);
                yield break;
            }

            // The fast key ends the walk without tip 366.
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
