/*
 * Shows one member row with a rank, an EXP value to two decimals and a PerMemberBT icon placed
 * under the Icon child, all set up from MemberData in Start. SelectMember works only while a
 * PanelB object five parents up is active; it changes the member's state according to the type in
 * MemberData[1], then refreshes both panels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PerMBShangHui : MonoBehaviour
{
	/// <summary>
	/// Index 0 holds an int (-1 or ≥0), index 1 holds '^'-separated text whose first part is "0",
	/// "1" or "2", index 2 holds a float, and index 3 holds an int used as the icon name and member
	/// index.
	/// </summary>
	public string[] MemberData;

	public int Rank;

	private void Start()
	{
		initSize();
		InitShow();
	}

	private void initSize()
	{
		// When this is 0, fonts are 16 and the EXP box is 100 wide; otherwise they are 14 and 90.
		if (Mainload.SetData[4] == 0)
		{
			transform.Find("Rank").Find("Text").GetComponent<Text>().fontSize = 16;
			transform.Find("EXP").Find("Text").GetComponent<Text>().fontSize = 16;
			transform.Find("EXP").GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 30f);
		}
		else
		{
			transform.Find("Rank").Find("Text").GetComponent<Text>().fontSize = 14;
			transform.Find("EXP").Find("Text").GetComponent<Text>().fontSize = 14;
			transform.Find("EXP").GetComponent<RectTransform>().sizeDelta = new Vector2(90f, 30f);
		}
	}

	private void InitShow()
	{
		transform.Find("Rank").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[186][Mainload.SetData[4]].Replace("@", Rank.ToString());
		// For example, "2.5" becomes "2.50".
		transform.Find("EXP").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[187][Mainload.SetData[4]].Replace("@", float.Parse(MemberData[2]).ToString("f2"));
		GameObject val = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("PerMemberBT"));
		val.name = MemberData[3];
		if (MemberData[0] == "-1")
		{
			if (MemberData[1].Split('^')[0] == "0")
			{
				val.transform.GetComponent<PerMemberBT>().ShowId = 108;
			}
			else if (MemberData[1].Split('^')[0] == "1")
			{
				val.transform.GetComponent<PerMemberBT>().ShowId = 117;
			}
			else if (MemberData[1].Split('^')[0] == "2")
			{
				val.transform.GetComponent<PerMemberBT>().ShowId = 118;
			}
		}
		else if (int.Parse(MemberData[0]) >= 0)
		{
			val.transform.GetComponent<PerMemberBT>().ShowId = 14;
		}
		val.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(MemberData[0]);
		val.transform.SetParent(transform.Find("Icon"));
		val.transform.localScale = new Vector3(1f, 1f, 1f);
		val.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public void SelectMember()
	{
		// This relies on the row sitting at a fixed depth under the panels.
		if (!transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.activeSelf)
		{
			return;
		}
		FormulaData.ChangeMemberSHEndGX(int.Parse(Mainload.SceneID.Split('|')[1]), -1, int.Parse(MemberData[1].Split('^')[0]), int.Parse(MemberData[3]));
		switch (MemberData[1].Split('^')[0])
		{
		case "0":
			FormulaData.MemberDataChangeForState(0, 1, -1, 0, int.Parse(MemberData[3]));
			break;
		case "1":
			FormulaData.MemberDataChangeForState(0, 1, -1, 1, int.Parse(MemberData[3]));
			break;
		case "2":
			// Type 2 writes field 10 of the MenKe_Now entry directly instead of calling
			// MemberDataChangeForState.
			Mainload.MenKe_Now[int.Parse(MemberData[3])][10] = "0";
			break;
		}
		transform.parent.parent.parent.parent.GetComponent<CityShangHuiPanelA>().updateShow();
		transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<CityShangHuiPanelB>().updateShow();
	}
}
