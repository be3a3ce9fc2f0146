/*
 * Manages a container of member panels. On enable it shows the base panels, hides every side panel
 * and resets the hover indices it shares with other code through Mainload. Each frame, KeyAct
 * first checks for the first key in Mainload.FastKey or the isClick_NullA flag and resets the
 * view. UpdateShow then opens, moves or hides seven info panels, each following one Mainload
 * index. An index at its sentinel (-1, or the text "null" for the two Shijia indices) hides its
 * panel; any other value shows the panel at the matching Mainload position.
 */
using UnityEngine;

public class KingMemberPanel : MonoBehaviour
{
	private void OnEnable()
	{
		this.OnEnableShow();
	}

	/// <summary>
	/// KeyAct runs before UpdateShow, so any reset made this frame is immediately re-evaluated
	/// against the current Mainload indices.
	/// </summary>
	private void Update()
	{
		this.KeyAct();
		this.UpdateShow();
	}

	private void OnEnableShow()
	{
		base.transform.Find("PanelH").gameObject.SetActive(true);
		base.transform.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = true;
		base.transform.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = true;
		base.transform.Find("PerMemberKingPanel").gameObject.SetActive(false);
		base.transform.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
		base.transform.Find("PanelB").gameObject.SetActive(false);
		base.transform.Find("PanelC").gameObject.SetActive(false);
		base.transform.Find("PanelD").gameObject.SetActive(false);
		base.transform.Find("PanelG").gameObject.SetActive(false);
		base.transform.Find("PanelJ").gameObject.SetActive(false);
		base.transform.Find("PanelK").gameObject.SetActive(false);
		base.transform.Find("PanelL").gameObject.SetActive(false);
		base.transform.Find("PanelM").gameObject.SetActive(false);
		base.transform.Find("PanelN").gameObject.SetActive(false);
		base.transform.Find("PanelO").gameObject.SetActive(false);
		base.transform.Find("PanelP").gameObject.SetActive(false);
		base.transform.Find("PanelZB").gameObject.SetActive(false);
		base.transform.Find("PanelQ").gameObject.SetActive(false);
		base.transform.Find("PropInfoPanel").gameObject.SetActive(true);
		base.transform.Find("MemberEventPanel").gameObject.SetActive(false);
		base.transform.Find("Act_MemberHZ").gameObject.SetActive(false);
		base.transform.Find("Act_MemberHZ_B").gameObject.SetActive(false);
		base.transform.Find("Act_MemberHD").gameObject.SetActive(false);
		base.transform.Find("Act_MemberHD_B").gameObject.SetActive(false);
		base.transform.Find("ActShowPanelA").gameObject.SetActive(false);
		base.transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
		// The Mainload indices are cleared before being copied into the _Last fields, so the first
		// UpdateShow finds no change and keeps every info panel hidden.
		Mainload.MemberKingIndex_Enter = -1;
		Mainload.MemberKingQuIndex_Enter = -1;
		Mainload.MemberNowIndex_Enter = -1;
		Mainload.MemberQuIndex_Enter = -1;
		// The Shijia indices are strings, and their empty state is the literal text "null", not a
		// null reference.
		Mainload.MemberShijiaIndex_Enter = "null";
		Mainload.MemberShijiaQuIndex_Enter = "null";
		Mainload.MemberHanMenIndex_Enter = -1;
		this.MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
		this.MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
		this.MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
		this.MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
		this.MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
		this.MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
		this.MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
	}

