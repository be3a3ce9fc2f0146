/*
 * On each enable, fills the child "Text" with a random AllText.LoadTip row in column
 * Mainload.SetData[4], which at Start also picks font size 22 (for 0) or 20; scale zero hides it
 * while Mainload.isFirstGame.
 */
using UnityEngine;

public class LoadGuildTip : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(Mainload.SetData[4] == 0) {
			transform.Find ("Text").GetComponent<UnityEngine.UI.Text> ().fontSize = 22;
		} else {
			transform.Find ("Text").GetComponent<UnityEngine.UI.Text> ().fontSize = 20;
		}
	}

	void OnEnable () {
		if(!Mainload.isFirstGame) {
			transform.localScale = new Vector3 (1, 1, 1);
		} else {
			transform.localScale = new Vector3 (0, 0, 0);
		}
		transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = AllText.LoadTip[TrueRandom.GetRanom(AllText.LoadTip.Count)][Mainload.SetData[4]];
	}
}
