/*
 * Lets the player move owned props whose AllPropdata field 1 is "21" from a can-select grid into a
 * selected grid, then spend them. Each time the panel is enabled, OnEnableData rebuilds both lists
 * from Mainload.Prop_have and PropShow redraws both grids from those lists. The public AddPropBT
 * and RemovePropBT each shift one unit between the lists and redraw. SureBT deducts the selected
 * counts from Prop_have, adds their total to FamilyData[5], hands the selected list to
 * ActShowPanelA and closes the panels. CloseBT goes back to the parent's PanelA without changing
 * any data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Act_MemberOtherOrQuG : MonoBehaviour {
	/// <summary>
	/// Each entry is {prop id, count}. An entry is removed once its count drops to zero.
	/// </summary>
	private System.Collections.Generic.List<System.Collections.Generic.List<int>> PropCanSelect;
	/// <summary>
	/// Uses the same {prop id, count} shape, holding units taken out of PropCanSelect. On confirm,
	/// this list object itself is handed to ActShowPanelA.
	/// </summary>
	private System.Collections.Generic.List<System.Collections.Generic.List<int>> PropSelected;
	/// <summary>
	/// Listeners are added here so each button gets them only once. Unity runs OnEnable before the
	/// first Start, so the first data load happens before this.
	/// </summary>
	void Start(){
		transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		initShow();
	}
	void OnEnable(){
		OnEnableData();
		OnEnableShow();
	}
	void initShow(){
		transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[(1026)][Mainload.SetData[4]];
		transform.Find("TipB").GetComponent<Text>().text=AllText.Text_UIA[(1027)][Mainload.SetData[4]];
		transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[(1028)][Mainload.SetData[4]];
	}
	/// <summary>
	/// Both lists are created anew on every enable. A selection abandoned through CloseBT is
	/// therefore dropped, and a list already handed to ActShowPanelA is not cleared by the next
	/// opening.
	/// </summary>
	void OnEnableData(){
		PropCanSelect=new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
		PropSelected=new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
		for(int i=0;i<Mainload.Prop_have.Count;i++){
			// Prop_have stores ids and counts as strings, and the parsed id indexes AllPropdata
			// directly, so each owned id must be a valid index there.
			if(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1]=="21"){
				System.Collections.Generic.List<int> TTT=new System.Collections.Generic.List<int>();
				TTT.Add(int.Parse(Mainload.Prop_have[i][0]));
				TTT.Add(int.Parse(Mainload.Prop_have[i][1]));
				PropCanSelect.Add(TTT);
			}
		}
	} 
	void OnEnableShow(){
		PropShow();
	}
	void PropShow(){
		//清除已经存在的
		for(int i=0;i<transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount;i++){
			Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		for(int i=0;i<transform.Find("AllSelected").Find("Viewport").Find("Content").childCount;i++){
			Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		//创造显示的Area面板的高度
		transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+70*Mathf.CeilToInt(PropCanSelect.Count/5f));
		transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+70*Mathf.CeilToInt(PropSelected.Count/5f));


		for(int i=0;i<PropCanSelect.Count;i++){
			// The prefab is loaded by id from Resources/AllProp, so each listed id needs a prefab
			// of that name.
			GameObject newItemA=Instantiate(Resources.Load("AllProp/"+PropCanSelect[i][0])) as GameObject;
			newItemA.name=PropCanSelect[i][0].ToString();
			// ShowId 21 marks items in the can-select grid and 45 marks items in the selected
			// grid; the item's name carries the prop id.
			newItemA.transform.GetComponent<PerProp>().ShowId=21;
			newItemA.transform.GetComponent<PerProp>().PriceInit="1";
			newItemA.transform.Find("Num").GetComponent<Text>().text=PropCanSelect[i][1].ToString();
			newItemA.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
			newItemA.transform.localScale=new Vector3(1,1,1);
			// Items are placed at column i%5 and row floor(i/5). For i=7 that is column 2, row 1,
			// giving x=45+72*2=189 and y=-40-70=-110.
			newItemA.transform.localPosition=new Vector3((45+72*(i%5)),(-40-70*Mathf.FloorToInt(i/5f)),0);
		}
		for(int i=0;i<PropSelected.Count;i++){
			GameObject newItemA=Instantiate(Resources.Load("AllProp/"+PropSelected[i][0])) as GameObject;
			newItemA.name=PropSelected[i][0].ToString();
			newItemA.transform.GetComponent<PerProp>().ShowId=45;
			newItemA.transform.GetComponent<PerProp>().PriceInit="1";
			newItemA.transform.Find("Num").GetComponent<Text>().text=PropSelected[i][1].ToString();
			newItemA.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
			newItemA.transform.localScale=new Vector3(1,1,1);
			newItemA.transform.localPosition=new Vector3((45+72*(i%5)),(-40-70*Mathf.FloorToInt(i/5f)),0);
		}
	}
	//按钮
	public void AddPropBT(int propID){
		// Takes one unit from the matching can-select entry and deletes the entry at zero. The
		// break right after RemoveAt keeps the shifted indexes from being visited.
		for(int i=0;i<PropCanSelect.Count;i++){
			if(PropCanSelect[i][0]==propID){
				PropCanSelect[i][1]=PropCanSelect[i][1]-1;
				if(PropCanSelect[i][1]<=0){
					PropCanSelect.RemoveAt(i);}
				break;
			}
		}
		//选中表里面有该道具
		bool HaveProp=false;
		// Adds the unit to the matching selected entry, or starts a new {propID, 1} entry, so this
		// method never creates a second entry for an id already present.
		for(int i=0;i<PropSelected.Count;i++){
			if(PropSelected[i][0]==propID){
				HaveProp=true;
				PropSelected[i][1]=PropSelected[i][1]+1;
				break;
			}
		}
		if(!HaveProp){
			System.Collections.Generic.List<int> TTTP=new System.Collections.Generic.List<int>();
			TTTP.Add(propID);
			TTTP.Add(1);
			PropSelected.Add(TTTP);
		}
		PropShow();
	}
	public void RemovePropBT(int propID){
		// Mirrors AddPropBT: one unit goes back from selected to can-select, re-creating the entry
		// as {propID, 1} if it had been removed at zero.
		for(int i=0;i<PropSelected.Count;i++){
			if(PropSelected[i][0]==propID){
				PropSelected[i][1]=PropSelected[i][1]-1;
				if(PropSelected[i][1]<=0){
					PropSelected.RemoveAt(i);}
				break;
			}
		}
		//可选表里面有该道具
		bool HaveProp=false;
		for(int i=0;i<PropCanSelect.Count;i++){
			if(PropCanSelect[i][0]==propID){
				HaveProp=true;
				PropCanSelect[i][1]=PropCanSelect[i][1]+1;
				break;
			}
		}
		if(!HaveProp){
			System.Collections.Generic.List<int> TTTP=new System.Collections.Generic.List<int>();
			TTTP.Add(propID);
			TTTP.Add(1);
			PropCanSelect.Add(TTTP);
		}
		PropShow();
	}
	void SureBT(){
		// With nothing selected, the method only queues a tip into Mainload.Tip_Show and leaves
		// every panel open.
		if(PropSelected.Count>0){
			int siliNum=0;
			// Each selected entry subtracts its count from the first Prop_have row with the same
			// id string, and that row is removed at zero or below. siliNum sums only the counts
			// whose id was found.
			for(int i=0;i<PropSelected.Count;i++){
				for(int j=0;j<Mainload.Prop_have.Count;j++){
					if(Mainload.Prop_have[j][0]==PropSelected[i][0].ToString()){
						siliNum+=PropSelected[i][1];
						Mainload.Prop_have[j][1]=(int.Parse(Mainload.Prop_have[j][1])-PropSelected[i][1]).ToString();
						if(int.Parse(Mainload.Prop_have[j][1])<=0){
							Mainload.Prop_have.RemoveAt(j);}
						break;
					}
				}
			}
			// Example: selections {12,2} and {15,1} give siliNum=3, which turns FamilyData[5] from
			// "10" into "13".
			Mainload.FamilyData[5]=(int.Parse(Mainload.FamilyData[5])+siliNum).ToString();
			// PropSelected and ShowID are assigned before ActShowPanelA is activated, so both are
			// already in place when that panel enables.
			transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().PropSelected=PropSelected;
			
			// The parent's Show_ID picks the ShowID: 0, 2 or 3 give 40, and 1 gives 41. Any other
			// value leaves ShowID as it was.
			if(transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==0 || transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==2 ||transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==3 ){
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID=40;
			}else if(transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==1){
				transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID=41;
			}
			transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			transform.parent.parent.SendMessage("CloseMemberPanel");

			// Show_ID 0 or 1 hides the grandparent's PanelA, 2 or 3 hides PerMemberShijiaPanelB,
			// and other values hide neither. Afterwards the parent's PanelA is re-shown, and both
			// this panel and its parent are hidden.
			if(transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==0 || transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==1  ){
				transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}else if(transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==2 ||transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==3 ){
				transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			transform.parent.Find("PanelA").gameObject.SetActive(true);
			gameObject.SetActive(false);
			transform.parent.gameObject.SetActive(false);
		}else{
			Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>{"1",AllText.Text_TipShow[(5)][Mainload.SetData[4]]});}
	}
	/// <summary>
	/// Abandons the current selection by hiding this panel. Prop_have is still unchanged, since
	/// only SureBT writes to it.
	/// </summary>
	void CloseBT(){
		transform.parent.Find("PanelA").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
