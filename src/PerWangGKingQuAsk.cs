/*
 * Sets up a clickable list entry whose GameObject name must parse as an integer index. On Start it
 * hooks the click, writes the entry's labels in the current language and picks font sizes; a click
 * passes the index upward.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerWangGKingQuAsk : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		this.transform.GetComponent<Button>().onClick.AddListener(ClickBT);
		InitShow();
		initSize();
	}
	
	private void InitShow(){
		this.transform.Find("Name").GetComponent<Text>().text = AllText.Text_FanWang[int.Parse(this.name)][ Mainload.SetData[4] ];
		// The '@' placeholder takes the text before the first '~' in the city entry with the same
		// index.
		this.transform.Find("FanWei").GetComponent<Text>().text = AllText.Text_UIA[1620][ Mainload.SetData[4] ].Replace("@",AllText.Text_City[int.Parse(this.name)][Mainload.SetData[4]].Split('~')[0]);
	}

	void initSize(){
		if(Mainload.SetData[4] == 0){
			this.transform.Find("Name").GetComponent<Text>().fontSize = 18;
			this.transform.Find("FanWei").GetComponent<Text>().fontSize = 18;
		}else{
			this.transform.Find("Name").GetComponent<Text>().fontSize = 16;
			this.transform.Find("FanWei").GetComponent<Text>().fontSize = 16;
		}
	}

	void ClickBT(){
		// Requires the panel script four parents up, or this throws.
		this.transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelN>().SelectFanWang( int.Parse( this.name) );
	}
}
