/*
 * Builds a member-picking panel with three tabs. Tab A lists the Member_King members except the
 * one at the parent Act_MemberHD's MemberIndexA. Tab B lists Member_now members. Tab C lists the
 * clans from ShiJia_Now beside the members of one clan. Each tab switch destroys the old buttons
 * in its scroll Content, instantiates prefab buttons in a grid or column, and resizes Content to
 * fit. SelectMember hands the chosen member and clan index to the grandparent's PanelB, then hides
 * this panel and its parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHDPanelH : MonoBehaviour
{
	private GameObject perMemberBTA;

	private GameObject PerShijiaForKingA;

	/// <summary>
	/// Awake runs before OnEnable, so both prefabs are loaded before OnEnable calls SelectA and
	/// instantiates from them.
	/// </summary>
	private void Awake()
	{
		perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
		PerShijiaForKingA = (GameObject)Resources.Load("PerShijiaForKing");
	}

	/// <summary>
	/// Start runs after the first OnEnable, so the tab buttons get their listeners after tab A has
	/// already been built once.
	/// </summary>
	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
		base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
		base.transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
		InitShow();
	}

	/// <summary>
	/// Each activation reopens on tab A and rebuilds its list from the current data.
	/// </summary>
	private void OnEnable()
	{
		SelectA();
	}

	private void InitShow()
	{
		// Each label takes its row from Text_UIA by key and its column from SetData[4].
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1002][Mainload.SetData[4]];
		base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1003][Mainload.SetData[4]];
		base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1004][Mainload.SetData[4]];
		base.transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1005][Mainload.SetData[4]];
	}

	private void MemberShow(int id)
	{
		int num;
		if (id == 0)
		{
			base.transform.Find("AllMember").gameObject.SetActive(value: true);
			base.transform.Find("OtherShijia").gameObject.SetActive(value: false);
			// Object.Destroy defers removal to the end of the frame, so childCount stays fixed
			// during this loop and indexing by num reaches every old child; the buttons added
			// below are not touched.
			for (num = 0; num < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; num++)
			{
				Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content")
					.GetChild(num)
					.gameObject);
			}
			int shownCount = 0;
			for (num = 0; num < Mainload.Member_King.Count; num++)
			{
				// Skips the member at the parent's MemberIndexA and keeps only entries whose field
				// 15 is "0"; the button name keeps the Member_King index, not the grid slot.
				if (num != base.transform.parent.GetComponent<Act_MemberHD>().MemberIndexA && Mainload.Member_King[num][15] == "0")
				{
					GameObject memberButton = Object.Instantiate(perMemberBTA);
					memberButton.name = num.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 81;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					// Four columns 92 apart and rows 115 apart. For example, the 6th button (shownCount
					// = 5) sits at column 1, row 1, which is (144, -180).
					memberButton.transform.localPosition = new Vector3(52 + 92 * (shownCount % 4), -65 - 115 * Mathf.FloorToInt((float)shownCount / 4f), 0f);
					shownCount++;
				}
			}
			// The height covers whole rows of four plus a margin of 100, so 5 buttons make 2 rows
			// and a height of 100 + 230 = 330, and no buttons give 100.
			base.transform.Find("AllMember").Find("Viewport").Find("Content")
				.GetComponent<RectTransform>()
				.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt((float)shownCount / 4f));
		}
		else if (id == 1)
		{
			base.transform.Find("AllMember").gameObject.SetActive(value: true);
			base.transform.Find("OtherShijia").gameObject.SetActive(value: false);
			for (num = 0; num < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; num++)
			{
				Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content")
					.GetChild(num)
					.gameObject);
			}
			int shownCount = 0;
			for (num = 0; num < Mainload.Member_now.Count; num++)
			{
				// Unlike tab A, no member is excluded here, and field 15 may be "0" or "16".
				if (Mainload.Member_now[num][15] == "0" || Mainload.Member_now[num][15] == "16")
				{
					GameObject memberButton = Object.Instantiate(perMemberBTA);
					memberButton.name = num.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 112;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					memberButton.transform.localPosition = new Vector3(52 + 92 * (shownCount % 4), -65 - 115 * Mathf.FloorToInt((float)shownCount / 4f), 0f);
					shownCount++;
				}
			}
			base.transform.Find("AllMember").Find("Viewport").Find("Content")
				.GetComponent<RectTransform>()
				.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt((float)shownCount / 4f));
		}
		else
		{
			// Any id other than 0, 1 or 2 returns without changing the view.
			if (id != 2)
			{
				return;
			}
			base.transform.Find("AllMember").gameObject.SetActive(value: false);
			base.transform.Find("OtherShijia").gameObject.SetActive(value: true);
			for (num = 0; num < base.transform.Find("OtherShijia").Find("AllShijia").Find("Viewport").Find("Content")
				.childCount; num++)
			{
				Object.Destroy(base.transform.Find("OtherShijia").Find("AllShijia").Find("Viewport").Find("Content")
					.GetChild(num)
					.gameObject);
			}
			int shownCount = 0;
			// Stays -1 when no clan has field 0 equal to "0", so the member list built below ends
			// empty.
			int firstShijia = -1;
			for (num = 0; num < Mainload.ShiJia_Now.Count; num++)
			{
				if (Mainload.ShiJia_Now[num][0] == "0")
				{
					if (firstShijia < 0)
					{
						firstShijia = num;
					}
					GameObject shijiaButton = Object.Instantiate(PerShijiaForKingA);
					shijiaButton.name = num.ToString();
					shijiaButton.transform.SetParent(base.transform.Find("OtherShijia").Find("AllShijia").Find("Viewport")
						.Find("Content"));
					shijiaButton.transform.localScale = new Vector3(1f, 1f, 1f);
					// Clan buttons stack in one column 50 apart from -30, and the height 40 + 50 *
					// n leaves 10 below the last one; 3 clans end at -130 in a Content 190 high.
					shijiaButton.transform.localPosition = new Vector3(0f, -30 - 50 * shownCount, 0f);
					shownCount++;
				}
			}
			base.transform.Find("OtherShijia").Find("AllShijia").Find("Viewport")
				.Find("Content")
				.GetComponent<RectTransform>()
				.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40 + 50 * shownCount);
			// Shows the first listed clan's members at once, so the member list matches a clan as
			// soon as the tab opens.
			MemerShow_OtherShijia(firstShijia);
		}
	}

	/// <summary>
	/// ShijiaIndex must be a valid index into Member_other, or negative for an empty list. Every
	/// member of that clan is listed with no filter.
	/// </summary>
	public void MemerShow_OtherShijia(int ShijiaIndex)
	{
		for (int i = 0; i < base.transform.Find("OtherShijia").Find("AllMember").Find("Viewport")
			.Find("Content")
			.childCount; i++)
		{
			Object.Destroy(base.transform.Find("OtherShijia").Find("AllMember").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		int shownCount = 0;
		// The ShijiaIndex >= 0 test comes first, so a negative index stops the loop before
		// Member_other is indexed.
		for (int i = 0; ShijiaIndex >= 0 && i < Mainload.Member_other[ShijiaIndex].Count; i++)
		{
			GameObject memberButton = Object.Instantiate(perMemberBTA);
			memberButton.name = i.ToString();
			memberButton.transform.GetComponent<PerMemberBT>().ShowId = 113;
			// Each button also carries the clan index, since names here are indices within that
			// clan's list rather than in Member_now.
			memberButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
			memberButton.transform.SetParent(base.transform.Find("OtherShijia").Find("AllMember").Find("Viewport")
				.Find("Content"));
			memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
			memberButton.transform.localPosition = new Vector3(52 + 92 * (shownCount % 4), -65 - 115 * Mathf.FloorToInt((float)shownCount / 4f), 0f);
			shownCount++;
		}
		base.transform.Find("OtherShijia").Find("AllMember").Find("Viewport")
			.Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt((float)shownCount / 4f));
	}

	/// <summary>
	/// Sets KingPanelB's Shijia_NewKing and MemberIndex_NewKing before PanelB is shown. It then
	/// hides PanelH when the parent's ActPosi is 0 and PanelA otherwise, and hides
	/// PerMemberKingPanel too.
	/// </summary>
	public void SelectMember(int MemberIndex, int ShijiaIndex)
	{
		base.transform.parent.parent.Find("PanelB").GetComponent<KingPanelB>().Shijia_NewKing = ShijiaIndex;
		base.transform.parent.parent.Find("PanelB").GetComponent<KingPanelB>().MemberIndex_NewKing = MemberIndex;
		base.transform.parent.parent.Find("PanelB").gameObject.SetActive(value: true);
		if (base.transform.parent.GetComponent<Act_MemberHD>().ActPosi == 0)
		{
			base.transform.parent.parent.Find("PanelH").gameObject.SetActive(value: false);
		}
		else
		{
			base.transform.parent.parent.Find("PanelA").gameObject.SetActive(value: false);
		}
		base.transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(value: false);
		// Leaves the parent's PanelA active while the parent itself is hidden.
		base.transform.parent.Find("PanelA").gameObject.SetActive(value: true);
		base.transform.parent.gameObject.SetActive(value: false);
		base.gameObject.SetActive(value: false);
	}

	private void SelectA()
	{
		// The current tab's button is made non-interactable so it cannot be pressed again, and the
		// other two are enabled.
		base.transform.Find("SelectA").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = true;
		MemberShow(0);
	}

	private void SelectB()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = true;
		MemberShow(1);
	}

	private void SelectC()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = false;
		MemberShow(2);
	}

	private void CloseBT()
	{
		// Closing returns to the parent's PanelA rather than hiding the parent.
		base.transform.parent.Find("PanelA").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}
}
