/*
 * Each time it is enabled, it shows only PanelA among its child panels. On the first fast key or a
 * click flagged in Mainload.isClick_NullA, it resets the children again and clears
 * Mainload.isCityManagePanelOpen.
 */
using UnityEngine;

public class CityManagePanel : MonoBehaviour
{
	private void OnEnable()
	{
		this.OnEnableShow();
	}

	private void Update()
	{
		this.KeyAct();
	}

	private void OnEnableShow()
	{
		base.transform.Find("PanelA").gameObject.SetActive(true);
		base.transform.Find("PanelB").gameObject.SetActive(false);
		base.transform.Find("UpShopPanel").gameObject.SetActive(false);
		base.transform.Find("FastZhaoRenPanel").gameObject.SetActive(false);
		base.transform.Find("FixBuildPanel").gameObject.SetActive(false);
	}

	private void KeyAct()
	{
		if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
		{
			// The flag is cleared straight away so that a single click closes the panel only once.
			Mainload.isClick_NullA = false;
			this.OnEnableShow();
			Mainload.isCityManagePanelOpen = false;
		}
	}
}
