/*
 * Removes from Mainload.BuildInto_m each entry whose building type matches a fixed set of codes,
 * spreading the removals over frames, then flags a scene update and hides the panel. OnEnable
 * starts the coroutine, and ChangeScene followed 0.2 seconds later by EndShow finishes the job.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DelBuildMPanel : MonoBehaviour {
     private int SceneIndex;
    void Start () {
		InitShow();
	}
	
    private void OnEnable()
    {
        // The second '|'-separated field of Mainload.SceneID is the scene index passed to each
        // removal.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        StartCoroutine("OnEnableData");
    }
    void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1453][Mainload.SetData[4]];
    }
    IEnumerator OnEnableData()
    {
        if (Mainload.BuildInto_m.Count == 0)
        {
            Invoke("ChangeScene", 0.1f);
        }
        for (int i = 0; i < Mainload.BuildInto_m.Count; i++)
        {
            // Field 5 of the building row named by entry field 1 decides removal, and i steps back
            // so the entry shifted into slot i is tested next.
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "9" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "21"
                || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "22" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "23" 
                || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "24" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "29"
                || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "35" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] == "38")
            {

                FormulaData.RemoveBuildNew("M", SceneIndex, i, 0, false, false);
                i--;
                // After the step back, i + 1 is the index just emptied, so a frame is yielded at
                // multiples of ten, zero included.
                if ((i + 1) % 10 == 0)
                {
                    yield return null;
                }
            }
            // Example: removing the only entry leaves i = -1 and Count = 0, so -1 >= -1 ends the
            // pass.
            if (i >= Mainload.BuildInto_m.Count-1)
            {
                StopCoroutine("OnEnableData");
                Invoke("ChangeScene",0.1f);
                yield break;
            }
            // The fast key ends the pass early and leaves the unchecked entries in place.
            if (Input.GetKeyDown(Mainload.FastKey[0]))
            {
                StopCoroutine("OnEnableData");
                Invoke("ChangeScene", 0.1f);
                yield break;
            }
        }
    }
    void ChangeScene()
    {
        Mainload.isUpdateScene = true;
        Invoke("EndShow", 0.2f);
    }
    void EndShow()
    {
        Mainload.IsManageFudiPanelOpen=false;
        this.gameObject.SetActive(false);
    }
}
