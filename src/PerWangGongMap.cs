/*
 * Sets up a clickable map label whose GameObject name is an integer index: Start hooks the button,
 * shows the entry's text and sizes it by language.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerWangGongMap : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		this.transform.GetComponent<Button>().onClick.AddListener (ClickBT);
		InitShow();
		InitSize();
	}
	
	private void InitShow(){
		this.transform.Find("Name").Find("Text").GetComponent<Text>().text = AllText.Text_FanWang[int.Parse(this.name)][Mainload.SetData[4]];
	}

	void InitSize(){
		// Language 0 gets the larger font (35) but the smaller box (130x60).
		if(Mainload.SetData[4] == 0){
			transform.Find("Name").Find("Text").GetComponent<Text>().fontSize = 35;
			this.transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(130f,60f);
		}else{
			transform.Find("Name").Find("Text").GetComponent<Text>().fontSize = 28;
			this.transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(150f,80f);
		}
	}

	void ClickBT(){
		// The click only sets shared static state: an open flag plus the clicked index.
		Mainload.isWangGPanelOpen = true;
		Mainload.WangGIndex_click = int.Parse( this.name );
	}
}
