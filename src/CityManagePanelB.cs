/*
 * Builds one PerCitySawSet row for each entry in Mainload.CitySawSetData, once in Start, so rows
 * are not rebuilt when the panel is enabled again. The close button just hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CityManagePanelB : MonoBehaviour
{
	private void Start()
	{
		// The prefab is loaded in Start, before InitShow clones it.
		this.PerSawSetA = (GameObject)Resources.Load("PerCitySawSet");
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
		this.InitShow();
	}

	private void InitShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1257][Mainload.SetData[4]];
		for (int i = 0; i < Mainload.CitySawSetData.Count; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PerSawSetA);
			// Each row is named by its index, so it can be matched to its CitySawSetData entry.
			gameObject.name = i.ToString();
			gameObject.transform.SetParent(base.transform.Find("AllSet").Find("Viewport").Find("Content"));
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// Rows stack 60 apart from y = -40; for example, row 3 sits at -220.
			gameObject.transform.localPosition = new Vector3(0f, (float)(-40 - 60 * i), 0f);
		}
	}

	private void CloseBT()
	{
		base.gameObject.SetActive(false);
	}

	private GameObject PerSawSetA;
}
