/*
 * Shows a timed tip. Each enable snaps the panel to x -960 and slides Y to -540 over 0.3 seconds.
 * After 2 seconds EndShow activates sibling PanelB and hides this panel.
 */
using DG.Tweening;
using UnityEngine;

public class ShopPanelD : MonoBehaviour
{
	private void Start()
	{
		this.InitShow();
	}

	private void OnEnable()
	{
		base.transform.localPosition = new Vector3(-960f, 0f, 0f);
		this.OnEnableShow();
		base.transform.DOLocalMoveY(-540f, 0.3f, false).SetEase(Ease.OutBack, 1f);
	}

	private void InitShow()
	{
		base.transform.Find("TipA").Find("Text").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_JiaoHuJinDu[132][Mainload.SetData[4]];
	}

	private void OnEnableShow()
	{
		base.Invoke("EndShow", 2f);
	}

	private void EndShow()
	{
		base.transform.parent.Find("PanelB").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}
}
