/*
 * Lets the player choose an amount of coins between 0 and the balance from
 * FormulaData.GetCoinsNum, then moves it into field 13 of Mainload.KingCityData_now on confirm.
 * The amount changes by typing, which InputA clamps, or by holding A_BT or R_BT, which FixedUpdate
 * repeats at a rate set by Mainload.ButtonLongDownCD; every change rewrites the input field.
 * Confirming a positive amount also applies a gain for the first Member_King row whose field 9
 * starts with a fixed code, shows a tip, refreshes the sibling PanelA and hides this panel. Each
 * enable restarts the amount at 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class KingCityDataPanelT : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    void OnEnable()
    {
        OnEnableData();
        CoinsZiZhuShow();
    }

    void FixedUpdate()
    {
        UpdateAddRemoveBT();
    }

    private void InitShow()
    {
        
        this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1675][Mainload.SetData[4]];
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        Coins_ZiZhu = 0;
        // Starting at 10000 lets the first fixed step of a new hold act at once whenever
        // ButtonLongDownCD is at most 10000.
        CD_Now = 10000;
    }

    private void UpdateAddRemoveBT()
    {
        // R_BT is checked first, so holding both buttons only decreases the amount.
        if(this.transform.Find("R_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if(CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                // After a step, the counter climbs from 0 to ButtonLongDownCD before the next one;
                // with a cooldown of 5, a step fires every 6 fixed updates.
                CD_Now = 0;
                R_BT();
            }
        }
        else if(this.transform.Find("A_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if(CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A_BT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }

    private void R_BT()
    {
        if(Coins_ZiZhu > 0)
        {
            // Steps of 1,000,000 clamp at 0: 2,500,000 goes to 1,500,000, then 500,000, then 0.
            Coins_ZiZhu -= PerChangeMoney;
            if(Coins_ZiZhu < 0)
            {
                Coins_ZiZhu = 0;
            }
            CoinsZiZhuShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[183][Mainload.SetData[4]]});
        }
    }

    private void A_BT()
    {
        // With a balance of 2,300,000, presses go 0, 1,000,000, 2,000,000, then snap to 2,300,000
        // for the last partial step.
        if(Coins_ZiZhu < FormulaData.GetCoinsNum()-PerChangeMoney)
        {
            Coins_ZiZhu+=PerChangeMoney;
            CoinsZiZhuShow();
        }
        else if(Coins_ZiZhu < FormulaData.GetCoinsNum())
        {
            Coins_ZiZhu = FormulaData.GetCoinsNum();
            CoinsZiZhuShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[185][Mainload.SetData[4]]});
        }
    }

    /// <summary>
    /// Clamps typed input to the range 0 to balance, and empty input becomes 0. A lone "-" counts
    /// as negative, and text past int's range as negative or above the balance by its sign.
    /// </summary>
    public void InputA()
    {
        if(this.transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(this.transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if(inputValue >= 0)
            {
                if(inputValue <= FormulaData.GetCoinsNum())
                {
                    Coins_ZiZhu = inputValue;
                }
                else
                {
                    Coins_ZiZhu = FormulaData.GetCoinsNum();
                }
            }
            else
            {
                Coins_ZiZhu = 0;
            }
        }
        else
        {
            Coins_ZiZhu = 0;
        }
        CoinsZiZhuShow();
    }

    private void CoinsZiZhuShow()
    {
        // SetTextWithoutNotify rewrites the field without raising its onValueChanged event.
        this.transform.Find("Coins").Find("Num").GetComponent<InputField>().SetTextWithoutNotify(Coins_ZiZhu.ToString());
    }

    private void SureBT()
    {
        if(Coins_ZiZhu > 0)
        {
            FormulaData.ChangeCoins(-Coins_ZiZhu);
            // The stored value is parsed as a long, so the total can exceed int's range even
            // though each amount is an int.
            Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) +Coins_ZiZhu).ToString();
            int GuoZhang_Id = -1;
            for(int i =0;i<Mainload.Member_King.Count;i++)
            {
                // Only the first '|' part of field 9 is compared, and the first matching row is
                // used.
                if(Mainload.Member_King[i][9].Split('|')[0] == "6@5@0@-1@-1")
                {
                    GuoZhang_Id = i;
                    break;
                }
            }
            if(GuoZhang_Id >= 0)
            {
                // The amount is divided by 50,000,000, so 10,000,000 coins pass 0.2; the returned
                // value is shown to two decimals.
                float NumA = FormulaData.RelaxChangeShiJia(GuoZhang_Id, Coins_ZiZhu/50000000f,-2,0);
                Mainload.Tip_Show.Add(new List<string>{"0",AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@",Mainload.Member_King[GuoZhang_Id][2].Split('|')[0]).Replace("$",NumA.ToString("f2"))});
            }

            
            this.transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
            this.gameObject.SetActive(false);
        }
        else
        {
            // A zero amount leaves the panel open and only shows a tip.
            Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[184][Mainload.SetData[4]]});
        }
    }

    private void CloseBT()
    {
        this.gameObject.SetActive(false);
    }

    private int CD_Now;
    private int Coins_ZiZhu;
    /// <summary>
    /// Step size for each tick of A_BT or R_BT.
    /// </summary>
    private int PerChangeMoney = 1000000;
}
