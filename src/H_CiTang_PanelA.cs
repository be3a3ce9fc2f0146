/*
 * Main view of the building chosen by Mainload.BuildIndex_click: title, level, upgrade cost and
 * the members placed in it as a three-column grid, plus upgrading. A member counts as placed when
 * Member_Ci[i][1] equals BuildInto_m[BuildIndex_click][0]. H_CiTang_PanelB calls ActPaiweiShow
 * after each change so counts and grid stay in step.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class H_CiTang_PanelA : MonoBehaviour
{
    /// <summary>
    /// Second '|' field of Mainload.SceneID, read on each enable and passed to BuildM_AddData when
    /// upgrading.
    /// </summary>
    private int SceneIndex;
    private int PaiWeiNum_Fang;

    void Start()
    {
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(UpBT);
        transform.Find("AddBT").GetComponent<Button>().onClick.AddListener(AddBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initSize();
        initShow();
    }

    void OnEnable()
    {
        // Starts 500 units to the right, then DOTween moves it to x 0 over 0.3 seconds with an
        // OutBack ease that overshoots slightly before settling.
        transform.localPosition = new Vector3(500f, -460f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0f, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("AddBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[131][Mainload.SetData[4]];
    }

    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("UpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(180f, 30f);
        }
        else
        {
            transform.Find("UpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(210f, 30f);
        }
    }

    void OnEnableData()
    {
        // Needs SceneID to have at least two '|' fields with an integer second one, or int.Parse
        // throws.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    void OnEnableShow()
    {
        // Text_AllBuild is indexed by the building's type in field 1, and only the part before the
        // first '|' is shown.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        PaiWeiShow();
        UpdateUpShow();
    }

    void UpdateUpShow()
    {
        // Field 2 of the building row is its level as a string; at or above BuildLvMax the upgrade
        // button is replaced by TipB.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) >= Mainload.BuildLvMax)
        {
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("TipB").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("TipB").gameObject.SetActive(false);
        }
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);
        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));
        PaiWeiNumShow();
    }

    public void ActPaiweiShow()
    {
        PaiWeiShow();
        PaiWeiNumShow();
    }

    void PaiWeiNumShow()
    {
        // "@" becomes the placed count and "$" the capacity from PaiNumForCiTang.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[132][Mainload.SetData[4]].Replace("@", PaiWeiNum_Fang.ToString()).Replace("$", FormulaData.PaiNumForCiTang(Mainload.BuildIndex_click).ToString());
    }

    void PaiWeiShow()
    {
        PaiWeiNum_Fang = 0;
        for (int i = 0; i < Mainload.Member_Ci.Count; i++)
        {
            if (Mainload.Member_Ci[i][1] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
            {
                PaiWeiNum_Fang++;
            }
        }
        for (int i = 0; i < transform.Find("AllPaiwei").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllPaiwei").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Rows are rounded up: 4 placed members give 90 + 170 * 2 = 430.
        transform.Find("AllPaiwei").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 90 + 170 * Mathf.CeilToInt(PaiWeiNum_Fang / 3f));
        int TheNum = 0;
        for (int i = 0; i < Mainload.Member_Ci.Count; i++)
        {
            if (Mainload.Member_Ci[i][1] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
            {
                string Url = "-1";
                // Field 5 of the '~'-separated member record is split on '@'; only when its first
                // part is "1" or "5" does its second part name the prefab, otherwise
                // "AllPaiWei/-1" is loaded.
                if (Mainload.Member_Ci[i][0].Split('~')[5].Split('@')[0] == "1" || Mainload.Member_Ci[i][0].Split('~')[5].Split('@')[0] == "5")
                {
                    Url = Mainload.Member_Ci[i][0].Split('~')[5].Split('@')[1];
                }

                GameObject go = UnityEngine.Object.Instantiate((GameObject)Resources.Load("AllPaiWei/" + Url));
                // The name holds the member's index in Mainload.Member_Ci, not its grid position.
                go.name = i.ToString();
                go.transform.GetComponent<PerPaiWeiBT>().ShowID = 0;

                go.transform.SetParent(transform.Find("AllPaiwei").Find("Viewport").Find("Content"));
                go.transform.localScale = new Vector3(1f, 1f, 1f);
                // Three columns 120 apart, rows 170 apart; the fourth member (TheNum 3) lands at x
                // 70, y -260.
                go.transform.localPosition = new Vector3(70 + 120 * (TheNum % 3), -90 - 170 * Mathf.FloorToInt(TheNum / 3), 0f);
                TheNum++;
            }
        }
    }

    void UpBT()
    {
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) < Mainload.BuildLvMax)
        {
            int NumChange = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]));
            // Coins are deducted only when the balance covers the cost; the level is then raised
            // by one and stored back as a string before BuildM_AddData and the redraw.
            if (FormulaData.GetCoinsNum() >= NumChange)
            {
                FormulaData.ChangeCoins(-NumChange);
                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildM_AddData(SceneIndex, Mainload.BuildIndex_click, 2, true, false);
                UpdateUpShow();
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[84][Mainload.SetData[4]] });
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[85][Mainload.SetData[4]] });
        }
    }

    void AddBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    void CloseBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        // PanelB is hidden and the open flag cleared, but this panel itself stays active.
        Mainload.isH_CiTang_PanelOpen = false;
    }
}
