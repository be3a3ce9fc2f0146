/*
 * Lets the player move inventory items into a gift selection for one member, then hands that
 * selection to ActShowPanelA. Each enable rebuilds two lists of [prop ID, count] pairs.
 * PropCanSelect is filled from Mainload.Prop_have, keeping only the member's liked category, and
 * PropSelected starts empty. AddBT and RemoveBT move an amount from Mainload.SelectNumPerAct[0]
 * between the two lists and redraw both grids through PropShow, which also refreshes the estimate
 * in TipC. SureBT passes PropSelected and the member indexes to ActShowPanelA, activates it and
 * hides this panel and its parent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using System.Text.RegularExpressions;//正则表达式

//管理 成员 活动 效果——赠送好感
public class Act_MemberHZPanelC : MonoBehaviour
{
		/// <summary>
		/// Row index into AllText.Text_AllLike and Mainload.AllLikeData, read from the member's
		/// record on each enable. For a class ID other than 0 or 1 it keeps its value from the
		/// previous enable.
		/// </summary>
		private int LikeID;
		// 成员类型，成员ID   道具ID，道具数量
		private List<List<int>> PropCanSelect;
		/// <summary>
		/// Both lists hold two-element entries [prop ID, count] and are recreated on every enable,
		/// so a selection never survives closing the panel. AddBT and RemoveBT merge into an
		/// existing entry with the same ID before appending a new one.
		/// </summary>
		private List<List<int>> PropSelected;
/*——————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————*/
		void Start ()
		{
				// OnEnable runs before Start on first activation, so the first data load and draw
				// happen before these listeners and the button texts are set.
				transform.Find ("CloseBT").GetComponent <Button> ().onClick.AddListener (CloseBT);
				transform.Find ("SureBT").GetComponent <Button> ().onClick.AddListener (SureBT);
				transform.Find ("SelectNumBT").GetComponent <Button> ().onClick.AddListener (SelectNumBT);

				initShow ();
				initSize ();
		}

		void OnEnable ()
		{
				OnEanbleData ();
				OnEnableShow ();
		}

		void initShow ()
		{
				// Mainload.SetData[4] picks the column of each AllText row, and every text on this
				// panel is read the same way.
				transform.Find ("SureBT").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [1020] [Mainload.SetData [4]];

				transform.Find ("SelectNumBT").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [1201] [Mainload.SetData [4]];
		}

		void initSize ()
		{
				//据当前C面板对应活动 点击道具依决定
				if (Mainload.SetData [4] == 0) {
						// TipB and TipC get a larger font when SetData[4] is 0 and a smaller one
						// for any other value. Their texts are set in OnEnableShow.
						transform.Find ("TipB").GetComponent <Text> ().fontSize = 18;//道具 向 游戏币 转换的提示
						transform.Find ("TipC").GetComponent <Text> ().fontSize = 18;//要多少道具获得 好感度提升
				} else {
						transform.Find ("TipB").GetComponent <Text> ().fontSize = 16;//道具 向 游戏币 转换的提示
						transform.Find ("TipC").GetComponent <Text> ().fontSize = 16;//要多少道具获得 好感度提升
				}
		}
