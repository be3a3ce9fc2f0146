/*
 * Lets the player pick how many soldiers to send from one camp entry of Mainload.JunYing_now,
 * anywhere from 0 up to the entry's stored count. The reduce and add buttons are long-press
 * buttons, polled every fixed step. Each change is written into the matching SiBingOut_ForJunYing
 * row of the panel four parents up, and ShowID chooses which panel type that is. Only the
 * difference since the last change goes to that panel's ChangeNum, along with the entry's ZhanLi
 * and ZhongC. ReduceNum can later take the chosen amount out of the stored count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PerSiBingCanDiao : MonoBehaviour {

	/// <summary>
	/// Values 0 to 6 each select one panel type in SiBingNumShow, and 4 also shrinks the step to
	/// 10. Any other value updates only this row's own labels.
	/// </summary>
	public int ShowID;

	public int FengDiIndex;
	public int DiXingIndex;
	List<List<int>> SiBingOut_ForJunYing;

	int Num_All;
	int Num_Diao;
	/// <summary>
	/// The amount last reported to the panel. SiBingNumShow sends Num_Diao minus this value, then
	/// sets this value equal to Num_Diao.
	/// </summary>
	int Num_Diao_Last;

	/// <summary>
	/// Step for each repeat of a held button: 1000 by default.
	/// </summary>
	int PerAdd = 1000;
	/// <summary>
	/// Counts fixed steps while a button is held, and 10000 marks idle. When
	/// Mainload.ButtonLongDownCD is at most 10000, the first step of a new press fires at once.
	/// </summary>
	int CD_Now;

	float ZhanLi;
	float ZhongC;

	void Start()
	{
		// InitData must run first, because InitShow calls SiBingNumShow, which uses Num_All,
		// ZhanLi and ZhongC.
		InitData ();
		InitShow ();
	}
	
	void FixedUpdate()
	{
		UpdateAddRemoveBT();
	}

	void InitData()
	{
		Num_Diao = 0;
		Num_Diao_Last = 0;
		// Column 2 holds the available count as text, and it becomes the upper bound for Num_Diao.
		Num_All = int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]);
		ZhanLi = FormulaData.ZhanLi_SiBing (float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [3]), float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [5]), float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [6]));
		ZhongC = float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [4]);
		CD_Now = 10000;

		if (ShowID == 4) {
			PerAdd = 10;
		} 
	}

	void InitShow()
	{
		transform.Find ("JunName").GetComponent<Text> ().text = Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [7];
		// Runs with both amounts at 0, so the panel gets a change of 0, but its matching row is
		// still set to 0.
		SiBingNumShow ();
	}

	/// <summary>
	/// Reads column 2 again instead of using Num_All, so it subtracts from whatever is stored at
	/// call time. A second call subtracts a second time.
	/// </summary>
	public void ReduceNum()
	{
		Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2] = (int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) - Num_Diao).ToString ();
	}

	void UpdateAddRemoveBT()
	{
		// Reduce wins: while it is held the method returns before Add is checked, so holding both
		// only lowers the amount.
		if (transform.Find ("Reduce_BT").GetComponent<ButtonLongDown> ().isDownLong) {
			if (CD_Now < Mainload.ButtonLongDownCD) {
				CD_Now = CD_Now + 1;
			} else {
				CD_Now = 0;
				R_BT ();
			}
			return;
		}
		if (transform.Find ("Add_BT").GetComponent<ButtonLongDown> ().isDownLong) {
			if (CD_Now < Mainload.ButtonLongDownCD) {
				CD_Now = CD_Now + 1;
			} else {
				CD_Now = 0;
				A_BT ();
			}
		} else {
			// No button is held, so the counter goes back to idle and the next press fires on its
			// first step.
			CD_Now = 10000;
		}
	}

	void R_BT()
	{
		if (Num_Diao > 0) {
			// Example with step 1000: 1500 becomes 500, then 500 would become -500 and is clamped
			// to 0. Once at 0, a tip is queued instead.
			Num_Diao = Num_Diao - PerAdd;
			if (Num_Diao < 0) {
				Num_Diao = 0;
			}
			SiBingNumShow ();
		} else {
			Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow [4] [Mainload.SetData [4]] }); //值不能比0小！
		}
	}

	void A_BT()
	{
		// Example with Num_All 2500 and step 1000: the amount goes 0, 1000, 2000. At 2000 the
		// first test fails, so the second branch snaps it to 2500, and one more press queues the
		// tip. With Num_All 0 both tests fail and only the tip appears.
		if (Num_Diao < Num_All - PerAdd) {
			Num_Diao = Num_Diao + PerAdd;
			SiBingNumShow ();
		} else if (Num_Diao >= Num_All - PerAdd && Num_Diao < Num_All) {
			Num_Diao = Num_All;
			SiBingNumShow ();
		} else {
			Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow [15] [Mainload.SetData [4]] }); //已超过最大数
		}
	}

	void SiBingNumShow()
	{
		if (ShowID == 0) {
			SiBingOut_ForJunYing = transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelD> ().SiBingOut_ForJunYing;
			// Only the first row whose first two values match this entry is written. If no row
			// matches, nothing is written, but ChangeNum still runs.
			for (int i = 0; i < SiBingOut_ForJunYing.Count; i++) {
				if (SiBingOut_ForJunYing [i] [0] == FengDiIndex && SiBingOut_ForJunYing [i] [1] == DiXingIndex) {
					transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelD> ().SiBingOut_ForJunYing [i] [2] = Num_Diao;
					break;
				}
			}
			// Sends the change rather than the total. Going from 1000 to 2000 sends +1000, and
			// going back sends -1000.
			transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelD> ().ChangeNum (Num_Diao - Num_Diao_Last, ZhanLi, ZhongC);
		}
		else if (ShowID == 1) {
			SiBingOut_ForJunYing = transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelL> ().SiBingOut_ForJunYing;
			for (int i = 0; i < SiBingOut_ForJunYing.Count; i++) {
				if (SiBingOut_ForJunYing [i] [0] == FengDiIndex && SiBingOut_ForJunYing [i] [1] == DiXingIndex) {
					transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelL> ().SiBingOut_ForJunYing [i] [2] = Num_Diao;
					break;
				}
			}
			transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelL> ().ChangeNum (Num_Diao - Num_Diao_Last, ZhanLi, ZhongC);
		}
		else if (ShowID == 2) {
			SiBingOut_ForJunYing = transform.parent.parent.parent.parent.GetComponent<Event_20_PanelLM> ().SiBingOut_ForJunYing;
			for (int i = 0; i < SiBingOut_ForJunYing.Count; i++) {
				if (SiBingOut_ForJunYing [i] [0] == FengDiIndex && SiBingOut_ForJunYing [i] [1] == DiXingIndex) {
					transform.parent.parent.parent.parent.GetComponent<Event_20_PanelLM> ().SiBingOut_ForJunYing [i] [2] = Num_Diao;
					break;
				}
			}
			transform.parent.parent.parent.parent.GetComponent<Event_20_PanelLM> ().ChangeNum (Num_Diao - Num_Diao_Last, ZhanLi, ZhongC);
		}
		else if (ShowID == 3) {
			SiBingOut_ForJunYing = transform.parent.parent.parent.parent.GetComponent<F_NongZOtherPanelD> ().SiBingOut_ForJunYing;
			for (int i = 0; i < SiBingOut_ForJunYing.Count; i++) {
				if (SiBingOut_ForJunYing [i] [0] == FengDiIndex && SiBingOut_ForJunYing [i] [1] == DiXingIndex) {
					transform.parent.parent.parent.parent.GetComponent<F_NongZOtherPanelD> ().SiBingOut_ForJunYing [i] [2] = Num_Diao;
					break;
				}
			}
			transform.parent.parent.parent.parent.GetComponent<F_NongZOtherPanelD> ().ChangeNum (Num_Diao - Num_Diao_Last, ZhanLi, ZhongC);
		}
		else if (ShowID == 4) {
			SiBingOut_ForJunYing = transform.parent.parent.parent.parent.GetComponent<ShopPanelQR> ().SiBingOut_ForJunYing;
			for (int i = 0; i < SiBingOut_ForJunYing.Count; i++) {
				if (SiBingOut_ForJunYing [i] [0] == FengDiIndex && SiBingOut_ForJunYing [i] [1] == DiXingIndex) {
					transform.parent.parent.parent.parent.GetComponent<ShopPanelQR> ().SiBingOut_ForJunYing [i] [2] = Num_Diao;
					break;
				}
			}
			transform.parent.parent.parent.parent.GetComponent<ShopPanelQR> ().ChangeNum (Num_Diao - Num_Diao_Last, ZhanLi, ZhongC);
		}
		else if (ShowID == 5) {
			SiBingOut_ForJunYing = transform.parent.parent.parent.parent.GetComponent<Event_20_PanelST> ().SiBingOut_ForJunYing;
			for (int i = 0; i < SiBingOut_ForJunYing.Count; i++) {
				if (SiBingOut_ForJunYing [i] [0] == FengDiIndex && SiBingOut_ForJunYing [i] [1] == DiXingIndex) {
					transform.parent.parent.parent.parent.GetComponent<Event_20_PanelST> ().SiBingOut_ForJunYing [i] [2] = Num_Diao;
					break;
				}
			}
			transform.parent.parent.parent.parent.GetComponent<Event_20_PanelST> ().ChangeNum (Num_Diao - Num_Diao_Last, ZhanLi, ZhongC);
		}
		else if (ShowID == 6) {
			SiBingOut_ForJunYing = transform.parent.parent.parent.parent.GetComponent<WangGPanelK> ().SiBingOut_ForJunYing;
			for (int i = 0; i < SiBingOut_ForJunYing.Count; i++) {
				if (SiBingOut_ForJunYing [i] [0] == FengDiIndex && SiBingOut_ForJunYing [i] [1] == DiXingIndex) {
					transform.parent.parent.parent.parent.GetComponent<WangGPanelK> ().SiBingOut_ForJunYing [i] [2] = Num_Diao;
					break;
				}
			}
			transform.parent.parent.parent.parent.GetComponent<WangGPanelK> ().ChangeNum (Num_Diao - Num_Diao_Last, ZhanLi, ZhongC);
		}
		// Must come after the ChangeNum call so the next change is measured from this amount.
		Num_Diao_Last = Num_Diao;
		// Both labels replace '@' in a text template: the first with what stays in the camp
		// (Num_All minus Num_Diao), the second with the chosen amount.
		transform.Find ("Num_last").GetComponent<Text> ().text = AllText.Text_UIA [466] [Mainload.SetData [4]].Replace ("@", (Num_All - Num_Diao).ToString ());
		transform.Find ("Num_diao").GetComponent<Text> ().text = AllText.Text_UIA [1560] [Mainload.SetData [4]].Replace ("@", Num_Diao.ToString ());
	}
}
