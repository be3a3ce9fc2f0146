/*
 * Lists household and clan members for selection, split by whether they are in the same city as
 * the entry whose id is read from Mainload.WangGIndex_click. Awake loads the button prefab.
 * OnEnable captures the city id and runs the same-city filter, and the two filter buttons rebuild
 * the grid through MemberShow. Each shown button is named after its list index. SelectMember hands
 * the chosen class and index, together with MemberData_Jiu, to the sibling PanelH, then hides this
 * panel and PanelA.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WangGPaneG : MonoBehaviour {
	
	public string MemberData_Jiu;//当前家庭成员的参数

	//------筛选组件参数
	private bool is_CitySame;//是否同城筛选
	private string MemberOtherCityID;//当前的帝国id
	//预制体
	private GameObject PerMemberA;

	/// <summary>
	/// Awake runs before the first OnEnable, so the prefab is loaded before OnEnable's MemberShow
	/// instantiates it.
	/// </summary>
	void Awake(){
		PerMemberA = Resources.Load("PerMemberBT") as GameObject;
	}

	void Start () {
		transform.Find ("CloseBT").GetComponent<Button> ().onClick.AddListener(CloseBT);
		transform.Find ("SelectA").GetComponent<Button> ().onClick.AddListener(SelectA);
		transform.Find ("SelectB").GetComponent<Button> ().onClick.AddListener(SelectB);
		initSize();
		InitShow();
    }
	
	void OnEnable(){
		OnEnableData();
		OnEnableShow();

		SelectA();
	}

	/// <summary>
	/// Mainload.SetData[4] also selects the text column in InitShow; the value 0 gets font size 18
	/// and any other value gets 16.
	/// </summary>
	private void initSize(){
		if(Mainload.SetData[4] == 0){
			transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 18;
			transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 18;
		}else{
			transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 16;
			transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 16;
		}
	}

	private void InitShow(){

		transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA[1630][Mainload.SetData[4]];//亲密度
		transform.Find ("SelectA").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA[265][Mainload.SetData[4]];//都城
		transform.Find ("SelectB").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA[266][Mainload.SetData[4]];//别城
	}

	/// <summary>
	/// Kept as a string so it can be compared directly with the '|'-separated id fields parsed in
	/// MemberShow.
	/// </summary>
	private void OnEnableData(){
		MemberOtherCityID = Mainload.WangGIndex_click.ToString ();
	}

	private void OnEnableShow(){

		//默认都城筛选
		SelectA();
	}

	//------展示家庭成员
	private void MemberShow(){
		
		// Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
		// removes the previous buttons.
		for (int o = 0; o < transform.Find ("AllMember").Find ("Viewport").Find ("Content").childCount; o++) {
			Destroy (transform.Find ("AllMember").Find ("Viewport").Find ("Content").GetChild (o).gameObject);
		}

		//维护成员展示
		int _ShowIndex = 0;
		for (int i = 0; i < Mainload.Member_now.Count; i++) {
			
			// A Member_now row qualifies in one of two ways. Either field 15 is "0" and the city
			// id is the one found in Fudi_now at the index given by field 3. Or field 15 is "16"
			// and the first '|' part of field 12, split on '@', has "5" at [0] and not "0" at [2],
			// and the city id is its [3]. Same-city mode needs that id to equal MemberOtherCityID;
			// the other mode needs it to differ.
			bool _is_show = false;
			//判断是否可以进行相应的人物展示
			if(is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0"){
				_is_show = true;
			}else if(is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] 
				&& Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"){
				_is_show = true;
			}else if(!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0"){
				_is_show = true;
			}else if(!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] 
				&& Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"){
				_is_show = true;
			}

			if(_is_show){
				
				// Field 6 must also reach Mainload.OldFenjie[1]; int.Parse throws if the field is
				// not an integer.
				if(int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]){
					
					GameObject _tempA = GameObject.Instantiate(PerMemberA);
					// The row index becomes the object name so the button can be traced back to
					// its Member_now entry.
					_tempA.name = i.ToString();
					_tempA.transform.GetComponent<PerMemberBT>().ShowId = 188;
					_tempA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
					_tempA.transform.localScale = new Vector3(1,1,1);
					// Buttons fill a four-column grid. For _ShowIndex 5 the position is x =
					// 52+92*1 = 144 and y = -60-115*1 = -175, because integer division already
					// floors.
					_tempA.transform.localPosition = new Vector3(52+92*(_ShowIndex%4),-60-115*Mathf.FloorToInt(_ShowIndex/4),0);
					_ShowIndex += 1;

				}
			}
		}
			
		//宗室成员展示
		for (int i = 0; i < Mainload.Member_qu.Count; i++) {

			// Clan rows take their Fudi_now index from field 4 and need field 11 to be "0". They
			// share _ShowIndex, so they continue the grid after the household members.
			bool _is_show = false;
			//判断是否可以进行相应的人物展示
			if(is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]){
				_is_show = true;
			}else if(!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]){
				_is_show = true;
			}

			if(_is_show){
				if(Mainload.Member_qu[i][11] == "0"){
						
					GameObject _tempA = GameObject.Instantiate(PerMemberA);
					_tempA.name = i.ToString();
					_tempA.transform.GetComponent<PerMemberBT>().ShowId = 189;
					_tempA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
					_tempA.transform.localScale = new Vector3(1,1,1);
					_tempA.transform.localPosition = new Vector3(52+92*(_ShowIndex%4),-60-115*Mathf.FloorToInt(_ShowIndex/4),0);
					_ShowIndex += 1;
				}
			}
		}

		// The content height fits the number of rows: 5 buttons give 60+115*ceil(1.25) = 290.
		transform.Find ("AllMember").Find ("Viewport").Find ("Content").GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt (_ShowIndex / 4f));
	}

	//------按钮api
	public void SelectMember(int MemberClass ,int MemberIndex){
		// These fields are set before PanelH is activated because its OnEnable reads them at once.
		transform.parent.Find ("PanelH").GetComponent<WangGPaneH>().MemberData_Jiu = MemberData_Jiu;
		transform.parent.Find ("PanelH").GetComponent<WangGPaneH>().MemberClass_Act = MemberClass;
		transform.parent.Find ("PanelH").GetComponent<WangGPaneH>().MemberIndex_Act = MemberIndex;
		transform.parent.Find ("PanelH").gameObject.SetActive (true);
		transform.parent.Find ("PanelA").gameObject.SetActive (false);
		gameObject.SetActive (false);
	}

	//切换都城按钮
	private void SelectA(){
		// The pressed filter's button is disabled so only the other one can be clicked.
		// TiliCostIndex records the mode in shared state: 0 for same city, 1 for other.
		is_CitySame = true;
		Mainload.TiliCostIndex = 0;
		transform.Find ("SelectA").GetComponent<Button> ().interactable = false;
		transform.Find ("SelectB").GetComponent<Button> ().interactable = true;
		MemberShow ();
	}

	//切换别城按钮
	private void SelectB(){
		is_CitySame = false;
		Mainload.TiliCostIndex = 1;
		transform.Find ("SelectA").GetComponent<Button> ().interactable = true;
		transform.Find ("SelectB").GetComponent<Button> ().interactable = false;
		MemberShow ();
	}

	private void CloseBT(){
		gameObject.SetActive (false);
	}
}
