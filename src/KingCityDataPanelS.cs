/*
 * Wires the close button and two choice buttons and fills the labels once in Start; a choice swaps
 * this panel for a sibling panel.
 */
using UnityEngine;
using UnityEngine.UI;
//查看行动城市用
public class KingCityDataPanelS : MonoBehaviour {
	void Start () {
		//==============点击退出============
		transform.Find ("CloseBT").GetComponent<Button> ().onClick.AddListener (CloseBT);
		//==============点击A============
		transform.Find ("SelectA").GetComponent<Button> ().onClick.AddListener (SelectABT);
		//==============点击B============
		transform.Find ("SelectB").GetComponent<Button> ().onClick.AddListener (SelectBBT);
		//=============赋值==================
		InitShow();
	}

	void InitShow(){
		// The second index, Mainload.SetData[4], selects the text variant, so all three labels
		// follow that one setting.
		transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA [1674] [Mainload.SetData [4]];
		transform.Find ("SelectA").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1640] [Mainload.SetData [4]];
        transform.Find("SelectB").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1491] [Mainload.SetData [4]];
	}

	void SelectABT(){
		// The sibling is looked up by name among the parent's direct children.
		transform.parent.Find ("PanelT").gameObject.SetActive (true);
		gameObject.SetActive (false);
	}

	void SelectBBT(){
		transform.parent.Find ("PanelI").gameObject.SetActive (true);
		gameObject.SetActive (false);
	}

	void CloseBT(){
		// Start runs only once, so showing the panel again does not refresh its labels.
		gameObject.SetActive (false);
	}

}
