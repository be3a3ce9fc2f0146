/*
 * Shows a list of "index|ID" entries that FormuAct.CityXianShenCha returns for the clicked county,
 * adding one PerGuanShenCha card at a time so the list appears to fill in. OnEnable resets the
 * ShowCD counter, fetches the list into GuanYuanOut, clears the old cards, sizes the scroll
 * content and disables the confirm button. Update then adds one card every 21 frames into a
 * five-column grid. When every entry has a card, it sets ShowCD to -1 to stop, swaps the tip text
 * and enables confirm. ShangBao drops matching entries and rebuilds all cards at once. Confirm
 * refreshes sibling PanelA and hides this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class CityDataPanelK : MonoBehaviour
{
	private void Awake()
	{
		// The card prefab is loaded once here and cloned for every entry in UpdateShow and
		// ShangBao.
		this.PerMemberA = (GameObject)Resources.Load("PerGuanShenCha");
	}

	private void Start()
	{
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SureBT));
		this.InitData();
	}

	private void OnEnable()
	{
		// Starting from zero scale lets the DOScale tween below grow the panel to full size over
		// 0.3 seconds with an OutBack overshoot.
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		this.OnEnableData();
		this.OnEnableShow();
		base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	private void Update()
	{
		this.UpdateShow();
	}

	private void InitData()
	{
		// Mainload.SetData[4] picks the column of each text table, so all labels follow that one
		// setting.
		base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1704][Mainload.SetData[4]];
		base.transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1705][Mainload.SetData[4]];
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1520][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		// Zero restarts the staged card reveal in UpdateShow; -1 would keep it stopped.
		this.ShowCD = 0;
		// City_XianIndex_Click holds two '|'-separated integers, and both are passed to the query.
		// The result is kept for the whole time the panel is open.
		this.GuanYuanOut = FormuAct.CityXianShenCha(int.Parse(Mainload.City_XianIndex_Click.Split(new char[]{'|'})[0]), int.Parse(Mainload.City_XianIndex_Click.Split(new char[]{'|'})[1]));
	}

	private void OnEnableShow()
	{
		base.transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[594][Mainload.SetData[4]];
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so childCount stays the same during
			// this loop and every old card is visited.
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// Content height is 80 plus 150 for each row of five. For example, 7 entries give
		// ceil(7/5) = 2 rows, so 80 + 300 = 380.
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(80 + 150 * Mathf.CeilToInt((float)this.GuanYuanOut.Count / 5f)));
		base.transform.Find("SureBT").GetComponent<Button>().interactable = false;
		base.transform.Find("TipC").gameObject.SetActive(false);
	}

	private void UpdateShow()
	{
		// Negative means the reveal has finished; nothing happens until OnEnable sets the counter
		// back to 0.
		if (this.ShowCD < 0)
		{
			return;
		}
		// Counting from 0 up to 20 means a card is added only on every 21st Update call.
		if (this.ShowCD < 20)
		{
			this.ShowCD++;
			return;
		}
		this.ShowCD = 0;
		// The number of cards so far is used as the index of the next entry. This works because
		// the cards destroyed in OnEnable are gone before the first spawn, 20 frames later.
		if (base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount < this.GuanYuanOut.Count)
		{
			int childCount = base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount;
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
			// Each entry is "index|ID". The first part is parsed as an int and the second is
			// passed on as a string.
			gameObject.transform.GetComponent<PerGuanShenCha>().ShijiaIndex = int.Parse(this.GuanYuanOut[childCount].Split(new char[]{'|'})[0]);
			gameObject.transform.GetComponent<PerGuanShenCha>().MemeberID = this.GuanYuanOut[childCount].Split(new char[]{'|'})[1];
			gameObject.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// Cards fill rows of five, 105 apart across and 150 apart down. For example, card 7
			// sits in column 2 and row 1, giving x = 65 + 210 = 275 and y = -70 - 150 = -220.
			gameObject.transform.localPosition = new Vector3((float)(65 + 105 * (childCount % 5)), (float)(-70 - 150 * Mathf.FloorToInt((float)childCount / 5f)), 0f);
			return;
		}
		this.ShowCD = -1;
		// An empty result shows the TipC message in place of cards.
		if (this.GuanYuanOut.Count <= 0)
		{
			base.transform.Find("TipC").gameObject.SetActive(true);
		}
		base.transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[595][Mainload.SetData[4]];
		base.transform.Find("SureBT").GetComponent<Button>().interactable = true;
	}

	/// <summary>
	/// Removes every entry equal to GuanData and rebuilds the cards straight away, with no staged
	/// reveal.
	/// </summary>
	public void ShangBao(string GuanData)
	{
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(80 + 150 * Mathf.CeilToInt((float)this.GuanYuanOut.Count / 5f)));
		for (int j = 0; j < this.GuanYuanOut.Count; j++)
		{
			if (this.GuanYuanOut[j] == GuanData)
			{
				this.GuanYuanOut.RemoveAt(j);
				// Stepping back after RemoveAt keeps the loop on the entry that moved into slot j.
				// Each kept card's grid position therefore follows its new index.
				j--;
			}
			else
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
				gameObject.transform.GetComponent<PerGuanShenCha>().ShijiaIndex = int.Parse(this.GuanYuanOut[j].Split(new char[]{'|'})[0]);
				gameObject.transform.GetComponent<PerGuanShenCha>().MemeberID = this.GuanYuanOut[j].Split(new char[]{'|'})[1];
				gameObject.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
				gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
				gameObject.transform.localPosition = new Vector3((float)(65 + 105 * (j % 5)), (float)(-70 - 150 * Mathf.FloorToInt((float)j / 5f)), 0f);
			}
		}
	}

	private void SureBT()
	{
		// The sibling PanelA is refreshed before this panel hides itself.
		base.transform.parent.Find("PanelA").GetComponent<CityDataPanelA>().NewShow();
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Frame counter for the staged reveal: 0 to 20 while counting, -1 once finished.
	/// </summary>
	private int ShowCD;

	private GameObject PerMemberA;

	/// <summary>
	/// Query results as "index|ID" strings. Cards are made from it in order, and ShangBao shrinks
	/// it.
	/// </summary>
	private List<string> GuanYuanOut;
}
