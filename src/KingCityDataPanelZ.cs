/*
 * Lists cities and then the places inside one city as scrollable rows, and hands a chosen place to
 * the sibling PanelZA. Enabling the panel always rebuilds the city list. SelectCityXian drills
 * from that list into one city, and from the inner list it fills PanelZA's CityID and XianID and
 * restarts that panel. ShowID records which list is on screen and decides what both selection and
 * the close button do.
 */
using UnityEngine;
using UnityEngine.UI;

public class KingCityDataPanelZ : MonoBehaviour
{
	/// <summary>
	/// Loaded once; every row built below is cloned from this prefab.
	/// </summary>
	private void Awake()
	{
		this.PerCityXianShowHuA = (Resources.Load("PerCityXianShowHu") as GameObject);
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.CloseBT));
	}

	private void OnEnable()
	{
		this.OnEnableShow();
	}

	private void OnEnableShow()
	{
		this.CityShow();
	}

	/// <summary>
	/// Rebuilds the top-level list with one row per city whose entry [i][0][15] is not "0". Each
	/// row carries XianID -1 and the city's index into Mainload.CityData_now as CityID.
	/// </summary>
	private void CityShow()
	{
		this.ShowID = 0;
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1694][Mainload.SetData[4]];
		// Object.Destroy only takes effect after the current frame, so childCount and GetChild(i)
		// stay stable while this loop runs, and the old rows are gone before the new ones are
		// drawn.
		for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int rowCount = 0;
		for (int i = 0; i < Mainload.CityData_now.Count; i++)
		{
			if (Mainload.CityData_now[i][0][15] != "0")
			{
				GameObject newRow = Object.Instantiate<GameObject>(this.PerCityXianShowHuA);
				newRow.transform.GetComponent<PerCityXianShowHu>().ShowID = 0;
				newRow.transform.GetComponent<PerCityXianShowHu>().CityID = i;
				newRow.transform.GetComponent<PerCityXianShowHu>().XianID = -1;
				newRow.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
				newRow.transform.localScale = new Vector3(1f, 1f, 1f);
				// Rows are 50 units apart from -30 downward, so the third row sits at -130. The
				// content height below, 50 + 50 * rowCount, gives 200 for three rows.
				newRow.transform.localPosition = new Vector3(0f, (float)(-30 - 50 * rowCount), 0f);
				rowCount++;
			}
		}
		base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 50 * rowCount));
	}

	/// <summary>
	/// Builds the inner list for one city. Entry 0 stands for the city itself and is tested on its
	/// field [0]; later entries are tested on field [5]. Only entries whose text before the first
	/// '|' is "-1" get a row.
	/// </summary>
	public void CityXianShow(int CityId)
	{
		this.ShowID = 1;
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1695][Mainload.SetData[4]];
		for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int rowCount = 0;
		for (int i = 0; i < Mainload.CityData_now[CityId].Count; i++)
		{
			if (i == 0)
			{
				if (Mainload.CityData_now[CityId][0][0].Split(new char[]
				{
					'|'
				})[0] == "-1")
				{
					GameObject newRow = Object.Instantiate<GameObject>(this.PerCityXianShowHuA);
					newRow.transform.GetComponent<PerCityXianShowHu>().ShowID = 1;
					newRow.transform.GetComponent<PerCityXianShowHu>().CityID = CityId;
					newRow.transform.GetComponent<PerCityXianShowHu>().XianID = -1;
					newRow.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
					newRow.transform.localScale = new Vector3(1f, 1f, 1f);
					newRow.transform.localPosition = new Vector3(0f, (float)(-30 - 50 * rowCount), 0f);
					rowCount++;
				}
			}
			else if (Mainload.CityData_now[CityId][i][5].Split(new char[]
			{
				'|'
			})[0] == "-1")
			{
				GameObject newRow = Object.Instantiate<GameObject>(this.PerCityXianShowHuA);
				newRow.transform.GetComponent<PerCityXianShowHu>().ShowID = 1;
				newRow.transform.GetComponent<PerCityXianShowHu>().CityID = CityId;
				// Entry i maps to XianID i - 1, so the entry at index 3 becomes XianID 2; PanelZA
				// adds the 1 back when it reads the data.
				newRow.transform.GetComponent<PerCityXianShowHu>().XianID = i - 1;
				newRow.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
				newRow.transform.localScale = new Vector3(1f, 1f, 1f);
				newRow.transform.localPosition = new Vector3(0f, (float)(-30 - 50 * rowCount), 0f);
				rowCount++;
			}
		}
		base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 50 * rowCount));
	}

	/// <summary>
	/// While the city list is shown, choosing a row only switches to that city's inner list, and
	/// XianID is ignored.
	/// </summary>
	public void SelectCityXian(int CityID, int XianID)
	{
		if (this.ShowID == 0)
		{
			this.CityXianShow(CityID);
			return;
		}
		if (this.ShowID == 1)
		{
			base.transform.parent.Find("PanelZA").GetComponent<KingCityDataPanelZA>().CityID = CityID;
			base.transform.parent.Find("PanelZA").GetComponent<KingCityDataPanelZA>().XianID = XianID;
			// Turning PanelZA off and on forces its OnEnable to run again, so it reloads with the
			// new ids even if it was already open.
			base.transform.parent.Find("PanelZA").gameObject.SetActive(false);
			base.transform.parent.Find("PanelZA").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Acts as a back button. From the inner list it returns to the city list; only from the city
	/// list does it reopen PanelV and hide this panel.
	/// </summary>
	private void CloseBT()
	{
		if (this.ShowID == 0)
		{
			base.transform.parent.Find("PanelV").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			return;
		}
		if (this.ShowID == 1)
		{
			this.CityShow();
		}
	}

	private GameObject PerCityXianShowHuA;

	/// <summary>
	/// 0 while the city list is shown, 1 while one city's inner list is shown.
	/// </summary>
	private int ShowID;
}
