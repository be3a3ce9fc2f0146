/*
 * Runs a two-tab shop window for the building the player clicked. Tab A (ShowID 0) lists the
 * player's own props that this shop accepts and sells them. Tab B (ShowID 1) lists the shop's
 * stock for this city and building and buys from it. Each tab switch calls UpdateData to rebuild
 * PropCanSelect and empty PropSelected, then updatePropShow to recompute the total and rebuild
 * both icon grids. AddPropBT and RemovePropBT move quantities between the two lists in steps of
 * SelectNumPer, which the sibling PanelOP picker stores per building in
 * Mainload.SelectNumPer_Shop, and SureBT applies the deal to coins, Mainload.Prop_have,
 * FamilyData[5] and the shop stock.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopPanelO : MonoBehaviour
{
    /// <summary>
    /// Total count across PropSelected, recomputed by updatePropShow; in buy mode AddPropBT checks
    /// it against FamilyData[5].
    /// </summary>
    private int PropNum_selected;
    private int CityID;
    private int ShowID;
    /// <summary>
    /// Quantity moved per add or remove click; 0 means it must be reloaded from
    /// Mainload.SelectNumPer_Shop on the next click.
    /// </summary>
    private int SelectNumPer;
    /// <summary>
    /// Total price of PropSelected at priceInit: coins received when selling, coins spent when
    /// buying.
    /// </summary>
    private int CoinsGet;
    /// <summary>
    /// Multiplier applied to every prop's base price in the current tab.
    /// </summary>
    private float priceInit;
    /// <summary>
    /// Buy multiplier kept across openings; it is rerolled only when the shop stock refreshes or
    /// while it is still 0.
    /// </summary>
    private float priceBuy;
    /// <summary>
    /// Prop IDs this shop accepts when selling, read once in Awake.
    /// </summary>
    private List<string> AllPropIDCanDang;
    /// <summary>
    /// Entries of both lists are [propID, count] pairs held as strings.
    /// </summary>
    private List<List<string>> PropCanSelect;
    private List<List<string>> PropSelected;
    /// <summary>
    /// Awake runs before the first OnEnable, so the accepted-ID list exists before OnEnable's ShowA
    /// needs it.
    /// </summary>
    private void Awake()
    {
        AwakeData();
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(() => { SelectNumBT(); });
        transform.Find("ShowA").GetComponent<Button>().onClick.AddListener(ShowA);
        transform.Find("ShowB").GetComponent<Button>().onClick.AddListener(ShowB);


        //初始化显示
        initShow();
    }
    private void OnEnable()
    {
        //改变位置
        transform.localPosition = new Vector3(500, -460, 0);
        //数据
        OnEnableData();
        //显示
        OnEnableShow();
        // The panel starts off to the side and slides to x 0 in 0.3 s with an overshoot each time
        // it opens.
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack);
    }
    private void AwakeData()
    {
        // Takes the third '|' field of column 3 of building-data row 61, splits it into '@'
        // entries and keeps the part of each before '~' as a prop ID.
        string[] strs1 = Mainload.AllBuilddata[61][3].Split('|')[2].Split('@');
        AllPropIDCanDang = new List<string>();
        for (int x = 0; x < strs1.Length; x++)
        {
            AllPropIDCanDang.Add(strs1[x].Split('~')[0]);
        }
    }
    //初始化显示
    private void initShow()
    {
        // Label texts are picked by the language index Mainload.SetData[4], as everywhere in this
        // panel.
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
        transform.Find("ShowA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1791][Mainload.SetData[4]];
        transform.Find("ShowB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1792][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // City ID is the second '|' field of the scene ID; it must be set before OnEnableShow,
        // because buy mode indexes the shop tables by it.
        CityID= int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    /// <summary>
    /// 显示
    /// </summary>
    private void OnEnableShow()
    {
        //最外层的数据是建筑数据里面的数据|最后的数据就是名字
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        // Each opening starts on the sell tab, which rebuilds the lists and discards any earlier
        // selection.
        ShowA();
    }
    private void UpdateData()
    {
        if (ShowID == 0)
        {
            // A new sell multiplier is rolled each time tab A is shown: if GetRanom returns 5,
            // priceInit is 0.55.
            priceInit = (60 - TrueRandom.GetRanom(20)) / 100f;
            PropCanSelect = new List<List<string>>();
            PropSelected = new List<List<string>>();

            // Only props the player holds whose ID is in the accepted list are offered, with their
            // full held count.
            for (int m = 0; m < Mainload.Prop_have.Count; m++)
            {
                if (AllPropIDCanDang.Contains(Mainload.Prop_have[m][0]))
                {
                    PropCanSelect.Add((new string[] { Mainload.Prop_have[m][0], Mainload.Prop_have[m][1] }).ToList());
                }
            }
        }
        else if (ShowID == 1)
        {
            PropCanSelect = new List<List<string>>();
            PropSelected = new List<List<string>>();
            // Stock and buy price are regenerated only when this shop's stored update time differs
            // from Time_now[1]; otherwise the earlier stock, minus what SureBT already bought from
            // it, is shown again.
            if (Mainload.ShopData_updateTime[CityID][Mainload.BuildIndex_click] != Mainload.Time_now[1])
            {
                priceBuy = (50 + TrueRandom.GetRanom(30)) / 100f;
                Mainload.ShopData_updateTime[CityID][Mainload.BuildIndex_click] = Mainload.Time_now[1];
                Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click] = FormulaData.GetShopProp(Mainload.BuildIndex_click,CityID);
            }
            else if (priceBuy == 0)
            {
                // When the stock is current but this panel has not rolled a buy price yet, one is
                // rolled here.
                priceBuy = (50 + TrueRandom.GetRanom(30)) / 100f;
            }
            // Buying uses the same priceInit field as selling, so updatePropShow prices both tabs
            // the same way.
            priceInit = priceBuy;
            PropCanSelect = new List<List<string>>();
            for (int m = 0; m < Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Count; m++)
            {
                // Stock entries are "id|count|..." strings; only the ID and count are copied.
                PropCanSelect.Add((new string[] { Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][m].Split('|')[0], Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][m].Split('|')[1] }).ToList());
            }
        }
    }
    /// <summary>
    /// 更新数据
    /// </summary>
    private void updatePropShow()
    {
        //添加的所有数据的数量
        PropNum_selected = 0;
        //计算出他卖的总价是多少
        CoinsGet = 0;
        // Rounding up is per item, before multiplying by count: base price 10, priceInit 0.55,
        // count 3 gives ceil(5.5) = 6 each, 18 in total.
        for (int m = 0; m < PropSelected.Count; m++)
        {
            PropNum_selected += int.Parse(PropSelected[m][1]);
            //Mainload.AllPropdata[int.Parse(PropSelected[m][0])][0]是在全局数据库里取到道具的价格
            CoinsGet += Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[int.Parse(PropSelected[m][0])][0]) * priceInit) * int.Parse(PropSelected[m][1]);
        }
        if (ShowID == 0)
        {
            //                                                                               |    名字下的text    |下面的num
            transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(CoinsGet);
        }
        else if (ShowID == 1)
        {
            // In buy mode the total turns red when it exceeds the player's coins; SureBT checks
            // the same condition again.
            if (FormulaData.GetCoinsNum() >= CoinsGet)
            {
                //                                                                               |    名字下的text    |下面的num
                transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(CoinsGet);
            }
            else
            {
                transform.Find("Coins").Find("Num").GetComponent<Text>().text = "<color=#DD3129ff>" + FormulaData.NumShow(CoinsGet) + "</color>";
            }
        }
        //                            |Viewport|Content
        for (int m = 0; m < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; m++)
        {
            // Destroy is deferred to the end of the frame, so childCount and the indices stay
            // stable while this loop runs and every old icon is removed.
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(m).gameObject);
        }
        for (int m = 0; m < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; m++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(m).gameObject);
        }
        // Five icons per row, 70 units per row plus 50 of margin: 7 entries give 2 rows and a
        // height of 190.
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropSelected.Count / 5f));
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropCanSelect.Count / 5f));
        for (int m = 0; m < PropSelected.Count; m++)
        {
            // Icon prefab is loaded from Resources under AllProp/ by prop ID.
            GameObject propO = Instantiate(Resources.Load("AllProp/" + PropSelected[m][0]) as GameObject);
            propO.name = PropSelected[m][0];
            // ShowId 9 marks icons in the selected grid; the available grid uses 10.
            propO.transform.GetComponent<PerProp>().ShowId = 9;
            propO.transform.GetComponent<PerProp>().PriceInit = priceInit.ToString();
            //                |名字下的text
            propO.transform.Find("Num").GetComponent<Text>().text = PropSelected[m][1];
            // SetParent keeps the world position by default, so scale and local position are reset
            // right after it.
            propO.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            propO.transform.localScale = new Vector3(1, 1, 1);
            // Entry m = 6 sits at column 1, row 1, so x = 117 and y = -110.
            propO.transform.localPosition = new Vector3(45 + 72 * (m % 5), -40 - 70 * Mathf.FloorToInt(m / 5f), 0);
        }
        for (int m = 0; m < PropCanSelect.Count; m++)
        {
            GameObject propO = Instantiate(Resources.Load("AllProp/" + PropCanSelect[m][0]) as GameObject);
            propO.name = PropCanSelect[m][0];
            propO.transform.GetComponent<PerProp>().ShowId = 10;
            propO.transform.GetComponent<PerProp>().PriceInit = priceInit.ToString();
            //                |名字下的text
            propO.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[m][1];
            propO.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            propO.transform.localScale = new Vector3(1, 1, 1);
            propO.transform.localPosition = new Vector3(45 + 72 * (m % 5), -40 - 70 * Mathf.FloorToInt(m / 5f), 0);
        }
    }
    /// <summary>
    /// 添加按钮
    /// </summary>
    /// <param name="propID"></param>
    public void AddPropBT(string propID)
    {
        //关闭选择按钮
        transform.parent.Find("PanelOP").gameObject.SetActive(false);
        // Adding is refused once the total has reached 100000000 coins.
        if (CoinsGet < 100000000)
        {
            // SelectNumPer is 0 after SelectNumBT opened the picker, so the step is reread here
            // from the value saved for this building, defaulting to 1.
            if (SelectNumPer == 0)
            {
                SelectNumPer = 1;
                for (int m = 0; m < Mainload.SelectNumPer_Shop.Count; m++)
                {
                    if (Mainload.SelectNumPer_Shop[m][0] == int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1]))
                    {
                        SelectNumPer = Mainload.SelectNumPer_Shop[m][1];
                        break;
                    }
                }
            }
            //添加的数量
            int addNum = SelectNumPer;
            /*  如果是A面板  |   如果是B面板 道具数目小于上限*/
            if (ShowID == 0 || (ShowID == 1 && PropNum_selected < int.Parse(Mainload.FamilyData[5])))
            {
                //根据添加多少数量显示，
                int per_num = addNum;
                //如果是B面板    道具数目加上添加数量 > 家当上限
                if (ShowID == 1 && PropNum_selected + per_num > int.Parse(Mainload.FamilyData[5]))
                {
                    //添加数量 = 家当上限 - 道具数目
                    per_num = int.Parse(Mainload.FamilyData[5]) - PropNum_selected;
                    // Example of the clamp: limit 50, 45 selected, step 10 gives per_num 5; a
                    // negative result is raised to 0.
                    if (per_num < 0)
                    {
                        per_num = 0;
                    }
                }
                // Take the amount from the matching available entry.
                for (int m = 0; m < PropCanSelect.Count; m++)
                {
                    if (propID == PropCanSelect[m][0])
                    {
                        //道具的数量减少
                        PropCanSelect[m][1] = (int.Parse(PropCanSelect[m][1]) - per_num).ToString();
                        if (int.Parse(PropCanSelect[m][1]) <= 0)
                        {
                            // When the step exceeds what is left, the negative remainder is added
                            // back so only the real amount moves: 3 left, step 10 gives count -7,
                            // per_num 3, and the entry is removed.
                            per_num += int.Parse(PropCanSelect[m][1]);
                            PropCanSelect.RemoveAt(m);
                        }
                        break;
                    }
                }
                // Merge into an existing selected entry, or add a new one only if something was
                // actually moved.
                bool havePro = false;
                for (int m = 0; m < PropSelected.Count; m++)
                {
                    if (propID == PropSelected[m][0])
                    {
                        havePro = true;
                        PropSelected[m][1] = (int.Parse(PropSelected[m][1]) + per_num).ToString();
                        break;
                    }
                }
                if (!havePro && per_num > 0)
                {
                    PropSelected.Add(new string[] { propID, per_num.ToString() }.ToList());
                }
                updatePropShow();
            }
            else
            {
                // Tip queued when the buy limit is already reached.
                Mainload.Tip_Show.Add(new string[] { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] }.ToList());
            }
        }
        else
        {
            // Tip queued when the total has hit the coin cap.
            Mainload.Tip_Show.Add(new string[] { "1", AllText.Text_TipShow[401][Mainload.SetData[4]] }.ToList());
        }
    }
    /// <summary>
    /// 移除按钮
    /// </summary>
    /// <param name="propID"></param>
    public void RemovePropBT(string propID)
    {
        // Mirrors AddPropBT in reverse, with no cap or limit checks.
        transform.parent.Find("PanelOP").gameObject.SetActive(false);
        if (SelectNumPer == 0)
        {
            SelectNumPer = 1;
            for (int m = 0; m < Mainload.SelectNumPer_Shop.Count; m++)
            {
                if (Mainload.SelectNumPer_Shop[m][0] == int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1]))
                {
                    SelectNumPer = Mainload.SelectNumPer_Shop[m][1];
                    break;
                }
            }
        }
        int per_num = SelectNumPer;
        for (int m = 0; m < PropSelected.Count; m++)
        {
            if (propID == PropSelected[m][0])
            {
                PropSelected[m][1] = (int.Parse(PropSelected[m][1]) - per_num).ToString();
                if (int.Parse(PropSelected[m][1]) <= 0)
                {
                    // Same remainder rule as in AddPropBT, so no more than was selected goes back.
                    per_num += int.Parse(PropSelected[m][1]);
                    PropSelected.RemoveAt(m);
                }
                break;
            }
        }
        bool havePro = false;
        for (int m = 0; m < PropCanSelect.Count; m++)
        {
            if (propID == PropCanSelect[m][0])
            {
                havePro = true;
                PropCanSelect[m][1] = (int.Parse(PropCanSelect[m][1]) + per_num).ToString();
                break;
            }
        }

        // A prop whose available count had reached 0 was removed from the list, so it is added
        // back here.
        if (!havePro)
        {
            PropCanSelect.Add(new string[] { propID, per_num.ToString() }.ToList());
        }
        updatePropShow();
    }
    //点击AB面板
    private void ShowA()
    {
        // Switching tabs reruns UpdateData, which discards the current selection.
        ShowID = 0;
        // The active tab's button is disabled so it cannot be clicked again.
        transform.Find("ShowA").GetComponent<Button>().interactable = false;
        transform.Find("ShowB").GetComponent<Button>().interactable = true;
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[811][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[812][Mainload.SetData[4]];
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[813][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[814][Mainload.SetData[4]];
        // UpdateData must run before updatePropShow, which reads the lists and priceInit it sets.
        UpdateData();
        updatePropShow();
    }
    private void ShowB()
    {
        ShowID = 1;
        transform.Find("ShowA").GetComponent<Button>().interactable = true;
        transform.Find("ShowB").GetComponent<Button>().interactable = false;
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1793][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1794][Mainload.SetData[4]];
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1795][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[226][Mainload.SetData[4]];
        UpdateData();
        updatePropShow();
    }
    private void SureBT()
    {
        transform.parent.Find("PanelOP").gameObject.SetActive(false);
        // An empty selection only queues a tip.
        if (PropSelected.Count > 0)
        {
            if (ShowID == 0)
            {
                // Selling adds CoinsGet to the player's coins.
                FormulaData.ChangeCoins(CoinsGet);
                for (int m = 0; m < PropSelected.Count; m++)
                {
                    for (int n = 0; n < Mainload.Prop_have.Count; n++)
                    {
                        if (PropSelected[m][0] == Mainload.Prop_have[n][0])
                        {
                            Mainload.Prop_have[n][1] = (int.Parse(Mainload.Prop_have[n][1]) - int.Parse(PropSelected[m][1])).ToString();
                            if (int.Parse(Mainload.Prop_have[n][1]) <= 0)
                            {
                                // A held entry is removed once its count reaches 0.
                                Mainload.Prop_have.RemoveAt(n);
                            }
                            break;
                        }
                    }
                    // Selling raises FamilyData[5] by the sold count and buying lowers it, so it
                    // works as the remaining capacity checked in AddPropBT.
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + int.Parse(PropSelected[m][1])).ToString();
                }
                // "@" in the tip text is replaced by the coins earned.
                Mainload.Tip_Show.Add(new string[] { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", CoinsGet.ToString()) }.ToList());
                //任务里面加数据  |   任务ID3：  卖道具
                FormulaData.TaskOrder_AddNum(3, 1);
                // Mainload.isShopPanelOpen is cleared on every path that closes this panel.
                Mainload.isShopPanelOpen = false;
                gameObject.SetActive(false);
            }
            else if (ShowID == 1)
            {
                // Affordability is checked again here, since the total may exceed the player's
                // coins.
                if (FormulaData.GetCoinsNum() >= CoinsGet)
                {
                    // Passing the negative total deducts the price.
                    FormulaData.ChangeCoins(-CoinsGet);
                    for (int m = 0; m < PropSelected.Count; m++)
                    {
                        bool have = false;
                        for (int n = 0; n < Mainload.Prop_have.Count; n++)
                        {
                            if (PropSelected[m][0] == Mainload.Prop_have[n][0])
                            {
                                Mainload.Prop_have[n][1] = (int.Parse(Mainload.Prop_have[n][1]) + int.Parse(PropSelected[m][1])).ToString();
                                have = true;
                                break;
                            }
                        }
                        if (!have)
                        {
                            // Props the player does not hold yet get a new entry.
                            Mainload.Prop_have.Add(new string[] { PropSelected[m][0], PropSelected[m][1] }.ToList());
                        }
                        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(PropSelected[m][1])).ToString();
                        for (int n = 0; n < Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].Count; n++)
                        {
                            // The bought quantity comes off the shop stock; the entry is dropped
                            // at 0 or rebuilt with its third field kept.
                            if (Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][n].Split('|')[0] == PropSelected[m][0])
                            {
                                int per_num = int.Parse(Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][n].Split('|')[1]) - int.Parse(PropSelected[m][1]);
                                if (per_num <= 0)
                                {
                                    Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click].RemoveAt(n);
                                }
                                else
                                {
                                    Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][n] = PropSelected[m][0] + "|" + per_num + "|" + Mainload.Prop_shop_temp[CityID][Mainload.BuildIndex_click][n].Split('|')[2];
                                }
                                break;
                            }
                        }
                    }
                    Mainload.Tip_Show.Add(new string[] { "0", AllText.Text_TipShow[236][Mainload.SetData[4]] }.ToList());
                    Mainload.isShopPanelOpen = false;
                    gameObject.SetActive(false);
                }
                else
                {
                    // Tip queued when the player cannot afford the total.
                    Mainload.Tip_Show.Add(new string[] { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] }.ToList());
                }
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new string[] { "1", AllText.Text_TipShow[1][Mainload.SetData[4]] }.ToList());
        }
    }
    private void SelectNumBT()
    {
        // Zeroing SelectNumPer makes the next add or remove reread the step the picker saves.
        SelectNumPer = 0;
        transform.parent.Find("PanelOP").gameObject.SetActive(true);
    }
    private void CloseBT()
    {
        // Closing also hides the picker.
        transform.parent.Find("PanelOP").gameObject.SetActive(false);
        Mainload.isShopPanelOpen = false;
        gameObject.SetActive(false);
    }
}
