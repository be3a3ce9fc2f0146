/*
 * Shows a two-party event taken from the current city data and passes the player's choice on to
 * sibling panels. On enable, OnEnableData reads the event record and resolves the official and
 * both parties into list indexes, names and a member class. OnEnableShow then builds the texts and
 * member buttons from those fields, so it must run after the data step. Each choice button either
 * hands off to PanelAB on a random draw or works out a result and passes the event state to
 * PanelZ. The caller must set CityID, XianID and EventIndex before activating the object, because
 * OnEnable reads them straight away.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelY : MonoBehaviour
{
	/// <summary>
	/// Row selector into Mainload.CityData_now; used together with XianID and EventIndex to find
	/// the event record.
	/// </summary>
	public int CityID;

	/// <summary>
	/// -1 selects the city's own row 0. Any other value n selects row n + 1, so county 0 reads row
	/// 1.
	/// </summary>
	public int XianID;

	/// <summary>
	/// Position of this event among the '|' separated entries in field 6 of the chosen row.
	/// </summary>
	public int EventIndex;

	/// <summary>
	/// The '^' separated fields of one event. Index 0 is a '~' list whose item 1 is the event type
	/// and item 3 is a flag. Index 1 fills the "￥" placeholder, 3/4 and 5/6 are family index and
	/// member key pairs, and 3 also feeds ShijiaIndex_C.
	/// </summary>
	private string[] Event_Data;

	private string InfoText;

	private string SelectAText;

	private string SelectBText;

	/// <summary>
	/// Index in Mainload.Member_now of the member whose key is stored in the chosen row. If no
	/// member matches, the value from the previous enable is kept.
	/// </summary>
	private int MemberIndex_Guan;

	private int ShijiaIndex_A;

	private int MemberIndex_A;

	private string MemberName_A;

	private string ShijiaName_A;

	/// <summary>
	/// Records which list MemberIndex_A points into: 0 Member_other and 1 Member_Other_qu (both per
	/// family), 2 Member_now and 3 Member_qu. If the key is found in no list, the previous value is
	/// kept.
	/// </summary>
	private int MemberClass_A;

	private int ShijiaIndex_B;

	private int MemberIndex_B;

	private string MemberName_B;

	private string ShijiaName_B;

	private int MemberClass_B;

	/// <summary>
	/// The C fields always mirror whichever party comes from Event_Data[3]/[4]. That is party B
	/// when the type flag is "0" and party A when it is "1".
	/// </summary>
	private int ShijiaIndex_C;

	private int MemberIndex_C;

	private int MemberClass_C;

	/// <summary>
	/// Prefab for every member button built in OnEnableShow. It is loaded once here and not again
	/// on later enables.
	/// </summary>
	private GameObject PerMemberBTA;

	private void Awake()
	{
		PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
	}

	private void Start()
	{
		// Both choice buttons pass 50 as the threshold that Select_0_A and Select_0_B compare with
		// the random draw.
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(delegate
		{
			Select_0_A(50);
		});
		base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(delegate
		{
			Select_0_B(50);
		});
	}

	private void OnEnable()
	{
		// The panel is placed at y = 500 before the tween, so each enable replays the slide down.
		base.transform.localPosition = new Vector3(0f, 500f, 0f);
		OnEnableData();
		OnEnableShow();
		// Moves local y from 500 to 80 over 0.3 seconds. The OutBack ease overshoots slightly
		// before it settles.
		TweenSettingsExtensions.SetEase((Tweener)ShortcutExtensions.DOLocalMoveY(base.transform, 80f, 0.3f, false), Ease.OutBack, 1f);
	}

	private void OnEnableData()
	{
		// Member key of the official. For a county it comes from field 0 of the row, for the city
		// itself from field 1 of row 0. In both cases it is item 1 after splitting on '|'.
		string useNamecha = "null";
		if (XianID != -1)
		{
			useNamecha = Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1];
			Event_Data = Mainload.CityData_now[CityID][XianID + 1][6].Split('|')[EventIndex].Split('^');
		}
		else
		{
			useNamecha = Mainload.CityData_now[CityID][0][1].Split('|')[1];
			Event_Data = Mainload.CityData_now[CityID][0][6].Split('|')[EventIndex].Split('^');
		}
		// Linear search that stops at the first match.
		for (int i = 0; i < Mainload.Member_now.Count; i++)
		{
			if (Mainload.Member_now[i][0] == useNamecha)
			{
				MemberIndex_Guan = i;
				break;
			}
		}
		// ShijiaIndex_C is set here for both type flags. The C member index and class are set only
		// later, during the Event_Data[3]/[4] lookup.
		ShijiaIndex_C = int.Parse(Event_Data[3]);
		// Field 9 of the event type's definition decides which record pair becomes party A. With
		// "0", A comes from fields 5/6 and B from 3/4; with "1" the pairs swap and different
		// option texts are used.
		if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "0")
		{
			SelectAText = AllText.Text_UIA[589][Mainload.SetData[4]];
			SelectBText = AllText.Text_UIA[590][Mainload.SetData[4]];
			ShijiaIndex_A = int.Parse(Event_Data[5]);
			ShijiaIndex_B = int.Parse(Event_Data[3]);
			ShijiaName_B = FormulaData.GetShijiaName(ShijiaIndex_B);
			// A family index of 0 or more means the party belongs to another family, so the search
			// covers that family's lists. A negative index means the player's own lists.
			if (ShijiaIndex_B >= 0)
			{
				bool foundOtherB = false;
				for (int j = 0; j < Mainload.Member_other[ShijiaIndex_B].Count; j++)
				{
					if (Event_Data[4] == Mainload.Member_other[ShijiaIndex_B][j][0])
					{
						foundOtherB = true;
						MemberClass_B = 0;
						MemberName_B = Mainload.Member_other[ShijiaIndex_B][j][2].Split('|')[0];
						MemberIndex_B = j;
						MemberIndex_C = j;
						MemberClass_C = 0;
						break;
					}
				}
				// The second list is searched only when the first gave no match, so a key present
				// in both resolves to class 0.
				if (!foundOtherB)
				{
					for (int k = 0; k < Mainload.Member_Other_qu[ShijiaIndex_B].Count; k++)
					{
						if (Event_Data[4] == Mainload.Member_Other_qu[ShijiaIndex_B][k][0])
						{
							MemberClass_B = 1;
							MemberName_B = Mainload.Member_Other_qu[ShijiaIndex_B][k][2].Split('|')[0];
							MemberIndex_B = k;
							MemberIndex_C = k;
							MemberClass_C = 1;
							break;
						}
					}
				}
			}
			else
			{
				// Class 2 names come from column 4 of Member_now, while the other three lists take
				// the name from column 2.
				bool foundOwnB = false;
				for (int l = 0; l < Mainload.Member_now.Count; l++)
				{
					if (Event_Data[4] == Mainload.Member_now[l][0])
					{
						foundOwnB = true;
						MemberClass_B = 2;
						MemberName_B = Mainload.Member_now[l][4].Split('|')[0];
						MemberIndex_B = l;
						MemberIndex_C = l;
						MemberClass_C = 2;
						break;
					}
				}
				if (!foundOwnB)
				{
					// This loop has no break, so it scans the whole list and keeps the last match.
					for (int m = 0; m < Mainload.Member_qu.Count; m++)
					{
						if (Event_Data[4] == Mainload.Member_qu[m][0])
						{
							MemberClass_B = 3;
							MemberName_B = Mainload.Member_qu[m][2].Split('|')[0];
							MemberIndex_B = m;
							MemberIndex_C = m;
							MemberClass_C = 3;
						}
					}
				}
			}
			// Party A is resolved last. The early returns below therefore end the method only
			// after everything else has been filled.
			ShijiaName_A = FormulaData.GetShijiaName(ShijiaIndex_A);
			if (ShijiaIndex_A >= 0)
			{
				bool foundOtherA = false;
				for (int n = 0; n < Mainload.Member_other[ShijiaIndex_A].Count; n++)
				{
					if (Event_Data[6] == Mainload.Member_other[ShijiaIndex_A][n][0])
					{
						foundOtherA = true;
						MemberClass_A = 0;
						MemberName_A = Mainload.Member_other[ShijiaIndex_A][n][2].Split('|')[0];
						MemberIndex_A = n;
						break;
					}
				}
				// Returning here skips the fallback search once A is found. Returning after the
				// fallback skips the own-family branch below.
				if (foundOtherA)
				{
					return;
				}
				for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex_A].Count; i++)
				{
					if (Event_Data[6] == Mainload.Member_Other_qu[ShijiaIndex_A][i][0])
					{
						MemberClass_A = 1;
						MemberName_A = Mainload.Member_Other_qu[ShijiaIndex_A][i][2].Split('|')[0];
						MemberIndex_A = i;
						break;
					}
				}
				return;
			}
			// This point is reached only when ShijiaIndex_A is negative.
			bool foundOwnA = false;
			for (int i = 0; i < Mainload.Member_now.Count; i++)
			{
				if (Event_Data[6] == Mainload.Member_now[i][0])
				{
					foundOwnA = true;
					MemberClass_A = 2;
					MemberName_A = Mainload.Member_now[i][4].Split('|')[0];
					MemberIndex_A = i;
					break;
				}
			}
			if (foundOwnA)
			{
				return;
			}
			// Like the Member_qu loop for B, this scans to the end, so the last matching row wins.
			for (int i = 0; i < Mainload.Member_qu.Count; i++)
			{
				if (Event_Data[6] == Mainload.Member_qu[i][0])
				{
					MemberClass_A = 3;
					MemberName_A = Mainload.Member_qu[i][2].Split('|')[0];
					MemberIndex_A = i;
				}
			}
		}
		else
		{
			// Any flag other than "0" or "1" leaves only Event_Data, MemberIndex_Guan and
			// ShijiaIndex_C updated for this enable.
			if (!(Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "1"))
			{
				return;
			}
			// Mirror of the "0" branch. B uses fields 5/6 and A uses fields 3/4, so the C fields
			// follow A here.
			SelectAText = AllText.Text_UIA[606][Mainload.SetData[4]];
			SelectBText = AllText.Text_UIA[607][Mainload.SetData[4]];
			ShijiaIndex_B = int.Parse(Event_Data[5]);
			ShijiaIndex_A = int.Parse(Event_Data[3]);
			ShijiaName_B = FormulaData.GetShijiaName(ShijiaIndex_B);
			if (ShijiaIndex_B >= 0)
			{
				bool foundOtherB = false;
				for (int i = 0; i < Mainload.Member_other[ShijiaIndex_B].Count; i++)
				{
					if (Event_Data[6] == Mainload.Member_other[ShijiaIndex_B][i][0])
					{
						foundOtherB = true;
						MemberClass_B = 0;
						MemberName_B = Mainload.Member_other[ShijiaIndex_B][i][2].Split('|')[0];
						MemberIndex_B = i;
						break;
					}
				}
				if (!foundOtherB)
				{
					for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex_B].Count; i++)
					{
						if (Event_Data[6] == Mainload.Member_Other_qu[ShijiaIndex_B][i][0])
						{
							MemberClass_B = 1;
							MemberName_B = Mainload.Member_Other_qu[ShijiaIndex_B][i][2].Split('|')[0];
							MemberIndex_B = i;
							break;
						}
					}
				}
			}
			else
			{
				bool foundOwnB = false;
				for (int i = 0; i < Mainload.Member_now.Count; i++)
				{
					if (Event_Data[6] == Mainload.Member_now[i][0])
					{
						foundOwnB = true;
						MemberClass_B = 2;
						MemberName_B = Mainload.Member_now[i][4].Split('|')[0];
						MemberIndex_B = i;
						break;
					}
				}
				if (!foundOwnB)
				{
					for (int i = 0; i < Mainload.Member_qu.Count; i++)
					{
						if (Event_Data[6] == Mainload.Member_qu[i][0])
						{
							MemberClass_B = 3;
							MemberName_B = Mainload.Member_qu[i][2].Split('|')[0];
							MemberIndex_B = i;
						}
					}
				}
			}
			// ShijiaName_A must be set before OnEnableShow, because the "@" placeholder is
			// replaced with it.
			ShijiaName_A = FormulaData.GetShijiaName(ShijiaIndex_A);
			if (ShijiaIndex_A >= 0)
			{
				bool foundOtherA = false;
				for (int i = 0; i < Mainload.Member_other[ShijiaIndex_A].Count; i++)
				{
					if (Event_Data[4] == Mainload.Member_other[ShijiaIndex_A][i][0])
					{
						foundOtherA = true;
						MemberClass_A = 0;
						MemberName_A = Mainload.Member_other[ShijiaIndex_A][i][2].Split('|')[0];
						MemberIndex_A = i;
						MemberIndex_C = i;
						MemberClass_C = 0;
						break;
					}
				}
				if (foundOtherA)
				{
					return;
				}
				for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex_A].Count; i++)
				{
					if (Event_Data[4] == Mainload.Member_Other_qu[ShijiaIndex_A][i][0])
					{
						MemberClass_A = 1;
						MemberName_A = Mainload.Member_Other_qu[ShijiaIndex_A][i][2].Split('|')[0];
						MemberIndex_A = i;
						MemberIndex_C = i;
						MemberClass_C = 1;
						break;
					}
				}
				return;
			}
			bool foundOwnA = false;
			for (int i = 0; i < Mainload.Member_now.Count; i++)
			{
				if (Event_Data[4] == Mainload.Member_now[i][0])
				{
					foundOwnA = true;
					MemberClass_A = 2;
					MemberName_A = Mainload.Member_now[i][4].Split('|')[0];
					MemberIndex_A = i;
					MemberIndex_C = i;
					MemberClass_C = 2;
					break;
				}
			}
			if (foundOwnA)
			{
				return;
			}
			for (int i = 0; i < Mainload.Member_qu.Count; i++)
			{
				if (Event_Data[4] == Mainload.Member_qu[i][0])
				{
					MemberClass_A = 3;
					MemberName_A = Mainload.Member_qu[i][2].Split('|')[0];
					MemberIndex_A = i;
					MemberIndex_C = i;
					MemberClass_C = 3;
				}
			}
		}
	}

	/// <summary>
	/// Relies on the fields from OnEnableData. Switching the call order in OnEnable would show the
	/// names and buttons of the previous event.
	/// </summary>
	private void OnEnableShow()
	{
		base.transform.Find("TipG").GetComponent<Text>().text = AllText.Text_UIA[595][Mainload.SetData[4]];
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[596][Mainload.SetData[4]];
		base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[597][Mainload.SetData[4]];
		// Takes item 2 of the event type's '|' separated localized text and fills its
		// placeholders. "@" and "$" become family and member A, "~" and "^" become family and
		// member B, and "￥" becomes Event_Data[1].
		base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllMemberEvent[int.Parse(Event_Data[0].Split('~')[1])][Mainload.SetData[4]].Split('|')[2].Replace("@", ShijiaName_A).Replace("$", MemberName_A).Replace("~", ShijiaName_B)
			.Replace("^", MemberName_B)
			.Replace("￥", Event_Data[1]);
		// Object.Destroy takes effect at the end of the frame. childCount therefore stays the same
		// during the loop, and each old button is removed before new ones are added.
		for (int i = 0; i < base.transform.Find("MemberG").childCount; i++)
		{
			Object.Destroy(base.transform.Find("MemberG").GetChild(i).gameObject);
		}
		for (int j = 0; j < base.transform.Find("MemberA").childCount; j++)
		{
			Object.Destroy(base.transform.Find("MemberA").GetChild(j).gameObject);
		}
		for (int k = 0; k < base.transform.Find("MemberB").childCount; k++)
		{
			Object.Destroy(base.transform.Find("MemberB").GetChild(k).gameObject);
		}
		// The official always appears under MemberG with ShowId 15, the same value used for class
		// 2 members. The row index goes into the object's name.
		GameObject guanMember = Object.Instantiate(PerMemberBTA);
		guanMember.name = MemberIndex_Guan.ToString();
		guanMember.transform.GetComponent<PerMemberBT>().ShowId = 15;
		// SetParent keeps world placement by default, so local scale and position are reset to
		// identity afterwards.
		guanMember.transform.SetParent(base.transform.Find("MemberG"));
		guanMember.transform.localScale = new Vector3(1f, 1f, 1f);
		guanMember.transform.localPosition = new Vector3(0f, 0f, 0f);
		// ShowId depends on the class: 0 gives 14, 1 gives 61, 2 gives 15 and 3 gives 7. Only the
		// other-family classes 0 and 1 also receive ShijiaIndex. A class outside 0 to 3 creates no
		// button.
		if (MemberClass_A == 0)
		{
			GameObject memberA = Object.Instantiate(PerMemberBTA);
			memberA.name = MemberIndex_A.ToString();
			memberA.transform.GetComponent<PerMemberBT>().ShowId = 14;
			memberA.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_A;
			memberA.transform.SetParent(base.transform.Find("MemberA"));
			memberA.transform.localScale = new Vector3(1f, 1f, 1f);
			memberA.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else if (MemberClass_A == 1)
		{
			GameObject memberA = Object.Instantiate(PerMemberBTA);
			memberA.name = MemberIndex_A.ToString();
			memberA.transform.GetComponent<PerMemberBT>().ShowId = 61;
			memberA.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_A;
			memberA.transform.SetParent(base.transform.Find("MemberA"));
			memberA.transform.localScale = new Vector3(1f, 1f, 1f);
			memberA.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else if (MemberClass_A == 2)
		{
			GameObject memberA = Object.Instantiate(PerMemberBTA);
			memberA.name = MemberIndex_A.ToString();
			memberA.transform.GetComponent<PerMemberBT>().ShowId = 15;
			memberA.transform.SetParent(base.transform.Find("MemberA"));
			memberA.transform.localScale = new Vector3(1f, 1f, 1f);
			memberA.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else if (MemberClass_A == 3)
		{
			GameObject memberA = Object.Instantiate(PerMemberBTA);
			memberA.name = MemberIndex_A.ToString();
			memberA.transform.GetComponent<PerMemberBT>().ShowId = 7;
			memberA.transform.SetParent(base.transform.Find("MemberA"));
			memberA.transform.localScale = new Vector3(1f, 1f, 1f);
			memberA.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		// Same class-to-ShowId mapping as for party A, placed under MemberB.
		if (MemberClass_B == 0)
		{
			GameObject memberB = Object.Instantiate(PerMemberBTA);
			memberB.name = MemberIndex_B.ToString();
			memberB.transform.GetComponent<PerMemberBT>().ShowId = 14;
			memberB.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_B;
			memberB.transform.SetParent(base.transform.Find("MemberB"));
			memberB.transform.localScale = new Vector3(1f, 1f, 1f);
			memberB.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else if (MemberClass_B == 1)
		{
			GameObject memberB = Object.Instantiate(PerMemberBTA);
			memberB.name = MemberIndex_B.ToString();
			memberB.transform.GetComponent<PerMemberBT>().ShowId = 61;
			memberB.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_B;
			memberB.transform.SetParent(base.transform.Find("MemberB"));
			memberB.transform.localScale = new Vector3(1f, 1f, 1f);
			memberB.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else if (MemberClass_B == 2)
		{
			GameObject memberB = Object.Instantiate(PerMemberBTA);
			memberB.name = MemberIndex_B.ToString();
			memberB.transform.GetComponent<PerMemberBT>().ShowId = 15;
			memberB.transform.SetParent(base.transform.Find("MemberB"));
			memberB.transform.localScale = new Vector3(1f, 1f, 1f);
			memberB.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else if (MemberClass_B == 3)
		{
			GameObject memberB = Object.Instantiate(PerMemberBTA);
			memberB.name = MemberIndex_B.ToString();
			memberB.transform.GetComponent<PerMemberBT>().ShowId = 7;
			memberB.transform.SetParent(base.transform.Find("MemberB"));
			memberB.transform.localScale = new Vector3(1f, 1f, 1f);
			memberB.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		// The button labels are the texts OnEnableData picked for the current type flag.
		base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = SelectAText;
		base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = SelectBText;
	}

	/// <summary>
	/// Re-enables the sibling PanelA before hiding this panel, so control returns there.
	/// </summary>
	private void CloseBT()
	{
		base.transform.parent.Find("PanelA").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// If the draw from GetRanom(100) is below RandSongLi, the choice goes to PanelAB. Otherwise
	/// ResultData is computed and the event is handed to PanelZ with ZhiChi_SelectID 1.
	/// </summary>
	public void Select_0_A(int RandSongLi)
	{
		// PanelAB receives ShowID 0, the other option's text (SelectBText) and A's family index.
		// Its fields are set before SetActive(true), so its enable callbacks already see them.
		if (TrueRandom.GetRanom(100) < RandSongLi)
		{
			base.transform.parent.Find("PanelAB").GetComponent<Event_20_PanelAB>().ShowID = 0;
			base.transform.parent.Find("PanelAB").GetComponent<Event_20_PanelAB>().PanJueTip_Gai = SelectBText;
			base.transform.parent.Find("PanelAB").GetComponent<Event_20_PanelAB>().shijiaIndex_Song = ShijiaIndex_A;
			base.transform.parent.Find("PanelAB").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			return;
		}
		// ResultData is 0 when the type flag and Event_Data[0] item 3 are both "0" or both not
		// "0", and 1 otherwise. For example, flag "1" with item 3 "0" gives 1. If the flag is
		// neither value, ResultData is not assigned.
		if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "0")
		{
			if (Event_Data[0].Split('~')[3] == "0")
			{
				base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ResultData = 0;
			}
			else
			{
				base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ResultData = 1;
			}
		}
		else if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "1")
		{
			if (Event_Data[0].Split('~')[3] == "0")
			{
				base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ResultData = 1;
			}
			else
			{
				base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ResultData = 0;
			}
		}
		// The hand-off state is copied before PanelZ is activated.
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().CityID = CityID;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().XianID = XianID;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().EventIndex = EventIndex;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ZhiChi_SelectID = 1;
		// This passes the same array reference, not a copy, so PanelZ and this panel share one
		// Event_Data until OnEnableData replaces it.
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().EventG_Data = Event_Data;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().MemberIndex_Guan = MemberIndex_Guan;
		base.transform.parent.Find("PanelZ").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Mirror of Select_0_A for option B. PanelAB gets ShowID 1, SelectAText and B's family index,
	/// while PanelZ gets ZhiChi_SelectID 2.
	/// </summary>
	public void Select_0_B(int RandSongLi)
	{
		if (TrueRandom.GetRanom(100) < RandSongLi)
		{
			base.transform.parent.Find("PanelAB").GetComponent<Event_20_PanelAB>().ShowID = 1;
			base.transform.parent.Find("PanelAB").GetComponent<Event_20_PanelAB>().PanJueTip_Gai = SelectAText;
			base.transform.parent.Find("PanelAB").GetComponent<Event_20_PanelAB>().shijiaIndex_Song = ShijiaIndex_B;
			base.transform.parent.Find("PanelAB").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			return;
		}
		// Every ResultData here is the opposite of Select_0_A's for the same inputs. For example,
		// flag "0" with item 3 "0" gives 1 here and 0 there.
		if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "0")
		{
			if (Event_Data[0].Split('~')[3] == "0")
			{
				base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ResultData = 1;
			}
			else
			{
				base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ResultData = 0;
			}
		}
		else if (Mainload.AllMemberEventData[int.Parse(Event_Data[0].Split('~')[1])][9] == "1")
		{
			if (Event_Data[0].Split('~')[3] == "0")
			{
				base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ResultData = 0;
			}
			else
			{
				base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ResultData = 1;
			}
		}
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().CityID = CityID;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().XianID = XianID;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().EventIndex = EventIndex;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().ZhiChi_SelectID = 2;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().EventG_Data = Event_Data;
		base.transform.parent.Find("PanelZ").GetComponent<Event_20_PanelZ>().MemberIndex_Guan = MemberIndex_Guan;
		base.transform.parent.Find("PanelZ").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}
}
