/*
 * Act_MemberHDPanelA is the first panel of the Act_MemberHD group and offers seven selectable
 * actions plus a close button. Start wires the buttons and fills the fixed labels. Each OnEnable
 * reads Tili_BaiFang from one of two member tables, sets the SelectA0 label and chooses which
 * buttons are interactable from a value in Mainload.Member_King. A click then either records data
 * and opens a sibling panel, or fills ActShowPanelA in the grandparent and hides the whole group,
 * or queues a tip in Mainload.Tip_Show and stays open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHDPanelA : MonoBehaviour
{
	/// <summary>
	/// Refreshed on every enable and compared with Mainload.TiliCost[Mainload.TiliCostIndex] before
	/// actions A1 to A6 may proceed. A0 never checks it.
	/// </summary>
	private int Tili_BaiFang;

	/// <summary>
	/// Unity runs Start once, after the first OnEnable. Listeners are therefore added only once,
	/// and each delegate passes its fixed action ID to SelectBT.
	/// </summary>
	private void Start()
	{
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(closeBT);
		transform.Find("SelectA0").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A0");
		});
		transform.Find("SelectA1").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A1");
		});
		transform.Find("SelectA2").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A2");
		});
		transform.Find("SelectA3").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A3");
		});
		transform.Find("SelectA4").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A4");
		});
		transform.Find("SelectA5").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A5");
		});
		transform.Find("SelectA6").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A6");
		});
		initShow();
	}

	private void OnEnable()
	{
		// Rereading on every activation means a click uses the member state as it is when the
		// panel opens, not the state at first start.
		OnEnableData();
		OnEnableShow();
	}

	private void initShow()
	{
		// Each label takes a row of AllText.Text_UIA and the column chosen by Mainload.SetData[4].
		// SelectA0's label is not set here because it depends on member state and is set in
		// OnEnableShow.
		transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[977][Mainload.SetData[4]];
		transform.Find("SelectA1").Find("Text").GetComponent<Text>()
			.text = AllText.Text_UIA[978][Mainload.SetData[4]];
		transform.Find("SelectA2").Find("Text").GetComponent<Text>()
			.text = AllText.Text_UIA[979][Mainload.SetData[4]];
		transform.Find("SelectA3").Find("Text").GetComponent<Text>()
			.text = AllText.Text_UIA[980][Mainload.SetData[4]];
		transform.Find("SelectA4").Find("Text").GetComponent<Text>()
			.text = AllText.Text_UIA[1292][Mainload.SetData[4]];
		transform.Find("SelectA5").Find("Text").GetComponent<Text>()
			.text = AllText.Text_UIA[982][Mainload.SetData[4]];
		transform.Find("SelectA6").Find("Text").GetComponent<Text>()
			.text = AllText.Text_UIA[1725][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		Tili_BaiFang = 0;
		// Mainload.MemberClass_BaifangKing picks the source table. A value of 0 reads column 30 of
		// Member_now, and 1 reads column 20 of Member_qu, both at
		// Mainload.MemberIndex_BaifangKing. Any other value leaves 0, so every cost check fails
		// unless the cost is zero or less. int.Parse throws on non-numeric text.
		switch (Mainload.MemberClass_BaifangKing)
		{
		case 0:
			Tili_BaiFang = int.Parse(Mainload.Member_now[Mainload.MemberIndex_BaifangKing][30]);
			break;
		case 1:
			Tili_BaiFang = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_BaifangKing][20]);
			break;
		default:
			Tili_BaiFang = 0;
			break;
		}
	}

	private void OnEnableShow()
	{
		// Field 2 of the Member_King row at the parent's MemberIndexA is a '|' list. If its fifth
		// entry is "1" the label uses text 983, otherwise text 984.
		if (Mainload.Member_King[transform.parent.GetComponent<Act_MemberHD>().MemberIndexA][2].Split('|')[4] == "1")
		{
			transform.Find("SelectA0").Find("Text").GetComponent<Text>()
				.text = AllText.Text_UIA[983][Mainload.SetData[4]];
		}
		else
		{
			transform.Find("SelectA0").Find("Text").GetComponent<Text>()
				.text = AllText.Text_UIA[984][Mainload.SetData[4]];
		}
		// Field 3 is parsed as an integer and tested against OldFenjie[1] first, then
		// OldFenjie[0], and the first match wins. With thresholds of 16 and 50 and a value of 30,
		// A1 to A6 are usable and A0 is not. With a value of 10, no button is usable.
		if (int.Parse(Mainload.Member_King[transform.parent.GetComponent<Act_MemberHD>().MemberIndexA][3]) >= Mainload.OldFenjie[1])
		{
			transform.Find("SelectA0").GetComponent<Button>().interactable = true;
			transform.Find("SelectA1").GetComponent<Button>().interactable = true;
			transform.Find("SelectA2").GetComponent<Button>().interactable = true;
			transform.Find("SelectA3").GetComponent<Button>().interactable = true;
			transform.Find("SelectA4").GetComponent<Button>().interactable = true;
			transform.Find("SelectA5").GetComponent<Button>().interactable = true;
			transform.Find("SelectA6").GetComponent<Button>().interactable = true;
		}
		else if (int.Parse(Mainload.Member_King[transform.parent.GetComponent<Act_MemberHD>().MemberIndexA][3]) >= Mainload.OldFenjie[0])
		{
			transform.Find("SelectA0").GetComponent<Button>().interactable = false;
			transform.Find("SelectA1").GetComponent<Button>().interactable = true;
			transform.Find("SelectA2").GetComponent<Button>().interactable = true;
			transform.Find("SelectA3").GetComponent<Button>().interactable = true;
			transform.Find("SelectA4").GetComponent<Button>().interactable = true;
			transform.Find("SelectA5").GetComponent<Button>().interactable = true;
			transform.Find("SelectA6").GetComponent<Button>().interactable = true;
		}
		else
		{
			transform.Find("SelectA0").GetComponent<Button>().interactable = false;
			transform.Find("SelectA1").GetComponent<Button>().interactable = false;
			transform.Find("SelectA2").GetComponent<Button>().interactable = false;
			transform.Find("SelectA3").GetComponent<Button>().interactable = false;
			transform.Find("SelectA4").GetComponent<Button>().interactable = false;
			transform.Find("SelectA5").GetComponent<Button>().interactable = false;
			transform.Find("SelectA6").GetComponent<Button>().interactable = false;
		}
	}

	private void SelectBT(string id)
	{
		// A0 stores its ID and opens PanelB with no cost check.
		if (id == "A0")
		{
			transform.parent.GetComponent<Act_MemberHD>().ActID_Click = id;
			transform.parent.Find("PanelB").gameObject.SetActive(value: true);
			base.gameObject.SetActive(value: false);
			return;
		}
		if (id == "A1")
		{
			// On success this stores the ID and switches to PanelC. On failure it queues a tip of
			// type "0" with text 163, and this panel stays visible.
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				transform.parent.GetComponent<Act_MemberHD>().ActID_Click = id;
				transform.parent.Find("PanelC").gameObject.SetActive(value: true);
				base.gameObject.SetActive(value: false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
			return;
		}
		if (id == "A2")
		{
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				// A2 fills ActShowPanelA in the grandparent. The A side comes from the parent's
				// indices, and the B side comes from the member chosen by MemberIndex_BaifangKing,
				// with ShijiaIndexB set to -1 and ShowID set to 149.
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 149;
				transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(value: true);
				// The grandparent is told through SendMessage to close its member panel.
				// Deactivating the parent last hides the whole group, and the parent's OnEnable
				// resets the panels when it is shown again.
				transform.parent.parent.SendMessage("CloseMemberPanel");
				transform.parent.Find("PanelA").gameObject.SetActive(value: true);
				base.gameObject.SetActive(value: false);
				transform.parent.gameObject.SetActive(value: false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
			return;
		}
		if (id == "A3")
		{
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				// A3 copies the same indices into ActShowPanelA but sets no ShowID and does not
				// activate it. Only PanelD is opened.
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				transform.parent.Find("PanelD").gameObject.SetActive(value: true);
				base.gameObject.SetActive(value: false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
			return;
		}
		if (id == "A4")
		{
			// A4 counts entries 1 to 12 of KingCityData_now whose first '|' field is "-1"; entry 0
			// is never examined. The action needs 7 or more such entries, or FamilyData[9] equal
			// to "1". With 6 entries and FamilyData[9] of "0", a tip of type "1" with text 253 is
			// queued without checking the cost.
			int cityCountA4 = 0;
			for (int i = 1; i <= 12; i++)
			{
				if (Mainload.KingCityData_now[i].Split('|')[0] == "-1")
				{
					cityCountA4++;
				}
			}
			if (cityCountA4 > 6 || Mainload.FamilyData[9] == "1")
			{
				if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
				{
					transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
					transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
					transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
					transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
					transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
					// The sequence is the same as A2 except that ShowID is 147.
					transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 147;
					transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(value: true);
					transform.parent.parent.SendMessage("CloseMemberPanel");
					transform.parent.Find("PanelA").gameObject.SetActive(value: true);
					base.gameObject.SetActive(value: false);
					transform.parent.gameObject.SetActive(value: false);
				}
				else
				{
					Mainload.Tip_Show.Add(new List<string>
					{
						"0",
						AllText.Text_TipShow[163][Mainload.SetData[4]]
					});
				}
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[253][Mainload.SetData[4]]
				});
			}
			return;
		}
		if (id == "A5")
		{
			// A5 uses the same city count and FamilyData gate as A4, then the cost check. On
			// success it only opens PanelH and writes nothing into ActShowPanelA.
			int cityCountA5 = 0;
			for (int j = 1; j <= 12; j++)
			{
				if (Mainload.KingCityData_now[j].Split('|')[0] == "-1")
				{
					cityCountA5++;
				}
			}
			if (cityCountA5 > 6 || Mainload.FamilyData[9] == "1")
			{
				if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
				{
					transform.parent.Find("PanelH").gameObject.SetActive(value: true);
					base.gameObject.SetActive(value: false);
				}
				else
				{
					Mainload.Tip_Show.Add(new List<string>
					{
						"0",
						AllText.Text_TipShow[163][Mainload.SetData[4]]
					});
				}
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[253][Mainload.SetData[4]]
				});
			}
			return;
		}
		if (id == "A6")
		{
			// A6 mirrors A3 but opens PanelJ instead of PanelD.
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				transform.parent.Find("PanelJ").gameObject.SetActive(value: true);
				base.gameObject.SetActive(value: false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
	}

	private void closeBT()
	{
		// Hiding the parent also hides this panel. The next time the parent is enabled it shows
		// PanelA again.
		transform.parent.gameObject.SetActive(value: false);
	}
}
