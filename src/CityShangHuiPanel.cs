/*
 * Drives four info panels from global hover state in Mainload. A shijia member string, now-member
 * and qu-member indices, and a menke index each mean "nothing" when they hold "null" or -1. Each
 * frame, UpdateShow moves each info panel to its matching position in Mainload and shows it while
 * its value is set, and hides it otherwise. When a value or position changes, the panel is
 * switched off and on again, so its own OnEnable runs once more for the new data. Enabling, the
 * fast key, or a flagged click clears all four values and the remembered last values, and shows
 * only PanelA. KeyAct also clears Mainload.isCityShangHuiPanelOpen.
 */
using UnityEngine;

public class CityShangHuiPanel : MonoBehaviour
{
	private void OnEnable()
	{
		this.OnEnableShow();
	}

	private void Update()
	{
		this.KeyAct();
		this.UpdateShow();
	}

	private void OnEnableShow()
	{
		// The four values are cleared before being copied into the _Last fields. That way the
		// first UpdateShow sees no change and keeps every info panel hidden.
		Mainload.MemberShijiaIndex_Enter = "null";
		Mainload.MemberNowIndex_Enter = -1;
		Mainload.MemberQuIndex_Enter = -1;
		Mainload.MenkeIndex_Enter = -1;
		this.MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
		this.MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
		this.MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
		this.MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
		base.transform.Find("PanelA").gameObject.SetActive(true);
		base.transform.Find("PanelB").gameObject.SetActive(false);
		base.transform.Find("PanelC").gameObject.SetActive(false);
		base.transform.Find("PanelD").gameObject.SetActive(false);
		base.transform.Find("PanelE").gameObject.SetActive(false);
		base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
	}

	private void UpdateShow()
	{
		if (Mainload.MemberShijiaIndex_Enter != "null")
		{
			// The panel is refreshed when it is out of place or the value differs from last frame.
			// Turning it off and on makes Unity call OnDisable and OnEnable on it, so it rebuilds
			// for the new member.
			if (base.transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || this.MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
			{
				this.MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
				base.transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
				base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
			}
			// This covers a value that is set while the panel was hidden but unchanged and already
			// in place.
			if (!base.transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
			}
		}
		else if (base.transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
		}
		// The same show, move and refresh logic follows for each of the other three panels, with
		// -1 meaning nothing is set.
		if (Mainload.MemberNowIndex_Enter != -1)
		{
			if (base.transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || this.MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
			{
				this.MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
				base.transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
				base.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
			}
			if (!base.transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
			}
		}
		else if (base.transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
		}
		if (Mainload.MemberQuIndex_Enter != -1)
		{
			if (base.transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || this.MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
			{
				this.MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
				base.transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
				base.transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
			}
			if (!base.transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
			}
		}
		else if (base.transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
		}
		if (Mainload.MenkeIndex_Enter != -1)
		{
			if (base.transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || this.MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
			{
				this.MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
				base.transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
				base.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
			}
			if (!base.transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
				// This return only ends the method early; nothing follows it in either case.
				return;
			}
		}
		else if (base.transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
		}
	}

	private void KeyAct()
	{
		// Reading the fast key comes before UpdateShow in Update, so a reset in this frame is seen
		// by UpdateShow straight away.
		if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
		{
			Mainload.isClick_NullA = false;
			this.OnEnableShow();
			Mainload.isCityShangHuiPanelOpen = false;
		}
	}

	/// <summary>
	/// These hold last frame's values, so a change of member can be spotted even when the panel's
	/// position stays the same.
	/// </summary>
	private string MemberShijiaIndex_Enter_Last;

	private int MemberNowIndex_Enter_Last;

	private int MemberQuIndex_Enter_Last;

	private int MenkeIndex_Enter_Last;
}
