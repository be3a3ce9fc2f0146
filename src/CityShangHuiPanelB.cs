/*
 * Lets the player choose who fills the "-1" seat in the current city's ShangHui member string.
 * SelectA and SelectB switch between two candidate lists drawn in a four-column grid: eligible
 * entries of Mainload.Member_now and Member_qu, or of Mainload.MenKe_Now. SelectBT marks the
 * chosen person as assigned, releases the previous occupant through RemoveoldMan, rewrites the
 * member string, then refreshes PanelA and hides this panel. Update redraws the current tab
 * whenever the MenKe_Now count changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CityShangHuiPanelB : MonoBehaviour
{
    int Menkelast;
    /// <summary>
    /// The tab last drawn, 0 or 1; Update redraws with it.
    /// </summary>
    int ShowID;
    /// <summary>
    /// Number of buttons placed so far. It sets each button's grid slot and the final content
    /// height.
    /// </summary>
    int AddNum;
    int CityID;
    GameObject PerMemberBTA;
    void Awake()
	{
        PerMemberBTA = Resources.Load("PerMemberBT") as GameObject;
    }
    void Start()
	{
        InitShow();
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
    }
    void OnEnable()
	{
        // Start runs after the first OnEnable, so the labels and listeners are attached after the
        // first draw.
        OnEnableData();
        OnEnableShow();
    }
    void Update()
	{
        if (Menkelast!=Mainload.MenKe_Now.Count) 
		{
            Menkelast=Mainload.MenKe_Now.Count;
            MemberShow(ShowID);
        }
    }
    public void updateShow()
	{
        OnEnableData();
        OnEnableShow();
    }
    void InitShow()
	{
        transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[676][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[100][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[267][Mainload.SetData[4]];
    }
    void OnEnableData()
	{
        CityID=int.Parse(Mainload.SceneID.Split('|')[1]);
        Menkelast=Mainload.MenKe_Now.Count;
    }
    void OnEnableShow()
	{
        // Enabling the panel always opens the first tab.
        SelectA();
    }
    void MemberShow(int show_ID)
	{
        ShowID=show_ID;
        // Removal is deferred to the end of the frame, so the loop bound stays fixed and all old
        // buttons go.
        for (int i=0; i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++) 
		{
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        AddNum=0;
        if (show_ID==0) 
		{
            for (int i=0; i<Mainload.Member_now.Count; i++)
			{
                // Field 6 must reach Mainload.OldFenjie[1], and the first code of field 12 must
                // not be "5" or "2". SelectBT writes "2@..." into field 12, so a member already
                // chosen drops out of this list.
                if (int.Parse(Mainload.Member_now[i][6])>=Mainload.OldFenjie[1]) 
				{
                    if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0]!="5"&&Mainload.Member_now[i][12].Split('|')[0].Split('@')[0]!="2") 
					{
                        GameObject PerMemberBTB=Instantiate(PerMemberBTA);
                        PerMemberBTB.name=i.ToString();
                        // ShowId is 57 for Member_now, 115 for Member_qu and 116 for MenKe_Now.
                        // The name is the index within that list alone, so buttons from different
                        // lists can share a name.
                        PerMemberBTB.transform.GetComponent<PerMemberBT>().ShowId=57;
                        PerMemberBTB.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMemberBTB.transform.localScale=new Vector3(1,1,1);
                        // Four columns: button 5 goes to x=47+87*1=134, y=-60-115*1=-175.
                        PerMemberBTB.transform.localPosition=new Vector3(47+87*(AddNum%4), -60-115*Mathf.FloorToInt(AddNum/4f), 0);
                        AddNum=AddNum+1;
                    }
                }
            }
            for (int i=0; i<Mainload.Member_qu.Count; i++) 
			{
                if (Mainload.Member_qu[i][11]=="0") 
				{
                    GameObject PerMemberBTB=Instantiate(PerMemberBTA);
                    PerMemberBTB.name=i.ToString();
                    PerMemberBTB.transform.GetComponent<PerMemberBT>().ShowId=115;
                    PerMemberBTB.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerMemberBTB.transform.localScale=new Vector3(1,1,1);
                    PerMemberBTB.transform.localPosition=new Vector3(47+87*(AddNum%4), -60-115*Mathf.FloorToInt(AddNum/4f), 0);
                    AddNum=AddNum+1;
                }
            }
        }
        else if (show_ID==1) 
		{
            for (int i=0; i<Mainload.MenKe_Now.Count; i++)
			{
                // Both part 1 and part 2 of field 9 must be "null" and field 10 must be "0".
                // SelectBT sets field 10 to "15", which hides the chosen one, and RemoveoldMan
                // sets it back to "0".
                if (Mainload.MenKe_Now[i][9].Split('|')[1]=="null"&&Mainload.MenKe_Now[i][9].Split('|')[2]=="null") 
				{
                    if (Mainload.MenKe_Now[i][10]=="0") 
					{
                        GameObject PerMemberBTB=Instantiate(PerMemberBTA);
                        PerMemberBTB.name=i.ToString();
                        PerMemberBTB.transform.GetComponent<PerMemberBT>().ShowId=116;
                        PerMemberBTB.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMemberBTB.transform.localScale=new Vector3(1,1,1);
                        PerMemberBTB.transform.localPosition=new Vector3(47+87*(AddNum%4), -60-115*Mathf.FloorToInt(AddNum/4f), 0);
                        AddNum=AddNum+1;
                    }
                }
            }
        }
        // Rows are rounded up: 5 buttons give 70+115*2=300.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70+115*Mathf.CeilToInt(AddNum/4f));
    }
    /// <summary>
    /// MemberClass 0, 1 or 2 selects Member_now, Member_qu or MenKe_Now. Any other value leaves
    /// MemberID "null" and MemberSH "0", and the seat is still rewritten with them.
    /// </summary>
    public void SelectBT(int MemberClass, int MemberIndex)
	{
        string MemberID="null";
        string MemberSH="0";
        if (MemberClass==0) 
		{
            MemberSH=Mainload.Member_now[MemberIndex][9];
            MemberID=Mainload.Member_now[MemberIndex][0];
            // The new state code "2" carries this city's id and removes the member from tab 0's
            // list.
            Mainload.Member_now[MemberIndex][12]="2@0@0@"+CityID.ToString()+"@-1|0";
            FormulaData.MemberDataChangeForState(15,1,-1,0,MemberIndex);
        }
        else if (MemberClass==1) 
		{
            MemberSH=Mainload.Member_qu[MemberIndex][8];
            MemberID=Mainload.Member_qu[MemberIndex][0];
            Mainload.Member_qu[MemberIndex][30]="2@0@0@"+CityID.ToString()+"@-1|0";
            FormulaData.MemberDataChangeForState(15,1,-1,1,MemberIndex);
        }
        else if (MemberClass==2) 
		{
            MemberSH=Mainload.MenKe_Now[MemberIndex][6];
            MemberID=Mainload.MenKe_Now[MemberIndex][0];
            // Part 0 of field 9 becomes the city id, while parts 1 and 2 are kept.
            Mainload.MenKe_Now[MemberIndex][9]=CityID.ToString()+"|"+Mainload.MenKe_Now[MemberIndex][9].Split('|')[1]+"|"+Mainload.MenKe_Now[MemberIndex][9].Split('|')[2];
            Mainload.MenKe_Now[MemberIndex][10]="15";
        }
        string[] SH_Member_Data=Mainload.ShangHui_now[CityID][0].Split('|');
        string SH_Member_Data_New="null";
        for (int i=0; i<SH_Member_Data.Length; i++) 
		{
            if (SH_Member_Data_New=="null") 
			{
                if (SH_Member_Data[i].Split('@')[0]=="-1") 
				{
                    RemoveoldMan(-1, SH_Member_Data[i].Split('@')[1].Split('^')[0], SH_Member_Data[i].Split('@')[1].Split('^')[1]);
                    SH_Member_Data_New="-1"+"@"+MemberClass.ToString()+"^"+MemberID+"@"+SH_Member_Data[i].Split('@')[2];
                }
                else
				{
                    SH_Member_Data_New=SH_Member_Data[i];
                }
            }
            else
			{
                if (SH_Member_Data[i].Split('@')[0]=="-1") 
				{
                    RemoveoldMan(-1, SH_Member_Data[i].Split('@')[1].Split('^')[0], SH_Member_Data[i].Split('@')[1].Split('^')[1]);
                    SH_Member_Data_New=SH_Member_Data_New+"|"+"-1"+"@"+MemberClass.ToString()+"^"+MemberID+"@"+SH_Member_Data[i].Split('@')[2];
                }
                else
				{
                    SH_Member_Data_New=SH_Member_Data_New+"|"+SH_Member_Data[i];
                }
            }
        }
        Mainload.ShangHui_now[CityID][0]=SH_Member_Data_New;
        // Field 3 gets the value read from the selected person's class-specific field (9, 8 or 6).
        Mainload.ShangHui_now[CityID][3]=MemberSH;
        // PanelA reloads before this panel closes, so its membership flag and ranking show the new
        // occupant.
        transform.parent.Find("PanelA").GetComponent<CityShangHuiPanelA>().UpdateShow();
        gameObject.SetActive(false);
    }
    void SelectA()
	{
        transform.Find("SelectA").GetComponent<Button>().interactable=false;
        transform.Find("SelectB").GetComponent<Button>().interactable=true;
        MemberShow(0);
    }
    void SelectB()
	{
        transform.Find("SelectA").GetComponent<Button>().interactable=true;
        transform.Find("SelectB").GetComponent<Button>().interactable=false;
        MemberShow(1);
    }
    /// <summary>
    /// An id of "null" means the seat was empty, and nothing is done. Otherwise the person is found
    /// by id in the list for their class and their state is reset: MemberDataChangeForState with
    /// state 0, or field 10 set to "0" for MenKe_Now.
    /// </summary>
    void RemoveoldMan(int ShijiaIndex, string MemberClass, string MemberID)//移除成员
	{
        // If no entry matches the id, the index stays 0 and is still passed to
        // ChangeMemberSHEndGX.
        int MemberIndex=0;
        if (MemberID!="null") 
		{
            if (MemberClass=="0") 
			{
                for (int i=0; i<Mainload.Member_now.Count; i++)
				{
                    if (MemberID==Mainload.Member_now[i][0]) 
					{
                        MemberIndex=i;
                        FormulaData.MemberDataChangeForState(0,1,-1,0,i);
                        break;
                    }
                }
            }
            else if (MemberClass=="1") 
			{
                for (int i=0; i<Mainload.Member_qu.Count; i++)
				{
                    if (MemberID==Mainload.Member_qu[i][0]) 
					{
                        MemberIndex=i;
                        FormulaData.MemberDataChangeForState(0,1,-1,1,i);
                        break;
                    }
                }
            }
            else if (MemberClass=="2") 
			{
                for (int i=0; i<Mainload.MenKe_Now.Count; i++)
				{
                    if (MemberID==Mainload.MenKe_Now[i][0]) 
					{
                        MemberIndex=i;
                        Mainload.MenKe_Now[i][10]="0";
                        break;
                    }
                }
            }
            // The city index is read again from SceneID. The class string is parsed as an int
            // here, so a class other than "0" to "2" skips the search but still reaches this call.
            FormulaData.ChangeMemberSHEndGX(int.Parse(Mainload.SceneID.Split('|')[1]), ShijiaIndex, int.Parse(MemberClass), MemberIndex);
        }
    }
    void CloseBT()
	{
        transform.gameObject.SetActive(false);
    }
}
