/*
 * A row for one member: an entry of Member_King when Member_Class is 0, or of Member_King_qu when
 * it is 1, at MemberIndex. It shows a PerMemberBT portrait and two buttons. SelectA writes the
 * class and index into KingPanelD (ShowID 0) or KingCityDataPanelQ (any other ShowID) and turns
 * that panel on. SelectB removes the member and calls UpdateShow on KingPanelC or
 * KingCityDataPanelO. ShowID, Member_Class and MemberIndex must be set before Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class PerOldKingMemberAct : MonoBehaviour
{
	public int ShowID;
	public int Member_Class;
	public int MemberIndex;

	private GameObject PerMemberBTA;

	private void Awake()
	{
		// The prefab is loaded once here and copied in initShow.
		PerMemberBTA = (GameObject)Resources.Load(@"PerMemberBT");
	}

	// Use this for initialization
	void Start()
	{
		transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
		transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);

		initShow();
	}

	private void initShow()
	{
		GameObject NewPerBT = Instantiate(PerMemberBTA);
		NewPerBT.name = MemberIndex.ToString();

		// Class 0 uses ShowId 110 and class 1 uses 111. Any other class keeps the prefab's ShowId.
		if (Member_Class == 0)
		{
			NewPerBT.transform.GetComponent<PerMemberBT>().ShowId = 110;
		}
		else if (Member_Class == 1)
		{
			NewPerBT.transform.GetComponent<PerMemberBT>().ShowId = 111;
		}

		NewPerBT.transform.SetParent(transform.Find("MemberShow"));
		NewPerBT.transform.localScale = new Vector3(1, 1, 1);
		NewPerBT.transform.localPosition = new Vector3(0, 0, 0);

		if(Member_Class == 0)
        {
			// Part 4 of the '|'-split field 2 picks the label: "0" and "1" get different texts,
			// and any other value leaves the label as it was.
			if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "0")
			{
				transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1163][Mainload.SetData[4]];
			}
			else if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "1")
			{
				transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1164][Mainload.SetData[4]];
			}

			// For class 0, SelectA is clickable only when field 3 is at least OldFenjie[1]. For
			// example, 18 against 16 enables it and 15 disables it.
			if (int.Parse(Mainload.Member_King[MemberIndex][3]) >= Mainload.OldFenjie[1])
            {
				transform.Find("SelectA").GetComponent<Button>().interactable = true;
			}
            else
            {
				transform.Find("SelectA").GetComponent<Button>().interactable = false;
			}
			
			transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1166][Mainload.SetData[4]];
		}
        else if (Member_Class == 1)
        {
			// For class 1, SelectA is clickable only when part 1 of field 2 is not "-1".
			if (Mainload.Member_King_qu[MemberIndex][2].Split('|')[1] != "-1")
			{
				transform.Find("SelectA").GetComponent<Button>().interactable = true;
			}
			else
			{
				transform.Find("SelectA").GetComponent<Button>().interactable = false;
			}

			if (Mainload.Member_King_qu[MemberIndex][2].Split('|')[4] == "0")
			{
				transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1163][Mainload.SetData[4]];
			}
			else if (Mainload.Member_King_qu[MemberIndex][2].Split('|')[4] == "1")
			{
				transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1164][Mainload.SetData[4]];
			}

			transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1165][Mainload.SetData[4]];
		}
	}

	private void SelectABT()
    {
        if (ShowID == 0)
        {
			transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<KingPanelD>().MemberClass_Maryy = Member_Class;
			transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<KingPanelD>().MemberKingIndex_Marry = MemberIndex;
			transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
		}
        else
        {
			transform.parent.parent.parent.parent.parent.Find("PanelQ").GetComponent<KingCityDataPanelQ>().MemberClass_Maryy = Member_Class;
			transform.parent.parent.parent.parent.parent.Find("PanelQ").GetComponent<KingCityDataPanelQ>().MemberKingIndex_Marry = MemberIndex;
			transform.parent.parent.parent.parent.parent.Find("PanelQ").gameObject.SetActive(true);
		}
	}

	private void SelectBBT()
    {
		if (Member_Class == 0)
		{
			// RemoveAt shifts every later entry down by one. Rows built earlier then point at
			// shifted entries until the panel is refreshed below.
			Mainload.Member_King.RemoveAt(MemberIndex);
		}
		else if (Member_Class == 1)
		{
			FormuAct.Member_BeiXiu(-2, MemberIndex, false, true);
		}

		// The list panel to refresh is four parents up, while SelectABT looks for its panels five
		// parents up.
		if(ShowID == 0)
        {
			transform.parent.parent.parent.parent.GetComponent<KingPanelC>().UpdateShow();
		}
        else
        {
			transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelO>().UpdateShow();
        }
	}
}
