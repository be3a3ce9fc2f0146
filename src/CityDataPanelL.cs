/*
 * Lists one row for each entry of AllText.ZhengLing_City for the clicked city and shows how many
 * are active against a fixed maximum. OnEnableData takes the city from the first '|' part of
 * City_XianIndex_Click and zeroes the count. OnEnableShow must run after it, because it adds to
 * that count while it rebuilds the rows. The prefab is loaded once in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CityDataPanelL : MonoBehaviour
{
	private void Awake()
	{
		this.PerZhengLingCityA = (GameObject)Resources.Load("PeZhengLingCity");
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
	}

	private void OnEnable()
	{
		this.OnEnableData();
		this.OnEnableShow();
	}

	public void ZLNumShow()
	{
		// The '@' in the text is replaced by the active count and '$' by the maximum, for example
		// "1/2".
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1758][Mainload.SetData[4]].Replace("@", this.ZL_Num_Now.ToString()).Replace("$", this.ZL_Num_Max.ToString());
	}

	private void OnEnableData()
	{
		this.CityID = int.Parse(Mainload.City_XianIndex_Click.Split(new char[]{'|'})[0]);
		this.ZL_Num_Now = 0;
	}

	private void OnEnableShow()
	{
		for (int i = 0; i < base.transform.Find("AllZhengLing").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllZhengLing").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		for (int j = 0; j < AllText.ZhengLing_City.Count; j++)
		{
			// A value of 1 in the city's slot j counts that entry as active. Rows are still made
			// for every entry whatever the value.
			if (Mainload.ZhengLing_City_now[this.CityID][j] == 1)
			{
				this.ZL_Num_Now++;
			}
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PerZhengLingCityA);
			// Each row is named by its index, which is how each row is told apart from the others.
			gameObject.name = j.ToString();
			gameObject.transform.SetParent(base.transform.Find("AllZhengLing").Find("Viewport").Find("Content"));
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// Rows stack 55 apart from y = -30. The content height set below is 50 + 55 × count,
			// so 4 entries give 270.
			gameObject.transform.localPosition = new Vector3(0f, (float)(-30 - 55 * j), 0f);
		}
		base.transform.Find("AllZhengLing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 55 * AllText.ZhengLing_City.Count));
		this.ZLNumShow();
	}

	private void CloseBT()
	{
		base.gameObject.SetActive(false);
	}

	private GameObject PerZhengLingCityA;

	public int ZL_Num_Now;

	public int ZL_Num_Max = 2;

	private int CityID;
}
