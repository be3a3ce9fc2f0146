/*
 * Hosts the WangG sub-panels and seven floating info panels, one per member group. Other code asks
 * for an info panel by writing an index and a position into Mainload. Each frame, UpdateShow
 * shows, moves or hides the matching panel and uses the *_Last fields to notice a change of
 * member. Enabling the object, pressing Mainload.FastKey[0] or setting the isClick_NullB flag all
 * reset every index to its empty value and return to PanelA alone.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WangGPanel : MonoBehaviour {

	
	//------菜单组件开关
	private int MemberKingIndex_Enter_Last;//储存天子
	private int MemberKingQuIndex_Enter_Last;//储存天子宗室
	/// <summary>
	/// The two Shijia indices are strings and use "null" as their empty value, while the others are
	/// ints and use -1.
	/// </summary>
	private string MemberShijiaIndex_Enter_Last;
	private string MemberShijiaQuIndex_Enter_Last;
	private int MemberNowIndex_Enter_Last;
	private int MemberQuIndex_Enter_Last;
	private int MenkeIndex_Enter_Last;

	/// <summary>
	/// The reset runs on every activation, so the panel always reopens on PanelA with no info panel
	/// shown.
	/// </summary>
	void OnEnable () {
		OnEnableShow ();
    }

	/// <summary>
	/// KeyAct runs first, so a reset in the same frame is seen by UpdateShow, which then hides
	/// every info panel.
	/// </summary>
	void Update(){
		KeyAct();
		UpdateShow();
	}

	private void OnEnableShow(){
		
		// Setting the shared indices here also cancels any info panel that other code had asked
		// for earlier.
		Mainload.MemberKingIndex_Enter = -1;
		Mainload.MemberKingQuIndex_Enter = -1;
		Mainload.MemberShijiaIndex_Enter = "null";
		Mainload.MemberShijiaQuIndex_Enter = "null";
		Mainload.MemberNowIndex_Enter = -1;
		Mainload.MemberQuIndex_Enter = -1;
		Mainload.MenkeIndex_Enter = -1;
		// Copying the reset values means the first non-empty index will differ from its _Last
		// value and force a refresh.
		MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
		MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
		MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
		MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
		MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
		MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
		MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;

		// Only PanelA starts visible. The other sub-panels are opened later by the panels
		// themselves, for example PanelG opening PanelH.
		transform.Find ("PanelA").gameObject.SetActive (true);
		transform.Find ("PanelB").gameObject.SetActive (false);
		transform.Find ("PanelC").gameObject.SetActive (false);
		transform.Find ("PanelD").gameObject.SetActive (false);
		transform.Find ("PanelE").gameObject.SetActive (false);
		transform.Find ("PanelF").gameObject.SetActive (false);
		transform.Find ("PanelG").gameObject.SetActive (false);
		transform.Find ("PanelH").gameObject.SetActive (false);
		transform.Find ("PanelJ").gameObject.SetActive (false);
		transform.Find ("PanelK").gameObject.SetActive (false);
		transform.Find ("PanelL").gameObject.SetActive (false);

		//----主角家庭信息tip关闭
		transform.Find ("MemberKingInfoPanel").gameObject.SetActive (false);
		transform.Find ("MemberKingQuInfoPanel").gameObject.SetActive (false);
		transform.Find ("MemberShijiaInfoPanel").gameObject.SetActive (false);
		transform.Find ("MemberShijiaQuInfoPanel").gameObject.SetActive (false);
		transform.Find ("MemberNowInfoPanel").gameObject.SetActive (false);
		transform.Find ("MemberQuInfoPanel").gameObject.SetActive (false);
		transform.Find ("MenKeNowInfoPanel").gameObject.SetActive (false);

		transform.Find ("ShowTip").gameObject.SetActive (false);

	}

	//----一直更新的菜单和组件
	private void UpdateShow(){

		//----天子菜单
		if(Mainload.MemberKingIndex_Enter != -1){
			// A refresh happens when the requested position or member differs. Unity's Vector3 !=
			// uses approximate equality, so tiny float differences do not trigger it.
			if(transform.Find ("MemberKingInfoPanel").position != Mainload.MemberKingInfoPanelPosi
				|| MemberKingIndex_Enter_Last != Mainload.MemberKingIndex_Enter){
				MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
				
				transform.Find ("MemberKingInfoPanel").position = Mainload.MemberKingInfoPanelPosi;
				// Turning the panel off and on again runs its components' OnDisable and OnEnable,
				// so a panel that is already visible reloads for the new member.
				transform.Find ("MemberKingInfoPanel").gameObject.SetActive (false);
				transform.Find ("MemberKingInfoPanel").gameObject.SetActive (true);
			}
			// This covers the case where position and index are unchanged but the panel was
			// hidden.
			if(!transform.Find ("MemberKingInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberKingInfoPanel").gameObject.SetActive (true);
			}
		}else{
			// An empty index hides the panel; the activeSelf check avoids calling SetActive every
			// frame.
			if(transform.Find ("MemberKingInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberKingInfoPanel").gameObject.SetActive (false);
			}
		}

		//----天子宗室菜单
		if(Mainload.MemberKingQuIndex_Enter != -1){
			if(transform.Find ("MemberKingQuInfoPanel").position != Mainload.MemberKingQuInfoPanelPosi
				|| MemberKingQuIndex_Enter_Last != Mainload.MemberKingQuIndex_Enter){
				MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;

				transform.Find ("MemberKingQuInfoPanel").position = Mainload.MemberKingQuInfoPanelPosi;
				transform.Find ("MemberKingQuInfoPanel").gameObject.SetActive (false);
				transform.Find ("MemberKingQuInfoPanel").gameObject.SetActive (true);
			}
			if(!transform.Find ("MemberKingQuInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberKingQuInfoPanel").gameObject.SetActive (true);
			}
		}else{
			if(transform.Find ("MemberKingQuInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberKingQuInfoPanel").gameObject.SetActive (false);
			}
		}

		//----世家菜单
		if(Mainload.MemberShijiaIndex_Enter != "null"){
			if(transform.Find ("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi
				|| MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter){
				MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;

				transform.Find ("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
				transform.Find ("MemberShijiaInfoPanel").gameObject.SetActive (false);
				transform.Find ("MemberShijiaInfoPanel").gameObject.SetActive (true);
			}
			if(!transform.Find ("MemberShijiaInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberShijiaInfoPanel").gameObject.SetActive (true);
			}
		}else{
			if(transform.Find ("MemberShijiaInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberShijiaInfoPanel").gameObject.SetActive (false);
			}
		}

		//----世家宗室菜单
		if(Mainload.MemberShijiaQuIndex_Enter != "null"){
			if(transform.Find ("MemberShijiaQuInfoPanel").position != Mainload.MemberShijiaQuInfoPanelPosi
				|| MemberShijiaQuIndex_Enter_Last != Mainload.MemberShijiaQuIndex_Enter){
				MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;

				transform.Find ("MemberShijiaQuInfoPanel").position = Mainload.MemberShijiaQuInfoPanelPosi;
				transform.Find ("MemberShijiaQuInfoPanel").gameObject.SetActive (false);
				transform.Find ("MemberShijiaQuInfoPanel").gameObject.SetActive (true);
			}
			if(!transform.Find ("MemberShijiaQuInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberShijiaQuInfoPanel").gameObject.SetActive (true);
			}
		}else{
			if(transform.Find ("MemberShijiaQuInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberShijiaQuInfoPanel").gameObject.SetActive (false);
			}
		}

		//----当代家庭成员菜单
		if(Mainload.MemberNowIndex_Enter != -1){
			if(transform.Find ("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi
				|| MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter){
				MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;

				transform.Find ("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
				transform.Find ("MemberNowInfoPanel").gameObject.SetActive (false);
				transform.Find ("MemberNowInfoPanel").gameObject.SetActive (true);
			}
			if(!transform.Find ("MemberNowInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberNowInfoPanel").gameObject.SetActive (true);
			}
		}else{
			if(transform.Find ("MemberNowInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberNowInfoPanel").gameObject.SetActive (false);
			}
		}

		//----当代宗族菜单
		if(Mainload.MemberQuIndex_Enter != -1){
			if(transform.Find ("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi
				|| MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter){
				MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;

				transform.Find ("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
				transform.Find ("MemberQuInfoPanel").gameObject.SetActive (false);
				transform.Find ("MemberQuInfoPanel").gameObject.SetActive (true);
			}
			if(!transform.Find ("MemberQuInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberQuInfoPanel").gameObject.SetActive (true);
			}
		}else{
			if(transform.Find ("MemberQuInfoPanel").gameObject.activeSelf){
				transform.Find ("MemberQuInfoPanel").gameObject.SetActive (false);
			}
		}


		//----帝国门客菜单
		if(Mainload.MenkeIndex_Enter != -1){
			if(transform.Find ("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi
				|| MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter){
				MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;

				transform.Find ("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
				transform.Find ("MenKeNowInfoPanel").gameObject.SetActive (false);
				transform.Find ("MenKeNowInfoPanel").gameObject.SetActive (true);
			}
			if(!transform.Find ("MenKeNowInfoPanel").gameObject.activeSelf){
				transform.Find ("MenKeNowInfoPanel").gameObject.SetActive (true);
			}
		}else{
			if(transform.Find ("MenKeNowInfoPanel").gameObject.activeSelf){
				transform.Find ("MenKeNowInfoPanel").gameObject.SetActive (false);
			}
		}
	}

	private void KeyAct(){
		// The key and the isClick_NullB flag act alike. The flag is cleared first so each time it
		// is set it triggers only one reset.
		if (Input.GetKeyDown (Mainload.FastKey [0]) || Mainload.isClick_NullB) {
			Mainload.isClick_NullB = false;

			OnEnableShow ();
			// Clears the shared open flag after resetting; this method does not deactivate its own
			// GameObject.
			Mainload.isWangGPanelOpen = false;
		}
	}
}
