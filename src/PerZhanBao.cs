/*
 * Drives one row of a war-report list. It reads a '|'-separated ZhanBaoData string and finds the
 * entry with the same "city|xian" key in the shared Mainload.WarEvent_Now list. From that entry
 * and EventID it fills the row's title, force summary, info text and two button labels from the
 * AllText tables. If no entry matches, the row asks the Event_10_PanelA four levels up to ReSalve
 * and destroys itself. ActABT settles the event directly through FormulaData, removes the war
 * entry and calls ReSalve, while ActBBT leaves the data alone and opens a sibling detail panel
 * five levels up with the row's key and ids.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerZhanBao : MonoBehaviour
{
	/// <summary>
	/// Must be set before Start runs. Its fields, split on '|', are: 0 city id, 1 xian id (-1
	/// selects city-level data rather than a xian), 2 event id, 3 a member id, and 4 and 5, which
	/// are copied into GuanData_LG. Fields 0 to 2 go through int.Parse, so a non-numeric value
	/// there, or fewer than six fields, throws in initData.
	/// </summary>
	public string ZhanBaoData;
	private int CityID;
	private int XianID;
	/// <summary>
	/// Chooses the texts in initShow and the branch taken in ActABT and ActBBT. initShow has
	/// branches for 0 to 17; any other value leaves the prefab texts as they are.
	/// </summary>
	private int EventID;
	/// <summary>
	/// Compared as a string with column 0 of Mainload.Member_now rows. For EventID 7 it names a
	/// member in the info text and is handed to PanelG.
	/// </summary>
	private string MemberID_Event;
	/// <summary>
	/// Built in initData as "5@" + field 4 + "@" + field 5 + "@-1@-1|0", so fields "2" and "300"
	/// give "5@2@300@-1@-1|0". Only ActBBT's EventID 7 branch reads it.
	/// </summary>
	private string GuanData_LG;//发起武将位置|发起武将兵力（只针对离间事件）
	//0事件的战事id值（全局）
	private int WarEventIndex;
	/// <summary>
	/// Display strings copied from the matched WarEvent_Now row in initData: this name is chosen
	/// from the code in column 0, the enemy's from column 6.
	/// </summary>
	private string Name_OurJun;
    /// <summary>
    /// Stays null unless column 6 starts with "0". string.Replace with a null replacement deletes
    /// the "@" marker, so in that case the enemy line shows no name.
    /// </summary>
    private string Name_Enemy;
    /// <summary>
    /// Kept as strings from columns 4 and 7, and parsed only when initShow formats them with
    /// FormulaData.NumShow.
    /// </summary>
    private string Num_OurJun;
    private string Num_Enemy;
    /// <summary>
    /// ShiQi values from columns 5 and 8, inserted into the text exactly as stored, with no
    /// parsing.
    /// </summary>
    private string ShiQi_OurJun;
    private string ShiQi_Enemy;

	// Use this for initialization
	void Start () 
	{
		// The child objects must be named ActABT and ActBBT, or Find returns null and GetComponent
		// throws. Listeners are added once and never removed.
		transform.Find("ActABT").GetComponent<Button>().onClick.AddListener(ActABT);
		transform.Find("ActBBT").GetComponent<Button>().onClick.AddListener(ActBBT);

        // initSize only touches font sizes and does not depend on ZhanBaoData, so it also runs for
        // a row that initData then destroys.
        initSize();
        initData();
	}
	/// <summary>
	/// Parses ZhanBaoData and locates the war entry. It then either fills the UI through initShow
	/// or, when nothing matches, removes the row.
	/// </summary>
	private void initData()
	{
		// Reset so that a failed search below can be detected.
		WarEventIndex = -1;
		// Fields 0 to 2 must be integers. int.Parse throws otherwise, before any UI is filled.
		CityID = int.Parse(ZhanBaoData.Split('|')[0]);
		XianID = int.Parse(ZhanBaoData.Split('|')[1]);
		EventID = int.Parse(ZhanBaoData.Split('|')[2]);
		MemberID_Event = ZhanBaoData.Split('|')[3];
		GuanData_LG = "5@" + ZhanBaoData.Split('|')[4] + "@" + ZhanBaoData.Split('|')[5] + "@-1@-1" + "|0";
		// Linear search of the shared war list. The first row whose column 3 equals "city|xian"
		// wins; CityID 7 with XianID -1 matches "7|-1".
		for(int i = 0;i < Mainload.WarEvent_Now.Count;i ++)
		{
			if(Mainload.WarEvent_Now[i][3] == CityID.ToString() + "|" + XianID.ToString())
			{
				WarEventIndex = i;
				// Codes in column 0: "-1", "-2", "-3" and any value whose part before '@' is "-4"
				// each pick a fixed text. Anything else is parsed as an int and given to
				// FormulaData.GetShijiaName, whose result replaces "@" in text 99.
				if(Mainload.WarEvent_Now[i][0] == "-1")
				{
					Name_OurJun = AllText.Text_UIA[98][Mainload.SetData[4]];
				}
				else
				{
					if(Mainload.WarEvent_Now[i][0] == "-2")
					{
						Name_OurJun = AllText.Text_UIA[68][Mainload.SetData[4]];
					}
					else if(Mainload.WarEvent_Now[i][0] == "-3")
					{
						Name_OurJun = AllText.Text_UIA[1635][Mainload.SetData[4]];
					}
					else if(Mainload.WarEvent_Now[i][0].Split('@')[0] == "-4")
					{
						Name_OurJun = AllText.Text_UIA[1668][Mainload.SetData[4]];
					}
					else
					{
						Name_OurJun = AllText.Text_UIA[99][Mainload.SetData[4]].Replace("@",FormulaData.GetShijiaName(int.Parse(Mainload.WarEvent_Now[i][0]),false));
					}
					
				}
				// Only a column 6 value whose first part is "0" sets an enemy name, using the
				// number after '|' as the index into AllText.Text_PanJun. A first part of "-1", or
				// anything else, leaves Name_Enemy null.
				if(Mainload.WarEvent_Now[i][6].Split('|')[0] != "-1")
				{
					if(Mainload.WarEvent_Now[i][6].Split('|')[0] == "0")
					{
						Name_Enemy = AllText.Text_PanJun[int.Parse(Mainload.WarEvent_Now[i][6].Split('|')[1])][Mainload.SetData[4]];
					}
				}
				
				// Copied as strings. initShow later parses the two counts, so columns 4 and 7 must
				// hold integers.
				Num_OurJun = Mainload.WarEvent_Now[i][4];
				Num_Enemy = Mainload.WarEvent_Now[i][7];
				ShiQi_OurJun = Mainload.WarEvent_Now[i][5];
				ShiQi_Enemy = Mainload.WarEvent_Now[i][8];
				// Stops at the first match, so later rows with the same key are ignored.
				break;
			}
		}
		// With no matching war entry, the row asks the Event_10_PanelA component four levels up to
		// ReSalve, then destroys itself and returns. The return skips initShow, which would
		// otherwise index WarEvent_Now with -1.
		if(WarEventIndex < 0)
		{
			transform.parent.parent.parent.parent.GetComponent<Event_10_PanelA>().ReSalve();
			Destroy(gameObject);
			return;
		}
		initShow();
	}
    private void initSize()
    {
        // Mainload.SetData[4] is also the column index into every AllText table in this class. A
        // value of 0 gives 18-point text everywhere; any other value gives 15 for Info and 16 for
        // both buttons.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("ActABT").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("ActBBT").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").Find("Text").GetComponent<Text>().fontSize = 15;
            transform.Find("ActABT").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("ActBBT").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }
	/// <summary>
	/// Runs only after initData has found a war entry, so WarEventIndex is valid here and the
	/// display strings are filled, except for Name_Enemy.
	/// </summary>
	private void initShow()
	{
		// The TipA text is set now, but the object is only activated by ActABT.
		transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[429][Mainload.SetData[4]];
		
		// For a xian, the Text_City entry is split on '~', and the part after it is split on '|'
		// and indexed by XianID. For "A~B|C|D" with XianID 1 that gives "C". For the city itself
		// (-1), the part before '~', "A", is used. The result replaces "@" in text 430.
		if(XianID != -1)
		{
			transform.Find("Title").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[430][Mainload.SetData[4]].Replace("@",AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID]);
		}
		else
		{
			transform.Find("Title").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[430][Mainload.SetData[4]].Replace("@",AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]);
		}
		// Builds two coloured rich-text lines, ours first and then the enemy's. In each template
		// "@" takes the name, "$" the count formatted by FormulaData.NumShow, and "^" the ShiQi
		// value.
		transform.Find("Jun").Find("Text").GetComponent<Text>().text = "<color=#B54444ff>" + AllText.Text_UIA[431][Mainload.SetData[4]].Replace("@",Name_OurJun).Replace("$",FormulaData.NumShow(int.Parse(Num_OurJun))).Replace("^",ShiQi_OurJun) + "</color>\n<color=#DD3129ff>" + AllText.Text_UIA[432][Mainload.SetData[4]].Replace("@",Name_Enemy).Replace("$",FormulaData.NumShow(int.Parse(Num_Enemy))).Replace("^",ShiQi_Enemy) + "</color>";
		// Each EventID sets labels for both buttons and the Info text. Most branches share label
		// 433 for ActABT and differ in the ActBBT label and the Info text id.
		if(EventID == 0)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[434][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[439][Mainload.SetData[4]];
		}
		else if(EventID == 1)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[435][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[440][Mainload.SetData[4]];
		}
		else if(EventID == 2)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[441][Mainload.SetData[4]];
		}
		else if(EventID == 3)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[436][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[442][Mainload.SetData[4]];
		}
		else if(EventID == 4)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[443][Mainload.SetData[4]];
		}
		else if(EventID == 5)
		{
			// EventID 5 hides ActABT, so from this row the player can only take the ActBBT route.
			transform.Find("ActABT").gameObject.SetActive(false);
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[437][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[444][Mainload.SetData[4]];
		}
		else if(EventID == 6)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[438][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[445][Mainload.SetData[4]];
		}
		else if(EventID == 7)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			// Default name, used when no Mainload.Member_now row has column 0 equal to
			// MemberID_Event. When a row matches, the part of its column 4 before '|' is used
			// instead.
			string name = "无名";
			for(int i = 0;i < Mainload.Member_now.Count;i ++)
			{
				if(MemberID_Event == Mainload.Member_now[i][0])
				{
					name = Mainload.Member_now[i][4].Split('|')[0];
					break;
				}
			}
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[446][Mainload.SetData[4]].Replace("@",name);
		}
		else if(EventID == 8)
		{
			// The "-4" test splits on '@' and must come before int.Parse, which would throw on a
			// value such as "-4@...". A column 0 of "-1" fails both tests because it parses to -1,
			// so the Info text keeps whatever the prefab had.
			if(Mainload.WarEvent_Now[WarEventIndex][0] == "-2" || Mainload.WarEvent_Now[WarEventIndex][0] == "-3" || Mainload.WarEvent_Now[WarEventIndex][0].Split('@')[0] == "-4")
			{
				transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[447][Mainload.SetData[4]];
			}
			else
			{
				if(int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]) >= 0)
				{
					string name = FormulaData.GetShijiaName(int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]),false);
					transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[448][Mainload.SetData[4]].Replace("@",name);
				}
			}
			
			// Events 8 and 9 share both button labels, 405 and 449.
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[405][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[449][Mainload.SetData[4]];
		}
		else if(EventID == 9)
		{
			// Uses the same test of column 0 as EventID 8, with texts 450 and 451.
			if(Mainload.WarEvent_Now[WarEventIndex][0] == "-2" || Mainload.WarEvent_Now[WarEventIndex][0] == "-3" || Mainload.WarEvent_Now[WarEventIndex][0].Split('@')[0] == "-4")
			{
				transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[450][Mainload.SetData[4]];
			}
			else
			{
				if(int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]) >= 0)
				{
					string name = FormulaData.GetShijiaName(int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]),false);
					transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[451][Mainload.SetData[4]].Replace("@",name);
				}
			}
			
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[405][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[449][Mainload.SetData[4]];
		}
		else if(EventID == 10)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[440][Mainload.SetData[4]];
		}
		else if(EventID == 11)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[443][Mainload.SetData[4]];
		}
		else if(EventID == 12)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[444][Mainload.SetData[4]];
		}
		else if(EventID == 13)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[441][Mainload.SetData[4]];
		}
		else if(EventID == 14)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[452][Mainload.SetData[4]];
		}
		else if(EventID == 15)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[453][Mainload.SetData[4]];
		}
		else if(EventID == 16)
		{
			transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
			transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[434][Mainload.SetData[4]];
			transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[454][Mainload.SetData[4]];
		}
        else if (EventID == 17)
        {
            transform.Find("ActABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
            transform.Find("ActBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
            transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1669][Mainload.SetData[4]];
        }
	}
	/// <summary>
	/// Settles the shown event without opening a detail panel. It hides the sibling panels, looks
	/// the war entry up again, applies the outcome for EventID and removes the entry from
	/// Mainload.WarEvent_Now. It then switches the row to a finished state (buttons hidden, TipA
	/// shown) and asks PanelA to ReSalve. EventIDs 0, 1, 3, 4, 6, 7, 8, 9 and 16 have no branch
	/// here, so they change no data and go straight to the final steps.
	/// </summary>
	public void ActABT()
	{

		// Five parents up is the object holding the PanelB to PanelO siblings, while PanelA's
		// component sits four parents up. The row must therefore stay at this depth in the
		// hierarchy.
		transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelM").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelN").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(false);
		
		// Searched again because ActABT on other rows calls RemoveAt on the same list, which
		// shifts indices after initData ran.
		for(int i = 0;i < Mainload.WarEvent_Now.Count;i ++)
		{
			if(Mainload.WarEvent_Now[i][3] == CityID.ToString() + "|" + XianID.ToString())
			{
				WarEventIndex = i;
				break;
			}
		}
		//设定城池状态
		if(EventID == 2)
		{
			// Column 1 is either "null" or "state|memberId". The member index comes from
			// FormulaData.Get_Memberindex using the state value, and nothing happens when that
			// index is negative.
			if(Mainload.WarEvent_Now[WarEventIndex][1] != "null")
			{
				int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
				int Team_Index = FormulaData.Get_Memberindex(State_Int,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
				if(Team_Index >= 0)
				{
					// For state -1, the member id is looked up in column 6 of Mainload.Horse_Have.
					// With no matching horse row, isLive stays false and the member goes to
					// Member_now_Dead with "3". With a match, WarLiveForHorse decides between that
					// and MemberDataChangeForState. Any other state goes to Member_Other_Dead with
					// the team index.
					if(State_Int == -1)
					{
						bool isLive = false;
						for(int i = 0;i < Mainload.Horse_Have.Count;i ++)
						{
							if(Mainload.Horse_Have[i][6] == Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1])
							{
								// Only the first horse row whose column 6 equals the member id is
								// checked.
								isLive = FormulaData.WarLiveForHorse(i);
								break;
							}
						}
						if(!isLive)
						{
							// When State_Int is -1 this repeats the Team_Index call with the same
							// arguments, which has already been checked as non-negative above.
							int LiveTag = FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
						else
						{
							FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]));
						}
					}
					else
					{
						FormulaData.Member_Other_Dead(State_Int,Team_Index);
					}
				}
			}
			// Column 11 is "null" or member ids joined by '|'; "12|40" gives two passes. Each id
			// gets the same horse check. A member that does not survive is marked dead only when
			// Get_Memberindex finds it, and a survivor goes through AddWuForCongjun and then
			// MemberDataChangeForState.
			if(Mainload.WarEvent_Now[WarEventIndex][11] != "null")
			{
				string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
				for(int i = 0;i < DefJunText.Length;i ++)
				{
					bool isLive = false;
					for(int j = 0;j < Mainload.Horse_Have.Count;j ++)
					{
						if(Mainload.Horse_Have[j][6] == DefJunText[i])
						{
							isLive = FormulaData.WarLiveForHorse(j);
							break;
						}
					}
					if(!isLive)
					{
						int LiveTag = FormulaData.Get_Memberindex(-1,0,DefJunText[i]);
						if(LiveTag >= 0)
						{
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
					}
					else
					{
						FormulaData.AddWuForCongjun(FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
						FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
					}
				}
			}
			// Removed last, because every step above reads the entry through WarEventIndex.
			Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
		}
		else if(EventID == 5)
		{
			// Unlike EventID 2, the column 1 member goes straight to MemberDataChangeForState with
			// its own state and index, without a horse check.
			if(Mainload.WarEvent_Now[WarEventIndex][1] != "null")
			{
				int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
				int Team_Index = FormulaData.Get_Memberindex(State_Int,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
				FormulaData.MemberDataChangeForState(0,1,State_Int,0,Team_Index);
			}
			// Only a xian, not the city itself, gets FormulaData.NewShijiaData.
			if(XianID != -1)
			{
				FormulaData.NewShijiaData(CityID,XianID,false);
			}
			
			if(Mainload.WarEvent_Now[WarEventIndex][11] != "null")
			{
				// Here the ids are matched directly against column 0 of Mainload.Member_now. An id
				// with no match is skipped, and each match gets AddWuForCongjun and then
				// MemberDataChangeForState.
				string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
				for(int i = 0;i < DefJunText.Length;i ++)
				{
					for(int j = 0;j < Mainload.Member_now.Count;j ++)
					{
						if(Mainload.Member_now[j][0] == DefJunText[i])
						{
							FormulaData.AddWuForCongjun(j);
							FormulaData.MemberDataChangeForState(0,1,-1,0,j);
							break;
						}
					}
				}
			}
			// Gives PanelJ the entry's column 4 count and the "city|xian" key, then opens it.
			// These reads must come before the RemoveAt below.
			transform.parent.parent.parent.parent.parent.Find("PanelJ").GetComponent<Event_10_PanelJ>().AllJunNum_Last = int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]);
			transform.parent.parent.parent.parent.parent.Find("PanelJ").GetComponent<Event_10_PanelJ>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelJ").gameObject.SetActive(true);
			Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
		}
		else if(EventID == 10)
		{
			// A xian's state is stored at CityData_now[CityID][XianID + 1][5], and the city's own
			// state at [CityID][0][0], so XianID 2 writes row 3. In this branch both get
			// "-1|0|0|0".
			if(XianID != -1)
			{
				FormulaData.NewShijiaData(CityID,XianID,false);
				Mainload.CityData_now[CityID][XianID + 1][5] = "-1|0|0|0";
			}
			else
			{
				Mainload.CityData_now[CityID][0][0] = "-1|0|0|0";
			}
			// Called after the write, so it sees the value just stored.
			FormulaData.isCityAllBack(CityID);
			// Same column 1 and column 11 handling as EventID 2, but run after the city write.
			if(Mainload.WarEvent_Now[WarEventIndex][1] != "null")
			{
				int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
				int Team_Index = FormulaData.Get_Memberindex(State_Int,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
				if(Team_Index >= 0)
				{
					if(State_Int == -1)
					{
						bool isLive = false;
						for(int i = 0;i < Mainload.Horse_Have.Count;i ++)
						{
							if(Mainload.Horse_Have[i][6] == Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1])
							{
								isLive = FormulaData.WarLiveForHorse(i);
								break;
							}
						}
						if(!isLive)
						{
							int LiveTag = FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
						else
						{
							FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]));
						}
					}
					else
					{
						FormulaData.Member_Other_Dead(State_Int,Team_Index);
					}
				}
			}
			if(Mainload.WarEvent_Now[WarEventIndex][11] != "null")
			{
				string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
				for(int i = 0;i < DefJunText.Length;i ++)
				{
					bool isLive = false;
					for(int j = 0;j < Mainload.Horse_Have.Count;j ++)
					{
						if(Mainload.Horse_Have[j][6] == DefJunText[i])
						{
							isLive = FormulaData.WarLiveForHorse(j);
							break;
						}
					}
					if(!isLive)
					{
						int LiveTag = FormulaData.Get_Memberindex(-1,0,DefJunText[i]);
						if(LiveTag >= 0)
						{
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
					}
					else
					{
						FormulaData.AddWuForCongjun(FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
						FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
					}
				}
			}
			Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
		}
		else if(EventID == 11)
		{
			// Same member handling as EventID 5. Only the stored city value differs.
			if(Mainload.WarEvent_Now[WarEventIndex][1] != "null")
			{
				int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
				int Team_Index = FormulaData.Get_Memberindex(State_Int,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
				FormulaData.MemberDataChangeForState(0,1,State_Int,0,Team_Index);
			}
			if(XianID != -1)
			{
				FormulaData.NewShijiaData(CityID,XianID,false);
				// Stores columns 4 and 7 added together, followed by column 5. With "3000", "1200"
				// and "80" the value is "-1|4200|80|0". Both counts must parse as integers.
				Mainload.CityData_now[CityID][XianID + 1][5] = "-1|" + (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + 
				int.Parse(Mainload.WarEvent_Now[WarEventIndex][7])).ToString() + "|" + Mainload.WarEvent_Now[WarEventIndex][5] + "|0";
			}
			else
			{
				Mainload.CityData_now[CityID][0][0] = "-1|" + (int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]) + 
				int.Parse(Mainload.WarEvent_Now[WarEventIndex][7])).ToString() + "|" + Mainload.WarEvent_Now[WarEventIndex][5] + "|0";
			}
			FormulaData.isCityAllBack(CityID);
			if(Mainload.WarEvent_Now[WarEventIndex][11] != "null")
			{
				string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
				for(int i = 0;i < DefJunText.Length;i ++)
				{
					for(int j = 0;j < Mainload.Member_now.Count;j ++)
					{
						if(Mainload.Member_now[j][0] == DefJunText[i])
						{
							FormulaData.AddWuForCongjun(j);
							FormulaData.MemberDataChangeForState(0,1,-1,0,j);
							break;
						}
					}
				}
			}
			Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
		}
		else if(EventID == 12)
		{
			// Same steps as EventID 11, except for the value stored for the city or xian.
			if(Mainload.WarEvent_Now[WarEventIndex][1] != "null")
			{
				int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
				int Team_Index = FormulaData.Get_Memberindex(State_Int,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
				FormulaData.MemberDataChangeForState(0,1,State_Int,0,Team_Index);
			}
			if(XianID != -1)
			{
				FormulaData.NewShijiaData(CityID,XianID,false);
				// Unlike EventID 11, only column 4 is stored, unparsed, together with column 5.
				// "3000" and "80" give "-1|3000|80|0".
				Mainload.CityData_now[CityID][XianID + 1][5] = "-1|" + Mainload.WarEvent_Now[WarEventIndex][4] + "|" + 
				Mainload.WarEvent_Now[WarEventIndex][5] + "|0";
			}
			else
			{
				Mainload.CityData_now[CityID][0][0] = "-1|" + Mainload.WarEvent_Now[WarEventIndex][4] + "|" + 
				Mainload.WarEvent_Now[WarEventIndex][5] + "|0";
			}
			FormulaData.isCityAllBack(CityID);
			if(Mainload.WarEvent_Now[WarEventIndex][11] != "null")
			{
				string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
				for(int i = 0;i < DefJunText.Length;i ++)
				{
					for(int j = 0;j < Mainload.Member_now.Count;j ++)
					{
						if(Mainload.Member_now[j][0] == DefJunText[i])
						{
							FormulaData.AddWuForCongjun(j);
							FormulaData.MemberDataChangeForState(0,1,-1,0,j);
							break;
						}
					}
				}
			}
			Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
		}
		else if(EventID == 13)
		{
			// Repeats EventID 2's member handling and adds the LostCity_PanJun step before the
			// removal.
			if(Mainload.WarEvent_Now[WarEventIndex][1] != "null")
			{
				int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
				int Team_Index = FormulaData.Get_Memberindex(State_Int,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
				if(Team_Index >= 0)
				{
					if(State_Int == -1)
					{
						bool isLive = false;
						for(int i = 0;i < Mainload.Horse_Have.Count;i ++)
						{
							if(Mainload.Horse_Have[i][6] == Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1])
							{
								isLive = FormulaData.WarLiveForHorse(i);
								break;
							}
						}
						if(!isLive)
						{
							int LiveTag = FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
						else
						{
							FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]));
						}
					}
					else
					{
						FormulaData.Member_Other_Dead(State_Int,Team_Index);
					}
				}
			}
			if(Mainload.WarEvent_Now[WarEventIndex][11] != "null")
			{
				string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
				for(int i = 0;i < DefJunText.Length;i ++)
				{
					bool isLive = false;
					for(int j = 0;j < Mainload.Horse_Have.Count;j ++)
					{
						if(Mainload.Horse_Have[j][6] == DefJunText[i])
						{
							isLive = FormulaData.WarLiveForHorse(j);
							break;
						}
					}
					if(!isLive)
					{
						int LiveTag = FormulaData.Get_Memberindex(-1,0,DefJunText[i]);
						if(LiveTag >= 0)
						{
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
					}
					else
					{
						FormulaData.AddWuForCongjun(FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
						FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
					}
				}
			}
			// When the part of column 0 before '@' is "-4", FormulaData.LostCity_PanJun receives
			// the city and xian parsed from column 3, the number after '|' in column 6 and the
			// count in column 7. This happens before the entry is removed.
			if(Mainload.WarEvent_Now[WarEventIndex][0].Split('@')[0] == "-4")
			{
				FormulaData.LostCity_PanJun(int.Parse(Mainload.WarEvent_Now[WarEventIndex][3].Split('|')[0]),int.Parse(Mainload.WarEvent_Now[WarEventIndex][3].Split('|')[1]),Mainload.WarEvent_Now[WarEventIndex][6].Split('|')[1],Mainload.WarEvent_Now[WarEventIndex][7]);
			}
			Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
		}
		else if(EventID == 14)
		{
			if(Mainload.WarEvent_Now[WarEventIndex][1] != "null")
			{
				int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
				int Team_Index = FormulaData.Get_Memberindex(State_Int,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
				if(Team_Index >= 0)
				{
					if(State_Int == -1)
					{
						bool isLive = false;
						for(int i = 0;i < Mainload.Horse_Have.Count;i ++)
						{
							if(Mainload.Horse_Have[i][6] == Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1])
							{
								isLive = FormulaData.WarLiveForHorse(i);
								break;
							}
						}
						if(!isLive)
						{
							int LiveTag = FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
						else
						{
							FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]));
						}
					}
					else
					{
						FormulaData.Member_Other_Dead(State_Int,Team_Index);
					}
				}
			}
			// EventID 14 handles the column 1 member before writing the city data, whereas EventID
			// 10 writes first. Both store "-1|0|0|0".
			if(XianID != -1)
			{
				
				FormulaData.NewShijiaData(CityID,XianID,false);
				Mainload.CityData_now[CityID][XianID + 1][5] = "-1|0|0|0";
			}
			else
			{
				Mainload.CityData_now[CityID][0][0] = "-1|0|0|0";
			}
			FormulaData.isCityAllBack(CityID);
			if(Mainload.WarEvent_Now[WarEventIndex][11] != "null")
			{
				string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
				for(int i = 0;i < DefJunText.Length;i ++)
				{
					bool isLive = false;
					for(int j = 0;j < Mainload.Horse_Have.Count;j ++)
					{
						if(Mainload.Horse_Have[j][6] == DefJunText[i])
						{
							isLive = FormulaData.WarLiveForHorse(j);
							break;
						}
					}
					if(!isLive)
					{
						int LiveTag = FormulaData.Get_Memberindex(-1,0,DefJunText[i]);
						if(LiveTag >= 0)
						{
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
					}
					else
					{
						FormulaData.AddWuForCongjun(FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
						FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
					}
				}
			}
			Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
		}
		else if(EventID == 15)
		{
			// Only the column 1 member handling depends on TrueRandom.GetRanom(100) returning 30
			// or less. The column 11 members and the removal always happen.
			if(TrueRandom.GetRanom(100) <= 30)
			{
				if(Mainload.WarEvent_Now[WarEventIndex][1] != "null")
				{
					int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
					int Team_Index = FormulaData.Get_Memberindex(State_Int,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
					if(Team_Index >= 0)
					{
						if(State_Int == -1)
						{
							bool isLive = false;
							for(int i = 0;i < Mainload.Horse_Have.Count;i ++)
							{
								if(Mainload.Horse_Have[i][6] == Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1])
								{
									isLive = FormulaData.WarLiveForHorse(i);
									break;
								}
							}
							if(!isLive)
							{
								int LiveTag = FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
								FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
							}
							else
							{
								FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]));
							}
						}
						else
						{
							FormulaData.Member_Other_Dead(State_Int,Team_Index);
						}
					}
				}
			}
			if(Mainload.WarEvent_Now[WarEventIndex][11] != "null")
			{
				string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
				for(int i = 0;i < DefJunText.Length;i ++)
				{
					bool isLive = false;
					for(int j = 0;j < Mainload.Horse_Have.Count;j ++)
					{
						if(Mainload.Horse_Have[j][6] == DefJunText[i])
						{
							isLive = FormulaData.WarLiveForHorse(j);
							break;
						}
					}
					if(!isLive)
					{
						int LiveTag = FormulaData.Get_Memberindex(-1,0,DefJunText[i]);
						if(LiveTag >= 0)
						{
							FormulaData.Member_now_Dead(LiveTag,"3",0,"null");
						}
					}
					else
					{
						FormulaData.AddWuForCongjun(FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
						FormulaData.MemberDataChangeForState(0,1,-1,0,FormulaData.Get_Memberindex(-1,0,DefJunText[i]));
					}
				}
			}
			Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
		}
        else if (EventID == 17)
        {
            if (Mainload.WarEvent_Now[WarEventIndex][1] != "null")
            {
                int State_Int = int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]);
                int Team_Index = FormulaData.Get_Memberindex(State_Int, 0, Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]);
                FormulaData.MemberDataChangeForState(0, 1, State_Int, 0, Team_Index);
            }
            // Writes the same city value as EventID 12, but without FormulaData.NewShijiaData for
            // a xian.
            if (XianID != -1)
            {
                Mainload.CityData_now[CityID][XianID + 1][5] = "-1|" + Mainload.WarEvent_Now[WarEventIndex][4] + "|" + Mainload.WarEvent_Now[WarEventIndex][5] + "|0";
            }
            else
            {
                Mainload.CityData_now[CityID][0][0] = "-1|" + Mainload.WarEvent_Now[WarEventIndex][4] + "|" + Mainload.WarEvent_Now[WarEventIndex][5] + "|0";
            }
            FormulaData.isCityAllBack(CityID);
            if (Mainload.WarEvent_Now[WarEventIndex][11] != "null")
            {
                string[] DefJunText = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
                for (int i = 0; i < DefJunText.Length; i++)
                {
                    for (int j = 0; j < Mainload.Member_now.Count; j++)
                    {
                        if (Mainload.Member_now[j][0] == DefJunText[i])
                        {
                            FormulaData.AddWuForCongjun(j);
                            FormulaData.MemberDataChangeForState(0, 1, -1, 0, j);
                            break;
                        }
                    }
                }
            }
            Mainload.WarEvent_Now.RemoveAt(WarEventIndex);
        }
		
		// Reached for every EventID, including those with no branch above. The row stays visible
		// showing TipA, and ReSalve runs after the data change.
		transform.Find("ActABT").gameObject.SetActive(false);
		transform.Find("ActBBT").gameObject.SetActive(false);
		transform.Find("TipA").gameObject.SetActive(true);
		transform.parent.parent.parent.parent.GetComponent<Event_10_PanelA>().ReSalve();
	}
	/// <summary>
	/// Opens the detail panel for this event instead of settling it. After hiding the same siblings
	/// as ActABT, it fills the target panel's fields and activates it. Mainload.WarEvent_Now is not
	/// touched, and ReSalve is not called.
	/// </summary>
	void ActBBT()
	{
		transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelM").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelN").gameObject.SetActive(false);
		transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(false);
		// Here `name` is this GameObject's name inherited from UnityEngine.Object, because the
		// local `name` variables of initShow are out of scope. PosiEvent is the same "city|xian"
		// key used to find the war entry, for example "7|-1".
		if(EventID == 0)
		{
			// PanelK's InitShijiaUseData runs first. PanelB's InitActData is called only after its
			// ZhanbaoName and PosiEvent are assigned, and the panel is shown last.
			transform.parent.parent.parent.parent.parent.Find("PanelK").GetComponent<Event_10_PanelK>().InitShijiaUseData();
			//派兵策划的数据
			transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<Event_10_PanelB>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<Event_10_PanelB>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<Event_10_PanelB>().InitActData();
			transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
		}
		else if(EventID == 1)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelK").GetComponent<Event_10_PanelK>().InitShijiaUseData();
			transform.parent.parent.parent.parent.parent.Find("PanelC").GetComponent<Event_10_PanelC>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelC").GetComponent<Event_10_PanelC>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelC").GetComponent<Event_10_PanelC>().InitActData();
			transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(true);
		}
		else if(EventID == 2)
		{
			// PanelD serves two events, told apart by ShowID: 0 here and 1 for EventID 5.
			transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<Event_10_PanelD>().ShowID = 0;
			transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<Event_10_PanelD>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<Event_10_PanelD>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
		}
		else if(EventID == 3)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelE").GetComponent<Event_10_PanelE>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelE").GetComponent<Event_10_PanelE>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(true);
		}
		else if(EventID == 4)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelH").GetComponent<Event_10_PanelH>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelH").GetComponent<Event_10_PanelH>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(true);
		}
		else if(EventID == 5)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<Event_10_PanelD>().ShowID = 1;
			transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<Event_10_PanelD>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<Event_10_PanelD>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
		}
		else if(EventID == 6)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelF").GetComponent<Event_10_PanelF>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelF").GetComponent<Event_10_PanelF>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(true);
		}
		else if(EventID == 7)
		{
			// EventID 7 passes MemberID_Event and GuanData_LG to PanelG instead of a city key.
			transform.parent.parent.parent.parent.parent.Find("PanelG").GetComponent<Event_10_PanelG>().MemberID_LG = MemberID_Event;
			transform.parent.parent.parent.parent.parent.Find("PanelG").GetComponent<Event_10_PanelG>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelG").GetComponent<Event_10_PanelG>().GuanData = GuanData_LG;
			transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(true);
		}
		else if(EventID == 8)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelM").GetComponent<Event_10_PanelM>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelM").GetComponent<Event_10_PanelM>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelM").gameObject.SetActive(true);
		}
		else if(EventID == 9)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelN").GetComponent<Event_10_PanelN>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelN").GetComponent<Event_10_PanelN>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelN").gameObject.SetActive(true);
		}
		else if(EventID == 10)
		{
			// PanelO serves EventIDs 10 to 15 with ShowID 0 to 5, and EventID 17 with ShowID 6.
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ShowID = 0;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(true);
		}
		else if(EventID == 11)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ShowID = 1;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(true);
		}
		else if(EventID == 12)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ShowID = 2;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(true);
		}
		else if(EventID == 13)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ShowID = 3;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(true);
		}
		else if(EventID == 14)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ShowID = 4;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(true);
		}
		else if(EventID == 15)
		{
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ShowID = 5;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(true);
		}
		else if(EventID == 16)
		{
			// EventID 16 opens PanelB exactly as EventID 0 does, with the same call order.
			transform.parent.parent.parent.parent.parent.Find("PanelK").GetComponent<Event_10_PanelK>().InitShijiaUseData();
			//派兵策划的数据
			transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<Event_10_PanelB>().ZhanbaoName = name;
			transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<Event_10_PanelB>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
			transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<Event_10_PanelB>().InitActData();
			transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
		}
        else if (EventID == 17)
        {
            transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ShowID = 6;
            transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().ZhanbaoName = name;
            transform.parent.parent.parent.parent.parent.Find("PanelO").GetComponent<Event_10_PanelO>().PosiEvent = CityID.ToString() + "|" + XianID.ToString();
            transform.parent.parent.parent.parent.parent.Find("PanelO").gameObject.SetActive(true);
        }
	}
}
