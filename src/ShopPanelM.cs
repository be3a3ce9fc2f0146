/*
 * Runs a prop shop panel for the clicked building. On each enable it regenerates that shop's stock
 * list when its stored update time differs from the current one, snapshots the list, and slides
 * the panel in. AddPropBT and RemovePropBT move quantities between the shared stock list in
 * Mainload.Prop_shop_temp and the local Prop_Selected basket, editing the stock in place. Each of
 * them ends with propShow, which recomputes the total count and coin cost and rebuilds both icon
 * grids. BuyBT charges the cost and merges the basket into Mainload.Prop_have, leaving the edited
 * stock as it is, while CloseBT calls NoBuy to put the snapshot back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopPanelM : MonoBehaviour
{
    /// <summary>
    /// Parsed from the second '|' field of Mainload.SceneID; together with
    /// Mainload.BuildIndex_click it selects this shop's entries in the per-city tables.
    /// </summary>
    int CityID;
    /// <summary>
    /// Sum of the counts in Prop_Selected, recomputed by propShow and compared with
    /// Mainload.FamilyData[5], which caps how many items may be selected.
    /// </summary>
    int PropNum_selected;
    /// <summary>
    /// Total basket price set by propShow; BuyBT compares it with the coin balance and deducts it.
    /// </summary>
    int CostCoins;
    string PropCalssID;
    /// <summary>
    /// Copy of the stock list taken on enable; NoBuy rebuilds the shared list from it because
    /// AddPropBT and RemovePropBT edit that list in place.
    /// </summary>
    List<string> propShop_last;
    /// <summary>
    /// Each entry is [prop id, count, price factor], all held as strings; AddPropBT merges repeated
    /// ids, so an id appears at most once.
    /// </summary>
    List<List<string>> Prop_Selected;
    /// <summary>
    /// Units moved per click; 0 means not looked up yet, and the next AddPropBT or RemovePropBT
    /// call fills it from Mainload.SelectNumPer_Shop.
    /// </summary>
    int SelectNumPer;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(()=> {
            CloseBT();
        });
        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(() => {
            BuyBT();
        });
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(() => {
            SelectNumBT();
        });
        // The labels set here do not change, so they are set once rather than on every enable.
        initShow();

    }

    void OnEnable()
    {
        // Starts the panel at x = 500 so the tween below can slide it to x = 0 over 0.3 seconds
        // with an overshoot.
        transform.localPosition = new Vector3(500, -460, 0);

        // Must run before the show step, which reads CityID, PropCalssID and Prop_Selected.
        OnEnableData();
        OnEnableShow();

        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack);
    }

    void initShow()
    {
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[226][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        SelectNumPer = 0;
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        // Uses the clicked building's type id to find its building record, takes the first id from
        // the third '|' field of column 3, and reads that prop's class id from column 1 of
        // Mainload.AllPropdata.
        PropCalssID = Mainload.AllPropdata[int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][3].Split('|')[2].Split('@')[0].Split('~')[0])][1];
        // The stock is regenerated only when Mainload.Time_now[1] has changed; reopening with the
        // same value keeps the current, possibly partly bought, stock.
        if (Mainload.ShopData_updateTime[CityID][Mainload.BuildIndex_click] != Mainload.Time_now[1])
        {
            Mainload.ShopData_updateTime[CityID][Mainload.BuildIndex_click] = Mainload.Time_now[1];
            Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click] = FormulaData.GetShopProp(Mainload.BuildIndex_click, CityID);
        }

        propShop_last = new List<string>();//为了取消购买记录用的
        for (int i = 0; i < Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Count; i++)
        {
            // AddPropBT and RemovePropBT replace entries with new strings rather than altering
            // them, so copying the references gives a snapshot that stays valid.
            propShop_last.Add(Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i]);
        }

        // Recreated on every enable, so a basket never carries over from one opening to the next.
        Prop_Selected = new List<List<string>>();//选择要购买列表
    }

    void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        // Building type "52" uses tip texts without a class name; other types insert the prop
        // class name at '@'.
        if (Mainload.BuildInto_s[Mainload.BuildIndex_click][1] == "52")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[805][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[806][Mainload.SetData[4]].Replace("@", AllText.Text_AllPropClass[int.Parse(PropCalssID)][Mainload.SetData[4]]);
        }
        propShow();
        // Invoke defers the guide step by 0.2 seconds, so it runs after this enable has finished.
        Invoke(nameof(OutNeiGuide), 0.2f);
    }

    void propShow()
    {
        PropNum_selected = 0;
        for (int i = 0; i < Prop_Selected.Count; i++)
        {
            PropNum_selected += int.Parse(Prop_Selected[i][1]);
        }        
        if (Mainload.BuildInto_s[Mainload.BuildIndex_click][1] == "52")
        {
            // '$' is replaced with the selected count and '~' with the capacity from
            // FamilyData[5].
            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[807][Mainload.SetData[4]].Replace("$", PropNum_selected.ToString()).Replace("~", Mainload.FamilyData[5]);
        }
        else
        {
            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[808][Mainload.SetData[4]].Replace("@", AllText.Text_AllPropClass[int.Parse(PropCalssID)][Mainload.SetData[4]]).Replace("$", PropNum_selected.ToString()).Replace("~", Mainload.FamilyData[5]);
        }
        CostCoins = 0;
        for (int i = 0; i < Prop_Selected.Count; i++)
        {
            // Rounding is per unit, before the count multiplies it: a base price of 10 with factor
            // 1.25 gives 12.5, rounded up to 13, so 4 units cost 52 rather than 50.
            CostCoins += Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[int.Parse(Prop_Selected[i][0])][0]) * float.Parse(Prop_Selected[i][2])) * int.Parse(Prop_Selected[i][1]);
        }
        if (FormulaData.GetCoinsNum() >= CostCoins)
        {
            transform.Find("BuyBT").Find("Coins").Find("Num").GetComponent<Text>().text = CostCoins.ToString();
        }
        else
        {
            // An unaffordable total is still shown, wrapped in a red rich-text color tag.
            transform.Find("BuyBT").Find("Coins").Find("Num").GetComponent<Text>().text = "<color=#A82727ff>" + CostCoins.ToString() + "</color>";
        }
        // Destroy takes effect only at the end of the frame, so childCount does not shrink during
        // the loop and every child is reached by index.
        for (int i = 0; i < transform.Find("AllPropShop").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllPropShop").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllPropSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllPropSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Height allows five icons per row plus 50 px: 7 entries need ceil(7 / 5) = 2 rows, giving
        // 50 + 140 = 190.
        transform.Find("AllPropShop").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Count / 5.0f));
        for (int i = 0; i < Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Count; i++)
        {
            // Stock entries have the form "id|count|price factor"; the id is also the prefab name
            // under Resources/AllProp.
            GameObject PerPropT = Instantiate((GameObject)Resources.Load("AllProp/" + Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[0]));
            PerPropT.name = Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[0];
            // ShowId 7 marks icons in the shop grid, and 8 marks those in the basket grid.
            PerPropT.transform.GetComponent<PerProp>().ShowId = 7;
            PerPropT.transform.GetComponent<PerProp>().PriceInit = Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[2];
            PerPropT.transform.Find("Num").GetComponent<Text>().text = Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[1];
            PerPropT.transform.SetParent(transform.Find("AllPropShop").Find("Viewport").Find("Content"));
            PerPropT.transform.localScale = new Vector3(1, 1, 1);
            // Five columns 72 px apart and rows 70 px apart: index 6 lands in column 1, row 1, at
            // (117, -110).
            PerPropT.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5.0f), 0);
        }

        transform.Find("AllPropSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(Prop_Selected.Count / 5.0f));
        for (int i = 0; i < Prop_Selected.Count; i++)
        {
            GameObject PerPropT = Instantiate((GameObject)Resources.Load("AllProp/" + Prop_Selected[i][0]));
            PerPropT.name = Prop_Selected[i][0];
            PerPropT.transform.GetComponent<PerProp>().ShowId = 8;
            PerPropT.transform.GetComponent<PerProp>().PriceInit = Prop_Selected[i][2];
            PerPropT.transform.Find("Num").GetComponent<Text>().text = Prop_Selected[i][1];
            PerPropT.transform.SetParent(transform.Find("AllPropSelected").Find("Viewport").Find("Content"));
            PerPropT.transform.localScale = new Vector3(1, 1, 1);
            PerPropT.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5.0f), 0);
        }
    }

    /// <summary>
    /// Moves up to SelectNumPer units of propID from the stock into the basket, limited by the
    /// remaining capacity in FamilyData[5] and by the stock on hand, then redraws.
    /// </summary>
    public void AddPropBT(string propID)
    {
        // Hides the quantity picker that SelectNumBT shows.
        transform.parent.Find("PanelOP").gameObject.SetActive(false);
        // Building types missing from Mainload.SelectNumPer_Shop keep a step of 1.
        if (SelectNumPer == 0)
        {
            SelectNumPer = 1;
            for (int i = 0; i < Mainload.SelectNumPer_Shop.Count; i++)
            {
                if (Mainload.SelectNumPer_Shop[i][0] == int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1]))
                {
                    SelectNumPer = Mainload.SelectNumPer_Shop[i][1];
                    break;
                }
            }
        }

        if (PropNum_selected < int.Parse(Mainload.FamilyData[5]))
        {
            string priceT = null;
            int numT = SelectNumPer;
            // Clamps to the capacity: with a capacity of 10, 8 selected and a step of 5, numT
            // becomes 2.
            if (PropNum_selected + numT > int.Parse(Mainload.FamilyData[5]))
            {
                numT = int.Parse(Mainload.FamilyData[5]) - PropNum_selected;
            }

            //先从，商店列表中去掉
            for (int i = 0; i < Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Count; i++)
            {
                if (propID == Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[0])
                {
                    // The stock is first reduced by the full request; the branch below corrects
                    // any overshoot.
                    Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i] = Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[0] + "|" + (int.Parse(Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[1]) - numT) + "|" + Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[2];
                    priceT = Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[2];
                    // When stock falls to zero or below, the negative remainder is added back so
                    // numT equals what was actually available, and the entry is removed: stock 3
                    // with numT 5 leaves -2, so numT becomes 3.
                    if (int.Parse(Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[1]) > 0)
                    {
                        break;
                    }
                    else
                    {
                        numT += int.Parse(Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[1]);
                        Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].RemoveAt(i);
                        break;
                    }
                }
            }

            //添加要购买的
            if (numT > 0)
            {
                // Adds to an existing basket entry for the same id, or appends one that carries
                // the stock entry's price factor.
                bool isHave = false;
                for (int i = 0; i < Prop_Selected.Count; i++)
                {
                    if (propID == Prop_Selected[i][0])
                    {
                        isHave = true;
                        Prop_Selected[i][1] = (int.Parse(Prop_Selected[i][1]) + numT).ToString();
                        break;
                    }
                }
                if (!isHave)
                {
                    Prop_Selected.Add(new List<string>() { propID, numT.ToString(), priceT });
                }
            }
            propShow();
        }
        else
        {
            // The code pairs "1" with failure texts and "0" with the success text; this text is
            // shown when the capacity is already reached.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Reverse of AddPropBT: takes up to one step of propID out of the basket and returns it to the
    /// stock, with no capacity check because the basket only shrinks.
    /// </summary>
    public void RemovePropBT(string propID)
    {
        transform.parent.Find("PanelOP").gameObject.SetActive(false);
        if (SelectNumPer == 0)
        {
            SelectNumPer = 1;
            for (int i = 0; i < Mainload.SelectNumPer_Shop.Count; i++)
            {
                if (Mainload.SelectNumPer_Shop[i][0] == int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1]))
                {
                    SelectNumPer = Mainload.SelectNumPer_Shop[i][1];
                    break;
                }
            }
        }

        string priceT = null;
        int numT = SelectNumPer;

        //先从已选择列表中去掉
        for (int i = 0; i < Prop_Selected.Count; i++)
        {
            if (propID == Prop_Selected[i][0])
            {
                // Overshoot is corrected as in AddPropBT: a basket count of 2 with a step of 5
                // leaves -3, so numT becomes 2 and the entry is removed.
                Prop_Selected[i][1] = (int.Parse(Prop_Selected[i][1]) - numT).ToString();
                priceT = Prop_Selected[i][2];
                if (int.Parse(Prop_Selected[i][1]) > 0)
                {
                    break;
                }
                else
                {
                    numT += int.Parse(Prop_Selected[i][1]);
                    Prop_Selected.RemoveAt(i);
                    break;
                }
            }
        }

        //再添加到商店列表中
        bool isHave = false;
        for (int i = 0; i < Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Count; i++)
        {
            if (propID == Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[0])
            {
                isHave = true;
                Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i] = Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[0] + "|" + (int.Parse(Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[1]) + numT) + "|" + Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][i].Split('|')[2];
                break;
            }
        }
        // An id whose stock entry was removed when it ran out is appended at the end with the
        // basket's price factor, so its grid position can change.
        if (!isHave)
        {
            Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Add(propID + "|" + numT.ToString() + "|" + priceT);
        }
        propShow();
    }

    /// <summary>
    /// Charges CostCoins, lowers the capacity in FamilyData[5] by the bought count, and merges each
    /// basket entry into Mainload.Prop_have; NoBuy is not called, so the stock keeps the removals.
    /// </summary>
    void BuyBT()
    {
        if (FormulaData.GetCoinsNum() >= CostCoins)
        {
            FormulaData.ChangeCoins(-CostCoins);
            // With an empty basket, propShow has left CostCoins at 0, and this check shows a tip
            // instead of buying.
            if (Prop_Selected.Count > 0)
            {
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - PropNum_selected).ToString();
                for (int i = 0; i < Prop_Selected.Count; i++)
                {
                    bool isHave = false;
                    for (int j = 0; j < Mainload.Prop_have.Count; j++)
                    {
                        if (Mainload.Prop_have[j][0] == Prop_Selected[i][0])
                        {
                            isHave = true;
                            Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) + int.Parse(Prop_Selected[i][1])).ToString();
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        Mainload.Prop_have.Add(new List<string> { Prop_Selected[i][0], Prop_Selected[i][1] });
                    }

                    //任务更新统计
                    if (Prop_Selected[i][0] == "2")
                    {
                        // Bought units of prop id "2" also advance task counter 2.
                        FormulaData.TaskOrder_AddNum(2, int.Parse(Prop_Selected[i][1]));
                    }

                    // Runs on each pass of the loop; hiding the panel here does not stop the loop,
                    // and the edited stock stands.
                    Mainload.isShopPanelOpen = false;
                    gameObject.SetActive(false);
                }
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[236][Mainload.SetData[4]] });
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[1][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Zeroes the step so the next AddPropBT or RemovePropBT reads it again from
    /// Mainload.SelectNumPer_Shop, then shows the sibling PanelOP.
    /// </summary>
    void SelectNumBT()
    {
        SelectNumPer = 0;
        transform.parent.Find("PanelOP").gameObject.SetActive(true);
    }

    public void NoBuy()//关闭面板（未成功购买）
    {
        // Assigns a new list built from the snapshot, undoing every add and remove made since the
        // panel was enabled.
        Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click] = new List<string>();
        for (int i = 0; i < propShop_last.Count; i++)
        {
            Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Add(propShop_last[i]);
        }
    }

    /// <summary>
    /// Unlike BuyBT, closing restores the stock through NoBuy before hiding the panel.
    /// </summary>
    void CloseBT()
    {
        transform.parent.Find("PanelOP").gameObject.SetActive(false);
        NoBuy();
        Mainload.isShopPanelOpen = false;
        gameObject.SetActive(false);
    }

    void OutNeiGuide()
    {
        FormulaData.SetNeiGameGuide(2);
    }
}