	/// <summary>
	/// Every block follows one pattern. If the panel's index is set and either the panel has left
	/// its Mainload position or the index differs from the last one built, the panel is moved and
	/// toggled so it rebuilds. If the index is set with no change, the block only makes sure the
	/// panel is visible. A cleared index hides the panel.
	/// </summary>
	private void UpdateShow()
	{
		if (Mainload.MemberKingIndex_Enter != -1)
		{
			// Unity's Vector3 inequality ignores tiny float differences, so the rebuild triggers
			// only when the target position really moves or the hovered member changes, for
			// example from index 2 to index 5.
			if (base.transform.Find("MemberKingInfoPanel").position != Mainload.MemberKingInfoPanelPosi || this.MemberKingIndex_Enter_Last != Mainload.MemberKingIndex_Enter)
			{
				this.MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
				base.transform.Find("MemberKingInfoPanel").position = Mainload.MemberKingInfoPanelPosi;
				// Toggling off and then on is what reruns the panel's OnEnable; SetActive(true)
				// alone does nothing on a panel that is already active.
				base.transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
			}
			// Reopens, without a rebuild, a panel that was hidden elsewhere (for example by
			// HuanYuan) while its index was still set.
			if (!base.transform.Find("MemberKingInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
			}
		}
		else if (base.transform.Find("MemberKingInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
		}
		// The same pattern, driven by MemberKingQuIndex_Enter and placed at
		// MemberKingQuInfoPanelPosi.
		if (Mainload.MemberKingQuIndex_Enter != -1)
		{
			if (base.transform.Find("MemberKingQuInfoPanel").position != Mainload.MemberKingQuInfoPanelPosi || this.MemberKingQuIndex_Enter_Last != Mainload.MemberKingQuIndex_Enter)
			{
				this.MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
				base.transform.Find("MemberKingQuInfoPanel").position = Mainload.MemberKingQuInfoPanelPosi;
				base.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(true);
			}
			if (!base.transform.Find("MemberKingQuInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(true);
			}
		}
		else if (base.transform.Find("MemberKingQuInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
		}
		// The same pattern, driven by MemberNowIndex_Enter and its own position.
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
		// The same pattern, driven by MemberQuIndex_Enter.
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
		// Compared as strings: any value other than the text "null" shows the Shijia panel.
		if (Mainload.MemberShijiaIndex_Enter != "null")
		{
			if (base.transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || this.MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
			{
				this.MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
				base.transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
				base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
			}
			if (!base.transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
			}
		}
		else if (base.transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
		}
		// The same pattern, driven by MemberHanMenIndex_Enter.
		if (Mainload.MemberHanMenIndex_Enter != -1)
		{
			if (base.transform.Find("MemberHanMenInfoPanel").position != Mainload.MemberHanMenInfoPanelPosi || this.MemberHanMenIndex_Enter_Last != Mainload.MemberHanMenIndex_Enter)
			{
				this.MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
				base.transform.Find("MemberHanMenInfoPanel").position = Mainload.MemberHanMenInfoPanelPosi;
				base.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
			}
			if (!base.transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
			}
		}
		else if (base.transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
		}
		// The Shijia Qu panel is hidden by OnEnableShow but is left untouched by HuanYuan.
		if (Mainload.MemberShijiaQuIndex_Enter != "null")
		{
			if (base.transform.Find("MemberShijiaQuInfoPanel").position != Mainload.MemberShijiaQuInfoPanelPosi || this.MemberShijiaQuIndex_Enter_Last != Mainload.MemberShijiaQuIndex_Enter)
			{
				this.MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
				base.transform.Find("MemberShijiaQuInfoPanel").position = Mainload.MemberShijiaQuInfoPanelPosi;
				base.transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
				base.transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
			}
			if (!base.transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
			{
				base.transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
				return;
			}
		}
		else if (base.transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
		{
			base.transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
		}
	}

	private void CloseMemberPanel()
	{
		base.transform.Find("PanelH").gameObject.gameObject.SetActive(false);
		base.transform.Find("PerMemberKingPanel").gameObject.gameObject.SetActive(false);
		base.transform.Find("PerMemberKingQuPanel").gameObject.gameObject.SetActive(false);
	}

	private void KeyAct()
	{
		// isClick_NullA is a one-shot flag. It is cleared here so the reset runs once each time
		// the flag is raised.
		if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
		{
			Mainload.isClick_NullA = false;
			this.HuanYuan();
			// Only the shared flag is cleared here; this component does not deactivate its own
			// GameObject.
			Mainload.isKingMemberPanelOpen = false;
		}
	}

	/// <summary>
	/// Resets to the base view like OnEnableShow, but over fewer panels. PanelJ to PanelQ, PanelZB,
	/// the two _B action panels and MemberShijiaQuInfoPanel keep their state, and the Mainload
	/// indices are not cleared. Because UpdateShow runs right after this in the same frame, an info
	/// panel hidden here comes back at once if its index is still set.
	/// </summary>
	private void HuanYuan()
	{
		base.transform.Find("PanelH").gameObject.SetActive(true);
		base.transform.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = true;
		base.transform.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = true;
		base.transform.Find("PerMemberKingPanel").gameObject.SetActive(false);
		base.transform.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
		base.transform.Find("PanelB").gameObject.SetActive(false);
		base.transform.Find("PanelC").gameObject.SetActive(false);
		base.transform.Find("PanelD").gameObject.SetActive(false);
		base.transform.Find("PanelG").gameObject.SetActive(false);
		base.transform.Find("PropInfoPanel").gameObject.SetActive(true);
		base.transform.Find("MemberEventPanel").gameObject.SetActive(false);
		base.transform.Find("Act_MemberHZ").gameObject.SetActive(false);
		base.transform.Find("Act_MemberHD").gameObject.SetActive(false);
		base.transform.Find("ActShowPanelA").gameObject.SetActive(false);
		base.transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
		base.transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
	}

	/// <summary>
	/// The King index that MemberKingInfoPanel was last built for. UpdateShow compares it with
	/// Mainload each frame to detect a newly hovered member.
	/// </summary>
	private int MemberKingIndex_Enter_Last;

	private int MemberKingQuIndex_Enter_Last;

	private int MemberNowIndex_Enter_Last;

	private int MemberQuIndex_Enter_Last;

	/// <summary>
	/// Held as a string to match its Mainload counterpart, so "null" here means nothing has been
	/// built yet.
	/// </summary>
	private string MemberShijiaIndex_Enter_Last;

	private int MemberHanMenIndex_Enter_Last;

	/// <summary>
	/// Tracks MemberShijiaQuIndex_Enter for the Shijia Qu panel in the same way as the other _Last
	/// fields.
	/// </summary>
	private string MemberShijiaQuIndex_Enter_Last;
}
