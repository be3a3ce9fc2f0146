/*
 * Builds a gift selection for member A from inventory items whose category is in a fixed set, then
 * passes it to ActShowPanelA. On each enable it reads one field of member A's Member_King record
 * to choose the tip texts. It fills PropCanSelect with [prop ID, count] pairs and starts
 * PropSelected empty. AddPropBT and RemovePropBT move an amount from Mainload.SelectNumPerAct[5]
 * between the lists and redraw both grids through updatePropShow. SureBT sends the selection, with
 * members A and B taken from the parent Act_MemberHZ, and picks ShowID from the parent's
 * ActID_Click and class.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using System.Text.RegularExpressions;//正则表达式

//第三界面 活动
public class Act_MemberHZPanelD : MonoBehaviour
{
		// 成员类型，成员ID   道具ID，道具数量
		private List<List<int>> PropCanSelect;
		/// <summary>
		/// Each entry is [prop ID, count]. Both lists are replaced on every enable, so the
		/// selection does not carry over between openings.
		/// </summary>
		private List<List<int>> PropSelected;
        
		/// <summary>
		/// Element 4 of the '|'-separated field 2 of member A's Member_King row. "0" selects texts
		/// 626 and 627; anything else selects 1024 and 1025.
		/// </summary>
		private string Sex_Other;
/*——————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————*/
		void Start ()
		{
				// OnEnable runs before Start on first activation, so the first data load and draw
				// happen before these listeners and the button texts are set.
				transform.Find ("CloseBT").GetComponent <Button> ().onClick.AddListener (CloseBT);
				transform.Find ("SureBT").GetComponent <Button> ().onClick.AddListener (SureBT);
				transform.Find ("SelectNumBT").GetComponent <Button> ().onClick.AddListener (SelectNumBT);
        
				initShow ();
		}

		void OnEnable ()
		{
				OnEnableData ();
				OnEnableShow ();
		}

		void initShow ()
		{
				transform.Find ("SureBT").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [34] [Mainload.SetData [4]];

				transform.Find ("SelectNumBT").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [1201] [Mainload.SetData [4]];
		}
/*——————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————*/
/*OnEnable生命周期*/
		private void OnEnableData ()
		{
				// Always read from Member_King, whatever the parent's MemberA_ClassID is.
				Sex_Other = Mainload.Member_King [transform.parent.GetComponent <Act_MemberHZ> ().MemberIndexA] [2].Split ('|') [4];

		   		//C活动道具面板数据初始化
				PropSelected = new List<List<int>> ();
				PropCanSelect = new List<List<int>> (); 
        
				//背包全部道具整理
				for (int i = 0; i < Mainload.Prop_have.Count; i++) {
						// An item passes when its category string AllPropdata[propID][1] is one of
						// "4", "6", "7", "8", "12", "14", "15", "16", "17" or "19". The inventory
						// ID is parsed again for each comparison, up to ten times per item.
						if (Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "4"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "6"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "7"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "8"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "12"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "14"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "15"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "16"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "17"
								|| Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == "19") {
								// Counts are parsed into new lists, so moves on this panel do not
								// touch Mainload.Prop_have.
								PropCanSelect.Add (new List<int> () {
										int.Parse (Mainload.Prop_have [i] [0]),
										int.Parse (Mainload.Prop_have [i] [1])
								});
						}
				}
		}
