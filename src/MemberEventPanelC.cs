/*
 * Builds a two-tab picker panel that lists either the doctors in one city or the household members
 * who pass a filter, then hands the picked entry to the sibling ActShowPanelA. Each time the panel
 * is enabled it reads ShowID, ShijiaIndex and MemberIndex from the MemberEventPanel on its parent
 * to work out CityID, then opens on the doctor tab. The row prefabs are loaded in Awake, which
 * Unity runs before the first OnEnable, so the first list build already has them. Picking a doctor
 * costs coins and goes through SelectMemberA, while picking a member is free and goes through
 * SelectMember. Both fill in ActShowPanelA, activate it, and then hide this panel and its parent.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MemberEventPanelC : MonoBehaviour
{

	/// <summary>
	/// Active tab: 0 lists doctors and 1 lists members. MemberShow reads it to choose which list to
	/// build.
	/// </summary>
	private int MemberShowID;

	/// <summary>
	/// Set in OnEnableData. For parent ShowID 4 or 5 no branch assigns it, so it keeps the value
	/// from the last time the panel was enabled, or 0 the first time.
	/// </summary>
	private int CityID;
	/// <summary>
	/// Index into Doctor_now[CityID] of the last doctor passed to SelectMemberA. It is handed on as
	/// MemberIndexB.
	/// </summary>
	private int DoctorIndex;
	/// <summary>
	/// Coin cost of the last doctor picked. OnEnableData resets it to 0, and it keeps the cost even
	/// when the purchase is refused.
	/// </summary>
	private int CoinsNum;
	private GameObject PerMemberA;
	private GameObject PerMemberDoctor;
	/// <summary>
	/// Loads the two row prefabs. OnEnable calls MemberShow, which instantiates them, and Awake
	/// runs before that first OnEnable.
	/// </summary>
	private void Awake()
	{
		PerMemberA = Resources.Load("PerMemberBT") as GameObject;
		PerMemberDoctor = Resources.Load("PerDoctor") as GameObject;
	}
	// Use this for initialization
	void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

		base.transform.Find("MemSelectA").GetComponent<Button>().onClick.AddListener(MemSelectA);
		base.transform.Find("MemSelectB").GetComponent<Button>().onClick.AddListener(MemSelectB);
		initSize();
		initShow();
	}

	private void OnEnable()
	{
		OnEnableData();
		OnEnableShow();
	}

	/// <summary>
	/// Mainload.SetData[4] is also the column index into AllText in initShow. When it is 0 the tab
	/// labels use size 18, and for any other value they use size 16.
	/// </summary>
	private void initSize()
	{
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("MemSelectA").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("MemSelectB").Find("Text").GetComponent<Text>().fontSize = 18;
		}
		else
		{
			base.transform.Find("MemSelectA").Find("Text").GetComponent<Text>().fontSize = 16;
			base.transform.Find("MemSelectB").Find("Text").GetComponent<Text>().fontSize = 16;

			
		}



	}
	private void initShow()
	{
		base.transform.Find("MemSelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1135][Mainload.SetData[4]];
		base.transform.Find("MemSelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1136][Mainload.SetData[4]];
	}

	/// <summary>
	/// Picks where CityID comes from based on the parent ShowID. 0 and 1 use the first '|' field of
	/// column 5 of ShiJia_Now[ShijiaIndex]. 2 and 3 take a Fudi_now row index from Member_now
	/// column 3 or Member_qu column 4, then read the first '|' field of that row's column 0.
	/// </summary>
	private void OnEnableData()
	{
		CoinsNum = 0;
		if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 0 || transform.parent.GetComponent<MemberEventPanel>().ShowID == 1)
		{
			CityID = int.Parse(Mainload.ShiJia_Now[transform.parent.GetComponent<MemberEventPanel>().ShijiaIndex][5].Split('|')[0]);
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 2)
		{
			CityID = int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[transform.parent.GetComponent<MemberEventPanel>().MemberIndex][3].Split('|')[0])][0].Split('|')[0]);
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 3)
		{
			CityID = int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[transform.parent.GetComponent<MemberEventPanel>().MemberIndex][4].Split('|')[0])][0].Split('|')[0]);
		}
	}

	private void OnEnableShow()
	{
		MemSelectA();
	}

	/// <summary>
	/// Also runs from OnEnable, so reopening the panel always returns to the doctor tab. The
	/// selected tab's button is disabled so it cannot be clicked again.
	/// </summary>
	private void MemSelectA()
	{
		MemberShowID = 0;
		transform.Find("MemSelectA").GetComponent<Button>().interactable = false;
		transform.Find("MemSelectB").GetComponent<Button>().interactable = true;
		MemberShow();
	}
	private void MemSelectB()
	{
		MemberShowID = 1;
		transform.Find("MemSelectA").GetComponent<Button>().interactable = true;
		transform.Find("MemSelectB").GetComponent<Button>().interactable = false;
		MemberShow();
	}

	private void MemberShow()
	{
		if (MemberShowID == 0)
		{
			int count = 0;
			// Destroy is deferred until the end of the frame, so childCount does not shrink inside
			// this loop and every old row is removed. The old rows are still present while the new
			// ones are added, but each row gets an absolute position, so this does not shift the
			// new ones.
			for (int t = 0; t < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; t++)
			{
				Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(t).gameObject);
			}
			count = 0;
			// Lays out the rows four to a column set, 92 units apart across and 140 down. For
			// example, count 5 goes to column 5 % 4 = 1 and row 5 / 4 = 1, giving x = 52 + 92 =
			// 144 and y = -60 - 140 = -200.
			for (int t = 0; t < Mainload.Doctor_now[CityID].Count; t++)
			{
				GameObject a = (GameObject)Instantiate(PerMemberDoctor);
				a.name = t.ToString();
				a.transform.GetComponent<PerDoctor>().CityID = CityID;
				a.transform.parent = transform.Find("AllMember").Find("Viewport").Find("Content");
				a.transform.localScale = new Vector3(1f, 1f, 1f);
				a.transform.localPosition = new Vector3(52 + 92 * (count % 4), -60 - 140 * Mathf.FloorToInt(count / 4), 0f);
				count++;

			}
			// Sizes the scroll content to 60 plus 140 for each started row. For example, 5 doctors
			// give ceil(5/4) = 2 rows, so the height is 60 + 280 = 340. An empty city gives 60.
			transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (60 + 140 * Mathf.CeilToInt(count / 4f)));
		}

		else if (MemberShowID == 1)
		{
			int count = 0;
			for (int t = 0; t < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; t++)
			{
				Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(t).gameObject);
			}
			count = 0;
			for (int t = 0; t < Mainload.Member_now.Count; t++)
			{
				// A Member_now entry is listed when column 6 is at least OldFenjie[0], column 15
				// is "0", and the seventh '|' field of column 4 is "2". Its row is named by its
				// index in Member_now and gets ShowId 55.
				if (int.Parse(Mainload.Member_now[t][6]) >= Mainload.OldFenjie[0] && Mainload.Member_now[t][15] == "0" && Mainload.Member_now[t][4].Split('|')[6] == "2")
				{
					GameObject a = (GameObject)Instantiate(PerMemberA);
					a.name = t.ToString();
					a.transform.GetComponent<PerMemberBT>().ShowId = 55;
					a.transform.parent = transform.Find("AllMember").Find("Viewport").Find("Content");
					a.transform.localScale = new Vector3(1f, 1f, 1f);
					a.transform.localPosition = new Vector3(52 + 92 * (count % 4), -60 - 115 * Mathf.FloorToInt(count / 4), 0f);
					count++;
				}

			}
			// Member_qu uses the same test on its own columns 5, 11 and 2. It shares count with
			// Member_now, so these rows continue the same grid. The names restart at 0 here, so
			// ShowId 56 is the only thing that tells them apart from the Member_now rows.
			for (int t = 0; t < Mainload.Member_qu.Count; t++)
			{
				if (int.Parse(Mainload.Member_qu[t][5]) >= Mainload.OldFenjie[0] && Mainload.Member_qu[t][11] == "0" && Mainload.Member_qu[t][2].Split('|')[6] == "2")
				{
					GameObject a = (GameObject)Instantiate(PerMemberA);
					a.name = t.ToString();
					a.transform.GetComponent<PerMemberBT>().ShowId = 56;
					a.transform.parent = transform.Find("AllMember").Find("Viewport").Find("Content");
					a.transform.localScale = new Vector3(1f, 1f, 1f);
					a.transform.localPosition = new Vector3(52 + 92 * (count % 4), -60 - 115 * Mathf.FloorToInt(count / 4), 0f);
					count++;
				}

			}
			// Same sizing as the doctor tab, but with 115-unit rows.
			transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (60 + 115 * Mathf.CeilToInt(count / 4f)));
		}
	}


	/// <summary>
	/// Works out the doctor's cost from the fifth '|' field of column 2 of the doctor's row.
	/// Mainload.MemberID_Select is set before the coin check, so it changes even when the player
	/// cannot pay. If coins fall short, nothing else happens and the panel stays open.
	/// </summary>
	public void SelectMemberA(int MemberIndex)
	{
		DoctorIndex = MemberIndex;
		CoinsNum = FormulaData.CostForDoctor(int.Parse(Mainload.Doctor_now[CityID][DoctorIndex][2].Split('|')[4]));
		Mainload.MemberID_Select = Mainload.Doctor_now[CityID][DoctorIndex][0];
		if (FormulaData.GetCoinsNum() >= CoinsNum)
		{

			FormulaData.ChangeCoins(-CoinsNum);
			// Maps the parent ShowID to an ActShowPanelA ShowID: 0→59, 1→77, 2→5, 3→6, 4→78, 5→99.
			// The second if chain starts fresh at 4, but because the values do not overlap, at
			// most one assignment runs. Any other value leaves ShowID unchanged.
			if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 0)
			{
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 59;
			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 1)
			{
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 77;
			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 2)
			{
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 5;
			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 3)
			{
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 6;
			}
			if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 4)
			{
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 78;
			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 5)
			{
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 99;
			}
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<MemberEventPanel>().ShijiaIndex;
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<MemberEventPanel>().MemberIndex;
			// A class ID of -1 and ShijiaIndexB of -1 mark the second party as a doctor.
			// MemberIndexB then indexes Doctor_now[CityID], which is why CityID is passed along
			// too.
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = -1;
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().CityID = CityID;
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = DoctorIndex;
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberEventIndex = transform.parent.GetComponent<MemberEventPanel>().EventIndex;
			// Every field is set before ActShowPanelA is activated, so the values are in place
			// when it becomes active.
			transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			// ShowPosi chooses which of the grandparent's panels to hide. Position 3 hides none of
			// them.
			if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 0)
			{
				transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
				transform.parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
				transform.parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 1)
			{
				transform.parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
				transform.parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 2)
			{
				transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 3)
			{

			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 4)
			{
				transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
				transform.parent.parent.Find("PerMemberShijiaPanel").gameObject.SetActive(false);
				transform.parent.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
			}
			else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 5)
			{
				transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
				transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
			}
			transform.parent.gameObject.SetActive(false);
			// Hiding the parent already hides this panel, but clearing activeSelf as well keeps it
			// off the next time the parent is shown.
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// MemberData must hold at least two values: [0] becomes MemberB_ClassID and [1] becomes
	/// MemberIndexB. The handoff matches SelectMemberA except that no coins are charged and CityID
	/// is not sent.
	/// </summary>
	public void SelectMember(List<int> MemberData)
	{

		if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 0)
		{
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 59;
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 1)
		{
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 77;
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 2)
		{
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 5;
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 3)
		{
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 6;
		}
		if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 4)
		{
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 78;
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 5)
		{
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 99;
		}
		transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<MemberEventPanel>().ShijiaIndex;
		transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<MemberEventPanel>().MemberIndex;
		transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
		transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberData[0];
		transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberData[1];
		transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberEventIndex = transform.parent.GetComponent<MemberEventPanel>().EventIndex;
		transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
		if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 0)
		{
			transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			transform.parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
			transform.parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 1)
		{
			transform.parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
			transform.parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 2)
		{
			transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 3)
		{

		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 4)
		{
			transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			transform.parent.parent.Find("PerMemberShijiaPanel").gameObject.SetActive(false);
			transform.parent.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
		}
		else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 5)
		{
			transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
			transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
		}
		transform.parent.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	
	/// <summary>
	/// Shows the parent's PanelA again and hides only this panel, leaving the parent open.
	/// </summary>
	private void CloseBT()
	{
		transform.parent.Find("PanelA").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}

}
