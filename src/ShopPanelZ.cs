/*
 * Shows one entry of a player shop's trade list and lets the player either withdraw it or settle
 * it. OnEnable reads the entry at TradeIndex from Mainload.Trade_Playershop, indexed by the second
 * '|' field of Mainload.SceneID and by Mainload.BuildIndex_click. It caches the entry's class,
 * item, quantity and unit price in fields, then fills the texts and buttons from them. RemoveBT
 * and SureBT act on those cached fields, change the shared Prop_have, coin and FamilyData[5]
 * counts, delete the entry and close the panel through CloseBT. TradeIndex must be set before the
 * panel is enabled, because every read happens in OnEnable.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopPanelZ : MonoBehaviour
{   
    /// <summary>
    /// Position of the shown entry in the clicked building's trade list; it is the only field set
    /// from outside, and it is read again on every enable.
    /// </summary>
    public int TradeIndex;
    int shopStreetIndex;
    string TradeClass;
    int PropID;
    string PropNum;
    /// <summary>
    /// Price percentage for PropID taken from PropPrice_Now. It is kept between opens, so when no
    /// entry matches it holds the previous open's value, or 0 the first time.
    /// </summary>
    float PricesInit;
    int PriceNum;

    int CityID;

    // Start is called before the first frame update
    void Start()
    {
        // Unity calls OnEnable before Start on the first activation, so the data is already shown
        // before these listeners are attached. Both remove buttons share one handler; OnEnableShow
        // decides which of them is visible.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("RemoveBT_A").GetComponent<Button>().onClick.AddListener(RemoveBT);
        transform.Find("RemoveBT_B").GetComponent<Button>().onClick.AddListener(RemoveBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }

    private void OnEnable()
    {
        // Each opening restarts from Y 0 and tweens to -540 in 0.3 s, with OutBack overshoot 1
        // passing the target slightly before settling; X stays at -960.
        transform.localPosition = new Vector3(-960, 0, 0);
        OnEnableData();
        OnEnableShow();
        //平滑移动动画
        transform.DOLocalMoveY(-540, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        // Text tables are indexed by entry id and then by the column in Mainload.SetData[4]; every
        // text in this class uses that same column.
        transform.Find("RemoveBT_A").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[853][Mainload.SetData[4]];
        transform.Find("RemoveBT_B").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[853][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[854][Mainload.SetData[4]];
        transform.Find("Price").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[836][Mainload.SetData[4]];
    }
    //打开面板
    void OnEnableData()
    {
        shopStreetIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // Entry fields used here: [0] trade class "0" or "1", [1] item id, [2] quantity as text,
        // and [3] a state read in OnEnableShow.
        TradeClass = Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][0];
        PropID = int.Parse(Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][1]);
        PropNum = Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][2];
        //获取当前属性价位
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        for (int c = 0; c < Mainload.PropPrice_Now[CityID].Count; c++)
        {
            if (PropID.ToString() == Mainload.PropPrice_Now[CityID][c].Split('|')[0])
            {
                PricesInit = float.Parse(Mainload.PropPrice_Now[CityID][c].Split('|')[1]);
                break;
            }
        }
        //计算物品单价
        PriceNum = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PricesInit / 100));
    }
    void OnEnableShow()
    {
        // The template swaps "@" for the formatted quantity and "$" for the item name; any other
        // class leaves the previous Info text in place.
        if(TradeClass == "0")
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1381][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(PropNum))).Replace("$", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
        }
        else if (TradeClass == "1")
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1380][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(PropNum))).Replace("$", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
        }
        transform.Find("Price").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(PriceNum * int.Parse(PropNum));

        // State "0" shows only RemoveBT_B, so the entry can only be withdrawn; state "1" also
        // shows RemoveBT_A and SureBT. Other values keep the buttons as the last open left them.
        if (Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][3] == "0")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[857][Mainload.SetData[4]];
            transform.Find("RemoveBT_B").gameObject.SetActive(true);
            transform.Find("RemoveBT_A").gameObject.SetActive(false);
            transform.Find("SureBT").gameObject.SetActive(false);
        }
        else if (Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][3] == "1")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[858][Mainload.SetData[4]];
            transform.Find("RemoveBT_B").gameObject.SetActive(false);
            transform.Find("RemoveBT_A").gameObject.SetActive(true);
            transform.Find("SureBT").gameObject.SetActive(true);
        }

        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every old preview is cleared.
        for (var c = 0; c < transform.Find("PropShow").childCount; c++)
        {
            Destroy(transform.Find("PropShow").GetChild(c).gameObject);
        }

        // The preview comes from the Resources prefab named after the item id. Its count text is
        // blanked, and it is placed at the container's origin at unit scale.
        GameObject doa = Instantiate(Resources.Load("AllProp/" + PropID.ToString())) as GameObject;
        doa.name = PropID.ToString();
        doa.transform.GetComponent<PerProp>().ShowId = 29;
        doa.transform.GetComponent<PerProp>().PriceInit = "1";
        doa.transform.Find("Num").GetComponent<Text>().text = " ";
        doa.transform.SetParent(transform.Find("PropShow"));
        doa.transform.localScale = new Vector3(1, 1, 1);
        doa.transform.localPosition = new Vector3(0, 0, 0);
    }
    //撤回货物
    void RemoveBT()
    {
        // Class "0" withdrawal needs FamilyData[5] to hold at least the quantity. The items go
        // back to Prop_have, stacking onto an existing id row or adding a new [id, count] row, and
        // the quantity is taken from FamilyData[5].
        if(TradeClass == "0")
        {
            if(int.Parse(Mainload.FamilyData[5]) >= int.Parse(PropNum))
            {
                bool have = false;
                for (int c = 0; c < Mainload.Prop_have.Count; c++)
                {
                    if (PropID.ToString() == Mainload.Prop_have[c][0])
                    {
                        have = true;
                        Mainload.Prop_have[c][1] = (int.Parse(Mainload.Prop_have[c][1]) + int.Parse(PropNum)).ToString();
                        break;
                    }
                }
                if (!have)
                {
                    var doa = new List<string>();
                    doa.Add(PropID.ToString());
                    doa.Add(PropNum);
                    Mainload.Prop_have.Add(doa);
                }
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(PropNum)).ToString();
                // RemoveAt shifts later entries down by one, so TradeIndex no longer points at
                // this entry. CloseBT right after keeps the panel from acting on it again.
                Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click].RemoveAt(TradeIndex);
                var dom = new List<string>();
                dom.Add("0");
                dom.Add(AllText.Text_TipShow[176][Mainload.SetData[4]]);
                // Tip_Show rows are [flag, text]: the paths that complete an action push "0", and
                // the refusals push "1".
                Mainload.Tip_Show.Add(dom);
                CloseBT();
            }
            else
            {
                var doa = new List<string>();
                doa.Add("1");
                doa.Add(AllText.Text_TipShow[21][Mainload.SetData[4]]);
                Mainload.Tip_Show.Add(doa);
            }
        }
        else if (TradeClass == "1")
        {
            // Class "1" withdrawal changes no counts; it only drops the entry.
            Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click].RemoveAt(TradeIndex);
            var dom = new List<string>();
            dom.Add("0");
            dom.Add(AllText.Text_TipShow[176][Mainload.SetData[4]]);
            Mainload.Tip_Show.Add(dom);
            CloseBT();
        }
    }
    //出售物品
    void SureBT()
    {
        if (TradeClass == "0")
        {
            // Class "0" sale pays unit price times quantity in coins and adds the quantity to
            // FamilyData[5], with no checks.
            FormulaData.ChangeCoins(PriceNum * int.Parse(PropNum));
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + int.Parse(PropNum)).ToString();
            Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click].RemoveAt(TradeIndex);
            var dom = new List<string>();
            dom.Add("0");
            dom.Add(AllText.Text_TipShow[177][Mainload.SetData[4]]);
            Mainload.Tip_Show.Add(dom);
            CloseBT();
        }
        else if (TradeClass == "1")
        {
            // Class "1" purchase checks FamilyData[5] first and then coins. Only when both suffice
            // are coins spent, items added to Prop_have and the quantity taken from FamilyData[5];
            // unit 28 with quantity 3 needs 84 coins.
            if (int.Parse(Mainload.FamilyData[5]) >= int.Parse(PropNum))
            {
                if (FormulaData.GetCoinsNum() >= PriceNum * int.Parse(PropNum))
                {
                    FormulaData.ChangeCoins(-(PriceNum * int.Parse(PropNum)));
                    bool have = false;
                    for (int c = 0; c < Mainload.Prop_have.Count; c++)
                    {
                        if (PropID.ToString()== Mainload.Prop_have[c][0])
                        {
                            have = true;
                            Mainload.Prop_have[c][1] = (int.Parse(Mainload.Prop_have[c][1]) + int.Parse(PropNum)).ToString();
                            break;
                        }
                    }
                    if (!have)
                    {
                        var doa = new List<string>();
                        doa.Add(PropID.ToString());
                        doa.Add(PropNum);
                        Mainload.Prop_have.Add(doa);
                    }
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(PropNum)).ToString();
                    Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click].RemoveAt(TradeIndex);
                    var dom = new List<string>();
                    dom.Add("0");
                    dom.Add(AllText.Text_TipShow[178][Mainload.SetData[4]]);
                    Mainload.Tip_Show.Add(dom);
                    CloseBT();
                }
                else
                {
                    var doa = new List<string>();
                    doa.Add("1");
                    doa.Add(AllText.Text_TipShow[8][Mainload.SetData[4]]);
                    Mainload.Tip_Show.Add(doa);
                }
            }
            else
            {
                var doa = new List<string>();
                doa.Add("1");
                doa.Add(AllText.Text_TipShow[21][Mainload.SetData[4]]);
                Mainload.Tip_Show.Add(doa);
            }
        }
    }
    void CloseBT()
    {
        // Reactivates the sibling PanelX before hiding this panel; the next open reads everything
        // again in OnEnable.
        transform.parent.Find("PanelX").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