/*OnEnable生命周期*/
/*OnEnable生命周期*/
		private void OnEnableShow ()
		{
				// Only TipA and TipB are set. Unlike the liked-category panel, no estimate is
				// written here.
				if (Sex_Other == "0") {	//男
						transform.Find ("TipA").GetComponent <Text> ().text = AllText.Text_UIA [626] [Mainload.SetData [4]];
						transform.Find ("TipB").GetComponent <Text> ().text = AllText.Text_UIA [627] [Mainload.SetData [4]];
				} else { //女
						transform.Find ("TipA").GetComponent <Text> ().text = AllText.Text_UIA [1024] [Mainload.SetData [4]];
						transform.Find ("TipB").GetComponent <Text> ().text = AllText.Text_UIA [1025] [Mainload.SetData [4]];
				}
        
				updatePropShow ();
		}

		private void updatePropShow ()
		{
				//先清除全部道具
				for (int i = 0; i < transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content").childCount; i++) {
						// Destroy takes effect at the end of the frame, so childCount stays
						// constant through the loop and each old item is removed.
						Destroy (transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content").GetChild (i).gameObject);
				}
				for (int i = 0; i < transform.Find ("AllSelected").Find ("Viewport").Find ("Content").childCount; i++) {
						Destroy (transform.Find ("AllSelected").Find ("Viewport").Find ("Content").GetChild (i).gameObject);
				}

				//实际道具框110*110
				transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content").GetComponent <RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt (PropCanSelect.Count / 5f));//5列
				transform.Find ("AllSelected").Find ("Viewport").Find ("Content").GetComponent <RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt (PropSelected.Count / 5f));//5列

				for (int i = 0; i < PropCanSelect.Count; i++) {
						GameObject PerProp = Instantiate (Resources.Load ("AllProp/" + PropCanSelect [i] [0].ToString ()))as GameObject; //道具预制体
						PerProp.name = PropCanSelect [i] [0].ToString ();
						// ShowId 13 marks items in the selectable grid, and 14 marks items in the
						// selected grid.
						PerProp.transform.GetComponent <PerProp> ().ShowId = 13;
						PerProp.transform.GetComponent <PerProp> ().PriceInit = "1";//拍卖参考价格用
            
            
						PerProp.transform.Find ("Num").GetComponent <Text> ().text = PropCanSelect [i] [1].ToString ();//道具数量

						PerProp.transform.SetParent (transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content"));
						PerProp.transform.localScale = new Vector3 (1, 1, 1);
						// Column i % 5 and row i / 5. Item 12 lands at x = 45 + 72·2 = 189, y =
						// -40 - 70·2 = -180.
						PerProp.transform.localPosition = new Vector3 (45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt (i / 5), 0);//5列一换行
				}

				for (int i = 0; i < PropSelected.Count; i++) {
						GameObject PerProp = Instantiate (Resources.Load ("AllProp/" + PropSelected [i] [0].ToString ()))as GameObject; //道具预制体
						PerProp.name = PropSelected [i] [0].ToString ();
						PerProp.transform.GetComponent <PerProp> ().ShowId = 14;
						PerProp.transform.GetComponent <PerProp> ().PriceInit = "1";//拍卖参考价格用

						PerProp.transform.Find ("Num").GetComponent <Text> ().text = PropSelected [i] [1].ToString ();//道具数量

						PerProp.transform.SetParent (transform.Find ("AllSelected").Find ("Viewport").Find ("Content"));
						PerProp.transform.localScale = new Vector3 (1, 1, 1);
						PerProp.transform.localPosition = new Vector3 (45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt (i / 5), 0);//5列一换行
				}
		}

		//添加道具 数组数据
		public void AddPropBT (string propID)
		{
				transform.parent.Find ("PanelF").gameObject.SetActive (false);//确定数量机制沿用
				// The amount comes from slot 5 of Mainload.SelectNumPerAct, the same slot
				// SelectNumBT assigns to PanelF as ActID 5.
				int selectnum = Mainload.SelectNumPerAct [5];//取确定数量即可，活动6数量与第6位活动功能位对应，5功能型结构

				for (int i = 0; i < PropCanSelect.Count; i++) {//“可选”影响数组改变
						if (propID == PropCanSelect [i] [0].ToString ()) {
								// The amount is clamped to what is available. With 2 available and
								// 4 requested, the count drops to -2, selectnum becomes 4 + (-2) =
								// 2 and the entry is dropped. A count that reaches exactly 0 is
								// dropped too.
								PropCanSelect [i] [1] = PropCanSelect [i] [1] - selectnum;
								if (PropCanSelect [i] [1] > 0) {
										break;//数量足够用则跳出循环
								} else {
										selectnum = selectnum + PropCanSelect [i] [1];//数量不足存储差值
										PropCanSelect.RemoveAt (i);//只剩了不足数量0或负数，“可选”材料数组删除这个item
										break;//数量足够用则跳出循环
								}
						}
				}
        
				// True when PropSelected already holds the ID, in which case the amount is merged
				// into that entry. Otherwise a new entry goes on the end.
				bool isNewSelected = false;
				for (int i = 0; i < PropSelected.Count; i++) {//“已选”影响数组改变
						if (propID == PropSelected [i] [0].ToString ()) {
								isNewSelected = true;//本次为数组添加赋栏位新建值
								PropSelected [i] [1] = PropSelected [i] [1] + selectnum;
								break;//这样数量足够用则跳出循环
						}
				}
				if (!isNewSelected) {//没有已有栏位则新建
						PropSelected.Add (new List<int> () {
								int.Parse (propID),
								selectnum//前面取出的所需数量
						});
				}

				updatePropShow ();//更新道具
		}

		//移除道具 数组数据
		public void RemovePropBT (string propID)
		{
				transform.parent.Find ("PanelF").gameObject.SetActive (false);
				int selectnum = Mainload.SelectNumPerAct [5];//取确定数量即可

				// Reverse of AddPropBT with the same clamping: removing 5 from an entry of 3
				// returns only 3 to PropCanSelect, merged into an existing entry or appended.
				for (int i = 0; i < PropSelected.Count; i++) {//“已选”影响数组改变
						if (propID == PropSelected [i] [0].ToString ()) {
								PropSelected [i] [1] = PropSelected [i] [1] - selectnum;
								if (PropSelected [i] [1] > 0) {
										break;//数量还有可break
								} else {
										selectnum = selectnum + PropSelected [i] [1];//数量不足存储差值
										PropSelected.RemoveAt (i);//只剩了不足数量0或负数，“已选”材料数组删除这个item
										break;//数量足够用则跳出循环
								}
						}
				}
        
				bool isNewCanSelect = false;
				for (int i = 0; i < PropCanSelect.Count; i++) {////“可选”影响数组改变
						if (propID == PropCanSelect [i] [0].ToString ()) {
								isNewCanSelect = true;//本次为数组添加赋栏位新建值
								PropCanSelect [i] [1] = PropCanSelect [i] [1] + selectnum;
								break;//这样数量足够用则跳出循环
						}
				}
				if (!isNewCanSelect) {//没有已有栏位则新建
						PropCanSelect.Add (new List<int> () {
								int.Parse (propID),
								selectnum//前面取出的所需数量
						});
				}

				updatePropShow ();//更新道具
		}
/*OnEnable生命周期*/
/*——————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————*/
/*button按钮*/
		private void CloseBT ()
		{
				// Closing re-shows PanelB and hides PanelF. The selection is dropped, since
				// OnEnable builds new lists.
				transform.parent.Find ("PanelB").gameObject.SetActive (true);//关闭赠礼按钮同时打开选择近景中心成员面板
				transform.parent.Find ("PanelF").gameObject.SetActive (false);//打开关闭模块的同时保险关闭该模块设置数量的子模块
				gameObject.SetActive (false);
		}

		private void SureBT ()
		{
				// An empty selection only queues a tip text from Text_TipShow[2] and leaves the
				// panel open.
				if (PropSelected.Count == 0) {
						Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow [2] [Mainload.SetData [4]] });
						return;
				} else {
						//对象动态
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().PropSelected = PropSelected;//道具栏目传送

						// The PropSelected list itself goes to ActShowPanelA, not a copy. Member B
						// and its class come from the parent Act_MemberHZ.
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShijiaIndexA = -2;//a不出视角对象为视角对象
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().MemberIndexA = transform.parent.GetComponent <Act_MemberHZ> ().MemberIndexA;
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShijiaIndexB = -1;//b出视角对象为白房
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().MemberIndexB = transform.parent.GetComponent <Act_MemberHZ> ().MemberIndexB;
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().MemberB_ClassID = transform.parent.GetComponent <Act_MemberHZ> ().MemberB_ClassID;

						//A给予B，本B模块决定下一C面板对应活动
						if (transform.parent.GetComponent <Act_MemberHZ> ().ActID_Click=="A0") {
								if (transform.parent.GetComponent <Act_MemberHZ> ().MemberA_ClassID == 0) {
										transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShowID = 131;
								} else {
										transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShowID = 130;
								}
						}else{
								transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShowID = 132;	
						}

						//打开下一个C界面
						transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);

						//关闭这级的道具面板以及跳级关闭前一级别的成员主面板
						transform.parent.parent.SendMessage ("CloseMemberPanel");//指令发送到近景中心

						//A隔空关闭第三界面成员头像框导航
						transform.parent.Find ("PanelA").gameObject.SetActive (true);

						gameObject.SetActive (false);
						// This panel and then the parent are hidden after CloseMemberPanel has
						// been sent to the grandparent's components and PanelA has been re-shown.
						transform.parent.gameObject.SetActive (false);
				}
		}

		void SelectNumBT ()
		{
				//此按钮所在活动对应A数组活动列
				transform.parent.Find ("PanelF").GetComponent <PropSelectNumSet> ().ActID = 5;//本模块对应活动5
				// PanelF receives ActID 5 before activation, matching the SelectNumPerAct[5] slot
				// read by AddPropBT and RemovePropBT.
				transform.parent.Find ("PanelF").gameObject.SetActive (true);
		}
}
