/*
 * Fills one selectable row for farm NongZ_now[FengDi_Index][NongZ_Index], showing field 6 as the
 * name and field 5 inside a text template. Toggle changes go to Event_20_PanelPQ four parents up.
 * Both public indexes must be set before Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class PerNongZForEnemy : MonoBehaviour
{
	public int FengDi_Index;
	public int NongZ_Index;

	private string Name_NongZ;
	private string MianJi_NongZ;
	private string NongHu_NongZ;


	// Use this for initialization
	void Start()
	{
		InitData();
		InitShow();
	}

	private void InitData()
	{
		Name_NongZ = Mainload.NongZ_now[FengDi_Index][NongZ_Index][6];
		MianJi_NongZ = Mainload.NongZ_now[FengDi_Index][NongZ_Index][5];
		// Field 24 holds three '|'-separated integers that are added together, so "3|5|2" gives
		// "10".
		NongHu_NongZ = (int.Parse(Mainload.NongZ_now[FengDi_Index][NongZ_Index][24].Split('|')[0]) + int.Parse(Mainload.NongZ_now[FengDi_Index][NongZ_Index][24].Split('|')[1]) + int.Parse(Mainload.NongZ_now[FengDi_Index][NongZ_Index][24].Split('|')[2])).ToString();
	}

	private void InitShow()
	{
		transform.Find("Name").GetComponent<Text>().text = Name_NongZ;
		transform.Find("MianJi").GetComponent<Text>().text = AllText.Text_UIA[1580][Mainload.SetData[4]].Replace("@", MianJi_NongZ);
	}

	public void SelectThis()
	{
		// Sends 1 when the toggle is on and 0 when it is off, with the same two indexes.
		if (transform.Find("SelectBT").GetComponent<Toggle>().isOn)
		{
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelPQ>().SelectNongZ(FengDi_Index, NongZ_Index, 1);
        }
        else
        {
			transform.parent.parent.parent.parent.GetComponent<Event_20_PanelPQ>().SelectNongZ(FengDi_Index, NongZ_Index, 0);
		}

	}
}
