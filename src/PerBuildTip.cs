/*
 * Shows a ghost preview of the building being placed and keeps it in step with the shared
 * placement state in Mainload. Each frame it mirrors the show/hide flag, lets a hotkey cycle the
 * direction, and reacts to a new direction or grid cell. A new direction rebuilds the preview from
 * a Resources prefab. A new cell moves it and re-sorts its sprites. Both paths then clear
 * Mainload.isNoBuild after a short delay.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PerBuildTip : MonoBehaviour
{
    /// <summary>
    /// Starts false, so the first frame that sees isBuildTipShow true activates the preview child.
    /// </summary>
    bool isShowTip;
    int posiA;
    int posiB;
    string posiID_last;
    string DirID_last;
    void OnEnable()
    {
        OnEnableData();
    }
    void Update()
    {
        // The key is read in SwitchDir before UpdatePosi, so a direction change is rebuilt in the
        // same frame.
        updateShow();
        SwitchDir();
        UpdatePosi();
    }
    void OnEnableData()
    {
        // These sentinels differ from any real cell or direction (0 to 3), so the first UpdatePosi
        // both builds and places the preview.
        posiID_last = "null";
        DirID_last = "-1";
        // Buildings in BuildIDAutoShape start with a random direction from TrueRandom.GetRanom(4);
        // all others start at "0".
        if (Mainload.BuildIDAutoShape.Contains(Mainload.BuildID_Creatselect))
        {
            Mainload.BuildDirID_CreatSelect = TrueRandom.GetRanom(4).ToString();
        }
        else
        {
            Mainload.BuildDirID_CreatSelect = "0";
        }
    }
    void updateShow()
    {
        if (isShowTip != Mainload.isBuildTipShow)
        {
            isShowTip = Mainload.isBuildTipShow;
            if (this.transform.childCount > 0)
            {
                this.transform.GetChild(0).gameObject.SetActive(isShowTip);
            }
        }
    }
    void SwitchDir()
    {
        if (Input.GetKeyDown(Mainload.FastKey[2]))
        {
            // Cycles the direction 0→1→2→3→0.
            if (int.Parse(Mainload.BuildDirID_CreatSelect) < 3)
            {
                Mainload.BuildDirID_CreatSelect = (int.Parse(Mainload.BuildDirID_CreatSelect) + 1).ToString();
            }
            else
            {
                Mainload.BuildDirID_CreatSelect = "0";
            }
        }
    }

    void UpdatePosi()
    {
        if (DirID_last != Mainload.BuildDirID_CreatSelect)
        {
            DirID_last = Mainload.BuildDirID_CreatSelect;
            AddBuildTip();
            Invoke("CheckCanBuild", 0.05f);
        }
        if (posiID_last != Mainload.BuildPosiID_Now)
        {
            posiID_last = Mainload.BuildPosiID_Now;
            SetLayerOrder();
            Invoke("CheckCanBuild", 0.05f);
        }
    }
    void SetLayerOrder()
    {
        // BuildPosiID_Now has the form "a|b".
        posiA = int.Parse(Mainload.BuildPosiID_Now.Split('|')[0]);
        posiB = int.Parse(Mainload.BuildPosiID_Now.Split('|')[1]);
        this.transform.localPosition = FormulaData.GetBuildPosi(posiA, posiB);
        if (this.transform.childCount > 0)
        {
            // Each sprite under "Build" is named "x|y". Its order is 10·(posiA+posiB) plus the
            // floors of 10·x and 10·y. For example, cell 3|2 with sprite "0.5|1" gives 30+20+5+10
            // = 65, so later cells draw on top.
            for (int i = 0; i < this.transform.GetChild(0).Find("Build").childCount; i++)
            {
                string[] str = this.transform.GetChild(0).Find("Build").GetChild(i).gameObject.name.Split('|');
                this.transform.GetChild(0).Find("Build").GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = posiA * 10 + posiB * 10 + Mathf.FloorToInt(float.Parse(str[0]) * 10) + Mathf.FloorToInt(float.Parse(str[1]) * 10);
            }
        }
    }
    void AddBuildTip()
    {
        // Destroy only takes effect at the end of the frame, so the old child can still be
        // GetChild(0) now. The delayed SetLayerOrder call lets it sort the new prefab instead.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
        // The prefab path is built from the current set, building ID and direction.
        GameObject Build_O_B = Instantiate((GameObject)Resources.Load("AllBuild/" + Mainload.BuildTaoZhuangID_SelectNow + "/BuildTip/" + Mainload.BuildID_Creatselect + "/" + Mainload.BuildDirID_CreatSelect));
        Build_O_B.transform.SetParent(this.transform);
        Build_O_B.transform.localPosition = new Vector3(0, 0, 0);
        Build_O_B.transform.localScale = new Vector3(1, 1, 1);        
        Invoke("SetLayerOrder", 0.03f);
    }

    void CheckCanBuild()
    {
        Mainload.isNoBuild = false;
    }
}
