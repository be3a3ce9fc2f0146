/*
 * Plays a short timed sequence for the member chosen in PanelG. It shows a pair of portraits,
 * reveals three tip lines half a second apart, then asks FormuAct.JiuRen_FanWang for a result and
 * shows the buttons that result allows. MemberData_Jiu, MemberClass_Act and MemberIndex_Act must
 * be set before the object is activated, since OnEnable reads them at once. A result flag of "1"
 * offers only a way back to PanelA. Any other flag offers QiangBT, which forwards MemberData_Jiu
 * to PanelK, or CancelBT, which returns to PanelA.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WangGPaneH : MonoBehaviour {

	public string MemberData_Jiu;//储存宗主家庭成员的参数
	public int MemberClass_Act;//储存选择的家庭成员的class
	public int MemberIndex_Act;//储存选择的家庭成员的index

	//--------家庭数据
	private string MemberName_Act;//选择的家庭成员的名字
	//------展示参数
	private List<string> ShowTip;
	/// <summary>
	/// Reset to 0 on each enable so the three scheduled TipShow calls fill TipA, TipB and TipC in
	/// that order.
	/// </summary>
	private int TipShowIndex;//按顺序展示tip的计数器
	//------切换头像参数
	private string SexA;
	private string SexB;

	//--------结果数据参数
	private string[] ResultData;

	void Start () {
		transform.Find ("SureBT").GetComponent<Button> ().onClick.AddListener(SureBT);
		transform.Find ("QiangBT").GetComponent<Button> ().onClick.AddListener(QiangBT);
		transform.Find ("CancelBT").GetComponent<Button> ().onClick.AddListener(CancelBT);
		initSize();
		initData();
		initShow();
    }
	
	void OnEnable(){
		// Starting at zero scale lets the DOTween call below grow the panel to full size over 0.3
		// seconds with an OutBack overshoot.
		transform.localScale = new Vector3 (0, 0, 0);
		OnEnableData();
		OnEnableShow();
		transform.DOScale (1, 0.3f).SetEase(Ease.OutBack,1);
	}

	private void initSize(){
		if(Mainload.SetData[4] == 0){
			transform.Find ("TipA").GetComponent<Text> ().fontSize = 18;
			transform.Find ("TipB").GetComponent<Text> ().fontSize = 18;
			transform.Find ("TipC").GetComponent<Text> ().fontSize = 18;
			transform.Find ("TipD").GetComponent<Text> ().fontSize = 18;
		}else{
			transform.Find ("TipA").GetComponent<Text> ().fontSize = 16;
			transform.Find ("TipB").GetComponent<Text> ().fontSize = 16;
			transform.Find ("TipC").GetComponent<Text> ().fontSize = 16;
			transform.Find ("TipD").GetComponent<Text> ().fontSize = 16;
		}
	}

	//给组件赋文字
	private void initData(){
		// Built in Start, which runs after the first OnEnable. The tips that read this list are
		// invoked at least 0.5 seconds later, so by then it is filled.
		ShowTip = new List<string> ();
		ShowTip.Add (AllText.Text_JiaoHuJinDu [566][Mainload.SetData [4]]);
		ShowTip.Add (AllText.Text_JiaoHuJinDu [567][Mainload.SetData [4]]);
		ShowTip.Add (AllText.Text_JiaoHuJinDu [568][Mainload.SetData [4]]);
	}

	private void initShow(){

		transform.Find ("SureBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA[34][Mainload.SetData[4]];//确定
		transform.Find ("QiangBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA[1782][Mainload.SetData[4]];//强求
		transform.Find ("CancelBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA[297][Mainload.SetData[4]];//取消
	}

	private void OnEnableData(){
		TipShowIndex = 0;
		// Class 0 reads field 4 of Member_now and class 1 reads field 2 of Member_qu. In both, the
		// first '|' part is the name and the fifth is the sex code. Any other class value keeps
		// the previous name and sex.
		if (MemberClass_Act == 0) {
			MemberName_Act = Mainload.Member_now[MemberIndex_Act][4].Split('|')[0];
			SexA = Mainload.Member_now [MemberIndex_Act] [4].Split('|') [4];
		}else if(MemberClass_Act == 1){
			MemberName_Act = Mainload.Member_qu[MemberIndex_Act][2].Split('|')[0];
			SexA = Mainload.Member_qu [MemberIndex_Act] [2].Split('|') [4];
		}
		// FormulaData.Get_Memberindex turns the clicked entry's first field into a Member_King
		// row, whose sex code forms the second half of the portrait name.
		int WangIndex = FormulaData.Get_Memberindex (-2, 0, Mainload.WangGData_now [Mainload.WangGIndex_click] [0]);
		SexB = Mainload.Member_King [WangIndex] [2].Split('|') [4];
	}

	private void OnEnableShow(){

		for (int i = 0; i < transform.Find ("IconShow").childCount; i++) {
			transform.Find ("IconShow").GetChild (i).gameObject.SetActive (false);
		}
		// The portrait child must be named "<SexA>_<SexB>"; if it is not, Find returns null and
		// the call throws.
		transform.Find ("IconShow").Find (SexA + "_" + SexB).gameObject.SetActive (true);

		transform.Find ("TipA").gameObject.SetActive (false);
		transform.Find ("TipB").gameObject.SetActive (false);
		transform.Find ("TipC").gameObject.SetActive (false);
		transform.Find ("TipD").gameObject.SetActive (false);
		transform.Find ("SureBT").gameObject.SetActive (false);
		transform.Find ("QiangBT").gameObject.SetActive (false);
		transform.Find ("CancelBT").gameObject.SetActive (false);

		// The delays set the reveal order. ResultShow runs before ShowBT because ShowBT reads the
		// ResultData that ResultShow fills.
		Invoke ("TipShow", 0.5f);
		Invoke ("TipShow", 1f);
		Invoke ("TipShow", 1.5f);
		Invoke ("ResultShow", 2f);
		Invoke ("ShowBT", 2.5f);
	}

	//按顺序将tip展示出来
	private void TipShow(){
		if (TipShowIndex == 0) {
			transform.Find ("TipA").gameObject.SetActive (true);
			// The '@' placeholder in the first two tips is replaced by the member's name; the
			// third tip is shown unchanged.
			transform.Find ("TipA").GetComponent<Text> ().text = ShowTip [TipShowIndex].Replace ("@", MemberName_Act);
		}else if (TipShowIndex == 1) {
			transform.Find ("TipB").gameObject.SetActive (true);
			transform.Find ("TipB").GetComponent<Text> ().text = ShowTip [TipShowIndex].Replace ("@", MemberName_Act);
		}else if (TipShowIndex == 2) {
			transform.Find ("TipC").gameObject.SetActive (true);
			transform.Find ("TipC").GetComponent<Text> ().text = ShowTip [TipShowIndex];
		}

		TipShowIndex++;
	}

	//展示结果
	private void ResultShow(){
		transform.Find ("TipD").gameObject.SetActive (true);
		// The result string is '|'-separated: part 0 is the flag tested in ShowBT and part 1 is
		// the text shown here.
		ResultData = FormuAct.JiuRen_FanWang (MemberData_Jiu, MemberClass_Act, MemberIndex_Act, Mainload.WangGIndex_click).Split('|');
		transform.Find ("TipD").GetComponent<Text> ().text = ResultData [1];//展示文字
	}

	//展示按钮
	private void ShowBT(){
		if (ResultData [0] == "1") {
			transform.Find ("SureBT").gameObject.SetActive (true);
		} else {
			transform.Find ("QiangBT").gameObject.SetActive (true);
			transform.Find ("CancelBT").gameObject.SetActive (true);
		}
	}

	private void QiangBT(){
		
		// The data is passed on before PanelK is activated, in the same way PanelG feeds this
		// panel.
		transform.parent.Find ("PanelK").GetComponent<WangGPanelK>().MemberData_Jiu = MemberData_Jiu;
		transform.parent.Find ("PanelK").gameObject.SetActive (true);
		gameObject.SetActive (false);
	}

	private void CancelBT(){
		transform.parent.Find ("PanelA").gameObject.SetActive (true);
		gameObject.SetActive (false);
	}

	private void SureBT(){
		transform.parent.Find ("PanelA").gameObject.SetActive (true);
		gameObject.SetActive (false);
	}
}
