/*
 * Lets the player pick an amount of coins and donate it to the clicked kingdom entry,
 * Mainload.WangGData_now[WangGIndex_click]. Coins_ZiZhu holds the amount. Holding R_BT or A_BT
 * changes it in steps of PerChangeMoney through a FixedUpdate counter, and typing into the Coins
 * field sets it directly. Every change is written back to the field. Confirming spends the coins,
 * adds them to column 10 of that entry, and credits its king if one is found.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class WangGPanelJ : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        CoinsZiZhuShow();
    }

    /// <summary>
    /// CD_Now counts FixedUpdate ticks between repeats while a button is held. Coins_ZiZhu is
    /// always kept between 0 and the player's current coins.
    /// </summary>
    private int CD_Now;
    private int Coins_ZiZhu;
    private void FixedUpdate()
    {
        UpdateAddRemoveBT();
    }

    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1634][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        Coins_ZiZhu = 0;
        // Starting the counter at 10000 makes the first tick of a press fire at once, provided
        // ButtonLongDownCD is not above 10000.
        CD_Now = 10000;
    }

    private void UpdateAddRemoveBT()
    {
        // R_BT is checked first, so it wins if both buttons report a long press. After each step
        // the counter restarts at 0, so repeats come every ButtonLongDownCD+1 ticks. Releasing
        // both buttons re-arms the immediate first step.
        if (transform.Find("R_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
                CD_Now++;
            else
            {
                CD_Now = 0;
                R_BT();
            }
        }
        else if (transform.Find("A_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
                CD_Now++;
            else
            {
                CD_Now = 0;
                A_BT();
            }
        }
        else
            CD_Now = 10000;
    }

    private int PerChangeMoney = 1000000;
    private void R_BT()
    {
        // This subtracts one step and clamps at zero. If the amount is already zero, tip 183 is
        // shown instead.
        if (Coins_ZiZhu > 0)
        {
            Coins_ZiZhu -= PerChangeMoney;
            if (Coins_ZiZhu < 0)
                Coins_ZiZhu = 0;
            CoinsZiZhuShow();
        }
        else
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[183][Mainload.SetData[4]] });
    }
    private void A_BT()
    {
        // A full step is taken only while it stays below the coins held. Otherwise the amount
        // snaps to the total. For example, with 2,500,000 coins it goes 1,000,000, 2,000,000,
        // 2,500,000, and the next press shows tip 185.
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
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[185][Mainload.SetData[4]] });
    }

    /// <summary>
    /// An empty field or a negative parse result gives 0, and anything above the coins held is
    /// clamped to that total. The clamped value is then written back so the field shows what will
    /// actually be spent.
    /// </summary>
    public void InputA()
    {
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= FormulaData.GetCoinsNum())
                    Coins_ZiZhu = inputValue;
                else
                    Coins_ZiZhu = FormulaData.GetCoinsNum();
            }
            else
                Coins_ZiZhu = 0;
        }
        else
            Coins_ZiZhu = 0;
        CoinsZiZhuShow();
    }

    private void CoinsZiZhuShow()
    {
        // SetTextWithoutNotify updates the field without raising its change events.
        transform.Find("Coins").Find("Num").GetComponent<InputField>().SetTextWithoutNotify(Coins_ZiZhu.ToString());
    }

    void SureBT()
    {
        if (Coins_ZiZhu > 0)
        {
            FormulaData.ChangeCoins(-Coins_ZiZhu);
            Mainload.WangGData_now[Mainload.WangGIndex_click][10] = (long.Parse(Mainload.WangGData_now[Mainload.WangGIndex_click][10]) + Coins_ZiZhu).ToString();

            // The first lookup argument is -2, and the entry's column 0 is the key. A negative
            // result skips the king reward but still keeps the donation.
            int KingIndex = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[Mainload.WangGIndex_click][0]);
            if (KingIndex >= 0)
            {
                // The king's column 14 goes up by one unit per 500,000 coins. For example,
                // 1,250,000 coins add 2.5, which the tip shows as "2.50".
                Mainload.Member_King[KingIndex][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[KingIndex][14], (Coins_ZiZhu / 500000f).ToString(), true);
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", Mainload.Member_King[KingIndex][2].Split('|')[0]).Replace("$", (Coins_ZiZhu / 500000f).ToString("f2")) });
            }

            transform.parent.Find("PanelA").GetComponent<WangGPanelA>().UpdateShow();
            gameObject.SetActive(false);
        }
        else
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[184][Mainload.SetData[4]] });
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
