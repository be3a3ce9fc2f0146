/*
 * Moves props between the player's inventory, Mainload.Prop_have, and the stock of the clicked
 * shop building, which is kept in Mainload.Prop_shop_temp as "id|count|1" strings indexed by scene
 * and building. Each time the panel is enabled, OnEnableData works out the scene index, the prop
 * IDs this building accepts and the stock capacity, and may regenerate the stock. OnEnableShow
 * then rebuilds both item grids and their count labels. AddPropToShop and AddPropToKu each clamp
 * the requested quantity, update both lists, FamilyData[5], the building's field 9 and the city's
 * field 19 by price times quantity, redraw, and queue a tip. ShopNum_Last and SelectNumPer carry
 * state between these calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopPanelE : MonoBehaviour
{
    /// <summary>
    /// Parsed from the second '|' field of Mainload.SceneID; indexes the per-scene shop tables and
    /// CityData_now.
    /// </summary>
    int SceneIndex;
    /// <summary>
    /// Free stock slots, Maxnum minus the summed shop counts; recomputed by Shop_NumShow after
    /// every redraw and read by AddPropToShop to cap transfers.
    /// </summary>
    int ShopNum_Last;

    /// <summary>
    /// Text class index taken from AllPropdata for the first prop listed in the building's data;
    /// fills '@' in the default TipA and TipB labels.
    /// </summary>
    string PropCalssID;
    /// <summary>
    /// Prop IDs whose inventory entries appear in the lower grid; rebuilt on every enable.
    /// </summary>
    List<string> AllPropID_CanSell;

    // Start is called before the first frame update
    void Start()
    {
        // Listeners are added once in Start, and OnEnable runs before the first Start, so the
        // first data load and redraw happen before these buttons are wired.
        transform.Find("CloseBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            CloseBT();
        });

        transform.Find("SelectNumBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            SelectNumBT();
        });

        initShow();
    }

    void OnEnable()
    {
        // Data must be loaded first, because the show methods read SceneIndex, AllPropID_CanSell,
        // Maxnum and PropCalssID, which are set there.
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("SelectNumBT").Find("Text").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        // CityID and SceneIndex are parsed from the same field, so both hold the same value.
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        // Reads the building type from BuildInto_s[..][1] and takes that building's AllBuilddata
        // field 3. From its third '|' section it takes the first '@' entry and the part before '~'
        // as a prop ID, then stores column 1 of that prop's row.
        PropCalssID = Mainload.AllPropdata[int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][3].Split('|')[2].Split('@')[0].Split('~')[0])][1];

        // Building type "57" uses a fixed list of accepted IDs instead of the list in its building
        // data.
        if (Mainload.BuildInto_s[Mainload.BuildIndex_click][1] == "57")
        {
            AllPropID_CanSell = new List<string>() { "76", "77", "78", "79", "80", "81", "82", "83", "84", "85", "86", "87", "169", "170", "171", "172", "173", "174", "175", "176", "177", "178", "179", "180", "181", "182", "183", "184", "185", "186", "187", "188", "189", "190", "191", "192", "193", "194", "195", "196", "197", "198", "199", "200", "201", "202", "203", "204", "205", "206", "207", "208", "209", "210", "211", "212", "213", "214", "215", "216", "217", "218", "219", "220", "221", "222", "223", "224", "225", "226", "227", "228", "229", "230", "231", "232", "233", "234", "235", "236", "237", "238", "239", "240", "241", "242", "243", "244", "245", "246", "247", "248", "249", "250", "251", "252", "253", "254", "255", "256", "257", "258", "259", "260", "261", "262", "263", "264", "265", "266", "267", "268", "269", "270", "271", "272", "273", "274", "275", "276", "277", "278", "279", "280", "281" };
        }
        else
        {
            // Each '@' entry has the form "id~…", and only the ID before '~' is kept, so an entry
            // "76~5" contributes "76".
            string[] ShopPropStr = Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][3].Split('|')[2].Split('@');
            AllPropID_CanSell = new List<string>();
            for (int i = 0; i < ShopPropStr.Length; i++)
            {
                AllPropID_CanSell.Add(ShopPropStr[i].Split('~')[0]);
            }
        }

        // Stock is regenerated at most once per Time_now[1] value, and only while GetShopLiRun
        // plus the building's field 9 is positive. The time is stamped first, so reopening the
        // panel within the same time value does not regenerate again.
        if (Mainload.ShopData_updateTime[SceneIndex][Mainload.BuildIndex_click] != Mainload.Time_now[1]
            && FormulaData.GetShopLiRun(CityID, Mainload.BuildIndex_click) + int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) > 0)
        {
            Mainload.ShopData_updateTime[SceneIndex][Mainload.BuildIndex_click] = Mainload.Time_now[1];
            // Replaces the stored stock list with whatever GetShopProp returns.
            Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click] = FormulaData.GetShopProp(Mainload.BuildIndex_click, CityID);
        }

        // Capacity that Shop_NumShow compares the summed stock against.
        Maxnum = FormulaData.ShopNumCanHave(Mainload.BuildIndex_click);
    }

    void OnEnableShow()
    {
        Shop_PropShow();
        Ku_PropShow();
        Shop_NumShow();
        Ku_NumShow();
    }

    void Shop_NumShow()
    {
        // Sums the second '|' field of each stock entry. For "76|30|1" and "77|20|1" with Maxnum
        // 100, the sum is 50 and ShopNum_Last becomes 50.
        int SumNum = 0;
        for (int i = 0; i < Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click].Count; i++)
        {
            SumNum += int.Parse(Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[1]);
        }

        ShopNum_Last = Maxnum - SumNum;

        // The label template depends on building type. "$" becomes the summed count and "~"
        // becomes Maxnum, and the default template also fills "@" with the prop class name.
        if (Mainload.BuildInto_s[Mainload.BuildIndex_click][1] == "52")
            transform.Find("TipA").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[780][Mainload.SetData[4]].Replace("$", SumNum.ToString()).Replace("~", Maxnum.ToString());
        else if (Mainload.BuildInto_s[Mainload.BuildIndex_click][1] == "61")
            transform.Find("TipA").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[1796][Mainload.SetData[4]].Replace("$", SumNum.ToString()).Replace("~", Maxnum.ToString());
        else
            transform.Find("TipA").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[781][Mainload.SetData[4]].Replace("@", AllText.Text_AllPropClass[int.Parse(PropCalssID)][Mainload.SetData[4]]).Replace("$", SumNum.ToString()).Replace("~", Maxnum.ToString());
    }

    void Ku_NumShow()
    {
        // TipB shows FamilyData[5], the running total that AddPropToShop raises and AddPropToKu
        // lowers, using the same per-type template choice as TipA.
        if (Mainload.BuildInto_s[Mainload.BuildIndex_click][1] == "52")
            transform.Find("TipB").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[782][Mainload.SetData[4]].Replace("$", Mainload.FamilyData[5]);
        else if (Mainload.BuildInto_s[Mainload.BuildIndex_click][1] == "61")
            transform.Find("TipB").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[1797][Mainload.SetData[4]].Replace("$", Mainload.FamilyData[5]);
        else
            transform.Find("TipB").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[783][Mainload.SetData[4]].Replace("@", AllText.Text_AllPropClass[int.Parse(PropCalssID)][Mainload.SetData[4]]).Replace("$", Mainload.FamilyData[5]);
    }

    void Shop_PropShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays constant while this
        // loop walks every child.
        for (int i = 0; i < transform.Find("AllPropShop").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllPropShop").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Five items per row, 70 units per row plus 50 of padding; 7 stock entries give
        // ceil(1.4)=2 rows and a height of 190.
        transform.Find("AllPropShop").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click].Count / 5.0f));

        for (int i = 0; i < Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click].Count; i++)
        {
            // The prefab is loaded by prop ID from Resources/AllProp, so each stocked ID needs a
            // matching prefab there.
            GameObject NewObj = (GameObject)Instantiate(Resources.Load("AllProp/" + Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[0]));
            NewObj.name = Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[0];
            // ShowId 5 is set on stock tiles, and 1 on inventory tiles in Ku_PropShow.
            NewObj.transform.GetComponent<PerProp>().ShowId = 5;
            NewObj.transform.GetComponent<PerProp>().PriceInit = "1";
            NewObj.transform.Find("Num").GetComponent<UnityEngine.UI.Text>().text = Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[1];
            NewObj.transform.SetParent(transform.Find("AllPropShop").Find("Viewport").Find("Content"));
            NewObj.transform.localScale = new Vector3(1, 1, 1);
            // Grid position: index 6 lands in column 1, row 1, at x=45+72=117 and y=-40-70=-110.
            NewObj.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5.0f), 0);
        }
    }

    void Ku_PropShow()
    {
        // Only inventory entries whose ID is in AllPropID_CanSell are shown, copied as [id, count]
        // pairs.
        List<List<string>> AllP = new List<List<string>>();
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (AllPropID_CanSell.Contains(Mainload.Prop_have[i][0]))
            {
                AllP.Add(new List<string>() { Mainload.Prop_have[i][0], Mainload.Prop_have[i][1] });
            }
        }

        for (int i = 0; i < transform.Find("AllPropKu").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllPropKu").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Same five-column layout and height formula as the stock grid.
        transform.Find("AllPropKu").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(AllP.Count / 5.0f));
        for (int i = 0; i < AllP.Count; i++)
        {
            GameObject NewObj = (GameObject)Instantiate(Resources.Load("AllProp/" + AllP[i][0]));
            NewObj.name = AllP[i][0];
            NewObj.transform.GetComponent<PerProp>().ShowId = 1;
            NewObj.transform.GetComponent<PerProp>().PriceInit = "1";
            NewObj.transform.Find("Num").GetComponent<UnityEngine.UI.Text>().text = AllP[i][1];
            NewObj.transform.SetParent(transform.Find("AllPropKu").Find("Viewport").Find("Content"));
            NewObj.transform.localScale = new Vector3(1, 1, 1);
            NewObj.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5.0f), 0);
        }
    }

    /// <summary>
    /// Moves up to SelectNumPer of propID from inventory into stock, capped by the free slots;
    /// PanelPQ is hidden first.
    /// </summary>
    public void AddPropToShop(string propID)
    {
        transform.parent.Find("PanelPQ").gameObject.SetActive(false);
        // Zero means no quantity is set, either initially or after SelectNumBT. It then falls back
        // to the SelectNumPer_Shop entry matching this building type, or to 1, and keeps that
        // value for later calls.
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

        // With no free slots nothing moves, and tip 158 is queued instead.
        if (ShopNum_Last > 0)
        {
            bool WasInShop = false;

            int AddNum_Ku_2_Shop = SelectNumPer;
            // Example: SelectNumPer 10 with ShopNum_Last 4 moves 4.
            if (AddNum_Ku_2_Shop > ShopNum_Last)
                AddNum_Ku_2_Shop = ShopNum_Last;

            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (propID == Mainload.Prop_have[i][0])
                {
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - AddNum_Ku_2_Shop).ToString();
                    // If the holding drops to zero or below, the negative remainder is added back
                    // so only what was held moves. Holding 3 and requesting 5 gives -2, and 5 +
                    // (-2) = 3; the emptied entry is then removed.
                    if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                    {
                        AddNum_Ku_2_Shop = AddNum_Ku_2_Shop + int.Parse(Mainload.Prop_have[i][1]);
                        Mainload.Prop_have.RemoveAt(i);
                    }

                    break;
                }
            }

            // FamilyData[5] grows by the count actually moved.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AddNum_Ku_2_Shop).ToString();

            for (int i = 0; i < Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click].Count; i++)
            {
                if (Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[0] == propID)
                {
                    WasInShop = true;

                    // An existing stock entry is merged by adding to its count, and its third
                    // field is rewritten as "1".
                    Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i] = Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[0] + "|" + (int.Parse(Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[1]) + AddNum_Ku_2_Shop).ToString() + "|1";

                    break;
                }
            }

            if (!WasInShop)
            {
                Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click].Add(propID + "|" + AddNum_Ku_2_Shop.ToString() + "|1");
            }

            // The redraw also recomputes ShopNum_Last through Shop_NumShow, which the next call
            // relies on.
            Shop_PropShow();
            Ku_PropShow();
            Shop_NumShow();
            Ku_NumShow();

            // Building field 9 and city field 19 both rise by AllPropdata column 0 times the moved
            // count, so 3 at 20 adds 60; the tip shows the same product.
            Mainload.BuildInto_s[Mainload.BuildIndex_click][9] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) + int.Parse(Mainload.AllPropdata[int.Parse(propID)][0]) * AddNum_Ku_2_Shop).ToString();
            Mainload.CityData_now[SceneIndex][0][19] = (int.Parse(Mainload.CityData_now[SceneIndex][0][19]) + int.Parse(Mainload.AllPropdata[int.Parse(propID)][0]) * AddNum_Ku_2_Shop).ToString();

            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[157][Mainload.SetData[4]].Replace("@", (int.Parse(Mainload.AllPropdata[int.Parse(propID)][0]) * AddNum_Ku_2_Shop).ToString()) });
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[158][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Reverse transfer from stock to inventory. It needs FamilyData[5] above zero and a positive
    /// budget, which is building field 9 plus twelve times GetShopLiRun.
    /// </summary>
    public void AddPropToKu(string propID)
    {
        transform.parent.Find("PanelPQ").gameObject.SetActive(false);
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

        if (int.Parse(Mainload.FamilyData[5]) > 0)
        {
            if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) + FormulaData.GetShopLiRun(SceneIndex, Mainload.BuildIndex_click) * 12 > 0)
            {
                bool WasInKu = false;

                int AddNum_Shop_2_Ku = SelectNumPer;
                // The quantity is capped first by FamilyData[5].
                if (AddNum_Shop_2_Ku > int.Parse(Mainload.FamilyData[5]))
                    AddNum_Shop_2_Ku = int.Parse(Mainload.FamilyData[5]);
                // Next it is capped by the budget: with a budget of 250 and a unit value of 100, a
                // request of 5 (500) drops to floor(250/100)=2.
                if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) + FormulaData.GetShopLiRun(SceneIndex, Mainload.BuildIndex_click) * 12 < int.Parse(Mainload.AllPropdata[int.Parse(propID)][0]) * AddNum_Shop_2_Ku)
                    AddNum_Shop_2_Ku = Mathf.FloorToInt((float.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) + FormulaData.GetShopLiRun(SceneIndex, Mainload.BuildIndex_click) * 12) / float.Parse(Mainload.AllPropdata[int.Parse(propID)][0]));
                // A budget below one unit's value leaves zero, which queues tip 245.
                if (AddNum_Shop_2_Ku > 0)
                {
                    for (int i = 0; i < Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click].Count; i++)
                    {
                        if (Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[0] == propID)
                        {
                            Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i] = Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[0] + "|" + (int.Parse(Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[1]) - AddNum_Shop_2_Ku).ToString() + "|1";
                            // Same clamp as in AddPropToShop: a stock count at zero or below is
                            // added back to the moved count, and the entry is removed.
                            if (int.Parse(Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[1]) <= 0)
                            {
                                AddNum_Shop_2_Ku = AddNum_Shop_2_Ku + int.Parse(Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click][i].Split('|')[1]);
                                Mainload.Prop_shop_temp[SceneIndex][Mainload.BuildIndex_click].RemoveAt(i);
                            }

                            break;
                        }
                    }

                    for (int i = 0; i < Mainload.Prop_have.Count; i++)
                    {
                        if (propID == Mainload.Prop_have[i][0])
                        {
                            Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + AddNum_Shop_2_Ku).ToString();
                            WasInKu = true;
                            break;
                        }
                    }

                    // A prop not yet held gets a new [id, count] entry.
                    if (!WasInKu)
                    {
                        Mainload.Prop_have.Add(new List<string>() { propID, AddNum_Shop_2_Ku.ToString() });
                    }

                    // FamilyData[5], building field 9 and city field 19 fall by the same amounts
                    // that AddPropToShop adds to them.
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - AddNum_Shop_2_Ku).ToString();

                    Shop_PropShow();
                    Ku_PropShow();
                    Shop_NumShow();
                    Ku_NumShow();

                    Mainload.BuildInto_s[Mainload.BuildIndex_click][9] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) - int.Parse(Mainload.AllPropdata[int.Parse(propID)][0]) * AddNum_Shop_2_Ku).ToString();
                    Mainload.CityData_now[SceneIndex][0][19] = (int.Parse(Mainload.CityData_now[SceneIndex][0][19]) - int.Parse(Mainload.AllPropdata[int.Parse(propID)][0]) * AddNum_Shop_2_Ku).ToString();

                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[159][Mainload.SetData[4]].Replace("@", (int.Parse(Mainload.AllPropdata[int.Parse(propID)][0]) * AddNum_Shop_2_Ku).ToString()) });
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[245][Mainload.SetData[4]] });
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[245][Mainload.SetData[4]] });
            }
        }
        else
        {
            // FamilyData[5] at zero or below blocks any transfer back and queues tip 21.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Per-click transfer quantity; 0 means unset and triggers the table lookup in both transfer
    /// methods.
    /// </summary>
    int SelectNumPer;
    void SelectNumBT()
    {
        // Resetting to 0 and opening PanelPQ starts a new quantity choice; both transfer methods
        // hide PanelPQ again.
        SelectNumPer = 0;
        transform.parent.Find("PanelPQ").gameObject.SetActive(true);
    }

    /// <summary>
    /// Stock capacity from FormulaData.ShopNumCanHave, set on each enable.
    /// </summary>
    int Maxnum;


    void CloseBT()
    {
        // PanelPQ is a sibling, so it is hidden explicitly before this panel deactivates.
        transform.parent.Find("PanelPQ").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Holds the same value as SceneIndex; passed to FormulaData when the stock is checked and
    /// regenerated.
    /// </summary>
    int CityID;


}
