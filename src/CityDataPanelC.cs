/*
 * Drives a city money panel. Each time it is enabled, it zeroes four pending coin amounts, reads
 * the clicked city's ID and shows those amounts with the city's two auto-tax flags from
 * Mainload.CityData_now. Typed input (inputA, inputB, inputC, InputD) and paired minus/plus
 * buttons, stepped by FixedUpdate while held, adjust the pending amounts within their caps. Each
 * Act button applies one amount: it hands the add amount to PanelE, takes coins out of the city,
 * collects tax into the player's coins, or pays the player's coins into the city. City fields are
 * strings parsed on every use, so field 9, the city's coin count, must stay an integer string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CityDataPanelC : MonoBehaviour
{
    /// <summary>
    /// Index into Mainload.CityData_now, taken from the first '|' part of
    /// Mainload.City_XianIndex_Click on each enable.
    /// </summary>
    private int CityID;//当前城市ID
    /// <summary>
    /// Step used by all eight minus/plus buttons, per tap or per long-press repeat; for example,
    /// three plus steps from 0 give 30000.
    /// </summary>
    private int PerChangeMoney = 10000;//每次点击改变10k
    /// <summary>
    /// The four pending amounts are reset to 0 on every enable, and neither the input handlers nor
    /// the minus buttons ever set them below 0.
    /// </summary>
    private int Coins_Add;//加减铜钱修改数量
    private int Coins_Back;//回归铜钱修改数量
    private int Coins_Get;//收税的铜钱修改数量
    private int Coins_ZiZhu;//资助的铜钱修改数量

    /// <summary>
    /// Ticks counted since the last long-press step. One counter is shared by all eight minus/plus
    /// buttons, and it rests at 10000 while none is held.
    /// </summary>
    private int CD_Now;

    void Start()
    {
        // Only the Act, close and review buttons get listeners here. The minus/plus buttons are
        // polled through ButtonLongDown in FixedUpdate, and the public input and toggle handlers
        // get no listener in this class.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("Act1_BT").GetComponent<Button>().onClick.AddListener(Act1_BT);
        transform.Find("Act2_BT").GetComponent<Button>().onClick.AddListener(Act2_BT);
        transform.Find("Act3_BT").GetComponent<Button>().onClick.AddListener(Act3_BT);
        transform.Find("Act4_BT").GetComponent<Button>().onClick.AddListener(Act4_BT);
        transform.Find("ShenChaBT").GetComponent<Button>().onClick.AddListener(ShenChaBT);

        // Both run only from Start, so labels and positions are not refreshed if
        // Mainload.SetData[4] changes while this object lives.
        initSize();
        InitShow();
    }

    private void OnEnable()
    {
        // Data must come first because every display lookup in OnEnableShow indexes the city by
        // CityID.
        OnEnableData();
        OnEnableShow();
    }

    private void FixedUpdate()
    {
        // Runs at the fixed timestep, so the long-press repeat rate is counted in fixed ticks, not
        // in rendered frames.
        UpdateAddRemoveBT();
    }

    //ui初始化
    private void initSize()
    {
        // Mainload.SetData[4] is the column used for every AllText lookup below. When it is 0, the
        // tips sit 20 units further right, at x -90 instead of -110, and the auto-tax infos at
        // -145 instead of -165.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("CoinsA").Find("TipA").localPosition = new Vector3(-90, 0, 0);
            transform.Find("CoinsB").Find("TipA").localPosition = new Vector3(-90, 0, 0);
            transform.Find("CoinsC").Find("TipA").localPosition = new Vector3(-90, 0, 0);
            transform.Find("CoinsD").Find("TipA").localPosition = new Vector3(-90, 0, 0);
            transform.Find("AutoGetTax").Find("InfoA").localPosition = new Vector3(-145, 22, 0);
            transform.Find("AutoGetTax").Find("InfoB").localPosition = new Vector3(-145, -22, 0);
        }
        else
        {
            transform.Find("CoinsA").Find("TipA").localPosition = new Vector3(-110, 0, 0);
            transform.Find("CoinsB").Find("TipA").localPosition = new Vector3(-110, 0, 0);
            transform.Find("CoinsC").Find("TipA").localPosition = new Vector3(-110, 0, 0);
            transform.Find("CoinsD").Find("TipA").localPosition = new Vector3(-110, 0, 0);
            transform.Find("AutoGetTax").Find("InfoA").localPosition = new Vector3(-165, 22, 0);
            transform.Find("AutoGetTax").Find("InfoB").localPosition = new Vector3(-165, -22, 0);
        }
    }

    //ui初始化
    private void InitShow()
    {
        // Each label is a fixed row of AllText.Text_UIA read at column Mainload.SetData[4], so
        // these row numbers must match the table.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[907][Mainload.SetData[4]];//标题
        transform.Find("CoinsA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[908][Mainload.SetData[4]];//修改铜钱数量
        transform.Find("CoinsB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[909][Mainload.SetData[4]];//拿回铜钱数量
        transform.Find("CoinsC").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[910][Mainload.SetData[4]];//收本地税
        transform.Find("CoinsD").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1296][Mainload.SetData[4]];//资助本地铜钱
        transform.Find("Act1_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[911][Mainload.SetData[4]];//立刻执行
        transform.Find("Act2_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[912][Mainload.SetData[4]];//立刻执行
        transform.Find("Act3_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[913][Mainload.SetData[4]];//立刻执行
        transform.Find("Act4_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1297][Mainload.SetData[4]];//立刻执行
        transform.Find("AutoGetTax").Find("InfoA").GetComponent<Text>().text = AllText.Text_UIA[419][Mainload.SetData[4]];//本地按照税率自动收益
        transform.Find("AutoGetTax").Find("InfoB").GetComponent<Text>().text = AllText.Text_UIA[332][Mainload.SetData[4]];
        transform.Find("ShenChaBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1702][Mainload.SetData[4]];//审查
    }

    //每次界面打开时关闭时需要初始化的数据
    private void OnEnableData()
    {
        // 10000 is the same idle value the long-press logic uses when nothing is held.
        CD_Now = 10000;
        Coins_Add = 0;
        Coins_Back = 0;
        Coins_Get = 0;
        Coins_ZiZhu = 0;
        // Only the first '|' part is used, and int.Parse throws if it is not a whole number.
        CityID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
    }

    private void OnEnableShow()
    {
        //满足条件则恢复按钮
        if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1" || Mainload.CityData_now[CityID][0][2].Split('|')[0] == "-1")
        {
            transform.Find("Act1_BT").GetComponent<Button>().interactable = true;
            transform.Find("Act2_BT").GetComponent<Button>().interactable = true;
            transform.Find("Act3_BT").GetComponent<Button>().interactable = true;
            transform.Find("AutoGetTax").Find("SelectBT_A").GetComponent<Toggle>().interactable = true;
            transform.Find("AutoGetTax").Find("SelectBT_B").GetComponent<Toggle>().interactable = true;
        }
        else
        {
            transform.Find("Act1_BT").GetComponent<Button>().interactable = false;
            transform.Find("Act2_BT").GetComponent<Button>().interactable = false;
            transform.Find("Act3_BT").GetComponent<Button>().interactable = false;
            transform.Find("AutoGetTax").Find("SelectBT_A").GetComponent<Toggle>().interactable = false;
            transform.Find("AutoGetTax").Find("SelectBT_B").GetComponent<Toggle>().interactable = false;
        }

        // Writes the freshly zeroed amounts into the input fields, so text left over from a
        // previous opening is cleared.
        CoinsAddShow();
        CoinsBackShow();
        CoinsGetShow();
        CoinsZiZhuShow();
        AutoGetTaxShow();
    }

    //加钱数量显示
    private void CoinsAddShow()
    {
        transform.Find("CoinsA").Find("Num").GetComponent<InputField>().text = Coins_Add.ToString();
    }
    //回归数量显示
    private void CoinsBackShow()
    {
        transform.Find("CoinsB").Find("Num").GetComponent<InputField>().text = Coins_Back.ToString();
    }
    //收税数量显示
    private void CoinsGetShow()
    {
        transform.Find("CoinsC").Find("Num").GetComponent<InputField>().text = Coins_Get.ToString();
    }
    //资助数量显示
    private void CoinsZiZhuShow()
    {
        transform.Find("CoinsD").Find("Num").GetComponent<InputField>().text = Coins_ZiZhu.ToString();
    }
    //收税勾显示
    private void AutoGetTaxShow()
    {
        // Field 25 drives SelectBT_A and field 26 drives SelectBT_B. Only the exact string "0"
        // shows as off; any other value shows as on.
        if (Mainload.CityData_now[CityID][0][25] == "0")
        {
            transform.Find("AutoGetTax").Find("SelectBT_A").GetComponent<Toggle>().isOn = false;
        }
        else
        {
            transform.Find("AutoGetTax").Find("SelectBT_A").GetComponent<Toggle>().isOn = true;
        }

        if (Mainload.CityData_now[CityID][0][26] == "0")
        {
            transform.Find("AutoGetTax").Find("SelectBT_B").GetComponent<Toggle>().isOn = false;
        }
        else
        {
            transform.Find("AutoGetTax").Find("SelectBT_B").GetComponent<Toggle>().isOn = true;
        }
    }

    //铜钱金额修改
    public void inputA()
    {
        // Unlike the other three inputs, the add amount has no upper cap. A valid value is kept
        // without rewriting the field, so the typed text stays as entered.
        if (transform.Find("CoinsA").Find("Num").GetComponent<InputField>().text != "")
        {
            // Text that is not a whole number, such as a lone minus sign or a number beyond the int
            // range, counts as -1 when it starts with "-" and as int.MaxValue otherwise. Empty text
            // and negative numbers are reset to 0 here.
            int inputValue = FormulaData.InputNum(transform.Find("CoinsA").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                Coins_Add = inputValue;
            }
            else
            {
                Coins_Add = 0;
                CoinsAddShow();
            }
        }
        else
        {
            Coins_Add = 0;
            CoinsAddShow();
        }
    }
    

    //将铜钱从本地拿走，放回钱庄去
    public void inputB()
    {
        // Caps the take-back amount at the city's coins in field 9. For example, with 35000 in the
        // city, typing 50000 sets Coins_Back to 35000 and writes 35000 back into the field.
        if (transform.Find("CoinsB").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("CoinsB").Find("Num").GetComponent<InputField>().text);
            //非负数
            if (inputValue >= 0)
            {
                //小于城市铜钱总数
                if (inputValue <= int.Parse(Mainload.CityData_now[CityID][0][9]))
                {
                    Coins_Back = inputValue;
                }
                else
                {
                    Coins_Back = int.Parse(Mainload.CityData_now[CityID][0][9]);
                    // Keeps the amount at 0 when the city's balance is negative.
                    if (Coins_Back < 0)
                    {
                        Coins_Back = 0;
                    }
                    transform.Find("CoinsB").Find("Num").GetComponent<InputField>().text = Coins_Back.ToString();
                }
            }
            else
            {
                Coins_Back = 0;
                CoinsBackShow();
            }
        }
        else
        {
            Coins_Back = 0;
            CoinsBackShow();
        }
    }

    //只能收取10%的税
    public void inputC()
    {
        if (transform.Find("CoinsC").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("CoinsC").Find("Num").GetComponent<InputField>().text);
            //非负数
            if (inputValue >= 0)
            {
                //小于收本地税
                if (inputValue <= float.Parse(Mainload.CityData_now[CityID][0][9]) * 0.1f)
                {
                    Coins_Get = inputValue;
                }
                else
                {
                    Coins_Get = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID][0][9]) * 0.1f);
                    if (Coins_Get < 0)
                    {
                        Coins_Get = 0;
                    }
                    transform.Find("CoinsC").Find("Num").GetComponent<InputField>().text = Coins_Get.ToString();
                }
            }
            else
            {
                Coins_Get = 0;
                CoinsGetShow();
            }
        }
        else
        {
            Coins_Get = 0;
            CoinsGetShow();
        }
    }

    //铜钱不能超过自己拥有的数量
    public void InputD()
    {
        if (transform.Find("CoinsD").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("CoinsD").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                // Caps the grant at FormulaData.GetCoinsNum(), the same amount Act4_BT later
                // removes through ChangeCoins(-Coins_ZiZhu). The count is read again when
                // clamping.
                if (inputValue <= FormulaData.GetCoinsNum())
                {
                    Coins_ZiZhu = inputValue;
                }
                else
                {
                    Coins_ZiZhu = FormulaData.GetCoinsNum();
                    if (Coins_ZiZhu < 0)
                    {
                        Coins_ZiZhu = 0;
                    }
                    transform.Find("CoinsD").Find("Num").GetComponent<InputField>().text = Coins_ZiZhu.ToString();
                }
            }
            else
            {
                Coins_ZiZhu = 0;
                CoinsZiZhuShow();
            }
        }
        else
        {
            Coins_ZiZhu = 0;
            CoinsZiZhuShow();
        }
    }

    //本地自动收税，回归前
    public void AutoGetTaxSetA()
    {
        // Writes the toggle state into field 25 as "0" or "1" when this runs; no Act button is
        // needed to store it.
        if (transform.Find("AutoGetTax").Find("SelectBT_A").GetComponent<Toggle>().isOn == false)
        {
            Mainload.CityData_now[CityID][0][25] = "0";
        }
        else
        {
            Mainload.CityData_now[CityID][0][25] = "1";
        }
    }

    //本地自动收税，回归后
    public void AutoGetTaxSetB()
    {
        // Same as AutoGetTaxSetA, but for field 26 and SelectBT_B.
        if (transform.Find("AutoGetTax").Find("SelectBT_B").GetComponent<Toggle>().isOn == false)
        {
            Mainload.CityData_now[CityID][0][26] = "0";
        }
        else
        {
            Mainload.CityData_now[CityID][0][26] = "1";
        }
    }


    //长按时间间隔
    private void UpdateAddRemoveBT()
    {
        //R1_BT长按
        if (transform.Find("R1_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            // Each held tick adds 1 to CD_Now, and once it reaches Mainload.ButtonLongDownCD the
            // step runs and the counter restarts at 0. Because the idle value is 10000, a fresh
            // hold steps on its first tick whenever the CD is at most 10000, then repeats every
            // CD+1 ticks.
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R1_BT();
            }
        }
        //A1_BT长按
        else if (transform.Find("A1_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A1_BT();
            }
        }
        //R2_BT长按
        else if (transform.Find("R2_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R2_BT();
            }
        }
        //A2_BT长按
        else if (transform.Find("A2_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A2_BT();
            }
        }
        //R3_BT长按
        else if (transform.Find("R3_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R3_BT();
            }
        }
        //A3_BT长按
        else if (transform.Find("A3_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A3_BT();
            }
        }
        //R4_BT长按
        else if (transform.Find("R4_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R4_BT();
            }
        }
        //A4_BT长按
        else if (transform.Find("A4_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A4_BT();
            }
        }
        //否则
        else
        {
            // Releasing every button restores the idle value, so the next hold starts again as
            // traced above.
            CD_Now = 10000;
        }
    }

    //减少加钱数量
    private void R1_BT()
    {
        // Steps down by 10000 and floors at 0, for example 25000 → 15000 → 5000 → 0. At 0 it
        // queues a tip instead.
        if (Coins_Add > 0)
        {
            Coins_Add -= PerChangeMoney;
            if (Coins_Add < 0)
            {
                Coins_Add = 0;
            }
            CoinsAddShow();
        }
        else
        {
            // Tips are queued on Mainload.Tip_Show as [kind, text]. In this class, "1" marks a
            // refusal and "0" marks a completed action.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    //添加加钱数量
    private void A1_BT()
    {
        // No cap, so this button can raise the add amount without limit.
        Coins_Add += PerChangeMoney;
        CoinsAddShow();
    }

    //立刻执行添加金额的操作
    private void Act1_BT()
    {
        //存在钱就添加
        if (Coins_Add > 0)
        {
            // The amount is set on sibling PanelE before that panel is activated, so it is in
            // place when PanelE is enabled. This panel then hides itself.
            transform.parent.Find("PanelE").GetComponent<CityDataPanelE>().MoneyNum_Add = Coins_Add;
            transform.parent.Find("PanelE").gameObject.SetActive(true);
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    //减少拿回钱数量
    private void R2_BT()
    {
        if (Coins_Back > 0)
        {
            Coins_Back-=PerChangeMoney;
            if (Coins_Back < 0)
            {
                Coins_Back = 0;
            }
            CoinsBackShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    //添加拿回钱数量
    private void A2_BT()
    {
        // Three cases against the city's coins C: below C-10000 it adds a full step, within the
        // last step it snaps to C, and at C or above it shows a tip. With C = 35000, 20000 → 30000
        // → 35000, then the tip.
        if (Coins_Back < int.Parse(Mainload.CityData_now[CityID][0][9]) - PerChangeMoney)
        {
            Coins_Back += PerChangeMoney;
            CoinsBackShow();
        }
        //如果达到边界
        else if (Coins_Back >= int.Parse(Mainload.CityData_now[CityID][0][9]) - PerChangeMoney && Coins_Back < int.Parse(Mainload.CityData_now[CityID][0][9]))
        {
            Coins_Back = int.Parse(Mainload.CityData_now[CityID][0][9]);
            CoinsBackShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    //立刻执行拿回金额的操作
    private void Act2_BT()
    {
        if (Coins_Back > 0)
        {
            // The result of FormulaData.MinYuanChangeForMoney is taken from field 8 and reported
            // in the tip, while field 9 drops by the full Coins_Back.
            int _Getnum = FormulaData.MinYuanChangeForMoney(Coins_Back, CityID, -1, 1);
            
            //铜钱数量改变
            Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) - Coins_Back).ToString();
            // Field 8 is floored at 0 after subtracting. Field 9 gets no floor here; inputB and
            // A2_BT capped Coins_Back at field 9.
            Mainload.CityData_now[CityID][0][8] = (int.Parse(Mainload.CityData_now[CityID][0][8]) - _Getnum).ToString();
            if (int.Parse(Mainload.CityData_now[CityID][0][8]) < 0)
            {
                Mainload.CityData_now[CityID][0][8] = "0";
            }

            //拿走提示
            if (_Getnum > 0)
            {
                // '@' is replaced by the amount taken from field 8, and no tip is queued when that
                // amount is 0.
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[19][Mainload.SetData[4]].Replace("@", _Getnum.ToString()) });
            }
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    //减少收税线
    private void R3_BT()
    {
        // Same 10000 step and 0 floor as R1_BT, applied to the tax amount.
        if (Coins_Get > 0)
        {
            Coins_Get -= PerChangeMoney;
            if (Coins_Get < 0)
            {
                Coins_Get = 0;
            }
            CoinsGetShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    //添加收税线
    private void A3_BT()
    {
        // Adds a step only while a full step still fits below the rounded-up 10% cap T. With
        // 123456 city coins T = 12346, so from 0 one press gives 10000, and the next shows the tip
        // because 10000 is not below 2346.
        if (Coins_Get < Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID][0][9]) * 0.1f) - PerChangeMoney)
        {
            Coins_Get += PerChangeMoney;
            CoinsGetShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    //立刻执行收税的操作
    private void Act3_BT()
    {
        if (Coins_Get > 0)
        {
            // The player gains Coins_Get and field 9 loses the same amount, so this action moves
            // coins rather than creating them.
            FormulaData.ChangeCoins(Coins_Get);//玩家添加钱
            Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) - Coins_Get).ToString();//城市铜钱总数改变
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", Coins_Get.ToString()) });
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    //减少资助
    private void R4_BT()
    {
        if (Coins_ZiZhu > 0)
        {
            Coins_ZiZhu -= PerChangeMoney;
            if (Coins_ZiZhu < 0)
            {
                Coins_ZiZhu = 0;
            }
            CoinsZiZhuShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[183][Mainload.SetData[4]] });
        }
    }

    //添加资助
    private void A4_BT()
    {
        // Same three-way stepping as A2_BT, but against the player's coins, read fresh for each
        // comparison.
        if (Coins_ZiZhu < FormulaData.GetCoinsNum() - PerChangeMoney)
        {
            Coins_ZiZhu += PerChangeMoney;
            CoinsZiZhuShow();
        }
        else if (Coins_ZiZhu < FormulaData.GetCoinsNum())
        {
            Coins_ZiZhu = FormulaData.GetCoinsNum();
            CoinsZiZhuShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[185][Mainload.SetData[4]] });
        }
    }

    //立即执行资助
    private void Act4_BT()
    {
        if (Coins_ZiZhu > 0)
        {
            // The player pays and the city gains. FormulaData.AddRelax_AddCoinsToJunXian then
            // turns the amount into the float _Hao, which the branch below scales into a reward.
            FormulaData.ChangeCoins(-Coins_ZiZhu);//玩家花钱
            Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) + Coins_ZiZhu).ToString();//城市铜钱总数改变
            float _Hao = FormulaData.AddRelax_AddCoinsToJunXian(Coins_ZiZhu, 1);

            //不是急逃和被冲走
            if (Mainload.CityData_now[CityID][0][1] != "-2|null" && Mainload.CityData_now[CityID][0][1].Split('|')[0] != "-1")
            {
                // _Name[0] is the name placed in the tip, and _Name[1] is parsed as an int index
                // into the member tables.
                List<string> _Name = FormulaData.GetMemberName_MemberIndex(int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]), Mainload.CityData_now[CityID][0][1].Split('|')[1]);
                float _Nums = 0;
                //悍门的话就全部加给主角
                if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-100")
                {
                    // Code "-100" uses Member_Hanmen: 40 times _Hao (for example, _Hao 0.5 gives
                    // 20) is passed with that member's field 15 to YiBaiNumChange, and the result
                    // is stored back.
                    _Nums = _Hao * 40;
                    Mainload.Member_Hanmen[int.Parse(_Name[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(_Name[1])][15], _Nums.ToString(), true);
                }
                //不是悍门按照比例
                else
                {
                    // Every other code delegates to FormulaData.RelaxChangeShiJia, whose return
                    // value is the amount shown in the tip.
                    _Nums = FormulaData.RelaxChangeShiJia(int.Parse(_Name[1]), _Hao, int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]), 0);
                }
                // '@' receives the member's name and '$' receives the reward amount.
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[23][Mainload.SetData[4]].Replace("@", _Name[0]).Replace("$", _Nums.ToString()) });
            }
            //是急逃和被冲走
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[255][Mainload.SetData[4]].Replace("@", Coins_ZiZhu.ToString())});
            }
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[184][Mainload.SetData[4]] });
        }
    }

    //打开审查界面
    private void ShenChaBT()
    {
        // Review opens only when the first part of Mainload.Guan_JingCheng[0][3] is "-1". It swaps
        // panels by activating sibling PanelK and hiding this one.
        if (Mainload.Guan_JingCheng[0][3].Split('|')[0] == "-1")
        {
            transform.parent.Find("PanelK").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[375][Mainload.SetData[4]] });
        }
    }

    private void CloseBT()
    {
        // Hiding discards any pending amounts, because OnEnableData zeroes them on the next
        // opening. Toggle flags were already written to the city data.
        gameObject.SetActive(false);
    }
}
