/*
 * An upgrade panel for an animal building on a farm inside a fief. The farm is found by fields 1
 * and 2 of Mainload.SceneID, and the building by Mainload.BuildIndex_click. Each enable slides the
 * panel in from the right and shows the building's name, icon, level and output per product. It
 * also shows the cost of one upgrade and of going straight to LvMax. Both upgrade buttons spend
 * coins, raise the level field, call BuildZ_AddData once per level gained and then redraw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_AnimalRoom_PanelA : MonoBehaviour
{
    /// <summary>
    /// The highest level. Both upgrade paths stop here, and at this level the buttons give way to
    /// the TipB message.
    /// </summary>
    int LvMax = 5;
    int FengdiIndex;
    int NongZIndex;
    string douhao;
    /// <summary>
    /// The total cost from the current level up to LvMax. UpDataShow recomputes it and TopUpBT
    /// reuses it.
    /// </summary>
    int Cost_UpMax;
    void Awake()
    {
        // Runs in Awake so the button sizes and the separator are set before the first OnEnable
        // draws anything.
        initSize();
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            CloseBT();
        });
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            UpBT();
        });
        transform.Find("TopUpBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            TopUpBT();
        });
        initShow();
    }

    private void OnEnable()
    {
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("UpBT/Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("TopUpBT/Text").GetComponent<Text>().text = AllText.Text_UIA[1382][Mainload.SetData[4]];

    }

    void initSize()
    {
        if(Mainload.SetData[4]==0)
        {
            transform.Find("UpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(190, 30);
            transform.Find("TopUpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(190, 30);
            douhao = "，";
        }
        else
        {
            transform.Find("UpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(210, 30);
            transform.Find("TopUpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(210, 30);
            douhao = ", ";
        }
    }

    void OnEnableData()
    {
        // SceneID is split on '|'; field 1 is the fief index and field 2 is the farm index. For
        // example, "3|2|0" gives 2 and 0.
        FengdiIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        NongZIndex = int.Parse(Mainload.SceneID.Split('|')[2]);
    }

    void OnEnableShow()
    {
        TitleIconShow();
        UpDataShow();
    }

    void TitleIconShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        // Old icons are removed before the new one is added. Destroy takes effect at the end of
        // the frame, so childCount does not shrink during the loop.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        // The prefab path is built from fields 10 and 1 of the clicked building's record. Field 1
        // is also the index used for the name and cost lookups.
        GameObject Icon = Instantiate((GameObject)Resources.Load("AllBuild/" + Mainload.BuildInto_z[Mainload.BuildIndex_click][10] + "/Icon/" + Mainload.BuildInto_z[Mainload.BuildIndex_click][1]));
        Icon.transform.SetParent(transform.Find("IconShow"));
        Icon.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        Icon.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    void UpDataShow()
    {
        Cost_UpMax = 0;
        // Sums the one-step costs for each level from the current one to LvMax - 1. At level 3
        // that is cost(3) + cost(4). At LvMax the loop is empty and the sum is 0.
        for (int i = int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]); i < LvMax; i++)
        {
            Cost_UpMax += FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1]), i);
        }
        transform.Find("TopUpBT/Coins/Num").GetComponent<Text>().text = Cost_UpMax.ToString();
        if (int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]) >= LvMax)
        {
            transform.Find("TopUpBT").gameObject.SetActive(false);
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("TipB").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("TopUpBT").gameObject.SetActive(true);
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("TipB").gameObject.SetActive(false);
        }
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_z[Mainload.BuildIndex_click][2]);
        // Field 3 of the building's data row is split on '|', and its third part is split on '@'.
        // Each entry is "prop~base", and only props below 10000 are listed. Each listed prop's
        // output is computed from its base, field 3 of the farm record and the building level.
        string[] data = Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1])][3].Split('|')[2].Split('@');
        string textA = null;
        for (int i = 0; i < data.Length; i++)
        {
            if (int.Parse(data[i].Split('~')[0]) < 10000)
            {
                string textB = AllText.Text_UIA[175][Mainload.SetData[4]].Replace("@", AllText.Text_AllProp[int.Parse(data[i].Split('~')[0])][Mainload.SetData[4]]).Replace("$", FormulaData.NongZAniamalOut(int.Parse(data[i].Split('~')[1]), int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][3]), int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2])).ToString());
                // Entries after the first are joined with douhao, which is a full-width comma in
                // Chinese and ", " otherwise.
                if (i == 0)
                {
                    textA = textB;
                }
                else
                {
                    textA = textA + douhao + textB;
                }
            }
        }
        transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[174][Mainload.SetData[4]].Replace("@", textA);
        transform.Find("UpBT/Coins/Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2])));
    }

    void UpBT()
    {
        if (int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]) < LvMax)
        {
            int NeedCoins = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]));
            // Coins are checked and deducted before the level is raised, so a failed check changes
            // nothing.
            if (FormulaData.GetCoinsNum() >= NeedCoins)
            {
                FormulaData.ChangeCoins(-NeedCoins);
                Mainload.BuildInto_z[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildZ_AddData(FengdiIndex, NongZIndex, Mainload.BuildIndex_click, 2, true, false);
                UpDataShow();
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

    void TopUpBT()
    {
        if (FormulaData.GetCoinsNum() >= Cost_UpMax)
        {
            // Each step raises field 2 by one and calls BuildZ_AddData, so going from level 3 to 5
            // runs two steps. Coins are taken once, afterwards, using the Cost_UpMax shown.
            for (int i = int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]); i < LvMax; i++)
            {
                Mainload.BuildInto_z[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildZ_AddData(FengdiIndex, NongZIndex, Mainload.BuildIndex_click, 2, true, false);
            }
            FormulaData.ChangeCoins(-Cost_UpMax);
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[84][Mainload.SetData[4]] });
            UpDataShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        // Only clears the shared open flag; this script does not deactivate its own GameObject.
        Mainload.isH_AniamlRoom_PanelOpen = false;
    }
}
