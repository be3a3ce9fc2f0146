/*
 * Shows and edits the link stored in one Member_King record's fields 29 and 30. Field 29 is
 * "index|id", or "-2|null" when empty. OnEnableData parses it and resolves the linked member
 * through Get_Memberindex. OnEnableShow then draws that member's icon, a tip, and the four values
 * held in field 30. When no linked member resolves, it shows zeros and resets both fields.
 * ChangeBT hands the member to PanelK, and CancelBT clears the link in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZ_BH : MonoBehaviour {

	public int MemberIndex;

	/// <summary>
	/// -2 means no link. -1, -100 and values of zero or more select the icon style below.
	/// </summary>
	private int ShijiaIndex_Teacher;
	/// <summary>
	/// Stays -1 when there is no link. Any negative value is treated as unlinked when drawing.
	/// </summary>
	private int MemberIndex_Teacher;
	/// <summary>
	/// Prefab loaded once, and instantiated for each icon drawn.
	/// </summary>
	private GameObject PerTeacherA;

	void Awake(){
		PerTeacherA = (GameObject)Resources.Load ("PerMemberBT");
	}

	// Use this for initialization
	void Start () {
		this.transform.Find ("CloseBT").GetComponent<Button> ().onClick.AddListener (CloseBT);
		this.transform.Find ("ChangeBT").GetComponent<Button> ().onClick.AddListener (ChangeBT);
		this.transform.Find ("CancelBT").GetComponent<Button> ().onClick.AddListener (CancelBT);

		initShow ();
		InitSize ();
	}

	void OnEnable(){
		OnEnableData ();
		OnEnableShow ();
	}

	/// <summary>
	/// 初始化文本
	/// </summary>
	void initShow(){
		this.transform.Find ("TipA").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [736] [Mainload.SetData [4]];
		this.transform.Find ("CancelBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1391] [Mainload.SetData [4]];

	}
	/// <summary>
	/// 初始化文字大小
	/// </summary>
	void InitSize(){
		if (Mainload.SetData [4] == 0) {
			this.transform.Find ("DataA").GetComponent<Text> ().fontSize = 18;
			this.transform.Find ("DataB").GetComponent<Text> ().fontSize = 18;
			this.transform.Find ("DataC").GetComponent<Text> ().fontSize = 18;
			this.transform.Find ("DataD").GetComponent<Text> ().fontSize = 18;
			this.transform.Find ("DataA").localPosition = new Vector3 (-362, this.transform.Find ("DataA").localPosition.y, 0);
			this.transform.Find ("DataC").localPosition = new Vector3 (-362, this.transform.Find ("DataC").localPosition.y, 0);

		} else {
			this.transform.Find ("DataA").GetComponent<Text> ().fontSize = 16;
			this.transform.Find ("DataB").GetComponent<Text> ().fontSize = 16;
			this.transform.Find ("DataC").GetComponent<Text> ().fontSize = 16;
			this.transform.Find ("DataD").GetComponent<Text> ().fontSize = 16;
			this.transform.Find ("DataA").localPosition = new Vector3 (-385, this.transform.Find ("DataA").localPosition.y, 0);
			this.transform.Find ("DataC").localPosition = new Vector3 (-385, this.transform.Find ("DataC").localPosition.y, 0);

		}
	}

	/// <summary>
	/// Reset first, so an empty field 29 cannot leave the previous member's link showing.
	/// </summary>
	void OnEnableData(){
		//先清除本陪同的同僚关系
		ShijiaIndex_Teacher = -2;
		MemberIndex_Teacher = -1;
	
		if (Mainload.Member_King [MemberIndex] [29] != "-2|null") {

			ShijiaIndex_Teacher = int.Parse(Mainload.Member_King [MemberIndex] [29].Split ('|')[0]);
			// The result is the linked member's index, and a negative result makes OnEnableShow
			// take the unlinked branch.
			MemberIndex_Teacher =  FormulaData.Get_Memberindex (ShijiaIndex_Teacher, 0, Mainload.Member_King [MemberIndex] [29].Split ('|')[1]);
		}

	}

	void OnEnableShow(){

		//根据上司显示
		for (int i = 0; i < this.transform.Find ("IconShow").childCount; i++) {
			Destroy (this.transform.Find ("IconShow").GetChild (i).gameObject);
		}

		if (MemberIndex_Teacher >= 0) {
			//太宰免职
			if (ShijiaIndex_Teacher == -1) {
				GameObject ShowA = GameObject.Instantiate (PerTeacherA);
				ShowA.name = MemberIndex_Teacher.ToString ();
				ShowA.transform.GetComponent<PerMemberBT> ().ShowId = 15;
				ShowA.transform.SetParent (this.transform.Find("IconShow"));
				ShowA.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				ShowA.transform.localPosition = new Vector3 (0, 0, 0);
			}
			//失踪不知
			else if (ShijiaIndex_Teacher == -100) {
				GameObject ShowA = GameObject.Instantiate (PerTeacherA);
				ShowA.name = MemberIndex_Teacher.ToString ();
				ShowA.transform.GetComponent<PerMemberBT> ().ShowId = 1;
				ShowA.transform.SetParent (this.transform.Find("IconShow"));
				ShowA.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				ShowA.transform.localPosition = new Vector3 (0, 0, 0);
			}
			//其他市
			else if(ShijiaIndex_Teacher >=0 ){
				GameObject ShowA = GameObject.Instantiate (PerTeacherA);
				ShowA.name = MemberIndex_Teacher.ToString ();
				ShowA.transform.GetComponent<PerMemberBT> ().ShowId = 14;
				ShowA.transform.GetComponent<PerMemberBT> ().ShijiaIndex = ShijiaIndex_Teacher;
				ShowA.transform.SetParent (this.transform.Find("IconShow"));
				ShowA.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				ShowA.transform.localPosition = new Vector3 (0, 0, 0);
			}

		
		    


			// Uses parts 1 and 2 of the '@'-split first segment of field 9. "4" and "1" choose
			// text 1775, otherwise 1776, and the same test picks 1777 or 1778 in the unlinked
			// branch.
			if (Mainload.Member_King [MemberIndex] [9].Split ('|') [0].Split ('@') [1] == "4" && Mainload.Member_King [MemberIndex] [9].Split ('|') [0].Split ('@') [2] == "1") {
							this.transform.Find ("TipB").GetComponent<Text> ().text = AllText.Text_UIA [1775] [Mainload.SetData [4]];
			} else {
							this.transform.Find ("TipB").GetComponent<Text> ().text = AllText.Text_UIA [1776] [Mainload.SetData [4]];
			}
			this.transform.Find ("ChangeBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [210] [Mainload.SetData [4]];
			this.transform.Find ("CancelBT").gameObject.SetActive (true);



			// Field 30 holds four '|'-separated numbers. For example, "1.5|0|2|3.25" shows as
			// 1.50, 0.00, 2.00 and 3.25.
			this.transform.Find ("DataA").GetComponent<Text> ().text =AllText.Text_UIA [143] [Mainload.SetData [4]].Replace ("@",float.Parse(Mainload.Member_King [MemberIndex] [30].Split ('|')[0]).ToString("f2"));
			this.transform.Find ("DataB").GetComponent<Text> ().text = AllText.Text_UIA [144] [Mainload.SetData [4]].Replace ("@", float.Parse(Mainload.Member_King [MemberIndex] [30].Split ('|')[1]).ToString("f2"));
			this.transform.Find ("DataC").GetComponent<Text> ().text = AllText.Text_UIA [145] [Mainload.SetData [4]].Replace ("@", float.Parse(Mainload.Member_King [MemberIndex] [30].Split ('|')[2]).ToString("f2"));
			this.transform.Find ("DataD").GetComponent<Text> ().text = AllText.Text_UIA [146] [Mainload.SetData [4]].Replace ("@", float.Parse(Mainload.Member_King [MemberIndex] [30].Split ('|')[3]).ToString("f2"));


		} else {

			if (Mainload.Member_King [MemberIndex] [9].Split ('|') [0].Split ('@') [1] == "4" && Mainload.Member_King [MemberIndex] [9].Split ('|') [0].Split ('@') [2] == "1") {
							this.transform.Find ("TipB").GetComponent<Text> ().text = AllText.Text_UIA [1777] [Mainload.SetData [4]];
			} else {
							this.transform.Find ("TipB").GetComponent<Text> ().text = AllText.Text_UIA [1778] [Mainload.SetData [4]];
			}
			this.transform.Find ("ChangeBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [209] [Mainload.SetData [4]];
			this.transform.Find ("CancelBT").gameObject.SetActive (false);

			this.transform.Find ("DataA").GetComponent<Text> ().text =AllText.Text_UIA [143] [Mainload.SetData [4]].Replace ("@","0" );
			this.transform.Find ("DataB").GetComponent<Text> ().text = AllText.Text_UIA [144] [Mainload.SetData [4]].Replace ("@", "0" );
			this.transform.Find ("DataC").GetComponent<Text> ().text = AllText.Text_UIA [145] [Mainload.SetData [4]].Replace ("@", "0");
			this.transform.Find ("DataD").GetComponent<Text> ().text = AllText.Text_UIA [146] [Mainload.SetData [4]].Replace ("@", "0");

			// A stored link that no longer resolves is cleared just by opening the panel, so the
			// zeros shown match the saved data.
			if (Mainload.Member_King [MemberIndex] [29] != "-2|null") {
				Mainload.Member_King [MemberIndex] [29] = "-2|null";
				Mainload.Member_King [MemberIndex] [30] = "0|0|0|0";
			}
		}
	}

	/// <summary>
	/// 更换的按钮
	/// </summary>
	void ChangeBT(){

		// Set before activation, so PanelK already has the member when it becomes active.
		this.transform.parent.Find ("PanelK").GetComponent<Act_MemberHZ_BK> ().MemberIndex_king = this.MemberIndex;
		this.transform.parent.Find ("PanelK").gameObject.SetActive (true);

		this.gameObject.SetActive (false);
	}
	/// <summary>
	/// 解除关系
	/// </summary>
	void CancelBT(){
		
		// The panel stays active, so OnEnable will not fire again. Data and display are rerun
		// directly instead.
		Mainload.Member_King [MemberIndex] [29] = "-2|null";
		Mainload.Member_King [MemberIndex] [30] = "0|0|0|0";
		//显示
		OnEnableData ();
		OnEnableShow ();
	}

	void CloseBT(){
		this.transform.parent.Find ("PanelA").gameObject.SetActive (true);

		this.gameObject.SetActive (false);
	}
}
