/*
 * Resolves pending plans kept in Mainload's static lists and raises dismissal events against other
 * households' members. FinishTask_HD and FinishTask_Yanshi look up a matching entry in TaskHD_Now
 * or TaskYanShi_Now. If the auto-event row's column 5 is missing from ZuZhangJueCeID_now, they
 * queue a type "20" event in Event_now; otherwise they apply RelaxChangeShiJia and FamilyLvSW at
 * once. AutoDeleteTask_Yanshi drops a TaskYanShi_Now entry that refers to a finished event or
 * member action. Every removal in these three methods is followed by a return, so each call
 * removes at most one entry. CreatEvent_TanHeBaMian_Our uses random rolls either to start an
 * impeachment through AddEvent_TanHe or to demote a randomly picked Member_now entry and queue
 * event "110".
 */
using System.Collections.Generic;
using DG.Tweening;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public partial class CreateMemberEvent : MonoBehaviour
{
    //完成王权计划
    static public void FinishTask_HD(string TaskID, string taskData)
    {
        // Event_A and RelaxOffPoint keep their zero defaults unless a matching task entry is found
        // below.
        int Event_A = 0;
        float RelaxOffPoint = 0;
        // Stays -1 when no king-list member qualifies, and that -1 is then passed on as the member
        // index to RelaxChangeShiJia.
        int zongshiIndex = -1;
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            // Takes the second '@' token of the first '|' part of field 9; for "5@5@0@-1@-1|0"
            // that token is "5", which matches. A first part with no '@' throws here.
            if (Mainload.Member_King[i][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1].Equals("5"))
            {
                zongshiIndex = i;
                break;
            }
        }
            for (int i = 0; i < Mainload.TaskHD_Now.Count; i++)
        {
            // Both the task ID and its data string must be equal, so the same task ID with
            // different data is left in place.
            if (TaskID == Mainload.TaskHD_Now[i][0] && taskData == Mainload.TaskHD_Now[i][1])
            {
                // Column 0 of the auto-event row is the family-level change, and the first '|'
                // part of column 1 is the relax amount.
                Event_A = int.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][0]);
                RelaxOffPoint = float.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][1].Split(new char[] { '|' })[0]);
                // When the decision ID in column 5 is absent, the effects are deferred as event
                // "20" with payload "TaskID|0|null|null|1" (task "7" gives "7|0|null|null|1");
                // when it is present, the effects apply immediately.
                if (!Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][5]))
                {
                    Mainload.Event_now.Add(new List<string>() { "20", TaskID + "|0|null|null|1" });
                }
                else
                {
                    // The household index is -2 and the fourth argument is 0 here, unlike the
                    // household-specific calls in FinishTask_Yanshi.
                    FormulaData.RelaxChangeShiJia(zongshiIndex, RelaxOffPoint, -2, 0);
                    FormulaData.FamilyLvSW(Event_A);
                }
                // Returning right after RemoveAt keeps the loop from running on shifted indices,
                // and only the first match is consumed.
                Mainload.TaskHD_Now.RemoveAt(i);
                return;
            }
        }
    }
    //完成偏方计划
    static public void FinishTask_Yanshi(string TaskID, string MemberID_A, string MemberID_B, string EventID)
    {
        // Field 1 of each entry is "household@group@memberID"; the layout of field 2 depends on
        // the task ID, and each branch below reads its own tokens from it.
        for (int i = 0; i < Mainload.TaskYanShi_Now.Count; i++)
        {
            if (TaskID == Mainload.TaskYanShi_Now[i][0])
            {
                // For field 1 "3@0@1024", shijiaIndex is 3, ZongShiZu is "0" and MemberMainID is
                // "1024". These are parsed for every entry with a matching ID, before any branch
                // checks the members.
                int shijiaIndex = int.Parse(Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[0]);
                string ZongShiZu = Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[1];
                string MemberMainID = Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[2];
                // The member index is the second element returned by GetMemberName_MemberIndex;
                // only the "32" branch guards it with MemberIndex >= 0 before using it.
                int MemberIndex = int.Parse(FormulaData.GetMemberName_MemberIndex(shijiaIndex,MemberMainID)[1]);
                //孕育孩子，处理
                if (TaskID == "32")
                {
                    // Task "32" matches member A against field 1's member and the event ID against
                    // the second '@' token of field 2. The same token later sets the coin amount.
                    if (MemberID_A == MemberMainID && EventID == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[1])
                    {
                        // The returned change is kept so it can be shown in a tip; a result of
                        // zero or less shows no tip.
                        float hjxhlnjd = FormulaData.RelaxChangeShiJia(MemberIndex, float.Parse(Mainload.AllShiJiaEvent_Auto[32][1].Split(new char[] { '|' })[0]), shijiaIndex, int.Parse(ZongShiZu));
                        FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[32][0]));
                        if (hjxhlnjd>0&& MemberIndex>=0)
                        {
                            string MemberName = "null";
                            // Group "0" reads the name from Member_other, and any other group
                            // reads it from Member_Other_qu, with the same household and member
                            // indices.
                            if (Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[1]=="0")
                            {
                                MemberName=Mainload.Member_other[shijiaIndex][MemberIndex][2].Split(new char[]{'|'})[0];
                            }
                            else
                            {
                                MemberName=Mainload.Member_Other_qu[shijiaIndex][MemberIndex][2].Split(new char[]{'|'})[0];
                            }
                            // Tip 221 gets "@" replaced by the member name and "$" by the relax
                            // change.
                            Mainload.Tip_Show.Add(new List<string>() { "0",AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@",MemberName).Replace("$", hjxhlnjd.ToString())});
                        }
                        // The family-level tip 117 appears only when column 0 of row 32 is
                        // positive.
                        if (int.Parse(Mainload.AllShiJiaEvent_Auto[32][0])>0)
                        {
                            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[32][0]) });
                        }
                        // The amount is ceil(value * GetRanom(30) / 100). With a value of "200"
                        // and a roll of 15, that is 200 * 0.15 = 30 coins; a roll of 0 gives 0.
                        int cjje = Mathf.CeilToInt(float.Parse(Mainload.TaskYanShi_Now[i][2].Split(new char[]{'@'})[1])*(TrueRandom.GetRanom(30)/100f));
                        // A roll below 65 adds the coins with a type "0" tip; any other roll takes
                        // the same amount away with a type "1" tip.
                        if (TrueRandom.GetRanom(100)<65)
                        {
                            FormulaData.ChangeCoins(cjje);
                            Mainload.Tip_Show.Add(new List<string>() { "0",AllText.Text_TipShow[208][Mainload.SetData[4]].Replace("@", cjje.ToString())});
                        }
                        else
                        {
                            FormulaData.ChangeCoins(-cjje);
                            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[209][Mainload.SetData[4]].Replace("@", cjje.ToString()) });
                        }
                        Mainload.TaskYanShi_Now.RemoveAt(i);
                        return;
                    }
                }
                else if (TaskID == "48"|| TaskID == "49"|| TaskID == "50")
                {
                    // Tasks 48 to 50 match member A against field 2 token 2, and the event ID
                    // against the first '^' part of token 3.
                    if (MemberID_A == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2] && EventID == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[3].Split(new char[] { '^' })[0])
                    {
                        //如果未玩家自己操作
                        if (!Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][5]))
                        {
                            // The deferred payload keeps field 1 whole but rebuilds field 2 from
                            // its first three '@' tokens only, so token 3 and its '^' parts are
                            // dropped.
                            Mainload.Event_now.Add(new List<string>() { "20", TaskID + "|" + Mainload.TaskYanShi_Now[i][1] + "|" + Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[0] + "@" + Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[1] + "@" +  Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2] + "|null|1" });
                        }
                        else
                        {
                            // The group is parsed again from field 1 token 1, which holds the same
                            // value as ZongShiZu.
                            FormulaData.RelaxChangeShiJia(MemberIndex, float.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][1].Split(new char[] { '|' })[0]), shijiaIndex, int.Parse(Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[1]));
                            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][0]));
                        }
                        Mainload.TaskYanShi_Now.RemoveAt(i);
                        return; 
                    }
                }
                else if (TaskID == "47")
                {
                    // Task "47" matches only on member B against field 2 token 2, and its deferred
                    // payload keeps field 2 unchanged.
                    if (MemberID_B == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2])
                    {
                        //如果未玩家自己操作
                        if (!Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][5]))
                        {
                            Mainload.Event_now.Add(new List<string>() { "20", TaskID + "|" + Mainload.TaskYanShi_Now[i][1] + "|" + Mainload.TaskYanShi_Now[i][2] + "|null|1" });
                        }
                        else
                        {
                            // CGNum[1] is stored as a string. It is parsed, increased by the
                            // second '|' part of column 2 of the auto-event row, and written back.
                            Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + int.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][2].Split(new char[]{'|'})[1])).ToString();
                            FormulaData.RelaxChangeShiJia(MemberIndex, float.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][1].Split(new char[] { '|' })[0]), shijiaIndex, int.Parse(Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[1]));
                            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][0]));
                        }
                        Mainload.TaskYanShi_Now.RemoveAt(i);
                        return; 
                    }
                }
                else if (TaskID == "51")
                {
                    // Task "51" needs all three to match: A against token 2, B against the third
                    // '^' part of token 3, and the event ID against the first '^' part of token 3.
                    if (MemberID_A == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2] && MemberID_B == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[3].Split(new char[] { '^' })[2] && EventID == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[3].Split(new char[] { '^' })[0])
                    {
                        //如果未玩家自己操作
                        if (!Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][5]))
                        {
                            Mainload.Event_now.Add(new List<string>() { "20", TaskID + "|" + Mainload.TaskYanShi_Now[i][1] + "|" + Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[0] + "@" + Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[1] + "@" +  Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2] + "|null|1" });
                        }
                        else
                        {
                            FormulaData.RelaxChangeShiJia(MemberIndex, float.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][1].Split(new char[] { '|' })[0]), shijiaIndex, int.Parse(Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[1]));
                            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][0]));
                        }
                        Mainload.TaskYanShi_Now.RemoveAt(i);
                        return; 
                    }
                }
                else if (TaskID == "75")
                {
                    // Task "75" matches A against the member in field 1 and B against field 2
                    // token 2.
                    if (MemberID_A == Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[2]&& MemberID_B == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2])
                    {
                        //如果未玩家自己操作
                        if (!Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][5]))
                        {
                            Mainload.Event_now.Add(new List<string>() { "20", TaskID + "|" + Mainload.TaskYanShi_Now[i][1] + "|" + Mainload.TaskYanShi_Now[i][2] + "|null|1" });
                        }
                        else
                        {
                            FormulaData.RelaxChangeShiJia(MemberIndex, float.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][1].Split(new char[] { '|' })[0]), shijiaIndex, int.Parse(Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[1]));
                            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[int.Parse(TaskID)][0]));
                        }
                        Mainload.TaskYanShi_Now.RemoveAt(i);
                        return; 
                    }
                }
                else if (TaskID=="60")
                {
                    // Task "60" is removed without any effect once member A matches field 1's
                    // member. An entry whose branch does not match stays, and the loop goes on to
                    // the next one.
                    if (MemberID_A == Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[2])
                    {
                        Mainload.TaskYanShi_Now.RemoveAt(i);
                        return; 
                    }
                }
            }
        }
    }
    //事件自动过期删除
    static public void AutoDeleteTask_Yanshi(string ActID, string MemberID_A, string MemberID_B, string EventID)
    {
        //事件
        if (ActID=="0")
        {
            // ActID "0" removes by event. Entries of task "60" are never touched here.
            for (int i = 0; i < Mainload.TaskYanShi_Now.Count; i++)
            {
                if (Mainload.TaskYanShi_Now[i][0]!="60" && Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' }).Length>=4)
                {
                    // A "null" member B means only the event ID and member A are compared;
                    // otherwise member B must also equal the third '^' part of token 3.
                    if (MemberID_B=="null")
                    {
                        // Only entries whose field 2 has at least four '@' parts reach here;
                        // shorter records are skipped.
                        if (EventID == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[3].Split(new char[] { '^' })[0]&& MemberID_A == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2])
                        {
                            Mainload.TaskYanShi_Now.RemoveAt(i);
                            return;
                        }
                    }
                    else
                    {
                        if (EventID == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[3].Split(new char[] { '^' })[0]&& MemberID_A == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2]&& MemberID_B == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[3].Split(new char[] { '^' })[2])
                        {
                            Mainload.TaskYanShi_Now.RemoveAt(i);
                            return;
                        }
                    }
                }
            }
        }
        //行动
        if (ActID=="1")
        {
            // ActID "1" removes by member action. Any ActID other than "0" or "1" changes nothing.
            for (int i = 0; i < Mainload.TaskYanShi_Now.Count; i++)
            {
                if (Mainload.TaskYanShi_Now[i][0] != "60")
                {
                    // With at least three '@' parts, member A may appear either as field 1's
                    // member or as field 2 token 2. Shorter field 2 values have no token 2, so
                    // only field 1 is checked.
                    if (Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' }).Length>=3)
                    {
                        if (MemberID_A == Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[2]||MemberID_A == Mainload.TaskYanShi_Now[i][2].Split(new char[] { '@' })[2])
                        {
                            Mainload.TaskYanShi_Now.RemoveAt(i);
                            return;
                        }
                    }
                    else
                    {
                        if (MemberID_A == Mainload.TaskYanShi_Now[i][1].Split(new char[] { '@' })[2])
                        {
                            Mainload.TaskYanShi_Now.RemoveAt(i);
                            return;
                        }
                    }
                }
            }
        }
    }
    //弹劾罢免事件（我方）
    static public void CreatEvent_TanHeBaMian_Our(int shijiaIndex, int MemberIndex)
    {
        // A negative household or member index skips the whole method.
        if (shijiaIndex >= 0 && MemberIndex >= 0)
        {
            // The event fires when a roll is below the negated member field 15, or when a second
            // roll is below the negated household field 3 while field 15 is at most 5. For field
            // 15 "-30", rolls below 30 pass the first test.
            if(TrueRandom.GetRanom(100)<-float.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][15]) ||(TrueRandom.GetRanom(100)<-float.Parse(Mainload.ShiJia_Now[shijiaIndex][3])&& float.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][15]) <= 5))
            {
                // An even split: 0 tries an impeachment through AddEvent_TanHe, and any other
                // result tries a direct demotion below.
                if (TrueRandom.GetRanom(2) == 0)
                {
                    string[] Events = Mainload.Member_other[shijiaIndex][MemberIndex][9].Split(new char[] { '|' })[0].Split(new char[] { '@' });
                    string CiShiID = "-1";
                    bool YouChang = false;
                    // Target post "5@2@3@X" sets CiShiID to X, so the accuser must share it. Posts
                    // "5@4@7" through "5@4@10" qualify with no CiShiID requirement.
                    if (Events[0] == "5" && Events[1] == "2" && Events[2] == "3")
                    {
                        YouChang = true;
                        CiShiID = Events[3];
                    }
                    else if (Events[0] == "5" && Events[1] == "4")
                    {
                        if (Events[2] == "7" || Events[2] == "8" || Events[2] == "9" || Events[2] == "10")
                        {
                            YouChang = true;
                        }
                    }
                    if (YouChang == true)
                    {
                        if (CiShiID == "-1")
                        {
                            // Only one random Member_now entry is tried. If it fails the checks
                            // below, nothing happens on this call.
                            int MemberIndex_Jl = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            string[] EventsJL = Mainload.Member_now[MemberIndex_Jl][12].Split(new char[] { '|' })[0].Split(new char[] { '@' });
                            // The accuser's field 12 post must be group 5, level 4 or lower, and
                            // token 2 not "0". Field 24 must also be "null" and field 15 must be
                            // "16".
                            if (EventsJL[0] == "5" && int.Parse(EventsJL[1]) <= 4 && EventsJL[2] != "0" && Mainload.Member_now[MemberIndex_Jl][24] == "null" && Mainload.Member_now[MemberIndex_Jl][15] == "16")
                            {
                                // The same roll is used for the story text ID through GetTanheID
                                // and, as a string, for the event passed to AddEvent_TanHe.
                                int hdEventID_a = TrueRandom.GetRanom(12);
                                FormulaData.AddMemberStory(0, -1, MemberIndex_Jl, FormulaData.GetTanheID(hdEventID_a),FormulaData.GetShijiaName(shijiaIndex,false), Mainload.Member_other[shijiaIndex][MemberIndex][2].Split(new char[] { '|' })[0]);
                                AddEvent_TanHe(hdEventID_a.ToString(), -1, 0, MemberIndex_Jl, shijiaIndex, Mainload.Member_other[shijiaIndex][MemberIndex][0]);
                                return;
                            }
                        }
                        else
                        {
                            int MemberIndex_Jl_B = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            string[] EventsJL_B = Mainload.Member_now[MemberIndex_Jl_B][12].Split(new char[] { '|' })[0].Split(new char[] { '@' });
                            // This stricter case requires level 3 or lower and the accuser's token
                            // 3 equal to CiShiID.
                            if (EventsJL_B[0] == "5" && int.Parse(EventsJL_B[1]) <= 3 && EventsJL_B[2] != "0" && EventsJL_B[3] == CiShiID && Mainload.Member_now[MemberIndex_Jl_B][24] == "null" && Mainload.Member_now[MemberIndex_Jl_B][15] == "16")
                            {
                                // Adding 4 skips the first four impeachment IDs for this case.
                                int hdEventID_a = TrueRandom.GetRanom(8) + 4;
                                FormulaData.AddMemberStory(0, -1, MemberIndex_Jl_B, FormulaData.GetTanheID(hdEventID_a), FormulaData.GetShijiaName(shijiaIndex, false), Mainload.Member_other[shijiaIndex][MemberIndex][2].Split(new char[] { '|' })[0]);
                                AddEvent_TanHe(hdEventID_a.ToString(), -1, 0, MemberIndex_Jl_B, shijiaIndex, Mainload.Member_other[shijiaIndex][MemberIndex][0]);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Token 0 is the target's post group and token 2 its sub-rank; the demotion
                    // path needs group "5" and a sub-rank above 0.
                    string ZhiWuJBLV = Mainload.Member_other[shijiaIndex][MemberIndex][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0];
                    int ZhiWuCiJi = int.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[2]);
                    if (ZhiWuJBLV == "5" && ZhiWuCiJi > 0)
                    {
                        int ZhiWuLv = int.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1]); ;
                        int MemberIndex_Jl_B = TrueRandom.GetRanom(Mainload.Member_now.Count);
                        // Only a picked member whose field 15 is "16" can be demoted; any other
                        // pick ends the call.
                        if (Mainload.Member_now[MemberIndex_Jl_B][15] == "16")
                        {
                            // Tokens 3 and 4 locate the target's post; levels 1 and 3 require the
                            // picked member's tokens 3 and 4 to be the same.
                            int shijiaSD = int.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[3]);
                            int guojiaSD = int.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[4]);
                            string[] JLMemberZhiWu = Mainload.Member_now[MemberIndex_Jl_B][12].Split(new char[] { '|' })[0].Split(new char[] { '@' });
                            bool CanJL = false;
                            string TipStr = "null";
                            // The first branch that holds sets CanJL and reads TipStr from
                            // Text_AllShenFen[5][ZhiWuLv] in language SetData[4]. If no branch
                            // holds, nothing changes.
                            if (ZhiWuLv == 1 && JLMemberZhiWu[0] == "5" && JLMemberZhiWu[1] == "0" && shijiaSD.ToString() == JLMemberZhiWu[3] && guojiaSD.ToString() == JLMemberZhiWu[4] && shijiaSD >= 0)
                            {
                                CanJL = true;
                                // The second '|' part of the post text gets "@" replaced by entry
                                // guojiaSD of the '|' list after '~' in city shijiaSD's text.
                                TipStr = AllText.Text_AllShenFen[5][1][Mainload.SetData[4]].Split(new char[] { '|' })[1].Replace("@", AllText.Text_City[shijiaSD][Mainload.SetData[4]].Split(new char[] { '~' })[1].Split(new char[] { '|' })[guojiaSD]);
                            }
                            else if (ZhiWuLv == 3 && JLMemberZhiWu[0] == "5" && (JLMemberZhiWu[1] == "0" || JLMemberZhiWu[1] == "1" || JLMemberZhiWu[1] == "2") && shijiaSD.ToString() == JLMemberZhiWu[3] && shijiaSD >= 0)
                            {
                                CanJL = true;
                                TipStr = AllText.Text_AllShenFen[5][3][Mainload.SetData[4]].Split(new char[] { '|' })[1].Replace("@", AllText.Text_City[shijiaSD][Mainload.SetData[4]].Split(new char[] { '~' })[0]);
                            }
                            else if (ZhiWuLv == 4 && ZhiWuCiJi == 2 && int.Parse(JLMemberZhiWu[1]) <= 3 && JLMemberZhiWu[2] != "0" && FormulaData.is_WuGuan(Mainload.Member_now[MemberIndex_Jl_B][12].Split(new char[] { '|' })[0])==false)
                            {
                                CanJL = true;
                                TipStr = AllText.Text_AllShenFen[5][4][Mainload.SetData[4]].Split(new char[] { '|' })[2];
                            }
                            else if (ZhiWuLv == 4 && ZhiWuCiJi == 6 && int.Parse(JLMemberZhiWu[1]) <= 3 && JLMemberZhiWu[2] != "0"&& FormulaData.is_WuGuan(Mainload.Member_now[MemberIndex_Jl_B][12].Split(new char[] { '|' })[0]))
                            {
                                CanJL = true;
                                TipStr = AllText.Text_AllShenFen[5][4][Mainload.SetData[4]].Split(new char[] { '|' })[6];
                            }
                            else if (ZhiWuLv == 5 && ZhiWuCiJi == 1 && JLMemberZhiWu[1] == "4" && int.Parse(JLMemberZhiWu[2]) >= 1 && int.Parse(JLMemberZhiWu[2]) <= 6)
                            {
                                CanJL = true;
                                TipStr = AllText.Text_AllShenFen[5][5][Mainload.SetData[4]].Split(new char[] { '|' })[1];
                            }
                            else if (ZhiWuLv == 5 && ZhiWuCiJi == 2 && JLMemberZhiWu[1] == "4" && int.Parse(JLMemberZhiWu[2]) >= 7)
                            {
                                CanJL = true;
                                TipStr = AllText.Text_AllShenFen[5][5][Mainload.SetData[4]].Split(new char[] { '|' })[2];
                            }
                            else if (ZhiWuLv == 6 && ZhiWuCiJi == 1 && JLMemberZhiWu[1] == "5" && JLMemberZhiWu[2] != "0")
                            {
                                CanJL = true;
                                TipStr = AllText.Text_AllShenFen[5][6][Mainload.SetData[4]].Split(new char[] { '|' })[1];
                            }

                            if (CanJL == true)
                            {
                                // The post name comes from the picked member's own tokens: group,
                                // level and the sub-rank as a '|' index.
                                string ZhiWuName = AllText.Text_AllShenFen[int.Parse(JLMemberZhiWu[0])][int.Parse(JLMemberZhiWu[1])][Mainload.SetData[4]].Split(new char[] { '|' })[int.Parse(JLMemberZhiWu[2])];
                                string TipMSG_A = "null";
                                // When both token 3 and token 4 are negative, TipMSG_A stays
                                // "null", and that literal is placed into the name.
                                if (int.Parse(JLMemberZhiWu[3]) >= 0)
                                {
                                    TipMSG_A = AllText.Text_City[int.Parse(JLMemberZhiWu[3])][Mainload.SetData[4]].Split(new char[] { '~' })[0];
                                }
                                // A non-negative token 4 overrides the city name with the
                                // sub-entry after '~', still indexed through token 3.
                                if (int.Parse(JLMemberZhiWu[4]) >= 0)
                                {
                                    TipMSG_A = AllText.Text_City[int.Parse(JLMemberZhiWu[3])][Mainload.SetData[4]].Split(new char[] { '~' })[1].Split(new char[] { '|' })[int.Parse(JLMemberZhiWu[4])];
                                }
                                string TipMsg = ZhiWuName.Replace("@", TipMSG_A);
                                // This runs before field 12 is overwritten, so GuanZhi_Null gets
                                // the old post tokens held in JLMemberZhiWu.
                                FormulaData.GuanZhi_Null(int.Parse(JLMemberZhiWu[1]), int.Parse(JLMemberZhiWu[2]), int.Parse(JLMemberZhiWu[3]), int.Parse(JLMemberZhiWu[4]), Mainload.Member_now[MemberIndex_Jl_B][4].Split(new char[] { '|' })[0], 1, MemberIndex_Jl_B);

                                // Demotion lowers the level by one and clears the other tokens:
                                // "5@3@2@4@1|…" becomes "5@2@0@-1@-1|0". At level 0 the post is
                                // reset to group 0.
                                if (int.Parse(JLMemberZhiWu[1])>0)
                                {
                                    Mainload.Member_now[MemberIndex_Jl_B][12] = "5@" + (int.Parse(JLMemberZhiWu[1]) - 1).ToString() + "@0@-1@-1|0";
                                }
                                else
                                {
                                    Mainload.Member_now[MemberIndex_Jl_B][12] = "0@0@0@-1@-1|0";
                                }
                                FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex_Jl_B);
                                // Field 11 drops by GetRanom(20) + 30, passed as a negative string
                                // to YiBaiNumChange.
                                Mainload.Member_now[MemberIndex_Jl_B][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_Jl_B][11], (-TrueRandom.GetRanom(20) - 30).ToString(), false);
                                // Queues event "20" with payload "110|-1@0@<picked
                                // ID>|<shijiaIndex>@0@<target ID>|10@TipStr@TipMsg|0".
                                Mainload.Event_now.Add(new List<string>() { "20", "110" + "|" + "-1" + "@0@" + Mainload.Member_now[MemberIndex_Jl_B][0] + "|" + shijiaIndex + "@0@" + Mainload.Member_other[shijiaIndex][MemberIndex][0] + "|10@" + TipStr + "@" + TipMsg + "|0" });
                            }
                        }
                    }
                }
            }
        }
    }
}
