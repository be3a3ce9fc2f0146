/*
 * Opens a confirmation popup whose starting amount is one hundredth of Num_YuanZhu, rounded up and
 * capped at 5000. It lists one PerSiBingLiuMin row for each entry in each Mainload.JunYing_now
 * list. ChangeNum lets outside code adjust the amount and refresh its text. Confirming calls
 * AddNum on every row, while both confirming and cancelling remove the head of Mainload.Event_now
 * and hide the popup.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Event_20_PanelUV : MonoBehaviour
{
	private void Awake()
	{
		this.PerSiBingLiuMinA = (Resources.Load("PerSiBingLiuMin") as GameObject);
	}

	private void Start()
	{
		base.transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CancelBT));
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SureBT));
		this.InitShow();
	}

	private void OnEnable()
	{
		// Scale is zeroed first so every opening animates from nothing to full size over 0.3
		// seconds, with a slight overshoot from OutBack.
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		this.OnEnableData();
		this.OnEnableShow();
		base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	private void InitShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1587][Mainload.SetData[4]];
		base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1588][Mainload.SetData[4]];
		base.transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		// Num_YuanZhu must be set before enabling. For example, 12345 gives ceil(123.45) = 124,
		// and only values above 500000 reach the cap.
		this.Num_LiuMin = Mathf.CeilToInt((float)this.Num_YuanZhu / 100f);
		if (this.Num_LiuMin > 5000)
		{
			this.Num_LiuMin = 5000;
		}
	}

	private void OnEnableShow()
	{
		this.LiuMinShow();
		// Destroy is deferred, so the loop sees a fixed childCount and removes every old row.
		for (int i = 0; i < base.transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int num = 0;
		for (int j = 0; j < Mainload.JunYing_now.Count; j++)
		{
			for (int k = 0; k < Mainload.JunYing_now[j].Count; k++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PerSiBingLiuMinA);
				// Each row holds its outer index j and inner index k into JunYing_now.
				gameObject.transform.GetComponent<PerSiBingLiuMin>().FengDiIndex = j;
				gameObject.transform.GetComponent<PerSiBingLiuMin>().DiXingIndex = k;
				gameObject.transform.SetParent(base.transform.Find("AllSiBing").Find("Viewport").Find("Content"));
				gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
				// Rows stack 90 apart, so three rows sit at -50, -140 and -230, and the Content
				// height becomes 50 + 270 = 320.
				gameObject.transform.localPosition = new Vector3(0f, (float)(-50 - 90 * num), 0f);
				num++;
			}
		}
		base.transform.Find("AllSiBing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 90 * num));
	}

	private void LiuMinShow()
	{
		base.transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[1589][Mainload.SetData[4]].Replace("@", this.Num_LiuMin.ToString());
	}

	/// <summary>
	/// Num may be negative; this method applies no lower or upper bound, including the 5000 cap.
	/// </summary>
	public void ChangeNum(int Num)
	{
		this.Num_LiuMin += Num;
		this.LiuMinShow();
	}

	private void SureBT()
	{
		// Every row applies its own amount before the event is removed.
		for (int i = 0; i < base.transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
		{
			base.transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerSiBingLiuMin>().AddNum();
		}
		Mainload.isShowPanel = false;
		base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		base.transform.parent.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	private void CancelBT()
	{
		Mainload.isShowPanel = false;
		base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		base.transform.parent.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	public int Num_YuanZhu;

	public int Num_LiuMin;

	private int Num_SiBing;

	private GameObject PerSiBingLiuMinA;
}
