/*
 * Offers a bribe from a faction during a case event. On each enable it computes an amount from the
 * faction's record and shows it with the faction name and the judgement text. Accepting adds the
 * coins and calls one of PanelA's Select_0 methods, while refusing calls the other, with ShowID
 * choosing which. Both paths add a tip and hide the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class EventGInfoPanelE:MonoBehaviour
{
    public int ShowID;
    /// <summary>
    /// This text is inserted at '@' in TipA, and the caller sets it before activation.
    /// </summary>
    public string PanJueTip_Gai;
    public int shijiaIndex_Song;

    string ShiJiaName_Song;
    int Coins_Song;


    void Start()
    {
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        initSize();
        InitShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            // A duration of 0 moves the Coins group at once, to an x of 12 or 154 depending on
            // SetData[4].
            transform.Find("Coins").DOLocalMoveX(12, 0);
        }
        else 
        {
            transform.Find("Coins").DOLocalMoveX(154, 0);
        }
    }

    void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[612][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[613][Mainload.SetData[4]];
        //退还
    }

    void OnEnableData()
    {
        // The amount is field 2 of the faction times (random + 10) times 100. For example, field
        // "3" and a random value of 2 give 3 × 12 × 100 = 3600. A new amount is drawn on every
        // enable.
        Coins_Song = int.Parse(Mainload.ShiJia_Now[shijiaIndex_Song][2]) * (TrueRandom.GetRanom(5) + 10) * 100;
        ShiJiaName_Song = FormulaData.GetShijiaName(shijiaIndex_Song, false);
    }

    void OnEnableShow()
    {
        transform.Find("Coins").Find("Tip").GetComponent<Text>().text =
            AllText.Text_UIA[614][Mainload.SetData[4]].Replace("@",ShiJiaName_Song);
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Coins_Song);
        transform.Find("TipA").GetComponent<Text>().text =
            AllText.Text_UIA[615][Mainload.SetData[4]].Replace("@", PanJueTip_Gai);                     //收下某势力的什么
    }

    void SelectBBT()
    {
        if(ShowID==0)
        {
            // Refusing maps ShowID 0 to Select_0_A and 1 to Select_0_B, the reverse of SelectABT.
            transform.parent.Find("PanelA").GetComponent<EventGInfoPanelA>().Select_0_A(0);
        }
        else if(ShowID==1)
        {
            transform.parent.Find("PanelA").GetComponent<EventGInfoPanelA>().Select_0_B(0);
        }
        Mainload.Tip_Show.Add(
            new List<string>{"0",AllText.Text_TipShow[41][Mainload.SetData[4]]});//退还贿金
        gameObject.SetActive(false);
    }

    void SelectABT()
    {
        // The coins are added before PanelA is called, and the tip shows the same amount.
        FormulaData.ChangeCoins(Coins_Song);
        Mainload.Tip_Show.Add(
            new List<string>{"0",AllText.Text_TipShow[13][Mainload.SetData[4]]
                .Replace("@",FormulaData.NumShow(Coins_Song))});

        if (ShowID == 0)
        {
            transform.parent.Find("PanelA").GetComponent<EventGInfoPanelA>().Select_0_B(0);
        }
        else if (ShowID == 1)
        {
            transform.parent.Find("PanelA").GetComponent<EventGInfoPanelA>().Select_0_A(0);
        }

        gameObject.SetActive(false);
    }
}
