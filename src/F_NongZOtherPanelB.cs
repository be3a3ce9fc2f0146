/*
 * Runs a staged purchase offer for the clicked record. On enable it resets the discount to 100,
 * reads the indices and owner, and hides every element. Timers then reveal them: the first tip at
 * once, the second at 0.5 s, and the price and buttons at 1 s. Reducing lowers the discount by 5,
 * recomputes the price and replays the price and button steps on their own timers. Buying pays the
 * price, rewrites the record and hands the indices to PanelC before opening it; cancel and give up
 * only clear the open flag and hide.
 */
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class F_NongZOtherPanelB : MonoBehaviour
{
    /// <summary>
    /// Discount argument for Price_BuyNongZ. It starts at 100 on each open and drops by 5 per
    /// reduce, giving 100, 95, 90.
    /// </summary>
    private float ReduceNum;
    private int ShijiaIndex;
    private int FengdiIndex;
    private int NongZIndex;
    /// <summary>
    /// Last computed price. ShowE and BuyBT read it, and a value of 0 or less switches the panel to
    /// the give-up path.
    /// </summary>
    private int PriceNum;

    // Use this for initialization
    void Start()
    {

        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            BuyBT();
        });

        transform.Find("ReduceBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            ReduceBT();
        });

        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            CancelBT();
        });

        transform.Find("GiveupBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            GiveupBT();
        });

        InitShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1,0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void InitShow(){

        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[648][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[662][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[650][Mainload.SetData[4]];
        transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[651][Mainload.SetData[4]];
        transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[652][Mainload.SetData[4]];
        // TipE keeps template 652 here. ShowD rewrites it from the same template each time, so the
        // @ is always replaced fresh.
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[653][Mainload.SetData[4]];
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[654][Mainload.SetData[4]];
        transform.Find("ReduceBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[655][Mainload.SetData[4]];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[656][Mainload.SetData[4]];
        transform.Find("GiveupBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[657][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {

        ReduceNum = 100;
        FengdiIndex = Mainload.FengdiIndex_click;
        NongZIndex = Mainload.DiXingIndex_click;
        ShijiaIndex = int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][0]);
    }



    private void OnEnableShow()
    {
        HideShow();
        // Invoke calls by method name, so renaming ShowA or the other Show methods breaks these
        // calls without a compile error.
        Invoke("ShowA", 0);
        Invoke("ShowB", 0.5f);
        Invoke("ShowC", 1f);
        Invoke("ShowE", 1f);

    }

    private void HideShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("TipE").gameObject.SetActive(false);
        transform.Find("Coins").gameObject.SetActive(false);
        transform.Find("BuyBT").gameObject.SetActive(false);
        transform.Find("ReduceBT").gameObject.SetActive(false);
        transform.Find("CancelBT").gameObject.SetActive(false);
        transform.Find("GiveupBT").gameObject.SetActive(false);
    }

    private void ShowA()
    {
        transform.Find("TipA").gameObject.SetActive(true);
    }

    private void ShowB()
    {
        transform.Find("TipB").gameObject.SetActive(true);
    }

	private void ShowC(){
        PriceNum =  FormulaData.Price_BuyNongZ(FengdiIndex,NongZIndex,ShijiaIndex,ReduceNum);
		// A price of zero or below shows TipC instead of a price.
		if(PriceNum >0){
			transform.Find("Coins").gameObject.SetActive(true);
            transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(PriceNum);
		}else{
			transform.Find("TipC").gameObject.SetActive(true);
		}
	}

	private void ShowD(){
		transform.Find("TipD").gameObject.SetActive(false);
		if(PriceNum >0){
			transform.Find("Coins").gameObject.SetActive(true);
            transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(PriceNum);
		}else{
			// A negative step in tenths: a draw of 2 gives -(3/10) = -0.3. It is shown in TipE and
			// passed to RelaxChangeShiJia for the owner.
			float changeNum = -((TrueRandom.GetRanom(5) + 1) / 10f);
			transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[652][Mainload.SetData[4]].Replace("@",changeNum.ToString());
			transform.Find("TipE").gameObject.SetActive(true);
            FormulaData.RelaxChangeShiJia(-1, changeNum, ShijiaIndex, 0);
		}
	}

	private void ShowE(){
		// In the first game this advances PreOrderIndex on every run, once per open and once per
		// reduce.
		if(Mainload.isFirstGame == true){
			Mainload.PreOrderIndex++;
		}
        if (PriceNum > 0)
        {
            transform.Find("BuyBT").gameObject.SetActive(true);
            transform.Find("ReduceBT").gameObject.SetActive(true);
            transform.Find("CancelBT").gameObject.SetActive(true);

        }
        else
        {
            transform.Find("GiveupBT").gameObject.SetActive(true);
        }

    }

	private void ShowReduce(){
		// Hiding the buttons keeps a second reduce or a buy from firing until ShowE shows them
		// again.
		transform.Find("Coins").gameObject.SetActive(false);
		transform.Find("BuyBT").gameObject.SetActive(false);
		transform.Find("ReduceBT").gameObject.SetActive(false);
		transform.Find("CancelBT").gameObject.SetActive(false);
		transform.Find("TipD").gameObject.SetActive(true);
		ReduceNum -= 5;

        PriceNum = FormulaData.Price_BuyNongZ(FengdiIndex, NongZIndex, ShijiaIndex, ReduceNum);

    }

    private void BuyBT()
    {
        if (FormulaData.GetCoinsNum() >= PriceNum)
        {

            if (Mainload.isFirstGame == true)
            {
                Mainload.PreOrderIndex++;
            }

            FormulaData.FamilyLvSW(10);
            FormulaData.ChangeCoins(-PriceNum);

            // The record is updated only after the coins are taken: field 0 becomes "-1" and field
            // 8 becomes "0".
            Mainload.NongZ_now[FengdiIndex][NongZIndex][0] = "-1";
            Mainload.NongZ_now[FengdiIndex][NongZIndex][8] = "0";
            // PanelC reads these public indices in its OnEnable, so they must be set before
            // SetActive(true).
            transform.parent.Find("PanelC").GetComponent<F_NongZOtherPanelC>().FengdiIndex = FengdiIndex;
            transform.parent.Find("PanelC").GetComponent<F_NongZOtherPanelC>().NongZIndex = NongZIndex;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {

            // Not having enough coins leaves everything unchanged and queues a message tip.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });

        }

    }

	private void ReduceBT(){
		ShowReduce();
		Invoke("ShowD",0.5f);
		Invoke("ShowE",1f);
	}

	private void CancelBT(){
        Mainload.isFNongZOtherPanelOpen = false;
		gameObject.SetActive(false);
	}

	private void GiveupBT(){
        Mainload.isFNongZOtherPanelOpen = false;
		gameObject.SetActive(false);
	}
}
