/*
 * Drives a member-picking panel with two views that SelectABT and SelectBBT switch between: a
 * scrolling grid of PerMemberBT buttons, and a GuanShow view that hands off to the sibling PanelG
 * or PanelF. Each time the panel is enabled, OnEnableData sorts the indices of
 * Mainload.Member_King and Mainload.Member_King_qu into seven lists by a code read from one field.
 * OnEnableShow then rebuilds the grid from those lists in a fixed group order, four buttons per
 * row. Labels are set once in Start from AllText.Text_UIA, using the column picked by
 * Mainload.SetData[4]. ClickMember passes the chosen index to ActShowPanelA and hides this panel
 * and its parent.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHDPanelD : MonoBehaviour
{
	/// <summary>
	/// Prefab loaded in Awake and cloned for every grid button; Awake runs before the first
	/// OnEnable, so it is ready when OnEnableShow first needs it.
	/// </summary>
	private GameObject PerMemberBTA;

	/// <summary>
	/// The seven lists are recreated on every enable. HuangZi_GongZhu and OtherKing hold positions
	/// in Member_King, and the other five hold positions in Member_King_qu.
	/// </summary>
	private List<int> MemberIndex_TaiHou;

	private List<int> MemberIndex_HuangHou;

	private List<int> MemberIndex_HuangFei;

	private List<int> MemberIndex_HuangZi_GongZhu;

	private List<int> MemberIndex_HuangZiFei;

	private List<int> MemberIndex_OtherKing;

	private List<int> MemberIndex_OtherKingQu;

	private void Awake()
	{
		PerMemberBTA = Resources.Load("PerMemberBT") as GameObject;
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		base.transform.Find("SelectABT").GetComponent<Button>().onClick.AddListener(SelectABT);
		base.transform.Find("SelectBBT").GetComponent<Button>().onClick.AddListener(SelectBBT);
		base.transform.Find("GuanShow").Find("ZYG_BT").GetComponent<Button>()
			.onClick.AddListener(ZYG_BT);
		base.transform.Find("GuanShow").Find("JXG_BT").GetComponent<Button>()
			.onClick.AddListener(JXG_BT);
		initShow();
	}

	/// <summary>
	/// Data must be built before the grid is drawn, because OnEnableShow reads only the lists that
	/// OnEnableData fills.
	/// </summary>
	private void OnEnable()
	{
		OnEnableData();
		OnEnableShow();
	}

	private void initShow()
	{
		base.transform.Find("SelectABT").Find("Text").GetComponent<Text>()
			.text = AllText.Text_UIA[992][Mainload.SetData[4]];
		base.transform.Find("SelectBBT").Find("Text").GetComponent<Text>()
			.text = AllText.Text_UIA[993][Mainload.SetData[4]];
		base.transform.Find("GuanShow").Find("TipA").GetComponent<Text>()
			.text = AllText.Text_UIA[994][Mainload.SetData[4]];
		base.transform.Find("GuanShow").Find("ZYG_BT").Find("Text")
			.GetComponent<Text>()
			.text = AllText.Text_UIA[995][Mainload.SetData[4]];
		base.transform.Find("GuanShow").Find("JXG_BT").Find("Text")
			.GetComponent<Text>()
			.text = AllText.Text_UIA[996][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		MemberIndex_TaiHou = new List<int>();
		MemberIndex_HuangHou = new List<int>();
		MemberIndex_HuangFei = new List<int>();
		MemberIndex_HuangZi_GongZhu = new List<int>();
		MemberIndex_HuangZiFei = new List<int>();
		MemberIndex_OtherKing = new List<int>();
		MemberIndex_OtherKingQu = new List<int>();
		for (int i = 0; i < Mainload.Member_King.Count; i++)
		{
			// The code is the text after the first '@' in the first '|' segment of field 9, so
			// "x@3|..." yields "3". Codes "3" and "4" go to HuangZi_GongZhu, "5" goes to neither
			// list and gets no button, and anything else goes to OtherKing. The segment must
			// contain an '@', or the [1] index throws.
			if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "3" || Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "4")
			{
				MemberIndex_HuangZi_GongZhu.Add(i);
			}
			else if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "5")
			{
				MemberIndex_OtherKing.Add(i);
			}
		}
		for (int j = 0; j < Mainload.Member_King_qu.Count; j++)
		{
			// Field 18 is read the same way. Codes "7", "5", "8" and "4" each have their own list
			// and every other code falls into OtherKingQu, so each Member_King_qu entry lands in
			// exactly one list.
			if (Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1] == "7")
			{
				MemberIndex_TaiHou.Add(j);
			}
			else if (Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1] == "5")
			{
				MemberIndex_HuangHou.Add(j);
			}
			else if (Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1] == "8")
			{
				MemberIndex_HuangFei.Add(j);
			}
			else if (Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1] == "4")
			{
				MemberIndex_HuangZiFei.Add(j);
			}
			else
			{
				MemberIndex_OtherKingQu.Add(j);
			}
		}
	}

	private void OnEnableShow()
	{
		// Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
		// walks the old buttons.
		for (int i = 0; i < base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content")
				.GetChild(i).gameObject);
		}
		// Height is 100 plus 115 per row of four, with the row count taken from the combined count
		// minus one. For example, 9 + 3 = 12 entries gives ceil(11 / 4) = 3 rows, so 100 + 345 =
		// 445.
		base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt((float)(Mainload.Member_King.Count + Mainload.Member_King_qu.Count - 1) / 4f));
		// The slot counter carries on across all seven loops, so each group continues the same
		// grid: slot s sits in column s % 4 and row s / 4. Slot 5 lands at x = 52 + 92 = 144 and y
		// = -65 - 115 = -180.
		int nextSlot = 0;
		for (int j = 0; j < MemberIndex_TaiHou.Count; j++)
		{
			GameObject taiHouButton = UnityEngine.Object.Instantiate(PerMemberBTA);
			taiHouButton.name = MemberIndex_TaiHou[j].ToString();
			// The button name holds the index into the source list. ShowId tells the two lists
			// apart: every Member_King_qu group gets 83 and every Member_King group gets 82.
			taiHouButton.transform.GetComponent<PerMemberBT>().ShowId = 83;
			// SetParent keeps world scale by default, so localScale is reset to 1 afterwards to
			// match the grid.
			taiHouButton.transform.SetParent(base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content"));
			taiHouButton.transform.localScale = new Vector3(1f, 1f, 1f);
			taiHouButton.transform.localPosition = new Vector3(52 + 92 * (nextSlot % 4), -60 - 115 * Mathf.FloorToInt((float)nextSlot / 4f), 0f);
			nextSlot++;
		}
		for (int k = 0; k < MemberIndex_HuangHou.Count; k++)
		{
			GameObject huangHouButton = UnityEngine.Object.Instantiate(PerMemberBTA);
			huangHouButton.name = MemberIndex_HuangHou[k].ToString();
			huangHouButton.transform.GetComponent<PerMemberBT>().ShowId = 83;
			huangHouButton.transform.SetParent(base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content"));
			huangHouButton.transform.localScale = new Vector3(1f, 1f, 1f);
			huangHouButton.transform.localPosition = new Vector3(52 + 92 * (nextSlot % 4), -65 - 115 * Mathf.FloorToInt((float)nextSlot / 4f), 0f);
			nextSlot++;
		}
		for (int l = 0; l < MemberIndex_HuangFei.Count; l++)
		{
			GameObject huangFeiButton = UnityEngine.Object.Instantiate(PerMemberBTA);
			huangFeiButton.name = MemberIndex_HuangFei[l].ToString();
			huangFeiButton.transform.GetComponent<PerMemberBT>().ShowId = 83;
			huangFeiButton.transform.SetParent(base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content"));
			huangFeiButton.transform.localScale = new Vector3(1f, 1f, 1f);
			huangFeiButton.transform.localPosition = new Vector3(52 + 92 * (nextSlot % 4), -65 - 115 * Mathf.FloorToInt((float)nextSlot / 4f), 0f);
			nextSlot++;
		}
		for (int m = 0; m < MemberIndex_HuangZi_GongZhu.Count; m++)
		{
			GameObject huangZiButton = UnityEngine.Object.Instantiate(PerMemberBTA);
			huangZiButton.name = MemberIndex_HuangZi_GongZhu[m].ToString();
			huangZiButton.transform.GetComponent<PerMemberBT>().ShowId = 82;
			huangZiButton.transform.SetParent(base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content"));
			huangZiButton.transform.localScale = new Vector3(1f, 1f, 1f);
			huangZiButton.transform.localPosition = new Vector3(52 + 92 * (nextSlot % 4), -65 - 115 * Mathf.FloorToInt((float)nextSlot / 4f), 0f);
			nextSlot++;
		}
		for (int n = 0; n < MemberIndex_HuangZiFei.Count; n++)
		{
			GameObject huangZiFeiButton = UnityEngine.Object.Instantiate(PerMemberBTA);
			huangZiFeiButton.name = MemberIndex_HuangZiFei[n].ToString();
			huangZiFeiButton.transform.GetComponent<PerMemberBT>().ShowId = 83;
			huangZiFeiButton.transform.SetParent(base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content"));
			huangZiFeiButton.transform.localScale = new Vector3(1f, 1f, 1f);
			huangZiFeiButton.transform.localPosition = new Vector3(52 + 92 * (nextSlot % 4), -65 - 115 * Mathf.FloorToInt((float)nextSlot / 4f), 0f);
			nextSlot++;
		}
		for (int num2 = 0; num2 < MemberIndex_OtherKing.Count; num2++)
		{
			GameObject otherKingButton = UnityEngine.Object.Instantiate(PerMemberBTA);
			otherKingButton.name = MemberIndex_OtherKing[num2].ToString();
			otherKingButton.transform.GetComponent<PerMemberBT>().ShowId = 82;
			otherKingButton.transform.SetParent(base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content"));
			otherKingButton.transform.localScale = new Vector3(1f, 1f, 1f);
			otherKingButton.transform.localPosition = new Vector3(52 + 92 * (nextSlot % 4), -65 - 115 * Mathf.FloorToInt((float)nextSlot / 4f), 0f);
			nextSlot++;
		}
		for (int num3 = 0; num3 < MemberIndex_OtherKingQu.Count; num3++)
		{
			GameObject otherKingQuButton = UnityEngine.Object.Instantiate(PerMemberBTA);
			otherKingQuButton.name = MemberIndex_OtherKingQu[num3].ToString();
			otherKingQuButton.transform.GetComponent<PerMemberBT>().ShowId = 83;
			otherKingQuButton.transform.SetParent(base.transform.Find("AllMemberKing_Qu").Find("Viewport").Find("Content"));
			otherKingQuButton.transform.localScale = new Vector3(1f, 1f, 1f);
			otherKingQuButton.transform.localPosition = new Vector3(52 + 92 * (nextSlot % 4), -65 - 115 * Mathf.FloorToInt((float)nextSlot / 4f), 0f);
			nextSlot++;
		}
	}

	/// <summary>
	/// The two views are exclusive; each button shows one and hides the other.
	/// </summary>
	private void SelectABT()
	{
		base.transform.Find("AllMemberKing_Qu").gameObject.SetActive(value: true);
		base.transform.Find("GuanShow").gameObject.SetActive(value: false);
	}

	private void SelectBBT()
	{
		base.transform.Find("AllMemberKing_Qu").gameObject.SetActive(value: false);
		base.transform.Find("GuanShow").gameObject.SetActive(value: true);
	}

	private void ZYG_BT()
	{
		// CityID is set to -1 before PanelG is activated, because PanelG rebuilds its grid in
		// OnEnable from whatever CityID holds at that moment.
		base.transform.parent.Find("PanelG").GetComponent<Act_MemberHDPanelG>().CityID = -1;
		base.transform.parent.Find("PanelG").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}

	private void JXG_BT()
	{
		// Opens the city list; unlike ZYG_BT, it leaves PanelG's CityID alone.
		base.transform.parent.Find("PanelF").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Sets ShijiaIndexC to -2 and passes the list index. MemberClass 0 gives ShowID 150 and 1
	/// gives 151; any other value leaves ShowID as it was. The fields are written before
	/// ActShowPanelA is activated so they are in place when it becomes active.
	/// </summary>
	public void ClickMember(int MemberClass, int MemberIndex)
	{
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexC = -2;
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexC = MemberIndex;
		if (MemberClass == 0)
		{
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 150;
		}
		else if (MemberClass == 1)
		{
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 151;
		}
		base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(value: true);
		// SendMessage expects a CloseMemberPanel receiver on the grandparent. PanelA is
		// reactivated before the parent is hidden so the parent reopens on PanelA.
		base.transform.parent.parent.SendMessage("CloseMemberPanel");
		base.transform.parent.Find("PanelA").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
		base.transform.parent.gameObject.SetActive(value: false);
	}

	private void CloseBT()
	{
		// Goes back to the sibling PanelA rather than closing the parent.
		base.transform.parent.Find("PanelA").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}
}
