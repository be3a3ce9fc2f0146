/*
 * Builds a scrolling list with one PerJuanZong row for each member who passes a filter, and
 * handles the row a player picks. ShowID sets the mode: 0 lists members whose rank-like field is
 * between 4 and 8 from four member lists, and 1 lists members whose flag field is not "0".
 * OnEnableShow clears Content, fills the Member_now and Member_qu rows at once, then starts
 * coroutines that add one Member_other or Member_Other_qu outer entry per frame. AddNum is the
 * shared row counter that sets each row's slot and the content height. JunZongSelect either hands
 * the pick to PanelY or clears the flag, applies a penalty, queues a tip and rebuilds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KingCityDataPanelX : MonoBehaviour
{
	/// <summary>
	/// 显示ID，0皇家大臣，1公敌
	/// </summary>
	public int ShowID;

	/// <summary>
	/// Row prefab, loaded once in Awake and instantiated for every listed member.
	/// </summary>
	private GameObject PerJuanZongA;
	/// <summary>
	/// 添加数目Num
	/// </summary>
	private int AddNum;

	private void Awake()
	{
		PerJuanZongA = (GameObject)Resources.Load("PerJuanZong");
	}

	private void Start()
	{
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
	}

	private void OnEnable()
	{
		OnEnableShow();
	}

	public void OnEnableShow()
	{
		// Mainload.SetData[4] selects the column of each text table, as it does everywhere below.
		if (ShowID == 0)
		{
			transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1691][Mainload.SetData[4]];
		}
		else
		{
			transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1692][Mainload.SetData[4]];
		}

		// Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
		// and every index still refers to an old row.
		for (var i = 0; i < transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			Destroy(transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}

		AddNum = 0;
		if (ShowID == 0)
		{
			for (var i = 0; i < Mainload.Member_now.Count; i++)
			{
				// Field 15 is parsed as an int and kept when it lies in 4..8 inclusive; a
				// non-numeric value throws here.
				if (int.Parse(Mainload.Member_now[i][15]) >= 4 && int.Parse(Mainload.Member_now[i][15]) <= 8)
				{
					var gameObject = Instantiate(PerJuanZongA);
					gameObject.transform.GetComponent<PerJuanZong>().ShowID = 0;
					// ShijiaIndex -1 marks a row from Member_now or Member_qu, and MemberClass 0
					// or 1 tells those two lists apart.
					gameObject.transform.GetComponent<PerJuanZong>().ShijiaIndex = -1;
					gameObject.transform.GetComponent<PerJuanZong>().MemberClass = 0;
					gameObject.transform.GetComponent<PerJuanZong>().MemberIndex = i;
					gameObject.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject.transform.localPosition = new Vector3(0f, -40 - 75 * AddNum, 0f);
					AddNum++;
				}
			}

			for (var i = 0; i < Mainload.Member_qu.Count; i++)
			{
				if (int.Parse(Mainload.Member_qu[i][11]) >= 4 && int.Parse(Mainload.Member_qu[i][11]) <= 8)
				{
					var gameObject = Instantiate(PerJuanZongA);
					gameObject.transform.GetComponent<PerJuanZong>().ShowID = 0;
					gameObject.transform.GetComponent<PerJuanZong>().ShijiaIndex = -1;
					gameObject.transform.GetComponent<PerJuanZong>().MemberClass = 1;
					gameObject.transform.GetComponent<PerJuanZong>().MemberIndex = i;
					gameObject.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject.transform.localPosition = new Vector3(0f, -40 - 75 * AddNum, 0f);
					AddNum++;
				}
			}

			// Content height is set just below from the rows placed so far, and the coroutines
			// enlarge it again as they add more.
			StartCoroutine("MemberOther_Xing");
		}
		else if (ShowID == 1)
		{
			StartCoroutine("MemberOther_GongM");
		}

		transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * AddNum);
	}

	/// <summary>
	/// The yield at the end of each outer pass spreads the work so that one Member_other entry is
	/// handled per frame.
	/// </summary>
	private IEnumerator MemberOther_Xing()
	{
		for (var h = 0; h < Mainload.Member_other.Count; h++)
		{
			for (var i = 0; i < Mainload.Member_other[h].Count; i++)
			{
				if (int.Parse(Mainload.Member_other[h][i][16]) >= 4 && int.Parse(Mainload.Member_other[h][i][16]) <= 8)
				{
					var gameObject = Instantiate(PerJuanZongA);
					gameObject.transform.GetComponent<PerJuanZong>().ShowID = 0;
					gameObject.transform.GetComponent<PerJuanZong>().ShijiaIndex = h;
					gameObject.transform.GetComponent<PerJuanZong>().MemberClass = 0;
					gameObject.transform.GetComponent<PerJuanZong>().MemberIndex = i;
					gameObject.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject.transform.localPosition = new Vector3(0f, -40 - 75 * AddNum, 0f);
					AddNum++;
				}
			}

			// On the last outer entry the height is finalised and Member_Other_qu is started, so
			// the four lists are appended in a fixed order; if Member_other is empty this block
			// never runs and Member_Other_qu is not listed.
			if (h >= Mainload.Member_other.Count - 1)
			{
				transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * AddNum);
				StopCoroutine("MemberOther_Xing");
				StartCoroutine("MemberOtherQu_Xing");
			}

			yield return null;
		}
	}

	private IEnumerator MemberOtherQu_Xing()
	{
		for (var h = 0; h < Mainload.Member_Other_qu.Count; h++)
		{
			for (var i = 0; i < Mainload.Member_Other_qu[h].Count; i++)
			{
				// Member_Other_qu keeps the same 4..8 test in field 9, with MemberClass 1.
				if (int.Parse(Mainload.Member_Other_qu[h][i][9]) >= 4 && int.Parse(Mainload.Member_Other_qu[h][i][9]) <= 8)
				{
					var gameObject = Instantiate(PerJuanZongA);
					gameObject.transform.GetComponent<PerJuanZong>().ShowID = 0;
					gameObject.transform.GetComponent<PerJuanZong>().ShijiaIndex = h;
					gameObject.transform.GetComponent<PerJuanZong>().MemberClass = 1;
					gameObject.transform.GetComponent<PerJuanZong>().MemberIndex = i;
					gameObject.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject.transform.localPosition = new Vector3(0f, -40 - 75 * AddNum, 0f);
					AddNum++;
				}
			}

			if (h >= Mainload.Member_Other_qu.Count - 1)
			{
				transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * AddNum);
				StopCoroutine("MemberOtherQu_Xing");
			}

			yield return null;
		}
	}

	private IEnumerator MemberOther_GongM()
	{
		for (var h = 0; h < Mainload.Member_other.Count; h++)
		{
			for (var i = 0; i < Mainload.Member_other[h].Count; i++)
			{
				// This is a string test: any value but exactly "0" lists the member.
				if (Mainload.Member_other[h][i][10] != "0")
				{
					var gameObject = Instantiate(PerJuanZongA);
					gameObject.transform.GetComponent<PerJuanZong>().ShowID = 1;
					gameObject.transform.GetComponent<PerJuanZong>().ShijiaIndex = h;
					gameObject.transform.GetComponent<PerJuanZong>().MemberClass = 0;
					gameObject.transform.GetComponent<PerJuanZong>().MemberIndex = i;
					gameObject.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject.transform.localPosition = new Vector3(0f, -40 - 75 * AddNum, 0f);
					AddNum++;
				}
			}

			// Member_now members with a nonzero field 13 are appended after every Member_other
			// entry, in the same frame as the last one.
			if (h >= Mainload.Member_other.Count - 1)
			{
				for (var i = 0; i < Mainload.Member_now.Count; i++)
				{
					if (Mainload.Member_now[i][13] != "0")
					{
						var gameObject = Instantiate(PerJuanZongA);
						gameObject.transform.GetComponent<PerJuanZong>().ShowID = 1;
						gameObject.transform.GetComponent<PerJuanZong>().ShijiaIndex = -1;
						gameObject.transform.GetComponent<PerJuanZong>().MemberClass = 0;
						gameObject.transform.GetComponent<PerJuanZong>().MemberIndex = i;
						gameObject.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
						gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
						gameObject.transform.localPosition = new Vector3(0f, -40 - 75 * AddNum, 0f);
						AddNum++;
					}
				}

				transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * AddNum);
				StopCoroutine("MemberOther_GongM");
			}

			yield return null;
		}
	}

	/// <summary>PerJuanZong调用</summary>
	public void JunZongSelect(int ShijiaIndex, int MemberClass, int Memberindex)
	{
		// In mode 0 the pick is copied to PanelY before it is activated, so PanelY sees the
		// indices when it enables.
		if (ShowID == 0)
		{
			transform.parent.Find("PanelY").GetComponent<KingCityDataPanelY>().ShijiaIndex = ShijiaIndex;
			transform.parent.Find("PanelY").GetComponent<KingCityDataPanelY>().MemberClass = MemberClass;
			transform.parent.Find("PanelY").GetComponent<KingCityDataPanelY>().MemberIndex = Memberindex;
			transform.parent.Find("PanelY").gameObject.SetActive(true);
		}
		else if (ShowID == 1)
		{
			// In mode 1 ShijiaIndex -1 can only come from Member_now rows, so Memberindex indexes
			// Member_now here.
			if (ShijiaIndex == -1)
			{
				// The story text is chosen by the current field 13 value, so it must be read
				// before the next line resets that field to "0".
				FormulaData.AddMemberStory(0, -1, Memberindex, "100", AllText.Text_All_GongMing[int.Parse(Mainload.Member_now[Memberindex][13])][Mainload.SetData[4]], "null");
				Mainload.Member_now[Memberindex][13] = "0";
				// changeNum is GetRanom(50) plus 60; its negative is applied to field 11 and shown
				// in place of "@" in tip 368.
				int changeNum = TrueRandom.GetRanom(50) + 60;
				Mainload.Member_now[Memberindex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[Memberindex][11], (-changeNum).ToString(), false);
				Mainload.Tip_Show.Add(new List<string>{"1", AllText.Text_TipShow[368][Mainload.SetData[4]].Replace("@", changeNum.ToString())});
			}
			else if (ShijiaIndex >= 0)
			{
				FormulaData.AddMemberStory(2, ShijiaIndex, Memberindex, "100", AllText.Text_All_GongMing[int.Parse(Mainload.Member_other[ShijiaIndex][Memberindex][10])][Mainload.SetData[4]], "null");
				Mainload.Member_other[ShijiaIndex][Memberindex][10] = "0";
				// RelaxChangeShiJia gets a negative amount of -GetRanom(3) - 4, and its float
				// result is shown with no decimals.
				float changeNum = FormulaData.RelaxChangeShiJia(Memberindex, -TrueRandom.GetRanom(3) - 4, ShijiaIndex, 0);
				Mainload.Tip_Show.Add(new List<string>{"1", AllText.Text_TipShow[369][Mainload.SetData[4]].Replace("@", changeNum.ToString("f0"))});
			}
			// Rebuilding drops the member just cleared, because its flag now reads "0".
			OnEnableShow();
		}
	}

	private void CloseBT()
	{
		// Closing shows sibling PanelV and hides PanelY along with this panel.
		transform.parent.Find("PanelV").gameObject.SetActive(true);
		transform.parent.Find("PanelY").gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
}
