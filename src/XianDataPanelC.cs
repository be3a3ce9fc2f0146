/*
 * Lets the player review and move money for one county, whose city and county come from the
 * "city|county" string in Mainload.City_XianIndex_Click; that county's row is
 * Mainload.CityData_now[CityID][XianID + 1]. Each time the panel is enabled it clears four pending
 * amounts and refreshes the screen from that row: field 7 is the balance that caps the second and
 * third amounts, and field 8 backs the toggle. The amounts change through the input handlers or
 * through held plus/minus buttons, which FixedUpdate polls. Each Act button checks its amount,
 * writes the change into shared Mainload and FormulaData state, posts a message to
 * Mainload.Tip_Show and then closes the panel. The first Act button does not write; it passes its
 * amount to the sibling PanelE.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class XianDataPanelC : MonoBehaviour
{
    /// <summary>
    /// Parsed again from the click string on every enable, so one panel instance can serve
    /// different counties in turn.
    /// </summary>
    private int CityID;
    private int XianID;

    /// <summary>
    /// Amounts waiting to be committed. They are reset to 0 on every enable, and only the matching
    /// Act button writes them to game data.
    /// </summary>
    private int Coins_Add;
    private int Coins_Back;
    private int Coins_Get;
    private int Coins_ZiZhu;

    /// <summary>
    /// Frame counter for repeating a held button. 10000 means no button is held, so the first tick
    /// of a press fires at once whenever ButtonLongDownCD is at most 10000.
    /// </summary>
    private int CD_Now;
    /// <summary>
    /// Step used by every plus/minus button: 10000 per repeat.
    /// </summary>
    private int PerChangeMoney = 10000;

    /// <summary>
    /// Only the Act, close and ShenCha buttons get onClick listeners here. The R and A buttons act
    /// only through the long-press polling in UpdateAddRemoveBT.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("Act1_BT").GetComponent<Button>().onClick.AddListener(Act1_BT);
        transform.Find("Act2_BT").GetComponent<Button>().onClick.AddListener(Act2_BT);
        transform.Find("Act3_BT").GetComponent<Button>().onClick.AddListener(Act3_BT);
        transform.Find("Act4_BT").GetComponent<Button>().onClick.AddListener(Act4_BT);
        transform.Find("ShenChaBT").GetComponent<Button>().onClick.AddListener(ShenChaBT);
        initSize();
        InitShow();
    }

    /// <summary>
    /// Unity runs OnEnable before Start when the panel first becomes active, so the data is read
    /// before the listeners and static labels exist. OnEnableData must run first because
    /// OnEnableShow indexes the row with CityID and XianID.
    /// </summary>
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void FixedUpdate()
    {
        UpdateAddRemoveBT();
    }

    /// <summary>
    /// Mainload.SetData[4] also picks the text column in InitShow. When it is 0 the labels sit 20
    /// units further right than for any other value.
    /// </summary>
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("CoinsA").Find("TipA").localPosition = new Vector3(-90, 0, 0);
            transform.Find("CoinsB").Find("TipA").localPosition = new Vector3(-90, 0, 0);
            transform.Find("CoinsC").Find("TipA").localPosition = new Vector3(-90, 0, 0);
            transform.Find("CoinsD").Find("TipA").localPosition = new Vector3(-90, 0, 0);
            transform.Find("AutoGetTax").Find("Info").localPosition = new Vector3(-145, 0, 0);
        }
        else
        {
            transform.Find("CoinsA").Find("TipA").localPosition = new Vector3(-110, 0, 0);
            transform.Find("CoinsB").Find("TipA").localPosition = new Vector3(-110, 0, 0);
            transform.Find("CoinsC").Find("TipA").localPosition = new Vector3(-110, 0, 0);
            transform.Find("CoinsD").Find("TipA").localPosition = new Vector3(-110, 0, 0);
            transform.Find("AutoGetTax").Find("Info").localPosition = new Vector3(-165, 0, 0);
        }
    }

    void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[907][Mainload.SetData[4]];
        transform.Find("CoinsA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[908][Mainload.SetData[4]];
        transform.Find("CoinsB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[909][Mainload.SetData[4]];
        transform.Find("CoinsC").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[910][Mainload.SetData[4]];
        transform.Find("CoinsD").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1296][Mainload.SetData[4]];
        transform.Find("Act1_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[911][Mainload.SetData[4]];
        transform.Find("Act2_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[912][Mainload.SetData[4]];
        transform.Find("Act3_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[913][Mainload.SetData[4]];
        transform.Find("Act4_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1297][Mainload.SetData[4]];
        transform.Find("AutoGetTax").Find("Info").GetComponent<Text>().text = AllText.Text_UIA[332][Mainload.SetData[4]];
        transform.Find("ShenChaBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1702][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        CD_Now = 10000;
        Coins_Add = 0;
        Coins_Back = 0;
        Coins_Get = 0;
        Coins_ZiZhu = 0;
        // Throws if the click string has fewer than two '|' parts or if either part is not an
        // integer.
        CityID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
        XianID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]);
    }

    void OnEnableShow()
    {
        // Act buttons 1 to 3 and the toggle are usable only when field 0 or field 1 of the row
        // starts with "-1". Act4 and ShenChaBT stay usable either way.
        if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1" || Mainload.CityData_now[CityID][XianID + 1][1].Split('|')[0] == "-1")
        {
            transform.Find("Act1_BT").GetComponent<Button>().interactable = true;
            transform.Find("Act2_BT").GetComponent<Button>().interactable = true;
            transform.Find("Act3_BT").GetComponent<Button>().interactable = true;
            transform.Find("AutoGetTax").Find("SelectBT").GetComponent<Toggle>().interactable = true;
        }
        else
        {
            transform.Find("Act1_BT").GetComponent<Button>().interactable = false;
            transform.Find("Act2_BT").GetComponent<Button>().interactable = false;
            transform.Find("Act3_BT").GetComponent<Button>().interactable = false;
            transform.Find("AutoGetTax").Find("SelectBT").GetComponent<Toggle>().interactable = false;
        }
        CoinsAddShow();
        CoinsBackShow();
        CoinsGetShow();
        CoinsZiZhuShow();
        AutoGetTaxShow(); 
    }

    void CoinsAddShow()
    {
        transform.Find("CoinsA").Find("Num").GetComponent<InputField>().text = Coins_Add.ToString();
    }

    void CoinsBackShow()
    {
        transform.Find("CoinsB").Find("Num").GetComponent<InputField>().text = Coins_Back.ToString();
    }

    void CoinsGetShow()
    {
        transform.Find("CoinsC").Find("Num").GetComponent<InputField>().text = Coins_Get.ToString();
    }

    void CoinsZiZhuShow()
    {
        transform.Find("CoinsD").Find("Num").GetComponent<InputField>().text = Coins_ZiZhu.ToString();
    }

    void AutoGetTaxShow()
    {
        // Only the exact string "0" turns the toggle off; any other value shows it as on.
        if(Mainload.CityData_now[CityID][XianID + 1][8] == "0")
        {
            transform.Find("AutoGetTax").Find("SelectBT").GetComponent<Toggle>().isOn = false;
        }
        else
        {
            transform.Find("AutoGetTax").Find("SelectBT").GetComponent<Toggle>().isOn = true;
        }
    }

    //输入框判定
    public void InputA()
    {
        // Empty text or a negative parse result sets the amount to 0 and writes 0 back into the
        // field. There is no upper limit for this amount.
        if (transform.Find("CoinsA").Find("Num").GetComponent<InputField>().text != "")
        {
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

    public void InputB()
    {
        if (transform.Find("CoinsB").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("CoinsB").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                // Capped by the balance in field 7. For example, with a balance of 25000 a typed
                // 30000 becomes 25000 and is written back. A negative balance gives a cap that is
                // raised to 0.
                if (inputValue <= int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]))
                {
                    Coins_Back = inputValue;
                }
                else
                {
                    Coins_Back = int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]);
                    if(Coins_Back < 0)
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

    public void InputC()
    {
        if (transform.Find("CoinsC").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("CoinsC").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                // The limit is one tenth of field 7 as a float, and the clamped value is floored.
                // For example, a balance of 25000 gives a cap of 2500, so a typed 3000 is
                // rewritten as 2500.
                if (inputValue <= float.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) * 0.1f)
                {
                    Coins_Get = inputValue;
                }
                else
                {
                    Coins_Get = Mathf.FloorToInt(float.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) * 0.1f);
                    if(Coins_Get < 0)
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

    public void InputD()
    {
        if (transform.Find("CoinsD").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("CoinsD").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                // Capped by the coin total FormulaData.GetCoinsNum returns. That total is read
                // twice when clamping.
                if (inputValue <= FormulaData.GetCoinsNum())
                {
                    Coins_ZiZhu = inputValue;
                }
                else
                {
                    Coins_ZiZhu = FormulaData.GetCoinsNum();
                    if(Coins_ZiZhu < 0)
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

    /// <summary>
    /// Writes the toggle state straight into field 8, using the same "0"/"1" encoding that
    /// AutoGetTaxShow reads.
    /// </summary>
    public void AutoGetTaxSet()
    {
        if (!transform.Find("AutoGetTax").Find("SelectBT").GetComponent<Toggle>().isOn)
        {
            Mainload.CityData_now[CityID][XianID + 1][8] = "0";
        }
        else
        {
            Mainload.CityData_now[CityID][XianID + 1][8] = "1";
        }
    }

    //长按事件判定
    private void UpdateAddRemoveBT()
    {
        // Buttons are checked in a fixed order, so only the first held button acts on a tick, and
        // all of them share CD_Now. After a fire the counter restarts at 0 and must climb back to
        // Mainload.ButtonLongDownCD. With a value of 5 the button fires on the first tick and then
        // every 6 ticks.
        if (transform.Find("R1_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if(CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R1_BT();
            }
        }
        else if(transform.Find("A1_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else if(transform.Find("A2_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else if(transform.Find("A3_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else
        {
            // Releasing every button restores the sentinel, so the next press fires immediately.
            CD_Now = 10000;
        }
    }

    private void R1_BT()
    {
        // Subtracts one step and stops at 0. For example, 15000 becomes 5000 and then 0. Pressing
        // at 0 shows tip 183.
        if(Coins_Add > 0)
        {
            Coins_Add -= PerChangeMoney;
            if (Coins_Add < 0) { Coins_Add = 0; }
            CoinsAddShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[183][Mainload.SetData[4]] });
        }
    }

    private void A1_BT()
    {
        // No cap, so holding this button keeps adding 10000 per repeat.
        Coins_Add += PerChangeMoney;
        CoinsAddShow();
    }

    private void Act1_BT()
    {
        if(Coins_Add > 0)
        {
            // The amount is assigned before PanelE is activated, so anything PanelE runs on
            // activation already sees it.
            transform.parent.Find("PanelE").GetComponent<XianDataPanelE>().MoneyNum_Add = Coins_Add;
            transform.parent.Find("PanelE").gameObject.SetActive(true);
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[184][Mainload.SetData[4]]});
        }
    }

    private void R2_BT()
    {
        if (Coins_Back > 0)
        {
            Coins_Back -= PerChangeMoney;
            if (Coins_Back < 0) { Coins_Back = 0; }
            CoinsBackShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[183][Mainload.SetData[4]] });
        }
    }

    private void A2_BT()
    {
        // Three cases, shown with a balance of 25000: 0 goes to 10000 and then 20000 while the
        // amount is below balance minus step. Next, 20000 snaps to exactly 25000. At the balance,
        // tip 185 is shown. A negative balance goes straight to the tip.
        if(Coins_Back < int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) - PerChangeMoney)
        {
            Coins_Back += PerChangeMoney;
            CoinsBackShow();
        }
        else if(Coins_Back >= int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) - PerChangeMoney && Coins_Back < int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]))
        {
            Coins_Back = int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]);
            CoinsBackShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[185][Mainload.SetData[4]]});
        }
    }

    private void Act2_BT()
    {
        if(Coins_Back > 0)
        {
            // minYuanDrop is taken while field 7 still holds the funds before the withdrawal. Moving it
            // below the subtraction changes what it sees.
            int minYuanDrop = FormulaData.MinYuanChangeForMoney(Coins_Back, CityID, XianID, 1);
            // Field 7 is reduced by the whole amount without a floor. Field 4 is then reduced by
            // minYuanDrop and raised back to 0 if the result is negative.
            Mainload.CityData_now[CityID][XianID + 1][7] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) - Coins_Back).ToString();
            Mainload.CityData_now[CityID][XianID + 1][4] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][4]) - minYuanDrop).ToString();
            if(int.Parse(Mainload.CityData_now[CityID][XianID + 1][4]) < 0)
            {
                Mainload.CityData_now[CityID][XianID + 1][4] = "0";
            }
            // The tip about the field 4 drop appears only when the drop is positive.
            if(minYuanDrop > 0)
            {
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[186][Mainload.SetData[4]].Replace("@", minYuanDrop.ToString()) });
            }
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[184][Mainload.SetData[4]] });
        }
    }

    private void R3_BT()
    {
        if (Coins_Get > 0)
        {
            Coins_Get -= PerChangeMoney;
            if (Coins_Get < 0) { Coins_Get = 0; }
            CoinsGetShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[183][Mainload.SetData[4]] });
        }
    }

    private void A3_BT()
    {
        // The cap is one tenth of field 7, floored. Unlike A2_BT there is no snap to the exact
        // cap. With a balance of 250000 the cap is 25000: the amount goes 0, 10000, 20000, and
        // then the tip shows, so 25000 can only be reached by typing it. Any cap of 10000 or less
        // blocks the button from the start.
        if (Coins_Get < Mathf.FloorToInt(float.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) * 0.1f) - PerChangeMoney)
        {
            Coins_Get += PerChangeMoney;
            CoinsGetShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[185][Mainload.SetData[4]]});
        }
    }

    private void Act3_BT()
    {
        if(Coins_Get > 0)
        {
            // The amount goes to FormulaData.ChangeCoins as a positive value and is subtracted
            // from field 7. Act4 does the reverse with a negated amount.
            FormulaData.ChangeCoins(Coins_Get);
            Mainload.CityData_now[CityID][XianID + 1][7] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) - Coins_Get).ToString();
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", Coins_Get.ToString()) });
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[184][Mainload.SetData[4]] });
        }
    }

    private void R4_BT()
    {
        if (Coins_ZiZhu > 0)
        {
            // Same step-down rule as R1_BT, stopping at 0 and showing tip 183 when already empty.
            Coins_ZiZhu -= PerChangeMoney;
            if (Coins_ZiZhu < 0) { Coins_ZiZhu = 0; }
            CoinsZiZhuShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[183][Mainload.SetData[4]] });
        }
    }

    private void A4_BT()
    {
        // Same three-way stepping as A2_BT, with FormulaData.GetCoinsNum() as the cap, which may
        // be read up to three times.
        if (Coins_ZiZhu < FormulaData.GetCoinsNum() - PerChangeMoney)
        {
            Coins_ZiZhu += PerChangeMoney;
            CoinsZiZhuShow();
        }
        else if(Coins_ZiZhu < FormulaData.GetCoinsNum())
        {
            Coins_ZiZhu = FormulaData.GetCoinsNum();
            CoinsZiZhuShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[185][Mainload.SetData[4]] });
        }
    }

    private void Act4_BT()
    {
        if(Coins_ZiZhu > 0)
        {
            // Money moves first: the amount is negated for ChangeCoins and added to field 7.
            // relax_add is then computed from the same amount and decides what any member named in
            // field 0 receives.
            FormulaData.ChangeCoins(-Coins_ZiZhu);
            Mainload.CityData_now[CityID][XianID + 1][7] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) + Coins_ZiZhu).ToString();
            var relax_add = FormulaData.AddRelax_AddCoinsToJunXian(Coins_ZiZhu, 0);
            // Field 0 holds a pair of parts separated by '|'. A member is credited only when field
            // 0 is not "-2|null" and its first part is not "-1". Otherwise tip 255 just reports
            // the amount.
            if (Mainload.CityData_now[CityID][XianID + 1][0] != "-2|null" && Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] != "-1")
            {
                var ShiJiaTip = FormulaData.GetMemberName_MemberIndex(int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]), Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1]);
                var ShiJia_Yuan = 0f;
                // For a first part of "-100", the amount is relax_add times 40 (for example 3
                // gives 120). It is added to field 15 of the Member_Hanmen entry at the index
                // GetMemberName_MemberIndex returns. For other first parts, RelaxChangeShiJia
                // applies the change and returns the amount to report.
                if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-100")
                {
                    ShiJia_Yuan = relax_add * 40;
                    Mainload.Member_Hanmen[int.Parse(ShiJiaTip[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(ShiJiaTip[1])][15], ShiJia_Yuan.ToString(), true);
                }
                else
                {
                    ShiJia_Yuan = FormulaData.RelaxChangeShiJia(int.Parse(ShiJiaTip[1]), relax_add, int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]), 0);
                }
                // In tip 23, '@' is replaced by the member name and '$' by the credited amount.
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[23][Mainload.SetData[4]].Replace("@", ShiJiaTip[0]).Replace("$", ShiJia_Yuan.ToString()) });
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[255][Mainload.SetData[4]].Replace("@", Coins_ZiZhu.ToString()) });
            }
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[184][Mainload.SetData[4]] });
        }
    }

    private void ShenChaBT()
    {
        // PanelK opens only when the first part of Guan_JingCheng[0][3] is "-1". Otherwise tip 375
        // is shown and this panel stays open.
        if (Mainload.Guan_JingCheng[0][3].Split('|')[0] == "-1")
        {
            transform.parent.Find("PanelK").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[375][Mainload.SetData[4]] });
        }
    }

    private void CloseBT()
    {
        // Deactivating is enough to drop the pending amounts, because OnEnableData resets them on
        // the next open.
        gameObject.SetActive(false);
    }

    

}
