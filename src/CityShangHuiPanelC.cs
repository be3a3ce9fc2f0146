/*
 * Drives a city panel where the player picks one prop from the city's price list, picks one of
 * four actions, tunes a price percentage and a quantity, and then hands those choices to the
 * sibling PanelE. On each enable, OnEnableData reads the city from Mainload.SceneID and resets the
 * quantity, then OnEnableShow builds the prop grid once, selects the first listed prop and resets
 * to action 1. Price_Set, Num_Set and ActID_Set are shared state, changed by the action buttons,
 * the plus/minus buttons and their long-press repeat in FixedUpdate. SureBT validates them per
 * action before the handoff. GX_Your and AllMemberSH_Rank are public and must be assigned before
 * the panel is activated: OnEnable uses the first and SureBT forwards the second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CityShangHuiPanelC : MonoBehaviour
{

    /// <summary>
    /// Listeners are added once here, and the layout and texts depend only on the language index
    /// Mainload.SetData[4], so they are not redone on each enable. On the first activation Unity
    /// calls OnEnable before Start, so OnEnableShow runs before these listeners exist.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);//关闭
        transform.Find("ActABT").GetComponent<Button>().onClick.AddListener(ActABT);//方案按钮
        transform.Find("ActBBT").GetComponent<Button>().onClick.AddListener(ActBBT);//方案按钮
        transform.Find("ActCBT").GetComponent<Button>().onClick.AddListener(ActCBT);//方案按钮
        transform.Find("ActDBT").GetComponent<Button>().onClick.AddListener(ActDBT);//方案按钮
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);//确定按钮

        initSize();//界面适应语言调整

        InitShow();//文本设置
    }
    /// <summary>
    /// Order matters: OnEnableData sets CityID and Num_Max, which OnEnableShow and its calls
    /// (PropShow, SetNumShow, SelectBT) read.
    /// </summary>
    void OnEnable()
    {
        OnEnableData(); //数据填入
        OnEnableShow(); //界面展示
    }
    /// <summary>
    /// Read when the panel is enabled to compute Num_Max, so it must be set before SetActive(true);
    /// a later change has no effect until the next enable.
    /// </summary>
    public float GX_Your;//个人贡献点
    /// <summary>
    /// Not used by this panel itself; SureBT copies the reference to PanelE.
    /// </summary>
    public List<string> AllMemberSH_Rank;//商会成员排名
    /// <summary>
    /// Index into Mainload.PropPrice_Now, parsed from the second '|' field of Mainload.SceneID, so
    /// "x|3" gives 3.
    /// </summary>
    int CityID;
    /// <summary>
    /// Runs the long-press repeat once per fixed step, so the repeat rate follows the physics
    /// timestep together with Mainload.ButtonLongDownCD.
    /// </summary>
    void FixedUpdate()
    {
        AddRemoveBT();
    }


    /// <summary>
    /// Mainload.SetData[4] selects the language. Index 0 gets larger text on four equal 80-wide
    /// buttons spaced 80 apart (-345 to -105). Any other index gets smaller text and widths of 100,
    /// 90, 60 and 60, with positions shifted to fit those widths.
    /// </summary>
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("ActABT").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("ActBBT").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("ActCBT").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("ActDBT").Find("Text").GetComponent<Text>().fontSize = 18;

            transform.Find("ActABT").GetComponent<RectTransform>().sizeDelta = new Vector2(80, 30);
            transform.Find("ActBBT").GetComponent<RectTransform>().sizeDelta = new Vector2(80, 30);
            transform.Find("ActCBT").GetComponent<RectTransform>().sizeDelta = new Vector2(80, 30);
            transform.Find("ActDBT").GetComponent<RectTransform>().sizeDelta = new Vector2(80, 30);

            transform.Find("ActABT").localPosition = new Vector3(-345, 237, 0);
            transform.Find("ActBBT").localPosition = new Vector3(-265, 237, 0);
            transform.Find("ActCBT").localPosition = new Vector3(-185, 237, 0);
            transform.Find("ActDBT").localPosition = new Vector3(-105, 237, 0);
        }
        else
        {
            transform.Find("ActABT").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("ActBBT").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("ActCBT").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("ActDBT").Find("Text").GetComponent<Text>().fontSize = 16;

            transform.Find("ActABT").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 30);
            transform.Find("ActBBT").GetComponent<RectTransform>().sizeDelta = new Vector2(90, 30);
            transform.Find("ActCBT").GetComponent<RectTransform>().sizeDelta = new Vector2(60, 30);
            transform.Find("ActDBT").GetComponent<RectTransform>().sizeDelta = new Vector2(60, 30);

            transform.Find("ActABT").localPosition = new Vector3(-316, 237, 0);
            transform.Find("ActBBT").localPosition = new Vector3(-223, 237, 0);
            transform.Find("ActCBT").localPosition = new Vector3(-150, 237, 0);
            transform.Find("ActDBT").localPosition = new Vector3(-93, 237, 0);
        }
    }

    /// <summary>
    /// Every label is a per-language array from AllText.Text_UIA indexed by Mainload.SetData[4].
    /// </summary>
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = (AllText.Text_UIA[678])[Mainload.SetData[4]];//请选择
        transform.Find("TipB").GetComponent<Text>().text = (AllText.Text_UIA[679])[Mainload.SetData[4]];//您准备去哪里
        transform.Find("ActABT").Find("Text").GetComponent<Text>().text = (AllText.Text_UIA[680])[Mainload.SetData[4]];//低价购入
        transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = (AllText.Text_UIA[681])[Mainload.SetData[4]];//高价购入
        transform.Find("ActCBT").Find("Text").GetComponent<Text>().text = (AllText.Text_UIA[682])[Mainload.SetData[4]];//低价出售
        transform.Find("ActDBT").Find("Text").GetComponent<Text>().text = (AllText.Text_UIA[683])[Mainload.SetData[4]];//高价出售
        transform.Find("TipC").GetComponent<Text>().text = (AllText.Text_UIA[684])[Mainload.SetData[4]];//方案价格

        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = (AllText.Text_UIA[34])[Mainload.SetData[4]];//确定
    }

    void OnEnableData()
    {
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);

        // Each opening starts from a quantity of zero, so SureBT refuses until the player raises
        // it.
        Num_Set = 0;

        Num_Max = FormulaData.TaskSetNumProp(GX_Your);//根据此人个人贡献点设置计算最大可购数量
    }

    void OnEnableShow()
    {
        PropShow();//道具情况展示
        SetNumShow();

        // The first entry of the city's list is "id|price". Its id picks the initial prop, and
        // ActABT then returns the action to 1 with Price_Set equal to that prop's PriceInit.
        SelectBT(int.Parse(Mainload.PropPrice_Now[CityID][0].Split('|')[0]));//选中第一组道具信息
        ActABT();//恢复初始方案
    }

    /// <summary>
    /// Builds the grid only when Content is empty, so the buttons are created on the first enable
    /// and reused afterwards. Their order in Content matches the order of
    /// Mainload.PropPrice_Now[CityID], which SelectBT relies on.
    /// </summary>
    void PropShow()//道具情况展示
    {
        if (transform.Find("AllProp").Find("Viewport").Find("Content").childCount <= 0)
        {
            // Five icons per row, 70 units per row plus 50: 12 entries give ceil(2.4) = 3 rows and
            // a height of 260.
            transform.Find("AllProp").Find("Viewport").Find("Content").GetComponent<RectTransform>()
                .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(Mainload.PropPrice_Now[CityID].Count / 5f));//显示框高度
            for (int i = 0; i < Mainload.PropPrice_Now[CityID].Count; i++)
            {
                // Each entry is "id|price". The id names both the prefab under Resources/AllProp
                // and the spawned object, which SelectBT matches by name.
                GameObject PerBT = GameObject.Instantiate(Resources.Load("AllProp/" + Mainload.PropPrice_Now[CityID][i].Split('|')[0])) as GameObject;//生成道具          
                PerBT.name = Mainload.PropPrice_Now[CityID][i].Split('|')[0];
                PerBT.transform.GetComponent<PerProp>().ShowId = 37;//显示名字
                PerBT.transform.GetComponent<PerProp>().PriceInit = "1";

                PerBT.transform.Find("Num").GetComponent<Text>().text = " ";
                PerBT.transform.SetParent(transform.Find("AllProp").Find("Viewport").Find("Content"));
                PerBT.transform.localScale = new Vector3(1f, 1f, 1f);
                // Column i%5 and row i/5: for i=7, column 2 gives x = 45+144 = 189 and row 1 gives
                // y = -110.
                PerBT.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0);
            }
        }
    }

    /// <summary>
    /// Shared counter for all four repeat buttons. It is set to 10000 while nothing is held, so a
    /// new hold fires on its first fixed step as long as Mainload.ButtonLongDownCD does not exceed
    /// 10000.
    /// </summary>
    int CD_Now = 0;
    /// <summary>
    /// Checks the held buttons in a fixed order (price down, price up, quantity down, quantity up)
    /// and handles only the first one held. While a button is held, CD_Now counts up to
    /// Mainload.ButtonLongDownCD, then fires one step and restarts from 0. With a CD of 5, a step
    /// fires every sixth fixed update after the first.
    /// </summary>
    void AddRemoveBT()
    {
        if (transform.Find("P_ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                P_ReduceBT();
            }
        }
        else if (transform.Find("P_AddBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                P_AddBT();
            }
        }
        else if (transform.Find("N_ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                N_ReduceBT();
            }
        }
        else if (transform.Find("N_AddBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                N_AddBT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }


    /// <summary>
    /// PropID_Set is the chosen prop. PriceInit is its listed price percentage for this city, and
    /// Price_Set is the percentage the player is adjusting.
    /// </summary>
    int PropID_Set;
    int Price_Set;
    int PriceInit;

    /// <summary>
    /// Marks the matching icon as chosen by making it non-interactable and re-enables all others.
    /// It then reads PriceInit from the list entry at the same index as that child. If no child
    /// matches, PriceInit keeps its previous value. Price_Set is reset to PriceInit, but ActID_Set
    /// is left as it is.
    /// </summary>
    public void SelectBT(int PropID)//选中道具
    {
        for (int i = 0; i < transform.Find("AllProp").Find("Viewport").Find("Content").childCount; i++)
        {
            if (transform.Find("AllProp").Find("Viewport").Find("Content").GetChild(i).gameObject.name == PropID.ToString())
            {
                transform.Find("AllProp").Find("Viewport").Find("Content").GetChild(i).GetComponent<Button>().interactable = false;
                PriceInit = int.Parse(Mainload.PropPrice_Now[CityID][i].Split('|')[1]);
            }
            else
            {
                transform.Find("AllProp").Find("Viewport").Find("Content").GetChild(i).GetComponent<Button>().interactable = true;
            }
        }

        PropID_Set = PropID;
        Price_Set = PriceInit;
        PriceNowShow();
        PriceSetShow();
    }

    /// <summary>
    /// Prices are percentages of the base price in Mainload.AllPropdata[PropID_Set][0], rounded up,
    /// so base 50 at 120 gives 60. '@' takes the prop name, '$' the rounded price and '^' the
    /// percentage.
    /// </summary>
    void PriceNowShow()
    {
        string _Tip = (AllText.Text_UIA[685])[Mainload.SetData[4]].Replace
            ("@", (AllText.Text_AllProp[PropID_Set])[Mainload.SetData[4]]).Replace
            ("$", Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID_Set][0]) * (PriceInit / 100f)).ToString()).Replace
            ("^", PriceInit.ToString());
        transform.Find("PriceNow").Find("Text").GetComponent<Text>().text = _Tip;
    }
    /// <summary>
    /// Same rounding for the adjusted percentage: base 33 at 95 gives 31.35, shown as 32. '@' is
    /// the price and '$' the percentage.
    /// </summary>
    void PriceSetShow()
    {
        string _Tip = (AllText.Text_UIA[686])[Mainload.SetData[4]].Replace
            ("@", Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID_Set][0]) * (Price_Set / 100f)).ToString()).Replace
            ("$", Price_Set.ToString());

        transform.Find("PriceAct").GetComponent<Text>().text = _Tip;
    }
    int Num_Set;
    int Num_Max;
    /// <summary>
    /// '@' takes the chosen quantity and '$' the maximum.
    /// </summary>
    void SetNumShow()
    {
        string _Tip = (AllText.Text_UIA[687])[Mainload.SetData[4]].Replace
            ("@", Num_Set.ToString()).Replace
            ("$", Num_Max.ToString());

        transform.Find("SelectNum").GetComponent<Text>().text = _Tip;
    }



    /// <summary>
    /// ActID_Set is 1 to 4, matching ActA to ActD. The two constants are absolute percentage
    /// limits: 180 is the upper limit in mode 2 and 20 the lower limit in mode 1.
    /// </summary>
    int ActID_Set;
    int Price_ZuiGao = 180;
    int Price_ZuiDi = 20;
    /// <summary>
    /// The four action handlers act as a radio group. Each sets its mode, discards any price
    /// adjustment by returning Price_Set to PriceInit, and disables only its own button so the
    /// current mode stays visible.
    /// </summary>
    void ActABT()
    {
        ActID_Set = 1;
        Price_Set = PriceInit;
        PriceSetShow();
        transform.Find("ActABT").GetComponent<Button>().interactable = false;
        transform.Find("ActBBT").GetComponent<Button>().interactable = true;
        transform.Find("ActCBT").GetComponent<Button>().interactable = true;
        transform.Find("ActDBT").GetComponent<Button>().interactable = true;
    }
    void ActBBT()
    {
        ActID_Set = 2;
        Price_Set = PriceInit;
        PriceSetShow();
        transform.Find("ActABT").GetComponent<Button>().interactable = true;
        transform.Find("ActBBT").GetComponent<Button>().interactable = false;
        transform.Find("ActCBT").GetComponent<Button>().interactable = true;
        transform.Find("ActDBT").GetComponent<Button>().interactable = true;
    }
    void ActCBT()
    {
        ActID_Set = 3;
        Price_Set = PriceInit;
        PriceSetShow();
        transform.Find("ActABT").GetComponent<Button>().interactable = true;
        transform.Find("ActBBT").GetComponent<Button>().interactable = true;
        transform.Find("ActCBT").GetComponent<Button>().interactable = false;
        transform.Find("ActDBT").GetComponent<Button>().interactable = true;
    }
    void ActDBT()
    {
        ActID_Set = 4;
        Price_Set = PriceInit;
        PriceSetShow();
        transform.Find("ActABT").GetComponent<Button>().interactable = true;
        transform.Find("ActBBT").GetComponent<Button>().interactable = true;
        transform.Find("ActCBT").GetComponent<Button>().interactable = true;
        transform.Find("ActDBT").GetComponent<Button>().interactable = false;
    }
    /// <summary>
    /// Quantity step for both quantity buttons and their long-press repeat.
    /// </summary>
    int PerNumAdd = 100;
    /// <summary>
    /// Lowers the percentage by 1 down to a per-mode floor: 20 for mode 1, PriceInit for mode 2 and
    /// PriceInit-10 for modes 3 and 4. At the floor it queues tip 28 with the floor substituted for
    /// '@' instead. With PriceInit 100 the floors are 20, 100, 90 and 90.
    /// </summary>
    void P_ReduceBT()
    {
        if (ActID_Set == 1)
        {
            if (Price_Set > Price_ZuiDi)
            {
                Price_Set--;
            }
            else
            {
                string _Tip = (AllText.Text_TipShow[28])[Mainload.SetData[4]].Replace("@", Price_ZuiDi.ToString());
                Mainload.Tip_Show.Add(new List<string> { "1", _Tip });
            }
        }
        else if (ActID_Set == 2)
        {
            if (Price_Set > PriceInit)
            {
                Price_Set--;
            }
            else
            {
                string _Tip = (AllText.Text_TipShow[28])[Mainload.SetData[4]].Replace("@", PriceInit.ToString());
                Mainload.Tip_Show.Add(new List<string> { "1", _Tip });
            }
        }
        else if (ActID_Set == 3)
        {
            if (Price_Set > PriceInit - 10)
            {
                Price_Set--;
            }
            else
            {
                string _Tip = (AllText.Text_TipShow[28])[Mainload.SetData[4]].Replace("@", (PriceInit - 10).ToString());
                Mainload.Tip_Show.Add(new List<string> { "1", _Tip });
            }
        }
        else if (ActID_Set == 4)
        {
            if (Price_Set > PriceInit - 10)
            {
                Price_Set--;
            }
            else
            {
                string _Tip = (AllText.Text_TipShow[28])[Mainload.SetData[4]].Replace("@", (PriceInit - 10).ToString());
                Mainload.Tip_Show.Add(new List<string> { "1", _Tip });
            }
        }
        // The display refreshes even when the value did not change.
        PriceSetShow();
    }
    /// <summary>
    /// Raises the percentage by 1 up to a per-mode ceiling: PriceInit for mode 1, 180 for mode 2
    /// and PriceInit+10 for modes 3 and 4. With PriceInit 100 the ranges are 20-100, 100-180 and
    /// 90-110. At the ceiling, tip 29 shows the limit.
    /// </summary>
    void P_AddBT()
    {
        if (ActID_Set == 1)
        {
            if (Price_Set < PriceInit)
            {
                Price_Set++;
            }
            else
            {
                string _Tip = (AllText.Text_TipShow[29])[Mainload.SetData[4]].Replace("@", PriceInit.ToString());
                Mainload.Tip_Show.Add(new List<string> { "1", _Tip });
            }
        }
        else if (ActID_Set == 2)
        {
            if (Price_Set < Price_ZuiGao)
            {
                Price_Set++;
            }
            else
            {
                string _Tip = (AllText.Text_TipShow[29])[Mainload.SetData[4]].Replace("@", Price_ZuiGao.ToString());
                Mainload.Tip_Show.Add(new List<string> { "1", _Tip });
            }
        }
        else if (ActID_Set == 3)
        {
            if (Price_Set < PriceInit + 10)
            {
                Price_Set++;
            }
            else
            {
                string _Tip = (AllText.Text_TipShow[29])[Mainload.SetData[4]].Replace("@", (PriceInit + 10).ToString());
                Mainload.Tip_Show.Add(new List<string> { "1", _Tip });
            }
        }
        else if (ActID_Set == 4)
        {
            if (Price_Set < PriceInit + 10)
            {
                Price_Set++;
            }
            else
            {
                string _Tip = (AllText.Text_TipShow[29])[Mainload.SetData[4]].Replace("@", (PriceInit + 10).ToString());
                Mainload.Tip_Show.Add(new List<string> { "1", _Tip });
            }
        }
        PriceSetShow();
    }
    /// <summary>
    /// Steps down by 100 and clamps at 0, so 250 goes to 150, then 50, then 0. At 0 it only shows
    /// tip 4.
    /// </summary>
    void N_ReduceBT()
    {
        if (Num_Set > 0)
        {
            Num_Set -= PerNumAdd;
            if (Num_Set < 0)
            {
                Num_Set = 0;
            }
            SetNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[4])[Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Steps up by 100 and clamps at Num_Max, so with Num_Max 250 the values are 100, 200 and 250,
    /// after which tip 30 is shown. If Num_Max is 0 or less, the quantity can never rise above 0.
    /// </summary>
    void N_AddBT()
    {
        if (Num_Set < Num_Max)
        {
            Num_Set += PerNumAdd;
            if (Num_Set > Num_Max)
            {
                Num_Set = Num_Max;
            }
            SetNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[30])[Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Validates in order: the price rule, a quantity above 0, then a per-mode resource check, and
    /// shows the tip for the first check that fails. Modes 1 and 2 require a percentage different
    /// from PriceInit, while modes 3 and 4 accept any percentage in their range. When all checks
    /// pass, the chosen values go to PanelE.
    /// </summary>
    void SureBT()
    {
        if (((ActID_Set == 1 || ActID_Set == 2) && Price_Set != PriceInit) || (ActID_Set == 3 || ActID_Set == 4))
        {
            if (Num_Set > 0)
            {
                if (ActID_Set == 3)
                {
                    // Total cost is the rounded unit price times the quantity: base 50 at 95 gives
                    // 48 per unit, so 200 units need 9600 coins.
                    if (FormulaData.GetCoinsNum() >= Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID_Set][0]) * (Price_Set / 100f)) * Num_Set)
                    {
                        // A second check compares Mainload.FamilyData[5] with the quantity. A
                        // failed coin check gives tip 8, and a failure here gives tip 21.
                        if (int.Parse(Mainload.FamilyData[5]) >= Num_Set)
                        {
                            // PanelA is hidden and PanelE's fields are assigned before it is
                            // activated, so they are in place when it enables. This panel then
                            // hides itself.
                            transform.parent.Find("PanelA").gameObject.SetActive(false);
                            transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().AllMemberSH_Rank = AllMemberSH_Rank;
                            transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().ActID = ActID_Set;
                            transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PropID = PropID_Set;
                            transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PriceBili = Price_Set;
                            transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PropNum = Num_Set;
                            transform.parent.Find("PanelE").gameObject.SetActive(true);
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[21])[Mainload.SetData[4]] });
                        }
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[8])[Mainload.SetData[4]] });
                    }
                }
                else if (ActID_Set == 4)
                {
                    // Stock of the chosen prop comes from Mainload.Prop_have, where each entry
                    // starts with id and count. The first matching entry wins, and an absent prop
                    // counts as 0.
                    int _HaveNum = 0;
                    for (int i = 0; i < Mainload.Prop_have.Count; i++)
                    {
                        if (PropID_Set.ToString() == Mainload.Prop_have[i][0])
                        {
                            _HaveNum = int.Parse(Mainload.Prop_have[i][1]);
                            break;
                        }
                    }
                    if (_HaveNum >= Num_Set)
                    {
                        transform.parent.Find("PanelA").gameObject.SetActive(false);
                        transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().AllMemberSH_Rank = AllMemberSH_Rank;
                        transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().ActID = ActID_Set;
                        transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PropID = PropID_Set;
                        transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PriceBili = Price_Set;
                        transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PropNum = Num_Set;
                        transform.parent.Find("PanelE").gameObject.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[22])[Mainload.SetData[4]] });
                    }
                }
                else
                {
                    // Modes 1 and 2 skip any resource check and go straight to PanelE.
                    transform.parent.Find("PanelA").gameObject.SetActive(false);
                    transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().AllMemberSH_Rank = AllMemberSH_Rank;
                    transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().ActID = ActID_Set;
                    transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PropID = PropID_Set;
                    transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PriceBili = Price_Set;
                    transform.parent.Find("PanelE").GetComponent<CityShangHuiPanelE>().PropNum = Num_Set;
                    transform.parent.Find("PanelE").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[16])[Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[31])[Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// The next opening runs OnEnable again, which resets the quantity, the selection and the mode.
    /// </summary>
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
