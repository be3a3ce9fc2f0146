/*
 * Lets the player pick how much of a city's or county's treasury to commit to an event. When
 * enabled, it reads the treasury from Mainload.CityData_now and starts the selection at 0. The
 * amount can be typed (inputA), stepped by 10000 with the Add and Reduce buttons, or held down for
 * repeated steps, which are polled in FixedUpdate. It is always clamped to 0..CaiZhengNum.
 * Confirming a positive amount passes it on to the sibling PanelT with the event data and hides
 * this panel and PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//请求政府支持 中央有58

public class Event_20_PanelS : MonoBehaviour
{
    public int CityID;
    public int XianID;
    public int EventID;
    public int CoinsNeed;

    /// <summary>
    /// The size of one step for the Add and Reduce buttons.
    /// </summary>
    int PerAdd = 10000;
    int CaiZhengNum;//财政
    int SelectNum;
    /// <summary>
    /// Counts fixed steps between repeats while a button is held.
    /// </summary>
    int CD_now;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
        initSize();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void FixedUpdate()
    {
        AddRemoveBT();//盯着加减的长按，速度并不稳定，和渲染有关系，受渲染影响，渲染越多越慢
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Coins").Find("Tip").GetComponent<Text>().fontSize = 18;
            transform.Find("Title").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Coins").Find("Tip").GetComponent<Text>().fontSize = 16;
            transform.Find("Title").GetComponent<Text>().fontSize = 16;
        }
    }

    void OnEnableData()
    {
        SelectNum = 0;

        if (XianID != -1)
        {
            // A county reads column 7 of row XianID + 1, because row 0 belongs to the city itself.
            // For example, XianID 0 reads row 1. A XianID of -1 means city level and reads column
            // 9 of row 0.
            CaiZhengNum = int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]);
        }
        else
        {
            CaiZhengNum = int.Parse(Mainload.CityData_now[CityID][0][9]);
        }
    }



    void OnEnableShow()
    {
        SelectNumShow();
    }

    void SelectNumShow()
    {
        // The title shows what would be left after the selection. With a treasury of 25000 and
        // 10000 selected, it shows 15000.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1278][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(CaiZhengNum - SelectNum).ToString());
        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = SelectNum.ToString();
    }

    /// <summary>
    /// Clamps typed input to [0, CaiZhengNum], and empty input becomes 0. With a treasury of 25000,
    /// typing 30000 gives 25000. A lone "-" gives 0, and text past int's range gives 0 or
    /// CaiZhengNum by its sign.
    /// </summary>
    public void inputA() //换选项
    {
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= CaiZhengNum)
                {
                    SelectNum = inputValue;
                    SelectNumShow();
                }
                else
                {
                    SelectNum = CaiZhengNum;
                    SelectNumShow();
                }
            }
            else
            {
                SelectNum = 0;
                SelectNumShow();
            }
        }
        else
        {
            SelectNum = 0;
            SelectNumShow();
        }
    }

    void AddRemoveBT()
    {
        // Reduce is checked first, so it wins if both buttons report a long press.
        if (transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)//长按
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
            }
            else
            {
                CD_now = 0;
                Reduce_BT();
            }
        }
        else if (transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)//长按
        {
            // While held, CD_now climbs each fixed step and a step fires when it reaches
            // ButtonLongDownCD, so repeats come every ButtonLongDownCD + 1 fixed steps. With a
            // value of 3, that is every 4 steps.
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
            }
            else
            {
                CD_now = 0;
                Add_BT();
            }
        }
        else
        {
            // Setting this high on release makes the next long press fire on its very first fixed
            // step, as long as ButtonLongDownCD is below 10000.
            CD_now = 10000;
        }
    }

    void Reduce_BT()
    {
        if (SelectNum > 0)
        {
            // Subtracts 10000 and clamps at 0: 15000 goes to 5000 and then to 0. Once at 0, a tip
            // is queued in Mainload.Tip_Show instead.
            SelectNum = SelectNum - PerAdd;
            if (SelectNum < 0)
            {
                SelectNum = 0;
            }
            SelectNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });//不能再减了！
        }
    }

    void Add_BT()
    {
        if (SelectNum < CaiZhengNum)
        {
            // Adds 10000 and clamps at the treasury. With 25000, the value goes 0, 10000, 20000,
            // 25000, and after that each press queues the shortage tip.
            SelectNum = SelectNum + PerAdd;
            if (SelectNum > CaiZhengNum)
            {
                SelectNum = CaiZhengNum;
            }
            SelectNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[185][Mainload.SetData[4]] });//财政额度不够
        }
    }



    void SureBT()
    {
        if (SelectNum > 0)
        {
            // PanelT's fields are filled before it is activated, so they are in place when it is
            // enabled. The chosen amount travels as CoinsNum_ZhenZai, and nothing here writes back
            // to CityData_now.
            transform.parent.Find("PanelT").GetComponent<Event_20_PanelT>().CoinsNum_Need = CoinsNeed;
            transform.parent.Find("PanelT").GetComponent<Event_20_PanelT>().EnventID = EventID;
            transform.parent.Find("PanelT").GetComponent<Event_20_PanelT>().CoinsNum_ZhenZai = SelectNum;
            transform.parent.Find("PanelT").GetComponent<Event_20_PanelT>().CityID = CityID;
            transform.parent.Find("PanelT").GetComponent<Event_20_PanelT>().XianID = XianID;
            transform.parent.Find("PanelT").gameObject.SetActive(true);

            transform.parent.Find("PanelA").gameObject.SetActive(false);
        
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });//给点钱
        }
    }

    void CloseBT()
    {
        // Cancelling gives control back to PanelA's choice buttons before this panel hides.
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
