/*
 * Lets the player choose a coin amount between 0 and a cap read from Mainload.CityData_now, either
 * by typing into the Num input field or by holding the Add_BT and Reduce_BT buttons. CityID and
 * XianID must be set before the panel is enabled, because OnEnable reads them to load the cap and
 * resets the choice to 0. Every change runs through SelectNumShow, which redraws the remaining
 * amount and the field. Confirming copies the choice and the public event fields into the sibling
 * PanelK, opens it and hides PanelA and this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class EventGInfoPanelJ : MonoBehaviour
{
    public int CityID;
    public int XianID;
    public int EventID;
    public int CoinsNeed;
    public int EventIndex;
    /// <summary>
    /// Upper bound for SelectNum, reloaded from Mainload.CityData_now on every enable.
    /// </summary>
    private int CaiZhengNum;
    /// <summary>
    /// Amount currently chosen; every path that changes it keeps it within 0 to CaiZhengNum and
    /// then calls SelectNumShow.
    /// </summary>
    private int SelectNum;

    private int PerAdd = 10000;//每次加减几点金币
    /// <summary>
    /// Counts FixedUpdate ticks between repeats while a button is held; parked at 10000 when none
    /// is held.
    /// </summary>
    private int CD_now;//按住加减键的间隔
    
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

    void FixedUpdate()
    {
        // Running in FixedUpdate makes the hold-repeat rate count physics ticks rather than
        // rendered frames.
        AddRemoveBT();
    }

    /*************************************/
    #region 初始化显示
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];

        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    //设置大小
    void initSize()
    {
        // Mainload.SetData[4] is the same index that selects the text column everywhere here, so
        // the font size follows that choice.
        if(Mainload.SetData[4] == 0)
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
    #endregion
    /*************************************/

    /*************************************/
    #region 数值刷新页面
    void OnEnableData()
    {
        SelectNum = 0;
        //计算采纳上限
        if (XianID != -1)
        {
            // Rows are offset by one: row 0, column 9 is read when XianID is -1, while a given
            // XianID reads column 7 of row XianID+1, so XianID 0 reads row 1.
            CaiZhengNum = int.Parse(Mainload.CityData_now[CityID][XianID+1][7]);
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
        // The title shows what remains, CaiZhengNum minus SelectNum, in place of '@'. Writing
        // SelectNum back into the input field means a clamped entry replaces what was typed.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1278][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(CaiZhengNum-SelectNum));
        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = SelectNum.ToString();
    }
    #endregion
    /*************************************/

    //数值输入
    public void inputA()//输入框
    {
        // Empty text, negative parses and values above the cap are all clamped into
        // 0..CaiZhengNum; with a cap of 25000, typing 30000 leaves 25000 in the field.
        if(transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if(inputValue>=0)
            {
                if(inputValue<= CaiZhengNum)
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
    
    //检查按钮按压情况
    void AddRemoveBT()
    {
        // Reduce is tested first, so holding both buttons only reduces. With ButtonLongDownCD 5,
        // CD_now starts at 10000, so the first tick steps at once and resets to 0; it then counts
        // 1 to 5 and steps again on the sixth tick, so a hold repeats every 6 ticks.
        if(transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if(CD_now<Mainload.ButtonLongDownCD)
            {
                CD_now = CD_now +1;
            }
            else
            {
                CD_now = 0;
                Reduce_BT();
            }
        }
        else if(transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if(CD_now<Mainload.ButtonLongDownCD)
            {
                CD_now = CD_now +1;
            }
            else
            {
                CD_now = 0;
                Add_BT();
            }
        }
        else
        {
            // Parking the counter high makes the next press act on its first tick instead of
            // waiting a full interval.
            CD_now = 10000;
        }
    }

    //加减按钮
    void Reduce_BT()
    {
        // At 0 nothing changes and a tip is queued instead. From 15000 one step gives 5000; the
        // next would give -5000 and is clamped to 0.
        if(SelectNum>0)
        {
            SelectNum = SelectNum-PerAdd;
            if(SelectNum<0)
            {
                SelectNum = 0;
            }
            SelectNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[4][Mainload.SetData[4]]});
        }
    }

    void Add_BT()
    {
        // Mirror of Reduce_BT against the cap: with CaiZhengNum 25000, 20000 becomes 30000 and is
        // clamped to 25000; at the cap only a tip is queued.
        if(SelectNum<CaiZhengNum)
        {
            SelectNum = SelectNum+PerAdd;
            if(SelectNum>CaiZhengNum)
            {
                SelectNum = CaiZhengNum;
            }
            SelectNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[185][Mainload.SetData[4]]});
        }
    }


    //确定按钮
    void SureBT()
    {
        // A zero amount is refused with a tip. Otherwise all PanelK fields are set before PanelK
        // is activated, then PanelA and this panel are hidden.
        if(SelectNum>0)
        {
            transform.parent.Find("PanelK").GetComponent<EventGInfoPanelK>().EventIndex = EventIndex;
            transform.parent.Find("PanelK").GetComponent<EventGInfoPanelK>().CoinsNum_Need = CoinsNeed;
            transform.parent.Find("PanelK").GetComponent<EventGInfoPanelK>().EnventID = EventID;
            transform.parent.Find("PanelK").GetComponent<EventGInfoPanelK>().CoinsNum_ZhenZai = SelectNum;
            transform.parent.Find("PanelK").GetComponent<EventGInfoPanelK>().CityID = CityID;
            transform.parent.Find("PanelK").GetComponent<EventGInfoPanelK>().XianID = XianID;
            transform.parent.Find("PanelK").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[16][Mainload.SetData[4]]});
        }
    }
    //关闭按钮
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
