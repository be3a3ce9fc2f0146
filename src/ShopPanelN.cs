/*
 * Runs a horse shop panel for the clicked building. On each enable it regenerates the horse list
 * when its stored update time differs from the current one, reads the free horse slots from
 * Mainload.FamilyData[6], and slides the panel in. Selection works on indices into
 * Mainload.Horse_Shop_Temp that AddHorseBT and RemoveHorseBT move between HorseCanSelect and
 * HorseSelected, and each change is followed by updateHorseShow, which recomputes the cost and
 * rebuilds both icon grids. The shared horse list changes only in BuyBT, so closing needs no undo
 * step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopPanelN : MonoBehaviour
{
    /// <summary>
    /// Parsed from the second '|' field of Mainload.SceneID; together with BuildIndex_click it
    /// indexes the per-scene tables.
    /// </summary>
    int SceneIndex;
    /// <summary>
    /// Free horse slots, read once per enable and used as the cap on HorseSelected.Count.
    /// </summary>
    int ku_horseNum_Last;
    int CostCoins;
    /// <summary>
    /// Holds indices into this shop's horse list, not copies; together with HorseCanSelect it holds
    /// each index exactly once.
    /// </summary>
    List<int> HorseSelected;
    List<int> HorseCanSelect;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => {
            CloseBT();
        });
        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(() => {
            BuyBT();
        });
        initShow();
    }

    void OnEnable()
    {
        // Starts at x = 500 so the tween below slides the panel to x = 0 over 0.3 seconds.
        transform.localPosition = new Vector3(500, -460, 0);

        OnEnableData();
        OnEnableShow();

        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack);
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[809][Mainload.SetData[4]];
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[226][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // The list is regenerated only when Mainload.Time_now[1] has changed since the stored time
        // for this building.
        if(Mainload.ShopData_updateTime[SceneIndex][Mainload.BuildIndex_click] != Mainload.Time_now[1])
        {
            Mainload.ShopData_updateTime[SceneIndex][Mainload.BuildIndex_click] = Mainload.Time_now[1];
            Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click] = FormulaData.GetShopHorse(Mainload.BuildIndex_click);
        }

        ku_horseNum_Last = int.Parse(Mainload.FamilyData[6]);
        HorseSelected = new List<int>();//已选择的
        HorseCanSelect = new List<int>();
        for (int i = 0; i < Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].Count; i++)
        {
            HorseCanSelect.Add(i);
        }
    }

    void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        updateHorseShow();
    }

    void updateHorseShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[810][Mainload.SetData[4]].Replace("@", HorseSelected.Count.ToString()).Replace("$", ku_horseNum_Last.ToString());
        CostCoins = 0;
        for (int i = 0; i < HorseSelected.Count; i++)
        {
            // Each price comes from FormulaData.GetHorsePrice applied to that horse's field list.
            CostCoins += FormulaData.GetHorsePrice(Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][HorseSelected[i]]);
        }
        if (FormulaData.GetCoinsNum() >= CostCoins)
        {
            transform.Find("BuyBT").Find("Coins").Find("Num").GetComponent<Text>().text = CostCoins.ToString();
        }
        else
        {
            transform.Find("BuyBT").Find("Coins").Find("Num").GetComponent<Text>().text = "<color=#A82727ff>" + CostCoins.ToString() + "</color>";
        }

        // Destroy is deferred to the end of the frame, so childCount stays fixed and indexing
        // reaches every child.
        for (int i = 0; i < transform.Find("AllHorseShop").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllHorseShop").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllHorseSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllHorseSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Three icons per row: 4 horses need 2 rows, giving 60 + 240 = 300.
        transform.Find("AllHorseShop").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 120 * Mathf.CeilToInt(HorseCanSelect.Count / 3.0f));
        transform.Find("AllHorseSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 120 * Mathf.CeilToInt(HorseSelected.Count / 3.0f));
        for (int i = 0; i < HorseCanSelect.Count; i++)
        {
            // Field 0 of a horse entry names its icon prefab under Resources/AllHorse/Icon.
            GameObject PerHorseT = Instantiate((GameObject)Resources.Load("AllHorse/Icon/" + Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][HorseCanSelect[i]][0]));
            // The object name holds the horse's list index as text.
            PerHorseT.name = HorseCanSelect[i].ToString();
            // ShowID 2 marks shop-grid icons, and 3 marks selected-grid icons.
            PerHorseT.transform.GetComponent<PerHorseBT>().ShowID = 2;
            PerHorseT.transform.SetParent(transform.Find("AllHorseShop").Find("Viewport").Find("Content"));
            PerHorseT.transform.localScale = new Vector3(1, 1, 1);
            // Three columns 120 px apart and rows 110 px apart: index 4 lands in column 1, row 1,
            // at (190, -170).
            PerHorseT.transform.localPosition = new Vector3(70 + 120 * (i % 3), -60 - 110 * Mathf.FloorToInt(i / 3.0f), 0);
        }
        for (int i = 0; i < HorseSelected.Count; i++)
        {
            GameObject PerHorseT = Instantiate((GameObject)Resources.Load("AllHorse/Icon/" + Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][HorseSelected[i]][0]));
            PerHorseT.name = HorseSelected[i].ToString();
            PerHorseT.transform.GetComponent<PerHorseBT>().ShowID = 3;
            PerHorseT.transform.SetParent(transform.Find("AllHorseSelected").Find("Viewport").Find("Content"));
            PerHorseT.transform.localScale = new Vector3(1, 1, 1);
            PerHorseT.transform.localPosition = new Vector3(70 + 120 * (i % 3), -60 - 110 * Mathf.FloorToInt(i / 3.0f), 0);
        }
    }

    public void AddHorseBT(int horseIndex)
    {
        // The check uses the slot count read on enable rather than the live FamilyData[6]; with 2
        // free slots, a third horse is refused.
        if (HorseSelected.Count < ku_horseNum_Last)
        {
            for (int i = 0; i < HorseCanSelect.Count; i++)
            {
                if (horseIndex == HorseCanSelect[i])
                {
                    HorseSelected.Add(horseIndex);
                    HorseCanSelect.RemoveAt(i);
                    break;
                }
            }
            updateHorseShow();
            // Mainload.HorseData_Enter is set to the text "null" after each selection change, here
            // and in RemoveHorseBT.
            Mainload.HorseData_Enter = "null";
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[165][Mainload.SetData[4]] });
        }
    }

    public void RemoveHorseBT(int horseIndex)
    {
        for (int i = 0; i < HorseSelected.Count; i++)
        {
            if (horseIndex == HorseSelected[i])
            {
                // The index goes back to the end of HorseCanSelect, so its icon may take a
                // different grid slot than before.
                HorseCanSelect.Add(horseIndex);
                HorseSelected.RemoveAt(i);
                break;
            }
        }
        updateHorseShow();
        Mainload.HorseData_Enter = "null";
    }

    void BuyBT()
    {
        if (FormulaData.GetCoinsNum() >= CostCoins)
        {
            FormulaData.ChangeCoins(-CostCoins);
            // Each selected horse's fields are copied into a new list for Mainload.Horse_Have,
            // while the original list objects are kept in Hct for removal afterwards.
            List<List<string>> Hct = new List<List<string>>();
            for (int i = 0; i < HorseSelected.Count; i++)
            {
                List<string> TempArray = new List<string>();
                for (int j = 0; j < Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][HorseSelected[i]].Count; j++)
                {
                    TempArray.Add(Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][HorseSelected[i]][j]);
                }
                Hct.Add(Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][HorseSelected[i]]);
                Mainload.Horse_Have.Add(TempArray);
                // One slot is used for each horse bought.
                Mainload.FamilyData[6] = (int.Parse(Mainload.FamilyData[6]) - 1).ToString();
            }

            // Removal waits until after the loop because removing inside it would shift the
            // positions that later indices in HorseSelected point to; List.Remove compares these
            // lists by reference, so only the chosen entries go.
            for (int i = 0; i < Hct.Count; i++)
            {
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].Remove(Hct[i]);
            }
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[169][Mainload.SetData[4]] });
            Mainload.isShopPanelOpen = false;
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        // No restore is needed, since only a completed purchase changes the horse list.
        Mainload.isShopPanelOpen = false;
        gameObject.SetActive(false);
    }
}
