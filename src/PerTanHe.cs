/*
 * Shows one selectable event as a button inside one of three panels four parents up, chosen by
 * ShowID. Clicking stores the button's TanHeID, EventID and isTrue in that panel. Every fixed
 * step, each button disables itself when the panel's TanHeEventIDSelect equals its TanHeID and
 * enables itself otherwise. As a result, the picked choice cannot be clicked again, and a
 * previously picked one becomes clickable once the selection moves on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PerTanHe : MonoBehaviour {

	public int ShowID;
	/// <summary>
	/// Expected as two integers joined by '|': the event ID first, then TanHeID. Any other shape
	/// makes InitData fail.
	/// </summary>
	public string EventID_TanHeEventID;
	public bool isTrue;

	int EventID;
	int TanHeID;

	// Use this for initialization
	void Start () {
		// The listener is added in Start, so clicks only reach ClickBT once this component has
		// started.
		transform.GetComponent<Button> ().onClick.AddListener (ClickBT);

		InitData ();
		InitShow ();
		InitSize ();
	}

	void FixedUpdate () {
		UpdateShow ();
	}

	void InitData()
	{
		EventID = int.Parse (EventID_TanHeEventID.Split ('|') [0]);
		TanHeID = int.Parse (EventID_TanHeEventID.Split ('|') [1]);
	}

	void InitShow()
	{
		// The label is the part of the event text before its first '|'.
		transform.Find ("Text").GetComponent<Text> ().text = AllText.Text_AllMemberEvent [EventID] [Mainload.SetData [4]].Split ('|') [0];
		if (isTrue) {
			// A suffix from Text_UIA is appended when isTrue is set.
			transform.Find ("Text").GetComponent<Text> ().text = transform.Find ("Text").GetComponent<Text> ().text + AllText.Text_UIA [1285] [Mainload.SetData [4]]; //(真的)
		}
	}

	void InitSize()
	{
		// Font size 18 for text column 0 of Mainload.SetData[4], and 15 for any other column.
		if (Mainload.SetData [4] == 0) {
			transform.Find ("Text").GetComponent<Text> ().fontSize = 18;
		} else {
			transform.Find ("Text").GetComponent<Text> ().fontSize = 15;
		}
	}

	void UpdateShow()
	{
		if (ShowID == 0) {
			if (transform.parent.parent.parent.parent.GetComponent<XianDataPanelJ> ().TanHeEventIDSelect == TanHeID) {
				// Assigns only when the state actually changes, so unchanged buttons are left
				// alone each step.
				if (transform.GetComponent<Button> ().interactable) {
					transform.GetComponent<Button> ().interactable = false;
				}
			}else if (transform.GetComponent<Button> ().interactable == false) {
				transform.GetComponent<Button> ().interactable = true;
			}
		} else if (ShowID == 1) {
			if (transform.parent.parent.parent.parent.GetComponent<CityDataPanelJ> ().TanHeEventIDSelect == TanHeID) {
				if (transform.GetComponent<Button> ().interactable) {
					transform.GetComponent<Button> ().interactable = false;
				}
			}else if (transform.GetComponent<Button> ().interactable == false) {
				transform.GetComponent<Button> ().interactable = true;
			}
		} else if (ShowID == 2) {
			if (transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelG> ().TanHeEventIDSelect == TanHeID) {
				if (transform.GetComponent<Button> ().interactable) {
					transform.GetComponent<Button> ().interactable = false;
				}
			}else if (transform.GetComponent<Button> ().interactable == false) {
				transform.GetComponent<Button> ().interactable = true;
			}
		}
	}

	void ClickBT()
	{
		// ShowID 0, 1 and 2 pick XianDataPanelJ, CityDataPanelJ and KingCityDataPanelG. For any
		// other value a click does nothing.
		if (ShowID == 0) {
			transform.parent.parent.parent.parent.GetComponent<XianDataPanelJ> ().TanHeEventIDSelect = TanHeID;
			transform.parent.parent.parent.parent.GetComponent<XianDataPanelJ> ().EventIDSelect = EventID;
			transform.parent.parent.parent.parent.GetComponent<XianDataPanelJ> ().isTrueSelect = isTrue;
		} else if (ShowID == 1) {
			transform.parent.parent.parent.parent.GetComponent<CityDataPanelJ> ().TanHeEventIDSelect = TanHeID;
			transform.parent.parent.parent.parent.GetComponent<CityDataPanelJ> ().EventIDSelect = EventID;
			transform.parent.parent.parent.parent.GetComponent<CityDataPanelJ> ().isTrueSelect = isTrue;
		} else if (ShowID == 2) {
			transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelG> ().TanHeEventIDSelect = TanHeID;
			transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelG> ().EventIDSelect = EventID;
			transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelG> ().isTrueSelect = isTrue;
		}
	}

}
