/*
 * Handles the B choice of a Shijia event popup. SelectB branches first on EventState and then on
 * ShijiaEventID, and each branch either settles the event on the spot or hands it to a sibling
 * panel. A settled branch edits the shared static tables in Mainload through FormulaData, FormuAct
 * and CreateMemberEvent and queues tips in Mainload.Tip_Show. It then clears isShowPanel, hides
 * Back, removes Event_now[0] and hides the parent. A hand-off branch finds a sibling by name under
 * transform.parent, sets its fields before activating it, and leaves Event_now[0] queued. Most
 * branches take their arguments from the '@'-separated fields of Event_Data.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Event_20_PanelA : MonoBehaviour
{
    /// <summary>
    /// Works only through side effects. A branch that fails a coin or stock check adds a tip and
    /// leaves both the panel and Event_now[0] as they were, so the player can choose again. An
    /// event number with no branch here does nothing, and so does any EventState other than "0" or
    /// "1".
    /// </summary>
    private void SelectB()
    {
		// State "0" is the first-time choice. State "1" further down handles only ShijiaEventID
		// 60, to take back what that event granted.
		if (EventState == "0") {
			if (ShijiaEventID == 0) {
				// The PanelF component is looked up again on each line, but every write lands on
				// the same object. The fields are set before SetActive(true), so PanelF already
				// holds them when it becomes active, and this panel then hides itself.
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = -1;
				transform.parent.Find("PanelF").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 1) {//寻找知府
				// Any post BeiDong already holds is released before it takes the new one. The
				// first '|' block of Member_now[BeiDong][12] is split on '@', and a third field
				// other than "0" means a post is held. Fields 1 to 4 then locate that post, and
				// GuanZhi_Null is called with mode 2 and the member's name from field 4.
				if (Mainload.Member_now[MemberIndex_BeiDong][12].Split('|')[0].Split('@')[2] != "0") {
					string[] memberOldData = Mainload.Member_now[MemberIndex_BeiDong][12].Split('|')[0].Split('@');
					FormulaData.GuanZhi_Null(int.Parse(memberOldData[1]), int.Parse(memberOldData[2]), int.Parse(memberOldData[3]), int.Parse(memberOldData[4]), Mainload.Member_now[MemberIndex_BeiDong][4].Split('|')[0], 2, MemberIndex_BeiDong);
				}

				// These defaults stand for "nobody holds the target post". They survive whenever
				// the slot lookup below finds nothing, and the later checks on memberID_T and
				// memberIndex_T then skip the holder's removal.
				int memberIndex_T = -1;
				string memberID_T = "null";
				// Event_Data fields 2 to 5 give the class, position, city and xian index of the
				// target post. Example: "a@b@0@3@2@1" gives class 0, position 3, city 2 and xian
				// 1, so the slot read is CityData_now[2][2][3], because xian rows start at row
				// index 1.
				int classIndex_T = int.Parse(Event_Data.Split('@')[2]);
				int positionIndex_T = int.Parse(Event_Data.Split('@')[3]);
				int cityIndex_T = int.Parse(Event_Data.Split('@')[4]);
				int xianIndex_T = int.Parse(Event_Data.Split('@')[5]);
				int typeNow_T = 0;
				string memberName_T = "null";
				// Three table shapes are possible. With both city and xian set, a xian row is
				// used: class 0 reads the position column and class 1 reads column 0. With xian
				// -1, the city's row 0 is used: class 2 reads position+1 and class 3 reads column
				// 1. A class that does not fit its shape, such as class 2 with xian 0, reads
				// nothing.
				if (cityIndex_T >= 0 && xianIndex_T >= 0) {
					if (classIndex_T == 0) {
						// A slot equal to "-2|null" is skipped. Any other slot is split as
						// type|ID, so it must carry an integer before the first bar or int.Parse
						// throws.
						if (Mainload.CityData_now[cityIndex_T][xianIndex_T + 1][positionIndex_T] != "-2|null") {
							typeNow_T = int.Parse(Mainload.CityData_now[cityIndex_T][xianIndex_T + 1][positionIndex_T].Split('|')[0]);
							memberID_T = Mainload.CityData_now[cityIndex_T][xianIndex_T + 1][positionIndex_T].Split('|')[1];
						}
					} else if (classIndex_T == 1) {
						// Class 1 ignores positionIndex_T and always reads column 0 of the xian
						// row.
						if (Mainload.CityData_now[cityIndex_T][xianIndex_T + 1][0] != "-2|null") {
							typeNow_T = int.Parse(Mainload.CityData_now[cityIndex_T][xianIndex_T + 1][0].Split('|')[0]);
							memberID_T = Mainload.CityData_now[cityIndex_T][xianIndex_T + 1][0].Split('|')[1];
						}
					}
				} else if (cityIndex_T >= 0 && xianIndex_T == -1) {
					if (classIndex_T == 2) {
						// The +1 skips column 0 of the city row, which class 3 reads on its own in
						// the branch below.
						if (Mainload.CityData_now[cityIndex_T][0][positionIndex_T + 1] != "-2|null") {
							typeNow_T = int.Parse(Mainload.CityData_now[cityIndex_T][0][positionIndex_T + 1].Split('|')[0]);
							memberID_T = Mainload.CityData_now[cityIndex_T][0][positionIndex_T + 1].Split('|')[1];
						}
					} else if (classIndex_T == 3) {
						if (Mainload.CityData_now[cityIndex_T][0][1] != "-2|null") {
							typeNow_T = int.Parse(Mainload.CityData_now[cityIndex_T][0][1].Split('|')[0]);
							memberID_T = Mainload.CityData_now[cityIndex_T][0][1].Split('|')[1];
						}
					}
				} else {
					// This is reached when cityIndex_T is negative, and also when cityIndex_T is
					// set but xianIndex_T is below -1. classIndex_T must be at least 4 here, or
					// the row index into Guan_JingCheng goes negative.
					if (Mainload.Guan_JingCheng[classIndex_T - 4][positionIndex_T] != "-2|null") {
						typeNow_T = int.Parse(Mainload.Guan_JingCheng[classIndex_T - 4][positionIndex_T].Split('|')[0]);
						memberID_T = Mainload.Guan_JingCheng[classIndex_T - 4][positionIndex_T].Split('|')[1];
					}
				}
				if (memberID_T != "null") {
					// GetMemberName_MemberIndex turns the holder's type and ID into a list: a name
					// at index 0 and a list index, as text, at index 1. A negative index that
					// comes back is treated by the next check as "no holder found".
					List<string> memberData_T = FormulaData.GetMemberName_MemberIndex(typeNow_T, memberID_T);
					memberName_T = memberData_T[0];
					memberIndex_T = int.Parse(memberData_T[1]);
				}
				// The current holder is removed from the post with mode 1, its state is changed,
				// and its own record is then reset by type. Type -1 rewrites Member_now field 12,
				// a non-negative type rewrites field 9 of that Member_other list, and -100 drops
				// the entry from Member_Hanmen. Any other type gets only the first two calls.
				if (memberIndex_T >= 0) {
					FormulaData.GuanZhi_Null(int.Parse(Event_Data.Split('@')[2]), int.Parse(Event_Data.Split('@')[3]), int.Parse(Event_Data.Split('@')[4]), int.Parse(Event_Data.Split('@')[5]), memberName_T, 1, memberIndex_T);
					FormulaData.MemberDataChangeForState(0, 1, typeNow_T, 0, memberIndex_T);

					if (typeNow_T == -1) {
						Mainload.Member_now[memberIndex_T][12] = "5@" + classIndex_T + "@0@-1@-1|0";
					} else if (typeNow_T >= 0) {
						Mainload.Member_other[typeNow_T][memberIndex_T][9] = "5@" + classIndex_T + "@0@-1@-1|0";
					} else if (typeNow_T == -100) {
						// Removing from Member_Hanmen shifts every later entry down by one.
						// Nothing after this point in the branch reads Member_Hanmen by
						// memberIndex_T again.
						Mainload.Member_Hanmen.RemoveAt(memberIndex_T);
					}
				}
				// Two nested draws. Passing both adds buff 11 to BeiDong, passing the first but
				// not the second adds buff 14, and failing the first adds no buff.
				if (TrueRandom.GetRanom(100) < 80) {
					if (TrueRandom.GetRanom(100) < 80) {
						FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndex_BeiDong, 11);
					} else {
						FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndex_BeiDong, 14);
					}
				}
				// GuanZhi_Get runs only after the old holder has been cleared above, so the post
				// is vacant when BeiDong takes it. The -1 first argument matches the calls above
				// that address BeiDong by its Member_now index.
				FormulaData.GuanZhi_Get(int.Parse(Event_Data.Split('@')[2]), int.Parse(Event_Data.Split('@')[3]), int.Parse(Event_Data.Split('@')[4]), int.Parse(Event_Data.Split('@')[5]), -1, MemberIndex_BeiDong, true);
				// Family standing changes by column 1 of AllShenFenData[5] for the post's class,
				// taken from Event_Data field 2.
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][int.Parse(Event_Data.Split('@')[2])][1]));
				// This closing sequence is shared by every settled branch: clear the popup flag,
				// hide the Back object two levels up, drop the current event at index 0 of
				// Event_now, and hide the whole event panel. Without RemoveAt(0), the finished
				// event would stay at the head of the queue.
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 2) {
				// Event 2 passes the Shijia number from Member_ZhuDong[0] and the ZhuDong index to
				// PanelL. It then hides this panel instead of shading its buttons.
				transform.parent.Find("PanelL").GetComponent<Event_20_PanelL>().Shijia_NewKing = int.Parse(Member_ZhuDong[0]);
				transform.parent.Find("PanelL").GetComponent<Event_20_PanelL>().MemberIndex_NewKing = MemberIndex_ZhuDong;
				transform.parent.Find("PanelL").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 3) {
				// TiliCostIndex is a shared flag, set to 1 here and to 0 for event 4, before
				// PanelN opens. Event 3 also applies the relation change from the first '|' field
				// of column 1 in config row 3, using the family number and class in
				// Member_ZhuDong.
				Mainload.TiliCostIndex = 1;
				FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[3][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
				transform.parent.Find("PanelN").GetComponent<Event_20_PanelN>().EventID = ShijiaEventID;
				transform.parent.Find("PanelN").gameObject.SetActive(true);
				// Unlike the PanelF and PanelL hand-offs, this panel stays active and
				// ShadeSelectBT is called instead of hiding it.
				ShadeSelectBT();
			} else if (ShijiaEventID == 4) {
				// Event 4 opens the same PanelN as event 3 but applies no relation change before
				// it.
				Mainload.TiliCostIndex = 0;
				transform.parent.Find("PanelN").GetComponent<Event_20_PanelN>().EventID = ShijiaEventID;
				transform.parent.Find("PanelN").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 7) {
				// Event 7 builds a new member with mode 4 from Event_Data fields 1 to 3, the
				// portrait LiHuiID_CreatNow and MemberName_ZhuDong, then closes the event.
				FormulaData.New_MemberNow(4, MemberIndex_BeiDong, int.Parse(Event_Data.Split('@')[1]), int.Parse(Event_Data.Split('@')[2]), LiHuiID_CreatNow, MemberName_ZhuDong, Event_Data.Split('@')[3]);
				// Each Tip_Show entry is a pair: a flag string and a text. SetData[4] picks the
				// column of each AllText row used for the text.
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[224][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 8) {
				// Events 8, 27 and 35 to 37 open PanelF for BeiDong with ShijiaIndex -1 and
				// MemberClass 0. Events 0, 5, 6, 25 and 46 set memberIndex to -1 instead.
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShijiaIndex = -1;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().MemberClass = 0;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = MemberIndex_BeiDong;
				transform.parent.Find("PanelF").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 5 || ShijiaEventID == 6) {
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = -1;
				transform.parent.Find("PanelF").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 10 || ShijiaEventID == 11 || ShijiaEventID == 12
				|| ShijiaEventID == 14 || ShijiaEventID == 15 || ShijiaEventID == 16 || ShijiaEventID == 112) {
				// Only event 112 has this guard. When the current Event_now entry already holds
				// three or more fields, tip 395 is shown and the method returns at once. PanelB is
				// not opened and the event stays queued.
				if (Mainload.Event_now[0].Count >= 3 && ShijiaEventID == 112) {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[395][Mainload.SetData[4]] });//无法重复移风易俗
					return;
				}
				// PanelB receives only the event number for this group. Event 45 below also passes
				// an EventIndex.
				transform.parent.Find("PanelB").GetComponent<Event_20_PanelB>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelB").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 13) {
				// Event 13 buys the AllXiQu row given by Event_Data field 1, at the price in
				// column 2 of that row.
				int tempNum_ID = int.Parse(Event_Data.Split('@')[1]);
				int tempNumMoney_T = int.Parse(Mainload.AllXiQu[tempNum_ID][2]);
				if (FormulaData.GetCoinsNum() >= tempNumMoney_T) {
					FormulaData.ChangeCoins(-tempNumMoney_T);
					// The new XiQuHave_Now entry is the row number as text, "null", and column 1
					// of the same AllXiQu row.
					Mainload.XiQuHave_Now.Add(new List<string>() { "" + tempNum_ID, "null", Mainload.AllXiQu[tempNum_ID][1] });
					// The tip replaces "@" in "@ +1" with the first '|' part of the item's
					// localized name.
					Mainload.Tip_Show.Add(new List<string>() { "0", "@ +1".Replace("@", AllText.Text_AllXiQu[tempNum_ID][Mainload.SetData[4]].Split('|')[0]) });
					Mainload.isShowPanel = false;
					transform.parent.parent.Find("Back").gameObject.SetActive(false);
					Mainload.Event_now.RemoveAt(0);
					transform.parent.gameObject.SetActive(false);
				} else {
					// When coins fall short, only tip 8 is queued. The event and the panel both
					// remain open.
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 17) {
				//解除娶妻匹配
				for (int j = 0; j < Mainload.Horse_Have.Count; j++) {
					// Only the first Horse_Have entry whose field 6 equals BeiDong's ID in
					// Member_now field 0 is removed. The break also keeps j from running past the
					// shifted list after RemoveAt.
					if (Mainload.Horse_Have[j][6] == Mainload.Member_now[MemberIndex_BeiDong][0]) {
						Mainload.Horse_Have.RemoveAt(j);
						break;
					}
				}
				// PinLiAutoComeMarry and the marriage both receive ZhuDong's family number. The
				// marriage receives -1 and the BeiDong index as the other side.
				FormulaData.PinLiAutoComeMarry(int.Parse(Member_ZhuDong[0]));
				FormulaData.MemberMarry_act(int.Parse(Member_ZhuDong[0]), MemberIndex_ZhuDong, -1, MemberIndex_BeiDong, 0, "null", 0, false);

				// The relation gain stays 0 unless the family number is -2 or at least 0. In those
				// cases it is read from the last entry of Member_King_qu (field 21) or of that
				// family's Member_Other_qu list (field 20), as the lists stand after
				// MemberMarry_act returns.
				float tempRelax1 = 0;
				if (int.Parse(Member_ZhuDong[0]) == -2) {
					tempRelax1 = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][21].Split('|')[0]));
				} else if (int.Parse(Member_ZhuDong[0]) >= 0) {
					tempRelax1 = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_Other_qu[int.Parse(Member_ZhuDong[0])][Mainload.Member_Other_qu[int.Parse(Member_ZhuDong[0])].Count - 1][20].Split('|')[0]));
				}
				FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, tempRelax1, int.Parse(Member_ZhuDong[0]), 0);
				// The standing change comes from column 0 of config row 17, not from a row tied to
				// a changing event number.
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[17][0]));
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[167][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 18) {
				transform.parent.Find("PanelB").GetComponent<Event_20_PanelB>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelB").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 19) {
				// Event 19 pays the result of GetMoneyForQiuGuan for the class in Event_Data field
				// 2 into CGNum[1]. That value is kept as text, so it is parsed, added to and
				// written back.
				int tempMoneyGet_T = FormulaData.GetMoneyForQiuGuan(int.Parse(Event_Data.Split('@')[2]));
				Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + tempMoneyGet_T).ToString();
				// The relation change and the standing change both use config row 19, the current
				// event number.
				FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));
				// Tip 229 gets three substitutions: "$" becomes column 0 of the config row, "@"
				// the first '|' part of column 1, and "^" the money just paid.
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[229][Mainload.SetData[4]].Replace("$", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]).Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]).Replace("^", tempMoneyGet_T.ToString()) });

				// Here ZhuDong takes the post instead of BeiDong, so its Member_other record for
				// family Member_ZhuDong[0] is read at field 9. A third '@' field other than "0"
				// releases the post it holds, using its name from field 2.
				string[] memberOldData = Mainload.Member_other[int.Parse(Member_ZhuDong[0])][MemberIndex_ZhuDong][9].Split('|')[0].Split('@');
				if (memberOldData[2] != "0") {
					FormulaData.GuanZhi_Null(int.Parse(memberOldData[1]), int.Parse(memberOldData[2]), int.Parse(memberOldData[3]), int.Parse(memberOldData[4]), Mainload.Member_other[int.Parse(Member_ZhuDong[0])][MemberIndex_ZhuDong][2].Split('|')[0], 2, MemberIndex_ZhuDong);
				}
				// The buff draw works as in event 1 but targets ZhuDong inside its own family
				// list.
				if (TrueRandom.GetRanom(100) < 80) {
					if (TrueRandom.GetRanom(100) < 80) {
						FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_ZhuDong[0]), 0, MemberIndex_ZhuDong, 11);
					} else {
						FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_ZhuDong[0]), 0, MemberIndex_ZhuDong, 14);
					}
				}
				// Standing is applied twice in this branch: once with column 0 of row 19 above,
				// and once with column 0 of row 17 on the next line.
				FormulaData.GuanZhi_Get(int.Parse(Event_Data.Split('@')[2]), int.Parse(Event_Data.Split('@')[3]), int.Parse(Event_Data.Split('@')[4]), int.Parse(Event_Data.Split('@')[5]), int.Parse(Member_ZhuDong[0]), MemberIndex_ZhuDong, true);
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[17][0]));
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 20) {
				// Events 20, 82, 85 and 113 open their panel without setting any field on it.
				transform.parent.Find("PanelC").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 21) {
				// Events 21 and 34 use PanelD, and events 22 and 77 use PanelE. In each case only
				// the event number is passed.
				transform.parent.Find("PanelD").GetComponent<Event_20_PanelD>().ShijiaEventID = ShijiaEventID;
				transform.parent.Find("PanelD").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 22) {
				transform.parent.Find("PanelE").GetComponent<Event_20_PanelE>().ShijiaEventID = ShijiaEventID;
				transform.parent.Find("PanelE").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 23) {
				// Event 23 adds a MenKe only while MenKe_Now holds fewer entries than MenkeNumMax.
				// At the cap, tip 148 is shown and the event stays queued.
				if (Mainload.MenKe_Now.Count < FormulaData.MenkeNumMax()) {
					// The entry copies chosen HanMenData fields (0 to 8, 16 to 20, 22, 24 and 26)
					// with fixed values between them. It also includes the stamina maximum that
					// GetTiliMax gives for HanMenData[3].
					Mainload.MenKe_Now.Add(new List<string>() {
                            HanMenData[0],HanMenData[1],HanMenData[2],HanMenData[3],HanMenData[4],HanMenData[5],HanMenData[6],HanMenData[7],HanMenData[8],
                            "0|null|null",HanMenData[16],HanMenData[17],HanMenData[18],HanMenData[19],HanMenData[20],HanMenData[22],HanMenData[24],"-1",
                            "0",FormulaData.GetTiliMax(int.Parse(HanMenData[3])).ToString(),"0",HanMenData[26]});
					// Task counter 5 rises by one only after the MenKe has been added.
					FormulaData.TaskOrder_AddNum(5, 1);
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[109][Mainload.SetData[4]] });
					Mainload.isShowPanel = false;
					transform.parent.parent.Find("Back").gameObject.SetActive(false);
					Mainload.Event_now.RemoveAt(0);
					transform.parent.gameObject.SetActive(false);
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[148][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 24) {
				// Event 24 buys useItemNum_T units of one prop at a percentage of its base price
				// in AllPropdata column 0, rounded up. Example: price 10, count 3 and percent 35
				// give 10 × 3 × 0.35 = 10.5, charged as 11.
				int useItemID_T = int.Parse(Event_Data.Split('@')[1]);
				int useItemNum_T = int.Parse(Event_Data.Split('@')[2]);
				float useItemMoneyBai_T = float.Parse(Event_Data.Split('@')[3]);
				int useMoneyNum_T = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[useItemID_T][0]) * useItemNum_T * (useItemMoneyBai_T / 100));
				if (FormulaData.GetCoinsNum() >= useMoneyNum_T) {
					FormulaData.ChangeCoins(-useMoneyNum_T);
					bool isTrue_T = false;
					// A prop already owned has its count raised at the first matching entry.
					// Otherwise a new two-field entry is appended after the loop.
					for (int i = 0; i < Mainload.Prop_have.Count; i++) {
						if (Mainload.Prop_have[i][0] == useItemID_T.ToString()) {
							isTrue_T = true;
							Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + useItemNum_T).ToString();
							break;
						}
					}
					if (!isTrue_T) {
						Mainload.Prop_have.Add(new List<string>() { useItemID_T.ToString(), useItemNum_T.ToString() });
					}
					// The same count is subtracted from FamilyData[5], which is stored as text and
					// parsed on each use.
					Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - useItemNum_T).ToString();
					Mainload.Tip_Show.Add(new List<string>() { "0", "@ +$".Replace("@", AllText.Text_AllProp[useItemID_T][Mainload.SetData[4]]).Replace("$", useItemNum_T.ToString()) });
					Mainload.isShowPanel = false;
					transform.parent.parent.Find("Back").gameObject.SetActive(false);
					Mainload.Event_now.RemoveAt(0);
					transform.parent.gameObject.SetActive(false);
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 25) {
				// Event 25 opens PanelF without a member, as events 0, 5, 6 and 46 do.
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = -1;
				transform.parent.Find("PanelF").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 26) {
				// Event 26 leaves the whole gift to GetGift_BaiFangShijiaEvent and then closes.
				FormulaData.GetGift_BaiFangShijiaEvent();
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 27) {
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShijiaIndex = -1;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().MemberClass = 0;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = MemberIndex_BeiDong;
				transform.parent.Find("PanelF").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 28 || ShijiaEventID == 29) {
				// Events 28 and 29 price the purchase as event 24 does, but check two things in
				// order. FamilyData[5] must hold at least the count, and then the coins must cover
				// the price. Either failure shows tip 8 and keeps the event.
				int useItemID_T = int.Parse(Event_Data.Split('@')[1]);
				int useItemNum_T = int.Parse(Event_Data.Split('@')[2]);
				float useItemMoneyBai_T = float.Parse(Event_Data.Split('@')[3]);
				int useMoneyNum_T = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[useItemID_T][0]) * useItemNum_T * (useItemMoneyBai_T / 100));
				if (int.Parse(Mainload.FamilyData[5]) >= useItemNum_T) {
					if (FormulaData.GetCoinsNum() >= useMoneyNum_T) {
						FormulaData.ChangeCoins(-useMoneyNum_T);
						bool isTrue_T = false;
						for (int i = 0; i < Mainload.Prop_have.Count; i++) {
							if (useItemID_T.ToString() == Mainload.Prop_have[i][0]) {
								Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + useItemNum_T).ToString();
								isTrue_T = true;
								break;
							}
						}
						if (!isTrue_T) {
							Mainload.Prop_have.Add(new List<string>() { "" + useItemID_T, "" + useItemNum_T });
						}
						Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - useItemNum_T).ToString();
						Mainload.Tip_Show.Add(new List<string>() { "0", "@ +$".Replace("@", AllText.Text_AllProp[useItemID_T][Mainload.SetData[4]]).Replace("$", useItemNum_T.ToString()) });
						Mainload.isShowPanel = false;
						transform.parent.parent.Find("Back").gameObject.SetActive(false);
						Mainload.Event_now.RemoveAt(0);
						transform.parent.gameObject.SetActive(false);
					} else {
						Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
					}
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 31) {
				// Event 31 costs the amount in Event_Data field 1. Member_ZhuDong[1] picks the
				// Member_Qinglou list and MemberIndex_ZhuDong picks the entry in it, which is then
				// moved into Member_qu as BeiDong's partner.
				if (FormulaData.GetCoinsNum() >= int.Parse(Event_Data.Split('@')[1])) {
					FormulaData.ChangeCoins(-int.Parse(Event_Data.Split('@')[1]));
					// The '|' parts of the Qinglou entry's field 3 and of BeiDong's field 3 are
					// split once here and reused to build the new entry.
					string[] qinglouDataA = Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][3].Split('|');
					string[] nowMemberData = Mainload.Member_now[MemberIndex_BeiDong][3].Split('|');
					string addChangeData = "0";
					// Field 26 is read here before it is rewritten further down. A value of "1" or
					// "3" sets the new entry's flag field to "1" and triggers
					// RelaxFuqiEffect_ChiCu for BeiDong.
					if (Mainload.Member_now[MemberIndex_BeiDong][26] == "1" || Mainload.Member_now[MemberIndex_BeiDong][26] == "3") {
						addChangeData = "1";
						FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex_BeiDong);
					}

					// isCCToMemberIndex0 becomes true as soon as any '|' entry of BeiDong's field
					// 23, or of the Qinglou entry's field 17, has "0" or "1" before its first '@'.
					// The second scan runs only if the first finds nothing. The flag becomes the
					// first argument of MemberQu_Relaxinit.
					bool isCCToMemberIndex0 = false;
					string[] memberNowSharedData = Mainload.Member_now[MemberIndex_BeiDong][23].Split('|');
					string[] qinglouSharedData = Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][17].Split('|');
					for (int l = 0; l < memberNowSharedData.Length; l++) {
						if (memberNowSharedData[l].Split('@')[0] == "0" || memberNowSharedData[l].Split('@')[0] == "1") {
							isCCToMemberIndex0 = true;
							break;
						}
					}
					if (!isCCToMemberIndex0) {
						for (int l = 0; l < qinglouSharedData.Length; l++) {
							if (qinglouSharedData[l].Split('@')[0] == "0" || qinglouSharedData[l].Split('@')[0] == "1") {
								isCCToMemberIndex0 = true;
								break;
							}
						}
					}
					// In the new Member_qu entry, the third field rebuilds the Qinglou identity:
					// slot 1 becomes -100, BeiDong's ID goes into slot 9 and the old slot 1 moves
					// to slot 10. The fifth field keeps slots 0, 1 and 3 of BeiDong's field 3,
					// with slot 2 set to "null". Index 31 holds the MemberQu_Relaxinit result,
					// which events 127 and 128 read later.
					Mainload.Member_qu.Add(new List<string>() {
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][1],//出身类型
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][2],//出身家庭
                            qinglouDataA[0]+"|-100|"+qinglouDataA[2]+"|"+qinglouDataA[3]+"|"+qinglouDataA[4]+"|"+qinglouDataA[5]+"|"+qinglouDataA[6]+"|"+qinglouDataA[7]+"|"+qinglouDataA[8]+"|"+Mainload.Member_now[MemberIndex_BeiDong][0]+"|"+qinglouDataA[1]+"|null",//身份属性
                            "null",
                            nowMemberData[0]+"|"+nowMemberData[1]+"|null|"+nowMemberData[3],//夫妻
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][4],//能力属性
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][5],//颜值
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][6],//衣着指数
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][7],//气质
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][8],//声(言谈)
                            (TrueRandom.GetRanom(20)+80).ToString(),//期望
                            "0",//自信
                            (TrueRandom.GetRanom(20)+20).ToString(),//身份否则程度
                            "0",//婚后物质满足值
                            "null|null|null",//外来属性加成信息
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][10],//寿命
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][11],//体力
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][9],//属性分配剩余
                            "-1",//cp
                            (TrueRandom.GetRanom(70)+30).ToString(),//体力上限
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][12],//官职
                            "0|0|0|0|0|0|0",//资历
                            Mainload.Member_now[MemberIndex_BeiDong][32].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex_BeiDong][32].Split('|')[1]+"|0|0|0|0",//前世记忆或招募信息
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][15],//是否不求富贵
                            FormulaData.NoChild(int.Parse(qinglouDataA[4])),//子代分级
                            "0",//身份变化次数
                            "null",//存储姿势
                            Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][17],//主动事件共享
                            "null",//被动事件共享
                            addChangeData,//有无传送
                            "0@0@0@-1@-1|0",//流派
                            FormulaData.MemberQu_Relaxinit(isCCToMemberIndex0,Mainload.Member_now[MemberIndex_BeiDong][7], Mainload.Member_now[MemberIndex_BeiDong][8], Mainload.Member_now[MemberIndex_BeiDong][9],Mainload.Member_now[MemberIndex_BeiDong][10],Mainload.Member_now[MemberIndex_BeiDong][20],Mainload.Member_now[MemberIndex_BeiDong][5],Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][5],Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][6],Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][7],Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][8],Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])][MemberIndex_ZhuDong][10],qinglouDataA[8],0,2),//家族相处, 亲密度,是否荣辱与共0否1是, 身份相处系数,性格相处系数，行为相处系数，外貌相处系数，长相寿命相处系数, 谈及父母地位[暂定], 曾经被牙婆嫌弃(为0表示没有,大于0为出过墙),配种意志(-1为无配种，0为随机，1为来者不拒，2为很受欢迎).
                            "-1|0|0"});//怀孕概率,是否是怀孕女,怀孕月份

					// Slot 4 of the Qinglou identity picks the stories: "0" uses story ids 80 and
					// 82, and any other value uses 79 and 81.
					if (qinglouDataA[4] == "0") {
						FormulaData.AddMemberStory(0, -1, MemberIndex_BeiDong, "80", FormulaData.GetShijiaName(-100, false), qinglouDataA[0]);
						// The partner's story targets Member_qu.Count - 1. That is the new entry
						// only because this call runs after the Add above.
						FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "82", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex_BeiDong][4].Split('|')[0]);
					} else {
						FormulaData.AddMemberStory(0, -1, MemberIndex_BeiDong, "79", FormulaData.GetShijiaName(-100, false), qinglouDataA[0]);
						FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "81", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex_BeiDong][4].Split('|')[0]);
					}

					// BeiDong's field 26 advances: "0" becomes "1", and "2", "4", "5" or "6"
					// become "3". When it was already "1" or "3", the counter in field 39 rises by
					// one instead. Any other value is left alone.
					if (Mainload.Member_now[MemberIndex_BeiDong][26] == "0") {
						Mainload.Member_now[MemberIndex_BeiDong][26] = "1";
					} else if (Mainload.Member_now[MemberIndex_BeiDong][26] == "2" || Mainload.Member_now[MemberIndex_BeiDong][26] == "4" || Mainload.Member_now[MemberIndex_BeiDong][26] == "5" || Mainload.Member_now[MemberIndex_BeiDong][26] == "6") {
						Mainload.Member_now[MemberIndex_BeiDong][26] = "3";
					} else if (Mainload.Member_now[MemberIndex_BeiDong][26] == "1" || Mainload.Member_now[MemberIndex_BeiDong][26] == "3") {
						Mainload.Member_now[MemberIndex_BeiDong][39] = (int.Parse(Mainload.Member_now[MemberIndex_BeiDong][39]) + 1).ToString();
					}
					// A field 34 of zero or less is reset to GetRanom(2) + 1, so it becomes at
					// least 1.
					if (int.Parse(Mainload.Member_now[MemberIndex_BeiDong][34]) <= 0) {
						Mainload.Member_now[MemberIndex_BeiDong][34] = (TrueRandom.GetRanom(2) + 1).ToString();
					}
					// When the first '|' part of BeiDong's field 3 is not "null", it is parsed as
					// a Fudi index. That Fudi's field 5 counter rises by one and Fudi_HSB_Member
					// is called for it.
					if (Mainload.Member_now[MemberIndex_BeiDong][3].Split('|')[0] != "null") {
						Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_BeiDong][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_BeiDong][3].Split('|')[0])][5]) + 1).ToString();
						FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex_BeiDong][3].Split('|')[0]), -1);
					}

					// The Qinglou entry is removed last, because every line above still reads it
					// through MemberIndex_ZhuDong. Moving this removal earlier would shift the
					// list, and those reads would hit a different entry.
					Mainload.Member_Qinglou[int.Parse(Member_ZhuDong[1])].RemoveAt(MemberIndex_ZhuDong);
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[167][Mainload.SetData[4]] });
					Mainload.isShowPanel = false;
					transform.parent.parent.Find("Back").gameObject.SetActive(false);
					Mainload.Event_now.RemoveAt(0);
					transform.parent.gameObject.SetActive(false);
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 32) {
				// Events 32 and 33 require the coin amount in Event_Data field 1. That amount only
				// gates the branch and scales the coin swing; it is not charged here.
				float tempMoeny_Get = float.Parse(Event_Data.Split('@')[1]);
				if (FormulaData.GetCoinsNum() >= tempMoeny_Get) {
					// RelaxChangeShiJia returns the change it applied. Tip 221 is shown only when
					// that change is positive, and tip 117 only when the standing value in config
					// column 0 is positive.
					float tempChange = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
					FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

					if (tempChange > 0) {
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", tempChange.ToString()) });
					}
					if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
					}
					
					// The swing is a random share of the amount, rounded up. Example: amount 500
					// and a draw of 17 give 500 × 0.17 = 85.
					int memberMadeCoins_T = Mathf.CeilToInt(tempMoeny_Get * (TrueRandom.GetRanom(30) / 100f));
					// In event 32, a draw below 65 from GetRanom(100) adds the swing. Any other
					// draw takes the same amount away and reports it with flag "1".
					if (TrueRandom.GetRanom(100) < 65) {
						FormulaData.ChangeCoins(memberMadeCoins_T);
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[208][Mainload.SetData[4]].Replace("@", memberMadeCoins_T.ToString()) });
					} else {
						FormulaData.ChangeCoins(-memberMadeCoins_T);
						Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[209][Mainload.SetData[4]].Replace("@", memberMadeCoins_T.ToString()) });
					}
					Mainload.isShowPanel = false;
					transform.parent.parent.Find("Back").gameObject.SetActive(false);
					Mainload.Event_now.RemoveAt(0);
					transform.parent.gameObject.SetActive(false);
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 33) {
				float tempMoeny_Get = float.Parse(Event_Data.Split('@')[1]);
				if (FormulaData.GetCoinsNum() >= tempMoeny_Get) {
					float tempChange = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
					FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

					if (tempChange > 0) {
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", tempChange.ToString()) });
					}
					if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
					}

					// Event 33 always pays the swing, with no chance of a loss.
					int memberMadeCoins_T = Mathf.CeilToInt(tempMoeny_Get * (TrueRandom.GetRanom(30) / 100f));
					FormulaData.ChangeCoins(memberMadeCoins_T);
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[208][Mainload.SetData[4]].Replace("@", memberMadeCoins_T.ToString()) });

					// On a draw below 20, the relation shifts by config column 3 of row 33. The
					// target is the first Member_King entry whose field 9 has "5" as its second
					// '@' field.
					if (TrueRandom.GetRanom(100) < 20) {
						float tempMemberGear = float.Parse(Mainload.AllShiJiaEvent_Auto[33][3]);
						int tempFanwangIndex_T = -1;
						for (int i = 0; i < Mainload.Member_King.Count; i++) {
							if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5") {
								tempFanwangIndex_T = i;
								break;
							}
						}
						// When no Member_King entry matches, tempFanwangIndex_T stays -1 and is
						// passed on as it is. The returned change is shown in tip 210 either way.
						float tempGear_T = FormulaData.RelaxChangeShiJia(tempFanwangIndex_T, tempMemberGear, -2, 0);
						Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[210][Mainload.SetData[4]].Replace("@", tempGear_T.ToString()) });
					}

					Mainload.isShowPanel = false;
					transform.parent.parent.Find("Back").gameObject.SetActive(false);
					Mainload.Event_now.RemoveAt(0);
					transform.parent.gameObject.SetActive(false);
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 34) {//外国各种贡品
				transform.parent.Find("PanelD").GetComponent<Event_20_PanelD>().ShijiaEventID = ShijiaEventID;
				transform.parent.Find("PanelD").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 35 || ShijiaEventID == 36 || ShijiaEventID == 37) {
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShijiaIndex = -1;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().MemberClass = 0;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = MemberIndex_BeiDong;
				transform.parent.Find("PanelF").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 38) {
				// Event 38 buys as events 28 and 29 do. A shortage of FamilyData[5] stock shows
				// tip 21 instead of 8, and a successful purchase also applies the event's relation
				// and standing changes.
				int useItemID_T = int.Parse(Event_Data.Split('@')[1]);
				int useItemNum_T = int.Parse(Event_Data.Split('@')[2]);
				float useItemMoneyBai_T = float.Parse(Event_Data.Split('@')[3]);
				int useMoneyNum_T = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[useItemID_T][0]) * useItemNum_T * (useItemMoneyBai_T / 100));
				if (int.Parse(Mainload.FamilyData[5]) >= useItemNum_T) {
					if (FormulaData.GetCoinsNum() >= useMoneyNum_T) {
						FormulaData.ChangeCoins(-useMoneyNum_T);
						bool isTrue_T = false;
						for (int i = 0; i < Mainload.Prop_have.Count; i++) {
							if (useItemID_T.ToString() == Mainload.Prop_have[i][0]) {
								isTrue_T = true;
								Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + useItemNum_T).ToString();
								break;
							}
						}
						if (!isTrue_T) {
							Mainload.Prop_have.Add(new List<string>() { "" + useItemID_T, "" + useItemNum_T });
						}
						Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - useItemNum_T).ToString();
						Mainload.Tip_Show.Add(new List<string>() { "0", "@ +$".Replace("@", AllText.Text_AllProp[useItemID_T][Mainload.SetData[4]]).Replace("$", useItemNum_T.ToString()) });

						float tempChange = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
						FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

						if (tempChange > 0) {
							Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", tempChange.ToString()) });
						}
						if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
							Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
						}
						Mainload.isShowPanel = false;
						transform.parent.parent.Find("Back").gameObject.SetActive(false);
						Mainload.Event_now.RemoveAt(0);
						transform.parent.gameObject.SetActive(false);
					} else {
						Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
					}
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 39) {
				// Event 39 sells instead of buying. The same rounded-up price is computed, but it
				// is paid to the player.
				int useItemID_T = int.Parse(Event_Data.Split('@')[1]);
				int useItemNum_T = int.Parse(Event_Data.Split('@')[2]);
				float useItemMoneyBai_T = float.Parse(Event_Data.Split('@')[3]);
				int useMoneyNum_T = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[useItemID_T][0]) * useItemNum_T * (useItemMoneyBai_T / 100));
				int propIndex_T = -1;
				// propIndex_T records the first owned entry with the prop ID. When it stays -1, or
				// its count is below the amount to sell, tip 22 is shown and nothing changes.
				for (int i = 0; i < Mainload.Prop_have.Count; i++) {
					if (useItemID_T.ToString() == Mainload.Prop_have[i][0]) {
						propIndex_T = i;
						break;
					}
				}
				if (propIndex_T >= 0) {
					if (int.Parse(Mainload.Prop_have[propIndex_T][1]) >= useItemNum_T) {
						float tempChange = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
						FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

						if (tempChange > 0) {
							Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", tempChange.ToString()) });
						}
						if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
							Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
						}
						// Relation, standing and their tips are applied before the coins and props
						// are moved, so all of them happen only once the count check has passed.
						FormulaData.ChangeCoins(useMoneyNum_T);
						// The owned count drops, and the entry is removed at zero or below.
						// FamilyData[5] then regains the sold units.
						Mainload.Prop_have[propIndex_T][1] = (int.Parse(Mainload.Prop_have[propIndex_T][1]) - useItemNum_T).ToString();
						if (int.Parse(Mainload.Prop_have[propIndex_T][1]) <= 0) {
							Mainload.Prop_have.RemoveAt(propIndex_T);
						}
						Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + useItemNum_T).ToString();
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", useMoneyNum_T.ToString()) });

						Mainload.isShowPanel = false;
						transform.parent.parent.Find("Back").gameObject.SetActive(false);
						Mainload.Event_now.RemoveAt(0);
						transform.parent.gameObject.SetActive(false);
					} else {
						Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
					}
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 40) {
				// Event 40 applies the event's relation and standing changes, then clears the
				// matching entry from BeiDong's list of pending life events.
				float tempChange = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

				if (tempChange > 0) {
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", tempChange.ToString()) });
				}
				if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
				}
				//婚丧嫁娶相关
				if (Member_BeiDong[0] == "-1") {
					if (Mainload.Member_now[MemberIndex_BeiDong][24] != "null") {
						string[] memberShenghuo = Mainload.Member_now[MemberIndex_BeiDong][24].Split('|');
						string memberShenghuoNew = "null";
						for (int j = 0; j < memberShenghuo.Length; j++) {
							// An entry is kept unless "2@" plus the entry equals Event_Data.
							// Example: list "a|b|c" with Event_Data "2@b" becomes "a|c", and
							// removing the only entry leaves "null".
							if (Event_Data != "2@" + memberShenghuo[j]) {
								if (memberShenghuoNew == "null") {
									memberShenghuoNew = memberShenghuo[j];
								} else {
									memberShenghuoNew += "|" + memberShenghuo[j];
								}
							} else {
								// A dropped entry fires its event through Member_ChuFa. The event
								// is found in AllMemberEventData by the entry's first '@' field,
								// whose column 1 gives two numbers split by '|'. The returned text
								// becomes a tip.
								string[] hunshanjiaqu_Event = Mainload.AllMemberEventData[int.Parse(memberShenghuo[j].Split('@')[0])][1].Split('|');
								string eventMessage_T = FormulaData.Member_ChuFa(0, -1, MemberIndex_BeiDong, int.Parse(hunshanjiaqu_Event[0]), int.Parse(hunshanjiaqu_Event[1]), false, true);//0为自发->一方的婚丧嫁娶
								Mainload.Tip_Show.Add(new List<string>() { "0", eventMessage_T });
							}
						}
						Mainload.Member_now[MemberIndex_BeiDong][24] = memberShenghuoNew;
					}
				} else if (int.Parse(Member_BeiDong[0]) >= 0) {
					// The same pass runs for a Member_other member, with the family number added
					// as Member_ChuFa's second argument.
					if (Mainload.Member_other[int.Parse(Member_BeiDong[0])][MemberIndex_BeiDong][13] != "null") {
						string[] memberShenghuo = Mainload.Member_other[int.Parse(Member_BeiDong[0])][MemberIndex_BeiDong][13].Split('|');
						string memberShenghuoNew = "null";
						for (int j = 0; j < memberShenghuo.Length; j++) {
							if (Event_Data != "2@" + memberShenghuo[j]) {
								if (memberShenghuoNew == "null") {
									memberShenghuoNew = memberShenghuo[j];
								} else {
									memberShenghuoNew += "|" + memberShenghuo[j];
								}
							} else {
								string[] hunshanjiaqu_Event = Mainload.AllMemberEventData[int.Parse(memberShenghuo[j].Split('@')[0])][1].Split('|');
								string eventMessage_T = FormulaData.Member_ChuFa(0, int.Parse(Member_BeiDong[0]), MemberIndex_BeiDong, int.Parse(hunshanjiaqu_Event[0]), int.Parse(hunshanjiaqu_Event[1]), false, true);//0为自发->一方的婚丧嫁娶
								Mainload.Tip_Show.Add(new List<string>() { "0", eventMessage_T });
							}
						}
						Mainload.Member_other[int.Parse(Member_BeiDong[0])][MemberIndex_BeiDong][13] = memberShenghuoNew;
					}
				}
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 41) {
				// Event 41 looks for the Event_Data entry in ZhuDong's pending list: Member_now
				// field 24 when Member_ZhuDong[1] is "0", or Member_qu field 17 when it is "1".
				// The first match opens PanelO with its position. With no match, nothing happens
				// and the event stays.
				if (Member_ZhuDong[1] == "0") {
					string[] memberShenghuo = Mainload.Member_now[MemberIndex_ZhuDong][24].Split('|');
					for (int j = 0; j < memberShenghuo.Length; j++) {
						if (Event_Data == "2@" + memberShenghuo[j]) {
							transform.parent.Find("PanelO").GetComponent<Event_20_PanelO>().ShiajiaEventID = ShijiaEventID;
							transform.parent.Find("PanelO").GetComponent<Event_20_PanelO>().EventIndex = j;
							transform.parent.Find("PanelO").gameObject.SetActive(true);
							ShadeSelectBT();
							break;
						}
					}
				} else if (Member_ZhuDong[1] == "1") {
					string[] memberShenghuo = Mainload.Member_qu[MemberIndex_ZhuDong][17].Split('|');
					for (int j = 0; j < memberShenghuo.Length; j++) {
						if (Event_Data == "2@" + memberShenghuo[j]) {
							transform.parent.Find("PanelO").GetComponent<Event_20_PanelO>().ShiajiaEventID = ShijiaEventID;
							transform.parent.Find("PanelO").GetComponent<Event_20_PanelO>().EventIndex = j;
							transform.parent.Find("PanelO").gameObject.SetActive(true);
							ShadeSelectBT();
							break;
						}
					}
				}
			} else if (ShijiaEventID == 43) {//阉割自己
				// Event 43 applies Member_BeiXiu to ZhuDong, with -1 as the first argument, then
				// closes with tip 104.
				FormuAct.Member_BeiXiu(-1, MemberIndex_ZhuDong, false, false);
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[104][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 44) {
				// Event 44 only closes the event; event 122 does the same.
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 45) {//留钱事件
				// Event 45 searches the same pending lists as event 41 but always opens PanelB.
				// When nothing matches, tempIndex_T stays 0 and is passed as the EventIndex.
				int tempIndex_T = 0;
				if (Member_ZhuDong[1] == "0") {//他身用户
					string[] memberShenghuo = Mainload.Member_now[MemberIndex_ZhuDong][24].Split('|');
					for (int j = 0; j < memberShenghuo.Length; j++) {
						if (Event_Data == "2@" + memberShenghuo[j]) {
							tempIndex_T = j;
							break;
						}
					}
				} else if (Member_ZhuDong[1] == "1") {//区用户
					string[] memberShenghuo = Mainload.Member_qu[MemberIndex_ZhuDong][17].Split('|');
					for (int j = 0; j < memberShenghuo.Length; j++) {
						if (Event_Data == "2@" + memberShenghuo[j]) {
							tempIndex_T = j;
							break;
						}
					}
				}
				transform.parent.Find("PanelB").GetComponent<Event_20_PanelB>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelB").GetComponent<Event_20_PanelB>().EventIndex = tempIndex_T;
				transform.parent.Find("PanelB").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 46) {//出售自己
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShijiaEventID;
				transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = -1;
				transform.parent.Find("PanelF").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 47) {
				// Events 47 to 51 and 75 each add a TaskYanShi_Now entry: the event number, the
				// second and third '|' fields of the current event's second entry, config column
				// 4, and "1". These reads must come before RemoveAt(0), which drops that current
				// event.
				Mainload.TaskYanShi_Now.Add(new List<string>() { "" + ShijiaEventID
                        ,Mainload.Event_now[0][1].Split('|')[1]
                        ,Mainload.Event_now[0][1].Split('|')[2] + "@0"
                        ,Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4]//对应配置表编号
                        ,"1"});
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 48) {
				// Events 48 to 50 append Event_Data field 1 to the third field after '@'. Event 47
				// appends a fixed "0" in its place.
				Mainload.TaskYanShi_Now.Add(new List<string>() { "" + ShijiaEventID
                        ,Mainload.Event_now[0][1].Split('|')[1]
                        ,Mainload.Event_now[0][1].Split('|')[2] + "@" + Event_Data.Split('@')[1]
                        ,Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4]//对应配置表编号
                        ,"1"});
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 49) {
				Mainload.TaskYanShi_Now.Add(new List<string>() { "" + ShijiaEventID
                    ,Mainload.Event_now[0][1].Split('|')[1]
                    ,Mainload.Event_now[0][1].Split('|')[2] + "@" + Event_Data.Split('@')[1]
                    ,Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4]//对应配置表编号
                    ,"1"});
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 50) {
				Mainload.TaskYanShi_Now.Add(new List<string>() { "" + ShijiaEventID
                        ,Mainload.Event_now[0][1].Split('|')[1]
                        ,Mainload.Event_now[0][1].Split('|')[2] + "@" + Event_Data.Split('@')[1]
                        ,Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4]//对应配置表编号
                        ,"1"});
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 51) {
				// Event 51 joins Event_Data fields 1 to 3 with '^', so they travel inside a single
				// '@' field.
				Mainload.TaskYanShi_Now.Add(new List<string>() { "" + ShijiaEventID
                        ,Mainload.Event_now[0][1].Split('|')[1]
                        ,Mainload.Event_now[0][1].Split('|')[2] + "@" + Event_Data.Split('@')[1] + "^" + Event_Data.Split('@')[2] + "^" + Event_Data.Split('@')[3]
                        ,Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4]//对应配置表编号
                        ,"1"});
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 52) {//招妓招男妓
				transform.parent.Find("PanelN").GetComponent<Event_20_PanelN>().EventID = ShijiaEventID;
				transform.parent.Find("PanelN").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 53) {//胁迫他人留宿
				// Event 53 targets the city in Event_Data field 1 and a xian index in field 2. A
				// xian index of -1 reads the city row's column 0, and any other value reads xian
				// row index+1, column 5. The slot is split as type|amount|stamina.
				int tempCityIndex = int.Parse(Event_Data.Split('@')[1]);
				int tempMemberIndex = int.Parse(Event_Data.Split('@')[2]);
				if (tempMemberIndex != -1) {
					string tempMemberNow_Type = Mainload.CityData_now[tempCityIndex][tempMemberIndex + 1][5].Split('|')[0];
					int tempNum_T = int.Parse(Mainload.CityData_now[tempCityIndex][tempMemberIndex + 1][5].Split('|')[1]);
					int tempNumTili_T = int.Parse(Mainload.CityData_now[tempCityIndex][tempMemberIndex + 1][5].Split('|')[2]);
					// The taken amount is the slot amount times 1 - (2 - r) / 10, rounded up.
					// Example: amount 100 gives 80 for r = 0 and 170 for r = 9.
					int tempNumD_T = Mathf.CeilToInt(tempNum_T * (1 - ((2 - TrueRandom.GetRanom(10)) / 10f)));//掠夺银钱
					// GetWuziNum_Zhan receives the amount before the cap below. The goods are
					// therefore sized from the uncapped value.
					List<int> tempNumWuzi_T = FormulaData.GetWuziNum_Zhan(tempNumD_T);

					// The amount is capped at the first '|' field of KingCityData_now[0].
					if (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) < tempNumD_T) {
						tempNumD_T = int.Parse(Mainload.KingCityData_now[0].Split('|')[0]);
					}
					// When the first field of Guan_JingCheng[0][6] is "-1", the deed goes to event
					// 97 for the member whose ID is in its second field. Otherwise a war entry is
					// created directly.
					if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1") {
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[97][5])) {
							// The deed is resolved at once through CreateMemberEvent when
							// ZuZhangJueCeID_now contains column 5 of row 97. Otherwise a new "20"
							// event carrying the same "13@city@xian@amount" data is queued at the
							// end of Event_now.
							CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(97, -1, 0, FormulaData.Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][6].Split('|')[1]), -1, 0, -1, "13@" + tempCityIndex + "@" + tempMemberIndex + "@" + tempNum_T);
						} else {
							Mainload.Event_now.Add(new List<string>() { "20", "97|-1@0@" + Mainload.Guan_JingCheng[0][6].Split('|')[1] + "|" + "null" + "|13@" + tempCityIndex + "@" + tempMemberIndex + "@" + tempNum_T + "|0" });
						}
					} else {
						// AutoCheTui_PanJun receives "-4@city@xian" before the war entry is added.
						// The entry stores the capped amount at index 4 and the uncapped slot
						// amount at index 7, with random values at indexes 5 and 12.
						FormulaData.AutoCheTui_PanJun("-4@" + tempCityIndex + "@" + tempMemberIndex);
						Mainload.WarEvent_Now.Add(new List<string>() { "-2"
                            ,"null"
                            ,"0"
                            ,tempCityIndex + "|" + tempMemberIndex
                            ,"" + tempNumD_T
                            ,"" + (TrueRandom.GetRanom(40) + 60)
                            ,"0" + "|" + tempMemberNow_Type
                            ,"" + tempNum_T
                            ,"" + tempNumTili_T
							,tempNumWuzi_T[0]+"|"+ tempNumWuzi_T[1] + "|" + tempNumWuzi_T[2]
							,"0"
                            ,"null"
                            ,"" + (TrueRandom.GetRanom(12) + 24)
                            ,"0"
                        });
					}
				} else {
					// The city-row case mirrors the xian case but draws GetRanom(5) instead of
					// GetRanom(10). With amount 100 and r = 4, it gives 120.
					string tempMemberNow_Type = Mainload.CityData_now[tempCityIndex][0][0].Split('|')[0];
					int tempNum_T = int.Parse(Mainload.CityData_now[tempCityIndex][0][0].Split('|')[1]);
					int tempNumTili_T = int.Parse(Mainload.CityData_now[tempCityIndex][0][0].Split('|')[2]);
					int tempNumD_T = Mathf.CeilToInt(tempNum_T * (1 - ((2 - TrueRandom.GetRanom(5)) / 10f)));//掠夺银钱
					List<int> tempNumWuzi_T = FormulaData.GetWuziNum_Zhan(tempNumD_T);
					if (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) < tempNumD_T) {
						tempNumD_T = int.Parse(Mainload.KingCityData_now[0].Split('|')[0]);
					}

					if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1") {
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[97][5])) {
							CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(97, -1, 0, FormulaData.Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][6].Split('|')[1]), -1, 0, -1, "13@" + tempCityIndex + "@" + tempMemberIndex + "@" + tempNum_T);
						} else {
							Mainload.Event_now.Add(new List<string>() { "20", "97|-1@0@" + Mainload.Guan_JingCheng[0][6].Split('|')[1] + "|" + "null" + "|13@" + tempCityIndex + "@" + tempMemberIndex + "@" + tempNum_T + "|0" });
						}
					} else {
						FormulaData.AutoCheTui_PanJun("-4@" + tempCityIndex + "@" + tempMemberIndex);
						Mainload.WarEvent_Now.Add(new List<string>() { "-2"
                            ,"null"
                            ,"0"
                            ,tempCityIndex + "|" + tempMemberIndex
                            ,"" + tempNumD_T
                            ,"" + (TrueRandom.GetRanom(40) + 60)
                            ,"0" + "|" + tempMemberNow_Type
                            ,"" + tempNum_T
                            ,"" + tempNumTili_T
							,tempNumWuzi_T[0]+"|"+ tempNumWuzi_T[1] + "|" + tempNumWuzi_T[2]
							,"0"
                            ,"null"
                            ,"" + (TrueRandom.GetRanom(12) + 24)
							,"0"
						});
					}
				}
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[213][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
				// Besides the parent, this panel is also hidden here.
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 54) {
				transform.parent.Find("PanelN").GetComponent<Event_20_PanelN>().EventID = ShijiaEventID;
				transform.parent.Find("PanelN").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 55 || ShijiaEventID == 132) {//收取赋税
				// Events 55 and 132 count the people of the city in Event_Data field 1. Field 3 is
				// the tax amount passed on to PanelP.
				int tempCityIndex = int.Parse(Event_Data.Split('@')[1]);
				int tempTaxNum = int.Parse(Event_Data.Split('@')[3]);
				// The total starts at column 7 of the city's row 0 and adds column 3 of each xian
				// row whose column 5 has "-1" before its bar. Example: 1000 plus xian rows holding
				// 200 and 300 gives 1500.
				int tempRenmingNumALL = int.Parse(Mainload.CityData_now[tempCityIndex][0][7]);
				for (int i = 1; i < Mainload.CityData_now[tempCityIndex].Count; i++) {
					if (Mainload.CityData_now[tempCityIndex][i][5].Split('|')[0] == "-1") {
						tempRenmingNumALL += int.Parse(Mainload.CityData_now[tempCityIndex][i][3]);
					}
				}
				// PanelP runs in mode 1 for event 55 and mode 7 for event 132. Event 94 reuses
				// PanelP with city -1.
				if (ShijiaEventID == 55) {
					transform.parent.Find("PanelP").GetComponent<Event_20_PanelP>().ShowID = 1;
				} else {
					transform.parent.Find("PanelP").GetComponent<Event_20_PanelP>().ShowID = 7;
				}
				transform.parent.Find("PanelP").GetComponent<Event_20_PanelP>().CityID = tempCityIndex;
				transform.parent.Find("PanelP").GetComponent<Event_20_PanelP>().TaxNumAll = tempTaxNum;
				transform.parent.Find("PanelP").GetComponent<Event_20_PanelP>().RenNumAllity = tempRenmingNumALL;
				transform.parent.Find("PanelP").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 59) {//抢夺他人
				// Event 59 subtracts Event_Data field 3 from the first field of
				// KingCityData_now[0] and keeps the second field. Example: "500|30" minus 120
				// becomes "380|30". The second field later fills index 5 of the war entry.
				Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) - int.Parse(Event_Data.Split('@')[3])).ToString() + "|" + Mainload.KingCityData_now[0].Split('|')[1];
				string[] wuzi_qiangduo = Event_Data.Split('@');
				string tempMemberNow_Type = "0"; int tempNum_T = 0; int tempNumTili_T = 0;
				List<int> tempNumWuzi_T = FormulaData.GetWuziNum_Zhan(int.Parse(wuzi_qiangduo[3]));
				if (wuzi_qiangduo[2] == "-1") {
					tempMemberNow_Type = Mainload.CityData_now[int.Parse(wuzi_qiangduo[1])][0][0].Split('|')[0];
					tempNum_T = int.Parse(Mainload.CityData_now[int.Parse(wuzi_qiangduo[1])][0][0].Split('|')[1]);
					tempNumTili_T = int.Parse(Mainload.CityData_now[int.Parse(wuzi_qiangduo[1])][0][0].Split('|')[2]);
				} else {
					// A xian index other than "-1" reads xian row index+1, column 5. The value
					// "-1" reads the city's row 0, column 0, as in event 53.
					tempMemberNow_Type = Mainload.CityData_now[int.Parse(wuzi_qiangduo[1])][int.Parse(wuzi_qiangduo[2]) + 1][5].Split('|')[0];
					tempNum_T = int.Parse(Mainload.CityData_now[int.Parse(wuzi_qiangduo[1])][int.Parse(wuzi_qiangduo[2]) + 1][5].Split('|')[1]);
					tempNumTili_T = int.Parse(Mainload.CityData_now[int.Parse(wuzi_qiangduo[1])][int.Parse(wuzi_qiangduo[2]) + 1][5].Split('|')[2]);
				}
				FormulaData.AutoCheTui_PanJun("-4@" + wuzi_qiangduo[1] + "@" + wuzi_qiangduo[2]);
				// Each goods amount from GetWuziNum_Zhan is scaled by 2 + r / 10 and rounded up.
				// Example: 30 with r = 5 becomes 75. Index 1 carries BeiDong's ID after "-1|".
				Mainload.WarEvent_Now.Add(new List<string>() { "-2"
                    ,"-1"+"|"+Mainload.Member_now[MemberIndex_BeiDong][0]
                    ,"0"
                    ,wuzi_qiangduo[1] + "|" + wuzi_qiangduo[2]
                    ,wuzi_qiangduo[3]
                    ,"" + Mainload.KingCityData_now[0].Split('|')[1]
                    ,"0" + "|" + tempMemberNow_Type
                    ,"" + tempNum_T
                    ,"" + tempNumTili_T
                    ,Mathf.CeilToInt(tempNumWuzi_T[0]*(2+TrueRandom.GetRanom(10)/10f))+"|"+Mathf.CeilToInt(tempNumWuzi_T[1]*(2+TrueRandom.GetRanom(10)/10f))+"|"+Mathf.CeilToInt(tempNumWuzi_T[2]*(2+TrueRandom.GetRanom(10)/10f))
					,"0"
					,"null"
                    ,"" + (TrueRandom.GetRanom(12) + 24)
                    ,"0"
                });
				// BeiDong's state changes with code 10 as part of this branch.
				FormulaData.MemberDataChangeForState(10, 1, -1, 0, MemberIndex_BeiDong);
				// The story place is the part of the city text before '~'. For a xian it is that
				// xian's entry in the '|' list after '~'.
				string tempStoryCity_T = AllText.Text_City[int.Parse(wuzi_qiangduo[1])][Mainload.SetData[4]].Split('~')[0];
				if (wuzi_qiangduo[2] != "-1") {
					tempStoryCity_T = AllText.Text_City[int.Parse(wuzi_qiangduo[1])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(wuzi_qiangduo[2])];
				}
				FormulaData.AddMemberStory(0, -1, MemberIndex_BeiDong, "91", tempStoryCity_T, "null");

				// This lookup needs "6" and "5" as the first two '@' fields of field 9, a stricter
				// test than the events that check only the second field. The index stays -1 when
				// nothing matches and is passed on as it is.
				int tempFanwangIndex_T = -1;
				for (int i = 0; i < Mainload.Member_King.Count; i++) {
					string[] memberQuEvent_T = Mainload.Member_King[i][9].Split('|')[0].Split('@');
					if (memberQuEvent_T[0] == "6" && memberQuEvent_T[1] == "5") {
						tempFanwangIndex_T = i;
						break;
					}
				}
				float tempChange = FormulaData.RelaxChangeShiJia(tempFanwangIndex_T, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), -2, 0);
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

				if (tempChange > 0) {
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[219][Mainload.SetData[4]].Replace("@", tempChange.ToString()) });
				}
				if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
				}

				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 60) {//炼丹(并花费体力获得坊工的修炼随机时间)
				// Event 60 grants Event_Data field 2 units of the prop in field 1, taking them
				// from FamilyData[5]. It then applies the relation and standing changes and
				// schedules a follow-up task.
				bool isTrue_13 = false;
				for (int i = 0; i < Mainload.Prop_have.Count; i++) {
					if (Mainload.Prop_have[i][0] == Event_Data.Split('@')[1]) {
						Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Event_Data.Split('@')[2])).ToString();
						isTrue_13 = true;
						break;
					}
				}
				if (!isTrue_13) {
					Mainload.Prop_have.Add(new List<string>() { "" + Event_Data.Split('@')[1], "" + Event_Data.Split('@')[2] });
				}
				Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(Event_Data.Split('@')[2])).ToString();

				float tempChange = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

				if (tempChange > 0) {
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", tempChange.ToString()) });
				}
				if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
				}
				// The task duration is a multiple of 12. Example: a draw of 3 gives (3 + 2) × 12 =
				// 60.
				string timeR_T = ((TrueRandom.GetRanom(9) + 2) * 12).ToString();
				// The task keeps prop ID and count as "id@count" and ends with "0" where the other
				// tasks use "1". It reads Event_now[0] before that entry is removed.
				Mainload.TaskYanShi_Now.Add(new List<string>() {
					"60",
					Mainload.Event_now[0][1].Split('|')[1],
					Event_Data.Split('@')[1]+"@"+Event_Data.Split('@')[2],
					timeR_T,
					"0" });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 61) {
				// Event 61 runs ChengFa_WanTong on BeiDong and closes.
				FormuAct.ChengFa_WanTong(MemberIndex_BeiDong);
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 62 || ShijiaEventID == 100) {//自发->认亲
				// Events 62 and 100 create a member with mode 2 from Event_Data fields 1 and 2.
				// Event 63 uses mode 3 and adds the portrait, the name and field 3. All three then
				// call RelaxFuqiEffect_ChiCu for BeiDong.
				FormulaData.New_MemberNow(2, MemberIndex_BeiDong, int.Parse(Event_Data.Split('@')[1]), int.Parse(Event_Data.Split('@')[2]), "null", "null", "null");
				FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex_BeiDong);
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 63) {
				FormulaData.New_MemberNow(3, MemberIndex_BeiDong, int.Parse(Event_Data.Split('@')[1]), int.Parse(Event_Data.Split('@')[2]), LiHuiID_CreatNow, MemberName_ZhuDong, Event_Data.Split('@')[3]);
				FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex_BeiDong);
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 64) {//偷看美人入浴(恶意)
				// Event 64 lowers BeiDong's field 16 by GetRanom(30) + 30 through YiBaiNumChange,
				// with true as its last argument. The tip names BeiDong and shows the amount.
				int tempNum_T = TrueRandom.GetRanom(30)+30;
				Mainload.Member_now[MemberIndex_BeiDong][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_BeiDong][16], (-tempNum_T).ToString(), true);
				Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[217][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberIndex_BeiDong][4].Split('|')[0]).Replace("$", tempNum_T.ToString()) });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 65) {
				// Event 65 raises ZhuDong's field 11 and the Member_other partner's field 8, each
				// by a separate draw of GetRanom(30) + 20.
				int tempNumZhudong_T = TrueRandom.GetRanom(30)+20;
				int tempNumBeidong_T = TrueRandom.GetRanom(30)+20;
				Mainload.Member_now[MemberIndex_ZhuDong][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_ZhuDong][11], tempNumZhudong_T.ToString(),false);
				Mainload.Member_other[int.Parse(Member_BeiDong[0])][MemberIndex_BeiDong][8] = FormulaData.YiBaiNumChange(Mainload.Member_other[int.Parse(Member_BeiDong[0])][MemberIndex_BeiDong][8], tempNumBeidong_T.ToString(),false);
				// Slot 4 of ZhuDong's field 4 decides which side is passed first to
				// MemberMarry_act. "0" puts the Member_other partner first, and anything else puts
				// ZhuDong first.
				if (Mainload.Member_now[MemberIndex_ZhuDong][4].Split('|')[4] == "0") {
					FormulaData.MemberMarry_act(int.Parse(Member_BeiDong[0]), MemberIndex_BeiDong, -1, MemberIndex_ZhuDong, 0, "null", 1000000, false);
				} else {
					FormulaData.MemberMarry_act(-1, MemberIndex_ZhuDong, int.Parse(Member_BeiDong[0]), MemberIndex_BeiDong, 0, "null", 1000000, false);
				}

				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[167][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 66) {//移动自身
				// Event 66 requires Event_Data field 1 in coins. It rebuilds the pending entry
				// "62@" + Member_ZhuDong[0] + "@" + Member_ZhuDong[2] + "@" + amount + "@1" and
				// searches BeiDong's list for it.
				if (FormulaData.GetCoinsNum() >= int.Parse(Event_Data.Split('@')[1])) {
					int eventIndex_T = 0;
					string[] memberShenghuo = new string[] { };
                    // Member_BeiDong[1] picks Member_now field 24 or Member_qu field 17. Any other
                    // value leaves the array empty, so the search finds nothing.
                    if (Member_BeiDong[1] == "0") {
                        memberShenghuo = Mainload.Member_now[MemberIndex_BeiDong][24].Split('|');
                    } else if (Member_BeiDong[1] == "1") {
                        memberShenghuo = Mainload.Member_qu[MemberIndex_BeiDong][17].Split('|');
                    }
					for (int j_ESP = 0; j_ESP < memberShenghuo.Length; j_ESP++) {
						if (memberShenghuo[j_ESP] == "62@" + Member_ZhuDong[0] + "@" + Member_ZhuDong[2] + "@" + Event_Data.Split('@')[1] + "@1") {
							eventIndex_T = j_ESP;
							break;
						}
					}
					// The entry is removed by position. When nothing matched, position 0 is
					// passed.
					CreateMemberEvent.RemoveMember_Event(-1, MemberIndex_BeiDong, int.Parse(Member_BeiDong[1]), eventIndex_T);
					FormulaData.ChangeCoins(-int.Parse(Event_Data.Split('@')[1]));
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[56][Mainload.SetData[4]] });
					Mainload.isShowPanel = false;
					transform.parent.parent.Find("Back").gameObject.SetActive(false);
					Mainload.Event_now.RemoveAt(0);
					transform.parent.gameObject.SetActive(false);
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[8][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 67) {
				// Event 67 takes ZhuDong out of Member_now through Member_now_Out and shows tip
				// 218.
				FormulaData.Member_now_Out(MemberIndex_ZhuDong);
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[218][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 70) {
				// Event 70 reads class A and B from Event_Data fields 2 and 3, and positions A and
				// B from fields 4 and 5.
				string[] learn_event_data_T = Event_Data.Split('@');
				int guanxuanClass_A_T = int.Parse(learn_event_data_T[2]);
				int guanxuanClass_B_T = int.Parse(learn_event_data_T[3]);
				int guanxuanPoistion_A_T = int.Parse(learn_event_data_T[4]);
				int guanxuanPoistion_B_T = int.Parse(learn_event_data_T[5]);

				// Class B 0 only rewrites ZhuDong's field 12 with class A and adds no standing.
				if (guanxuanClass_B_T == 0) {//县丞特殊优待
					Mainload.Member_now[MemberIndex_ZhuDong][12] = "5@" + guanxuanClass_A_T + "@0@-1@-1|0";
				} else if (((guanxuanClass_A_T == 0 && guanxuanClass_B_T == 3) || (guanxuanClass_A_T == 1 && guanxuanClass_B_T == 2)
					|| (guanxuanClass_A_T == 1 && guanxuanClass_B_T == 2) || (guanxuanClass_A_T == 2 && guanxuanClass_B_T == 4) || (guanxuanClass_A_T == 3 && guanxuanClass_B_T == 2))) {
					// The listed A/B pairs (0/3, 1/2, 2/4, 3/2) write both classes into field 12.
					// They also add standing, story 89 with the post name from the '|' list at
					// slot B, and an achievement update for class A.
					Mainload.Member_now[MemberIndex_ZhuDong][12] = "5@" + guanxuanClass_A_T + "@" + guanxuanClass_B_T + "@-1@-1|0";
					FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][guanxuanClass_A_T][1]));
					FormulaData.AddMemberStory(0, -1, MemberIndex_ZhuDong, "89", AllText.Text_AllShenFen[5][guanxuanClass_A_T][Mainload.SetData[4]].Split('|')[guanxuanClass_B_T], "null");
					Mainload.AchDataUpdate.Add(new List<int>() { guanxuanClass_A_T, 1 });
				} else {
					// Every other pair draws a buff, releases ZhuDong's current post and then
					// takes the new post through GuanZhi_Get. The release must come first, because
					// field 12 still describes the old post at that point.
					if (TrueRandom.GetRanom(100) < 80) {
						if (TrueRandom.GetRanom(100) < 80) {
							FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndex_ZhuDong, 11);
						} else {
							FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndex_ZhuDong, 14);
						}
					}
					string[] memberOldData = Mainload.Member_now[MemberIndex_ZhuDong][12].Split('|')[0].Split('@');
					FormulaData.GuanZhi_Null(int.Parse(memberOldData[1]), int.Parse(memberOldData[2]), int.Parse(memberOldData[3]), int.Parse(memberOldData[4]), Mainload.Member_now[MemberIndex_ZhuDong][4].Split('|')[0], 2, MemberIndex_ZhuDong);
					FormulaData.GuanZhi_Get(guanxuanClass_A_T, guanxuanClass_B_T, guanxuanPoistion_A_T, guanxuanPoistion_B_T, -1, MemberIndex_ZhuDong, true);
					FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][guanxuanClass_A_T][1]));
				}
				// Tip 62 names ZhuDong and shows GetShengYuNum for class A in all three cases.
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[62][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", FormulaData.GetShengYuNum(guanxuanClass_A_T).ToString()) });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 71 || ShijiaEventID == 133) {
				// Events 71 and 133 pass city, xian and amount from Event_Data fields 1 to 3 to
				// PanelQ, in mode 1 or 7, then hide this panel.
				int memberCityIndex_T = int.Parse(Event_Data.Split('@')[1]);
				int memberXianIndex_T = int.Parse(Event_Data.Split('@')[2]);
				int tempNum_T = int.Parse(Event_Data.Split('@')[3]);
				if (ShijiaEventID == 71) {
					transform.parent.Find("PanelQ").GetComponent<Event_20_PanelQ>().ShowID = 1;
				} else {
					transform.parent.Find("PanelQ").GetComponent<Event_20_PanelQ>().ShowID = 7;
				}
				transform.parent.Find("PanelQ").GetComponent<Event_20_PanelQ>().TaxNum = tempNum_T;
				transform.parent.Find("PanelQ").GetComponent<Event_20_PanelQ>().CityID = memberCityIndex_T;
				transform.parent.Find("PanelQ").GetComponent<Event_20_PanelQ>().XianID = memberXianIndex_T;
				transform.parent.Find("PanelQ").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 73) {
				// Event 73 changes one field by config column 3. Member_BeiDong[0] picks
				// Member_now or Member_King, and Member_BeiDong[1] picks the main list or its _qu
				// list, so each of the four lists uses its own field index.
				if (Member_BeiDong[0] == "-1") {
					if (Member_BeiDong[1] == "0") {
						Mainload.Member_now[MemberIndex_BeiDong][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_BeiDong][11], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3],false);
					} else if (Member_BeiDong[1] == "1") {
						Mainload.Member_qu[MemberIndex_BeiDong][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberIndex_BeiDong][10], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
					}
				} else if (Member_BeiDong[0] == "-2") {
					if (Member_BeiDong[1] == "0") {
						Mainload.Member_King[MemberIndex_BeiDong][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndex_BeiDong][8], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
					} else if (Member_BeiDong[1] == "1") {
						Mainload.Member_King_qu[MemberIndex_BeiDong][8] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndex_BeiDong][8], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
					}
				}
				// The tip shows even when the pair of values matches none of the four lists.
				Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[155][Mainload.SetData[4]].Replace("@", MemberName_BeiDong).Replace("$", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3]) });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 72 || ShijiaEventID == 102 || ShijiaEventID == 103 || ShijiaEventID == 173) {
				transform.parent.Find("PanelChengFa").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 75) {//闭关修行
				Mainload.TaskYanShi_Now.Add(new List<string>() { "" + ShijiaEventID
                        ,Mainload.Event_now[0][1].Split('|')[1]
                        ,Mainload.Event_now[0][1].Split('|')[2]
                        ,Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4]//对应配置表编号
                        ,"1"});
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 76) {//敬献宝物赏赐(仅限皇宫自己)
				// Event 76 takes back Event_Data field 2 units of the prop in field 1. Missing or
				// short props show tip 22.
				string tempPropID_T = Event_Data.Split('@')[1];
				int tempPropNum_T = int.Parse(Event_Data.Split('@')[2]);
				int propIndex_T = -1;
				for (int i = 0; i < Mainload.Prop_have.Count; i++) {
					if (Mainload.Prop_have[i][0] == tempPropID_T) {
						propIndex_T = i;
						break;
					}
				}
				if (propIndex_T >= 0) {
					if (int.Parse(Mainload.Prop_have[propIndex_T][1]) >= tempPropNum_T) {
						// The owned count drops, FamilyData[5] regains the units, and the entry is
						// removed at zero or below.
						Mainload.Prop_have[propIndex_T][1] = (int.Parse(Mainload.Prop_have[propIndex_T][1]) - tempPropNum_T).ToString();
						Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + tempPropNum_T).ToString();
						if (int.Parse(Mainload.Prop_have[propIndex_T][1]) <= 0) {
							Mainload.Prop_have.RemoveAt(propIndex_T);
						}
						// The relation target is the first Member_King entry whose field 9 has "5"
						// as its second '@' field. When none matches, -1 is passed.
						int fanwangIndex_T = -1;
						float tempValue = float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]);
						for (int i = 0; i < Mainload.Member_King.Count; i++) {
							if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5") {
								fanwangIndex_T = i;
								break;
							}
						}
						float tempChange = FormulaData.RelaxChangeShiJia(fanwangIndex_T, tempValue, -2, 0);
						FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

						if (tempChange > 0) {
							Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[219][Mainload.SetData[4]].Replace("@", tempChange.ToString()) });
						}
						if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
							Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
						}
						Mainload.isShowPanel = false;
						transform.parent.parent.Find("Back").gameObject.SetActive(false);
						Mainload.Event_now.RemoveAt(0);
						transform.parent.gameObject.SetActive(false);
					} else {
						Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
					}
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 77) {//太监体验地摊营生(后续增加人脉开拓分支,仅限太监)
				transform.parent.Find("PanelE").GetComponent<Event_20_PanelE>().ShijiaEventID = ShijiaEventID;
				transform.parent.Find("PanelE").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 78) {//太监侍卫培训(后续增加升迁筛选人员,仅限太监)
				// Event 78 charges Event_Data field 1 in coins before applying the same relation
				// and standing changes as event 76.
				int tempValue_T = int.Parse(Event_Data.Split('@')[1]);
				if (FormulaData.GetCoinsNum() >= tempValue_T) {
					FormulaData.ChangeCoins(-tempValue_T);
					int fanwangIndex_T = -1;
					float tempValue = float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]);
					for (int i = 0; i < Mainload.Member_King.Count; i++) {
						if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5") {
							fanwangIndex_T = i;
							break;
						}
					}
					float tempChange = FormulaData.RelaxChangeShiJia(fanwangIndex_T, tempValue, -2, 0);
					FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));

					if (tempChange > 0) {
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[219][Mainload.SetData[4]].Replace("@", tempChange.ToString()) });
					}
					if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0) {
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });
					}
					Mainload.isShowPanel = false;
					transform.parent.parent.Find("Back").gameObject.SetActive(false);
					Mainload.Event_now.RemoveAt(0);
					transform.parent.gameObject.SetActive(false);
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 79) {//音媒(仅限皇宫自己)
				// Event 79 pairs the Member_King entry at MemberIndex_BeiDong with the Member_now
				// member whose ID is Event_Data field 3.
				int memberIndex_A_T = MemberIndex_BeiDong;
				int memberIndex_B_T = FormulaData.Get_Memberindex(-1, 0, Event_Data.Split('@')[3]);

				// Slot 4 of the King member's field 2 decides the side order. Only the King-first
				// call passes GetShenfen_KingQuQin.
				if (Mainload.Member_King[memberIndex_A_T][2].Split('|')[4] == "0") {
					FormulaData.MemberMarry_act(-1, memberIndex_B_T, -2, memberIndex_A_T, 0, "null", 0, false);
				} else {
					FormulaData.MemberMarry_act(-2, memberIndex_A_T, -1, memberIndex_B_T, 0,
						FormulaData.GetShenfen_KingQuQin(memberIndex_A_T, false), 0, false);
				}
				int fanwangIndex_T = -1;
				float tempValue = float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]);
				for (int i = 0; i < Mainload.Member_King.Count; i++) {
					if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5") {
						fanwangIndex_T = i;
						break;
					}
				}
				float tempChange = FormulaData.RelaxChangeShiJia(fanwangIndex_T, tempValue, -2, 0);
				// Tip 219 is shown here even when the change is zero or negative.
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[219][Mainload.SetData[4]].Replace("@", tempChange.ToString()) });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 81) {
				// Event 81 forwards to event 52, 53 or 54 according to Event_Data field 1, passing
				// the Member_King index it found. Any other value only closes the event.
				int fanwangIndex_T = -1;
				for (int i = 0; i < Mainload.Member_King.Count; i++) {
					if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5") {
						fanwangIndex_T = i;
						break;
					}
				}
				string[] event_data_811 = Event_Data.Split('@');
				// Each case either resolves at once, when ZuZhangJueCeID_now holds column 5 of its
				// config row, or queues a "20" event with the same data. The queued event goes to
				// the end of Event_now, so RemoveAt(0) below still drops the current one.
				if (event_data_811[1] == "52") {
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[52][5])) {
						CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(52, -2, 0, fanwangIndex_T, -1, 0, MemberIndex_BeiDong, "null");
					} else {
						Mainload.Event_now.Add(new List<string>() { "20", "52|-2@0@" + Mainload.Member_King[fanwangIndex_T][0] + "|" + "-1@0@" + Member_BeiDong[2] + "|" + "null" + "|0" });
					}
				} else if (event_data_811[1] == "53") {//胁迫他人留宿
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[53][5])) {
						CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(53, -2, 0, fanwangIndex_T, -1, 0, MemberIndex_BeiDong, "7@" + event_data_811[2] + "@" + event_data_811[3]);
					} else {
						Mainload.Event_now.Add(new List<string>() { "20", "53|-2@0@" + Mainload.Member_King[fanwangIndex_T][0] + "|" + "-1@0@" + Member_BeiDong[2] + "|" + "7@" + event_data_811[2] + "@" + event_data_811[3] + "|0" });
					}
				} else if (event_data_811[1] == "54") {//选妃
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[54][5])) {
						CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(54, -2, 0, fanwangIndex_T, -1, 0, MemberIndex_BeiDong, "1@5@" + event_data_811[2] + "@" + event_data_811[3] + "@-1@-1");
					} else {
						Mainload.Event_now.Add(new List<string>() { "20", "54|-2@0@" + Mainload.Member_King[fanwangIndex_T][0] + "|" + "-1@0@" + Member_BeiDong[2] + "|" + "1@5@" + event_data_811[2] + "@" + event_data_811[3] + "@-1@-1" + "|0" });
					}
				}
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 82) {//恩赏
				transform.parent.Find("PanelG").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 85) {//皇宫驿站
				transform.parent.Find("PanelK").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 86) {//王公贵族地契（皇帝接受任命的流程已写在事件标题页处）
				// Events 86 and 87 add a TaskHD_Now entry: the event number, Event_Data fields 1
				// and 2 joined by '|', and config column 4. Only event 86 shows a tip.
				Mainload.TaskHD_Now.Add(new List<string>() {
					"86",
					Event_Data.Split('@')[1] + "|" + Event_Data.Split('@')[2],
					Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4]//对应配置表编号
				});
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[54][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 87) {
				Mainload.TaskHD_Now.Add(new List<string>() {
					"87",
					Event_Data.Split('@')[1] + "|" + Event_Data.Split('@')[2],
					Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4]//对应配置表编号
				});
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 88) {//大将军领取部队之平定叛乱
				// Event 88 sends city, xian and the old count from Event_Data fields 1 to 3 to
				// PanelR and hides this panel.
				int tempCityIndex = int.Parse(Event_Data.Split('@')[1]);
				int tempXianIndex = int.Parse(Event_Data.Split('@')[2]);
				int tempPanjunNumOld = int.Parse(Event_Data.Split('@')[3]);
				transform.parent.Find("PanelR").GetComponent<Event_20_PanelR>().PanJunNum = tempPanjunNumOld;
				transform.parent.Find("PanelR").GetComponent<Event_20_PanelR>().CityID = tempCityIndex;
				transform.parent.Find("PanelR").GetComponent<Event_20_PanelR>().XianID = tempXianIndex;
				transform.parent.Find("PanelR").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 89) {
				int tempCityIndex = int.Parse(Event_Data.Split('@')[1]);
				int tempXianIndex = int.Parse(Event_Data.Split('@')[2]);
				int costMoney = int.Parse(Event_Data.Split('@')[3]);

				// Events 89 to 92 share PanelS and differ only in EventID: 3, 4, 5 or 6.
				// CoinsNeed, city and xian come from Event_Data fields 3, 1 and 2.
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().EventID = 3;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().CoinsNeed = costMoney;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().CityID = tempCityIndex;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().XianID = tempXianIndex;
				transform.parent.Find("PanelS").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 90) {
				int tempCityIndex = int.Parse(Event_Data.Split('@')[1]);
				int tempXianIndex = int.Parse(Event_Data.Split('@')[2]);
				int costMoney = int.Parse(Event_Data.Split('@')[3]);
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().EventID = 4;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().CoinsNeed = costMoney;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().CityID = tempCityIndex;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().XianID = tempXianIndex;
				transform.parent.Find("PanelS").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 91) {
				int tempCityIndex = int.Parse(Event_Data.Split('@')[1]);
				int tempXianIndex = int.Parse(Event_Data.Split('@')[2]);
				int costMoney = int.Parse(Event_Data.Split('@')[3]);
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().EventID = 5;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().CoinsNeed = costMoney;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().CityID = tempCityIndex;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().XianID = tempXianIndex;
				transform.parent.Find("PanelS").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 92) {
				int tempCityIndex = int.Parse(Event_Data.Split('@')[1]);
				int tempXianIndex = int.Parse(Event_Data.Split('@')[2]);
				int costMoney = int.Parse(Event_Data.Split('@')[3]);
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().EventID = 6;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().CoinsNeed = costMoney;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().CityID = tempCityIndex;
				transform.parent.Find("PanelS").GetComponent<Event_20_PanelS>().XianID = tempXianIndex;
				transform.parent.Find("PanelS").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 93) {//中郎将领取部队(任命官职)
				// Events 93 and 95 rejoin Event_Data fields 1 to 5 into one '@' string for PanelU.
				transform.parent.Find("PanelU").GetComponent<Event_20_PanelU>().GuanData_RenMing = Event_Data.Split('@')[1] + "@" + Event_Data.Split('@')[2] + "@" + Event_Data.Split('@')[3] + "@" + Event_Data.Split('@')[4] + "@" + Event_Data.Split('@')[5];
				transform.parent.Find("PanelU").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 94) {//中郎将领取部队(厢军)
				// Event 94 sends PanelP city -1 and uses Event_Data field 1 as TaxNumAll.
				transform.parent.Find("PanelP").GetComponent<Event_20_PanelP>().CityID = -1;
				transform.parent.Find("PanelP").GetComponent<Event_20_PanelP>().TaxNumAll = int.Parse(Event_Data.Split('@')[1]);
				transform.parent.Find("PanelP").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 95) {//宰相任命官员
				transform.parent.Find("PanelU").GetComponent<Event_20_PanelU>().GuanData_RenMing = Event_Data.Split('@')[1] + "@" + Event_Data.Split('@')[2] + "@" + Event_Data.Split('@')[3] + "@" + Event_Data.Split('@')[4] + "@" + Event_Data.Split('@')[5];
				transform.parent.Find("PanelU").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 42 || ShijiaEventID == 96 || ShijiaEventID == 106) {//宰相提交东窗事发,太子争权
				// Events 42, 96 and 106 give PanelV field 4 as isTrue and a seven-field array. Its
				// first entry joins "L~", field 1, a fixed post string and field 4 with '~'. It
				// then carries BeiDong's family number and ID, followed by fields 2 and 3.
				transform.parent.Find("PanelV").GetComponent<Event_20_PanelV>().isTrue = int.Parse(Event_Data.Split('@')[4]);
				transform.parent.Find("PanelV").GetComponent<Event_20_PanelV>().EventG_Data = new string[] { "L~" + Event_Data.Split('@')[1] + "~5@4@1@-1@-1~" + Event_Data.Split('@')[4]
					, "0"
					, "1"
					, Member_BeiDong[0]
					, Member_BeiDong[2]
					, Event_Data.Split('@')[2]
					, Event_Data.Split('@')[3]
				};
				// MemberIndex_Guan is -1 when the second '|' field of the current event's second
				// entry is "5". Otherwise it is ZhuDong's index.
				if (Mainload.Event_now[0][1].Split('|')[1] == "5") {
					transform.parent.Find("PanelV").GetComponent<Event_20_PanelV>().MemberIndex_Guan = -1;
				} else {
					transform.parent.Find("PanelV").GetComponent<Event_20_PanelV>().MemberIndex_Guan = MemberIndex_ZhuDong;
				}
				transform.parent.Find("PanelV").gameObject.SetActive(true);
				gameObject.SetActive(false);
			} else if (ShijiaEventID == 97) {
				// Event 97 sets city and xian on PanelW and shows it without hiding or shading
				// this panel.
				transform.parent.Find("PanelW").GetComponent<Event_20_PanelW>().CityID = int.Parse(Event_Data.Split('@')[1]);
				transform.parent.Find("PanelW").GetComponent<Event_20_PanelW>().XianID = int.Parse(Event_Data.Split('@')[2]);
				transform.parent.Find("PanelW").gameObject.SetActive(true);
			} else if (ShijiaEventID == 104 || ShijiaEventID == 139 || ShijiaEventID == 144) {//处罚事件(责令赔偿)
				// Events 104, 139 and 144 open PanelCD, and events 72, 102, 103 and 173 open
				// PanelChengFa, with no fields set on either.
				transform.parent.Find("PanelCD").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 107) {
				// Events 107 and 108 hand the full Event_Data to PanelXY. They stop instead, with
				// tip 361 or 362, when field 2 is "-1" for event 107 or "0" for event 108.
				if (Event_Data.Split('@')[2] != "-1") {
					transform.parent.Find("PanelXY").GetComponent<Event_20_PanelXY>().ShijiaEventID = ShijiaEventID;
					transform.parent.Find("PanelXY").GetComponent<Event_20_PanelXY>().EventData = Event_Data;
					transform.parent.Find("PanelXY").gameObject.SetActive(true);
					ShadeSelectBT();
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[361][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 108) {
				if (Event_Data.Split('@')[2] != "0") {
					transform.parent.Find("PanelXY").GetComponent<Event_20_PanelXY>().ShijiaEventID = ShijiaEventID;
					transform.parent.Find("PanelXY").GetComponent<Event_20_PanelXY>().EventData = Event_Data;
					transform.parent.Find("PanelXY").gameObject.SetActive(true);
					ShadeSelectBT();
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[362][Mainload.SetData[4]] });
				}
			} else if (ShijiaEventID == 109) {
				// Event 109 passes two parsed indexes from Event_Data fields 1 and 2 to PanelEF.
				transform.parent.Find("PanelEF").GetComponent<Event_20_PanelEF>().FengDiIndex_NZ = int.Parse(Event_Data.Split('@')[1]);
				transform.parent.Find("PanelEF").GetComponent<Event_20_PanelEF>().NongZIndex_NZ = int.Parse(Event_Data.Split('@')[2]);
				transform.parent.Find("PanelEF").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 113) {
				transform.parent.Find("PanelJK").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 114) {
				// PanelLM mode 0 (event 114) gets the count, the Fudi index as text and BeiDong's
				// family number. Mode 1 (event 141) gets only a FanWang index from field 2.
				transform.parent.Find("PanelLM").GetComponent<Event_20_PanelLM>().ShowID = 0;
				transform.parent.Find("PanelLM").GetComponent<Event_20_PanelLM>().EnemyNum = int.Parse(Event_Data.Split('@')[1]);
				transform.parent.Find("PanelLM").GetComponent<Event_20_PanelLM>().FudiIndex = Event_Data.Split('@')[2];
				transform.parent.Find("PanelLM").GetComponent<Event_20_PanelLM>().ShijiaIndex = int.Parse(Member_BeiDong[0]);
				transform.parent.Find("PanelLM").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 141) {
				transform.parent.Find("PanelLM").GetComponent<Event_20_PanelLM>().ShowID = 1;
				transform.parent.Find("PanelLM").GetComponent<Event_20_PanelLM>().FanWangIndex = int.Parse(Event_Data.Split('@')[2]);
				transform.parent.Find("PanelLM").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 115 || ShijiaEventID == 180) {
				// PanelST runs in mode 1 for events 115 and 180 with two family numbers, mode 2
				// for event 117 with none, and mode 3 for event 134 with side B fixed at -2.
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShowID = 1;
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().EnemyNum = int.Parse(Event_Data.Split('@')[1]);
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShijiaIndexA = int.Parse(Member_BeiDong[0]);
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShijiaIndexB = int.Parse(Event_Data.Split('@')[2]);
				transform.parent.Find("PanelST").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 117) {
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShowID = 2;
				transform.parent.Find("PanelST").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 119 || ShijiaEventID == 120) {
				// Events 119 and 120 marry BeiDong to ZhuDong's member, with 1000000 as the
				// seventh argument.
				FormulaData.PinLiAutoComeMarry(int.Parse(Member_ZhuDong[0]));
				FormulaData.MemberMarry_act(-1, MemberIndex_BeiDong, int.Parse(Member_ZhuDong[0]), MemberIndex_ZhuDong, 0, "null", 1000000, false);
				// ZhuDong's family relation shifts by GetRanom(4) + 2, and the standing from row
				// 119 is applied for both events.
				FormulaData.RelaxChangeShiJia(-1, TrueRandom.GetRanom(4) + 2, int.Parse(Member_ZhuDong[0]), 0);//事件触发者
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[119][0]));
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[167][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 121 || ShijiaEventID == 123 || ShijiaEventID == 124) {
				// Events 121, 123 and 124 take Event_Data field 1 from the coins and report the
				// amount in tip 255.
				int tempCoins_T = int.Parse(Event_Data.Split('@')[1]);
				FormulaData.ChangeCoins(-tempCoins_T);
				Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[255][Mainload.SetData[4]].Replace("@", tempCoins_T.ToString()) });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 122) {
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 127 || ShijiaEventID == 128) {
				// Events 127 and 128 look up ZhuDong's index from its ID in Member_ZhuDong[2]
				// before the marriage call.
				FormulaData.MemberMarry_act(-1, MemberIndex_BeiDong, int.Parse(Member_ZhuDong[0]), FormulaData.Get_Memberindex(int.Parse(Member_ZhuDong[0]), 0, Member_ZhuDong[2]), 0, "null", 1000000, false);
				// The gain is sized from field 31 of the last Member_qu entry, as it stands after
				// MemberMarry_act.
				FormulaData.RelaxChangeShiJia(-1, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split('|')[0])), int.Parse(Member_ZhuDong[0]), 0);
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[167][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 134) {
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShowID = 3;
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().EnemyNum = int.Parse(Event_Data.Split('@')[1]);
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShijiaIndexA = int.Parse(Event_Data.Split('@')[2]);
				transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShijiaIndexB = -2;
				transform.parent.Find("PanelST").gameObject.SetActive(true);
				ShadeSelectBT();
			} else if (ShijiaEventID == 143) {//求婚外国皇帝
				// Event 143 finds the Member_King index for the WangGData_now row named in
				// Event_Data field 2. When no index is found, the event simply closes.
				int wangIndex = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[int.Parse(Event_Data.Split('@')[2])][0]);
				if (wangIndex >= 0) {
					// The relation rises by 0.4 + r × 0.1 before the marriage. Example: r = 3
					// gives about 0.7, which is shown with the FanWang name.
					float tempChange = FormulaData.RelaxChangeShiJia(wangIndex, 0.4f + TrueRandom.GetRanom(7) * 0.1f, -2, 0);
					Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[int.Parse(Event_Data.Split('@')[2])][Mainload.SetData[4]]).Replace("$", tempChange.ToString()) });
					FormulaData.MemberMarry_act(-2, wangIndex, -1, MemberIndex_BeiDong, 0, FormulaData.GetShenfen_KingQuQin(wangIndex, false), 1000000, false);
				}
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 161 || ShijiaEventID == 162 || ShijiaEventID == 163 || ShijiaEventID == 164 || ShijiaEventID == 166 || ShijiaEventID == 167) {//触法且通过
				// Events 161 to 163, 166 and 167 apply Member_BeiXiu to ZhuDong, and event 164
				// applies it to BeiDong. A negative index skips the call.
				int protagonista_ID = -1;
				int protagonista_MemberIndex = -1;
				if (ShijiaEventID == 161 || ShijiaEventID == 162 || ShijiaEventID == 163 || ShijiaEventID == 166 || ShijiaEventID == 167) {
					protagonista_ID = int.Parse(Member_ZhuDong[0]);
					protagonista_MemberIndex = MemberIndex_ZhuDong;
				} else if (ShijiaEventID == 164) {
					protagonista_ID = int.Parse(Member_BeiDong[0]);
					protagonista_MemberIndex = MemberIndex_BeiDong;
				}
				if (protagonista_MemberIndex >= 0) {
					FormuAct.Member_BeiXiu(protagonista_ID, protagonista_MemberIndex, false, false);
				}

				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 165) {
				// Event 165 moves the field 14 value from BeiDong to ZhuDong. ZhuDong gets
				// Event_Data fields 1 and 2 joined by '|' plus a rise of at least 50 in field 11,
				// while BeiDong gets "0|0" and a matching drop.
				Mainload.Member_now[MemberIndex_ZhuDong][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_ZhuDong][11], (TrueRandom.GetRanom(50) + 50).ToString(),false);
				Mainload.Member_now[MemberIndex_BeiDong][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_BeiDong][11], (-TrueRandom.GetRanom(50) - 50).ToString(),false);
				Mainload.Member_now[MemberIndex_ZhuDong][14] = Event_Data.Split('@')[1] + "|" + Event_Data.Split('@')[2];
				Mainload.Member_now[MemberIndex_BeiDong][14] = "0|0";

				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[367][Mainload.SetData[4]].Replace("@", Event_InfoA).Replace("$", Mainload.Member_now[MemberIndex_ZhuDong][4].Split('|')[0]) });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 171) {
				FormulaData.Member_now_Delete(MemberIndex_BeiDong, false);
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[223][Mainload.SetData[4]] });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 172) {
				// Event 172 shifts the relation with the first Member_King entry that has "6" and
				// "5" as the first two '@' fields of field 9.
				int fanwangIndex_T = -1;
				for (int i = 0; i < Mainload.Member_King.Count; i++) {
					string[] memberQuEvent_T = Mainload.Member_King[i][9].Split('|')[0].Split('@');
					if (memberQuEvent_T[0] == "6" && memberQuEvent_T[1] == "5") {
						fanwangIndex_T = i;
						break;
					}
				}
				FormulaData.RelaxChangeShiJia(fanwangIndex_T, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), -2, 0);

				for (int i = 0; i < Mainload.Member_now.Count; i++) {
					// The first Member_now entry holding the Event_Data pair in field 14 loses the
					// pair and at least 50 from field 11.
					if (Mainload.Member_now[i][14] == Event_Data.Split('@')[1] + "|" + Event_Data.Split('@')[2]) {
						Mainload.Member_now[i][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[i][11], (-TrueRandom.GetRanom(50) - 50).ToString(), false);
						Mainload.Member_now[i][14] = "0|0";
						break;
					}
				}
				// BeiDong's gain runs after the loop. If BeiDong was the holder found above, it
				// ends up holding the pair again.
				Mainload.Member_now[MemberIndex_BeiDong][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_BeiDong][11], (TrueRandom.GetRanom(50) + 50).ToString(), false);
				Mainload.Member_now[MemberIndex_BeiDong][14] = Event_Data.Split('@')[1] + "|" + Event_Data.Split('@')[2];

				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[367][Mainload.SetData[4]].Replace("@", Event_InfoA).Replace("$", Mainload.Member_now[MemberIndex_BeiDong][4].Split('|')[0]) });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 183 || ShijiaEventID == 184) {//教书育人
				// Each Member_King entry is checked once. The entry whose ID equals Event_Data
				// field 3 records BeiDong's ID in field 29. Otherwise, an entry whose field 9
				// begins with "6@5@0@-1@-1" gets the relation change. Because of the else, no
				// entry gets both.
				for (int i = 0; i < Mainload.Member_King.Count; i++) {
					if (Mainload.Member_King[i][0] == Event_Data.Split('@')[3]) {
						Mainload.Member_King[i][29] = "-1|"+Member_BeiDong[2];//师范生
						if (MemberIndex_BeiDong >= 0) {
							// Field 30 is written only for a non-negative BeiDong index. It holds
							// the four values from KingTeacherAddMemberData, built from Member_now
							// fields 7 to 10.
							List<float> member_BeiDong_Data = FormulaData.KingTeacherAddMemberData(float.Parse(Mainload.Member_now[MemberIndex_BeiDong][7]), float.Parse(Mainload.Member_now[MemberIndex_BeiDong][8]), float.Parse(Mainload.Member_now[MemberIndex_BeiDong][9]), float.Parse(Mainload.Member_now[MemberIndex_BeiDong][10]));
							Mainload.Member_King[i][30] = member_BeiDong_Data[0] + "|" + member_BeiDong_Data[1] + "|" + member_BeiDong_Data[2] + "|" + member_BeiDong_Data[3];//师范叠加项
						}
					} else if (Mainload.Member_King[i][9].Split('|')[0] == "6@5@0@-1@-1") {
						FormulaData.RelaxChangeShiJia(i, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), -2, 0);
					}
				}
				// Story 101 goes with event 183 and story 102 with event 184. Both target BeiDong
				// in Member_now.
				if (ShijiaEventID == 183) {
					FormulaData.AddMemberStory(0, -1, MemberIndex_BeiDong, "101", "null", "null");
				} else if (ShijiaEventID == 184) {
					FormulaData.AddMemberStory(0, -1, MemberIndex_BeiDong, "102", "null", "null");
				}
				FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));
				Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[228][Mainload.SetData[4]].Replace("$", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]).Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]) });
				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 187) {//向幕僚行贿
				// Event 187 pairs the Member_King entry for WangGData_now row Event_Data field 2
				// with BeiDong. It runs only when both indexes are 0 or more.
				int bei_satrapIndex_T = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[int.Parse(Event_Data.Split('@')[2])][0]);
				int bei_zhuggeliang_1_Index_T = MemberIndex_BeiDong;
				if (bei_satrapIndex_T >= 0 && bei_zhuggeliang_1_Index_T >= 0) {
					string tempValueA_T = (TrueRandom.GetRanom(20) + 10).ToString();
					string tempValueB_T = (-TrueRandom.GetRanom(20) - 10).ToString();
					// Field 14 rises by at least 10 for the first member and falls by at least 10
					// for BeiDong.
					Mainload.Member_King[bei_satrapIndex_T][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[bei_satrapIndex_T][14], tempValueA_T, true);
					Mainload.Member_King[bei_zhuggeliang_1_Index_T][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[bei_zhuggeliang_1_Index_T][14], tempValueB_T, true);

					// The second '|' field of field 9 decides the outcome. When the first member's
					// value is lower, the field 8 values move in BeiDong's favour, FanWang_Rem and
					// FanWang_Add put BeiDong in the first member's place, and event 188 is
					// queued.
					if(float.Parse(Mainload.Member_King[bei_satrapIndex_T][9].Split('|')[1]) < float.Parse(Mainload.Member_King[bei_zhuggeliang_1_Index_T][9].Split('|')[1])) {
						Mainload.Member_King[bei_satrapIndex_T][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[bei_satrapIndex_T][8], (-TrueRandom.GetRanom(30) - 40).ToString(), false);
						Mainload.Member_King[bei_zhuggeliang_1_Index_T][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[bei_zhuggeliang_1_Index_T][8], (TrueRandom.GetRanom(30) + 40).ToString(), false);
						FormulaData.FanWang_Rem(bei_satrapIndex_T);
						FormulaData.FanWang_Add(int.Parse(Event_Data.Split('@')[2]), bei_zhuggeliang_1_Index_T, false);

						Mainload.Event_now.Add(new List<string>() { "20", "188|2|-2@0@" + Mainload.Member_King[bei_zhuggeliang_1_Index_T][0] + "|34@0@" + Event_Data.Split('@')[2] + "|0" });

					} else {
						// Otherwise BeiDong's field 8 drops, event 189 is queued, and tip 23 names
						// the first member with its field 14 gain.
						Mainload.Member_King[bei_zhuggeliang_1_Index_T][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[bei_zhuggeliang_1_Index_T][8], (-TrueRandom.GetRanom(30) - 40).ToString(), false);
						Mainload.Event_now.Add(new List<string>() { "20", "189|2|-2@0@" + Mainload.Member_King[bei_zhuggeliang_1_Index_T][0] + "|34@0@" + Event_Data.Split('@')[2] + "|0" });
						Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[23][Mainload.SetData[4]].Replace("@", Mainload.Member_King[bei_satrapIndex_T][2].Split('|')[0]).Replace("$", tempValueA_T) });
					}
				}

				Mainload.isShowPanel = false;
				transform.parent.parent.Find("Back").gameObject.SetActive(false);
				Mainload.Event_now.RemoveAt(0);
				transform.parent.gameObject.SetActive(false);
			} else if (ShijiaEventID == 190) {//临陵传功
				// Event 190 opens PanelYZ only when ZhuDong's field 26 is "0". Any other value
				// shows tip 394 and keeps the event.
				if (Mainload.Member_now[MemberIndex_ZhuDong][26] == "0") {
					transform.parent.Find("PanelYZ").gameObject.SetActive(true);
					ShadeSelectBT();
				} else {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[394][Mainload.SetData[4]] });
				}
			}
		} else if (EventState == "1") {
			// In state "1", event 60 takes back the prop granted in state "0". Only the first
			// owned entry with that prop ID is checked.
			if (ShijiaEventID == 60) {
				string tempPropID_T = Event_Data.Split('@')[1];
				int tempPropNum_T = int.Parse(Event_Data.Split('@')[2]);
				bool isBackSucce_T = false;
				for (int i = 0; i < Mainload.Prop_have.Count; i++) {
					if (Mainload.Prop_have[i][0] == tempPropID_T) {
						// A short count breaks out without any change, so it leads to the same tip
						// 22 as a missing entry.
						if (int.Parse(Mainload.Prop_have[i][1]) >= tempPropNum_T) {
							Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - tempPropNum_T).ToString();
							if (int.Parse(Mainload.Prop_have[i][1]) <= 0) {
								// The loop ends right after this removal through the break below,
								// so no later entry is skipped by the shift.
								Mainload.Prop_have.RemoveAt(i);
							}
							Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + tempPropNum_T).ToString();
							isBackSucce_T = true;
							Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[222][Mainload.SetData[4]] });
							Mainload.isShowPanel = false;
							transform.parent.parent.Find("Back").gameObject.SetActive(false);
							Mainload.Event_now.RemoveAt(0);
							transform.parent.gameObject.SetActive(false);
							break;
						} else {
							break;
						}
					}
				}
				// Tip 22 is shown whenever nothing was taken back, and the event stays queued so
				// it can be chosen again.
				if (!isBackSucce_T) {
					Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });//道具不足,无法返还物资！
				}
			}
		}
	}
}
