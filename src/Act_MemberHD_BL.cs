/*
 * Sets the title from AllText.AllZhengLing[ID_ZhengLing] and leaves active only the child under
 * AllZhengLing named after that ID. ID_ZhengLing must be set before the object is enabled, since
 * OnEnable reads it; CloseBT returns to PanelK.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Act_MemberHD_BL : MonoBehaviour
{
	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
	}

	private void OnEnable()
	{
		this.OnEnableShow();
	}

	private void OnEnableShow()
	{
		base.transform.Find("Title").GetComponent<Text>().text = AllText.AllZhengLing[this.ID_ZhengLing][Mainload.SetData[4]];
		for (int i = 0; i < base.transform.Find("AllZhengLing").childCount; i++)
		{
			base.transform.Find("AllZhengLing").GetChild(i).gameObject.SetActive(false);
		}
		base.transform.Find("AllZhengLing").Find(this.ID_ZhengLing.ToString()).gameObject.SetActive(true);
	}

	private void CloseBT()
	{
		base.transform.parent.Find("PanelK").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	public int ID_ZhengLing;
}
