/*
 * Each enable pops the tip image in from zero scale, drifts it up, fades it after one second and
 * hides it at 1.5 seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AutoWorkGetCoinsTip : MonoBehaviour
{
	private float startAlpha = -1f;

	private void OnEnable()
	{
		Image image = base.transform.GetComponent<Image>();
		Color color = image.color;
		// The first enable records the original alpha, and later enables restore it after the
		// previous fade left it at zero.
		if (startAlpha < 0f)
		{
			startAlpha = color.a;
		}
		color.a = startAlpha;
		image.color = color;
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		base.transform.localPosition = new Vector3(0f, 0f, 0f);
		base.transform.DOScale(new Vector3(0.015f, 0.015f, 1f), 0.3f).SetEase(Ease.OutBack, 1f);
		base.transform.DOLocalMoveY(1.5f, 1.5f, false);
		Invoke("StartFade", 1f);
		Invoke("TipEndShow", 1.5f);
	}

	private void StartFade()
	{
		base.transform.GetComponent<Image>().DOFade(0f, 0.5f);
	}

	private void TipEndShow()
	{
		base.gameObject.SetActive(false);
	}
}
