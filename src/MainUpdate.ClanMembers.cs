/*
 * Advances every entry of Mainload.Member_now by one tick inside a coroutine, handling one member
 * per frame. On a year change each member first ages: one whose age has reached the limit in field
 * 4 slot 5 dies, and the rest gain a year, get fields 20, 8 and 27 adjusted, and may cross the
 * Mainload.OldFenjie thresholds. Each living member then folds its timed buffs into totals, and
 * has fields 21, 16 and 11 refreshed and fields 7–10 grown from its residence and from fields 31
 * and 32. It then advances the book in field 19 and runs the state, pay, pregnancy and birth
 * checks. After the last member it starts Update_Member_qu with the same flag and posts the pay
 * and duty tips it collected.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;

public partial class MainUpdate : MonoBehaviour {
    /// <summary>
    /// isYearChange switches on the aging step and is passed on unchanged to Update_Member_qu.
    /// Because the loop yields after each member, other game code runs between members and can see
    /// Member_now only partly updated.
    /// </summary>
    private IEnumerator Update_Member_Now(bool isYearChange){
		string GuanName = "null";
        // Collects AutoZhiZe results across the pass, one per line. It is posted as a single tip
        // after the last member.
        string ZhiZeTip = "null";
        Mainload.YiShu_AutoZhiZe_Temp = 0;
        // Count is re-read on every iteration, so members added or removed by New_MemberNow or
        // Member_now_Dead during the pass change how far the loop goes.
        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            bool MenRenIsDead = false;
            //1.岁月流逝
            if (isYearChange)
            {
                // The old age is compared before it is incremented. With a limit of 80, a member
                // aged 80 dies now, while one aged 79 becomes 80 and dies at the next year change.
                if (int.Parse(Mainload.Member_now[a][6]) >= int.Parse(Mainload.Member_now[a][4].Split('|')[5]))
                {//年寿命达上限
                    MenRenIsDead = true;
                    // Cause "0" is used for age. This file also uses "3" after a birth and "1"
                    // when field 21 is no longer positive.
                    FormulaData.Member_now_Dead(a, "0", 0, "0");
                }
                else
                {
                    Mainload.Member_now[a][20] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[a][20], FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_now[a][6])) + "", true);
                    // A field 8 that is already zero or negative is left untouched by the yearly
                    // change.
                    if (float.Parse(Mainload.Member_now[a][8]) > 0)
                    {
                        Mainload.Member_now[a][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[a][8], FormulaData.WuliChangeYear(int.Parse(Mainload.Member_now[a][6])) + "", true);
                    }
                    // Field 23 is split as it stands, so a member with no buffs passes a one-item
                    // array holding "null".
                    Mainload.Member_now[a][27] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[a][27], FormulaData.JiMouChangeYear(Mainload.Member_now[a][23].Split('|')) + "", false);
					// Incremented after the three yearly changes above, so those all used last
					// year's age.
					Mainload.Member_now[a][6] = (int.Parse(Mainload.Member_now[a][6]) + 1) + "";
                    // Keeps the copy of the age in Member_First in step when this member's id
                    // (field 0) matches.
                    if (Mainload.Member_now[a][0] == Mainload.Member_First[0])
                    {
                        Mainload.Member_First[6] = Mainload.Member_now[a][6];
                    }
                    // Equality with the new age makes this fire once, in the year the threshold is
                    // reached. It queues event code 111 for this member's id.
                    if (int.Parse(Mainload.Member_now[a][6]) == Mainload.OldFenjie[0])
                    {//踏上修行路
                        Mainload.Event_now.Add(new List<string>() { "20", "111|-1@0@" + Mainload.Member_now[a][0] + "|null|null|0" });
                        // The counter only changes outside build edit and build mode, and only
                        // when the first part of SceneID is "M".
                        if (!Mainload.isBuildEdit && !Mainload.isBuildMode && Mainload.SceneID.Split('|')[0] == "M")
                        {
                            Mainload.MemQShiJiaCanShow_Now.Add(Mainload.Member_now[a][0] + "|-1|0|" + Mainload.Member_now[a][4].Split('|')[4] + "|0|" + Mainload.Member_now[a][1].Split('|')[1] + "|-1");
                            Mainload.PLNQCanShowNow += 1;
                            // Clamped to MemberQShowNum[0]: with a cap of 5, a counter already at
                            // 5 goes to 6 and is set back to 5.
                            if (Mainload.PLNQCanShowNow > Mainload.MemberQShowNum[0])
                            {
                                Mainload.PLNQCanShowNow = Mainload.MemberQShowNum[0];
                            }
                        }
                    }
                    // Fires once, in the year the age equals OldFenjie[1]. It queues event 112,
                    // records the id in QMemberID_Change, and may grant a skill through the two
                    // routes below.
                    if (int.Parse(Mainload.Member_now[a][6]) == Mainload.OldFenjie[1])
                    {//步入江湖
                        Mainload.Event_now.Add(new List<string>() { "20", "112|-1@0@" + Mainload.Member_now[a][0] + "|null|null|0" });
                        //趁热打铁
                        Mainload.QMemberID_Change.Add(Mainload.Member_now[a][0]);
                        //1得到一本武功
                        //获得武功
                        bool isJunchenHint = false;
                        // First route: a 40% roll, a non-"null" field 37, and slot 6 of field 4
                        // still "0". Field 37 holds pipe-separated id@count pairs.
                        if (TrueRandom.GetRanom(100) < 40 && Mainload.Member_now[a][37] != "null" && Mainload.Member_now[a][4].Split('|')[6] == "0")
                        {//一、获得武功成功
                            // A random pair is taken from field 37. The roll is used as an index
                            // into the split list.
                            string[] WuGongData = Mainload.Member_now[a][37].Split('|')[TrueRandom.GetRanom(Mainload.Member_now[a][37].Split('|').Length)].Split('@');//0是ID，1是数量
                            string[] ArrayNameNowS = Mainload.Member_now[a][4].Split('|');
                            // Rebuilds field 4 from slots 0–9 with slot 6 replaced by the granted
                            // id. Any slot past index 9 would be dropped by this rebuild.
                            Mainload.Member_now[a][4] = ArrayNameNowS[0] + "|" + ArrayNameNowS[1] + "|" + ArrayNameNowS[2] + "|" + ArrayNameNowS[3] + "|" + ArrayNameNowS[4] + "|" + ArrayNameNowS[5] + "|" + WuGongData[0] + "|" + ArrayNameNowS[7] + "|" + ArrayNameNowS[8] + "|" + ArrayNameNowS[9];
                            // The starting level is GetRanom(count)+1, where count is the pair's
                            // second part.
                            Mainload.Member_now[a][33] = (TrueRandom.GetRanom(int.Parse(WuGongData[1])) + 1) + "";
                            // Clearing field 37 means this route can grant at most once.
                            Mainload.Member_now[a][37] = "null";
                            //小概率
                            if (TrueRandom.GetRanom(100) < 20)
                            {
                                // A 20% bonus adds GetRanom(10 − level)+1. For example, at level 4
                                // it adds GetRanom(6)+1.
                                Mainload.Member_now[a][33] = (int.Parse(Mainload.Member_now[a][33]) + (TrueRandom.GetRanom(10 - int.Parse(Mainload.Member_now[a][33])) + 1)) + "";
                            }
                            // The name is looked up in the language column given by SetData[4].
                            string WuGongNameNow = AllText.Text_AllMemberSkill[int.Parse(WuGongData[0])][Mainload.SetData[4]];
                            // In text 1215, "@" is replaced by the member's name (field 4 slot 0)
                            // and "$" by the skill name.
                            Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1215][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]).Replace("$", WuGongNameNow), "0" });
                            // Set so that the MenKe route below cannot also grant a skill this
                            // year.
                            isJunchenHint=true;
                        }
					    //1.已有门客交给他
                        for (int b = 0; b < Mainload.MenKe_Now.Count; b++)
                        {
                            if (Mainload.MenKe_Now[b][9].Split('|')[2] == Mainload.Member_now[a][0])
                            {//这个弟子
                                // Second route: a 40% roll, a positive MenKe field 16, no grant
                                // from the first route, and slot 6 still "0".
                                if (TrueRandom.GetRanom(100) < 40 && int.Parse(Mainload.MenKe_Now[b][16]) > 0 && !isJunchenHint && Mainload.Member_now[a][4].Split('|')[6] == "0")
                                {//开辟
                                    string[] ArrayNameNowS = Mainload.Member_now[a][4].Split('|');
                                    Mainload.Member_now[a][4] = ArrayNameNowS[0] + "|" + ArrayNameNowS[1] + "|" + ArrayNameNowS[2] + "|" + ArrayNameNowS[3] + "|" + ArrayNameNowS[4] + "|" + ArrayNameNowS[5] + "|" + Mainload.MenKe_Now[b][2].Split('|')[6] + "|" + ArrayNameNowS[7] + "|" + ArrayNameNowS[8] + "|" + ArrayNameNowS[9];
                                    Mainload.Member_now[a][33] = (TrueRandom.GetRanom(int.Parse(Mainload.MenKe_Now[b][16])) + 1) + "";
                                    //小概率
                                    if (TrueRandom.GetRanom(100) < 20)
                                    {
                                        Mainload.Member_now[a][33] = (int.Parse(Mainload.Member_now[a][33]) + (TrueRandom.GetRanom(10 - int.Parse(Mainload.Member_now[a][33])) + 1)) + "";
                                    }
                                    string WuGongNameNow = AllText.Text_AllMemberSkill[int.Parse(Mainload.MenKe_Now[b][2].Split('|')[6])][Mainload.SetData[4]];
                                    Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1216][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]).Replace("$", WuGongNameNow), "0" });
                                }
						        // Runs whether or not the skill was granted. It clears the link in
						        // MenKe slot 2, zeroes MenKe field 10 and calls ChangeTeacher with
						        // −1.
						        Mainload.MenKe_Now[b][9] = Mainload.MenKe_Now[b][9].Split('|')[0] + "|" + Mainload.MenKe_Now[b][9].Split('|')[1] + "|null";
						        Mainload.MenKe_Now[b][10] = "0";
                                FormulaData.ChangeTeacher(a, b, -1);
                                break;
						    }
					    }
                        //添加职责和志向
                        Mainload.Member_now[a][3] = Mainload.Member_now[a][3].Split('|')[0] + "|" + Mainload.Member_now[a][3].Split('|')[1] + "|null|" + Mainload.Member_now[a][3].Split('|')[3];
                        Mainload.Member_now[a][32] = Mainload.Member_now[a][32].Split('|')[0] + "|" + Mainload.Member_now[a][32].Split('|')[1] + "|0|0|0|0";
                        //踏上江湖路
                        Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1217][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]), "0" });
                    }
                }
            }
            //2.继续
            if (!MenRenIsDead)
            {
                float MenRenAllBuffHP = 0, MenRenAllBuffMP = 0, MenRenAllBuffMO = 0, MenDu = 0;
                int RenMinNumForJiaCheng = 0, RenMinFixationForJiaCheng = 0;
                float MenRenAllBuffLuck = 0;
                int UpGanQinNum = 0;
                // Multiplies every growth term and every reading-progress call below. Buff 19
                // lowers it to 0.05, so a term of 2.0 becomes 0.1.
                float XFCostAdd = 1;
                //只有成年他才自己执掌府邸
                if (Mainload.Member_now[a][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[a][12].Split('|')[0].Split('@')[2] != "0")
                {//添加职责buff
                    // Applies when the first part of field 12 slot 0 is "5" and its third part is
                    // not "0". Field 5 must then be 2, 4 or 5 for a 2% chance of
                    // CreatMemberBuff_HouTian with 18.
                    if (Mainload.Member_now[a][5] == "2" || Mainload.Member_now[a][5] == "4" || Mainload.Member_now[a][5] == "5")
                    {//四灵球
                        if (TrueRandom.GetRanom(100) < 2)
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, a, 18);
                        }
                    }
                }
                // Field 23 holds pipe-separated id@remaining entries, where −1 means the buff has
                // no end. "null" means there are no buffs.
                if (Mainload.Member_now[a][23] != "null")
                {//1.添加API属性
                    string[] NewBuffID = Mainload.Member_now[a][23].Split('|');
                    string BufferAll = "null";
                    for (int b = 0; b < NewBuffID.Length; b++)
                    {
                        string[] NewBuff = NewBuffID[b].Split('@');
                        if (NewBuff[0] == "19")
                        {
                            XFCostAdd = 0.05f;
                        }
                        // Each buff adds its AllBuffData columns 2–9 this tick, including a buff
                        // that is about to expire.
                        MenRenAllBuffHP += float.Parse(Mainload.AllBuffData[int.Parse(NewBuff[0])][2]);
                        MenRenAllBuffMP += float.Parse(Mainload.AllBuffData[int.Parse(NewBuff[0])][3]);
                        MenRenAllBuffMO += float.Parse(Mainload.AllBuffData[int.Parse(NewBuff[0])][4]);
                        MenRenAllBuffLuck += float.Parse(Mainload.AllBuffData[int.Parse(NewBuff[0])][5]);
                        UpGanQinNum += int.Parse(Mainload.AllBuffData[int.Parse(NewBuff[0])][6]);
                        RenMinNumForJiaCheng += int.Parse(Mainload.AllBuffData[int.Parse(NewBuff[0])][7]);
                        MenDu += float.Parse(Mainload.AllBuffData[int.Parse(NewBuff[0])][8]);
                        RenMinFixationForJiaCheng += int.Parse(Mainload.AllBuffData[int.Parse(NewBuff[0])][9]);
                        //减少时间
                        if (NewBuff[1] != "-1")
                        {
                            // A count above 1 is decreased and the buff kept; a count of 1 or less
                            // is dropped. For example, "7@2" becomes "7@1", and next tick "7@1"
                            // adds its values once more and is removed.
                            if (int.Parse(NewBuff[1]) > 1)
                            {//继续添加
                                NewBuff[1] = (int.Parse(NewBuff[1]) - 1) + "";
                                if (BufferAll == "null")
                                {
                                    BufferAll = NewBuff[0] + "@" + NewBuff[1];
                                }
                                else
                                {
                                    BufferAll = BufferAll + "|" + NewBuff[0] + "@" + NewBuff[1];
                                }
                            }
                        }
                        else
                        {
                            if (BufferAll == "null")
                            {
                                // Buffs with no end (−1) are copied through unchanged.
                                BufferAll = NewBuffID[b];
                            }
                            else
                            {
                                BufferAll = BufferAll + "|" + NewBuffID[b];
                            }
                        }
                    }
                    Mainload.Member_now[a][23] = BufferAll;
                }
                // Called for every living member, with a zero total when the member has no buffs.
                AutoGuanNumUp(-1, a, RenMinFixationForJiaCheng);
                //1同住民忠
                int FuDiIDNow = -1;
                // Field 3 slot 0 indexes Fudi_now. The value "null" leaves −1, which skips both
                // residence sections below.
                if (Mainload.Member_now[a][3].Split('|')[0] != "null")
                {
                    FuDiIDNow = int.Parse(Mainload.Member_now[a][3].Split('|')[0]);
                }
                // AutoZhiZe runs only when field 41 differs from "-1|0|0" and state field 15 is
                // "0". Its non-"null" results are joined with newlines.
                if (Mainload.Member_now[a][41]!="-1|0|0"&&Mainload.Member_now[a][15]=="0"){
                    string ZhiZeTipNow=FormulaData.AutoZhiZe(Mainload.Member_now[a][41],0,a);
                    if(ZhiZeTipNow!="null"){
                        if(ZhiZeTip=="null"){
                            ZhiZeTip=ZhiZeTipNow;
                        }
                        else{
                            ZhiZeTip=ZhiZeTip+"\n"+ZhiZeTipNow;
                        }
                    }
                }
      
                Mainload.Member_now[a][21] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][21], (int.Parse(Mainload.Member_now[a][31].Split('|')[0]) + RenMinNumForJiaCheng) + "", false);
                Mainload.Member_now[a][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][16], (float.Parse(Mainload.Member_now[a][31].Split('|')[1]) + MenDu) + "", true);
                Mainload.Member_now[a][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][11], (int.Parse(Mainload.Member_now[a][31].Split('|')[2]) + UpGanQinNum) + "", false);
                //4自身状态
                if (FuDiIDNow >= 0)
                {
                    // Only members in states "0" and "14" who live in a residence get this
                    // adjustment. GetXQ_JK_byHJBJ of Fudi columns 30 and 32 supplies [0] for field
                    // 11 and [1] for field 21.
                    if (Mainload.Member_now[a][15] == "0" || Mainload.Member_now[a][15] == "14")
                    {//住府同步HPMP
                        Mainload.Member_now[a][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][11], FormulaData.GetXQ_JK_byHJBJ(float.Parse(Mainload.Fudi_now[FuDiIDNow][30]), float.Parse(Mainload.Fudi_now[FuDiIDNow][32]))[0] + "", false);
                        Mainload.Member_now[a][21] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][21], FormulaData.GetXQ_JK_byHJBJ(float.Parse(Mainload.Fudi_now[FuDiIDNow][30]), float.Parse(Mainload.Fudi_now[FuDiIDNow][32]))[1] + "", false);
                        //支出（居住的历代功劳和祖宗的福荫）
                        if(FormulaData.MemberCost_AddData_ZZhai(int.Parse(Mainload.Member_now[a][3].Split('|')[3]), 0, a)){
                            Mainload.Member_now[a][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][11], Mainload.Member_now[a][32].Split('|')[1], false);
                            Mainload.Member_now[a][21] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][21], Mainload.Member_now[a][32].Split('|')[0], false);
                        }
                        // Runs for every resident in these states, whatever the cost check above
                        // returned.
                        FormulaData.FuFoodCost_AddData(0, a);
                    }
                }
                if (int.Parse(Mainload.Member_now[a][21]) > 0)
                {
                    // A field 14 other than "0|0" queues event 70 for a member of age OldFenjie[1]
                    // or more, whose field 12 first part is not "5", in state "0".
                    if (Mainload.Member_now[a][14] != "0|0")
                    {
                        if (int.Parse(Mainload.Member_now[a][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[a][12].Split('|')[0].Split('@')[0] != "5" && Mainload.Member_now[a][15] == "0")
                        {
                            string OldStatenum = "0";
                            string newzhongcheng = "0";
                            // Field 14 slot 0 chooses the codes: 1 gives 0/3, 2 gives 1/2, and 3
                            // gives 2/4. Any other value keeps "0"/"0".
                            if (Mainload.Member_now[a][14].Split('|')[0] == "1")
                            {//青龙刚弱
                                OldStatenum = "0";
                                newzhongcheng = "3";
                            }
                            else if (Mainload.Member_now[a][14].Split('|')[0] == "2")
                            {//玄武刚强
                                OldStatenum = "1";
                                newzhongcheng = "2";
                            }
                            else if (Mainload.Member_now[a][14].Split('|')[0] == "3")
                            {
                                OldStatenum = "2";
                                newzhongcheng = "4";
                            }
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, a, -1, 0, -1, "1@5@" + OldStatenum + "@" + newzhongcheng + "@-1@-1");
                            }
                            else
                            {
                                Mainload.Event_now.Add(new List<string>() { "20", "70|-1@0@" + Mainload.Member_now[a][0] + "|null|1@5@" + OldStatenum + "@" + newzhongcheng + "@-1@-1|0" });
                            }
                        }
                    }
                    else if (TrueRandom.GetRanom(100) < FormulaData.RandNum_GetWuGuan(float.Parse(Mainload.Member_now[a][8])) && int.Parse(Mainload.Member_now[a][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[a][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[a][12].Split('|')[0].Split('@')[0] != "5" && Mainload.Member_now[a][15] == "0")
                    {//武者事件
                        // Reached only when field 14 is "0|0". It needs a roll under
                        // RandNum_GetWuGuan(field 8), an age from OldFenjie[1] up to but not
                        // including OldFenjie[2], and the same field 12 and state conditions, and
                        // it sends the fixed codes 0/3.
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                        {
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, a, -1, 0, -1, "1@5@0@3@-1@-1");
                        }
                        else
                        {
                            Mainload.Event_now.Add(new List<string>() { "20", "70|-1@0@" + Mainload.Member_now[a][0] + "|null|1@5@0@3@-1@-1|0" });
                        }
                    }
                    // Event creation and update run for every living member on every tick.
                    CreateMemberEvent.CreatEvent_Our(0, a);
                    CreateMemberEvent.AutoUpdateMemberEvent(-1, 0, a);
                    // Scales all growth below. For example, with field 11 at 80, field 21 at 60
                    // and field 32 slot 0 at 10, the result is (140/200)·(20/20) = 0.7.
                    float ToGuoJiaROu = (float.Parse(Mainload.Member_now[a][11]) + float.Parse(Mainload.Member_now[a][21])) / 200 * ((float.Parse(Mainload.Member_now[a][32].Split('|')[0]) + 10) / 20);
                    float MenDuAddData = 0;
                    //属性影响
                    float MenRenSXNum = float.Parse(Mainload.Member_now[a][4].Split('|')[2]);//0彩
                    float Mendunum = float.Parse(Mainload.Member_now[a][4].Split('|')[3]);

                    List<float> MenRenSXNumData = new List<float>();
                    // The base multiplier is slot 8 divided by 100. XinTaiNum is column 4 of the
                    // AllMemberState row for the current state.
                    float Mendunum2 = float.Parse(Mainload.Member_now[a][4].Split('|')[8]) / 100;//体质
                    float XinTaiNum = float.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_now[a][15])][4]);
                    // For a slot 2 value of k from 1 to 4, multiplier k−1 is (1 + slot3/70)·XinTai
                    // and the others are slot8/100·XinTai. With slot 3 at 35, slot 8 at 80 and
                    // XinTai at 1, this gives 1.5 and 0.8. Only values 0–4 fill the list that
                    // later lines index.
                    if (MenRenSXNum == 0)
                    {//这个人无色
                        List<float> tempData1 = new List<float>();
                        tempData1.Add(Mendunum2 * XinTaiNum);
                        tempData1.Add(Mendunum2 * XinTaiNum);
                        tempData1.Add(Mendunum2 * XinTaiNum);
                        tempData1.Add(Mendunum2 * XinTaiNum);
                        MenRenSXNumData = tempData1;
                    }
                    else if (MenRenSXNum == 1)
                    {
                        List<float> tempData1 = new List<float>();
                        tempData1.Add((1 + Mendunum / 70) * XinTaiNum);
                        tempData1.Add(Mendunum2 * XinTaiNum);
                        tempData1.Add(Mendunum2 * XinTaiNum);
                        tempData1.Add(Mendunum2 * XinTaiNum);
                        MenRenSXNumData = tempData1;
                    }
                    else if (MenRenSXNum == 2)
                    {
                        List<float> tempData1 = new List<float>();
                        tempData1.Add(Mendunum2 * XinTaiNum);
                        tempData1.Add((1 + Mendunum / 70) * XinTaiNum);
                        tempData1.Add((Mendunum2) * XinTaiNum);
                        tempData1.Add((Mendunum2) * XinTaiNum);
                        MenRenSXNumData = tempData1;
                    }
                    else if (MenRenSXNum == 3)
                    {
                        List<float> tempData1 = new List<float>();
                        tempData1.Add((Mendunum2) * XinTaiNum);
                        tempData1.Add((Mendunum2) * XinTaiNum);
                        tempData1.Add((1 + Mendunum / 70) * XinTaiNum);
                        tempData1.Add((Mendunum2) * XinTaiNum);
                        MenRenSXNumData = tempData1;
                    }
                    else if (MenRenSXNum == 4)
                    {
                        List<float> tempData1 = new List<float>();
                        tempData1.Add((Mendunum2) * XinTaiNum);
                        tempData1.Add((Mendunum2) * XinTaiNum);
                        tempData1.Add((Mendunum2) * XinTaiNum);
                        tempData1.Add((1 + Mendunum / 70) * XinTaiNum);
                        MenRenSXNumData = tempData1;
                    }
                    // TiliCost is (50 − age)/30, floored at 0. It is 1.0 at age 20 and 0.5 at age
                    // 35, and from age 50 on it is 0, which zeroes every growth term below.
                    float TiliCost = (50 - float.Parse(Mainload.Member_now[a][6])) / 30;
                    if (TiliCost < 0)
                    {
                        TiliCost = 0;
                    }
                    if (FuDiIDNow >= 0)
                    {//给和氏壁
                        if (Mainload.Member_now[a][15] == "0" || Mainload.Member_now[a][15] == "14")
                        {
                            // Fudi column 5 divides the rates below, so a value at or below zero
                            // is replaced by 1 to keep the divisor positive.
                            float YueLeve = float.Parse(Mainload.Fudi_now[FuDiIDNow][5]);
                            if (YueLeve <= 0)
                            {
                                YueLeve = 1;
                            }
                            // Fields 7–9 take Fudi columns 6–8 at a rate of 0.004/YueLeve, and
                            // field 10 takes column 9 at 0.1/YueLeve.
                            Mainload.Member_now[a][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][7], (float.Parse(Mainload.Fudi_now[FuDiIDNow][6]) * (0.004f / YueLeve)) * MenRenSXNumData[0] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                            Mainload.Member_now[a][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][8], (float.Parse(Mainload.Fudi_now[FuDiIDNow][7]) * (0.004f / YueLeve)) * MenRenSXNumData[1] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                            Mainload.Member_now[a][9] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][9], (float.Parse(Mainload.Fudi_now[FuDiIDNow][8]) * (0.004f / YueLeve)) * MenRenSXNumData[2] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                            Mainload.Member_now[a][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][10], (float.Parse(Mainload.Fudi_now[FuDiIDNow][9]) * (0.1f / YueLeve)) * MenRenSXNumData[3] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                            // Uses 0.1 for all four columns, so the amount fed to field 16 is not
                            // the sum of the stat gains. With column 6 at 50, YueLeve at 1 and
                            // every factor at 1, field 7 gains 0.2 while this term contributes 5.
                            MenDuAddData += (float.Parse(Mainload.Fudi_now[FuDiIDNow][6]) * (0.1f / YueLeve)) * MenRenSXNumData[0] * ToGuoJiaROu * TiliCost * XFCostAdd + (float.Parse(Mainload.Fudi_now[FuDiIDNow][7]) * (0.1f / YueLeve)) * MenRenSXNumData[1] * ToGuoJiaROu * TiliCost * XFCostAdd + (float.Parse(Mainload.Fudi_now[FuDiIDNow][8]) * (0.1f / YueLeve)) * MenRenSXNumData[2] * ToGuoJiaROu * TiliCost * XFCostAdd + (float.Parse(Mainload.Fudi_now[FuDiIDNow][9]) * (0.1f / YueLeve)) * MenRenSXNumData[3] * ToGuoJiaROu * TiliCost * XFCostAdd;
                        }
                    }
                    //发展度
                    Mainload.Member_now[a][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][7], float.Parse(Mainload.Member_now[a][32].Split('|')[2]) * MenRenSXNumData[0] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                    Mainload.Member_now[a][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][8], float.Parse(Mainload.Member_now[a][32].Split('|')[3]) * MenRenSXNumData[1] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                    Mainload.Member_now[a][9] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][9], float.Parse(Mainload.Member_now[a][32].Split('|')[4]) * MenRenSXNumData[2] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                    Mainload.Member_now[a][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][10], float.Parse(Mainload.Member_now[a][32].Split('|')[5]) * MenRenSXNumData[3] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                    MenDuAddData += float.Parse(Mainload.Member_now[a][32].Split('|')[2]) * MenRenSXNumData[0] * ToGuoJiaROu * TiliCost * XFCostAdd + float.Parse(Mainload.Member_now[a][32].Split('|')[3]) * MenRenSXNumData[1] * ToGuoJiaROu * TiliCost * XFCostAdd + float.Parse(Mainload.Member_now[a][32].Split('|')[4]) * MenRenSXNumData[2] * ToGuoJiaROu * TiliCost * XFCostAdd + float.Parse(Mainload.Member_now[a][32].Split('|')[5]) * MenRenSXNumData[3] * ToGuoJiaROu * TiliCost * XFCostAdd;

                    //修炼
                    Mainload.Member_now[a][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][7], (float.Parse(Mainload.Member_now[a][31].Split('|')[3]) + MenRenAllBuffHP) * MenRenSXNumData[0] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                    Mainload.Member_now[a][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][8], (float.Parse(Mainload.Member_now[a][31].Split('|')[4]) + MenRenAllBuffMP) * MenRenSXNumData[1] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                    Mainload.Member_now[a][9] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][9], (float.Parse(Mainload.Member_now[a][31].Split('|')[5]) + MenRenAllBuffMO) * MenRenSXNumData[2] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                    Mainload.Member_now[a][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][10], (float.Parse(Mainload.Member_now[a][31].Split('|')[6]) + MenRenAllBuffLuck) * MenRenSXNumData[3] * ToGuoJiaROu * TiliCost * XFCostAdd + "", true);
                    MenDuAddData += float.Parse(Mainload.Member_now[a][31].Split('|')[3]) * MenRenSXNumData[0] * ToGuoJiaROu * TiliCost * XFCostAdd + float.Parse(Mainload.Member_now[a][31].Split('|')[4]) * MenRenSXNumData[1] * ToGuoJiaROu * TiliCost * XFCostAdd + float.Parse(Mainload.Member_now[a][31].Split('|')[5]) * MenRenSXNumData[2] * ToGuoJiaROu * TiliCost * XFCostAdd + float.Parse(Mainload.Member_now[a][31].Split('|')[6]) * MenRenSXNumData[3] * ToGuoJiaROu * TiliCost * XFCostAdd;
                    //感情（独有感情）
                    Mainload.Member_now[a][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][16], FormulaData.AutoAddShengYu(MenDuAddData) + "", true);
                    //属性优化
                    string[] ShuJiReadAll = Mainload.Member_now[a][19].Split('~');
                    if (ShuJiReadAll.Length > 1)
                    {
                        if (int.Parse(ShuJiReadAll[0].Split('@')[1]) < 100)
                        {//百分比小于100才能累加
                            // Column 2 of the book's AllPropdata row lists one amount per target.
                            // Every branch below ends with a break, so only the first positive
                            // amount is used.
                            string[] AddZhongduData = Mainload.AllPropdata[int.Parse(ShuJiReadAll[1].Split('|')[ShuJiReadAll[1].Split('|').Length - 1])][2].Split('|');
                            for (int b = 0; b < AddZhongduData.Length; b++)
                            {
                                if (int.Parse(AddZhongduData[b]) > 0)
                                {
                                    if (b < 4)
                                    {//主优
                                        int AddJieNum = 0;
                                        if (Mainload.Member_now[a][4].Split('|')[2] == (b + 1) + "")
                                        {//加颜色
                                            AddJieNum = int.Parse(Mainload.Member_now[a][4].Split('|')[3]);
                                        }
                                        ShuJiReadAll[0] = ShuJiReadAll[0].Split('@')[0] + "@" + (int.Parse(ShuJiReadAll[0].Split('@')[1]) + FormulaData.ShuJiReadJinDu(float.Parse(Mainload.Member_now[a][7 + b]), AddJieNum, int.Parse(AddZhongduData[b]), TiliCost, XFCostAdd)) + "@" + ShuJiReadAll[0].Split('@')[2];
                                        // On reaching 100, progress is clamped to 100, the amount
                                        // is added to the target stat, tip 1307 is posted, and
                                        // BackBook_MemberNow is called with the book id, the
                                        // residence index and the header's third part.
                                        if (int.Parse(ShuJiReadAll[0].Split('@')[1]) >= 100)
                                        {
                                            ShuJiReadAll[0] = ShuJiReadAll[0].Split('@')[0] + "@100@" + ShuJiReadAll[0].Split('@')[2];
                                            Mainload.Member_now[a][7 + b] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][7 + b], AddZhongduData[b], true);
                                            Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1307][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]).Replace("$", AllText.Text_AllProp[int.Parse(ShuJiReadAll[1].Split('|')[ShuJiReadAll[1].Split('|').Length - 1])][Mainload.SetData[4]]), "0" });
                                            FormulaData.BackBook_MemberNow(ShuJiReadAll[1].Split('|')[ShuJiReadAll[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[a][3].Split('|')[0]), ShuJiReadAll[0].Split('@')[2], a, false);
                                        }
                                        break;
                                    }
                                    else
                                    {//副优
                                        // Targets 4 and above measure progress against field 7
                                        // with no bonus, whatever b is.
                                        ShuJiReadAll[0] = ShuJiReadAll[0].Split('@')[0] + "@" + (int.Parse(ShuJiReadAll[0].Split('@')[1]) + FormulaData.ShuJiReadJinDu(float.Parse(Mainload.Member_now[a][7]), 0, int.Parse(AddZhongduData[b]), TiliCost, XFCostAdd)) + "@" + ShuJiReadAll[0].Split('@')[2];
                                        // Target 9 adds its amount to field 27 when the book is
                                        // finished.
                                        if (b == 9)
                                        {
                                            if (int.Parse(ShuJiReadAll[0].Split('@')[1]) >= 100)
                                            {
                                                ShuJiReadAll[0] = ShuJiReadAll[0].Split('@')[0] + "@100@" + ShuJiReadAll[0].Split('@')[2];
                                                Mainload.Member_now[a][27] = FormulaData.YiBaiNumChange(Mainload.Member_now[a][27], AddZhongduData[b], false);
                                                Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1307][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]).Replace("$", AllText.Text_AllProp[int.Parse(ShuJiReadAll[1].Split('|')[ShuJiReadAll[1].Split('|').Length - 1])][Mainload.SetData[4]]), "0" });
                                                FormulaData.BackBook_MemberNow(ShuJiReadAll[1].Split('|')[ShuJiReadAll[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[a][3].Split('|')[0]), ShuJiReadAll[0].Split('@')[2], a, false);
                                            }
                                            break;
                                        }
                                        // The other targets (4–8 and 10 or more) post the tip and
                                        // return the book when finished, with no stat gain here.
                                        if (int.Parse(ShuJiReadAll[0].Split('@')[1]) >= 100)
                                        {
                                            ShuJiReadAll[0] = ShuJiReadAll[0].Split('@')[0] + "@100@" + ShuJiReadAll[0].Split('@')[2];
                                            Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1307][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]).Replace("$", AllText.Text_AllProp[int.Parse(ShuJiReadAll[1].Split('|')[ShuJiReadAll[1].Split('|').Length - 1])][Mainload.SetData[4]]), "0" });
                                            FormulaData.BackBook_MemberNow(ShuJiReadAll[1].Split('|')[ShuJiReadAll[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[a][3].Split('|')[0]), ShuJiReadAll[0].Split('@')[2], a, false);
                                            bool OpenIsBuff = true;
                                            // For target 10 or more, slot 6 of field 4 is compared
                                            // with b−9. For example, b = 12 compares it with "3".
                                            if (b >= 10)
                                            {//部分不是功能性buff，一次性之后自动取消
                                                string[] ArrayBug2 = Mainload.Member_now[a][4].Split('|');
                                                // A different value in slot 6 is replaced by b−9,
                                                // and field 33 is set to the amount. A matching
                                                // value keeps slot 6 and raises field 33 through
                                                // YiShiNumChange.
                                                if (ArrayBug2[6] != (b - 9) + "")
                                                {
                                                    OpenIsBuff = false;
                                                    ArrayBug2[6] = (b - 9) + "";
                                                    string number8 = "null";
                                                    for (int k = 0; k < ArrayBug2.Length; k++)
                                                    {
                                                        if (number8 == "null")
                                                        {
                                                            number8 = ArrayBug2[k];
                                                        }
                                                        else
                                                        {
                                                            number8 = number8 + "|" + ArrayBug2[k];
                                                        }
                                                    }
                                                    Mainload.Member_now[a][4] = number8;
                                                }
                                            }
                                            if (OpenIsBuff)
                                            {
                                                Mainload.Member_now[a][33] = FormulaData.YiShiNumChange(Mainload.Member_now[a][33], AddZhongduData[b], false);
                                            }
                                            else
                                            {
                                                Mainload.Member_now[a][33] = AddZhongduData[b];
                                            }
                                            break;
                                        }
                                        // Targets 4–8 that are not yet finished also stop the loop
                                        // here.
                                        break;
                                    }
                                }
                            }
                            // Writes the header and list back even if progress did not move.
                            Mainload.Member_now[a][19] = ShuJiReadAll[0] + "~" + ShuJiReadAll[1];
                        }
                        else if (ShuJiReadAll[0].Split('@')[0] != "0" && Mainload.Member_now[a][15] == "0")
                        {//抄書寫完了自動失神
                            // Runs when progress is already at 100, the header's first part is not
                            // "0", and the state is "0". A non-"null" result resets progress to 0,
                            // takes a new third part from [1], appends the id from [0] to the
                            // list, and posts tip 1311.
                            List<string> IDSaveReadSh = FormulaData.AutoGetBook_MemberNow(int.Parse(Mainload.Member_now[a][3].Split('|')[0]), int.Parse(ShuJiReadAll[0].Split('@')[0]), ShuJiReadAll[1]);
                            if (IDSaveReadSh[0] != "null")
                            {
                                Mainload.Member_now[a][19] = ShuJiReadAll[0].Split('@')[0] + "@0@" + IDSaveReadSh[1] + "~" + ShuJiReadAll[1] + "|" + IDSaveReadSh[0];
                                Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1311][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]).Replace("$", AllText.Text_AllProp[int.Parse(IDSaveReadSh[0])][Mainload.SetData[4]]), "0" });
                            }
                        }
					}
                    else if (ShuJiReadAll[0].Split('@')[0] != "0" && Mainload.Member_now[a][15] == "0")
                    {//抄書寫完了自動失神
                        // With no "~" part in field 19, the same fetch passes "null", and the new
                        // list is just the fetched id.
                        List<string> IDSaveReadSh = FormulaData.AutoGetBook_MemberNow(int.Parse(Mainload.Member_now[a][3].Split('|')[0]), int.Parse(ShuJiReadAll[0].Split('@')[0]), "null");
                        if (IDSaveReadSh[0] != "null")
                        {
                            Mainload.Member_now[a][19] = ShuJiReadAll[0].Split('@')[0] + "@0@" + IDSaveReadSh[1] + "~" + IDSaveReadSh[0];
                            Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1311][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]).Replace("$", AllText.Text_AllProp[int.Parse(IDSaveReadSh[0])][Mainload.SetData[4]]), "0" });
                        }
                    }
                    //上限
                    if (Mainload.Member_now[a][41] == "-1|0|0")
                    {
                        // Field 30 is GetTiliMax(age). When field 41 is set, it is the ceiling of
                        // a quarter of that: 37 becomes 10.
                        Mainload.Member_now[a][30] = FormulaData.GetTiliMax(int.Parse(Mainload.Member_now[a][6]))+"";
                    }
                    else
                    {
                        Mainload.Member_now[a][30] = Mathf.CeilToInt(FormulaData.GetTiliMax(int.Parse(Mainload.Member_now[a][6])) /4.0f) + "";
                    }
                    

                    // The caps apply only at the top, after growth used the uncapped values.
                    // Values below zero are left as they are.
                    if (int.Parse(Mainload.Member_now[a][21]) > 100)
                    {
                        Mainload.Member_now[a][21] = "100";
                    }
                    if (int.Parse(Mainload.Member_now[a][11]) > 100)
                    {
                        Mainload.Member_now[a][11] = "100";
                    }
                    // Adds AllShenFenData[field 12 id][rank] column 3 plus AllJueWeiData[field 14
                    // slot 0] column 0 to CGNum[1] for every living member on every tick.
                    int AddNumCGNow = int.Parse(Mainload.AllShenFenData[int.Parse(Mainload.Member_now[a][12].Split('|')[0].Split('@')[0])][int.Parse(Mainload.Member_now[a][12].Split('|')[0].Split('@')[1])][3]);
                    int AddNumZWNow = int.Parse(Mainload.AllJueWeiData[int.Parse(Mainload.Member_now[a][14].Split('|')[0])][0]);
                    Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + AddNumCGNow + AddNumZWNow) + "";
                    //---->3.自动减士意、领取理政俸禄
                    if (FormulaData.isAutoWaiChuWeiGuan(Mainload.Member_now[a][12].Split('|')[0].Split('@')))
                    {
						// On day 1 members in state "16" go back to state "0" and their names are
						// added to GuanName. On other days members in state "0" are moved to state
						// "16".
						if (Mainload.Time_now[1] == 1)
                        { //一个人一个月一次，一个月第一天领取俸禄
                            if (Mainload.Member_now[a][15] == "16")
                            {
                                FormulaData.MemberDataChangeForState(0, 1, -1, 0, a);
                                if (GuanName == "null")
                                {
									GuanName = AllText.Text_UIA[520][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]);
                                }
                                else
                                {
									GuanName += AllText.Text_UIA[520][Mainload.SetData[4]].Replace("@", Mainload.Member_now[a][4].Split('|')[0]);
                                }
                            }
						}
                        else
                        { //自动减少俸禄意愿
							if (Mainload.Member_now[a][15] == "0")
                            {
								FormulaData.MemberDataChangeForState(16, 1, -1, 0, a);
							}
						}
					}
                    if (int.Parse(Mainload.Member_now[a][18]) > 0)
                    {//状态缩短
                        Mainload.Member_now[a][18] = (int.Parse(Mainload.Member_now[a][18]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_now[a][15])][3])) + "";
                    }
                    if (int.Parse(Mainload.Member_now[a][18]) <= 0 && Mainload.Member_now[a][15] != "0")
                    {
                        FormulaData.MemberDataChangeForState(0, 1, -1, 0, a);
                    }
                    //如果怀孕了便来减少时间
                    if (Mainload.Member_now[a][25] == "-1" && int.Parse(Mainload.Member_now[a][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[a][4].Split('|')[4] == "0")
                    {//这个佳丽一直还活着,满足其他几个条件1成年2闲置状态（仅限这个佳丽）
                        if (Mainload.Member_now[a][15] == "0" || Mainload.Member_now[a][15] == "16")
                        {
                            if (int.Parse(Mainload.Member_now[a][34]) <= 0)
                            {
                                if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(-1, 0, a, true))
                                {
                                    Mainload.Member_now[a][25] = "10";
                                    Mainload.Member_now[a][34] = "34";
                                    //跳过app，直接进行处理配对
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[57][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(57, -1, 0, -1, -1, 0, a, "null");
                                    }
                                    else
                                    {
                                        Mainload.Event_now.Add(new List<string>() { "20", "57|6|-1@0@" + Mainload.Member_now[a][0] + "|null|0" });
                                    }
                                }
                            }
                            else
                            {
                                Mainload.Member_now[a][34] = (int.Parse(Mainload.Member_now[a][34]) - 1) + "";
                            }
                        }
                    }
                    //如果大于0
                    if (int.Parse(Mainload.Member_now[a][25]) > 0)
                    {//没有就检测
                        // Each tick the chance is (30 − field 21)%: 10% at 20, and none at 30 or
                        // above. Success ends the count with event 68; otherwise it counts down
                        // toward 0.
                        if (TrueRandom.GetRanom(100) < 30 - int.Parse(Mainload.Member_now[a][21]))
                        {
                            Mainload.Member_now[a][25] = "-1";
                            //跳过app，直接进行处理配对
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[68][5]))
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(68, -1, 0, -1, -1, 0, a, "null");
                            }
                            else
                            {
                                Mainload.Event_now.Add(new List<string>() { "20", "68|6|-1@0@" + Mainload.Member_now[a][0] + "|null|0" });
                            }
                        }
                        else
                        {
                            Mainload.Member_now[a][25] = (int.Parse(Mainload.Member_now[a][25]) - 1) + "";
                        }
                        // A member under OldFenjie[1] or with field 4 slot 4 "1" has any count
                        // cancelled after the roll.
                        if (int.Parse(Mainload.Member_now[a][6]) < Mainload.OldFenjie[1] || Mainload.Member_now[a][4].Split('|')[4] == "1")
                        {//只有成年的女女能执行大操作
                            Mainload.Member_now[a][25] = "-1";
                        }
                    }
                    // At 0 the chance is (50 − field 21)%. A failed roll still calls New_MemberNow
                    // and clears field 25, without the risks below.
                    if (Mainload.Member_now[a][25] == "0")
                    {
                        if (TrueRandom.GetRanom(100) < 50 - int.Parse(Mainload.Member_now[a][21]))
                        {
                            //判断
                            int TargetHint = 0;
                            // Taken before any death call, so the queued event keeps the name.
                            string GrilName = Mainload.Member_now[a][4].Split('|')[0];
                            if (TrueRandom.GetRanom(100) < 50)
                            {//诞育子嗣成功
                                // A 50% roll calls New_MemberNow and then Member_now_Dead with
                                // cause "3", giving hint 1.
                                FormulaData.New_MemberNow(1, a, -1, 1, "null", "null","null");
                                //处理亲属
                                FormulaData.Member_now_Dead(a, "3", 0, "0");
                                TargetHint = 1;//诞育子嗣成功
                            }
                            else
                            {//诞下子嗣死亡
                                // Field 21 loses GetRanom(20)+40. For example, 60 minus 45 leaves
                                // 15, which gives hint 2; a result at or below zero calls
                                // Member_now_Dead and gives hint 0.
                                Mainload.Member_now[a][21] = (int.Parse(Mainload.Member_now[a][21]) - (TrueRandom.GetRanom(20) + 40)) + "";
                                if (int.Parse(Mainload.Member_now[a][21]) <= 0)
                                {
                                    FormulaData.Member_now_Dead(a, "3", 0, "0");
                                    TargetHint = 0;//诞下子嗣死亡
                                }
                                else
                                {
                                    TargetHint = 2;//诞下子嗣受重伤
                                }
                            }
                            Mainload.Member_now[a][25] = "-1";
                            //跳过app，直接进行处理配对
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[56][5]))
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(56, -1, 0, -1, -1, 0, a, "14@" + TargetHint);
                            }
                            else
                            {
                                Mainload.Event_now.Add(new List<string>() { "20", "56|6|null|14@" + TargetHint + "@" + GrilName + "|0" });
                            }
                        }
                        else
                        {//诞育子嗣失败
                            Mainload.Member_now[a][25] = "-1";
                            FormulaData.New_MemberNow(1, a, -1, 1, "null", "null", "null");
                        }
                    }
                    // Counts members whose field 21 is from 1 up to HealthWarnNum.
                    // MemberNumWillDead is only increased here.
                    if (int.Parse(Mainload.Member_now[a][21]) > 0 && int.Parse(Mainload.Member_now[a][21]) <= Mainload.HealthWarnNum)
                    { //死亡预警
                        Mainload.MemberNumWillDead += 1;
                    }
                }
                else
                { //死亡
                    FormulaData.Member_now_Dead(a, "1", 0, "0");
                }
			}
			// Uses ">=" against the current count, so the handoff still runs if the list shrank
			// during this member. An empty Member_now never enters the loop, so Update_Member_qu
			// is not started and no tips are posted.
			if (a >= Mainload.Member_now.Count - 1)
            {
				// Both calls use string names, and Unity's StopCoroutine by name only stops
				// coroutines that were started by name.
				StopCoroutine("Update_Member_Now");
				StartCoroutine("Update_Member_qu",isYearChange);
				if (GuanName != "null")
                {
					// Text 1231 replaces "@" with the clan name from GetShijiaName and "$" with
					// the joined pay notices.
					Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1231][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(-1, false)).Replace("$", GuanName), "0" });
				}
                if (ZhiZeTip != "null")
                {
                    Mainload.Event_Tip.Add(new List<string>() { "0", "null", ZhiZeTip, "0" });
                }
			}
			// Yields after every member, including one who died of age, so a pass takes one frame
			// per member.
			yield return null;
		}
		
	}
}
