/*
 * Shows one opportunity entry, chosen by MeetID: its allowed month window, four resource
 * requirements checked against the current estate's holdings, and a button that opens a follow-up
 * panel. Start wires the button, sizes the text for the language in Mainload.SetData[4], parses
 * the month range and writes the fixed labels. Every enable then schedules OnEnableShow, which
 * rereads the holdings and decides whether the button can be pressed. The requirement record in
 * Mainload.AllJiHuidata[MeetID][3] is read as "A|B|C|class@D", and column 0 is read as "min|max".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PerJiHui : MonoBehaviour
{
	private void Start()
	{
		base.transform.Find("MeetBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.MeetBT));
		this.initSize();
		this.InitData();
		this.InitShow();
	}

	private void OnEnable()
	{
		// The delay means that on the first activation Start has already parsed MonthMin and
		// MonthMax before the availability check reads them; each later enable refreshes the
		// figures with current values.
		base.Invoke("OnEnableShow", 0.1f);
	}

	private void InitData()
	{
		// Column 0 holds the inclusive month window; for "3|5" MonthMin is 3 and MonthMax is 5,
		// and both later index AllText.Text_Months.
		this.MonthMin = int.Parse(Mainload.AllJiHuidata[this.MeetID][0].Split(new char[]
		{
			'|'
		})[0]);
		this.MonthMax = int.Parse(Mainload.AllJiHuidata[this.MeetID][0].Split(new char[]
		{
			'|'
		})[1]);
	}

	private void initSize()
	{
		// SetData[4] selects the language column throughout this class; value 0 gets 18-point text
		// and a narrower two-column layout for the four requirement lines, while any other value
		// gets 15-point text spread wider.
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("TipB").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("NeedNum").Find("DataA").GetComponent<Text>().fontSize = 18;
			base.transform.Find("NeedNum").Find("DataB").GetComponent<Text>().fontSize = 18;
			base.transform.Find("NeedNum").Find("DataC").GetComponent<Text>().fontSize = 18;
			base.transform.Find("NeedNum").Find("DataD").GetComponent<Text>().fontSize = 18;
			base.transform.Find("NeedNum").Find("DataA").localPosition = new Vector3(-145f, base.transform.Find("NeedNum").Find("DataA").localPosition.y, 0f);
			base.transform.Find("NeedNum").Find("DataB").localPosition = new Vector3(15f, base.transform.Find("NeedNum").Find("DataB").localPosition.y, 0f);
			base.transform.Find("NeedNum").Find("DataC").localPosition = new Vector3(-145f, base.transform.Find("NeedNum").Find("DataC").localPosition.y, 0f);
			base.transform.Find("NeedNum").Find("DataD").localPosition = new Vector3(15f, base.transform.Find("NeedNum").Find("DataD").localPosition.y, 0f);
		}
		else
		{
			base.transform.Find("TipB").Find("Text").GetComponent<Text>().fontSize = 15;
			base.transform.Find("NeedNum").Find("DataA").GetComponent<Text>().fontSize = 15;
			base.transform.Find("NeedNum").Find("DataB").GetComponent<Text>().fontSize = 15;
			base.transform.Find("NeedNum").Find("DataC").GetComponent<Text>().fontSize = 15;
			base.transform.Find("NeedNum").Find("DataD").GetComponent<Text>().fontSize = 15;
			base.transform.Find("NeedNum").Find("DataA").localPosition = new Vector3(-160f, base.transform.Find("NeedNum").Find("DataA").localPosition.y, 0f);
			base.transform.Find("NeedNum").Find("DataB").localPosition = new Vector3(25f, base.transform.Find("NeedNum").Find("DataB").localPosition.y, 0f);
			base.transform.Find("NeedNum").Find("DataC").localPosition = new Vector3(-160f, base.transform.Find("NeedNum").Find("DataC").localPosition.y, 0f);
			base.transform.Find("NeedNum").Find("DataD").localPosition = new Vector3(25f, base.transform.Find("NeedNum").Find("DataD").localPosition.y, 0f);
		}
	}

	private void InitShow()
	{
		base.transform.Find("MeetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[261][Mainload.SetData[4]];
		// "@" and "$" in the tip template become the names of the first and last allowed months.
		base.transform.Find("TipB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[262][Mainload.SetData[4]].Replace("@", AllText.Text_Months[this.MonthMin][Mainload.SetData[4]]).Replace("$", AllText.Text_Months[this.MonthMax][Mainload.SetData[4]]);
	}

	private void OnEnableShow()
	{
		// The scene ID carries the estate index in its second '|' field; it selects the
		// Mainload.Fudi_now row whose columns 30 to 32 hold the amounts compared with the first
		// three requirements.
		int fudiIndex = int.Parse(Mainload.SceneID.Split(new char[]
		{
			'|'
		})[1]);
		float haveA = float.Parse(Mainload.Fudi_now[fudiIndex][30]);
		float haveB = float.Parse(Mainload.Fudi_now[fudiIndex][31]);
		float haveC = float.Parse(Mainload.Fudi_now[fudiIndex][32]);
		// The fourth requirement field "class@amount" names a building class, whose holding sits
		// in column 32 plus that class; for "2@300" haveD comes from column 34 and needD is 300.
		float haveD = float.Parse(Mainload.Fudi_now[fudiIndex][32 + int.Parse(Mainload.AllJiHuidata[this.MeetID][3].Split(new char[]
		{
			'|'
		})[3].Split(new char[]
		{
			'@'
		})[0])]);
		// Class 0 would point back at column 32, the third holding, so the fourth holding is
		// forced to zero instead.
		if (Mainload.AllJiHuidata[this.MeetID][3].Split(new char[]
		{
			'|'
		})[3].Split(new char[]
		{
			'@'
		})[0] == "0")
		{
			haveD = 0f;
		}
		float needA = float.Parse(Mainload.AllJiHuidata[this.MeetID][3].Split(new char[]
		{
			'|'
		})[0]);
		float needB = float.Parse(Mainload.AllJiHuidata[this.MeetID][3].Split(new char[]
		{
			'|'
		})[1]);
		float needC = float.Parse(Mainload.AllJiHuidata[this.MeetID][3].Split(new char[]
		{
			'|'
		})[2]);
		float needD = float.Parse(Mainload.AllJiHuidata[this.MeetID][3].Split(new char[]
		{
			'|'
		})[3].Split(new char[]
		{
			'@'
		})[1]);
		// Cleared by any unmet requirement; it decides both the TipA suffix and the button state.
		bool allMet = true;
		if (haveA >= needA)
		{
			// Each line reads label, "≥", the need, and the holding in brackets; an unmet holding
			// is wrapped in red rich-text tags, so with needA 100 and haveA 80 "(80)" shows red
			// and allMet becomes false.
			base.transform.Find("NeedNum").Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[954][Mainload.SetData[4]] + "≥@($)".Replace("@", needA.ToString()).Replace("$", haveA.ToString());
		}
		else
		{
			allMet = false;
			base.transform.Find("NeedNum").Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[954][Mainload.SetData[4]] + "≥@<color=#FF3C3Cff>($)</color>".Replace("@", needA.ToString()).Replace("$", haveA.ToString());
		}
		if (haveB >= needB)
		{
			base.transform.Find("NeedNum").Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[955][Mainload.SetData[4]] + "≥@($)".Replace("@", needB.ToString()).Replace("$", haveB.ToString());
		}
		else
		{
			allMet = false;
			base.transform.Find("NeedNum").Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[955][Mainload.SetData[4]] + "≥@<color=#FF3C3Cff>($)</color>".Replace("@", needB.ToString()).Replace("$", haveB.ToString());
		}
		if (haveC >= needC)
		{
			base.transform.Find("NeedNum").Find("DataC").GetComponent<Text>().text = AllText.Text_UIA[956][Mainload.SetData[4]] + "≥@($)".Replace("@", needC.ToString()).Replace("$", haveC.ToString());
		}
		else
		{
			allMet = false;
			base.transform.Find("NeedNum").Find("DataC").GetComponent<Text>().text = AllText.Text_UIA[956][Mainload.SetData[4]] + "≥@<color=#FF3C3Cff>($)</color>".Replace("@", needC.ToString()).Replace("$", haveC.ToString());
		}
		// A fourth need of zero or less means no building requirement: the line is blanked and
		// allMet is left as it is.
		if (needD > 0f)
		{
			if (haveD >= needD)
			{
				base.transform.Find("NeedNum").Find("DataD").GetComponent<Text>().text = AllText.Text_AllJiHuiBuildClass[int.Parse(Mainload.AllJiHuidata[this.MeetID][3].Split(new char[]
				{
					'|'
				})[3].Split(new char[]
				{
					'@'
				})[0])][Mainload.SetData[4]] + ">=@($)".Replace("@", needD.ToString()).Replace("$", haveD.ToString());
			}
			else
			{
				allMet = false;
				base.transform.Find("NeedNum").Find("DataD").GetComponent<Text>().text = AllText.Text_AllJiHuiBuildClass[int.Parse(Mainload.AllJiHuidata[this.MeetID][3].Split(new char[]
				{
					'|'
				})[3].Split(new char[]
				{
					'@'
				})[0])][Mainload.SetData[4]] + ">=@<color=#FF3C3Cff>($)</color>".Replace("@", needD.ToString()).Replace("$", haveD.ToString());
			}
		}
		else
		{
			base.transform.Find("NeedNum").Find("DataD").GetComponent<Text>().text = " ";
		}
		if (allMet)
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[424][Mainload.SetData[4]];
		}
		else
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[424][Mainload.SetData[4]] + AllText.Text_UIA[1012][Mainload.SetData[4]];
		}
		// The button is enabled only when the month in Time_now[1] lies inside the inclusive
		// window, JiHuiMeet_now for this entry is zero or less, and every requirement is met; with
		// a 3 to 5 window, month 6 disables it even when all resources suffice.
		if (Mainload.Time_now[1] >= this.MonthMin && Mainload.Time_now[1] <= this.MonthMax && Mainload.JiHuiMeet_now[this.MeetID] <= 0 && allMet)
		{
			base.transform.Find("MeetBT").GetComponent<Button>().interactable = true;
		}
		else
		{
			base.transform.Find("MeetBT").GetComponent<Button>().interactable = false;
		}
		// A positive JiHuiMeet_now both locks the button above and appends a suffix to the entry's
		// name.
		if (Mainload.JiHuiMeet_now[this.MeetID] > 0)
		{
			base.transform.Find("Name").Find("Text").GetComponent<Text>().text = AllText.Text_AllJiHui[this.MeetID][Mainload.SetData[4]] + AllText.Text_UIA[263][Mainload.SetData[4]];
		}
		else
		{
			base.transform.Find("Name").Find("Text").GetComponent<Text>().text = AllText.Text_AllJiHui[this.MeetID][Mainload.SetData[4]];
		}
	}

	private void MeetBT()
	{
		// Entry 3 routes to PanelC with an empty PropSelected list, and every other entry routes
		// to PanelB; all three panels are hidden first, and the ID is assigned while the target is
		// still inactive.
		if (this.MeetID == 3)
		{
			base.transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
			base.transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
			base.transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
			base.transform.parent.parent.parent.parent.parent.Find("PanelC").GetComponent<JiHuiPanelC>().JiHuiID = this.MeetID;
			base.transform.parent.parent.parent.parent.parent.Find("PanelC").GetComponent<JiHuiPanelC>().PropSelected = new List<List<int>>();
			base.transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(true);
			return;
		}
		base.transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
		base.transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
		base.transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
		base.transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<JiHuiPanelB>().JiHuiID = this.MeetID;
		base.transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
	}

	/// <summary>
	/// Index into AllJiHuidata, JiHuiMeet_now and Text_AllJiHui; it must be set before Start, which
	/// parses its month range.
	/// </summary>
	public int MeetID;

	private int MonthMin;

	private int MonthMax;
}
