/*
 * Builds one entry from its own GameObject name, which holds a prop resource name and a value
 * separated by '@'. On Start it writes the value into the JinDu label and places a copy of the
 * matching prop prefab under the Show child.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
public class PerBookStudy : MonoBehaviour
{
	void Start ()
	{
		initShow ();
	}
	void initShow ()
	{
		// The name needs an '@', or index 1 throws. For example, "Sword@100" splits into
		// {"Sword","100"}.
		string[] Allmessage = this.name.Split ('@');
		// Only the exact string "100" gets the colour tag.
		if (Allmessage [1] == "100") {
			transform.Find ("JinDu").GetComponent<Text> ().text = "<color=#387E3Aff>" + AllText.Text_UIA [1156] [Mainload.SetData [4]].Replace ("@", Allmessage [1]) + "</color>";
		} else {
			transform.Find ("JinDu").GetComponent<Text> ().text = AllText.Text_UIA [1156] [Mainload.SetData [4]].Replace ("@", Allmessage [1]);
		}

		GameObject PropPrefab = Instantiate (Resources.Load ("AllProp/" + Allmessage [0])) as GameObject;
		PropPrefab.name = Allmessage [0];
		PropPrefab.transform.GetComponent <PerProp> ().ShowId = 34;
		PropPrefab.transform.GetComponent <PerProp> ().PriceInit = "1";
		PropPrefab.transform.Find ("Num").GetComponent <Text> ().text = " ";
		PropPrefab.transform.SetParent (transform.Find ("Show"));
		// SetParent keeps the world transform by default, so the scale and position are reset
		// afterwards.
		PropPrefab.transform.localScale = new Vector3 (1f, 1f, 1f);
		PropPrefab.transform.localPosition = new Vector3 (0, 0, 0);
	}
}
