/*
 * Shows one of three scrolling lists, chosen by ShowID, each time the panel is enabled. For ShowID
 * 0 and 1, CanManagerGuan turns the '@'-separated ShenFenData_Fu into entries of {CityID, XianID,
 * Lv_Guan, Index_Guan}, spawned as PerGuanZhiQiuFu or PerGuanZhiBaFu items. For ShowID 2, the
 * panel lists entries of Mainload.ShiJia_Now as PerShijiaBT items. OnEnable reads ShowID and
 * ShenFenData_Fu, so both must be set before the panel is activated. CloseBT hides the panel and
 * re-shows the parent's PanelAB.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Act_MemberOtherOrQuJ : MonoBehaviour {
	/// <summary>
	/// Only 0, 1 or 2 select a list. Any other value leaves the previous content and TipA text
	/// untouched.
	/// </summary>
	public int ShowID;
	/// <summary>
	/// CanManagerGuan splits this on '@' and parses fields 1 to 4 as integers; field 0 is not read.
	/// </summary>
	public string ShenFenData_Fu;
	private GameObject PerGuanZhiQiuFuA;
	private GameObject PerGuanZhiBaFuA;
	private GameObject PerShijiaBTB;
	/// <summary>
	/// The prefabs are loaded once in Awake, before any OnEnable, and reused for every redraw.
	/// </summary>
	void Awake(){
		PerGuanZhiQiuFuA=Resources.Load("PerGuanZhiQiuFu") as GameObject;
		PerGuanZhiBaFuA=Resources.Load("PerGuanZhiBaFu") as GameObject;
		PerShijiaBTB=Resources.Load("PerShijiaBT") as GameObject;
	}
	void Start(){
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
	}
	void OnEnable(){
		OnEnableData();
		OnEnableShow();
	}
	void OnEnableData(){
	}
	void OnEnableShow(){
		if(ShowID==0){
			transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[(1611)][Mainload.SetData[4]];
			// The four values of each entry go straight into the item's CityID, XianID, Lv_Guan
			// and Index_Guan.
			System.Collections.Generic.List<System.Collections.Generic.List<int>> CanSelect=CanManagerGuan(ShenFenData_Fu);
			//清除已有的
			for(int i=0;i<transform.Find("AllShow").Find("Viewport").Find("Content").childCount;i++){
				Destroy(transform.Find("AllShow").Find("Viewport").Find("Content").GetChild(i).gameObject);
			}
			for(int i=0;i<CanSelect.Count;i++){
				GameObject newItemA=Instantiate(PerGuanZhiQiuFuA) as GameObject;
				newItemA.GetComponent<PerGuanZhiQiuFu>().CityID=CanSelect[i][0];
				newItemA.GetComponent<PerGuanZhiQiuFu>().XianID=CanSelect[i][1];
				newItemA.GetComponent<PerGuanZhiQiuFu>().Lv_Guan=CanSelect[i][2];
				newItemA.GetComponent<PerGuanZhiQiuFu>().Index_Guan=CanSelect[i][3];
				newItemA.transform.SetParent(transform.Find("AllShow").Find("Viewport").Find("Content"));
				newItemA.transform.localScale=new Vector3(1,1,1);
				// Rows are 85 units apart starting at y=-45, and the content height is 50+85 per
				// row. For example, 3 entries sit at -45, -130 and -215 in a height of 305.
				newItemA.transform.localPosition=new Vector3(0,(-45+-85*i),0);
			}
			transform.Find("AllShow").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+85 *CanSelect.Count);
		}else if(ShowID==1){
			transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[(1612)][Mainload.SetData[4]];
			System.Collections.Generic.List<System.Collections.Generic.List<int>> CanSelect=CanManagerGuan(ShenFenData_Fu);
			//清除已有的
			for(int i=0;i<transform.Find("AllShow").Find("Viewport").Find("Content").childCount;i++){
				Destroy(transform.Find("AllShow").Find("Viewport").Find("Content").GetChild(i).gameObject);
			}
			for(int i=0;i<CanSelect.Count;i++){
				// Uses the same layout as ShowID 0, but with the PerGuanZhiBaFu prefab.
				GameObject newItemA=Instantiate(PerGuanZhiBaFuA) as GameObject;
				newItemA.GetComponent<PerGuanZhiBaFu>().CityID=CanSelect[i][0];
				newItemA.GetComponent<PerGuanZhiBaFu>().XianID=CanSelect[i][1];
				newItemA.GetComponent<PerGuanZhiBaFu>().Lv_Guan=CanSelect[i][2];
				newItemA.GetComponent<PerGuanZhiBaFu>().Index_Guan=CanSelect[i][3];
				newItemA.transform.SetParent(transform.Find("AllShow").Find("Viewport").Find("Content"));
				newItemA.transform.localScale=new Vector3(1,1,1);
				newItemA.transform.localPosition=new Vector3(0,(-45+-85*i),0);
			}
			transform.Find("AllShow").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+85 *CanSelect.Count);
		}else if(ShowID==2){
			transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[(1053)][Mainload.SetData[4]];
			System.Collections.Generic.List<int> CanShow=new System.Collections.Generic.List<int>();
			for(int i=0;i<Mainload.ShiJia_Now.Count;i++){
				// Keeps the indexes of ShiJia_Now rows whose field 0 is "0", skipping the parent's
				// ShijiaIndexA.
				if(Mainload.ShiJia_Now[i][0]=="0"){
					if(i!=transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA){
						CanShow.Add(i);
					}
				}
			}
			//清除已有的
			for(int i=0;i<transform.Find("AllShow").Find("Viewport").Find("Content").childCount;i++){
				Destroy(transform.Find("AllShow").Find("Viewport").Find("Content").GetChild(i).gameObject);
			}
			for(int i=0;i<CanShow.Count;i++){
				GameObject newItemA=Instantiate(PerShijiaBTB) as GameObject;
				// The item's name carries the ShiJia_Now index. These rows are 50 apart starting
				// at y=-30.
				newItemA.name=CanShow[i].ToString();
				newItemA.transform.GetComponent<PerShijiaBT>().ShowID=4;
				newItemA.transform.SetParent(transform.Find("AllShow").Find("Viewport").Find("Content"));
				newItemA.transform.localScale=new Vector3(1,1,1);
				newItemA.transform.localPosition=new Vector3(0,(-30+-50*i),0);
			}
			transform.Find("AllShow").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+50 *CanShow.Count);
		}
	}
	/// <summary>
	/// Builds the entries only from the four parsed fields and Mainload.CityData_now. Any
	/// combination not matched below returns an empty list.
	/// </summary>
	System.Collections.Generic.List<System.Collections.Generic.List<int>> CanManagerGuan(string ShenfenData){
		System.Collections.Generic.List<System.Collections.Generic.List<int>> CanSelect=new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
		int QuID=int.Parse(ShenfenData.Split('@')[3]);
		int XianID=int.Parse(ShenfenData.Split('@')[4]);
		int FSLV=int.Parse(ShenfenData.Split('@')[1]);
		int Otherid=int.Parse(ShenfenData.Split('@')[2]);
		// The three branches depend on which ids are -1: QuID set with XianID at -1, both set, or
		// anything else.
		if(QuID!=-1 && XianID==-1){
			// Example: fields 1 to 4 of 3, 1, 5, -1 give {5,-1,2,1} and {5,-1,2,2}. They then add
			// {5,i-1,1,1} for each row i>=1 of CityData_now[5] whose field 5 starts with "-1"
			// before its first '|'.
			if(FSLV==3 && Otherid==1){
				CanSelect.Add(new System.Collections.Generic.List<int>{QuID,XianID,2,1});
				CanSelect.Add(new System.Collections.Generic.List<int>{QuID,XianID,2,2});
				// Row 0 is skipped and the entry stores i-1, so the stored XianID is one less than
				// the row index.
				for(int i=1;i<Mainload.CityData_now[QuID].Count;i++){
					if(Mainload.CityData_now[QuID][i][5].Split('|')[0]=="-1"){
						CanSelect.Add(new System.Collections.Generic.List<int>{QuID,i-1,1,1});
					}
				}
			}
		}else if(QuID!=-1 && XianID!=-1){
			if(FSLV==1 && Otherid==1){
				CanSelect.Add(new System.Collections.Generic.List<int>{QuID,XianID,0,1});
				CanSelect.Add(new System.Collections.Generic.List<int>{QuID,XianID,0,2});}
		}else{
			if(FSLV==4 && Otherid==2){
				for(int i=0;i<Mainload.CityData_now.Count;i++){
					// A city qualifies when the part of CityData_now[i][0][0] before the first '|'
					// is "-1"; each such city adds {i,-1,3,1}.
					if(Mainload.CityData_now[i][0][0].Split('|')[0]=="-1"){
						CanSelect.Add(new System.Collections.Generic.List<int>{i,-1,3,1});
					}
				}
			}else if(FSLV==4 && Otherid==6){
				// These fixed entries have both ids at -1 and level 3, with Index_Guan running
				// from 3 to 14.
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,3});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,4});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,5});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,6});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,7});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,8});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,9});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,10});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,11});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,12});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,13});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,3,14});
			}else if(FSLV==4 && (Otherid>=7 && Otherid<=10)){
				for(int i=0;i<Mainload.CityData_now.Count;i++){
					if(Mainload.CityData_now[i][0][0].Split('|')[0]=="-1"){
						CanSelect.Add(new System.Collections.Generic.List<int>{i,-1,2,3});
					}
				}
			}else if(FSLV==5 && Otherid==1){
				// FSLV 5 and 6 give fixed sets with both ids at -1. FSLV 5 with Otherid 1 gives
				// indexes 1 to 6, FSLV 5 with Otherid 2 gives 7 to 10, and FSLV 6 with Otherid 1
				// gives 1 and 2.
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,1});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,2});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,3});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,4});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,5});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,6});
			}else if(FSLV==5 && Otherid==2){
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,7});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,8});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,9});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,4,10});
			}else if(FSLV==6 && Otherid==1){
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,5,1});
				CanSelect.Add(new System.Collections.Generic.List<int>{-1,-1,5,2});
			}
		}
		return CanSelect;
	}
	/// <summary>
	/// Closing only switches back to PanelAB; this panel changes no data.
	/// </summary>
	void CloseBT(){
		transform.parent.Find("PanelAB").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
