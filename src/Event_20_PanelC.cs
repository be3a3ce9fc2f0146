/*
 * Lets the player choose a number of coins for the event at the front of Mainload.Event_now and
 * pay them. The amount is set by typing (inputA) or by holding the reduce and add buttons, which
 * FixedUpdate polls with a tick counter. It is kept between zero and FormulaData.GetCoinsNum().
 * Confirming deducts the coins, applies them to the event's family member, removes the event and
 * hides the panels. Closing returns to PanelA's choice buttons and leaves the event queued.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelC : MonoBehaviour
{
    /// <summary>
    /// Step for each repeat of a held add or reduce button.
    /// </summary>
    private int PerAdd = 1000;
    private int CoinsNum;
    /// <summary>
    /// Counts FixedUpdate ticks between repeats while a button is held. Set to 10000 on release, so
    /// the first tick of a new press fires at once whenever Mainload.ButtonLongDownCD is below
    /// that.
    /// </summary>
    private int CD_Now;


    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void FixedUpdate()
    {
        AddRemoveBT();
    }

    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[381][Mainload.SetData[4]];

        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[527][Mainload.SetData[4]];

        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // The amount starts again from zero each time the panel is shown.
        CoinsNum = 0;
    }

    private void OnEnableShow()
    {
        CoinsShow();
    }

    private void CoinsShow()
    {
        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
    }
    public void inputA()
    {
        // Empty or negative input resets to 0. Input above the holdings is clamped to them. In
        // both cases the field is rewritten. In-range input is kept as typed. For example, with
        // 2500 coins held, typing 4000 leaves CoinsNum and the field at 2500.
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= FormulaData.GetCoinsNum())
                {
                    CoinsNum = inputValue;
                }
                else
                {
                    CoinsNum = FormulaData.GetCoinsNum();

                    CoinsShow();
                }
            }
            else
            {
                CoinsNum = 0;
                CoinsShow();
            }
        }
        else
        {
            CoinsNum = 0;
            CoinsShow();
        }
    }

    private void AddRemoveBT()
    {
        // Reduce wins if both buttons report a long press. With a cooldown of 5, the counter
        // climbs 0 to 5, and then the action fires and the counter resets.
        if (transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;

                Reduce_BT();
            }
        }
        else if (transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;

                Add_BT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }

    private void Reduce_BT()
    {
        if (CoinsNum > 0)
        {
            // From 600, subtracting 1000 gives -400, which is clamped to 0. At 0 the button only
            // shows a tip.
            CoinsNum = CoinsNum - PerAdd;

            if (CoinsNum < 0)
            {
                CoinsNum = 0;
            }

            CoinsShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[173][Mainload.SetData[4]] });
        }
    }

    private void Add_BT()
    {
        // A full step is added if it fits. Otherwise the amount snaps to the holdings; for
        // example, 2000 with 2500 held becomes 2500. The tip appears only when the amount already
        // exceeds the holdings.
        if (CoinsNum + PerAdd <= FormulaData.GetCoinsNum())
        {
            CoinsNum = CoinsNum + PerAdd;

            CoinsShow();
        }
        else if(CoinsNum <= FormulaData.GetCoinsNum())
        {
            CoinsNum = FormulaData.GetCoinsNum();

            CoinsShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }

    private void SureBT()
    {
        if (CoinsNum > 0)
        {
            FormulaData.ChangeCoins(-CoinsNum);

            // After the first '|', the event string holds '@'-separated family id, demand id and a
            // third token used to find the member index.
            int EventFamilyId = int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[0]);
            int EventDemandId = int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[1]);
            int EventMemberIndex = FormulaData.Get_Memberindex(EventFamilyId, EventDemandId, Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]);

            FormulaData.AddRelaxForCoinsShiJiaEvent(EventFamilyId, EventDemandId, EventMemberIndex, CoinsNum);

            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[20][0]));

            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);

            // Dequeued only on success. CloseBT keeps the event for another choice.
            Mainload.Event_now.RemoveAt(0);

            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[174][Mainload.SetData[4]] });
        }
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();

        gameObject.SetActive(false);
    }
}
