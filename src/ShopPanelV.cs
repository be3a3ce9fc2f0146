/*
 * Shows the trade list of the shop building picked by Mainload.BuildIndex_click and lets the
 * player filter it through three tabs. On each enable the panel refreshes the shared trade cache
 * in Mainload, selects tab A and slides in. Each tab handler clears the scroll content and creates
 * one PerTrade row per matching entry. The selected tab is marked by its non-interactable button,
 * which UpdateShowTrade reads to redraw the same tab after ShopPanelW changes the list.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanelV : MonoBehaviour
{
	/// <summary>
	/// Outer index into the per-street Mainload tables, set from SceneID each time the data is
	/// refreshed.
	/// </summary>
	private int shopStreetIndex;

	private int CityID;

	/// <summary>
	/// Row prefab loaded once in Awake, so it is ready before OnEnable first builds rows.
	/// </summary>
	private GameObject PerTradeB;

	private void Awake()
	{
		PerTradeB = (GameObject)Resources.Load("PerTrade");
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate
		{
			CloseBT();
		});
		base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
		base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
		base.transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);
		initShow();
	}

	private void OnEnable()
	{
		// Starts off to the right at x = 500, then the tween below slides the panel to x = 0 over
		// 0.3 seconds.
		base.transform.localPosition = new Vector3(500f, -460f, 0f);
		OnEnableData();
		SelectABT();
		base.transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	private void initShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[832][Mainload.SetData[4]];
		base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1425][Mainload.SetData[4]];
		base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1443][Mainload.SetData[4]];
		base.transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1444][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		// Both ids come from the second '|' field of SceneID, so they always hold the same number.
		CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
		shopStreetIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // The trade list is regenerated only when this building's stored update stamp differs from
        // Time_now[1]. Reopening under the same stamp keeps the list, including quantities already
        // reduced by trades.
        if (Mainload.ShopData_updateTime[shopStreetIndex][Mainload.BuildIndex_click] != Mainload.Time_now[1])
        {
            Mainload.ShopData_updateTime[shopStreetIndex][Mainload.BuildIndex_click] = Mainload.Time_now[1];
            Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click] = FormulaData.GetShopTrade(CityID, int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]));
        }
    }

	/// <summary>
	/// ShopPanelW calls this after a trade to re-read the data and rebuild whichever tab is
	/// selected. If no tab button is disabled, nothing is redrawn.
	/// </summary>
	public void UpdateShowTrade()
	{
		OnEnableData();
		if (!base.transform.Find("SelectA").GetComponent<Button>().interactable)
		{
			SelectABT();
		}
		else if (!base.transform.Find("SelectB").GetComponent<Button>().interactable)
		{
			SelectBBT();
		}
		else if (!base.transform.Find("SelectC").GetComponent<Button>().interactable)
		{
			SelectCBT();
		}
	}

	private void SelectABT()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = true;
		// Object.Destroy takes effect at the end of the frame, so childCount and the child indices
		// stay stable while this loop runs.
		for (int i = 0; i < base.transform.Find("AllTrade").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			Object.Destroy(base.transform.Find("AllTrade").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		// Content height is 50 plus 75 per row. With 3 trades it is 275, and the rows sit at y =
		// -45, -120 and -195.
		base.transform.Find("AllTrade").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click].Count);
		for (int j = 0; j < Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click].Count; j++)
		{
			GameObject tradeRow = Object.Instantiate(PerTradeB);
			// The row name carries the entry's index in the full trade list, not its position on
			// screen.
			tradeRow.name = j.ToString();
			tradeRow.transform.SetParent(base.transform.Find("AllTrade").Find("Viewport").Find("Content"));
			tradeRow.transform.localScale = new Vector3(1f, 1f, 1f);
			tradeRow.transform.localPosition = new Vector3(0f, -45 - 75 * j, 0f);
		}
	}

	private void SelectBBT()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = true;
		for (int i = 0; i < base.transform.Find("AllTrade").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			Object.Destroy(base.transform.Find("AllTrade").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		int shownCount = 0;
		for (int j = 0; j < Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click].Count; j++)
		{
			// Tab B keeps entries whose class field is "1", the class ShopPanelW treats as a
			// purchase paid in coins.
			if (Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][j][0] == "1")
			{
				GameObject tradeRow = Object.Instantiate(PerTradeB);
				tradeRow.name = j.ToString();
				tradeRow.transform.SetParent(base.transform.Find("AllTrade").Find("Viewport").Find("Content"));
				tradeRow.transform.localScale = new Vector3(1f, 1f, 1f);
				// Position uses the visible count shownCount, so filtered rows pack without gaps while
				// the name keeps the full-list index j.
				tradeRow.transform.localPosition = new Vector3(0f, -45 - 75 * shownCount, 0f);
				shownCount++;
			}
		}
		base.transform.Find("AllTrade").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * shownCount);
	}

	private void SelectCBT()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = false;
		for (int i = 0; i < base.transform.Find("AllTrade").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			Object.Destroy(base.transform.Find("AllTrade").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		int shownCount = 0;
		for (int j = 0; j < Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click].Count; j++)
		{
			// Tab C keeps class "0" entries, which ShopPanelW handles as selling the player's held
			// items.
			if (Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][j][0] == "0")
			{
				GameObject tradeRow = Object.Instantiate(PerTradeB);
				tradeRow.name = j.ToString();
				tradeRow.transform.SetParent(base.transform.Find("AllTrade").Find("Viewport").Find("Content"));
				tradeRow.transform.localScale = new Vector3(1f, 1f, 1f);
				tradeRow.transform.localPosition = new Vector3(0f, -45 - 75 * shownCount, 0f);
				shownCount++;
			}
		}
		base.transform.Find("AllTrade").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * shownCount);
	}

	private void CloseBT()
	{
		// When field 6 of the building record is "-1", closing returns to the sibling PanelA and
		// leaves isShopPanelOpen unchanged. Otherwise the flag is cleared and the panel is hidden.
		if (Mainload.BuildInto_s[Mainload.BuildIndex_click][6] == "-1")
		{
			base.transform.parent.Find("PanelA").gameObject.SetActive(value: true);
			base.gameObject.SetActive(value: false);
		}
		else
		{
			Mainload.isShopPanelOpen = false;
			base.gameObject.SetActive(value: false);
		}
	}
}
