/*
 * Shows one member as an entry that can be reported. Start wires the button, finds the member's
 * index from ShijiaIndex and MemeberID, then places a PerMemberBT card under "MemberShow".
 * Pressing the button notifies the panel four parents up and records a story and a TanHe event for
 * the member.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerGuanShenCha : MonoBehaviour {

	public int ShijiaIndex;
	public string MemeberID;

	int MemberIndex;
	GameObject PerMemberA;
	void Awake()
	{
		// Loaded in Awake so the prefab is ready before Start builds the card.
		PerMemberA = (GameObject)Resources.Load ("PerMemberBT");
	}
	// Use this for initialization
	void Start () {
		transform.Find ("BaoBT").GetComponent<Button> ().onClick.AddListener (BaoBT);
		InitData ();
		InitShow ();
	}
	void InitData()
	{
		MemberIndex = FormulaData.Get_Memberindex (ShijiaIndex, 0, MemeberID);
	}
	
	void InitShow()
	{
		transform.Find ("BaoBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1703] [Mainload.SetData [4]];
		GameObject shouWei = (GameObject)GameObject.Instantiate (PerMemberA);
		shouWei.name = MemberIndex.ToString ();
		// Card mode follows ShijiaIndex: -1 gives 15, -100 gives 1, 0 or more gives 14; any other
		// negative keeps the prefab's ShowId.
		if (ShijiaIndex == -1) {
			shouWei.transform.GetComponent<PerMemberBT>().ShowId = 15;
		} else if (ShijiaIndex == -100) {
			shouWei.transform.GetComponent<PerMemberBT>().ShowId = 1;
		} else if (ShijiaIndex >= 0) {
			shouWei.transform.GetComponent<PerMemberBT>().ShowId = 14;
		}
		shouWei.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
		shouWei.transform.SetParent(transform.Find("MemberShow"));
		shouWei.transform.localScale = new Vector3(1,1,1);
		shouWei.transform.localPosition = new Vector3(0,0,0);
	}

	void BaoBT()
	{
		// The message argument is "ShijiaIndex|MemeberID", e.g. "-1|" followed by the ID.
		transform.parent.parent.parent.parent.gameObject.SendMessage ("ShangBao", ShijiaIndex.ToString () + "|" + MemeberID);

		int JingChengIndex = FormulaData.Get_Memberindex (-1,0,Mainload.Guan_JingCheng[0][3].Split ('|')[1]);
		// Kept as "null" when the member named in Guan_JingCheng[0][3] is not found.
		string NameJingCheng = "null";
		if (JingChengIndex >= 0) {
			NameJingCheng = Mainload.Member_now[JingChengIndex][4].Split('|')[0];
		}
		// A story is added only for ShijiaIndex -1 (type 0) or 0 and above (type 2); for -100 only
		// the event below is recorded.
		if (ShijiaIndex >= 0) {
			FormulaData.AddMemberStory (2, ShijiaIndex, MemberIndex, FormulaData.GetTanheID (8), FormulaData.GetShijiaName(-1,false), NameJingCheng);
		} else if (ShijiaIndex == -1) {
			FormulaData.AddMemberStory (0, ShijiaIndex, MemberIndex, FormulaData.GetTanheID (8), FormulaData.GetShijiaName(-1,false), NameJingCheng);
		}
		CreateMemberEvent.AddEvent_TanHe ("8", ShijiaIndex, 0, MemberIndex, -1, Mainload.Guan_JingCheng[0][3].Split ('|')[1]);
	}
}
