/*
 * Shows one food prop as a selectable row: its icon, how many the player owns and a selection
 * toggle. Start runs initSize, InitData and InitShow in that order. Toggling reports the prop ID
 * and the new state to the ZupuPanelCShowD found four parents up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerFuFood : MonoBehaviour {

	public string PropID;
	public bool isSelct;
	int PropHaveNum;
	// Use this for initialization
	void Start () {
		initSize ();
		InitData ();
		InitShow ();
	}
	void InitData()
	{
		// Stays 0 when the prop is not in Prop_have; only the first matching row is used.
		PropHaveNum = 0;
		for (int a=0; a<Mainload.Prop_have.Count; a++)
		{
			if (PropID==Mainload.Prop_have[a][0])
			{
				PropHaveNum = int.Parse(Mainload.Prop_have[a][1]);
				break;
			}
		}
	}
	void initSize()
	{
		// SetData[4] also selects the text column in AllText; a value of 0 gives size 16 and any
		// other value gives 15.
		if (Mainload.SetData[4] == 0) {
			transform.Find("CunNum").GetComponent<Text> ().fontSize = 16;
		} else {
			transform.Find("CunNum").GetComponent<Text> ().fontSize = 15;
		}
	}
	void InitShow()
	{
		GameObject PropA = (GameObject)GameObject.Instantiate ((GameObject)Resources.Load ("AllProp/"+PropID));
		PropA.name = PropID;
		PropA.transform.GetComponent<PerProp> ().ShowId = 36;
		PropA.transform.GetComponent<PerProp> ().PriceInit = "1";
		PropA.transform.Find ("Num").GetComponent<Text> ().text = " ";
		PropA.transform.SetParent (transform.Find("FoodIcon"));
		PropA.transform.localScale = new Vector3 (1, 1, 1);
		PropA.transform.localPosition = new Vector3 (0, 0, 0);

		// '@' in the template is replaced by the formatted owned count.
		transform.Find("CunNum").GetComponent<Text> ().text = AllText.Text_UIA[1160][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(PropHaveNum));

		transform.Find ("SelectBT").GetComponent<Toggle> ().isOn = isSelct;
	}

	public void ChangeSelectBT()
	{
		// Acts only when the toggle differs from the cached flag, so the isOn assignment in
		// InitShow, which matches isSelct, does not notify the panel.
		if (isSelct != transform.Find ("SelectBT").GetComponent<Toggle> ().isOn) {
			isSelct = transform.Find ("SelectBT").GetComponent<Toggle> ().isOn;
			if (isSelct) {
				// Sends the prop ID as a number, with 1 for selected and 0 for cleared.
				transform.parent.parent.parent.parent.GetComponent<ZupuPanelCShowD> ().ChangeSelect (int.Parse (PropID), 1);
			} else {
				transform.parent.parent.parent.parent.GetComponent<ZupuPanelCShowD> ().ChangeSelect (int.Parse (PropID), 0);
			}
		}
	}
}
