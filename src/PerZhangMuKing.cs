/*
 * Fills one row with the name and cost found at this object's name index in AllText.CostName_King
 * and Mainload.Cost_King. It then places the Name and Coins children by the SetData[4] setting,
 * where 0 picks one pair of positions and any other value the other pair.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

public class PerZhangMuKing : MonoBehaviour
{
	private void Start()
	{
		this.initShow();
		this.InitSize();
	}

	private void initShow()
	{
		base.transform.Find("Name").GetComponentInParent<Text>().text = AllText.CostName_King[int.Parse(base.name)][Mainload.SetData[4]];
		base.transform.Find("Coins").Find("Num").GetComponentInParent<Text>().text = FormulaData.NumShow(Mainload.Cost_King[int.Parse(base.name)]);
	}

	private void InitSize()
	{
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("Name").localPosition = new Vector3(-145f, 0f, 0f);
			base.transform.Find("Coins").localPosition = new Vector3(25f, 0f, 0f);
			return;
		}
		base.transform.Find("Name").localPosition = new Vector3(-160f, 0f, 0f);
		base.transform.Find("Coins").localPosition = new Vector3(70f, 0f, 0f);
	}
}
