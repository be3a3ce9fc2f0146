/*
 * Lets the player choose props to send to one member of Member_King (MemberClass 0) or
 * Member_King_qu (MemberClass 1), then applies the result. Each time the panel is enabled, it
 * reads the member's LikeID and lists every owned prop whose category matches that like. It also
 * empties the selection. AddBT and RemoveBT move counts between the available and selected working
 * lists, and each redraw refreshes the estimated value. SureBT applies that estimate to the
 * member's field 8 and relaxation, deducts the sent props from Prop_have, and adds their total to
 * FamilyData[5].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZ_BG : MonoBehaviour {

	public int MemberClass;
	public int MemberIndex;
	/// <summary>
	/// Indexes AllLikeData and Text_AllLike. For class 0 it is part 1 of the member's field 2 split
	/// on '|', and for class 1 it is part 10.
	/// </summary>
	private int LikeID;
	/// <summary>
	/// Each entry is [prop id, count still available]. It is a working copy, because Prop_have is
	/// only changed in SureBT.
	/// </summary>
	private List<List<int>> PropCanSelect;
	/// <summary>
	/// Same [prop id, count] shape, holding what will be sent when SureBT is pressed.
	/// </summary>
	private List<List<int>> PropSelected;

	// Use this for initialization
	void Start () {
		// Start runs once, so listeners and fixed text are set here, while everything that depends
		// on the member is rebuilt in OnEnable.
		this.transform.Find ("CloseBT").GetComponent<Button> ().onClick.AddListener (CloseBT);
		this.transform.Find ("SureBT").GetComponent<Button> ().onClick.AddListener (SureBT);
		this.transform.Find ("SelectNumBT").GetComponent<Button> ().onClick.AddListener (SelectNumBT);

		initShow ();
		initSize ();
	}

	/// <summary>
	/// Runs on every activation. Data must be built first because OnEnableShow reads LikeID and
	/// both lists.
	/// </summary>
	void OnEnable(){
		OnEanbleData();
		OnEnableShow ();
	}

	/// <summary>
	/// 初始化文本
	/// </summary>
	void initShow(){
		this.transform.Find ("SureBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [754] [Mainload.SetData [4]];
		this.transform.Find ("SelectNumBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1201] [Mainload.SetData [4]];
	}

	/// <summary>
	/// 初始化文本大小
	/// </summary>
	void initSize(){
		// SetData[4] is the column used for every text lookup. Column 0 gets the larger font for
		// the two tips.
		if (Mainload.SetData [4] == 0) {
			this.transform.Find ("TipB").GetComponent<Text> ().fontSize = 18;
			this.transform.Find ("TipC").GetComponent<Text> ().fontSize = 18;

		} else {
			this.transform.Find ("TipB").GetComponent<Text> ().fontSize = 16;
			this.transform.Find ("TipC").GetComponent<Text> ().fontSize = 16;
		}
	}

	/// <summary>
	/// 显示数据更新
	/// </summary>
	void OnEanbleData(){
		
		// For any other MemberClass value, LikeID keeps whatever it held before.
		if (MemberClass == 0) {
			LikeID = int.Parse (Mainload.Member_King [MemberIndex] [2].Split ('|') [1]);

		} else if (MemberClass == 1) {
			LikeID = int.Parse (Mainload.Member_King_qu [MemberIndex] [2].Split ('|') [10]);
		}

		// Rebuilt on each enable, so a selection left from an earlier opening is discarded.
		PropCanSelect = new List<List<int>> ();
		PropSelected = new List<List<int>> ();

		for (int i = 0; i < Mainload.Prop_have.Count; i++) {
			// Prop_have rows are strings [id, count]. A row is kept when column 1 of its
			// AllPropdata entry equals column 0 of the member's like.
			if (Mainload.AllPropdata [int.Parse (Mainload.Prop_have [i] [0])] [1] == Mainload.AllLikeData [LikeID] [0]) {//必须为c类珍稀物
				PropCanSelect.Add (new List<int>{ int.Parse (Mainload.Prop_have [i] [0]), int.Parse (Mainload.Prop_have [i] [1]) });
			}
		}
	}

	/// <summary>
	/// 显示显示更新
	/// </summary>
	void OnEnableShow(){
		this.transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA [1021] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]);
		this.transform.Find ("TipB").GetComponent<Text> ().text = AllText.Text_UIA [1022] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]);
		this.transform.Find ("TipC").GetComponent<Text> ().text = AllText.Text_UIA [1023] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]);

		PropShow ();
	}

	/// <summary>
	/// 道具显示
	/// </summary>
	void PropShow(){
		// Destroy is deferred to the end of the frame, so childCount does not shrink during the
		// loop and every old icon gets removed.
		for (int i = 0; i < this.transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content").childCount; i++) {
			Destroy (this.transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content").GetChild (i).gameObject);
		}
		for (int i = 0; i < this.transform.Find ("AllSelected").Find ("Viewport").Find ("Content").childCount; i++) {
			Destroy (this.transform.Find ("AllSelected").Find ("Viewport").Find ("Content").GetChild (i).gameObject);
		}
		//内容大小
		this.transform.Find ("AllCanSelect").Find ("Viewport").Find ("Content").GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 50+70* Mathf.CeilToInt(PropCanSelect.Count/5f));
		this.transform.Find ("AllSelected").Find ("Viewport").Find ("Content").GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical,50+ 70 * Mathf.CeilToInt(PropSelected.Count/5f));
		//显示x选择的道具
		for (int i = 0; i < PropCanSelect.Count; i++) {
			GameObject ShowA = GameObject.Instantiate ((GameObject)Resources.Load ("AllProp/" + PropCanSelect [i] [0].ToString ())) as GameObject;
			ShowA.name = PropCanSelect [i] [0].ToString ();
			// ShowId 55 here and 56 below tell PerProp which of the two lists an icon belongs to.
			ShowA.transform.GetComponent<PerProp> ().ShowId = 55;
			ShowA.transform.GetComponent<PerProp> ().PriceInit = "1";
			ShowA.transform.Find ("Num").GetComponent<Text> ().text = PropCanSelect [i] [1].ToString ();
			ShowA.transform.SetParent (this.transform.Find ("AllCanSelect").Find("Viewport").Find("Content"));
			ShowA.transform.localScale= new Vector3(1,1,1);
			// Five columns 72 apart and rows 70 apart. For example, i = 7 gives column 2, row 1,
			// at (189, -110).
			ShowA.transform.localPosition = new Vector3 (45+72*(i%5),-40-70*Mathf.FloorToInt(i/5f), 0);
		}
		//显示改变的道具
		for (int i = 0; i < PropSelected.Count; i++) {
			GameObject ShowA = GameObject.Instantiate ((GameObject)Resources.Load ("AllProp/" + PropSelected [i] [0].ToString ())) as GameObject;
			ShowA.name = PropSelected [i] [0].ToString ();
			ShowA.transform.GetComponent<PerProp> ().ShowId = 56;
			ShowA.transform.GetComponent<PerProp> ().PriceInit = "1";
			ShowA.transform.Find ("Num").GetComponent<Text> ().text = PropSelected [i] [1].ToString ();
			ShowA.transform.SetParent (this.transform.Find ("AllSelected").Find("Viewport").Find("Content"));
			ShowA.transform.localScale= new Vector3(1,1,1);
			// Same grid as the available list, with an x offset of 42 instead of 45.
			ShowA.transform.localPosition = new Vector3 (42+72*(i%5),-40-70*Mathf.FloorToInt(i/5f), 0);
		}

		// Runs after every redraw, so the estimate always follows the current selection.
		HaoGanShow ();
	}

	/// <summary>
	/// 好感显示
	/// </summary>
	void HaoGanShow(){
		// Same expression SureBT uses, so the value shown equals the value applied.
		float HaoGan = FormuAct.Tou_Qi_Suo_Hao_HaoGanYuGu (-2, this.MemberClass, this.MemberIndex, PropSelected) *10;
		// Only a positive estimate is appended. Otherwise TipC reverts to the plain text set in
		// OnEnableShow.
		if (HaoGan > 0) {
			this.transform.Find ("TipC").GetComponent<Text> ().text = AllText.Text_UIA [1023] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]) + AllText.Text_UIA [1445] [Mainload.SetData [4]].Replace ("@", HaoGan.ToString ("f3"));
		
		} else {
			this.transform.Find ("TipC").GetComponent<Text> ().text = AllText.Text_UIA [1023] [Mainload.SetData [4]].Replace ("@", AllText.Text_AllLike [LikeID] [Mainload.SetData [4]]) ;

		}
	}
	/// <summary>
	/// 添加按钮
	/// </summary>
	public void AddBT(string PropID){
		// Hides the quantity panel opened by SelectNumBT.
		this.transform.parent.Find ("PanelF").gameObject.SetActive (false);

		int Num = Mainload.SelectNumPerAct [0];//预设数量
		for (int i = 0; i < PropCanSelect.Count; i++) {
			if (PropID == PropCanSelect [i] [0].ToString ()) {
				// If the step exceeds what is left, Num shrinks by the overshoot. For example,
				// with 3 left and a step of 5 the count becomes -2, Num becomes 3, and the entry
				// is removed.
				PropCanSelect [i] [1] = PropCanSelect [i] [1]-Num;
				if (PropCanSelect [i] [1] == 0) {
					PropCanSelect.RemoveAt (i);
					break;
				} else if (PropCanSelect [i] [1] < 0) {
					Num += PropCanSelect [i] [1];
					PropCanSelect.RemoveAt (i);
					break;
				} else {
					break;
				}
			}
		}
		// Merges into an existing selected entry with the same id, or appends a new one.
		bool Chx = false;
		for (int i = 0; i < PropSelected.Count; i++) {
			if (PropID == PropSelected [i] [0].ToString ()) {
				Chx = true;
				PropSelected [i] [1] = PropSelected [i] [1] + Num;
				break;
			}
		}
		if (!Chx) {
				PropSelected.Add (new List<int>{ int.Parse (PropID), Num });
		}
	

		PropShow ();
	}
	/// <summary>
	/// 删除按钮
	/// </summary>
	public void RemoveBT(string PropID){
		this.transform.parent.Find ("PanelF").gameObject.SetActive (false);

		int Num = Mainload.SelectNumPerAct [0];//预设数量
		// Mirror of AddBT: takes at most the selected count back out and returns it to the
		// available list.
		for (int i = 0; i < PropSelected.Count; i++) {
			if (PropID == PropSelected [i] [0].ToString ()) {
				PropSelected [i] [1] = PropSelected [i] [1]-Num;
				if (PropSelected [i] [1] == 0) {
					PropSelected.RemoveAt (i);
					break;
				} else if (PropSelected [i] [1] < 0) {
					Num += PropSelected [i] [1];
					PropSelected.RemoveAt (i);
					break;
				} else {
					break;
				}
			}
		}
		bool Chx = false;
		for (int i = 0; i < PropCanSelect.Count; i++) {
			if (PropID == PropCanSelect [i] [0].ToString ()) {
				Chx = true;
				PropCanSelect [i] [1] = PropCanSelect [i] [1] + Num;
				break;
			}
		}
		if (!Chx) {
			PropCanSelect.Add (new List<int>{ int.Parse (PropID), Num });
		}


		PropShow ();
	}

	/// <summary>
	/// Leaving without confirming loses the selection, because OnEnable rebuilds both lists next
	/// time.
	/// </summary>
	void CloseBT(){
		this.transform.parent.Find ("PanelA").gameObject.SetActive (true);
		this.transform.parent.Find ("PanelF").gameObject.SetActive (false);

		this.gameObject.SetActive (false);
	}

	void SureBT(){
		this.transform.parent.Find ("PanelF").gameObject.SetActive (false);

		// With nothing selected, only a warning tip is added and the panel stays open.
		if (PropSelected.Count > 0) {
			
			float HaoGan = FormuAct.Tou_Qi_Suo_Hao_HaoGanYuGu (-2, this.MemberClass, this.MemberIndex, PropSelected)*10;
			if (MemberClass == 0) {
				// Field 8 rises by ceil(HaoGan*1.5). For example, 2.4 gives 3.6, which rounds up
				// to 4.
				Mainload.Member_King [MemberIndex] [8] = FormulaData.YiBaiNumChange (Mainload.Member_King [MemberIndex] [8], Mathf.CeilToInt(HaoGan*1.5f).ToString(),false);
				// The relaxation change is HaoGan/40 for class 0, against HaoGan/80 for class 1
				// below.
				FormulaData.RelaxChangeShiJia (MemberIndex,HaoGan/40f,-2,MemberClass);

				this.transform.parent.parent.Find ("PerMemberKingPanel").GetComponent<PerMemberKingPanel> ().updateAll ();

			} else  if (MemberClass == 1) {
				Mainload.Member_King_qu [MemberIndex] [8] = FormulaData.YiBaiNumChange (Mainload.Member_King_qu [MemberIndex] [8], Mathf.CeilToInt(HaoGan*1.5f).ToString(),false);
				FormulaData.RelaxChangeShiJia (MemberIndex,HaoGan/80f,-2,MemberClass);

				this.transform.parent.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel> ().updateAll ();
			}


			//扣除送出的道具
			for (int i = 0; i < PropSelected.Count; i++) {
				// Each selected entry is matched to its Prop_have row by id string. The break
				// after the match keeps RemoveAt from disturbing the scan.
				for (int j = 0; j < Mainload.Prop_have.Count; j++) {
					if (Mainload.Prop_have [j] [0] == PropSelected [i] [0].ToString ()) {
						Mainload.Prop_have [j] [1] = (int.Parse (Mainload.Prop_have [j] [1]) - PropSelected [i] [1]).ToString ();
						if (int.Parse (Mainload.Prop_have [j] [1]) <= 0) {
							Mainload.Prop_have.RemoveAt (j);
						}
						//道具增加
						Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5])+PropSelected [i] [1]).ToString();
						break;
					}
				}
			}
				
			// The tip shows the estimate to two decimals and the same field 8 increase applied
			// above.
			Mainload.Tip_Show.Add (new List<string>{ "0", AllText.Text_TipShow [383] [Mainload.SetData [4]].Replace ("@", HaoGan.ToString("f2"))
					.Replace("$",Mathf.CeilToInt(HaoGan*1.5f).ToString()) });
			this.transform.parent.Find ("PanelA").gameObject.SetActive (true);
			this.gameObject.SetActive (false);
				
			

		} else {
			Mainload.Tip_Show.Add (new List<string>{"1",AllText.Text_TipShow[1][Mainload.SetData [4]]});
		}
	}

	/// <summary>
	/// Sets ActID to 0 before showing PanelF.
	/// </summary>
	void SelectNumBT(){
		this.transform.parent.Find ("PanelF").GetComponent<PropSelectNumSet> ().ActID = 0;
		this.transform.parent.Find ("PanelF").gameObject.SetActive (true);
	}
}
