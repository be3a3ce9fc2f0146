/*
 * Gives a title to one Member_King_qu member. Each time the panel opens, RandBT fills the input
 * with a random title. SureBT stores the title, raises field 8, records a story entry, and
 * refreshes the member panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZ_BJ : MonoBehaviour {

	public int MemberIndex;

	private string Title_KingQu;
	// Use this for initialization
	void Start () {
		this.transform.Find ("CloseBT").GetComponent<Button> ().onClick.AddListener (CloseBT);
		this.transform.Find ("RandBT").GetComponent<Button> ().onClick.AddListener (RandBT);
		this.transform.Find ("SureBT").GetComponent<Button> ().onClick.AddListener (SureBT);

		initShow ();
	}
	/// <summary>
	/// 初始化文本
	/// </summary>
	void initShow(){
		this.transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA [1773] [Mainload.SetData [4]];
		this.transform.Find ("NameInPut").Find ("Placeholder").GetComponent<Text>().text = AllText.Text_UIA [1774] [Mainload.SetData [4]];
		this.transform.Find ("SureBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [34] [Mainload.SetData [4]];
	}

	void OnEnable(){
		OnEnableShow ();
	}
	/// <summary>
	/// 输入称号
	/// </summary>
	public void InputA(){
		// Copies whatever the player typed into the title that SureBT will store.
		Title_KingQu = this.transform.Find ("NameInPut").GetComponent<InputField> ().text;
	}

	void OnEnableShow(){
		RandBT ();
	}

	void RandBT(){
		Title_KingQu = AllText.Text_AllTitleKingQu [TrueRandom.GetRanom (AllText.Text_AllTitleKingQu.Count)] [Mainload.SetData [4]];
		// SetTextWithoutNotify raises no change events, so Title_KingQu is assigned directly on
		// the line above.
		this.transform.Find ("NameInPut").GetComponent<InputField> ().SetTextWithoutNotify (Title_KingQu);

	}
	/// <summary>
	/// 确认赐称号
	/// </summary>
	void SureBT(){
		// Rejects null, an empty string and the literal "null". A rejected title only adds a
		// warning tip.
		if (Title_KingQu != "null" && Title_KingQu != null && Title_KingQu != "") {
			Mainload.Member_King_qu [MemberIndex] [26] = Title_KingQu;
						// Field 8 rises by GetRanom(50)+30 and is capped at 100 below. For
						// example, 85 plus 40 gives 125, which is stored as "100".
						Mainload.Member_King_qu [MemberIndex] [8] = Mathf.CeilToInt(float.Parse( Mainload.Member_King_qu [MemberIndex] [8] )+(TrueRandom.GetRanom (50)+30)).ToString();
			if (float.Parse (Mainload.Member_King_qu [MemberIndex] [8]) > 100) {
				Mainload.Member_King_qu [MemberIndex] [8] = "100";
			}

			// The tip is built from part 0 of field 2 and the new title.
			Mainload.Tip_Show.Add (new List<string>{ "0", AllText.Text_TipShow [391] [Mainload.SetData [4]].Replace ("@", Mainload.Member_King_qu [MemberIndex] [2].Split ('|') [0]).Replace("$",Title_KingQu) });
			this.transform.parent.Find ("PanelA").gameObject.SetActive (true);
			this.transform.parent.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel> ().updateAll();
			FormulaData.AddMemberStory (5, -2, MemberIndex, "103", Title_KingQu, "null");
			this.gameObject.SetActive (false);
		} else {
			Mainload.Tip_Show.Add (new List<string>{"1",AllText.Text_TipShow[390][Mainload.SetData [4]]});
		}
	
	}


	void CloseBT(){
		this.transform.parent.Find ("PanelA").gameObject.SetActive (true);

		this.gameObject.SetActive (false);
	}
}
