/*
 * Lets the player add people from the LiuMinNum pool on the F_ShanPanelE panel four parents up to
 * one camp entry of Mainload.JunYing_now. The amount moves in steps of 100 through long-press
 * buttons and is capped at the entry's maximum. Each change reaches the panel's ChangeNum as the
 * old amount minus the new one. AddNum writes the final amount into the entry's count and blends
 * it into two averaged columns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PerSiBingLiuMinFengdi : MonoBehaviour {
	
	public int FengDiIndex;
	public int DiXingIndex;

	int Num_Max;
	int Num_Now;
	int Num_Add;
	int Num_AddLast;

	/// <summary>
	/// Step for each repeat of a held add or reduce button.
	/// </summary>
	int PerAdd = 100;
	int CD_Now;
	
	void Start()
	{
		InitData ();
		InitShow ();
	}

	
	void FixedUpdate()
	{
		UpdateAddRemoveBT();
	}

	void InitData()
	{
		Num_Add = 0;
		Num_AddLast = 0;
		Num_Now = int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]);
		// The cap comes from FormulaData.JunNumMax_JY applied to column 1 of the entry.
		Num_Max = FormulaData.JunNumMax_JY (int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [1]));
		CD_Now = 10000;
	}


	void InitShow()
	{
		transform.Find ("JunName").GetComponent<Text> ().text = Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [7];
		SiBingNumShow ();
	}



	void UpdateAddRemoveBT()
	{
		// While reduce is held, add is never examined, because of the early return.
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
			// With neither button held, the counter goes back to idle so the next press acts on
			// its first fixed step.
			CD_Now = 10000;
		}
	}

	void R_BT()
	{
		if (Num_Add > 0) {
			Num_Add = Num_Add - PerAdd;
			// Example: 150 minus 100 is 50, then 50 minus 100 is clamped to 0.
			if (Num_Add < 0) {
				Num_Add = 0;
			}
			SiBingNumShow ();
		} else {
			Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow [4] [Mainload.SetData [4]] }); //值不能比0小！
		}
	}

	void A_BT()
	{
		if (Num_Add + Num_Now < Num_Max) {
			if(transform.parent.parent.parent.parent.GetComponent<F_ShanPanelE>().LiuMinNum>0)
			{
				// A full step is taken only when the pool holds more than 100. Otherwise the rest
				// of the pool is added.
				if(transform.parent.parent.parent.parent.GetComponent<F_ShanPanelE>().LiuMinNum>PerAdd)
				{
					Num_Add = Num_Add + PerAdd;
				}else
				{
					Num_Add = Num_Add + transform.parent.parent.parent.parent.GetComponent<F_ShanPanelE>().LiuMinNum;
				}
				// Example: Num_Now 950, Num_Max 1000 and Num_Add 0: one step of 100 would give
				// 1050, so Num_Add becomes 50.
				if (Num_Add + Num_Now > Num_Max) {
					Num_Add = Num_Max - Num_Now;
				}
				SiBingNumShow ();
			}else
			{
				Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow [15] [Mainload.SetData [4]] });
			}
		} else {
			Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow [343] [Mainload.SetData [4]] });
		}
	}

	void SiBingNumShow()
	{
		// Raising Num_Add from 100 to 200 sends -100 to the panel, and lowering it back sends
		// +100.
		transform.parent.parent.parent.parent.GetComponent<F_ShanPanelE> ().ChangeNum (Num_AddLast - Num_Add);
		Num_AddLast = Num_Add;
		string str = Num_Now.ToString () + " + " + Num_Add.ToString () + " (" + Num_Max.ToString() + ")";
		transform.Find ("Num_Now").GetComponent<Text> ().text = AllText.Text_UIA [1590] [Mainload.SetData [4]].Replace ("@", str);
	}

	public void AddNum()
	{
		if (Num_Add > 0) {
			FormulaData.WeaponChange_SiBingNum (Num_Add,FengDiIndex,DiXingIndex);
			// Weighted average: for column 3 at 6 on 50 people, adding 50 with a draw of 8 gives
			// (300 + 400) / 100 = 7.
			Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [3] = (((float)(float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [3]) * float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add * (TrueRandom.GetRanom (5) + 5)) / (int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add))).ToString ();
			Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [4] = (((float)(float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [4]) * float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add * (TrueRandom.GetRanom (21) + 20)) / (int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add))).ToString ();
			// Updated after columns 3 and 4 because their formulas divide by the old count plus
			// Num_Add.
			Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2] = (int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add).ToString ();
		}
	}
}
