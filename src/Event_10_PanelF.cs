/*
 * Lets the player spend coins to raise a war event's morale, up to 100. OnEnable loads the event's
 * troops and morale and the coin cost per morale point. A typed amount (inputA) or the held add
 * and reduce buttons (polled in FixedUpdate) change the coins and the morale gain together. SureBT
 * charges the coins and writes the raised morale back to the event row.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelF : MonoBehaviour
{
    public string PosiEvent;
    public string ZhanbaoName;

    private int WarEventIndex;
    private int JunNum;
    private int ShiQi_now;
    private int ShiQi_add;
    private int Coins_num;
    private int Coins_PerAdd;

    /// <summary>
    /// Fixed-step counter for hold-to-repeat. It is set to 10000 while neither button is held, so a
    /// new hold steps on its first tick as long as ButtonLongDownCD is below that.
    /// </summary>
    private int CD_Now;
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initSize();
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
        CoinsShow();
    }
    private void FixedUpdate()
    {
        AddRemoveBT();
    }


    void initSize()
    {
        // Language setting 0 places the coin field at x -315 and any other setting at -280; a
        // duration of 0 moves it at once.
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("Coins").DOLocalMoveX(-315, 0);
        }
        else
        {
            transform.Find("Coins").DOLocalMoveX(-280, 0);
        }
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[472][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[473][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        for(int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if(Mainload.WarEvent_Now[i][3] == PosiEvent)
            {
                WarEventIndex = i;
                JunNum = int.Parse(Mainload.WarEvent_Now[i][4]);
                ShiQi_now = int.Parse(Mainload.WarEvent_Now[i][5]);
                break;
            }
        }
        // Cost of one morale point, derived from the troop count.
        Coins_PerAdd = FormulaData.Coins_AddJunShiQi(JunNum);
        Coins_num = 0;
        ShiQi_add = 0;
    }

    void OnEnableShow()
    {
        transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[62][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum));
    }
    void CoinsShow()
    {
        transform.Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[63][Mainload.SetData[4]].Replace("@", ShiQi_now.ToString()) + " (+$%)".Replace("$", ShiQi_add.ToString());
        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_num.ToString();
    }

    /// <summary>
    /// Empty, negative or excess input is clamped to between 0 and the player's coin count. The
    /// gain counts whole points only: at 50 coins per point, 260 coins give 5. With morale at 97
    /// that gain is cut to 3, while the coin amount stays 260.
    /// </summary>
    public void inputA()
    {
        if(transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= FormulaData.GetCoinsNum())
                {
                    Coins_num = inputValue;
                }
                else
                {
                    Coins_num = FormulaData.GetCoinsNum();
                }
            }
            else
            {
                Coins_num = 0;
            }
        }
        else
        {
            Coins_num = 0;
        }
        ShiQi_add = Mathf.FloorToInt(Coins_num / (float)Coins_PerAdd);
        if(ShiQi_now + ShiQi_add > 100)
        {
            ShiQi_add = 100 - ShiQi_now;
        }
        CoinsShow();
    }

    /// <summary>
    /// Add wins when both buttons report a long press. While a button is held, the counter climbs
    /// to ButtonLongDownCD, and the next tick steps once and resets it. Steps therefore repeat
    /// every ButtonLongDownCD + 1 fixed updates.
    /// </summary>
    void AddRemoveBT()
    {
        if(transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            if(CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                Add_BT();
            }
        }
        else if(transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                Reduce_BT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }
    private void Add_BT()
    {
        // A step needs at least one more point's cost still unspent and morale below 100.
        // Otherwise the tip names the reason, showing the coin total the step would need.
        if(FormulaData.GetCoinsNum() - Coins_num >= Coins_PerAdd && (ShiQi_now + ShiQi_add < 100))
        {
            Coins_num += Coins_PerAdd;
            ShiQi_add += 1;
            CoinsShow();
        }
        else
        {
            if(ShiQi_now + ShiQi_add >= 100)
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[47][Mainload.SetData[4]] });
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[48][Mainload.SetData[4]].Replace("@", (Coins_num + Coins_PerAdd).ToString()) });
            }
        }
    }
    private void Reduce_BT()
    {
        if(Coins_num > 0)
        {
            // A typed amount that is not a multiple of Coins_PerAdd can drop below zero here, so
            // both values are floored at 0. For example, 30 coins at 50 per point become -20 and
            // then 0, and ShiQi_add goes from 0 to -1 and then 0.
            Coins_num -= Coins_PerAdd;
            ShiQi_add -= 1;
            if(Coins_num < 0)
            {
                Coins_num = 0;
            }
            if(ShiQi_add < 0)
            {
                ShiQi_add = 0;
            }
            CoinsShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    private void SureBT()
    {
        // Charges exactly Coins_num, the amount shown in the field.
        FormulaData.ChangeCoins(-Coins_num);
        Mainload.WarEvent_Now[WarEventIndex][5] = (ShiQi_now + ShiQi_add).ToString();
        transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
