/*
 * Removes the clicked land's entries in BuildInto_z, waiting a frame per removal, then marks its
 * field 14 "null". OnEnableData then schedules ChangeScene, which flags a scene refresh and
 * schedules EndShow to close the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DelBuildPanel : MonoBehaviour
{
    private void Start()
    {
        InitShow();
    }

    private void OnEnable()
    {
        Mainload.isClearNongZBuild = true;
        StartCoroutine("OnEnableData");
    }

    private void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1399][Mainload.SetData[4]];
    }

    private IEnumerator OnEnableData()
    {
        int i = 0;
        // Nothing to remove: mark the land empty and schedule the refresh at once.
        if (Mainload.BuildInto_z.Count == 0)
        {
            Mainload.NongZ_now[Mainload.FengdiIndex_click][Mainload.DiXingIndex_click][14] = "null";
            Invoke("ChangeScene", 0.1f);
            yield break;
        }
        while (i < Mainload.BuildInto_z.Count)
        {
            // 逐个移除建筑数据
            FormulaData.RemoveBuildNew("Z", Mainload.FengdiIndex_click, Mainload.DiXingIndex_click, i);
            // This decrement and the increment at the end cancel out, so i is 0 for every removal
            // and (i + 1) % 10 is always 0.
            int num = i;
            i = num - 1;
            if ((i + 1) % 10 == 0)
            {
                yield return null;
            }

            // With i at -1, true only once BuildInto_z.Count reaches 0.
            if (i >= Mainload.BuildInto_z.Count - 1)
            {
                Mainload.NongZ_now[Mainload.FengdiIndex_click][Mainload.DiXingIndex_click][14] = "null";
                StopCoroutine("OnEnableData");
                Invoke("ChangeScene", 0.1f);
                yield break;
            }

            // Ends early without marking field 14 "null".
            if (Input.GetKeyDown(Mainload.FastKey[0]))
            {
                StopCoroutine("OnEnableData");
                Invoke("ChangeScene", 0.1f);
                yield break;
            }
            num = i;
            i = num + 1;
        }
    }

    private void ChangeScene()
    {
        Mainload.isUpdateScene = true;
        Invoke("EndShow", 0.2f);
    }

    private void EndShow()
    {
        Mainload.isFNongZPanelOpen = false;
        gameObject.SetActive(false);
    }
}
