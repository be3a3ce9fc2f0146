/*
 * Lists every Mainload.All_City entry as one PerCityShowG row, rebuilt each time the panel is
 * enabled. The prompt text is set once in Start, and CloseBT returns to the sibling PanelD.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHDPanelF : MonoBehaviour
{
	private GameObject PerCityShowGA;

	private void Awake()
	{
		PerCityShowGA = Resources.Load("PerCityShowG") as GameObject;
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		initData();
	}

	private void OnEnable()
	{
		OnEnableShow();
	}

	private void initData()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[997][Mainload.SetData[4]];
	}

	private void OnEnableShow()
	{
		for (int i = 0; i < base.transform.Find("AllCity").Find("Viewport").Find("Content")
			.childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllCity").Find("Viewport").Find("Content")
				.GetChild(i)
				.gameObject);
		}
		// Each row takes 50 units plus a 40-unit margin, so 3 cities give 190. Row j sits at y =
		// -30 - 50j, which puts row 2 at -130.
		base.transform.Find("AllCity").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40 + 50 * Mainload.All_City.Count);
		for (int j = 0; j < Mainload.All_City.Count; j++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(PerCityShowGA);
			// The row's name carries its All_City index.
			gameObject.name = j.ToString();
			gameObject.transform.SetParent(base.transform.Find("AllCity").Find("Viewport").Find("Content"));
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = new Vector3(0f, -30 - 50 * j, 0f);
		}
	}

	private void CloseBT()
	{
		base.transform.parent.Find("PanelD").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}
}
