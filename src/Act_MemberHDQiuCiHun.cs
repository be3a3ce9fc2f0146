/*
 * Runs a three-step pairing picker whose step is kept in ShowID. Step 0 lists eligible Member_now
 * members, step 1 lists clans in ShiJia_Now, and step 2 lists eligible members of the chosen clan
 * from Member_other. The public select methods store each pick and move on a step.
 * MemberOtherSelect then passes both picks to the grandparent's ActShowPanelA with ShowID 129 and
 * closes. CloseBT steps back one level and leaves the panel only from step 0. Each step destroys
 * the old buttons in AllSelect's Content and rebuilds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHDQiuCiHun : MonoBehaviour
{
	private int ShowID;

	private GameObject PerShijiaBTA;

	private GameObject PerMemberBTA;

	private int MemberIndex_now_Select;

	private int ShijiaIndex_Select;

	private int MemberOtherIndex_Select;

	private string SexID_MemberNow;

	private bool isGuan_MemberNow;

	private void Awake()
	{
		PerShijiaBTA = (GameObject)Resources.Load("PerShijiaBT");
		PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
	}

	/// <summary>
	/// Each activation restarts at step 0, whatever was picked before.
	/// </summary>
	private void OnEnable()
	{
		OnEnableShow();
	}

	private void OnEnableShow()
	{
		MemberNow_Show();
	}

	private void MemberNow_Show()
	{
		ShowID = 0;
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1726][Mainload.SetData[4]];
		for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		int memberCount = 0;
		for (int i = 0; i < Mainload.Member_now.Count; i++)
		{
			// Keeps members whose field 6, parsed as an int, is at least OldFenjie[1], whose field
			// 26 is neither "1" nor "3", and whose field 15 is "0" or "16". A non-numeric field 6
			// makes int.Parse throw.
			if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][26] != "1" && Mainload.Member_now[i][26] != "3" && (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16"))
			{
				GameObject memberButton = Object.Instantiate(PerMemberBTA);
				memberButton.name = i.ToString();
				memberButton.transform.GetComponent<PerMemberBT>().ShowId = 195;
				memberButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
				memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
				memberButton.transform.localPosition = new Vector3(52 + 92 * (memberCount % 4), -65 - 115 * Mathf.FloorToInt((float)memberCount / 4f), 0f);
				memberCount++;
			}
		}
		base.transform.Find("AllSelect").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt((float)memberCount / 4f));
	}

	private void Shijia_Show()
	{
		ShowID = 1;
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1727][Mainload.SetData[4]];
		for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		int clanCount = 0;
		for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
		{
			if (Mainload.ShiJia_Now[i][0] == "0")
			{
				GameObject clanButton = Object.Instantiate(PerShijiaBTA);
				clanButton.name = i.ToString();
				clanButton.transform.GetComponent<PerShijiaBT>().ShowID = 8;
				clanButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
				clanButton.transform.localScale = new Vector3(1f, 1f, 1f);
				// Clans stack in one column 55 apart at x 190, so 3 clans end at -140 with a
				// Content height of 50 + 165 = 215.
				clanButton.transform.localPosition = new Vector3(190f, -30 - 55 * clanCount, 0f);
				clanCount++;
			}
		}
		base.transform.Find("AllSelect").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 55 * clanCount);
	}

	private void MemberOther_Show(int ShijiaIndex)
	{
		ShowID = 2;
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1728][Mainload.SetData[4]];
		for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		int candidateCount = 0;
		for (int i = 0; i < Mainload.Member_other[ShijiaIndex].Count; i++)
		{
			// Mirrors the step 0 checks with fields 3, 21 and 16, and adds two tied to the step 0
			// pick. The fifth '|' part of field 2 must differ from SexID_MemberNow. When
			// isGuan_MemberNow is set, the first '@' part of the first '|' part of field 9 must
			// not be "5".
			if (int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[ShijiaIndex][i][21] != "1" && Mainload.Member_other[ShijiaIndex][i][21] != "3" && SexID_MemberNow != Mainload.Member_other[ShijiaIndex][i][2].Split(new char[1] { '|' })[4] && (Mainload.Member_other[ShijiaIndex][i][16] == "0" || Mainload.Member_other[ShijiaIndex][i][16] == "16") && (!isGuan_MemberNow || Mainload.Member_other[ShijiaIndex][i][9].Split(new char[1] { '|' })[0].Split(new char[1] { '@' })[0] != "5"))
			{
				GameObject candidateButton = Object.Instantiate(PerMemberBTA);
				candidateButton.name = i.ToString();
				candidateButton.transform.GetComponent<PerMemberBT>().ShowId = 196;
				candidateButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
				candidateButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
				candidateButton.transform.localScale = new Vector3(1f, 1f, 1f);
				candidateButton.transform.localPosition = new Vector3(52 + 92 * (candidateCount % 4), -65 - 115 * Mathf.FloorToInt((float)candidateCount / 4f), 0f);
				candidateCount++;
			}
		}
		base.transform.Find("AllSelect").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 55 * candidateCount);
	}

	public void MemberNowSelect(int Memberindex)
	{
		MemberIndex_now_Select = Memberindex;
		// SexID_MemberNow and isGuan_MemberNow must be set here, before Shijia_Show, because the
		// step 2 filter reads them.
		SexID_MemberNow = Mainload.Member_now[MemberIndex_now_Select][4].Split(new char[1] { '|' })[4];
		isGuan_MemberNow = false;
		// A field 12 such as "5@x|y" yields "5": first its first '|' part, then that part's first
		// '@' part.
		if (Mainload.Member_now[MemberIndex_now_Select][12].Split(new char[1] { '|' })[0].Split(new char[1] { '@' })[0] == "5")
		{
			isGuan_MemberNow = true;
		}
		Shijia_Show();
	}

	public void ShijiaSelect(int ShijiaIndex)
	{
		// ShijiaIndex_Select is the value MemberOtherSelect later reports as ShijiaIndexD.
		ShijiaIndex_Select = ShijiaIndex;
		MemberOther_Show(ShijiaIndex);
	}

	public void MemberOtherSelect(int Shijiaindex, int MemberIndex)
	{
		MemberOtherIndex_Select = MemberIndex;
		// ShijiaIndexC is set to -1 while MemberIndexC gets the step 0 pick from Member_now, and
		// ShijiaIndexD comes from the stored ShijiaIndex_Select.
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexC = -1;
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexC = MemberIndex_now_Select;
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexD = ShijiaIndex_Select;
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexD = MemberOtherIndex_Select;
		base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 129;
		base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(value: true);
		// SendMessage invokes CloseMemberPanel by name on the grandparent's components, and by
		// default Unity logs an error if none of them has it.
		base.transform.parent.parent.SendMessage("CloseMemberPanel");
		base.transform.parent.Find("PanelA").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
		base.transform.parent.gameObject.SetActive(value: false);
	}

	private void CloseBT()
	{
		// Steps 1 and 2 rebuild the previous list instead of closing, and the stored picks stay
		// until they are overwritten.
		if (ShowID == 0)
		{
			base.transform.parent.Find("PanelA").gameObject.SetActive(value: true);
			base.gameObject.SetActive(value: false);
			return;
		}
		if (ShowID == 1)
		{
			MemberNow_Show();
			return;
		}
		if (ShowID == 2)
		{
			Shijia_Show();
		}
	}
}
