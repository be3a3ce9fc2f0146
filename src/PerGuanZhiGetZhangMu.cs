/*
 * Totals the gold that the family's offices and noble ranks give and adds it to the ledger panel's
 * surplus. For every member, it adds the office reward and the rank reward found through that
 * member's status fields. The sum is then shown and added to ZhangMuPanelA.Gold_JieYu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerGuanZhiGetZhangMu : MonoBehaviour {

	int Gold_GuanZhi;
	// Use this for initialization
	void Start () {
		InitData ();
		InitShow ();
	}
	void InitData()
	{
		Gold_GuanZhi = 0;
		for (int i=0; i<Mainload.Member_now.Count; i++)
		{
			// Field 12 begins "a@b|…", so "2@1|…" reads AllShenFenData[2][1][3].
			int GuanYinFactionPrize = int.Parse(Mainload.AllShenFenData[int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[0])][int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1])][3]);//全员官员奖励
			// The first '|' field of member field 14 selects the rank row; its column 0 is the
			// reward.
			int JueWeiPrize = int.Parse(Mainload.AllJueWeiData[int.Parse(Mainload.Member_now[i][14].Split('|')[0])][0]);
			Gold_GuanZhi = Gold_GuanZhi + GuanYinFactionPrize + JueWeiPrize;
		}
	}
	void InitShow()
	{
		transform.Find ("Info").GetComponent<Text> ().text = AllText.Text_UIA [1571] [Mainload.SetData [4]];
		transform.Find ("Gold").Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA [1360] [Mainload.SetData [4]];
		transform.Find ("Gold").Find ("Num").GetComponent<Text> ().text = FormulaData.NumShow (Gold_GuanZhi);
		// Adds to Gold_JieYu instead of replacing it, so each time this row's Start runs, its
		// total is counted once more.
		transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA> ().Gold_JieYu = transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA> ().Gold_JieYu + Gold_GuanZhi;
	}
}
