/*
 * Act_MemberHD is the parent of a group of sibling panels. Each time it is enabled it shows PanelA
 * and hides the other listed panels. Its public fields carry indices and the clicked action ID
 * between those panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHD : MonoBehaviour
{
	public int ActPosi;

	public int ShijiaIndexA;

	public int MemberIndexA;

	public int MemberIndex_B;

	public int MemberB_ClassID;

	/// <summary>
	/// PanelA writes this before it opens PanelB or PanelC.
	/// </summary>
	public string ActID_Click;

	public List<List<string>> PropSelect;

	private void OnEnable()
	{
		OnEnableShow();
	}

	public void OnEnableShow()
	{
		transform.Find("PanelA").gameObject.SetActive(value: true);
		transform.Find("PanelB").gameObject.SetActive(value: false);
		transform.Find("PanelC").gameObject.SetActive(value: false);
		transform.Find("PanelD").gameObject.SetActive(value: false);
		transform.Find("PanelF").gameObject.SetActive(value: false);
		transform.Find("PanelG").gameObject.SetActive(value: false);
		transform.Find("PanelH").gameObject.SetActive(value: false);
		transform.Find("PanelI").gameObject.SetActive(value: false);
		transform.Find("PanelJ").gameObject.SetActive(value: false);
	}
}
