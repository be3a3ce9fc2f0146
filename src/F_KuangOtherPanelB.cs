/*
 * Runs a timed purchase offer for the clicked row. OnEnable hides every tip and button, then
 * Invoke reveals TipA at 1 s, TipB at 2 s, and the price and buttons at 3 s. PriceNum and
 * ReduceNum are shared by all steps. ReduceNum restarts at 100 on each activation and drops by 10
 * per ReduceBT press, after which Price_BuyKuang is asked again. A positive price leads to BuyBT,
 * ReduceBT and CancelBT, and any other result leads to GiveupBT alone.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class F_KuangOtherPanelB : MonoBehaviour
{
	//status
	private int SceneIndex;
	private int ShijiaIndex;
	/// <summary>
	/// Holds the last result of Price_BuyKuang; ShowD, ShowE and BuyBT read it, so it has to be set
	/// before they run.
	/// </summary>
	private int PriceNum;
	private float ReduceNum;
	
	
	void Start ()
	{
		transform.Find ("BuyBT").GetComponent<Button>().onClick.AddListener(()=>{BuyBT();});
		transform.Find ("ReduceBT").GetComponent<Button>().onClick.AddListener(()=>{ReduceBT();});
		transform.Find ("CancelBT").GetComponent<Button>().onClick.AddListener(()=>{CancelBT();});
		transform.Find ("GiveupBT").GetComponent<Button>().onClick.AddListener(()=>{GiveupBT();});
		
		InitShow();
	}
	
	void OnEnable ()
	{
		// Starts at zero scale so the DOScale tween pops the panel in on every activation.
		transform.localScale = new Vector3(0f,0f,0f);
		OnEnableData();
		OnEnableShow();
		transform.DOScale(1f,0.3f).SetEase(Ease.OutBack,1f);
	}
	
	//InitShow
	private void InitShow()
	{
		transform.Find ("TipA").GetComponent<Text>().text = AllText.Text_UIA[648][Mainload.SetData[4]];
		transform.Find ("TipB").GetComponent<Text>().text = AllText.Text_UIA[649][Mainload.SetData[4]];
		transform.Find ("TipC").GetComponent<Text>().text = AllText.Text_UIA[650][Mainload.SetData[4]];
		transform.Find ("TipD").GetComponent<Text>().text = AllText.Text_UIA[651][Mainload.SetData[4]];
		transform.Find ("TipE").GetComponent<Text>().text = AllText.Text_UIA[652][Mainload.SetData[4]];
		transform.Find ("Coins").Find ("TipA").GetComponent<Text>().text = AllText.Text_UIA[653][Mainload.SetData[4]];
		transform.Find ("BuyBT").Find ("Text").GetComponent<Text>().text = AllText.Text_UIA[654][Mainload.SetData[4]];
		transform.Find ("ReduceBT").Find ("Text").GetComponent<Text>().text= AllText.Text_UIA[655][Mainload.SetData[4]];
		transform.Find ("CancelBT").Find ("Text").GetComponent<Text>().text = AllText.Text_UIA[656][Mainload.SetData[4]];
		transform.Find("GiveupBT").Find ("Text").GetComponent<Text>().text = AllText.Text_UIA[657][Mainload.SetData[4]];
	}
	
	//EnableShow
	private void OnEnableData()
	{
		ReduceNum = 100f;
		SceneIndex = int.Parse(Mainload.SceneID.Split(new char[]{'|'})[1]);
		// Column 0 of the row, passed to both the price call and RelaxChangeShiJia.
		ShijiaIndex = int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][0]);
	}
	
	private void OnEnableShow()
	{		
		HideShow();
		Invoke("ShowA",1f);
		Invoke("ShowB",2f);
		Invoke("ShowC",3f);		
		// ShowE branches on PriceNum, which ShowC sets at the same 3 s mark.
		Invoke("ShowE",3f);	
	}
	
	private void HideShow()
	{
		transform.Find ("TipA").gameObject.SetActive(false);
		transform.Find ("TipB").gameObject.SetActive(false);
		transform.Find ("TipC").gameObject.SetActive(false);
		transform.Find ("TipD").gameObject.SetActive(false);
		transform.Find ("TipE").gameObject.SetActive(false);
		transform.Find ("Coins").gameObject.SetActive(false);
		transform.Find ("BuyBT").gameObject.SetActive(false);
		transform.Find ("ReduceBT").gameObject.SetActive(false);
		transform.Find ("CancelBT").gameObject.SetActive(false);
		transform.Find ("GiveupBT").gameObject.SetActive(false);
	}
	
	private void ShowA()
	{
		transform.Find ("TipA").gameObject.SetActive(true);
	}
	
	private void ShowB()
	{
		transform.Find ("TipB").gameObject.SetActive(true);
	}
	
	private void ShowC()
	{
		PriceNum = FormulaData.Price_BuyKuang(SceneIndex,Mainload.DiXingIndex_click,ShijiaIndex,ReduceNum);
		// A price of zero or less counts as no offer, so TipC is shown instead of the coin amount.
		if(PriceNum>0)
		{
			transform.Find ("Coins").gameObject.SetActive(true);
			transform.Find("Coins").Find ("Num").GetComponent<Text>().text = FormulaData.NumShow(PriceNum);
			return;
		}
		transform.Find ("TipC").gameObject.SetActive(true);
	}
	
	private void ShowD()
	{
		transform.Find("TipD").gameObject.SetActive(false);
		if(PriceNum>0)
		{
			transform.Find ("Coins").gameObject.SetActive(true);
			transform.Find("Coins").Find ("Num").GetComponent<Text>().text = FormulaData.NumShow(PriceNum);
			return;
		}
		
		// Reached only when the reduced price is not positive. For example, if GetRanom(5) returns
		// 2, x = -(2+1)*1f/10 = -0.3, which is shown in TipE and passed to RelaxChangeShiJia.
		float x = -(TrueRandom.GetRanom(5)+1)*1f/10;
		// The replacement starts from the table string, not from the current TipE text, so
		// repeated reductions do not stack old values.
		transform.Find ("TipE").GetComponent<Text>().text = AllText.Text_UIA[652][Mainload.SetData[4]].Replace("@",x.ToString());
		transform.Find ("TipE").gameObject.SetActive(true);	
		FormulaData.RelaxChangeShiJia(-1,x,ShijiaIndex,0);
	}
	
	
	private void ShowE()
	{
		if(PriceNum>0)
		{
			transform.Find ("BuyBT").gameObject.SetActive(true);
			transform.Find ("ReduceBT").gameObject.SetActive(true);
			transform.Find ("CancelBT").gameObject.SetActive(true);
			return;
		}
		transform.Find ("GiveupBT").gameObject.SetActive(true);
	}
	
	
	private void ShowReduce()
	{
		transform.Find ("Coins").gameObject.SetActive(false);
		transform.Find ("BuyBT").gameObject.SetActive(false);
		transform.Find ("ReduceBT").gameObject.SetActive(false);
		transform.Find ("CancelBT").gameObject.SetActive(false);
		transform.Find("TipD").gameObject.SetActive(true);
		// Example: after two presses ReduceNum is 80 when Price_BuyKuang is called again.
		ReduceNum -=10;
		PriceNum = FormulaData.Price_BuyKuang(SceneIndex,Mainload.DiXingIndex_click,ShijiaIndex,ReduceNum);
	}
	
	private void BuyBT()
	{
		// On success the coins are taken and column 0 is set to "-1" before the panel closes. When
		// coins are short, a type "1" tip is queued and the panel stays open for another choice.
		if(FormulaData.GetCoinsNum()>=PriceNum)
		{
			FormulaData.ChangeCoins(-PriceNum);
			Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][0] = "-1";
			Mainload.isFKuangOtherPanelOpen = false;
			gameObject.SetActive(false);
		}
		else
		{
			Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[8][Mainload.SetData[4]]});
		}
	}
	
	private void ReduceBT()
	{
		ShowReduce();
		// ShowReduce hides the buttons at once. ShowD at 1 s shows the new price or TipE, and
		// ShowE at 2 s brings back the buttons that fit that price.
		Invoke("ShowD",1f);
		Invoke("ShowE",2f);	
	}
	
	private void CancelBT()
	{
		Mainload.isFKuangOtherPanelOpen = false;
        gameObject.SetActive(false);
	}
	
	private void GiveupBT()
	{
		// Has the same effect as CancelBT; it is offered only when there was no positive price.
		Mainload.isFKuangOtherPanelOpen = false;
        gameObject.SetActive(false);
	}
	
}
