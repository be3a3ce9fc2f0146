/*
 * Runs a two-second fast-repair pass on each enable: it sets the shared Mainload state to 1, then
 * EndFixed resets it to 0, queues a tip and switches back to sibling PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FixBuildPanel : MonoBehaviour
{
    void Start()
    {
        initShow();
    }
    void OnEnable()
    {
        OnEnbaleData();
    }

    void initShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1802][Mainload.SetData[4]];
    }

    void OnEnbaleData()
    {
        // Cleared first, so a no-coins result from an earlier pass can't select the failure tip.
        Mainload.isNoCoinsForFastFixBuild = false;
        Mainload.FixBuildState_Fast = 1;
        Invoke("EndFixed", 2f);
    }

    void EndFixed()
    {
        Mainload.FixBuildState_Fast = 0;
        if (Mainload.isNoCoinsForFastFixBuild) {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[11][Mainload.SetData[4]] });
        }
        else {
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[399][Mainload.SetData[4]] });
        }
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }


}
