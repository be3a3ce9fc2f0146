/*
 * Lists family members as a four-column grid of buttons, split by whether each member's city
 * matches the city read from the second '|' field of Mainload.SceneID. Each enable slides the
 * panel in, reads that city, then picks the same-city tab. Either tab button sets is_CitySame and
 * Mainload.TiliCostIndex, then MemberShow rebuilds the grid from Mainload.Member_now and
 * Mainload.Member_qu. SelectMember passes the chosen member to sibling PanelJK and hides this
 * panel. Close goes back to PanelA or clears Mainload.isShopPanelOpen.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ShopPanelCD : MonoBehaviour
{
	/// <summary>
	/// On first activation Unity runs Awake, OnEnable, then Start, so the prefab is loaded before
	/// OnEnable's MemberShow needs it.
	/// </summary>
	private void Awake()
	{
		this.perMemberBTA = (Resources.Load("PerMemberBT") as GameObject);
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnBtnCloseClick));
		base.transform.Find("SelectA").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnBtnSelectSelfCityClick));
		base.transform.Find("SelectB").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnBtnSelectOtherCityClick));
		this.InitShow();
	}

	private void OnEnable()
	{
		// Resets the off-screen start position on every enable so the X slide to 0 replays each
		// time the panel opens.
		base.transform.localPosition = new Vector3(500f, -460f, 0f);
		this.OnEnableShow();
		// This runs before Start on first activation, so it does not rely on the click listeners
		// Start adds.
		this.OnBtnSelectSelfCityClick();
		base.transform.DOLocalMoveX(0f, 0.3f, false).SetEase(Ease.OutBack, 1f);
	}

	private void InitShow()
	{
		base.transform.Find("TipA").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[859][Mainload.SetData[4]];
		base.transform.Find("SelectA").Find("Text").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
		base.transform.Find("SelectB").Find("Text").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
	}

	private void OnEnableShow()
	{
		// A SceneID with no '|' makes index 1 throw here.
		this.MemberOtherCityID = Mainload.SceneID.Split(new char[]
		{
			'|'
		})[1];
	}

	private void MemberShow()
	{
		// Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
		// runs.
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		this.AddNum = 0;
		for (int i = 0; i < Mainload.Member_now.Count; i++)
		{
			// There are two branches per tab. If field 15 is "0", the city comes from the Fudi_now
			// entry indexed by field 3. If field 15 is "16", field 12's first segment must have
			// '@' field 0 equal to "5" and field 2 not "0", and its '@' field 3 gives the city.
			// Field 6 must also reach Mainload.OldFenjie[1].
			if (((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split(new char[]
			{
				'|'
			})[0])][0].Split(new char[]
			{
				'|'
			})[0] && Mainload.Member_now[i][15] == "0") || (this.is_CitySame && this.MemberOtherCityID == Mainload.Member_now[i][12].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[3] && Mainload.Member_now[i][12].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[0] == "5" && Mainload.Member_now[i][12].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[2] != "0" && Mainload.Member_now[i][15] == "16") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split(new char[]
			{
				'|'
			})[0])][0].Split(new char[]
			{
				'|'
			})[0] && Mainload.Member_now[i][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Member_now[i][12].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[3] && Mainload.Member_now[i][12].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[0] == "5" && Mainload.Member_now[i][12].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[2] != "0" && Mainload.Member_now[i][15] == "16")) && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
				// The name holds the index into Member_now, and ShowId 21 marks that source;
				// Member_qu entries use 22. Both lists fill one grid through AddNum.
				gameObject.name = i.ToString();
				gameObject.transform.GetComponent<PerMemberBT>().ShowId = 21;
				gameObject.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
				gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
				// AddNum 5 gives column 1 and row 1, which is position (144, -180).
				gameObject.transform.localPosition = new Vector3((float)(52 + 92 * (this.AddNum % 4)), (float)(-65 - 115 * (this.AddNum / 4)), 0f);
				this.AddNum++;
			}
		}
		for (int i = 0; i < Mainload.Member_qu.Count; i++)
		{
			// The city comes from the Fudi_now entry indexed by field 4. Field 5 must reach
			// OldFenjie[1], and field 11 must be "0".
			if (((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split(new char[]
			{
				'|'
			})[0])][0].Split(new char[]
			{
				'|'
			})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split(new char[]
			{
				'|'
			})[0])][0].Split(new char[]
			{
				'|'
			})[0])) && int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0")
			{
				GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
				gameObject2.name = i.ToString();
				gameObject2.transform.GetComponent<PerMemberBT>().ShowId = 22;
				gameObject2.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
				gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
				gameObject2.transform.localPosition = new Vector3((float)(52 + 92 * (this.AddNum % 4)), (float)(-65 - 115 * (this.AddNum / 4)), 0f);
				this.AddNum++;
			}
		}
		// Rows are rounded up. AddNum 5 gives 2 rows, so the height is 65 + 230 = 295. An empty
		// list leaves a height of 65.
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(65 + 115 * Mathf.CeilToInt((float)this.AddNum / 4f)));
	}

	private void OnBtnSelectSelfCityClick()
	{
		this.is_CitySame = true;
		// Stores 0 for the same-city tab and 1 for the other-city tab. The active tab's button is
		// disabled, so it cannot trigger a rebuild again.
		Mainload.TiliCostIndex = 0;
		base.transform.Find("SelectA").GetComponent<UnityEngine.UI.Button>().interactable = false;
		base.transform.Find("SelectB").GetComponent<UnityEngine.UI.Button>().interactable = true;
		this.MemberShow();
	}

	private void OnBtnSelectOtherCityClick()
	{
		this.is_CitySame = false;
		Mainload.TiliCostIndex = 1;
		base.transform.Find("SelectA").GetComponent<UnityEngine.UI.Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<UnityEngine.UI.Button>().interactable = false;
		this.MemberShow();
	}

	/// <summary>
	/// Sets the member on PanelJK before activating it, so PanelJK's enable logic already sees the
	/// chosen member.
	/// </summary>
	public void SelectMember(int MemberClassID, int MemberIndex)
	{
		base.transform.parent.Find("PanelJK").GetComponent<ShopPanelJK>().MemberClassID = MemberClassID;
		base.transform.parent.Find("PanelJK").GetComponent<ShopPanelJK>().MemberIndex = MemberIndex;
		base.transform.parent.Find("PanelJK").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	private void OnBtnCloseClick()
	{
		// If field 6 of the clicked building's entry is "-1", this returns to PanelA. Otherwise it
		// closes the whole shop.
		if (Mainload.BuildInto_s[Mainload.BuildIndex_click][6] == "-1")
		{
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			return;
		}
		Mainload.isShopPanelOpen = false;
		base.gameObject.SetActive(false);
	}

	private GameObject perMemberBTA;

	private int AddNum;

	private bool is_CitySame;

	private string MemberOtherCityID;
}
