/*
 * Popup panel that lets the player sell or claim a list of item id and count pairs kept in the
 * shared Mainload.FindProp_FeiXu. Each enable copies those pairs into Prop_FeiXu and redraws the
 * icon grid. Every sell or claim path changes both lists together, adds a message to
 * Mainload.Tip_Show, and calls PropShow to rebuild the icons. Single entries are sold through the
 * public SellPerClass and SellPerProp, and the whole list through the sell and claim buttons.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class OldHouseBoxPanelA : MonoBehaviour {

	//物品id、数量
	List<List<int>>Prop_FeiXu;

	/// <summary>
	/// Unity calls OnEnable before Start on the first activation, so the first grid is drawn before
	/// the listeners and labels are set. Listeners are added only here, once, and not again on
	/// later enables.
	/// </summary>
	void Start () {

		//出售按钮
		transform.Find ("SellBT").GetComponent<Button> ().onClick.AddListener(SellBT);
		//领取按钮
		transform.Find ("GetBT").GetComponent<Button> ().onClick.AddListener(GetBT);

		InitShow();
	}

	//重置弹窗后调用
	void OnEnable(){
		//缩放版
		transform.localScale = new Vector3 (0, 0, 0);

		// Data must be copied before OnEnableShow runs, because PropShow draws from Prop_FeiXu.
		OnEnableData ();

		OnEnableShow ();

		// The panel starts at scale 0 and grows to 1 over 0.3 seconds with an OutBack ease, which
		// overshoots slightly before it settles.
		transform.DOScale (1, 0.3f).SetEase (Ease.OutBack, 1f);
	}

	//初始化显示信息
	void InitShow(){

		//提示语句
		transform.Find ("TipA").GetComponent<Text> ().text=AllText.Text_UIA[1305][Mainload.SetData[4]];

		//出售按钮
		transform.Find ("SellBT").Find ("Text").GetComponent<Text> ().text=AllText.Text_UIA[412][Mainload.SetData[4]];

		//领取按钮
		transform.Find ("GetBT").Find ("Text").GetComponent<Text> ().text=AllText.Text_UIA[413][Mainload.SetData[4]];

	}

	//重置弹窗后调用
	void OnEnableData(){
		
		// Rebuilt on every enable with fresh inner lists. A sale changes both lists alike, so the
		// indexes stay matched.
		Prop_FeiXu=new List<List<int>> ();

		// Only the first two entries of each shared row are copied: the item id, then the count.
		for (int i = 0; i < Mainload.FindProp_FeiXu.Count; i++) {
			Prop_FeiXu.Add(new List<int>());  
			Prop_FeiXu[i].Add (Mainload.FindProp_FeiXu[i][0]);
			Prop_FeiXu[i].Add (Mainload.FindProp_FeiXu[i][1]);
		}

	}

	//重置显示信息
	void OnEnableShow(){

		//显示物品详情
		PropShow ();

	}

	//删除物品单独个体种类数量
	public void SellPerClass(int PropID){

		// Only the first entry matching PropID is sold. If nothing matches, nothing changes, but
		// the grid is still redrawn.
		for (int i = 0; i < Prop_FeiXu.Count; i++) {
		
			if (Prop_FeiXu[i][0] == PropID) {//物品相等就删除物品

				#region 获得金钱
				// Sells the whole stack at the unit price parsed from
				// Mainload.AllPropdata[PropID][0] times the count. For example, price "30" and
				// count 4 give 120 coins, and the tip text has its "@" replaced by 120.
				FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropID][0])*Prop_FeiXu[i][1]);
				#endregion

				#region 出售提示


				Mainload.Tip_Show.Add(new List<string>());
						Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add("0");
				Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add(AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@",(int.Parse(Mainload.AllPropdata[PropID][0])*Prop_FeiXu[i][1]).ToString()));
				#endregion

				// Removing the same index from both lists keeps them aligned, which every later
				// lookup by index relies on.
				Prop_FeiXu.RemoveAt (i);
				Mainload.FindProp_FeiXu.RemoveAt (i);

				break;

			}
		}

		PropShow ();
	}

	//删除物品个体中的单独一个
	public void SellPerProp(int PropID){
		
		for (int i = 0; i < Prop_FeiXu.Count; i++) {

			if (Prop_FeiXu[i][0] == PropID) {//物品相等就删除物品
				
				#region 获得金钱
				FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropID][0]));
				#endregion

				#region 出售提示


				Mainload.Tip_Show.Add(new List<string>());
						Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add("0");
				Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add(AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@",Mainload.AllPropdata[PropID][0]));
				#endregion

				// Sells one unit. When the count reaches zero, the entry is dropped from both
				// lists at the same index.
				Prop_FeiXu[i][1]-=1;
				Mainload.FindProp_FeiXu[i][1]-=1;

				if (Prop_FeiXu [i] [1] <= 0) {
					Prop_FeiXu.RemoveAt (i);
					Mainload.FindProp_FeiXu.RemoveAt (i);
				}

				break;

			}
		}

		PropShow ();
	}

	//显示物品飞絮详情
	void PropShow(){

		//去掉之前的
		for (int i = 0; i < transform.Find("AllProp").childCount; i++) {
			// Destroy is deferred to the end of the frame, so childCount stays fixed during this
			// loop and every old icon is removed even though new ones are added below.
			Destroy (transform.Find("AllProp").GetChild (i).gameObject);
		}

		for (int i = 0; i < Prop_FeiXu.Count; i++) {

			// Each icon prefab is loaded from Resources at "AllProp/" plus the item id, and it is
			// named after that id.
			GameObject _Add = Instantiate (Resources.Load ("AllProp/" + Prop_FeiXu [i] [0].ToString ())) as GameObject;

			_Add.name=Prop_FeiXu [i] [0].ToString ();
			_Add.transform.GetComponent<PerProp>().ShowId=16;
			_Add.transform.GetComponent<PerProp>().PriceInit="1";
			_Add.transform.Find ("Num").GetComponent<Text> ().text = Prop_FeiXu [i] [1].ToString ();
			_Add.transform.SetParent (transform.Find ("AllProp"));
			_Add.transform.localScale=new Vector3(1,1,1);
			// Six icons per row, 79 units apart horizontally and 80 vertically. For example, i = 7
			// lands in column 1, row 1, at (125, -130).
			_Add.transform.localPosition = new Vector3 (46+79*(i%6),-50-80*Mathf.FloorToInt(i/6f),0);
		}
	}

	//出售按钮
	void SellBT(){

		// allPrice adds up the same per-entry amounts paid through ChangeCoins, so one tip can
		// report the total. An empty list pays nothing and reports 0.
		int allPrice = 0;
		for (int i = 0; i < Prop_FeiXu.Count; i++) {
			//获得金钱
			FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[Prop_FeiXu[i][0]][0])*Prop_FeiXu[i][1]);
			allPrice += int.Parse (Mainload.AllPropdata [Prop_FeiXu [i] [0]] [0]) * Prop_FeiXu [i] [1];
		}

		Mainload.Tip_Show.Add(new List<string>());
				Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add("0");
		Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add(AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@",allPrice.ToString()));

		// Both the shared list and Prop_FeiXu are cleared, and the items are redrawn.
		Mainload.FindProp_FeiXu = new List<List<int>> ();
		Prop_FeiXu = new List<List<int>> ();
		PropShow ();
	}

	//领取按钮
	void GetBT(){

		// AllNum counts units, not entries: two entries with counts 3 and 4 need 7 free slots.
		int AllNum = 0;
		for (int i = 0; i < Prop_FeiXu.Count; i++) {
			//统计数量
			AllNum+=Prop_FeiXu[i][1];
		}

		//剩余格子够添加物品
		if (AllNum <= int.Parse (Mainload.FamilyData[5])) {

			// Mainload.FamilyData[5] is read as the remaining slot count, and the claim is all or
			// nothing. With 10 slots and 11 units, nothing moves.
			for (int i = 0; i < Prop_FeiXu.Count; i++) {
				//有这个物品就添加数量
				bool _isHave=false;
				for (int j = 0; j < Mainload.Prop_have.Count; j++) {
					// Inventory ids and counts are stored as strings, so the id is compared as
					// text and the count is parsed, added to, and written back.
					if(Mainload.Prop_have[j][0]==Prop_FeiXu[i][0].ToString()){
						_isHave=true;
						//数量增加
						Mainload.Prop_have[j][1]=(int.Parse(Mainload.Prop_have[j][1])+Prop_FeiXu[i][1]).ToString();
						break;
					}
				}

				if (!_isHave) {
					//增加这个物品种类
					Mainload.Prop_have.Add(new List<string>());
					Mainload.Prop_have[Mainload.Prop_have.Count-1].Add(Prop_FeiXu[i][0].ToString());
					Mainload.Prop_have[Mainload.Prop_have.Count-1].Add(Prop_FeiXu[i][1].ToString());
				}
			}

			// The remaining slots drop by the units claimed; for example, "10" minus 7 becomes
			// "3".
			Mainload.FamilyData[5]=(int.Parse(Mainload.FamilyData[5])-AllNum).ToString();

			Mainload.Tip_Show.Add(new List<string>());
					Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add("0");
			Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add(AllText.Text_TipShow[53][Mainload.SetData[4]]);

			Mainload.FindProp_FeiXu = new List<List<int>> ();
			Prop_FeiXu = new List<List<int>> ();
			PropShow ();
		} else {//否则提示

			// On failure nothing is changed. The tip entry's first field is "1" here, not the "0"
			// used on the other paths.
			Mainload.Tip_Show.Add(new List<string>());
					Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add("1");
			Mainload.Tip_Show[Mainload.Tip_Show.Count-1].Add(AllText.Text_TipShow[21][Mainload.SetData[4]]);//格子不足提示

		}
	}
}
