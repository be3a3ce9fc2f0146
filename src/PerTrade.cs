/*
 * One offer in another shop's trade list. Start positions the price, then initData reads the
 * offer's class, prop id and count from Mainload.OtherTrade_shop_Temp. That lookup uses the
 * scene's second '|' field, the clicked building index and this row's name. It then finds the
 * city's price coefficient for the prop and derives the price. initShow fills the texts and
 * instantiates the prop icon; a click passes the row index to PanelW and opens it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerTrade : MonoBehaviour
{
    private int shopStreetIndex;//街道号

    private string TradeClass;//交易类型
    private int PropID;//道具号
    private string PropNum;//道具数量
    private float PricesInit;//价格系数
    private int PriceNum;//价格

    private int CityID;
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(() => { ClickBT(); });
        initSize();
        initData();
        initShow();
    }

    private void initSize()
    {
        // SetData[4] also indexes every AllText table; value 0 gets a different price offset.
        if(Mainload.SetData[4]==0)
        {
            transform.Find("Price").localPosition = new Vector3(-28, -14, 0);
        }
        else
        {
            transform.Find("Price").localPosition = new Vector3(-22, -14, 0);
        }
    }

    private void initData()
    {
        //初始化Data
        CityID = int.Parse((Mainload.SceneID).Split('|')[1]);

        //所属街道
        shopStreetIndex = int.Parse((Mainload.SceneID).Split('|')[1]);
        // Street index and CityID come from the same scene field; the row name is the offer's
        // index within the clicked building's list.
        TradeClass = Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][int.Parse(name)][0];

        PropID = int.Parse(Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][int.Parse(name)][1]);
        PropNum = Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][int.Parse(name)][2];
        // Searches the city's "propId|coefficient" entries and stops at the first match; with no
        // match, PricesInit keeps its default 0, giving a price of 0.
        for (int a1 = 0; a1 < Mainload.PropPrice_Now[CityID].Count; a1++)
        {
            if (PropID.ToString() == Mainload.PropPrice_Now[CityID][a1].Split('|')[0])
            {
                PricesInit = float.Parse(Mainload.PropPrice_Now[CityID][a1].Split('|')[1]);
                break;
            }
        }

        // Scales the base price in AllPropdata[prop][0] by the coefficient as a percentage and
        // rounds up; for example, base 45 and coefficient 110 give 49.5, which becomes 50.
        PriceNum = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PricesInit / 100f));
    }

    private void initShow()
    {
        //文本
        transform.Find("Price").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[280][Mainload.SetData[4]];
        // Class "0" uses one template, and any other value uses the other.
        if (TradeClass == "0")
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[855][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(PropNum))).Replace("$", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[856][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(PropNum))).Replace("$", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
        }

        // The result is the formatted price followed by the coefficient in brackets, for example
        // "…(110%)" for coefficient 110.
        transform.Find("Price").Find("Num").GetComponent<Text>().text = "@($%)".Replace("@", FormulaData.NumShow(PriceNum)).Replace("$", PricesInit.ToString("f0"));

        //道具画面
        GameObject item = Instantiate((GameObject)Resources.Load("AllProp/" + PropID));
        item.transform.GetComponent<PerProp>().ShowId = 29;
        // The icon's count label is blanked because the count already appears in the Info text.
        item.transform.Find("Num").GetComponent<Text>().text = " ";
        // The icon is reparented first so the scale and position set next are relative to
        // PropShow.
        item.transform.SetParent(transform.Find("PropShow"));
        item.transform.localScale = new Vector3(1, 1, 1);
        item.transform.localPosition = new Vector3(0, 0, 0);
    }

    private void ClickBT()
    {
        // The index is assigned before PanelW is activated, so the panel has it when it becomes
        // active.
        transform.parent.parent.parent.parent.parent.Find("PanelW").GetComponent<ShopPanelW>().TradeIndex = int.Parse(name);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(true);
    }
}
