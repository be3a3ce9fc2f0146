/*
 * Fills one list row describing a family member and gives it a button that reports that member to
 * a KingCityDataPanelX four parents up. A ShijiaIndex of -1 reads the player's own tables,
 * Member_now and Member_qu, while a non-negative value reads Member_other and Member_Other_qu for
 * that family. MemberClass picks the first or the second table of each pair. ShowID 0 shows the
 * member's state, and ShowID 1 shows a GongMing title taken from the first table only; a
 * PerMemberBT prefab is then created as the row's icon from the same indices.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PerJuanZong : MonoBehaviour
{
	private void Start()
	{
		base.transform.Find("ActBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.ActBT));
		this.initShow();
		this.initSize();
	}

	private void initShow()
	{
		// These placeholders remain when ShowID or MemberClass matches none of the branches below,
		// so the row then shows "null" text and state 0.
		string memberName = "null";
		string shijiaName = "null";
		int stateID = 0;
		string stateInfo = "0";
		string gongMingName = "null";
		if (this.ShijiaIndex == -1)
		{
			shijiaName = FormulaData.GetShijiaName(-1, false);
			if (this.ShowID == 0)
			{
				if (this.MemberClass == 0)
				{
					memberName = Mainload.Member_now[this.MemberIndex][4].Split(new char[]
					{
						'|'
					})[0];
					// The four tables keep the same facts in different columns: the name in column
					// 4 or 2 (its first '|' field), the state ID in 15, 11, 16 or 9, and the state
					// detail in 18, 13, 18 or 11.
					stateID = int.Parse(Mainload.Member_now[this.MemberIndex][15]);
					stateInfo = Mainload.Member_now[this.MemberIndex][18];
				}
				else if (this.MemberClass == 1)
				{
					memberName = Mainload.Member_qu[this.MemberIndex][2].Split(new char[]
					{
						'|'
					})[0];
					stateID = int.Parse(Mainload.Member_qu[this.MemberIndex][11]);
					stateInfo = Mainload.Member_qu[this.MemberIndex][13];
				}
			}
			else if (this.ShowID == 1)
			{
				memberName = Mainload.Member_now[this.MemberIndex][4].Split(new char[]
				{
					'|'
				})[0];
				// The title index comes from column 13 of Member_now for the own family, or column
				// 10 of Member_other for another family; MemberClass plays no part here.
				gongMingName = AllText.Text_All_GongMing[int.Parse(Mainload.Member_now[this.MemberIndex][13])][Mainload.SetData[4]];
			}
		}
		else
		{
			shijiaName = FormulaData.GetShijiaName(this.ShijiaIndex, false);
			if (this.ShowID == 0)
			{
				if (this.MemberClass == 0)
				{
					memberName = Mainload.Member_other[this.ShijiaIndex][this.MemberIndex][2].Split(new char[]
					{
						'|'
					})[0];
					stateID = int.Parse(Mainload.Member_other[this.ShijiaIndex][this.MemberIndex][16]);
					stateInfo = Mainload.Member_other[this.ShijiaIndex][this.MemberIndex][18];
				}
				else if (this.MemberClass == 1)
				{
					memberName = Mainload.Member_Other_qu[this.ShijiaIndex][this.MemberIndex][2].Split(new char[]
					{
						'|'
					})[0];
					stateID = int.Parse(Mainload.Member_Other_qu[this.ShijiaIndex][this.MemberIndex][9]);
					stateInfo = Mainload.Member_Other_qu[this.ShijiaIndex][this.MemberIndex][11];
				}
			}
			else if (this.ShowID == 1)
			{
				memberName = Mainload.Member_other[this.ShijiaIndex][this.MemberIndex][2].Split(new char[]
				{
					'|'
				})[0];
				gongMingName = AllText.Text_All_GongMing[int.Parse(Mainload.Member_other[this.ShijiaIndex][this.MemberIndex][10])][Mainload.SetData[4]];
			}
		}
		// "@" becomes the member's name and "$" the family name.
		base.transform.Find("Name").GetComponent<Text>().text = AllText.Text_UIA[1689][Mainload.SetData[4]].Replace("@", memberName).Replace("$", shijiaName);
		if (this.ShowID == 0)
		{
			base.transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1687][Mainload.SetData[4]];
			// Column 3 of the state's record picks the wording: "0" uses the first '|' part of
			// Text_AllXingFa at stateID - 4, so state 6 reads entry 2; any other value fills
			// template 1080 with the state name and stateInfo.
			if (Mainload.AllMemberState[stateID][3] == "0")
			{
				base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllXingFa[stateID - 4][Mainload.SetData[4]].Split(new char[]
				{
					'|'
				})[0];
			}
			else
			{
				base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1080][Mainload.SetData[4]].Replace("@", AllText.Text_AllMemberState[stateID][Mainload.SetData[4]]).Replace("$", stateInfo);
			}
		}
		else if (this.ShowID == 1)
		{
			base.transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1686][Mainload.SetData[4]];
			base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1690][Mainload.SetData[4]].Replace("@", gongMingName);
		}
		// The icon is named after MemberIndex; ShowId 15 or 7 marks an own-family member of class
		// 0 or 1, and 14 or 61 marks another family's member, which also needs ShijiaIndex. A
		// ShijiaIndex below -1 creates no icon.
		if (this.ShijiaIndex == -1)
		{
			GameObject memberIcon = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("PerMemberBT"));
			memberIcon.name = this.MemberIndex.ToString();
			if (this.MemberClass == 0)
			{
				memberIcon.transform.GetComponent<PerMemberBT>().ShowId = 15;
			}
			else
			{
				memberIcon.transform.GetComponent<PerMemberBT>().ShowId = 7;
			}
			memberIcon.transform.SetParent(base.transform.Find("IconShow"));
			// Half scale and a zero local position center the icon inside IconShow.
			memberIcon.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			memberIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
			return;
		}
		if (this.ShijiaIndex >= 0)
		{
			GameObject otherMemberIcon = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("PerMemberBT"));
			otherMemberIcon.name = this.MemberIndex.ToString();
			if (this.MemberClass == 0)
			{
				otherMemberIcon.transform.GetComponent<PerMemberBT>().ShowId = 14;
			}
			else
			{
				otherMemberIcon.transform.GetComponent<PerMemberBT>().ShowId = 61;
			}
			otherMemberIcon.transform.GetComponent<PerMemberBT>().ShijiaIndex = this.ShijiaIndex;
			otherMemberIcon.transform.SetParent(base.transform.Find("IconShow"));
			otherMemberIcon.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			otherMemberIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
	}

	private void initSize()
	{
		// Language 0 gets 18-point text and a 30-unit-high button on the row's center line; other
		// languages get 16-point text and a 25-unit button moved 14 units down.
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("Name").GetComponent<Text>().fontSize = 18;
			base.transform.Find("Info").GetComponent<Text>().fontSize = 18;
			base.transform.Find("ActBT").localPosition = new Vector3(170f, 0f, 0f);
			base.transform.Find("ActBT").GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 30f);
			base.transform.Find("ActBT").Find("Text").GetComponent<Text>().fontSize = 18;
			return;
		}
		base.transform.Find("Name").GetComponent<Text>().fontSize = 16;
		base.transform.Find("Info").GetComponent<Text>().fontSize = 16;
		base.transform.Find("ActBT").localPosition = new Vector3(170f, -14f, 0f);
		base.transform.Find("ActBT").GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 25f);
		base.transform.Find("ActBT").Find("Text").GetComponent<Text>().fontSize = 16;
	}

	private void ActBT()
	{
		// Hands the row's family index, member class and member index unchanged to the panel four
		// parents up, which must carry a KingCityDataPanelX.
		base.transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelX>().JunZongSelect(this.ShijiaIndex, this.MemberClass, this.MemberIndex);
	}

	/// <summary>
	/// Like the three fields below, this is read once by initShow at Start; the row does not
	/// refresh if it changes later.
	/// </summary>
	public int ShowID;

	public int ShijiaIndex;

	public int MemberClass;

	public int MemberIndex;
}
