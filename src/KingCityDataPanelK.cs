/*
 * Shows a grid of members the player can choose from, with two tabs that each rebuild the same
 * scroll content. The first tab lists rows from Mainload.Member_now and Mainload.Member_qu, and
 * the second lists rows from Mainload.MenKe_Now. Each entry is a PerMemberBT instance whose ShowId
 * marks its source list and whose name holds its index in that list. SelectMember hands the chosen
 * class and index to the sibling PanelL, shows PanelL and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

public class KingCityDataPanelK : MonoBehaviour  //军团
{
	/// <summary>
	/// Loaded in Awake because Unity runs OnEnable before Start, and OnEnable already instantiates
	/// this prefab.
	/// </summary>
	private GameObject PerMemberA;

    void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
		transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);

		// Start runs once, after the first OnEnable, so labels and font sizes are set a single
		// time and are not refreshed on later activations.
		initSize();
		InitShow();
    }

	void OnEnable()
	{
		OnEnableShow();
		// OnEnableShow already calls SelectA, so each activation rebuilds the first tab's list,
		// and the first tab is always the one selected on opening.
		SelectA();
	}

	void initSize()
	{
		// Mainload.SetData[4] is also the column used to pick text from AllText; a value of 0
		// gives size 18, and any other value gives 16.
		if(Mainload.SetData[4]==0)
		{
			transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize=18;
			transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize=18;
		}
		else
		{
			transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize=16;
			transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize=16;
		}
	}

    void InitShow()
    {
		transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1565][Mainload.SetData[4]];

		transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1566][Mainload.SetData[4]];
		transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
    }

	void OnEnableShow()
	{
		SelectA();
	}

	void ClanMemberShow()
	{
		// Destroy takes effect at the end of the frame, so childCount does not shrink inside this
		// loop and every old entry is removed.
		for(int i=0;i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount;i++)
		{
			Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}

		// Index counts only the entries actually placed, so the grid has no gaps for filtered-out
		// rows, while a.name still holds the source index.
		int Index=0;

		for(int x=0;x<Mainload.Member_now.Count;x++)
		{
			// A row is shown only when column 6, parsed as an int, is at least
			// Mainload.OldFenjie[1] and column 15 is "0".
			if(int.Parse(Mainload.Member_now[x][6])>=Mainload.OldFenjie[1] && Mainload.Member_now[x][15]=="0")
			{
				GameObject a=Instantiate(PerMemberA);
				a.name=x.ToString();
				a.transform.GetComponent<PerMemberBT>().ShowId=172;
				a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
				a.transform.localScale=new Vector3(1f,1f,1f);
				// The grid has four columns, 92 apart, and rows 115 apart; for example, Index 5
				// gives column 1 and row 1, so the entry goes at (144, -175).
				a.transform.localPosition=new Vector3(52+92*(Index%4), -60-115*Mathf.FloorToInt(Index/4f), 0f);
				Index++;
			}
		}

        // Index is not reset here, so entries from Member_qu continue the grid after the entries
        // from Member_now.
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            if (Mainload.Member_qu[i][11] == "0")
            {

                GameObject a = Instantiate(PerMemberA);
                a.name = i.ToString();
                a.transform.GetComponent<PerMemberBT>().ShowId = 173;
                a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                a.transform.localScale = new Vector3(1f, 1f, 1f);
                a.transform.localPosition = new Vector3(52 + 92 * (Index % 4), -60 - 115 * Mathf.FloorToInt(Index / 4f), 0f);
                Index++;
            }
        }

        // The height is 60 plus 115 for each row that has started; 9 entries give ceil(2.25) = 3
        // rows, so 405, and no entries give 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60+115*Mathf.CeilToInt(Index/4f));
	}

	void MenkeShow()
	{
		for(int i=0;i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount;i++)
		{
			Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}

		int Index=0;

		for(int x=0;x<Mainload.MenKe_Now.Count;x++)
		{
			if(Mainload.MenKe_Now[x][10]=="0")
			{
				GameObject a=Instantiate(PerMemberA);
				a.name=x.ToString();
				a.transform.GetComponent<PerMemberBT>().ShowId=174;
				a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
				a.transform.localScale=new Vector3(1f,1f,1f);
				a.transform.localPosition=new Vector3(52+92*(Index%4), -60-115*Mathf.FloorToInt(Index/4f), 0f);
				Index++;
			}
		}

		transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60+115*Mathf.CeilToInt(Index/4f));
	}

	public void SelectMember(int MemberClass,int MemberIndex)
	{
		// JunNum_Help is reset to 0 before PanelL is activated, so PanelL's OnEnable shows no help
		// count and leaves QiuZhuBT interactable.
		transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().JunNum_Help=0;
		transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().MemberClass_ZhuShuai=MemberClass;
		transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().MemberIndex_ZhuShuai=MemberIndex;
		transform.parent.Find("PanelL").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}

	void SelectA()
	{
		Mainload.TiliCostIndex=1;
		// The button of the active tab is disabled, so pressing it again cannot rebuild the list;
		// both tabs also set Mainload.TiliCostIndex to 1.
		transform.Find("SelectA").GetComponent<Button>().interactable=false;
		transform.Find("SelectB").GetComponent<Button>().interactable=true;
		ClanMemberShow();
	}

	void SelectB()
	{
		Mainload.TiliCostIndex=1;
		transform.Find("SelectA").GetComponent<Button>().interactable=true;
		transform.Find("SelectB").GetComponent<Button>().interactable=false;
		MenkeShow();
	}

	void CloseBT()
	{
		gameObject.SetActive(false);
	}
}
