/*
 * Shows a grid of PerMemberBT buttons for the occupants of a set of posts chosen by CityID. A
 * value of -1 reads every slot of Mainload.Guan_JingCheng, and any other value reads
 * Mainload.CityData_now[CityID]. CityID must be set before activation, because OnEnable rebuilds
 * the grid at once; PanelD sets -1. Slots whose first '|' segment is "-1" or "-2" are skipped.
 * Every other slot goes through FormulaData.Get_Memberindex into AddMember. SelectBT hands the
 * choice to ActShowPanelA, and CloseBT returns to PanelD or PanelF according to CityID.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHDPanelG : MonoBehaviour
{
	/// <summary>
	/// Either -1 or an index into Mainload.CityData_now; it also decides where CloseBT returns to.
	/// </summary>
	public int CityID;

	private GameObject PerMemberBTA;

	/// <summary>
	/// Number of grid slots used so far. AddMember reads it to place the button and the caller
	/// increments it afterwards, so the first button takes slot 0. It is reset at the start of
	/// every rebuild.
	/// </summary>
	private int AddNum;

	private void Awake()
	{
		PerMemberBTA = Resources.Load("PerMemberBT") as GameObject;
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
	}

	private void OnEnable()
	{
		OnEnableShow();
	}

	private void OnEnableShow()
	{
		AddNum = 0;
		for (int i = 0; i < base.transform.Find("AllGuan").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllGuan").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		if (CityID == -1)
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1000][Mainload.SetData[4]];
			for (int j = 0; j < Mainload.Guan_JingCheng.Count; j++)
			{
				for (int k = 0; k < Mainload.Guan_JingCheng[j].Count; k++)
				{
					if (Mainload.Guan_JingCheng[j][k].Split('|')[0] != "-1" && Mainload.Guan_JingCheng[j][k].Split('|')[0] != "-2")
					{
						// A slot string "a|b" has a parsed as the ShijiaIndex and passed, with b,
						// to Get_Memberindex. AddNum advances even when AddMember places nothing,
						// such as for a = -3, which leaves that cell empty.
						AddMember(int.Parse(Mainload.Guan_JingCheng[j][k].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.Guan_JingCheng[j][k].Split('|')[0]), 0, Mainload.Guan_JingCheng[j][k].Split('|')[1]));
						AddNum++;
					}
				}
			}
		}
		else
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1001][Mainload.SetData[4]];
			for (int l = 0; l < Mainload.CityData_now[CityID].Count; l++)
			{
				// Row 0 is read from columns 1 to 4 and every later row from columns 0 to 2, so 3
				// rows yield at most 4 + 3 + 3 = 10 buttons.
				if (l == 0)
				{
					if (Mainload.CityData_now[CityID][l][1].Split('|')[0] != "-1" && Mainload.CityData_now[CityID][l][1].Split('|')[0] != "-2")
					{
						AddMember(int.Parse(Mainload.CityData_now[CityID][l][1].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][l][1].Split('|')[0]), 0, Mainload.CityData_now[CityID][l][1].Split('|')[1]));
						AddNum++;
					}
					if (Mainload.CityData_now[CityID][l][2].Split('|')[0] != "-1" && Mainload.CityData_now[CityID][l][2].Split('|')[0] != "-2")
					{
						AddMember(int.Parse(Mainload.CityData_now[CityID][l][2].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][l][2].Split('|')[0]), 0, Mainload.CityData_now[CityID][l][2].Split('|')[1]));
						AddNum++;
					}
					if (Mainload.CityData_now[CityID][l][3].Split('|')[0] != "-1" && Mainload.CityData_now[CityID][l][3].Split('|')[0] != "-2")
					{
						AddMember(int.Parse(Mainload.CityData_now[CityID][l][3].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][l][3].Split('|')[0]), 0, Mainload.CityData_now[CityID][l][3].Split('|')[1]));
						AddNum++;
					}
					if (Mainload.CityData_now[CityID][l][4].Split('|')[0] != "-1" && Mainload.CityData_now[CityID][l][4].Split('|')[0] != "-2")
					{
						AddMember(int.Parse(Mainload.CityData_now[CityID][l][4].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][l][4].Split('|')[0]), 0, Mainload.CityData_now[CityID][l][4].Split('|')[1]));
						AddNum++;
					}
					continue;
				}
				if (Mainload.CityData_now[CityID][l][0].Split('|')[0] != "-1" && Mainload.CityData_now[CityID][l][0].Split('|')[0] != "-2")
				{
					AddMember(int.Parse(Mainload.CityData_now[CityID][l][0].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][l][0].Split('|')[0]), 0, Mainload.CityData_now[CityID][l][0].Split('|')[1]));
					AddNum++;
				}
				if (Mainload.CityData_now[CityID][l][1].Split('|')[0] != "-1" && Mainload.CityData_now[CityID][l][1].Split('|')[0] != "-2")
				{
					AddMember(int.Parse(Mainload.CityData_now[CityID][l][1].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][l][1].Split('|')[0]), 0, Mainload.CityData_now[CityID][l][1].Split('|')[1]));
					AddNum++;
				}
				if (Mainload.CityData_now[CityID][l][2].Split('|')[0] != "-1" && Mainload.CityData_now[CityID][l][2].Split('|')[0] != "-2")
				{
					AddMember(int.Parse(Mainload.CityData_now[CityID][l][2].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][l][2].Split('|')[0]), 0, Mainload.CityData_now[CityID][l][2].Split('|')[1]));
					AddNum++;
				}
			}
		}
		// Height is set only after counting: 65 plus 115 per row of four. AddNum 10 gives
		// ceil(2.5) = 3 rows, which is 410, and AddNum 0 gives 65.
		base.transform.Find("AllGuan").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt((float)AddNum / 4f));
	}

	/// <summary>
	/// A non-negative ShijiaIndex gives ShowId 84, and -100 gives ShowId 150. Any other negative
	/// value creates no button. The name holds MemberIndex and the button keeps ShijiaIndex.
	/// </summary>
	private void AddMember(int ShijiaIndex, int MemberIndex)
	{
		if (ShijiaIndex >= 0)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(PerMemberBTA);
			gameObject.name = MemberIndex.ToString();
			gameObject.transform.GetComponent<PerMemberBT>().ShowId = 84;
			gameObject.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
			gameObject.transform.SetParent(base.transform.Find("AllGuan").Find("Viewport").Find("Content"));
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt((float)AddNum / 4f), 0f);
		}
		else if (ShijiaIndex == -100)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(PerMemberBTA);
			gameObject2.name = MemberIndex.ToString();
			gameObject2.transform.GetComponent<PerMemberBT>().ShowId = 150;
			gameObject2.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
			gameObject2.transform.SetParent(base.transform.Find("AllGuan").Find("Viewport").Find("Content"));
			gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject2.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt((float)AddNum / 4f), 0f);
		}
	}

	/// <summary>
	/// A non-negative ShijiaIndex gives ShowID 152, and any negative one, including -100, gives 45.
	/// The fields are set before activation, and the panels then close in the same order as in
	/// Act_MemberHDPanelD.ClickMember.
	/// </summary>
	public void SelectBT(int ShijiaIndex, int MemberIndex)
	{
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexC = ShijiaIndex;
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexC = MemberIndex;
		if (ShijiaIndex >= 0)
		{
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 152;
		}
		else
		{
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 45;
		}
		base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(value: true);
		base.transform.parent.parent.SendMessage("CloseMemberPanel");
		base.transform.parent.Find("PanelA").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
		base.transform.parent.gameObject.SetActive(value: false);
	}

	private void CloseBT()
	{
		// Returns to whichever list opened the panel: -1 means PanelD (ZYG_BT), and anything else
		// means PanelF.
		if (CityID == -1)
		{
			base.transform.parent.Find("PanelD").gameObject.SetActive(value: true);
			base.gameObject.SetActive(value: false);
		}
		else
		{
			base.transform.parent.Find("PanelF").gameObject.SetActive(value: true);
			base.gameObject.SetActive(value: false);
		}
	}
}
