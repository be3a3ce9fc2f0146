using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class XianDataPanelB : MonoBehaviour
{
    /// <summary>
    /// Step size for the R1/A1 and R2/A2 buttons, settable in the inspector.
    /// </summary>
    [SerializeField]
    int PerChangeJun = 500;
	/// <summary>
	/// Step size for the R3/A3 buttons.
	/// </summary>
	[SerializeField]
	int PerChangeMoney = 10000;

    /// <summary>
    /// Both indices are re-read on every enable, so the panel always works on the slot last written
    /// to City_XianIndex_Click.
    /// </summary>
    int CityID;
    int XianID;

    /// <summary>
    /// The three pending amounts. They stay at 0 or above, and they change the game data only when
    /// an Act button commits them.
    /// </summary>
    int JunNum_Reduce;
    int JunNum_Add;
    int JunMoney_Add;

    /// <summary>
    /// Counts fixed steps while a step button is held. It is parked at 10000 when nothing is held.
    /// </summary>
    int CD_Now;

    /// <summary>
    /// Wires the five click buttons. The six R/A step buttons are not wired here, because
    /// updateAddReduceBT polls them instead.
    /// </summary>
    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate
        {
            CloseBT();
        });

        this.transform.Find("Act1_BT").GetComponent<Button>().onClick.AddListener(delegate
        {
            Act1_BT();
        });
        this.transform.Find("Act2A_BT").GetComponent<Button>().onClick.AddListener(delegate
        {
            Act2A_BT();
        });
        this.transform.Find("Act2B_BT").GetComponent<Button>().onClick.AddListener(delegate
        {
            Act2B_BT();
        });
        this.transform.Find("Act3_BT").GetComponent<Button>().onClick.AddListener(delegate
        {
            Act3_BT();
        });


        initSize();

        initShow();
    }

    /// <summary>
    /// Runs each time the panel is shown, so amounts left over from a closed visit are discarded
    /// and the fields are redrawn from zero.
    /// </summary>
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// Polling in FixedUpdate ties the repeat rate to the fixed timestep rather than to the frame
    /// rate.
    /// </summary>
    void FixedUpdate()
    {
        updateAddReduceBT();
    }

    /// <summary>
    /// Branches on the same SetData[4] value that picks the text column in initShow. Value 0 gets
    /// size 18 and x = -312, and any other value gets size 16 and x = -288.
    /// </summary>
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("TipAA").GetComponent<Text>().fontSize = 18;

            this.transform.Find("JunDataA").GetComponent<Text>().fontSize = 18;
            this.transform.Find("JunDataB").GetComponent<Text>().fontSize = 18;

            this.transform.Find("JunDataC").Find("TipA").GetComponent<Text>().fontSize = 18;
            this.transform.Find("JunDataC").localPosition = new Vector3(-312, -46, 0);
        }
        else
        {
            this.transform.Find("TipAA").GetComponent<Text>().fontSize = 16;

            this.transform.Find("JunDataA").GetComponent<Text>().fontSize = 16;
            this.transform.Find("JunDataB").GetComponent<Text>().fontSize = 16;

            this.transform.Find("JunDataC").Find("TipA").GetComponent<Text>().fontSize = 16;
            this.transform.Find("JunDataC").localPosition = new Vector3(-288, -46, 0);
        }
    }

    /// <summary>
    /// Every label reads column SetData[4] of its AllText.Text_UIA row, so that setting must be a
    /// valid column index.
    /// </summary>
    void initShow()
    {
        this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[900][Mainload.SetData[4]];

        this.transform.Find("Act1_BT").Find("Text").GetComponent<Text>().text= AllText.Text_UIA[901][Mainload.SetData[4]];
        this.transform.Find("Act2A_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[902][Mainload.SetData[4]];
        this.transform.Find("Act2B_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[903][Mainload.SetData[4]];
        this.transform.Find("Act3_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[904][Mainload.SetData[4]];

        this.transform.Find("JunDataC").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[473][Mainload.SetData[4]];
        this.transform.Find("JunDataA").GetComponent<Text>().text = AllText.Text_UIA[905][Mainload.SetData[4]];
        this.transform.Find("JunDataB").GetComponent<Text>().text = AllText.Text_UIA[906][Mainload.SetData[4]];
        this.transform.Find("TipAA").GetComponent<Text>().text = AllText.Text_UIA[1387][Mainload.SetData[4]];
    }

    /// <summary>
    /// Setting CD_Now to 10000 here makes the first held fixed step fire as soon as
    /// ButtonLongDownCD is at most 10000.
    /// </summary>
    void OnEnableData()
    {
        CD_Now = 10000;

        JunNum_Reduce = 0;
        JunNum_Add = 0;
        JunMoney_Add = 0;
        // Expects the form "city|county". Missing parts or non-numeric text throw here.
        CityID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
        XianID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]);
    }

    void OnEnableShow()
    {
        DataAShow();
        DataBShow();
        DataCShow();
    }

    void DataAShow()
    {
        this.transform.Find("JunDataA_Num").GetComponent<InputField>().text = JunNum_Reduce.ToString();
    }

    void DataBShow()
    {
        this.transform.Find("JunDataB_Num").GetComponent<InputField>().text = JunNum_Add.ToString();
    }

    void DataCShow()
    {
        this.transform.Find("JunDataC").Find("Num").GetComponent<InputField>().text = JunMoney_Add.ToString();
    }

    //==========InputValue

    public void InputA()
    {
        // An empty field counts as 0. Text that is not a whole number in int's range (a lone "-",
        // too many digits) counts as below 0 when it starts with "-", else as above the garrison.
        if (this.transform.Find("JunDataA_Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(this.transform.Find("JunDataA_Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                // The cap is the second '|'-separated part of field 5 in the county row.
                if (inputValue <= int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]))
                {
                    JunNum_Reduce = inputValue;
                }
                else
                {
                    JunNum_Reduce = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
                    // A negative cap would otherwise leave a negative amount, so it is floored to
                    // 0.
                    if (JunNum_Reduce < 0)
                    {
                        JunNum_Reduce = 0;
                    }
                    // The field is rewritten only when clamping changed the value, so valid typing
                    // is left as it stands.
                    this.transform.Find("JunDataA_Num").GetComponent<InputField>().text = JunNum_Reduce.ToString();
                }
            }
            else
            {
                JunNum_Reduce = 0;
                DataAShow();
            }
        }
        else
        {
            JunNum_Reduce = 0;
            DataAShow();
        }
    }

    /// <summary>
    /// Same clamping scheme as InputA, but the cap is field 3, and a negative cap is not floored
    /// here.
    /// </summary>
    public void InputB()
    {
        if (this.transform.Find("JunDataB_Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(this.transform.Find("JunDataB_Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]))
                {
                    JunNum_Add = inputValue;
                }
                else
                {
                    JunNum_Add = int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]);
                    this.transform.Find("JunDataB_Num").GetComponent<InputField>().text = JunNum_Add.ToString();
                }
            }
            else
            {
                JunNum_Add = 0;
                DataBShow();
            }
        }
        else
        {
            JunNum_Add = 0;
            DataBShow();
        }
    }
    /// <summary>
    /// Same scheme again, capped by field 7, with a negative cap floored to 0.
    /// </summary>
    public void InputC()
    {
        if (this.transform.Find("JunDataC").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(this.transform.Find("JunDataC").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]))
                {
                    JunMoney_Add = inputValue;
                }
                else
                {
                    JunMoney_Add = int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]);
                    if (JunMoney_Add < 0)
                    {
                        JunMoney_Add = 0;
                    }
                    this.transform.Find("JunDataC").Find("Num").GetComponent<InputField>().text = JunMoney_Add.ToString();
                }
            }
            else
            {
                JunMoney_Add = 0;
                DataCShow();
            }
        }
        else
        {
            JunMoney_Add = 0;
            DataCShow();
        }
    }

    /// <summary>
    /// Only the first held button in R1, A1, R2, A2, R3, A3 order counts. Once it fires, the
    /// counter restarts at 0, so later repeats come every ButtonLongDownCD + 1 fixed steps.
    /// </summary>
    void updateAddReduceBT()
    {
        if (this.transform.Find("R1_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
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
        else if (this.transform.Find("A1_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else if (this.transform.Find("R2_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else if (this.transform.Find("A2_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else if (this.transform.Find("R3_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else if (this.transform.Find("A3_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else
        {
            // Resetting on release means the next press fires on its first fixed step instead of
            // waiting out a full delay.
            CD_Now = 10000;
        }
    }

    /// <summary>
    /// Lowers by one step and floors at 0. With a step of 500, 1200 goes to 700, then 200, then 0,
    /// and a further press shows the tip.
    /// </summary>
    void R1_BT()
    {
        if (JunNum_Reduce > 0)
        {
            JunNum_Reduce = JunNum_Reduce - PerChangeJun;
            if (JunNum_Reduce < 0)
            {
                JunNum_Reduce = 0;
            }
            DataAShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });   //【已经是0了】
        }
    }

    /// <summary>
    /// Raises by one step but never past the cap, snapping to it on the last step. With cap 1200
    /// and step 500, 0 goes to 500 and 500 goes to 1000, since both are below 700. Next, 1000 goes
    /// to 1200. At 1200 the tip is shown.
    /// </summary>
    void A1_BT()
    {
        if (JunNum_Reduce < int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]) - PerChangeJun)
        {
            JunNum_Reduce = JunNum_Reduce + PerChangeJun;
            DataAShow();
        }
        else if (JunNum_Reduce >= int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]) - PerChangeJun && JunNum_Reduce < int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]))
        {
            JunNum_Reduce = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
            DataAShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });   //【数量不足】
        }
    }

    /// <summary>
    /// Moves JunNum_Reduce out of field 5 part 1 into field 3 and lowers field 4 by the FormulaData
    /// cost. It then closes the panel.
    /// </summary>
    void Act1_BT()
    {
        if (JunNum_Reduce > 0)
        {
            // Rebuilds field 5 from four parts, changing only part 1. Any parts past the fourth
            // are dropped.
            Mainload.CityData_now[CityID][XianID + 1][5] = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0] + "|" + (int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]) - JunNum_Reduce).ToString() + "|" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2] + "|" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[3];

            // The amount taken from field 4 comes from FormulaData.MinYuanChangeForJunAdd and is
            // not the moved amount itself.
            Mainload.CityData_now[CityID][XianID + 1][4] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][4]) - FormulaData.MinYuanChangeForJunAdd(JunNum_Reduce, CityID, XianID)).ToString();
            Mainload.CityData_now[CityID][XianID + 1][3] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) + JunNum_Reduce).ToString();

            // Floors field 4 at 0 after the subtraction. Fields 3 and 5 are not floored.
            if (int.Parse(Mainload.CityData_now[CityID][XianID + 1][4]) < 0)
            {
                Mainload.CityData_now[CityID][XianID + 1][4] = "0";
            }

            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[17][Mainload.SetData[4]].Replace("@", JunNum_Reduce.ToString()) });

            // Closing after a commit discards the amounts, because the next OnEnable resets them.
            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });   //【未调配兵力】
        }
    }

    /// <summary>
    /// Same floor-at-zero stepping as R1_BT, applied to JunNum_Add.
    /// </summary>
    void R2_BT()
    {
        if (JunNum_Add > 0)
        {
            JunNum_Add = JunNum_Add - PerChangeJun;
            if (JunNum_Add < 0)
            {
                JunNum_Add = 0;
            }
            DataBShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });   //【已经是0了】
        }
    }

    /// <summary>
    /// Same snap-to-cap stepping as A1_BT, with field 3 as the cap.
    /// </summary>
    void A2_BT()
    {
        if (JunNum_Add < int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) - PerChangeJun)
        {
            JunNum_Add = JunNum_Add + PerChangeJun;
            DataBShow();
        }
        else if (JunNum_Add >= int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) - PerChangeJun && JunNum_Add < int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]))
        {
            JunNum_Add = int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]);
            DataBShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });   //【数量不足】
        }
    }

        /// <summary>
        /// Swaps this panel for the sibling PanelG. Deactivating this panel discards its amounts on
        /// the next enable.
        /// </summary>
        void Act2A_BT()
        {
            this.transform.parent.Find("PanelG").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }

    /// <summary>
    /// Copies the pending amount into PanelD before activating it, then closes this panel. The
    /// amount is not taken from the data here.
    /// </summary>
    void Act2B_BT()
    {
        this.transform.parent.Find("PanelD").GetComponent<XianDataPanelD>().JunNum_Add = JunNum_Add;
        this.transform.parent.Find("PanelD").gameObject.SetActive(true);
        CloseBT();
    }

    /// <summary>
    /// Same floor-at-zero stepping as R1_BT, using the money step.
    /// </summary>
    void R3_BT()
    {
        if (JunMoney_Add > 0)
        {
            JunMoney_Add = JunMoney_Add - PerChangeMoney;

            if (JunMoney_Add < 0)
            {
                JunMoney_Add = 0;
            }
            DataCShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[183][Mainload.SetData[4]] });   //【金钱已经是0了】
        }
    }

    /// <summary>
    /// Snap-to-cap stepping against field 7, using the money step.
    /// </summary>
    void A3_BT()
    {
        if (JunMoney_Add < int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) - PerChangeMoney)
        {
            JunMoney_Add = JunMoney_Add + PerChangeMoney;
            DataCShow();
        }
        else if (JunMoney_Add >= int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) - PerChangeMoney && JunMoney_Add < int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]))
        {
            JunMoney_Add = int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]);
            DataCShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[185][Mainload.SetData[4]] });   //【金钱数量不足】
        }
    }

    /// <summary>
    /// Spends JunMoney_Add from field 7 and raises field 5 part 2 by FormulaData.AddShiQiForMoney,
    /// which is computed from the money and field 5 part 1.
    /// </summary>
    void Act3_BT()
    {
        if (JunMoney_Add > 0)
        {
            // InputC and A3_BT keep the amount at or below field 7, so this normally leaves field
            // 7 at 0 or above.
            Mainload.CityData_now[CityID][XianID + 1][7] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) - JunMoney_Add).ToString();
            // Only part 2 is replaced, by the result of YiBaiNumChange_Zheng on the old part 2 and
            // the gain. Parts 0, 1 and 3 are copied as they are.
            Mainload.CityData_now[CityID][XianID + 1][5] = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0] + "|" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1] + "|" + FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2], FormulaData.AddShiQiForMoney(JunMoney_Add, int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1])).ToString(), false) + "|" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[3];

            // The gain is recomputed for the tip. Part 1 was left untouched by the rewrite, so it
            // yields the same number that was applied.
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[18][Mainload.SetData[4]].Replace("@", FormulaData.AddShiQiForMoney(JunMoney_Add, int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1])).ToString()) });

            CloseBT();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[184][Mainload.SetData[4]] });   //【未调配金钱】
        }
    }

    /// <summary>
    /// Only hides the panel. The pending amounts are cleared when OnEnable runs on the next show.
    /// </summary>
    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
