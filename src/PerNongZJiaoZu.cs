/*
 * Shows one farm row whose NongZID has the form "fengdi@nongz". The row shows the name, the
 * household total and the land value from NongZ_now, plus a member button for the first matching
 * ZhuangTou_now entry. The look button hands the same ID to Event_15_PanelB.
 */
using UnityEngine;
using UnityEngine.UI;


public class PerNongZJiaoZu : MonoBehaviour
{
	public string NongZID;
	private string NZName;
	private string NongHuNum;
	private string TudiNum;


	// Use this for initialization
	void Start()
	{
		transform.Find("LookBT").GetComponent<Button>().onClick.AddListener(LookBT);

		InitShow();
	}

	private void InitShow()
	{
		// For example, "2@5" gives t[0]="2" and t[1]="5". These are parsed on every lookup into
		// NongZ_now and ZhuangTou_now.
		string[] t = NongZID.Split('@');

		NZName = Mainload.NongZ_now[int.Parse(t[0])][int.Parse(t[1])][6];
		// Adds the three '|' parts of field 24, so "1|0|4" gives 5.
		NongHuNum = (int.Parse(Mainload.NongZ_now[int.Parse(t[0])][int.Parse(t[1])][24].Split('|')[0]) + 
			int.Parse(Mainload.NongZ_now[int.Parse(t[0])][int.Parse(t[1])][24].Split('|')[1]) + 
			int.Parse(Mainload.NongZ_now[int.Parse(t[0])][int.Parse(t[1])][24].Split('|')[2])).ToString();
		TudiNum = Mainload.NongZ_now[int.Parse(t[0])][int.Parse(t[1])][5];

		transform.Find("NZName").GetComponent<Text>().text = NZName;
		transform.Find("NongHu").GetComponent<Text>().text = AllText.Text_UIA[216][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(NongHuNum)));
		transform.Find("Tudi").GetComponent<Text>().text = AllText.Text_UIA[248][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(TudiNum)));
		transform.Find("LookBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[409][Mainload.SetData[4]];

		// Looks for the entry whose field 0 equals the farm's field 16. The button is named by its
		// list index y and uses ShowId 91. The return stops after the first match, so at most one
		// button is added, and none if nothing matches.
		for(int y = 0; y < Mainload.ZhuangTou_now[int.Parse(t[0])][int.Parse(t[1])].Count; y++)
        {
			if(Mainload.ZhuangTou_now[int.Parse(t[0])][int.Parse(t[1])][y][0] == Mainload.NongZ_now[int.Parse(t[0])][int.Parse(t[1])][16])
            {
				GameObject NewPerBT = Instantiate((GameObject)Resources.Load("PerMemberBT"));
				NewPerBT.name = y.ToString();
				NewPerBT.transform.GetComponent<PerMemberBT>().FengdiIndex = int.Parse(t[0]);
				NewPerBT.transform.GetComponent<PerMemberBT>().NongZIndex = int.Parse(t[1]);
				NewPerBT.transform.GetComponent<PerMemberBT>().ShowId = 91;
				NewPerBT.transform.SetParent(transform.Find("ZTShow"));
				NewPerBT.transform.localScale = new Vector3(0.6f, 0.6f, 1);
				NewPerBT.transform.localPosition = new Vector3(0, 0, 0);
				return;
			}
        }
	}

	private void LookBT()
    {
		transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<Event_15_PanelB>().NongZID = NongZID;
		// Turning PanelB off and back on makes its enable-time logic run again with the new
		// NongZID, even if it was already open.
		transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
	}
}
