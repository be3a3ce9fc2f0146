/*
 * Parses a '|'-separated name into ShijiaIndex and a member ID, then looks up the member index
 * with class 0. It spawns a PerMemberBT with ShowId 14 under "MemberShow". When AnPaiBT is
 * clicked, it hands ShijiaIndex and the member ID to the KingMemberPanelL on "PanelL", found five
 * levels up. The prefab is loaded in Awake so it is ready when Start calls InitShow.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerMemberXuanXiu : MonoBehaviour
{
    public float RelaxInitData = 0f;//休整时可以恢复的体能的初始值
    float MemberAddRelax = 0;//人物一天可以加的休整值
    int ShijiaIndex;//人物的宗门ID（-1为元罡书院，-2为皇室）
    int MemberIndex;//人物在这个宗门的ID
    string MemeberID;//人物ID
    GameObject PerMemberA;

    void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
	{
		transform.Find ("AnPaiBT").GetComponent<Button>().onClick.AddListener(AnPaiBT);
		InitData ();
		InitShow ();
	}
	void InitData()
	{
		// Example: "-2|abc" gives ShijiaIndex -2 and MemeberID "abc".
		ShijiaIndex = int.Parse (name.Split ('|') [0]);
		MemeberID = name.Split ('|') [1];
		MemberIndex = FormulaData.Get_Memberindex (ShijiaIndex, 0, MemeberID);
	}
	void InitShow()
	{
		transform.Find ("AnPaiBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [37][Mainload.SetData [4]];

		//刷新人物框
		GameObject _PerMemberA = Instantiate(PerMemberA);
		_PerMemberA.name = MemberIndex.ToString();
		_PerMemberA.transform.GetComponent<PerMemberBT>().ShowId = 14;
		_PerMemberA.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
		_PerMemberA.transform.SetParent(transform.Find("MemberShow"));
		_PerMemberA.transform.localScale = new Vector3(1f,1f,1f);
		_PerMemberA.transform.localPosition = new Vector3(0f,0f,0f);
	}
	void AnPaiBT()
	{
		// PanelL is turned off before the fields are set and on again after. This makes an
		// already-open panel go through a fresh enable with the new ShijiaIndex and MemberID in
		// place.
		transform.parent.parent.parent.parent.parent.Find ("PanelL").gameObject.SetActive (false);
		transform.parent.parent.parent.parent.parent.Find ("PanelL").GetComponent<KingMemberPanelL> ().ShijiaIndex = ShijiaIndex;
		transform.parent.parent.parent.parent.parent.Find ("PanelL").GetComponent<KingMemberPanelL> ().MemberID = MemeberID;

		transform.parent.parent.parent.parent.parent.Find ("PanelL").gameObject.SetActive (true);
	}
}
