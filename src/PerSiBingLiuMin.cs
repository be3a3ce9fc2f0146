/*
 * Lets the player add people from a pool kept on the Event_20_PanelUV panel four parents up to one
 * camp entry of Mainload.JunYing_now. The amount moves in steps of 200 through long-press buttons
 * and never takes the entry past its maximum. Each change is reported to the panel's ChangeNum as
 * the old amount minus the new one. AddNum commits the chosen amount to the entry's stored count
 * and to its two averaged columns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PerSiBingLiuMin : MonoBehaviour {
	
	public int FengDiIndex;
	public int DiXingIndex;

	/// <summary>
	/// Upper bound for Num_Now plus Num_Add, computed by FormulaData.JunNumMax_JY from column 1.
	/// </summary>
	int Num_Max;
	int Num_Now;
	int Num_Add;
	int Num_AddLast;

	int PerAdd = 200;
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
		// The entry's current count, read once here. AddNum reads column 2 again instead of using
		// this value.
		Num_Now = int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]);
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
		// Reduce is checked first and returns early, so holding both buttons only lowers the
		// amount.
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
			CD_Now = 10000;
		}
	}

	void R_BT()
	{
		if (Num_Add > 0) {
			Num_Add = Num_Add - PerAdd;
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
			if(transform.parent.parent.parent.parent.GetComponent<Event_20_PanelUV>().Num_LiuMin>0)
			{
				// If the pool holds more than one step, a full step is taken. Otherwise the whole
				// pool is taken, for example 150 when it holds 150.
				if(transform.parent.parent.parent.parent.GetComponent<Event_20_PanelUV>().Num_LiuMin>PerAdd)
				{
					Num_Add = Num_Add + PerAdd;
				}else
				{
					Num_Add = Num_Add + transform.parent.parent.parent.parent.GetComponent<Event_20_PanelUV>().Num_LiuMin;
				}
				// Example: Num_Now 900, Num_Max 1000 and Num_Add 0 with a step of 200 gives 1100,
				// which is cut to 100.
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
		// Sends the old amount minus the new one, so raising Num_Add from 0 to 200 passes -200 and
		// lowering it passes a positive value.
		transform.parent.parent.parent.parent.GetComponent<Event_20_PanelUV> ().ChangeNum (Num_AddLast - Num_Add);
		Num_AddLast = Num_Add;
		string str = Num_Now.ToString () + " + " + Num_Add.ToString () + " (" + Num_Max.ToString() + ")";
		transform.Find ("Num_Now").GetComponent<Text> ().text = AllText.Text_UIA [1590] [Mainload.SetData [4]].Replace ("@", str);
	}

	public void AddNum()
	{
		// Nothing is committed while Num_Add is 0.
		if (Num_Add > 0) {
			FormulaData.WeaponChange_SiBingNum (Num_Add,FengDiIndex,DiXingIndex);
			// Column 3 becomes a count-weighted average: the old value times the old count, plus
			// one random draw (TrueRandom.GetRanom(5) plus 5) times Num_Add, divided by the new
			// count. Example: a value of 8 on 100 people, adding 100 with a draw of 6, gives (800
			// + 600) / 200 = 7.
			Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [3] = (((float)(float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [3]) * float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add * (TrueRandom.GetRanom (5) + 5)) / (int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add))).ToString ();
			// Same weighted average for column 4, with a single draw of TrueRandom.GetRanom(21)
			// plus 20 applied to every added person.
			Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [4] = (((float)(float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [4]) * float.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add * (TrueRandom.GetRanom (21) + 20)) / (int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add))).ToString ();
			// The count is raised last because both averages above still need the old count.
			Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2] = (int.Parse (Mainload.JunYing_now [FengDiIndex] [DiXingIndex] [2]) + Num_Add).ToString ();
		}
	}
}
