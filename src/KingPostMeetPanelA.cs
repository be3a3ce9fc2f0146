/*
 * Popup that scales in whenever it is enabled, shows text from AllText, and hides itself when its
 * button is clicked.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class KingPostMeetPanelA : MonoBehaviour
{
	private void Start()
	{
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
		this.initShow();
	}

	private void OnEnable()
	{
		// Starts from zero scale so every re-enable replays the pop-in tween.
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	private void initShow()
	{
		// Mainload.SetData[4] picks the column within each text row.
		base.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1184][Mainload.SetData[4]];
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
	}

	private void SureBT()
	{
		base.gameObject.SetActive(false);
	}
}
