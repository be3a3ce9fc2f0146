/*
 * Creates one randomized member row for Mainload.Member_Hanmen and takes member rows out of other
 * clans' lists (Member_other and Member_Other_qu, indexed by clan) and the player's own lists
 * (Member_now and Member_qu). Rows are lists of strings read by fixed column positions, with
 * sub-fields packed by '|', '@' and '~', so every reader and writer here depends on the same
 * layout. Each teardown first clears the links it handles elsewhere in Mainload (office posts,
 * residence head counts, horses, recruit entries, spouse links, Member_King entries, pending
 * tasks) while the row is still at its index. It then queues the ID in QMemberID_Remove, removes
 * the row and calls ShijiaOut_Update with the clan index, or -1 for the player's side.
 * Member_now_Dead runs the same cleanup but queues death events instead of calling RemoveAt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;





public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Builds a new member row from random rolls and appends it to Mainload.Member_Hanmen.
    /// MemberId, Shenfen and GongMingID are stored as given, and SexID only picks the name. OldNum
    /// must be integer text, because it is parsed as int for the age and as float to scale the four
    /// power values.
    /// </summary>
    public static void MemberHanMenAdd(string MemberId, string Shenfen,string GongMingID,string SexID, string OldNum)
    {
        // Both values stay "0" unless the roll below succeeds. A chosen skill index is always at
        // least 1, so "0" means no skill.
        string MoguLv = "0";
        string MoguLevel = "0";
        // Taken only when GetRanom(100) returns less than 10. The skill index is GetRanom(Count -
        // 1) + 1, so entry 0 of AllMemberSkilldata is never picked.
        if (TrueRandom.GetRanom(100) < 10)
        {
            MoguLv = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();
            MoguLevel = (TrueRandom.GetRanom(5) + 1).ToString();//技能等级
            // A second roll below 20 adds GetRanom(6) on top of the base level of GetRanom(5) + 1.
            if (TrueRandom.GetRanom(100) < 20)
            {
                MoguLevel = (int.Parse(MoguLevel) + TrueRandom.GetRanom(6)).ToString();
            }
        }

        // The base value comes from GetRanom(40) and is raised by GetRanom(20) more when another
        // roll lands below 10. It is stored in column 19 and also feeds ShengYuInitGet below.
        int ShengMingZhi = TrueRandom.GetRanom(40);
        if (TrueRandom.GetRanom(100) < 10)
        {
            ShengMingZhi += TrueRandom.GetRanom(20);
        }

        // FamilyData[4] is doubled, floored and capped at 8. For example, "3.7" gives 7, while "5"
        // gives 10 and is cut to 8.
        int AddChengZhang = Mathf.FloorToInt(float.Parse(Mainload.FamilyData[4]) * 2);
        if (AddChengZhang > 8)
        {
            AddChengZhang = 8;
        }

        // The age is GetRanom(5) + 2, plus the capped family bonus, plus OldNum. With a roll of 3,
        // a bonus of 7 and OldNum "16", it is 28.
        int NianLing = TrueRandom.GetRanom(5) + 2 + AddChengZhang + int.Parse(OldNum);

        int WuXing = 0;
        int WuXingNum = 0;
        // WuXing stays 0 unless this roll is below 10. A nonzero WuXing, drawn as GetRanom(4) + 1,
        // later picks which of the four power values gets a WuXingNum percent boost.
        if (TrueRandom.GetRanom(100) < 10)
        {
            WuXing = TrueRandom.GetRanom(4) + 1;
            WuXingNum = TrueRandom.GetRanom(5) + 1;
        }

        int XinQingDanDing = TrueRandom.GetRanom(20) + 10;
        if (TrueRandom.GetRanom(100) < 10)
        {
            XinQingDanDing += TrueRandom.GetRanom(20);
        }
        // The PinXing index starts at 1 and skips entry 0 of Text_PinXing, while XingGe is drawn
        // over the full AllLikeData.Count.
        string PinXing = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();
        int XingGe = TrueRandom.GetRanom(Mainload.AllLikeData.Count);

        string memberName = RandName.GetXing_Name(SexID);
        // Packs ten '|'-separated fields in this order: name, XingGe, WuXing, WuXingNum, a fixed
        // 1, age, skill index, XinQingDanDing, PinXing and a closing "null". The removal routines
        // below read position 9 of column 2 in member rows as a linked member ID.
        string AddMemberLv = memberName + "|" + XingGe.ToString() + "|" + WuXing.ToString() + "|" + WuXingNum.ToString() + "|1|" + NianLing.ToString() + "|" + MoguLv + "|" +
            XinQingDanDing.ToString() + "|" + PinXing + "|null";

        List<float> HPPower = new List<float>();
        // All four values are scaled by OldNum / 10, and only the first adds 15 to its roll. With
        // OldNum "20" and a roll of 5, the first is (5 + 15) * 20 / 10 = 40, while any other entry
        // would be 5 * 20 / 10 = 10.
        HPPower.Add((TrueRandom.GetRanom(10) + 15) * float.Parse(OldNum) / 10);
        HPPower.Add(TrueRandom.GetRanom(10) * float.Parse(OldNum) / 10);
        HPPower.Add(TrueRandom.GetRanom(10) * float.Parse(OldNum) / 10);
        HPPower.Add(TrueRandom.GetRanom(10) * float.Parse(OldNum) / 10);
        //添加五行属性及数量
        if (WuXing > 0)
        {
            // WuXing - 1 maps WuXing 1 to 4 onto the four entries. With WuXingNum 3, an entry of
            // 40 becomes 40 * 1.03 = 41.2.
            HPPower[WuXing - 1] = HPPower[WuXing - 1] * (1 + (float)WuXingNum / 100);
        }
        // Each value is clamped to at most 100 after the boost, so the boost cannot push any of
        // them past 100.
        if (HPPower[0] > 100)
        {
            HPPower[0] = 100;
        }
        if (HPPower[1] > 100)
        {
            HPPower[1] = 100;
        }
        if (HPPower[2] > 100)
        {
            HPPower[2] = 100;
        }
        if (HPPower[3] > 100)
        {
            HPPower[3] = 100;
        }

        int PinDeValue = TrueRandom.GetRanom(60) + 40;

        string StraitTask = "0|0";
        string FutaLevel = "16";
        string XingbieCha = "0";
        string FuseRate = (TrueRandom.GetRanom(40) + 60).ToString();
        // The four clamped values are summed and passed to AutoAddShengYu, and ShengYuInitGet of
        // the health roll and WuXingNum is added. The result is stored in column 17.
        float ShengyuPower = ShengYuInitGet(ShengMingZhi, WuXingNum) + AutoAddShengYu(HPPower[0] + HPPower[1] + HPPower[2] + HPPower[3]);
        string ZhongYiDu = (TrueRandom.GetRanom(40) + 20).ToString();

        // Readers index this row by position. The columns are: 0 the ID, 1 the Create_LiHuiID(4)
        // result, 2 the packed field, 3 OldNum, 4 to 7 the power values, 8 PinDe, 9 Shenfen, 10
        // GongMingID, 11 "0|0", 16 "16", 17 ShengyuPower, 19 health, 20 FuseRate, 22 ZhongYiDu, 24
        // skill level and 25 a random AllXuePaiText index. The row has 27 columns in all.
        Mainload.Member_Hanmen.Add(new List<string> { MemberId,
    Create_LiHuiID(4), AddMemberLv, OldNum, HPPower[0].ToString(),
    HPPower[1].ToString(), HPPower[2].ToString(), HPPower[3].ToString(), PinDeValue.ToString(),Shenfen,GongMingID,
    StraitTask, "-1", "null","null","0",FutaLevel,ShengyuPower.ToString(),XingbieCha,ShengMingZhi.ToString(),FuseRate,"0",ZhongYiDu,"0|0|0|0|0|0|0",MoguLevel,TrueRandom.GetRanom(AllText.AllXuePaiText.Count).ToString(),"null"});

    }


    /// <summary>
    /// Removes member IndexB from clan IndexA's Member_other list, and a negative IndexB does
    /// nothing. Every read of the row happens before RemoveAt, and the helpers receive IndexB while
    /// the row is still at that position.
    /// </summary>
    public static void Member_Other_Delete(int IndexA,int IndexB)
    {
        if(IndexB >=0)
        {
            // Column 9 holds a job string. Its first '|' part is split on '@' into a kind and
            // parameters, so "5@1@2@-1@-1|0" gives kind "5" with the parts 1, 2, -1 and -1.
            string[] jobStr = Mainload.Member_other[IndexA][IndexB][9].Split('|')[0].Split('@');
            // Kind "5" with a nonzero third part releases the post through GuanZhi_Null, using the
            // four numeric parts and the name from column 2. Kind "2" passes the fourth part to
            // ChangeMemberSHEndGX instead, and any other kind needs no release.
            if (jobStr[0] == "5" && jobStr[2] != "0")
            {
                GuanZhi_Null(int.Parse(jobStr[1]),
                 int.Parse(jobStr[2]),
                 int.Parse(jobStr[3]),
                 int.Parse(jobStr[4]), Mainload.Member_other[IndexA][IndexB][2].Split('|')[0], 0, IndexB);
            }else if(jobStr[0] == "2")//关联势力
            {
                ChangeMemberSHEndGX(int.Parse(jobStr[3]), IndexA, 0, IndexB);
            }

            // Task cleanup is keyed by the member ID, which is read here while the row still
            // exists.
            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_other[IndexA][IndexB][0],"null","0");
            Mainload.QMemberID_Remove.Add(Mainload.Member_other[IndexA][IndexB][0]);

            // ShijiaOut_Update(IndexA) runs after the removal, so it sees the clan list without
            // this member.
            Mainload.Member_other[IndexA].RemoveAt(IndexB);
            ShijiaOut_Update(IndexA);
        }
    }
    /// <summary>
    /// Removal for clan IndexA's Member_Other_qu list, with no job handling: the ID is queued, its
    /// tasks are cleared, the row is removed and the clan is refreshed. A negative IndexB does
    /// nothing.
    /// </summary>
    public static void Member_OtherQu_Delete(int IndexA, int IndexB)
    {
        if (IndexB >= 0)
        {

            Mainload.QMemberID_Remove.Add(Mainload.Member_Other_qu[IndexA][IndexB][0]);
            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_Other_qu[IndexA][IndexB][0],"null","0");
            Mainload.Member_Other_qu[IndexA].RemoveAt(IndexB);
            ShijiaOut_Update(IndexA);
        }
    }

    /// <summary>
    /// Handles the death of member IndexB in clan IndexA's Member_other list. It passes the dead
    /// member's column 11 value to a linked member, then does the same job release, task cleanup
    /// and removal as Member_Other_Delete.
    /// </summary>
    public static void Member_Other_Dead(int IndexA,int IndexB)
    {
        if(IndexB >=0)
        {
            //执行伏杀
            string[] FusData = Mainload.Member_other[IndexA][IndexB][11].Split('|');
            // Column 11 is '|'-separated. A part 0 of "0" means there is nothing to pass on;
            // otherwise part 0 indexes Text_AllJueWei and part 1 indexes Text_AllFengdi.
            if (FusData[0] != "0")
            {
                // Finds the first member of the same clan whose column 2 position 9 holds the dead
                // member's ID. Only that first match inherits, because of the break.
                for (int i = 0; i < Mainload.Member_other[IndexA].Count; i++)
                {
                    if (Mainload.Member_other[IndexA][i][2].Split('|')[9] == Mainload.Member_other[IndexA][IndexB][0])
                    {
                        //伏杀着
                        Mainload.Member_other[IndexA][i][11] = Mainload.Member_other[IndexA][IndexB][11];
                        // A member already holding a kind "5" job keeps it. Any other member gets
                        // one of three preset kind "5" job strings, chosen by part 0 being "1",
                        // "2" or "3", and other part 0 values leave the job unchanged. Every
                        // preset has a nonzero third part, so GuanZhi_Null will run if this member
                        // is removed later.
                        if (Mainload.Member_other[IndexA][i][9].Split('|')[0].Split('@')[0] != "5")
                        {
                            if (FusData[0] == "1")
                            {
                                Mainload.Member_other[IndexA][i][9] = "5@0@3@-1@-1|0";
                            }
                            else if (FusData[0] == "2")
                            {
                                Mainload.Member_other[IndexA][i][9] = "5@1@2@-1@-1|0";
                            }
                            else if (FusData[0] == "3")
                            {
                                Mainload.Member_other[IndexA][i][9] = "5@2@4@-1@-1|0";
                            }
                        }
                        // Fills the '@' in the Text_AllJueWei entry with the Text_AllFengdi entry
                        // named by part 1. Both tables use Mainload.SetData[4] as their second
                        // index.
                        string JueText = AllText.Text_AllJueWei[int.Parse(FusData[0])][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(FusData[1])][Mainload.SetData[4]]);

                        // Queues a tip built from Text_UIA[1298], with '@' replaced by the clan
                        // name, '$' by the matched member's name and '~' by the text above.
                        Mainload.Event_Tip.Add(new List<string> {"0","null", AllText.Text_UIA[1298][Mainload.SetData[4]].Replace("@", GetShijiaName(IndexA, false))
                            .Replace("$", Mainload.Member_other[IndexA][i][2].Split('|')[0])
                           .Replace("~", JueText),"0"});

                        break;
                    }
                }
            }
                //处理随从
                string[] otherJobStr = Mainload.Member_other[IndexA][IndexB][9].Split('|')[0].Split('@');
                // This is the same release as in Member_Other_Delete, applied to the dead member's
                // own column 9.
                if (otherJobStr[0] == "5" && otherJobStr[2] != "0")
                {
                    GuanZhi_Null(int.Parse(otherJobStr[1]),
                     int.Parse(otherJobStr[2]),
                     int.Parse(otherJobStr[3]),
                     int.Parse(otherJobStr[4]), Mainload.Member_other[IndexA][IndexB][2].Split('|')[0], 0, IndexB);
                }
                else if (otherJobStr[0] == "2")//关联势力
                {
                    ChangeMemberSHEndGX(int.Parse(otherJobStr[3]), IndexA, 0, IndexB);
                }
               //调用函数处理子事件任务
                CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_other[IndexA][IndexB][0],"null","0");
               
                //添加数据库id表
                Mainload.QMemberID_Remove.Add(Mainload.Member_other[IndexA][IndexB][0]);
            
                //执行remove
                Mainload.Member_other[IndexA].RemoveAt(IndexB);

            // Runs inside the IndexB check, after the removal, so the refresh sees the shortened
            // clan list.
            ShijiaOut_Update(IndexA);
            
        }
    }
    /// <summary>
    /// Handles the death of a Member_Other_qu row in clan IndexA. It updates the linked
    /// Member_other member, may queue a funeral event, then clears tasks and removes the row.
    /// </summary>
    public static void Member_OtherQu_Dead(int IndexA,int IndexB)
    {
        if (IndexB >= 0)
        {
            for (int i = 0; i < Mainload.Member_other[IndexA].Count; i++)
            {
                // The link runs from the dead row's column 2 position 9 to a Member_other ID. Only
                // the first match is changed.
                if (Mainload.Member_other[IndexA][i][0]== Mainload.Member_Other_qu[IndexA][IndexB][2].Split('|')[9])
                {
                    // The chance is the first '|' part of column 20 times 0.6. A value of 50 gives
                    // a threshold of 30, so a GetRanom(100) result below 30 calls
                    // CreatMemberBuff_HouTian with kind 12 for the linked member.
                    if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_Other_qu[IndexA][IndexB][20].Split('|')[0]) * 0.6f)
                    {
                        CreatMemberBuff_HouTian(IndexA,0, i, 12);//生成执念
                    }
                    //老公执行死亡判定
                    if (Mainload.Member_Other_qu[IndexA][IndexB][22]== "0")//没有强盟关联
                    {
                        // Column 22 of the dead row decides the effect. If it is "0", the
                        // partner's column 21 becomes "2"; otherwise the partner's column 28 is
                        // lowered by one, for example "3" to "2", with no lower bound applied
                        // here.
                        Mainload.Member_other[IndexA][i][21] = "2";//状态都下滑
                    }
                    else
                    {
                        Mainload.Member_other[IndexA][i][28] = (int.Parse(Mainload.Member_other[IndexA][i][28]) - 1).ToString();//状态都下滑
                    }


                    break;
                }
            }
            //增加丧事
            if (Mainload.Member_Other_qu[IndexA][IndexB][2].Split('|')[1]=="-1")
            {
                // Only rows whose column 2 position 1 is "-1" get this type "20" event. Its text
                // packs the clan name and the dead member's name after "10@".
                Mainload.Event_now.Add(new List<string> { "20", "158|2|null|10@" + GetShijiaName(IndexA, false) + "@" + Mainload.Member_Other_qu[IndexA][IndexB][2].Split('|')[0] + "|0" });
            }
            
            //添加数据库id表
            Mainload.QMemberID_Remove.Add(Mainload.Member_Other_qu[IndexA][IndexB][0]);

            // Task cleanup uses the ID before RemoveAt drops the row.
            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_Other_qu[IndexA][IndexB][0],"null","0");
            
            //执行remove
            Mainload.Member_Other_qu[IndexA].RemoveAt(IndexB);
            ShijiaOut_Update(IndexA);
        }
    }

    //--------------------------------以下为势力内
    public static void Member_now_Delete(int MemberIndex,bool isGoKing=false)
    {
        // Removes Member_now[MemberIndex], and a negative index does nothing. Every lookup below
        // matches by the row's column 0 ID, so they all must run before RemoveAt.
        if(MemberIndex>=0)
        {
            //清理可以被招募名单
            for (int i = 0; i < Mainload.RefuseRenMingData.Count; i++)
            {
                // Only the first RefuseRenMingData entry whose first '|' part equals this ID is
                // removed.
                if (Mainload.RefuseRenMingData[i].Split('|')[0] == Mainload.Member_now[MemberIndex][0])
                {
                    Mainload.RefuseRenMingData.RemoveAt(i);
                    break;
                }
            }
            //返还入伏
            string[] fuData = Mainload.Member_now[MemberIndex][19].Split('~');
            // Column 19 splits on '~', and the part before it is '@'-separated. The refund runs
            // only when that part's second field is below 100, a second '~' part exists and column
            // 3 names a residence. For example, "x@40@7~a|b|c" passes "c", the residence index and
            // "7" to BackBook_MemberNow.
            if (int.Parse(fuData[0].Split('@')[1])<100 && fuData.Length > 1 && Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")
            {
                BackBook_MemberNow(fuData[1].Split('|')[fuData[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), fuData[0].Split('@')[2],MemberIndex, false);
            }

            //处理上级关联
            string[] jobStr = Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@');

            // Own-clan rows keep the job in column 12 and the name in column 4. GuanZhi_Null gets
            // 2 here, where Member_now_Dead passes 0, and ChangeMemberSHEndGX gets -1 in place of
            // a clan index.
            if (jobStr[0] == "5" && jobStr[2]!="0")
            {
                GuanZhi_Null(int.Parse(jobStr[1]),
                 int.Parse(jobStr[2]),
                 int.Parse(jobStr[3]),
                 int.Parse(jobStr[4]), Mainload.Member_now[MemberIndex][4].Split('|')[0], 2, MemberIndex);
            }
            else if (jobStr[0] == "2")//关联势力
            {
                ChangeMemberSHEndGX(int.Parse(jobStr[3]), -1, 0, MemberIndex);
            }
            //添加数据库id表
            Mainload.QMemberID_Remove.Add(Mainload.Member_now[MemberIndex][0]);
            //腾出府位置
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")
            {
                // The residence's head count in Fudi_now column 5 drops by one before
                // Fudi_HSB_Member(fuID, 1) runs. This is skipped when column 3 starts with "null".
                int fuID = int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]);
                Mainload.Fudi_now[fuID][5] = (int.Parse(Mainload.Fudi_now[fuID][5]) - 1).ToString();
                Fudi_HSB_Member(fuID, 1);//汇总家当
            }

            // Sets column 6 to "null" on the first horse whose column 6 holds this ID.
            for (int i = 0; i < Mainload.Horse_Have.Count; i++)
            {
                if (Mainload.Horse_Have[i][6] == Mainload.Member_now[MemberIndex][0])
                {
                    Mainload.Horse_Have[i][6] = "null";
                    break;
                }
            }
            
            // When isGoKing is true, linked Member_qu rows keep this member's ID at position 9 of
            // column 2.
            if(!isGoKing)//非放逐时执行。如果是放逐，那么人员是要不离不弃的
            {
                //通知老公和老婆解除生平等数据中夫妻关系，死亡
                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    //执行生平中相关关系伏正
                    if (Mainload.Member_now[MemberIndex][0]== Mainload.Member_qu[i][2].Split('|')[9])
                    {
                        // Rebuilds column 2 of each matching Member_qu row, putting the second '|'
                        // part of this member's column 4 at position 9 and keeping every other
                        // position. With column 4 "Name|K", the link becomes K.
                        string[] ShengpData = Mainload.Member_qu[i][2].Split('|');
                        string upStr = "null";
                        // j == 0 starts the string, so the "null" seed is never kept. The row
                        // matched on position 9, so the split has at least ten parts.
                        for (int j = 0; j < ShengpData.Length; j++)
                        {
                            if (j == 0)
                            {
                                upStr = ShengpData[j];
                            }
                            else if (j == 9)
                            {
                                upStr = upStr + "|" + Mainload.Member_now[MemberIndex][4].Split('|')[1];
                            }
                            else
                            {
                                upStr = upStr + "|" + ShengpData[j];
                            }
                        }
                        Mainload.Member_qu[i][2] = upStr;
                        Mainload.Member_qu[i][29] = "2";//需要更新状态，故不需要清楚数据
                    }
                }
            }
            
            //判定牵住的线
            if (int.Parse(Mainload.Member_now[MemberIndex][6]) <= Mainload.OldFenjie[1])//被人牵住的线
            {
                // This runs only when column 6, parsed as int, is at most OldFenjie[1]. The first
                // MenKe_Now row whose column 9 third part is this ID keeps its first two parts,
                // gets "null" as the third and loses any later parts. Its column 10 is reset to
                // "0".
                for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                {
                    if (Mainload.MenKe_Now[i][9].Split('|')[2] == Mainload.Member_now[MemberIndex][0])
                    {
                        Mainload.MenKe_Now[i][9] = Mainload.MenKe_Now[i][9].Split('|')[0] + "|" + Mainload.MenKe_Now[i][9].Split('|')[1] + "|null";
                        Mainload.MenKe_Now[i][10] = "0";
                        break;
                    }
                }
            }

            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_now[MemberIndex][0],"null","0");
            //判定王宫貂蝉

            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                // A Member_King row linked to this member holds "-1|" plus the ID in column 29.
                // The first match becomes "-2|null" and has column 30 zeroed.
                if (Mainload.Member_King[i][29] == "-1|" + Mainload.Member_now[MemberIndex][0])
                {
                    Mainload.Member_King[i][29] = "-2|null";
                    //更新详情
                    Mainload.Member_King[i][30] = "0|0|0|0";
                    break;
                }
            }
            // Removal comes last, and ShijiaOut_Update(-1) then refreshes the player's side.
            Mainload.Member_now.RemoveAt(MemberIndex);
            ShijiaOut_Update(-1);
        }
    }
    /// <summary>
    /// Removes Member_qu[memberIndex]. Column 4 must start with an integer residence index, because
    /// it is parsed without the "null" check used for Member_now column 3.
    /// </summary>
    public static void Member_qu_Delete(int memberIndex)
    {
        if(memberIndex>=0)
        {
            Mainload.QMemberID_Remove.Add(Mainload.Member_qu[memberIndex][0]);//更新数据库
            int fuID = int.Parse(Mainload.Member_qu[memberIndex][4].Split('|')[0]);
            //执行沉默腾出府邸id
            Mainload.Fudi_now[fuID][5] = (int.Parse(Mainload.Fudi_now[fuID][5]) - 1).ToString();
            Fudi_HSB_Member(fuID, 1);//汇总家当

            for (int i = 0; i < Mainload.Horse_Have.Count; i++)
            {
                if (Mainload.Horse_Have[i][6] == Mainload.Member_qu[memberIndex][0])
                {
                    Mainload.Horse_Have[i][6] = "null";
                    break;
                }
            }

            // Member_qu rows keep their job in column 30. Kind "2" calls ChangeMemberSHEndGX with
            // 1 as the third argument, where Member_now rows pass 0.
            if (Mainload.Member_qu[memberIndex][30].Split('|')[0].Split('@')[0] == "2")
            {
                ChangeMemberSHEndGX(int.Parse(Mainload.Member_qu[memberIndex][30].Split('|')[0].Split('@')[3]),-1,1,memberIndex);
            }

            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_qu[memberIndex][0],"null","0");
            Mainload.Member_qu.RemoveAt(memberIndex);//remove
            ShijiaOut_Update(-1);
        }
    }
    /// <summary>
    /// Works like Member_now_Delete, except that every Member_qu row linked to this member through
    /// column 2 position 9 is removed along with it instead of having its link rewritten.
    /// </summary>
    public static void Member_now_Out(int MemberIndex)
    {
        if (MemberIndex >= 0)
        {
            //清理可以被招募名单
            for (int i = 0; i < Mainload.RefuseRenMingData.Count; i++)
            {
                if (Mainload.RefuseRenMingData[i].Split('|')[0] == Mainload.Member_now[MemberIndex][0])
                {
                    Mainload.RefuseRenMingData.RemoveAt(i);
                    break;
                }
            }
            //返还入伏
            string[] fuData = Mainload.Member_now[MemberIndex][19].Split('~');
            if (int.Parse(fuData[0].Split('@')[1]) < 100 && fuData.Length > 1 && Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")
            {
                BackBook_MemberNow(fuData[1].Split('|')[fuData[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), fuData[0].Split('@')[2], MemberIndex, false);
            }

            //处理上级关联
            string[] jobStr = Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@');

            if (jobStr[0] == "5" && jobStr[2] != "0")
            {
                GuanZhi_Null(int.Parse(jobStr[1]),
                 int.Parse(jobStr[2]),
                 int.Parse(jobStr[3]),
                 int.Parse(jobStr[4]), Mainload.Member_now[MemberIndex][4].Split('|')[0], 2, MemberIndex);
            }
            else if (jobStr[0] == "2")//关联势力
            {
                ChangeMemberSHEndGX(int.Parse(jobStr[3]), -1, 0, MemberIndex);
            }
            //添加数据库id表
            Mainload.QMemberID_Remove.Add(Mainload.Member_now[MemberIndex][0]);
            //腾出府位置
            int fuID;
            // fuID is declared outside the branch so the spouse loop below can reuse it.
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")
            {
                fuID = int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]);
                Mainload.Fudi_now[fuID][5] = (int.Parse(Mainload.Fudi_now[fuID][5]) - 1).ToString();
                Fudi_HSB_Member(fuID, 1);//汇总家当
            }
            for (int i = 0; i < Mainload.Horse_Have.Count; i++)
            {
                if (Mainload.Horse_Have[i][6] == Mainload.Member_now[MemberIndex][0])
                {
                    Mainload.Horse_Have[i][6] = "null";
                    break;
                }
            }
            //通知老公和老婆解除生平等数据中夫妻关系，死亡
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                //执行生平中相关关系伏正
                if (Mainload.Member_now[MemberIndex][0] == Mainload.Member_qu[i][2].Split('|')[9])
                {
                    //添加数据库id表
                    Mainload.QMemberID_Remove.Add(Mainload.Member_qu[i][0]);
                    //腾出府位置
                    fuID = int.Parse(Mainload.Member_qu[i][4].Split('|')[0]);
                    //执行沉默腾出府邸id
                    Mainload.Fudi_now[fuID][5] = (int.Parse(Mainload.Fudi_now[fuID][5]) - 1).ToString();
                    // Each linked row gets the same residence, horse and job release as in
                    // Member_qu_Delete before it is removed.
                    Fudi_HSB_Member(fuID, 1);//汇总家当
                    for (int j = 0; j < Mainload.Horse_Have.Count; j++)
                    {
                        if (Mainload.Horse_Have[j][6] == Mainload.Member_qu[i][0])
                        {
                            Mainload.Horse_Have[j][6] = "null";
                            break;
                        }
                    }
                    if (Mainload.Member_qu[i][30].Split('|')[0].Split('@')[0] == "2")
                    {
                        ChangeMemberSHEndGX(int.Parse(Mainload.Member_qu[i][30].Split('|')[0].Split('@')[3]), -1, 1, i);
                    }
                    // RemoveAt shifts later rows down, so i-- makes the loop revisit the same
                    // index. Removing row 3 moves row 4 into slot 3, which the next pass then
                    // checks.
                    Mainload.Member_qu.RemoveAt(i);
                    i--;
                }
            }
            //判定牵住的线
            if (int.Parse(Mainload.Member_now[MemberIndex][6])<=Mainload.OldFenjie[1])//被人牵住的线
            {
                for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                {
                    if (Mainload.MenKe_Now[i][9].Split('|')[2]== Mainload.Member_now[MemberIndex][0])
                    {
                        Mainload.MenKe_Now[i][9] = Mainload.MenKe_Now[i][9].Split('|')[0] + "|" + Mainload.MenKe_Now[i][9].Split('|')[1] + "|null";
                        Mainload.MenKe_Now[i][10] = "0";
                        break;
                    }
                }
            }
            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_now[MemberIndex][0],"null","0");
            //判定王宫貂蝉
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (Mainload.Member_King[i][29] == "-1|" + Mainload.Member_now[MemberIndex][0])
                {
                    Mainload.Member_King[i][29] = "-2|null";
                    //更新详情
                    Mainload.Member_King[i][30] = "0|0|0|0";
                    break;
                }
            }
            Mainload.Member_now.RemoveAt(MemberIndex);
            ShijiaOut_Update(-1);
        }
    }
    /// <summary>
    /// Handles the death of Member_now[memberIndex]. It runs the same cleanup as Member_now_Delete
    /// with GuanZhi_Null given 0, adds a palace refund and a buff roll for each linked spouse, and
    /// queues events. It makes no RemoveAt or ShijiaOut_Update call.
    /// </summary>
    public static void Member_now_Dead(int memberIndex,string DeadClassID,int ShijiaIndex_Guanlian = 0,string MemberID_GuanLian = "null")
    {
        if(memberIndex>=0)
        {
            //清理可以被招募名单
            for (int i = 0; i < Mainload.RefuseRenMingData.Count; i++)
            {
                if (Mainload.RefuseRenMingData[i].Split('|')[0] == Mainload.Member_now[memberIndex][0])
                {
                    Mainload.RefuseRenMingData.RemoveAt(i);
                    break;
                }
            }
            //返还入伏
            string[] fuData = Mainload.Member_now[memberIndex][19].Split('~');
            if (int.Parse(fuData[0].Split('@')[1]) < 100 && fuData.Length > 1 && Mainload.Member_now[memberIndex][3].Split('|')[0] != "null")
            {
                BackBook_MemberNow(fuData[1].Split('|')[fuData[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[memberIndex][3].Split('|')[0]), fuData[0].Split('@')[2], memberIndex, false);
            }

            //处理上级关联
            string[] jobStr = Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@');
            if (jobStr[0] == "5" && jobStr[2] != "0")
            {
                GuanZhi_Null(int.Parse(jobStr[1]),
                 int.Parse(jobStr[2]),
                 int.Parse(jobStr[3]),
                 int.Parse(jobStr[4]), Mainload.Member_now[memberIndex][4].Split('|')[0],0,memberIndex);
            }
            else if (jobStr[0] == "2")//关联势力
            {
                ChangeMemberSHEndGX(int.Parse(jobStr[3]), -1, 0, memberIndex);
            }
            //添加数据库id表
            Mainload.QMemberID_Remove.Add(Mainload.Member_now[memberIndex][0]);
            //腾出府位置
            if (Mainload.Member_now[memberIndex][3].Split('|')[0] != "null")
            {
                int fuID = int.Parse(Mainload.Member_now[memberIndex][3].Split('|')[0]);
                // The first part of the residence's column 0 indexes WangGData_now. When that
                // entry's column 0 is not "null" and FamilyData[9] is "0", the fourth '|' part of
                // its column 12 is added to PerData[4], so "a|b|c|5" adds 5.
                int wangGongIndex = int.Parse(Mainload.Fudi_now[fuID][0].Split('|')[0]);
                if (Mainload.WangGData_now[wangGongIndex][0] != "null" && Mainload.FamilyData[9] == "0")//同时属于王宫
                {
                    Mainload.PerData[4] = Mainload.PerData[4] + int.Parse(Mainload.WangGData_now[wangGongIndex][12].Split('|')[3]);//回复家族热度
                }

                Mainload.Fudi_now[fuID][5] = (int.Parse(Mainload.Fudi_now[fuID][5]) - 1).ToString();
                Fudi_HSB_Member(fuID, 1);//汇总家当
            }
            for (int i = 0; i < Mainload.Horse_Have.Count; i++)
            {
                if (Mainload.Horse_Have[i][6] == Mainload.Member_now[memberIndex][0])
                {
                    Mainload.Horse_Have[i][6] = "null";
                    break;
                }
            }

            //通知老公和老婆解除生平等数据中夫妻关系，死亡
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                //执行生平中相关关系伏正
                if (Mainload.Member_now[memberIndex][0]== Mainload.Member_qu[i][2].Split('|')[9])
                {
                    // Uses the same 0.6 scaling as Member_OtherQu_Dead but reads Member_qu column
                    // 31; a value of 40 lets results below 24 create the kind 12 buff. The call
                    // passes -1 and 1 where the other-clan version passes the clan index and 0.
                    if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[i][31].Split('|')[0]) * 0.6f)
                    {
                        CreatMemberBuff_HouTian(-1,1, i, 12);//生成执念
                    }
                    string[] ShengpData = Mainload.Member_qu[i][2].Split('|');
                    string upStr = "null";
                    for (int j = 0; j < ShengpData.Length; j++)
                    {
                        if (j == 0)
                        {
                            upStr = ShengpData[j];
                        }
                        else if (j == 9)
                        {
                            upStr = upStr + "|" + Mainload.Member_now[memberIndex][4].Split('|')[1];
                        }
                        else
                        {
                            upStr = upStr + "|" + ShengpData[j];
                        }
                    }
                    Mainload.Member_qu[i][2] = upStr;
                    Mainload.Member_qu[i][29] = "2";

                }
            }
            //判定牵住的线
            if (int.Parse(Mainload.Member_now[memberIndex][6]) <= Mainload.OldFenjie[1])//被人牵住的线
            {
                for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                {
                    if (Mainload.MenKe_Now[i][9].Split('|')[2] == Mainload.Member_now[memberIndex][0])
                    {
                        Mainload.MenKe_Now[i][9] = Mainload.MenKe_Now[i][9].Split('|')[0] + "|" + Mainload.MenKe_Now[i][9].Split('|')[1] + "|null";
                        Mainload.MenKe_Now[i][10] = "0";
                        break;
                    }
                }
            }
            // The name is read here for the suicide event text at the end.
            string MemberName = Mainload.Member_now[memberIndex][4].Split('|')[0];
            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_now[memberIndex][0],"null","0");
            //判定王宫貂蝉
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (Mainload.Member_King[i][29] == "-1|" + Mainload.Member_now[memberIndex][0])
                {
                    Mainload.Member_King[i][29] = "-2|null";
                    //更新详情
                    Mainload.Member_King[i][30] = "0|0|0|0";
                    break;
                }
            }
            //增加丧事
            Mainload.Event_now.Add(new List<string> { "2",Mainload.Member_now[memberIndex][0]+ "|"+ DeadClassID + "|"+ ShijiaIndex_Guanlian+"|"+ MemberID_GuanLian });//死亡事件
            //判定是否有随机人物自杀事件
            if(Mainload.Member_now[memberIndex][22]=="1")
            {
                // MemberZhuDongAutoEvent is asked only when column 22 is "1". A result other than
                // "null" becomes a type "20" event whose text carries that result and this
                // member's name.
                string Deadtext = MemberZhuDongAutoEvent();
                if (Deadtext != "null")//判定为有自杀，生成自杀句子
                {
                    Mainload.Event_now.Add(new List<string> { "20", "113|" + Deadtext + "|null|20@" + MemberName + "|0" });
                }
            }
        }
    }



}
