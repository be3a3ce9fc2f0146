/*
 * Shows one office slot and who holds it, and lets the player open a visit to that holder.
 * InitShow chooses the data row from CityID, XianID and Lv_Guan. It reads an "index|name" entry
 * from it, builds the title from the office name template and enables the button only when a
 * holder was resolved. BaBT passes the office coordinates, along with the members taken from
 * surrounding panels, to the PanelL sibling, then swaps which panels are visible.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PerGuanZhiBaFu : MonoBehaviour {
	public int CityID;
	public int XianID;
	public int Lv_Guan;
	public int Index_Guan;

	// Use this for initialization
	void Start () {
		transform.Find ("BaBT").GetComponent<Button> ().onClick.AddListener (BaBT);
		InitShow ();
	}

	void InitShow()
	{
		string CityName = "null";
		string GuanMingName = "null";
		// -2 marks that no branch matched, e.g. a city with Lv_Guan 1; the button then stays
		// disabled.
		int CityIndex = -2;

		// City-level office: XianID -1 with a real CityID, read from row 0 of that city's data.
		if (XianID == -1 && CityID != -1) {
			CityName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
			if(Lv_Guan == 3)
			{
				GuanMingName = Mainload.CityData_now[CityID][0][1].Split('|')[1];
				CityIndex = int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]);
			}else if(Lv_Guan == 2)
			{
				// Slot 0 of row 0 holds something else, so level-2 offices start at slot 1:
				// Index_Guan 0 reads slot 1.
				GuanMingName = Mainload.CityData_now[CityID][0][Index_Guan+1].Split('|')[1];
				CityIndex = int.Parse(Mainload.CityData_now[CityID][0][Index_Guan+1].Split('|')[0]);
			}
		}else if(XianID != -1 && CityID != -1)
		{
			// The city text is "city~county|county|...", so XianID picks a county name from the
			// part after '~'.
			CityName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
			if(Lv_Guan == 1)
			{
				// County rows follow the city row, so XianID 0 reads row 1.
				GuanMingName = Mainload.CityData_now[CityID][XianID+1][0].Split('|')[1];
				CityIndex = int.Parse(Mainload.CityData_now[CityID][XianID+1][0].Split('|')[0]);
			}else if(Lv_Guan == 0)
			{
				GuanMingName = Mainload.CityData_now[CityID][XianID+1][Index_Guan].Split('|')[1];
				CityIndex = int.Parse(Mainload.CityData_now[CityID][XianID+1][Index_Guan].Split('|')[0]);
			}
		}else if(Lv_Guan == 3)
		{
			// With CityID -1 and Lv_Guan 3, Index_Guan 2 maps to KingCityData_now[0].
			GuanMingName = Mainload.KingCityData_now[Index_Guan-2].Split('|')[1];
			CityIndex = int.Parse(Mainload.KingCityData_now[Index_Guan-2].Split('|')[0]);
		}else
		{
			// Remaining levels count from 4, so Lv_Guan 5 reads Guan_JingCheng[1].
			GuanMingName = Mainload.Guan_JingCheng[Lv_Guan-4][Index_Guan].Split('|')[1];
			CityIndex = int.Parse(Mainload.Guan_JingCheng[Lv_Guan-4][Index_Guan].Split('|')[0]);
		}

		// The office template for this level lists titles separated by '|'; Index_Guan picks one
		// and '@' becomes the place name.
		transform.Find ("Name").GetComponent<Text> ().text = AllText.Text_AllShenFen [5] [Lv_Guan] [Mainload.SetData [4]].Split ('|') [Index_Guan].Replace ("@",CityName);
		if (CityIndex != -2&&GuanMingName != "null") {
			// '@' becomes the holder's name and '$' the holder's family name, both looked up from
			// CityIndex.
			transform.Find ("Info").GetComponent<Text> ().text = AllText.Text_UIA [1613] [Mainload.SetData [4]].Replace ("@",FormulaData.GetMemberName_MemberIndex(CityIndex,GuanMingName)[0]).Replace ("$",FormulaData.GetShijiaName(CityIndex,false));
			transform.Find("BaBT").GetComponent<Button>().interactable = true;
		} else {
			transform.Find ("Info").GetComponent<Text> ().text = AllText.Text_UIA [1614] [Mainload.SetData [4]];
			transform.Find("BaBT").GetComponent<Button>().interactable = false;
		}
		transform.Find ("BaBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [71] [Mainload.SetData [4]];
	}


	void BaBT()
	{
		// Proceeds only when MemberB_ClassID is 0; otherwise a tip is queued.
		if (transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQu> ().MemberB_ClassID == 0) {
			int MemberClass = transform.parent.parent.parent.parent.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang;
			int MemberIndex = transform.parent.parent.parent.parent.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberIndex_Baifang;
			int ShijiaIndexA = transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQu> ().ShijiaIndexA;
			int MemberIndexA = transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQu> ().MemberIndexA;
			// All PanelL fields are assigned before it is activated, so they are in place when
			// PanelL becomes active.
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().Show_ID = 1;
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().CityID = CityID;
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().XianID = XianID;
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().Lv_Guan = Lv_Guan;
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().Index_Guan = Index_Guan;
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberClassBaifang = MemberClass;
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberIndexBaifang = MemberIndex;
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().ShijiaIndexA = ShijiaIndexA;
			transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberiNdexA = MemberIndexA;
			transform.parent.parent.parent.parent.parent.parent.Find ("PanelL").gameObject.SetActive (true);
			transform.parent.parent.parent.parent.parent.parent.Find ("PanelA").gameObject.SetActive (false);
			transform.parent.parent.parent.parent.parent.gameObject.SetActive (false);
			transform.parent.parent.parent.parent.parent.parent.Find ("PerMemberShijiaQuPanel").gameObject.SetActive (false);
		} else {
			Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[351][Mainload.SetData[4]]});
		}
	}
}
