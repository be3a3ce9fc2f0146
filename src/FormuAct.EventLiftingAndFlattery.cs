/*
 * Resolves two kinds of player action against other members and returns the text to display,
 * working directly on the shared string tables in Mainload. Jie_Fa charges the acting member's
 * stamina and removes one '@'-encoded event from the target's '|'-separated event list. It then
 * writes memory entries, replays the event's effect through FormulaData.Member_ChuFa and, for
 * event code 69, also clears and records the matching entry held by the linked party. Classes 60
 * and 61 must first pass a dice roll and always take a penalty through RelaxChangeShiJia; classes
 * 71 and 72 always succeed. HelpZhengShiForMemberOther rolls the acting member's three stats
 * against TrueRandom.GetRanom(200) and pays the reward configured in AllShiJiaEvent_Auto[4][2].
 * Both methods pick the display language with Mainload.SetData[4].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FormuAct : MonoBehaviour {
    /// <summary>被解法</summary>
    /// <param name="MemberClass">成员类别，如果是60那么就是四大星级，同理61是非四大星级</param>
    /// <param name="MemberIndexAct">在Mainload.Member_now或者Mainload.Member_qu里面的成员索引，0是四大星级成员，1为非四大星级</param>
    /// <param name="MemberOtherIndex">施加事件成员的成员索引</param>
    /// <param name="ShijiaIndex">事件发生地点</param>
    /// <param name="EventIndex">事件索引</param>
    public static string Jie_Fa(int MemberClass, string MemberIndexAct, int MemberOtherIndex, int ShijiaIndex, int EventIndex)
    {
        // Returned unchanged when MemberClass is none of 60, 61, 71 or 72; each matched branch
        // overwrites it.
        string JiaoHuJinduText = " ";

        // Class 60 targets a row of Member_other[ShijiaIndex], and 61 a row of
        // Member_Other_qu[ShijiaIndex]. Classes 71 and 72 target the player's own Member_now and
        // Member_qu rows, so they pass -1 as the family index to the removal and first-party story
        // calls. MemberIndexAct is "row|table": table "0" reads Member_now and "1" reads
        // Member_qu.
        if (MemberClass == 60)//是PC事件
        {
            // Stays " " when the table flag in MemberIndexAct is neither "0" nor "1". In that case
            // no stamina is charged and the memory labels read 【 】.
            string PCUpName = " ";//存储暂时的PC名字
            // Each level of difference between FamilyData[2] and the target family's column 2 is
            // worth 5 points. The roll below succeeds when TrueRandom.GetRanom(100) is under 100
            // plus this value plus PCLevelValue. For example, levels 4 against 6 give -10, and
            // with a stat lead of 30 the bar becomes 120. A combined total of -100 or less lowers
            // the bar to 0 or below.
            int ShijiaLevelCha = (int.Parse(Mainload.FamilyData[2]) - int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])) * 5;//基础成功率
            // Acting member's stat minus the target's column 17. The same acting columns (16 in
            // Member_now, 12 in Member_qu) also feed levelValue in HelpZhengShiForMemberOther.
            float PCLevelValue = 0;
            //先导入PC数值
            if (MemberIndexAct.Split('|')[1] == "0")//是四大星级成员
            {
                //扣除体力
                Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //重设PC名字
                PCUpName = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][4].Split('|')[0];
                //计算PC值
                PCLevelValue = float.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][16]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
            }
            else if (MemberIndexAct.Split('|')[1] == "1")//是非四大星级成员
            {
                //扣除体力
                Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //重设PC名字
                PCUpName = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[0];
                //计算PC值
                PCLevelValue = float.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][12]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
            }
            // Column 13 holds '|'-separated events, each made of '@'-separated fields. Field 0 is
            // the event code, which indexes Text_AllMemberEvent and AllMemberEventData. Field 1 is
            // a family index of -1, -2, or 0 and up for the linked party. Field 2 is the
            // identifier passed to GetMemberName_MemberIndex. The event is read here, before the
            // removal call, so its data is still available afterwards.
            string Event_Data = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][13].Split('|')[EventIndex];//计算成员的事件
            //计算骰子
            if (TrueRandom.GetRanom(100) < ShijiaLevelCha + PCLevelValue + 100) //compare>0成功
            {
                //生态接口
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberOtherIndex, 0, EventIndex);
                // A code-69 event has a matching entry on the linked party keyed
                // "69@<ShijiaIndex>@<target column 0>@0@1". That entry is removed only when the
                // lookup returns 0 or more, so a missing entry is skipped. Argument order differs
                // between the two calls: GetMemberEventIndex takes family, class, row, while
                // RemoveMember_Event takes family, row, class.
                if (Event_Data.Split('@')[0] == "69")//假如成员把自己任务给解了
                {
                    // The list is used as [0] name, [1] row index and [2] class, where "0" means
                    // the four-star table.
                    List<string> MemberIndex = FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2]);
                    int MemberTaskIndex = FormulaData.GetMemberEventIndex(int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[2]), int.Parse(MemberIndex[1]), "69@" + ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0] + "@0@1");
                    if (MemberTaskIndex >= 0)
                    {
                        CreateMemberEvent.RemoveMember_Event(int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), int.Parse(MemberIndex[2]), MemberTaskIndex);
                    }
                    // Memory type comes from field 1 and the linked member's class. Field 1 of -1
                    // gives 0 or 1, -2 gives 4 or 5, and 0 and up gives 2 or 3, with the lower
                    // number used when the class is "0". A field 1 below -2 keeps the default 0.
                    int StoryType = 0;//为代解人添加邪恶回合记忆
                    if (int.Parse(Event_Data.Split('@')[1]) == -1)//是本体
                    {
                        if (MemberIndex[2] == "0")//这个成员是四大星级
                        {
                            StoryType = 0;
                        }
                        else
                        {
                            StoryType = 1;
                        }
                    }
                    else if (int.Parse(Event_Data.Split('@')[1]) == -2)//是代理管理人
                    {
                        if (MemberIndex[2] == "0")//这个成员是四大星级
                        {
                            StoryType = 4;
                        }
                        else
                        {
                            StoryType = 5;
                        }
                    }
                    else if (int.Parse(Event_Data.Split('@')[1]) >= 0)//是代解人
                    {
                        if (MemberIndex[2] == "0")//这个成员是四大星级
                        {
                            StoryType = 2;
                        }
                        else
                        {
                            StoryType = 3;
                        }
                    }
                    // Text is the first '|' segment of the event's template in the current
                    // language. '@' is replaced by the linked party's family name and '$' by the
                    // target's name. The label is the player's family name (family -1) plus
                    // 【PCUpName】.
                    FormulaData.AddMemberStory(StoryType, int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), "95", FormulaData.GetShijiaName(-1, false) + "【" + PCUpName + "】", AllText.Text_AllMemberEvent[int.Parse(Event_Data.Split('@')[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(int.Parse(Event_Data.Split('@')[1]), false)).Replace("$", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]));


                    // Closes the linked member's task using the same "48" and event-code arguments
                    // that are used for the target below.
                    CreateMemberEvent.FinishTask_Yanshi("48", Event_Data.Split('@')[2], "null", Event_Data.Split('@')[0]);

                }

                //为解的成员添加个人记忆
                FormulaData.AddMemberStory(2, ShijiaIndex, MemberOtherIndex, "95", FormulaData.GetShijiaName(-1, false) + "【" + PCUpName + "】", AllText.Text_AllMemberEvent[int.Parse(Event_Data.Split('@')[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(int.Parse(Event_Data.Split('@')[1]), false)).Replace("$", FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2])[0]));
                // Target side: memory type 2 is recorded at this family, with '$' replaced by the
                // linked member's name, and then the target's task is closed under its column 0.
                CreateMemberEvent.FinishTask_Yanshi("48", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0], "null", Event_Data.Split('@')[0]);
                    //触发事件（见UIA文案102和104），直接调这个Member_ChuFa函数的第二段
                JiaoHuJinduText = FormulaData.Member_ChuFa(0, ShijiaIndex, MemberOtherIndex, int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[1]), true, true).Replace("<color=#31211Dff>", "").Replace("</color>", "");
                // The effect pair comes from AllMemberEventData[code][1] read as "a|b". The
                // target's result, with its colour tags stripped, becomes the return text. For
                // code 69 the same effect is replayed on the linked member and that text is
                // discarded. A -2 party still got its memory entry above but gets no replay.
                if (Event_Data.Split('@')[0] == "69" && Event_Data.Split('@')[1] != "-2")
                {
                    List<string> MemberIndex = FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2]);
                    FormulaData.Member_ChuFa(int.Parse(MemberIndex[2]), int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[1]), true, true);
                }
                // In classes 60 and 61 this counter rises only after a successful roll; classes 71
                // and 72 raise it on every call.
                FormulaData.TaskOrder_AddNum(62, 1);//对对方解法+1
            }
            else//否则解法失败
            {
                // A failed roll keeps the event in the target's list. Stamina has already been
                // spent, and the penalty below still applies.
                JiaoHuJinduText = AllText.Text_JiaoHuJinDu[317][Mainload.SetData[4]];
            }
            //此处为被试炼者的反馈文字：xx试炼中缺少了一些东西
            float ShiLianValue = -2 - TrueRandom.GetRanom(4);//-2到-5
            // The penalty is applied on both outcomes. The last argument 0 matches the
            // Member_other table (class 61 passes 1). The returned value, not ShiLianValue, is
            // what the tip shows.
            float AllShiLianValue = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ShiLianValue, ShijiaIndex, 0);//被p者所属事家影响全部偏差减免
            // Tip entries have the form ["1", text], with '@' in UIA text 108 replaced by the
            // adjusted penalty.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@",AllShiLianValue.ToString()) });//文案：xx试炼中缺少了一些东西
        }

        else if (MemberClass == 61)//是非PC事件
        {
            // Same level formula as class 60; only the target table differs.
            int ShijiaLevelCha = (int.Parse(Mainload.FamilyData[2]) - int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])) * 5;//基础成功率
            // The opposing stat here is column 10 of Member_Other_qu rather than column 17.
            float PCLevelValue = 0;//存储暂时的PC值
            string PCUpName = " ";//存储暂时的PC名字
            //先导入PC数值
            if (MemberIndexAct.Split('|')[1] == "0")//是四大星级成员
            {
                //扣除体力
                Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //重设PC名字
                PCUpName = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][4].Split('|')[0];
                //计算PC值
                PCLevelValue = float.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][16]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
            }
            else if (MemberIndexAct.Split('|')[1] == "1")//是非四大星级成员
            {
                //扣除体力
                Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //重设PC名字
                PCUpName = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[0];
                //计算PC值
                PCLevelValue = float.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][12]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
            }
            // Events are taken from column 14 of Member_Other_qu, in the same '@' field format as
            // class 60.
            string Event_Data = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][14].Split('|')[EventIndex];//计算成员的事件
            //计算骰子
            if (TrueRandom.GetRanom(100) < ShijiaLevelCha + PCLevelValue + 100) //compare>0成功
            {
                //生态接口
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberOtherIndex, 1, EventIndex);
                // Same removal of the linked entry as class 60, keyed on Member_Other_qu column 0.
                if (Event_Data.Split('@')[0] == "69")//假如成员把自己任务给解了
                {
                    List<string> MemberIndex = FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2]);
                    int MemberTaskIndex = FormulaData.GetMemberEventIndex(int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[2]), int.Parse(MemberIndex[1]), "69@" + ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0] + "@0@1");
                    if (MemberTaskIndex >= 0)
                    {
                        CreateMemberEvent.RemoveMember_Event(int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), int.Parse(MemberIndex[2]), MemberTaskIndex);
                    }
                    // Same type mapping as class 60.
                    int StoryType = 0;//为代解人添加邪恶回合记忆

                    if (int.Parse(Event_Data.Split('@')[1]) == -1)//是本体
                    {
                        if (MemberIndex[2] == "0")//这个成员是四大星级
                        {
                            StoryType = 0;
                        }
                        else
                        {
                            StoryType = 1;
                        }
                    }
                    else if (int.Parse(Event_Data.Split('@')[1]) == -2)//是代理管理人
                    {
                        if (MemberIndex[2] == "0")//这个成员是四大星级
                        {
                            StoryType = 4;
                        }
                        else
                        {
                            StoryType = 5;
                        }
                    }
                    else if (int.Parse(Event_Data.Split('@')[1]) >= 0)//是代解人
                    {
                        if (MemberIndex[2] == "0")//这个成员是四大星级
                        {
                            StoryType = 2;
                        }
                        else
                        {
                            StoryType = 3;
                        }
                    }
                    // '$' takes the target's name from Member_Other_qu column 2.
                    FormulaData.AddMemberStory(StoryType, int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), "95", FormulaData.GetShijiaName(-1, false) + "【" + PCUpName + "】", AllText.Text_AllMemberEvent[int.Parse(Event_Data.Split('@')[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(int.Parse(Event_Data.Split('@')[1]), false)).Replace("$", Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]));

                    // Closes the linked member's task before the target's.
                    CreateMemberEvent.FinishTask_Yanshi("48", Event_Data.Split('@')[2], "null", Event_Data.Split('@')[0]);
                }

                //为解的成员添加个人记忆
                FormulaData.AddMemberStory(3, ShijiaIndex, MemberOtherIndex, "95", FormulaData.GetShijiaName(-1, false) + "【" + PCUpName + "】", AllText.Text_AllMemberEvent[int.Parse(Event_Data.Split('@')[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(int.Parse(Event_Data.Split('@')[1]), false)).Replace("$", FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2])[0]));
                // The target's memory uses type 3, and its task is closed under Member_Other_qu
                // column 0.
                CreateMemberEvent.FinishTask_Yanshi("48", Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0], "null", Event_Data.Split('@')[0]);
                //触发事件（见UIA文案105和106）//这个函数只是修改事件情况，直接调第二个
                JiaoHuJinduText = FormulaData.Member_ChuFa(1, ShijiaIndex, MemberOtherIndex, int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[1]), true, true).Replace("<color=#31211Dff>", "").Replace("</color>", "");
                // The target's replay runs with class 1 above; the linked member is replayed with
                // its own class from MemberIndex[2].
                if (Event_Data.Split('@')[0] == "69" && Event_Data.Split('@')[1] != "-2")
                {
                    List<string> MemberIndex = FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2]);
                    FormulaData.Member_ChuFa(int.Parse(MemberIndex[2]), int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[1]), true, true);
                }
                // Counted only on a successful roll, as in class 60.
                FormulaData.TaskOrder_AddNum(62, 1);//对对方解法+1
            }
            else//否则解法失败
            {
                // Same failure text 317 as class 60.
                JiaoHuJinduText = AllText.Text_JiaoHuJinDu[317][Mainload.SetData[4]];
            }
            //此处为被试炼者的反馈文字：xx试炼中缺少了一些东西
            float ShiLianValue = -2 - TrueRandom.GetRanom(4);//-2到-5
            // Class flag 1 matches the Member_Other_qu table used for this target.
            float AllShiLianValue = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ShiLianValue, ShijiaIndex, 1);//被p者所属事家影响全部偏差减免
            // Same tip format as class 60.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", AllShiLianValue.ToString()) });//文案：xx试炼中缺少了一些东西
        }

        else if (MemberClass == 71)//是PC事件
        {
            // There is no roll, no opposing stat and no penalty here; once stamina is charged, the
            // action always succeeds.
            string PCUpName = " ";//存储暂时的PC名字
            //先导入PC数值
            if (MemberIndexAct.Split('|')[1] == "0")//是四大星级成员
            {
                //扣除体力
                Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //重设PC名字
                PCUpName = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][4].Split('|')[0];
            }
            else if (MemberIndexAct.Split('|')[1] == "1")//是非四大星级成员
            {
                //扣除体力
                Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //重设PC名字
                PCUpName = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[0];
            }
            // Events for an own Member_now target are taken from column 24.
            string Event_Data = Mainload.Member_now[MemberOtherIndex][24].Split('|')[EventIndex];//计算成员的事件
            //生态接口
            CreateMemberEvent.RemoveMember_Event(-1, MemberOtherIndex, 0, EventIndex);
            // The key for the linked entry is built from ShijiaIndex as passed in and Member_now
            // column 0.
            if (Event_Data.Split('@')[0] == "69")//假如成员把自己任务给解了
            {
                List<string> MemberIndex = FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2]);
                int MemberTaskIndex = FormulaData.GetMemberEventIndex(int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[2]), int.Parse(MemberIndex[1]), "69@" + ShijiaIndex + "@" + Mainload.Member_now[MemberOtherIndex][0] + "@0@1");
                if (MemberTaskIndex >= 0)
                {
                    CreateMemberEvent.RemoveMember_Event(int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), int.Parse(MemberIndex[2]), MemberTaskIndex);
                }
                // Same type mapping as class 60.
                int StoryType = 0;//为代解人添加邪恶回合记忆

                if (int.Parse(Event_Data.Split('@')[1]) == -1)//是本体
                {
                    if (MemberIndex[2] == "0")//这个成员是四大星级
                    {
                        StoryType = 0;
                    }
                    else
                    {
                        StoryType = 1;
                    }
                }
                else if (int.Parse(Event_Data.Split('@')[1]) == -2)//是代理管理人
                {
                    if (MemberIndex[2] == "0")//这个成员是四大星级
                    {
                        StoryType = 4;
                    }
                    else
                    {
                        StoryType = 5;
                    }
                }
                else if (int.Parse(Event_Data.Split('@')[1]) >= 0)//是代解人
                {
                    if (MemberIndex[2] == "0")//这个成员是四大星级
                    {
                        StoryType = 2;
                    }
                    else
                    {
                        StoryType = 3;
                    }
                }
                // '$' takes the target's name from Member_now column 4.
                FormulaData.AddMemberStory(StoryType, int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), "95", FormulaData.GetShijiaName(-1, false) + "【" + PCUpName + "】", AllText.Text_AllMemberEvent[int.Parse(Event_Data.Split('@')[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(int.Parse(Event_Data.Split('@')[1]), false)).Replace("$", Mainload.Member_now[MemberOtherIndex][4].Split('|')[0]));


                // Closes the linked member's task with the same arguments used for the target
                // below.
                CreateMemberEvent.FinishTask_Yanshi("48", Event_Data.Split('@')[2], "null", Event_Data.Split('@')[0]);
            }

            //为解的成员添加个人记忆
            FormulaData.AddMemberStory(0, -1, MemberOtherIndex, "95", FormulaData.GetShijiaName(-1, false) + "【" + PCUpName + "】", AllText.Text_AllMemberEvent[int.Parse(Event_Data.Split('@')[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(int.Parse(Event_Data.Split('@')[1]), false)).Replace("$", FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2])[0]));
            // Task closing for the target uses Member_now column 0. The preceding memory uses type
            // 0 at family -1.
            CreateMemberEvent.FinishTask_Yanshi("48", Mainload.Member_now[MemberOtherIndex][0], "null", Event_Data.Split('@')[0]);
            //触发事件（见UIA文案105和106）
            FormulaData.Member_ChuFa(0, -1, MemberOtherIndex, int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[1]), true, true);
            // Replays run for their side effects only; the return text is the fixed message below,
            // not the Member_ChuFa result.
            if (Event_Data.Split('@')[0] == "69" && Event_Data.Split('@')[1] != "-2")
            {
                List<string> MemberIndex = FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2]);
                FormulaData.Member_ChuFa(int.Parse(MemberIndex[2]), int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[1]), true, true);
            }

            // Text 316 is always shown for classes 71 and 72, because they cannot fail.
            JiaoHuJinduText = AllText.Text_JiaoHuJinDu[316][Mainload.SetData[4]];//xx解法成功

            // Counted on every class-71 call.
            FormulaData.TaskOrder_AddNum(62, 1);//对对方解法+1

        }

        else if (MemberClass == 72)//是PC事件
        {
            // Same flow as class 71, but the target is a Member_qu row.
            string PCUpName = " ";//存储暂时的PC名字
            //先导入PC数值
            if (MemberIndexAct.Split('|')[1] == "0")//是四大星级成员
            {
                //扣除体力
                Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //重设PC名字
                PCUpName = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][4].Split('|')[0];
            }
            else if (MemberIndexAct.Split('|')[1] == "1")//是非四大星级成员
            {
                //扣除体力
                Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //重设PC名字
                PCUpName = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[0];
            }
            // Events for a Member_qu target are taken from column 17.
            string Event_Data = Mainload.Member_qu[MemberOtherIndex][17].Split('|')[EventIndex];//计算成员的事件
            //生态接口
            CreateMemberEvent.RemoveMember_Event(-1, MemberOtherIndex, 1, EventIndex);
            if (Event_Data.Split('@')[0] == "69")//假如成员把自己任务给解了
            {
                List<string> MemberIndex = FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2]);
                int MemberTaskIndex = FormulaData.GetMemberEventIndex(int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[2]), int.Parse(MemberIndex[1]), "69@" + ShijiaIndex + "@" + Mainload.Member_qu[MemberOtherIndex][0] + "@0@1");
                if (MemberTaskIndex >= 0)
                {
                    CreateMemberEvent.RemoveMember_Event(int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), int.Parse(MemberIndex[2]), MemberTaskIndex);
                }
                int StoryType = 0;//为代解人添加邪恶回合记忆

                if (int.Parse(Event_Data.Split('@')[1]) == -1)//是本体
                {
                    if (MemberIndex[2] == "0")//这个成员是四大星级
                    {
                        StoryType = 0;
                    }
                    else
                    {
                        StoryType = 1;
                    }
                }
                else if (int.Parse(Event_Data.Split('@')[1]) == -2)//是代理管理人
                {
                    if (MemberIndex[2] == "0")//这个成员是四大星级
                    {
                        StoryType = 4;
                    }
                    else
                    {
                        StoryType = 5;
                    }
                }
                else if (int.Parse(Event_Data.Split('@')[1]) >= 0)//是代解人
                {
                    if (MemberIndex[2] == "0")//这个成员是四大星级
                    {
                        StoryType = 2;
                    }
                    else
                    {
                        StoryType = 3;
                    }
                }
                // '$' takes the target's name from Member_qu column 2.
                FormulaData.AddMemberStory(StoryType, int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), "95", FormulaData.GetShijiaName(-1, false) + "【" + PCUpName + "】", AllText.Text_AllMemberEvent[int.Parse(Event_Data.Split('@')[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(int.Parse(Event_Data.Split('@')[1]), false)).Replace("$", Mainload.Member_qu[MemberOtherIndex][2].Split('|')[0]));

                // Closes the linked member's task before the target's.
                CreateMemberEvent.FinishTask_Yanshi("48", Event_Data.Split('@')[2], "null", Event_Data.Split('@')[0]);
            }

            //为解的成员添加个人记忆
            FormulaData.AddMemberStory(1, -1, MemberOtherIndex, "95", FormulaData.GetShijiaName(-1, false) + "【" + PCUpName + "】", AllText.Text_AllMemberEvent[int.Parse(Event_Data.Split('@')[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(int.Parse(Event_Data.Split('@')[1]), false)).Replace("$", FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2])[0]));
            // Task closing for the target uses Member_qu column 0. The preceding memory uses type
            // 1 at family -1.
            CreateMemberEvent.FinishTask_Yanshi("48", Mainload.Member_qu[MemberOtherIndex][0], "null", Event_Data.Split('@')[0]);
            //触发事件（见UIA文案105和106）
            FormulaData.Member_ChuFa(1, -1, MemberOtherIndex, int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[1]), true, true);
            // The target replay above uses class 1; the linked member, unless it is -2, is
            // replayed with its own class.
            if (Event_Data.Split('@')[0] == "69" && Event_Data.Split('@')[1] != "-2")
            {
                List<string> MemberIndex = FormulaData.GetMemberName_MemberIndex(int.Parse(Event_Data.Split('@')[1]), Event_Data.Split('@')[2]);
                FormulaData.Member_ChuFa(int.Parse(MemberIndex[2]), int.Parse(Event_Data.Split('@')[1]), int.Parse(MemberIndex[1]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[int.Parse(Event_Data.Split('@')[0])][1].Split('|')[1]), true, true);
            }

            // Same fixed success text as class 71.
            JiaoHuJinduText = AllText.Text_JiaoHuJinDu[316][Mainload.SetData[4]];//xx解法成功

            // Counted on every class-72 call.
            FormulaData.TaskOrder_AddNum(62, 1);//对对方解法+1

        }

        // Set on every call, including a failed roll or an unmatched MemberClass.
        Mainload.isTimeGoDay = true;
        // Empty-looking " " for an unmatched class, the stripped Member_ChuFa text for a roll that
        // succeeds, text 317 for a failed roll, and text 316 for classes 71 and 72.
        return JiaoHuJinduText;
    }
    /// <summary>
    /// 正式：选择迎合
    /// </summary>
    public static List<string> HelpZhengShiForMemberOther(int MemberClassA, int MemberIndexA, int ShijiaIndexB, int MemberIndexB)
    {
        // Kept as the string "0" or "1" because it is returned as element 0 of a string list.
        string isSuccess = "0";//迎合是否成功
        // Replaced on both outcomes, with text 389 on success and 388 on failure.
        string ZhengShiJiaoHuJinDu = " ";
        // The three stats stay 0 when MemberClassA is neither 0 nor 1, which makes the bar 0.
        float PCUpValue = 0;
        float addValue = 0;
        // Success needs TrueRandom.GetRanom(200) to fall below the sum of the three stats. For
        // example, 40 + 25 + 35 = 100 sets the bar at 100.
        float levelValue = 0;
        // MemberClassA 0 reads Member_now; 1 reads Member_qu.
        if (MemberClassA == 0)
        { 
            // Member_now columns 7, 27 and 16 are used; column 16 is the same stat Jie_Fa uses as
            // its acting value.
            PCUpValue = float.Parse(Mainload.Member_now[MemberIndexA][7]);
            addValue = float.Parse(Mainload.Member_now[MemberIndexA][27]);
            levelValue = float.Parse(Mainload.Member_now[MemberIndexA][16]);
        }
        else if (MemberClassA == 1)
        {
            // Member_qu columns 6, 19 and 12 are used; column 12 is the same stat Jie_Fa uses as
            // its acting value.
            PCUpValue = float.Parse(Mainload.Member_qu[MemberIndexA][6]);
            addValue = float.Parse(Mainload.Member_qu[MemberIndexA][19]);
            levelValue = float.Parse(Mainload.Member_qu[MemberIndexA][12]);
        }
        //判定
        if (TrueRandom.GetRanom(200) < PCUpValue + addValue + levelValue)//判定
        {
            // Set before the reward check, so success is reported even if the reward type matches
            // neither branch. In that case the text receives "null" and "0".
            isSuccess = "1";
            // Keep these defaults of "null" and "0" unless a reward branch below replaces them.
            string whatGet = "null";
            string howMuch = "0";
            //赠送好处
            if (Mainload.AllShiJiaEvent_Auto[4][2].Split('|')[0] == "0")
            {
                // The reward name comes from UIA text 388 in the current language; the amount is
                // the second field of the config.
                whatGet = AllText.Text_UIA[388][Mainload.SetData[4]];
                howMuch = Mainload.AllShiJiaEvent_Auto[4][2].Split('|')[1];
                FormulaData.ChangeCoins(int.Parse(Mainload.AllShiJiaEvent_Auto[4][2].Split('|')[1]));
            }
            else if (Mainload.AllShiJiaEvent_Auto[4][2].Split('|')[0] == "1")
            {
                // The reward name comes from UIA text 389 in the current language.
                whatGet = AllText.Text_UIA[389][Mainload.SetData[4]];
                howMuch = Mainload.AllShiJiaEvent_Auto[4][2].Split('|')[1];
                Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + int.Parse(Mainload.AllShiJiaEvent_Auto[4][2].Split('|')[1])).ToString();
            }
            // In success text 389, '@' becomes the reward name and '$' the amount.
            ZhengShiJiaoHuJinDu = AllText.Text_JiaoHuJinDu[389][Mainload.SetData[4]].Replace("@", whatGet).Replace("$", howMuch);

        }
        else
        {
            // Failure grants nothing and changes no stored value.
            ZhengShiJiaoHuJinDu = AllText.Text_JiaoHuJinDu[388][Mainload.SetData[4]];
        }

        // Callers read element 0 as the success flag and element 1 as the text to show.
        return new List<string>() { isSuccess, ZhengShiJiaoHuJinDu };
    }
}
