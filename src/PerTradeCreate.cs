/*
 * One offer in the player's own shop list, read from Mainload.Trade_Playershop using the scene
 * field, the clicked building and this row's name. Item fields 0–3 hold class, prop id, count and
 * state. initSize sets layout and font sizes from SetData[4], initData derives the price from the
 * city's coefficient, and initShow fills the texts, icon and state label. A click passes the index
 * to PanelZ, opens it and hides the container four parents up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerTradeCreate : MonoBehaviour
{
    private int shopStreetIndex;

    private string TradeClass;//交易类型
    private int PropID;//道具号
    private string PropNum;//道具数量
    private float PricesInit;//价格系数
    private int PriceNum;//价格

    private string stateID;//状态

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
        // There are two layouts: value 0 uses font 18 with smaller offsets, and any other value
        // shifts items left and uses font 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("PropShow").localPosition = new Vector3(-128f, 0f, 0f);
            transform.Find("Info").localPosition = new Vector3(-85, 14, 0);
            transform.Find("Price").localPosition = new Vector3(-28f, -14f, 0);
            transform.Find("State").localPosition = new Vector3(120, 0, 0);
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
            transform.Find("State").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("PropShow").localPosition = new Vector3(-135f, 0f, 0f);
            transform.Find("Info").localPosition = new Vector3(-100, 14, 0);
            transform.Find("Price").localPosition = new Vector3(-43f, -14f, 0);
            transform.Find("State").localPosition = new Vector3(127, 0, 0);
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
            transform.Find("State").GetComponent<Text>().fontSize = 16;
        }
    }

    private void initData()
    {
        //所属街道
        shopStreetIndex = int.Parse((Mainload.SceneID).Split('|')[1]);
        // The row name must parse as an integer index, and it is parsed again for each field read.
        TradeClass = Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][int.Parse(name)][0];

        PropID = int.Parse(Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][int.Parse(name)][1]);
        PropNum = Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][int.Parse(name)][2];
        CityID = int.Parse((Mainload.SceneID).Split('|')[1]);
        // Looks up the prop's "propId|coefficient" entry; if none matches, PricesInit stays 0, so
        // the price is 0.
        for (int a1 = 0; a1 < Mainload.PropPrice_Now[CityID].Count; a1++)
        {
            if (PropID.ToString() == Mainload.PropPrice_Now[CityID][a1].Split('|')[0])
            {
                PricesInit = float.Parse(Mainload.PropPrice_Now[CityID][a1].Split('|')[1]);
                break;
            }
        }
        // Example: base 200 with coefficient 85 gives 170 after rounding up.
        PriceNum = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PricesInit / 100f));

        // Field 3 is the state; "0" and "1" get labels, and any other value leaves the State text
        // unchanged.
        stateID = Mainload.Trade_Playershop[shopStreetIndex][Mainload.BuildIndex_click][int.Parse(name)][3];
    }

    private void initShow()
    {
        //文本
        transform.Find("Price").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[280][Mainload.SetData[4]];
        if (TradeClass == "0")
        {
            // The count is inserted as stored, not through NumShow; template 1381 is used for
            // class "0" and 1380 for any other.
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1381][Mainload.SetData[4]].Replace("@", PropNum).Replace("$", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1380][Mainload.SetData[4]].Replace("@", PropNum).Replace("$", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
        }

        transform.Find("Price").Find("Num").GetComponent<Text>().text = "@($%)".Replace("@", FormulaData.NumShow(PriceNum)).Replace("$", PricesInit.ToString("f0"));

        //道具画面
        GameObject item = Instantiate((GameObject)Resources.Load("AllProp/" + PropID));
        item.transform.GetComponent<PerProp>().ShowId = 29;
        item.transform.Find("Num").GetComponent<Text>().text = " ";
        // The icon is reparented before its local scale and position are set, so they apply within
        // PropShow.
        item.transform.SetParent(transform.Find("PropShow"));
        item.transform.localScale = new Vector3(1, 1, 1);
        item.transform.localPosition = new Vector3(0, 0, 0);

        //状态
        if (stateID == "0")
        {
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[850][Mainload.SetData[4]];
        }
        else if (stateID == "1")
        {
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[851][Mainload.SetData[4]];
        }
    }

    private void ClickBT()
    {
        // The index is assigned before PanelZ is activated; after that, the container four levels
        // up, which holds this row, is hidden.
        transform.parent.parent.parent.parent.parent.Find("PanelZ").GetComponent<ShopPanelZ>().TradeIndex = int.Parse(name);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.gameObject.SetActive(false);
    }
}