/*——————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————*/
/*OnEnable生命周期*/
		private void OnEanbleData ()
		{
				if (transform.parent.GetComponent <Act_MemberHZ> ().MemberA_ClassID == 0) {//男友
						// Field 2 of the member record is a '|'-separated string. For class 0 the
						// liked ID is element 1 of the Member_King row; for class 1 it is element
						// 10 of the Member_King_qu row. Both rows are chosen by the parent's
						// MemberIndexA, and int.Parse throws if the element is not a number.
						LikeID = int.Parse (Mainload.Member_King [transform.parent.GetComponent <Act_MemberHZ> ().MemberIndexA] [2].Split ('|') [1]);//数组成员2的子串1：男友喜欢类型id
				} else if (transform.parent.GetComponent <Act_MemberHZ> ().MemberA_ClassID == 1) {//群组
						LikeID = int.Parse (Mainload.Member_King_qu [transform.parent.GetComponent <Act_MemberHZ> ().MemberIndexA] [2].Split ('|') [10]);//数组成员2的子串10：群组喜欢类型id
				}
        
				//C活动道具面板数据初始化
				PropCanSelect = new List<List<int>> ();
				PropSelected = new List<List<int>> ();

				//背包全部道具整理
				for (int i = 0; i < Mainload.Prop_have.Count; i++) {
						// An inventory entry is kept only when the category string
						// AllPropdata[propID][1] equals AllLikeData[LikeID][0]. Counts are parsed
						// into new lists, so moving items here does not change Mainload.Prop_have.
						if (Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == Mainload.AllLikeData [LikeID] [0]) {//道具id 与 成员喜欢类型id 喜欢一致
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
				// Each tip takes a template text and replaces every '@' with the liked category's
				// name. TipC is overwritten again by HaoGanShow at the end of PropShow.
				transform.Find ("TipA").GetComponent <Text> ().text = AllText.Text_UIA [1021] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]);

				transform.Find ("TipB").GetComponent <Text> ().text = AllText.Text_UIA [1022] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]);

				transform.Find ("TipC").GetComponent <Text> ().text = AllText.Text_UIA [1023] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]);

				PropShow ();
		}

		private void PropShow ()
		{
				//先清除全部道具
				for (int i = 0; i < transform.Find("AllCanSelect").Find ("Viewport").Find ("Content").childCount; i++) {
						// Destroy takes effect at the end of the frame, so childCount does not
						// shrink during the loop and every old item is removed even though i keeps
						// rising.
						Destroy (transform.Find("AllCanSelect").Find ("Viewport").Find ("Content").GetChild (i).gameObject);
				}
				for (int i = 0; i < transform.Find ("AllSelected").Find ("Viewport").Find ("Content").childCount; i++) {
						Destroy (transform.Find ("AllSelected").Find ("Viewport").Find ("Content").GetChild (i).gameObject);
				}

				//道具显示区domain范围属性定义，让滚动列表效果有行效果
				transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content").GetComponent <RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt (PropCanSelect.Count / 5f));//5列
				transform.Find ("AllSelected").Find ("Viewport").Find ("Content").GetComponent <RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt (PropSelected.Count / 5f));//5列

				//实际像素110*110
				for (int i = 0; i < PropCanSelect.Count; i++) {
						// Each item is instantiated from the prefab at Resources path
						// AllProp/<prop ID> and named after its ID.
						GameObject PerProp = Instantiate (Resources.Load ("AllProp/" + PropCanSelect [i] [0].ToString ()))as GameObject; //道具预制体
						PerProp.name = PropCanSelect [i] [0].ToString ();
						// ShowId separates items of this grid (48) from those of the selected grid
						// (49).
						PerProp.transform.GetComponent <PerProp> ().ShowId = 48;
						PerProp.transform.GetComponent <PerProp> ().PriceInit = "1";//拍卖参考价格用
            
						PerProp.transform.Find ("Num").GetComponent <Text> ().text = PropCanSelect [i] [1].ToString ();//道具数量

						PerProp.transform.SetParent (transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content"));
						PerProp.transform.localScale = new Vector3 (1, 1, 1);
						// The grid position comes from the index: column i % 5 and row i / 5,
						// where integer division already floors. For i = 7: x = 45 + 72·2 = 189
						// and y = -40 - 70·1 = -110.
						PerProp.transform.localPosition = new Vector3 (45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt (i / 5), 0);//5列一换行
				}

				//实际像素110*110
				for (int i = 0; i < PropSelected.Count; i++) {
						GameObject PerProp = Instantiate (Resources.Load ("AllProp/" + PropSelected [i] [0].ToString ()))as GameObject; //道具预制体
						PerProp.name = PropSelected [i] [0].ToString ();
						PerProp.transform.GetComponent <PerProp> ().ShowId = 49;
						PerProp.transform.GetComponent <PerProp> ().PriceInit = "1";//拍卖参考价格用
            
						PerProp.transform.Find ("Num").GetComponent <Text> ().text = PropSelected [i] [1].ToString ();//道具数量

						PerProp.transform.SetParent (transform.Find ("AllSelected").Find ("Viewport").Find ("Content"));
						PerProp.transform.localScale = new Vector3 (1, 1, 1);
						// Same layout as the selectable grid, but starting at x 42 instead of 45.
						PerProp.transform.localPosition = new Vector3 (42 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt (i / 5), 0);//5列一换行
				}
        
				HaoGanShow ();
		}

		//好感预估 格式化文本
		void HaoGanShow ()
		{
				int ClassID = transform.parent.GetComponent <Act_MemberHZ> ().MemberA_ClassID;
				//arge3代表目前最新验证型【-2】
				float haogan = FormuAct.Tou_Qi_Suo_Hao_HaoGanYuGu (-2, ClassID, transform.parent.GetComponent <Act_MemberHZ> ().MemberIndexA, PropSelected);
				// Only a positive result is appended to TipC, formatted with three decimals, so
				// 1.5 shows as 1.500. A zero or negative result leaves the plain template.
				if (haogan > 0) {
						transform.Find ("TipC").GetComponent <Text> ().text = AllText.Text_UIA [1023] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]) + AllText.Text_UIA [1445] [Mainload.SetData [4]].Replace ("@", haogan.ToString ("f3"));
				} else {
						transform.Find ("TipC").GetComponent <Text> ().text = AllText.Text_UIA [1023] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]);
				}
		}

		//添加道具 数组数据
		public void AddBT (string PropID)
		{
				transform.parent.Find ("PanelF").gameObject.SetActive (false);
				// The amount to move comes from slot 0 of Mainload.SelectNumPerAct, the same slot
				// SelectNumBT gives PanelF as ActID 0.
				int selectnum = Mainload.SelectNumPerAct [0];//取确定数量即可

				for (int i = 0; i < PropCanSelect.Count; i++) {//“可选”影响数组改变
						if (PropID == PropCanSelect [i] [0].ToString ()) {
								// The amount is clamped to what is available. With 3 available and
								// 5 requested, the count drops to -2, selectnum becomes 5 + (-2) =
								// 3 and the entry is removed, so only 3 move. An exact match (5 -
								// 5 = 0) also removes the entry and moves all 5.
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
        
				// This flag is true when PropSelected already has an entry for the ID. In that
				// case the amount is added to that entry; otherwise a new entry is appended.
				bool isNewSelected = false;
				for (int i = 0; i < PropSelected.Count; i++) {//“已选”影响数组改变
						if (PropID == PropSelected [i] [0].ToString ()) {
								isNewSelected = true;//本次为数组添加赋栏位新建值
								PropSelected [i] [1] = PropSelected [i] [1] + selectnum;
								break;//这样数量足够用则跳出循环
						}
				}
				if (!isNewSelected) {//没有已有栏位则新建
						PropSelected.Add (new List<int> () {
								int.Parse (PropID),
								selectnum//前面取出的所需数量
						});
				}

				// Both grids are rebuilt from scratch after every move, which also refreshes the
				// estimate.
				PropShow ();//更新道具
		}

		//移除道具 数组数据
		public void RemoveBT (string PropID)
		{
				transform.parent.Find ("PanelF").gameObject.SetActive (false);
				int selectnum = Mainload.SelectNumPerAct [0];//取确定数量即可

				// Reverse of AddBT with the same clamping: the amount leaves PropSelected and goes
				// back into PropCanSelect. It merges into an existing entry or is appended at the
				// end of the list.
				for (int i = 0; i < PropSelected.Count; i++) {//“已选”影响数组改变
						if (PropID == PropSelected [i] [0].ToString ()) {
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
						if (PropID == PropCanSelect [i] [0].ToString ()) {
								isNewCanSelect = true;//本次为数组添加赋栏位新建值
								PropCanSelect [i] [1] = PropCanSelect [i] [1] + selectnum;
								break;//这样数量足够用则跳出循环
						}
				}
				if (!isNewCanSelect) {//没有已有栏位则新建
						PropCanSelect.Add (new List<int> () {
								int.Parse (PropID),
								selectnum//前面取出的所需数量
						});
				}

				PropShow ();//更新道具
		}
/*——————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————————*/
/*Button按键*/
		private void CloseBT ()
		{
				// Closing re-shows the sibling PanelA and hides PanelF. The selection is
				// discarded, since the lists are rebuilt on the next enable.
				transform.parent.Find ("PanelA").gameObject.SetActive (true);
				transform.parent.Find ("PanelF").gameObject.SetActive (false);//打开关闭模块的同时保险关闭该模块设置数量的子模块
				gameObject.SetActive (false);
		}

		private void SureBT ()
		{
				transform.parent.Find ("PanelF").gameObject.SetActive (false);//打开关闭模块的同时保险关闭该模块设置数量的子模块
        
				// An empty selection only queues a message in Mainload.Tip_Show and keeps the
				// panel open.
				if (PropSelected.Count == 0) {
						Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow [1] [Mainload.SetData [4]] });
						return;
				} else {
						// The list reference itself is handed over, not a copy. This panel creates
						// fresh lists on its next enable rather than reusing it. All ActShowPanelA
						// fields are set before that panel is activated.
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().PropSelected = PropSelected;

						//操作对象动态
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShijiaIndexA = -2;//a不出视角对象为视角对象
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().MemberIndexA = transform.parent.GetComponent <Act_MemberHZ> ().MemberIndexA;
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShijiaIndexB = -1;//b出视角对象为白房
						// Member B comes from Mainload.MemberIndex_BaifangKing and
						// Mainload.MemberClass_BaifangKing, not from the parent Act_MemberHZ.
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().MemberIndexB = Mainload.MemberIndex_BaifangKing;
						transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().MemberB_ClassID = Mainload.MemberClass_BaifangKing;

						//本B模块决定下一C面板对应活动
						if (transform.parent.GetComponent <Act_MemberHZ> ().MemberA_ClassID == 0) {
								// ShowID is 127 for class 0 and 128 for class 1. Any other class
								// leaves ShowID as it was.
								transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShowID = 127;
						} else if (transform.parent.GetComponent <Act_MemberHZ> ().MemberA_ClassID == 1) {
								transform.parent.parent.Find ("ActShowPanelA").GetComponent <ActShowPanelA> ().ShowID = 128;
						}

						//打开下一个C活动面板
						transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
            
						//关闭这次成员使用道具的道具使用主界面
						transform.parent.parent.SendMessage ("CloseMemberPanel");

						//A隔空关闭第三界面成员头像框导航
						transform.parent.Find ("PanelA").gameObject.SetActive (true);

						//界面关闭
						gameObject.SetActive (false);
						// The parent is hidden last, after CloseMemberPanel has been sent with
						// SendMessage to the components on the grandparent object and PanelA has
						// been re-shown.
						transform.parent.gameObject.SetActive (false);
				}
		}

		void SelectNumBT ()
		{
				//此按钮所在活动对应A数组活动列
				transform.parent.Find ("PanelF").GetComponent <PropSelectNumSet> ().ActID = 0;//本模块对应活动0
				// PanelF gets ActID 0 before it is shown, matching the SelectNumPerAct[0] slot
				// that AddBT and RemoveBT read.
				transform.parent.Find ("PanelF").gameObject.SetActive (true);
		}
}
