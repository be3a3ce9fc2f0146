/*
 * Fills one task line's text from Mainload.TaskHD_Now, using the GameObject's name as the task
 * index. It then asks the BigEventPanel four parents up to resize. A click records this task in
 * Mainload so the task info panel opens for it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PerTaskKing : MonoBehaviour {

	string TaskDataName;

	int TaskIndex;
	int TaskID;

	bool isEnd;

	// Use this for initialization
	void Start () {
		transform.GetComponent<Button> ().onClick.AddListener (ClickBT);
		InitShow ();
	}

	void InitShow()
	{
		isEnd = false;
		TaskIndex = int.Parse (name);//编号根据排序改变
		TaskID = int.Parse (Mainload.TaskHD_Now [TaskIndex] [0]);
		// For tasks 86 and 87, column 1 holds two numbers joined by '|'. When the second is -1 the
		// city's own record is checked; otherwise sub-record I + 1 is checked.
		if (TaskID == 86 || TaskID == 87) {
			int W = int.Parse (Mainload.TaskHD_Now [TaskIndex] [1].Split ('|') [0]);
			int I = int.Parse (Mainload.TaskHD_Now [TaskIndex] [1].Split ('|') [1]);
			if (I == -1) {
				if (Mainload.CityData_now [W] [0] [0].Split ('|') [0] == "-1") {
					isEnd = true;//是否已经归顺
				} else {
					TaskDataName = AllText.Text_City [W] [Mainload.SetData [4]].Split ('~') [0];
				}
			} else {
				if (Mainload.CityData_now [W] [I + 1] [5].Split ('|') [0] == "-1") {
					isEnd = true;//是否已经灭亡
				} else {
					TaskDataName = AllText.Text_City [W] [Mainload.SetData [4]].Split ('~') [1].Split ('|') [I];
				}
			}
		} 
		if (isEnd == false) {
			// TaskDataName is set only for tasks 86 and 87, and '^' in the template is replaced
			// with it.
			transform.GetComponent<Text> ().text = AllText.Text_AllShijiaEvent_Auto [TaskID] [Mainload.SetData [4]].Split ('|') [0].Replace ("^", TaskDataName);
		} else {
			transform.GetComponent<Text> ().text = AllText.Text_UIA [971] [Mainload.SetData [4]];
		}

		// Layout is rebuilt first so updateSize sees this text's new size.
		LayoutRebuilder.ForceRebuildLayoutImmediate (transform.GetComponent<RectTransform> ());
		transform.parent.parent.parent.parent.GetComponent<BigEventPanel> ().updateSize ();
	}

	void ClickBT()
	{
		// The index is prefixed with "1|" and stored as text.
		Mainload.TaskData_Click = "1|" + TaskIndex.ToString ();
		Mainload.isTaskInfoPanelOpen = true;
	}
	
}
