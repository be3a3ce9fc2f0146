/*
 * Fills a UI panel on Start: two labels come from the shared text table for the language in
 * Mainload.SetData[4], and a coin count from Mainload.PerData[6].
 */
using UnityEngine;
using UnityEngine.UI;

public class PerTuDiShuiZhangMu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		InitShow();
	}
	
	private void InitShow(){
        this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1670][Mainload.SetData[4]];

		this.transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1610][Mainload.SetData[4]];
		// The float coin value is rounded to the nearest integer before formatting.
		this.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mathf.RoundToInt(Mainload.PerData[6]));
	}
}
