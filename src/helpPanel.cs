/*
 * Shows a help panel that slides in from above each time it is enabled. It sets the title and
 * shows one of two tip blocks, chosen by Mainload.SetData[4], then resizes the scroll content to
 * fit that block. The two buttons and the first key in Mainload.FastKey all close it and bring
 * back the sibling StartGameUI.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HelpPanel : MonoBehaviour
{
	private void Start()
	{
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		transform.Find("Back").GetComponent<Button>().onClick.AddListener(CloseBT);
	}

	private void OnEnable()
	{
		// Start 500 units above the resting spot, so the tween below drops the panel to y 0 over
		// 0.3 seconds with a slight overshoot.
		base.transform.localPosition = new Vector3(0f, 500f, 0f);
		OnEnableShow();
		transform.DOLocalMoveY(0f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	private void Update()
	{
		if (Input.GetKeyDown(Mainload.FastKey[0]))
		{
			CloseBT();
		}
	}

	private void OnEnableShow()
	{
		transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[2][Mainload.SetData[4]];
		// A value of 0 shows TipA; any other value shows TipB.
		if (Mainload.SetData[4] == 0)
		{
			transform.Find("AllText").Find("Viewport").Find("Content")
				.Find("TipA")
				.gameObject.SetActive(true);
			transform.Find("AllText").Find("Viewport").Find("Content")
				.Find("TipB")
				.gameObject.SetActive(false);
			// Rebuild first so the tip's sizeDelta is current before it is read. Content then
			// becomes the tip's height plus 40, so a 600-tall tip gives 640.
			LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("AllText").Find("Viewport").Find("Content")
				.Find("TipA")
				.GetComponent<RectTransform>());
			transform.Find("AllText").Find("Viewport").Find("Content")
				.GetComponent<RectTransform>()
				.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, transform.Find("AllText").Find("Viewport").Find("Content")
					.Find("TipA")
					.GetComponent<RectTransform>()
					.sizeDelta.y + 40f);
		}
		else
		{
			transform.Find("AllText").Find("Viewport").Find("Content")
				.Find("TipA")
				.gameObject.SetActive(false);
			transform.Find("AllText").Find("Viewport").Find("Content")
				.Find("TipB")
				.gameObject.SetActive(true);
			LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("AllText").Find("Viewport").Find("Content")
				.Find("TipB")
				.GetComponent<RectTransform>());
			transform.Find("AllText").Find("Viewport").Find("Content")
				.GetComponent<RectTransform>()
				.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, transform.Find("AllText").Find("Viewport").Find("Content")
					.Find("TipB")
					.GetComponent<RectTransform>()
					.sizeDelta.y + 40f);
		}
	}

	private void CloseBT()
	{
		// Hiding this object lets the next OnEnable replay the slide-in.
		transform.parent.Find("StartGameUI").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}
}
