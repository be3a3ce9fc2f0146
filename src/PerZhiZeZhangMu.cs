/*
 * Shows one row of an account list and folds that row's amount into running totals held by the
 * ZhangMuPanelA four parents up. The row index comes from this object's name. Rows 0 to 2 subtract
 * Mainload.ZhiZeData_ZhangMu at their index from Coins_JieYu, and rows 3 and 4 add to it. Row 5
 * switches to the Golds group and adds its amount to Gold_JieYu. InitData runs before InitShow
 * because the branch depends on ZhangIndex.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

public class PerZhiZeZhangMu : MonoBehaviour
{
	private int ZhangIndex;

	private void Start()
	{
		this.InitData();
		this.InitShow();
	}

	private void InitData()
	{
		this.ZhangIndex = int.Parse(base.name);
	}

	private void InitShow()
	{
		// Each row object applies its amount once, in Start. The panel's totals must therefore
		// already hold their starting values, and every new row object applies its amount again.
		// With Coins_JieYu at 1000 and entries 0 to 4 of 200, 100, 50, 300 and 0, the rows leave
		// 1000 - 200 - 100 - 50 + 300 + 0 = 950.
		if (this.ZhangIndex == 0)
		{
			base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1354][Mainload.SetData[4]];
			base.transform.Find("Coins").gameObject.SetActive(true);
			base.transform.Find("Golds").gameObject.SetActive(false);
			// Rows 0 to 2 share label 256 for the amount, while rows 3 to 5 use label 1360.
			base.transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[256][Mainload.SetData[4]];
			base.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ZhiZeData_ZhangMu[0]);
			base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu - Mainload.ZhiZeData_ZhangMu[0];
			return;
		}
		if (this.ZhangIndex == 1)
		{
			base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1355][Mainload.SetData[4]];
			base.transform.Find("Coins").gameObject.SetActive(true);
			base.transform.Find("Golds").gameObject.SetActive(false);
			base.transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[256][Mainload.SetData[4]];
			base.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ZhiZeData_ZhangMu[1]);
			base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu - Mainload.ZhiZeData_ZhangMu[1];
			return;
		}
		if (this.ZhangIndex == 2)
		{
			base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1356][Mainload.SetData[4]];
			base.transform.Find("Coins").gameObject.SetActive(true);
			base.transform.Find("Golds").gameObject.SetActive(false);
			base.transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[256][Mainload.SetData[4]];
			base.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ZhiZeData_ZhangMu[2]);
			base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu - Mainload.ZhiZeData_ZhangMu[2];
			return;
		}
		if (this.ZhangIndex == 3)
		{
			base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1357][Mainload.SetData[4]];
			base.transform.Find("Coins").gameObject.SetActive(true);
			base.transform.Find("Golds").gameObject.SetActive(false);
			base.transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1360][Mainload.SetData[4]];
			base.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ZhiZeData_ZhangMu[3]);
			base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu + Mainload.ZhiZeData_ZhangMu[3];
			return;
		}
		if (this.ZhangIndex == 4)
		{
			base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1358][Mainload.SetData[4]];
			base.transform.Find("Coins").gameObject.SetActive(true);
			base.transform.Find("Golds").gameObject.SetActive(false);
			base.transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1360][Mainload.SetData[4]];
			base.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ZhiZeData_ZhangMu[4]);
			base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu + Mainload.ZhiZeData_ZhangMu[4];
			return;
		}
		// Any index outside 0 to 5 matches no branch and leaves both the labels and the totals
		// unchanged.
		if (this.ZhangIndex == 5)
		{
			base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1359][Mainload.SetData[4]];
			// Only row 5 hides Coins and shows Golds. Its amount goes to Gold_JieYu and leaves
			// Coins_JieYu untouched.
			base.transform.Find("Coins").gameObject.SetActive(false);
			base.transform.Find("Golds").gameObject.SetActive(true);
			base.transform.Find("Golds").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1360][Mainload.SetData[4]];
			base.transform.Find("Golds").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ZhiZeData_ZhangMu[5]);
			base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Gold_JieYu = base.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Gold_JieYu + Mainload.ZhiZeData_ZhangMu[5];
		}
	}
}
