/*
 * Three static actions each resolve a chance roll against shared state in Mainload's string tables
 * and return localized result text. In each matched branch, TiliCost[TiliCostIndex] is subtracted
 * from the acting record and a pass threshold is built from numbers parsed out of '|'- and
 * '@'-separated fields. That threshold is compared with TrueRandom.GetRanom(100). Tan_he_TwoShijia
 * and Tan_he_Event bump task 63, adjust the target through FormulaData and CreateMemberEvent, and
 * on success queue an event with AddEvent_TanHe. LiJian_PanJun instead rewrites field 2 or field 3
 * of a city record. Every method ends by setting Mainload.isTimeGoDay to true, even when no branch
 * matched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// 谈合系统
    /// </summary>
    public static List<string> Tan_he_TwoShijia(int ShijiaIndexA, int MemberIndexA, int MemberIndexB, int ShijiaIndexC, int memberClassC, int MemberIndexC, int ZuiID)
    {
        // TagName becomes the first returned item: it stays "0" unless a matched branch's roll
        // succeeds, when it turns "1", so the outcome can be read without the text.
        string TagName = "0";
        string TanHeText = " ";
        // On success NewZhaiID carries member B's field 0 into AddEvent_TanHe; if no branch
        // matches it keeps "null" and is never passed anywhere.
        string NewZhaiID = "null";
        // The task count rises before any branch is chosen, so calls whose
        // ShijiaIndexC/memberClassC pair matches none of the three branches are counted too.
        FormulaData.TaskOrder_AddNum(63, 1);//任务代码

        // A target in Member_other[ShijiaIndexC] takes this branch; ShijiaIndexC -2 selects
        // Member_King (class 0) or Member_King_qu (class 1) below, and any other pair returns "0"
        // with text " ".
        if (ShijiaIndexC >= 0 && memberClassC == 0)
        {
            // Base term: FamilyData[4] plus Shijia A's field 7 minus target Shijia C's field 7,
            // times 20; for example 3 + 2 - 4 = 1 gives 20 points.
            float RondNum = (float.Parse(Mainload.FamilyData[4]) + float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][7]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndexC][7])) * 20;
            float PingjunX = 0;
            string MembStoryText = " ";
            // Member B pays the cost in field 30 before the roll, so it is spent on failure as
            // well as success, and no lower bound is applied to the result.
            Mainload.Member_now[MemberIndexB][30] = (int.Parse(Mainload.Member_now[MemberIndexB][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            MembStoryText = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
            // Each score is the number after '@' in the first '|' segment (Member_now field 12,
            // Member_other field 9): B plus ally A minus target C, times 30. With 5 + 4 - 6 = 3
            // this adds 90, so with the 20 above any roll under 110 passes.
            PingjunX = (
                        int.Parse(Mainload.Member_now[MemberIndexB][12].Split('|')[0].Split('@')[1]) +
                        int.Parse(Mainload.Member_other[ShijiaIndexA][MemberIndexA][9].Split('|')[0].Split('@')[1]) -
                        float.Parse(Mainload.Member_other[ShijiaIndexC][MemberIndexC][9].Split('|')[0].Split('@')[1])) * 30;
            // The actor's field 0 is kept so the queued event can be tied to member B.
            NewZhaiID = Mainload.Member_now[MemberIndexB][0];
            // The adjustment by AllMemberEventData[ZuiID][3] and the story entry of kind 2 both
            // run before the roll, so they apply whether the attempt passes or not.
            FormulaData.RelaxChangeShiJia(MemberIndexC, float.Parse(Mainload.AllMemberEventData[int.Parse(ZuiID.ToString())][3]), ShijiaIndexC, 0);
            FormulaData.AddMemberStory(2, ShijiaIndexC, MemberIndexC, FormulaData.GetTanheID(int.Parse(ZuiID.ToString())), FormulaData.GetShijiaName(-1), MembStoryText);
            // The comparison is strict: the roll must be below RondNum + PingjunX to pass.
            if (TrueRandom.GetRanom(100) < RondNum + PingjunX)
            {
                TagName = "1";
                // Event ZuiID is queued against target C with class 0 and member B's ID as the
                // last argument.
                CreateMemberEvent.AddEvent_TanHe(ZuiID.ToString(), ShijiaIndexC, 0, MemberIndexC, -1, NewZhaiID);
                // Row 318 picks its column by SetData[4] and has '@' replaced with the first '|'
                // segment of the target's field 2; the failure text from row 319 takes no
                // substitution.
                TanHeText = AllText.Text_JiaoHuJinDu[318][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndexC][MemberIndexC][2].Split('|')[0]);
            }
            else
            {
                TanHeText = AllText.Text_JiaoHuJinDu[319][Mainload.SetData[4]];
            }
        }
        else if (ShijiaIndexC == -2 && memberClassC == 0)
        {
            // With no target Shijia there is nothing to subtract, and the weight halves: (3 + 2) *
            // 10 = 50.
            float RondNum = (float.Parse(Mainload.FamilyData[4]) + float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][7])) * 10;
            float PingjunX = 0;
            string MembStoryText = " ";
            Mainload.Member_now[MemberIndexB][30] = (int.Parse(Mainload.Member_now[MemberIndexB][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            MembStoryText = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
            // Only B's and ally A's scores are summed, at a factor of 4: scores 5 and 4 add 36,
            // giving a threshold of 86 with the base above.
            PingjunX = (
                        int.Parse(Mainload.Member_now[MemberIndexB][12].Split('|')[0].Split('@')[1]) +
                        int.Parse(Mainload.Member_other[ShijiaIndexA][MemberIndexA][9].Split('|')[0].Split('@')[1])) * 4;
            NewZhaiID = Mainload.Member_now[MemberIndexB][0];
            // MemberIndexC indexes Member_King here; as in the first branch, the adjustment and
            // the story entry (kind 4) happen before the roll.
            FormulaData.RelaxChangeShiJia(MemberIndexC, float.Parse(Mainload.AllMemberEventData[int.Parse(ZuiID.ToString())][3]), ShijiaIndexC, 0);
            FormulaData.AddMemberStory(4, ShijiaIndexC, MemberIndexC, FormulaData.GetTanheID(int.Parse(ZuiID.ToString())), FormulaData.GetShijiaName(-1), MembStoryText);
            if (TrueRandom.GetRanom(100) < RondNum + PingjunX)
            {
                TagName = "1";
                // -2 with class 0 directs AddEvent_TanHe to the Member_King table.
                CreateMemberEvent.AddEvent_TanHe(ZuiID.ToString(), -2, 0, MemberIndexC, -1, NewZhaiID);
                TanHeText = AllText.Text_JiaoHuJinDu[318][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberIndexC][2].Split('|')[0]);
            }
            else
            {
                TanHeText = AllText.Text_JiaoHuJinDu[319][Mainload.SetData[4]];
            }
        }
        else if (ShijiaIndexC == -2 && memberClassC == 1)
        {
            // Same formula as the previous branch, but the target is in Member_King_qu: class 1
            // goes to RelaxChangeShiJia and AddEvent_TanHe, the story kind is 5, and the success
            // name comes from Member_King_qu field 2.
            float RondNum = (float.Parse(Mainload.FamilyData[4]) + float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][7])) * 10;
            float PingjunX = 0;
            string MembStoryText = " ";
            Mainload.Member_now[MemberIndexB][30] = (int.Parse(Mainload.Member_now[MemberIndexB][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            MembStoryText = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
            PingjunX = (
                        int.Parse(Mainload.Member_now[MemberIndexB][12].Split('|')[0].Split('@')[1]) +
                        int.Parse(Mainload.Member_other[ShijiaIndexA][MemberIndexA][9].Split('|')[0].Split('@')[1])) * 4;
            NewZhaiID = Mainload.Member_now[MemberIndexB][0];
            FormulaData.RelaxChangeShiJia(MemberIndexC, float.Parse(Mainload.AllMemberEventData[int.Parse(ZuiID.ToString())][3]), ShijiaIndexC, 1);
            FormulaData.AddMemberStory(5, ShijiaIndexC, MemberIndexC, FormulaData.GetTanheID(int.Parse(ZuiID.ToString())), FormulaData.GetShijiaName(-1), MembStoryText);
            if (TrueRandom.GetRanom(100) < RondNum + PingjunX)
            {
                TagName = "1";
                CreateMemberEvent.AddEvent_TanHe(ZuiID.ToString(), -2, 1, MemberIndexC, -1, NewZhaiID);
                TanHeText = AllText.Text_JiaoHuJinDu[318][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberIndexC][2].Split('|')[0]);
            }
            else
            {
                TanHeText = AllText.Text_JiaoHuJinDu[319][Mainload.SetData[4]];
            }
        }
        // The flag is set on every call, matched or not.
        Mainload.isTimeGoDay = true;
        // The list always has exactly two items, the "0"/"1" flag and then the display text.
        List<string> NewTextS = new List<string>();
        NewTextS.Add(TagName);
        NewTextS.Add(TanHeText);
        return NewTextS;
    }

    /// <summary>
    /// 劝导群众修身型动作
    /// (A 史家成员AID1 任君AID2 B 辩论的人B0ID1)
    /// </summary>
    public static string Tan_he_Event(int MemberClass, string MemberIndexAct, int MemberOtherIndex, int ShijiaIndex, int EventIndex)
    {
        // As in Tan_he_TwoShijia, the task count rises even when MemberClass matches no branch.
        FormulaData.TaskOrder_AddNum(63, 1);//任务代码
        float Plus = 0;
        string[] TalentIDS = new string[0];
        // MemberIndexAct is "index|kind": kind "0" reads the actor from Member_now and "1" from
        // Member_qu. Any other kind leaves TalentIDS empty and skips the actor's cost and score in
        // every branch below.
        if (MemberIndexAct.Split('|')[1] == "0")
        {
            TalentIDS = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][23].Split('|');
        }
        else if (MemberIndexAct.Split('|')[1] == "1")
        {
            TalentIDS = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][27].Split('|');
        }
        // A talent whose ID before '@' is "8" gives a flat 30 to the threshold; the loop stops at
        // the first match, so repeated entries add nothing more.
        for (int i = 0; i < TalentIDS.Length; i++)//计算
        {
            if (TalentIDS[i].Split('@')[0] == "8")
            {
                Plus = 30;
                break;
            }
        }
        string ResultText = " ";
        string NewZhaiID = "null";
        // MemberClass picks the target table: 33 is Member_other[ShijiaIndex], 35 Member_King, 58
        // Member_King_qu and 29 Member_now. Any other value returns " " after only the task count
        // and the day flag.
        if (MemberClass == 33)
        {
            // Base term: FamilyData[4] minus the target Shijia's field 7, times 20; 3 - 5 gives
            // -40, which the actor's score and talent must outweigh.
            float RondNum = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 20;
            float PingjunX = 0;
            string MembStoryText = " ";
            if (MemberIndexAct.Split('|')[1] == "0")
            {
                // For a Member_now actor the cost is taken from field 30 and the name from field
                // 4. The score after '@' in field 12 is compared with the target's field 9 score,
                // times 40.
                Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MembStoryText = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][4].Split('|')[0];
                PingjunX = (float.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][12].Split('|')[0].Split('@')[1]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][9].Split('|')[0].Split('@')[1])) * 40;
                NewZhaiID = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][0];
            }
            else if (MemberIndexAct.Split('|')[1] == "1")
            {
                // A Member_qu actor uses other fields: the cost comes from field 20 and the name
                // from field 2. Plain field 12 is compared with the target's field 17, at a factor
                // of only 4.
                Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MembStoryText = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[0];
                PingjunX = (float.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][12]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])) * 4;
                NewZhaiID = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][0];
            }
            // The event ID is the part before '@' of entry EventIndex in the target's
            // '|'-separated field 13; the same EventIndex is passed to RemoveMember_Event on
            // success.
            int JiasuID = int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][13].Split('|')[EventIndex].Split('@')[0]);
            // The adjustment by AllMemberEventData[JiasuID][3] and FinishTask_Yanshi with code
            // "50" both run before the roll, so they take effect even when the attempt fails.
            FormulaData.RelaxChangeShiJia(MemberOtherIndex, float.Parse(Mainload.AllMemberEventData[JiasuID][3]), ShijiaIndex, 0);
            ////加速谈和动作
            CreateMemberEvent.FinishTask_Yanshi("50", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0], "null", JiasuID.ToString());
            //修生型动作成功
            if (TrueRandom.GetRanom(100) < RondNum + PingjunX + Plus)
            {
                // On success the story entry is written, the event at EventIndex is removed, and
                // then JiasuID is queued again via AddEvent_TanHe with the actor's ID.
                FormulaData.AddMemberStory(2, ShijiaIndex, MemberOtherIndex, FormulaData.GetTanheID(JiasuID), FormulaData.GetShijiaName(-1), MembStoryText);
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberOtherIndex, 0, EventIndex);
                CreateMemberEvent.AddEvent_TanHe(JiasuID.ToString(), ShijiaIndex, 0, MemberOtherIndex, -1, NewZhaiID);
                ResultText = AllText.Text_JiaoHuJinDu[318][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]);
            }
            else
            {
                ResultText = AllText.Text_JiaoHuJinDu[319][Mainload.SetData[4]];
            }
        }
        else if (MemberClass == 35)
        {
            // A Member_King target has no Shijia term; the base is FamilyData[4] times 5.
            float RondNum = float.Parse(Mainload.FamilyData[4]) * 5;
            float PingjunX = 0;
            string MembStoryText = " ";
            if (MemberIndexAct.Split('|')[1] == "0")
            {
                Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MembStoryText = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][4].Split('|')[0];
                // A Member_now actor adds five times its own score with nothing subtracted; a
                // Member_qu actor below compares field 12 with Member_King field 16 at a factor of
                // 4.
                PingjunX = float.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][12].Split('|')[0].Split('@')[1]) * 5;
                NewZhaiID = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][0];
            }
            else if (MemberIndexAct.Split('|')[1] == "1")
            {
                Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MembStoryText = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[0];
                PingjunX = (float.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][12]) - float.Parse(Mainload.Member_King[MemberOtherIndex][16])) * 4;
                NewZhaiID = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][0];
            }
            // Member_King keeps its event list in field 12.
            int JiasuID = int.Parse(Mainload.Member_King[MemberOtherIndex][12].Split('|')[EventIndex].Split('@')[0]);
            // ShijiaIndex is passed through unchanged here, while the story, removal and queue
            // calls below address the target as -2 with class 0.
            FormulaData.RelaxChangeShiJia(MemberOtherIndex, float.Parse(Mainload.AllMemberEventData[JiasuID][3]), ShijiaIndex, 0);
            ////加速谈和动作
            CreateMemberEvent.FinishTask_Yanshi("50", Mainload.Member_King[MemberOtherIndex][0], "null", JiasuID.ToString());
            //修生型动作成功
            if (TrueRandom.GetRanom(100) < RondNum + PingjunX + Plus)
            {
                FormulaData.AddMemberStory(4, -2, MemberOtherIndex, FormulaData.GetTanheID(JiasuID), FormulaData.GetShijiaName(-1), MembStoryText);
                CreateMemberEvent.RemoveMember_Event(-2, MemberOtherIndex, 0, EventIndex);
                CreateMemberEvent.AddEvent_TanHe(JiasuID.ToString(), -2, 0, MemberOtherIndex, -1, NewZhaiID);
                ResultText = AllText.Text_JiaoHuJinDu[318][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberOtherIndex][2].Split('|')[0]);
            }
            else
            {
                ResultText = AllText.Text_JiaoHuJinDu[319][Mainload.SetData[4]];
            }
        }
        else if (MemberClass == 58)
        {
            // Same base as class 35, but the target lives in Member_King_qu.
            float RondNum = float.Parse(Mainload.FamilyData[4]) * 5;
            float PingjunX = 0;
            string MembStoryText = " ";
            if (MemberIndexAct.Split('|')[1] == "0")
            {
                Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MembStoryText = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][4].Split('|')[0];
                PingjunX = float.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][12].Split('|')[0].Split('@')[1]) * 5;
                NewZhaiID = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][0];
            }
            else if (MemberIndexAct.Split('|')[1] == "1")
            {
                Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MembStoryText = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[0];
                // A Member_qu actor is compared with Member_King_qu field 10.
                PingjunX = (float.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][12]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][10])) * 4;
                NewZhaiID = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][0];
            }
            // Member_King_qu keeps its event list in field 14, and class 1 is passed to every
            // later call.
            int JiasuID = int.Parse(Mainload.Member_King_qu[MemberOtherIndex][14].Split('|')[EventIndex].Split('@')[0]);
            FormulaData.RelaxChangeShiJia(MemberOtherIndex, float.Parse(Mainload.AllMemberEventData[JiasuID][3]), ShijiaIndex, 1);
            ////加速谈和动作
            CreateMemberEvent.FinishTask_Yanshi("50", Mainload.Member_King_qu[MemberOtherIndex][0], "null", JiasuID.ToString());
            //修生型动作成功
            if (TrueRandom.GetRanom(100) < RondNum + PingjunX + Plus)
            {
                FormulaData.AddMemberStory(5, -2, MemberOtherIndex, FormulaData.GetTanheID(JiasuID), FormulaData.GetShijiaName(-1), MembStoryText);
                // Class 1 directs both the removal and the new event to Member_King_qu.
                CreateMemberEvent.RemoveMember_Event(-2, MemberOtherIndex, 1, EventIndex);
                CreateMemberEvent.AddEvent_TanHe(JiasuID.ToString(), -2, 1, MemberOtherIndex, -1, NewZhaiID);
                ResultText = AllText.Text_JiaoHuJinDu[318][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberOtherIndex][2].Split('|')[0]);
            }
            else
            {
                ResultText = AllText.Text_JiaoHuJinDu[319][Mainload.SetData[4]];
            }
        }
        else if (MemberClass == 29)
        {
            // Class 29 has no family base and no RelaxChangeShiJia call; the threshold is PingjunX
            // + Plus alone.
            float PingjunX = 0;
            string MembStoryText = " ";
            if (MemberIndexAct.Split('|')[1] == "0")
            {
                Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MembStoryText = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][4].Split('|')[0];
                // The factor 60 makes small gaps decisive: actor 7 against target 5 gives 120,
                // while 5 against 6 gives -60, and even with the talent's 30 the threshold is
                // still -30.
                PingjunX = (float.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][12].Split('|')[0].Split('@')[1]) - float.Parse(Mainload.Member_now[MemberOtherIndex][12].Split('|')[0].Split('@')[1])) * 60;
                NewZhaiID = Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][0];
            }
            else if (MemberIndexAct.Split('|')[1] == "1")
            {
                Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MembStoryText = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[0];
                // A Member_qu actor is compared with the target's Member_now field 16, at a factor
                // of 6.
                PingjunX = (float.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][12]) - float.Parse(Mainload.Member_now[MemberOtherIndex][16])) * 6;
                NewZhaiID = Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][0];
            }
            // Member_now keeps its event list in field 24.
            int JiasuID = int.Parse(Mainload.Member_now[MemberOtherIndex][24].Split('|')[EventIndex].Split('@')[0]);
            ////加速谈和动作
            CreateMemberEvent.FinishTask_Yanshi("50", Mainload.Member_now[MemberOtherIndex][0], "null", JiasuID.ToString());
            //修生型动作成功
            if (TrueRandom.GetRanom(100) < PingjunX + Plus)
            {
                //添加成员故事
                FormulaData.AddMemberStory(0, -1, MemberOtherIndex, FormulaData.GetTanheID(JiasuID), FormulaData.GetShijiaName(-1), MembStoryText);
                // -1 with class 0 addresses Member_now; the success text below takes the target's
                // name from field 4, as Member_now stores it, not field 2.
                CreateMemberEvent.RemoveMember_Event(-1, MemberOtherIndex, 0, EventIndex);
                CreateMemberEvent.AddEvent_TanHe(JiasuID.ToString(), -1, 0, MemberOtherIndex, -1, NewZhaiID);
                ResultText = AllText.Text_JiaoHuJinDu[318][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberOtherIndex][4].Split('|')[0]);
            }
            else
            {
                ResultText = AllText.Text_JiaoHuJinDu[319][Mainload.SetData[4]];
            }
        }
        Mainload.isTimeGoDay = true;
        return ResultText;
    }


    /// <summary>
    /// 使君有妇，罗敷有夫
    /// </summary>
    public static string LiJian_PanJun(int MemberClass, int MemberIndex, string cityID_XianID)
    {
        string NewText = " ";
        // cityID_XianID is "city|sub": sub "-1" uses CityData_now[city][0][0], and any other value
        // uses field 5 of entry sub + 1. Both records are '|'-separated with at least four fields.
        string[] SplitsS = cityID_XianID.Split('|');
        float CityNumA = 0;
        float CityNumB = 0;
        float InputA = 0;
        float ALLTalents = 0;
        string[] TalentIDS = new string[0];
        // Talents are read only for classes 0 and 1, so a MenKe_Now actor (class 2) always has
        // ALLTalents 0.
        if (MemberClass == 0)
        {
            TalentIDS = Mainload.Member_now[MemberIndex][23].Split('|');
        }
        else if (MemberClass == 1)
        {
            TalentIDS = Mainload.Member_qu[MemberIndex][27].Split('|');
        }
        for (int i = 0; i < TalentIDS.Length; i++)//计算
        {
            if (TalentIDS[i].Split('@')[0] == "8")
            {
                // Here talent 8 is worth 20 rather than the 30 used in Tan_he_Event.
                ALLTalents = 20;
                break;
            }
        }
        if (SplitsS[1] != "-1")
        {
            int.Parse(Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[0]);
            // Field 2 of the chosen record is subtracted and field 3 is added in the threshold
            // below.
            CityNumA = float.Parse(Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[2]);//A
            CityNumB = float.Parse(Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[3]);
        }
        else
        {
            int.Parse(Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[0]);
            CityNumA = float.Parse(Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[2]);//A
            CityNumB = float.Parse(Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[3]);
        }
        //使用体力
        if (MemberClass == 0)
        {
            // Each class pays TiliCost from its own table and supplies InputA: Member_now fields
            // 30/27, Member_qu 20/19, MenKe_Now 19/15. Any other class pays nothing and InputA
            // stays 0.
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            InputA = float.Parse(Mainload.Member_now[MemberIndex][27]);
        }
        else if (MemberClass == 1)
        {
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            InputA = float.Parse(Mainload.Member_qu[MemberIndex][19]);
        }
        else if (MemberClass == 2)
        {
            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            InputA = float.Parse(Mainload.MenKe_Now[MemberIndex][15]);
        }
        // Example: InputA 40, field 3 of 15, field 2 of 8 and talent 20 give 67.
        float RondNum = InputA + CityNumB - CityNumA + ALLTalents;
        // Unlike the other two methods, a roll equal to the threshold also passes.
        if (TrueRandom.GetRanom(100) <= RondNum)
        {
            // The reduction is RondNum / 10 rounded up, so 67 gives 7; a field 2 of 5 would fall
            // to -2 and is raised to 1.
            int RandomNum = Mathf.CeilToInt(RondNum / 10);
            if (SplitsS[1] != "-1")
            {
                int newNumber = int.Parse(Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[2]) - RandomNum;
                if (newNumber <= 0)
                {
                    newNumber = 1;
                }
                // The record is rebuilt from fields 0, 1, the new field 2 and field 3 only, so
                // anything after the fourth field is not kept.
                Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5] =
                    Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[0] + "|" +
                    Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[1] + "|" +
                    newNumber.ToString() + "|" +
                    Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[3];
            }
            else
            {
                int newNumber = int.Parse(Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[2]) - RandomNum;
                if (newNumber <= 0)
                {
                    newNumber = 1;
                }
                Mainload.CityData_now[int.Parse(SplitsS[0])][0][0] =
                    Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[0] + "|" +
                    Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[1] + "|" +
                    newNumber.ToString() + "|" +
                    Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[3];
            }
            // Row 324 has '@' replaced by the size of the reduction.
            NewText = AllText.Text_JiaoHuJinDu[324][Mainload.SetData[4]].Replace("@", RandomNum.ToString());
        }
        else
        {
            // The failure delta is the negated roll minus 10, so it is -10 or lower for any
            // non-negative roll.
            int RandomNum = -TrueRandom.GetRanom(10) - 10;//负数
            if (SplitsS[1] != "-1")
            {
                // On failure field 3 is changed through YiRenrinoNumChange instead of plain
                // subtraction, so there is no floor here as there is for field 2.
                string newNumber = FormulaData.YiRenrinoNumChange(Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[3], RandomNum.ToString(), true);
                Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5] =
                    Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[0] + "|" +
                    Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[1] + "|" +
                    Mainload.CityData_now[int.Parse(SplitsS[0])][int.Parse(SplitsS[1]) + 1][5].Split('|')[2] + "|" +
                    newNumber;
            }
            else
            {
                string newNumber = FormulaData.YiRenrinoNumChange(Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[3], RandomNum.ToString(), true);
                Mainload.CityData_now[int.Parse(SplitsS[0])][0][0] =
                    Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[0] + "|" +
                    Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[1] + "|" +
                    Mainload.CityData_now[int.Parse(SplitsS[0])][0][0].Split('|')[2] + "|" +
                    newNumber;
            }
            // Row 325 shows the delta as it is, minus sign included.
            NewText = AllText.Text_JiaoHuJinDu[325][Mainload.SetData[4]].Replace("@", RandomNum.ToString());
        }
        // The flag is set on success and failure alike, and also for a class that matched no
        // branch.
        Mainload.isTimeGoDay = true;
        return NewText;
    }
}
