/*
 * Resets its child panels each time it is enabled, so the object reopens showing PanelA with the
 * other lettered panels listed below hidden.
 */
using UnityEngine;

public class Act_MemberHD_B : MonoBehaviour
{
	public int ActPosi;

	private void OnEnable()
	{
		OnEnableShow();
	}

	private void OnEnableShow()
	{
		// Transform.Find returns null for a missing child, so each of these fifteen names must
		// exist under this object or the call throws.
		base.transform.Find("PanelA").gameObject.SetActive(value: true);
		base.transform.Find("PanelB").gameObject.SetActive(value: false);
		base.transform.Find("PanelC").gameObject.SetActive(value: false);
		base.transform.Find("PanelD").gameObject.SetActive(value: false);
		base.transform.Find("PanelE").gameObject.SetActive(value: false);
		base.transform.Find("PanelF").gameObject.SetActive(value: false);
		base.transform.Find("PanelG").gameObject.SetActive(value: false);
		base.transform.Find("PanelH").gameObject.SetActive(value: false);
		base.transform.Find("PanelJ").gameObject.SetActive(value: false);
		base.transform.Find("PanelK").gameObject.SetActive(value: false);
		base.transform.Find("PanelL").gameObject.SetActive(value: false);
		base.transform.Find("PanelM").gameObject.SetActive(value: false);
		base.transform.Find("PanelN").gameObject.SetActive(value: false);
		base.transform.Find("PanelO").gameObject.SetActive(value: false);
		base.transform.Find("PanelP").gameObject.SetActive(value: false);
	}
}
