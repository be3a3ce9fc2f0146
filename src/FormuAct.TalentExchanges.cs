/*
 * Resolves one interaction between an acting member and a target, and returns the localized
 * message for it. The actor comes from Mainload.Member_now or Mainload.Member_qu. The target comes
 * from Member_other, Member_Other_qu, Member_King or Member_King_qu. The single static method
 * works directly on the shared Mainload string tables: it reads both sides, sums four terms into a
 * success chance and rolls once against it. On success it deducts Mainload.TiliCost from the actor
 * and passes a difference-based delta to FormulaData.YiBaiNumChange for one or both sides. On a
 * failed roll it may queue a member event through CreateMemberEvent.AddMemberEvent, and every path
 * that returns first sets Mainload.isTimeGoDay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Steamworks;
public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// MemberClass selects the target table: 142 Member_other, 143 Member_Other_qu, 144
    /// Member_King, 145 Member_King_qu. Any other value skips the roll and the event block and
    /// returns text 339. MemberNowClassID 0 reads the actor from Member_now and 1 from Member_qu.
    /// ShijiaIndex indexes the first dimension of the 142/143 tables and ShiJia_Now; for 144/145 it
    /// only ends up inside the OtherTalk string.
    /// </summary>
    public static string Jiao_Liu_Cai_Yi(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Default message: entry 339 of AllText.Text_JiaoHuJinDu, in the column chosen by
        // Mainload.SetData[4]. It is returned unchanged when the roll fails and no event is
        // queued.
        string s1 = AllText.Text_JiaoHuJinDu[339][Mainload.SetData[4]];

        // R1 to R4 are the four terms summed into the success chance; each MemberClass branch
        // fills R2 to R4.
        int R1 = 0;
        float R2 = 0;
        float R3 = 0;
        float R4 = 0;
        // Collects the candidate follow-up events "67" and/or "68"; when both qualify, one of them
        // is picked at random.
        List<string> AddEvent = new List<string>();
        // R6 receives the target's pipe field 8, which event 67 later checks against a fixed set
        // of string values.
        string R6 = "0";
        string ItemType = "0";
        // Level is compared with StewardLevel in the event checks. Branches 142/143 read it from
        // ShiJia_Now[ShijiaIndex][2], while 144/145 fix it at 30.
        int Level = 0;
        // Parsed once from FamilyData[2] and used only in the event checks against Level.
        int StewardLevel = int.Parse(Mainload.FamilyData[2]);
        float Realm1 = 0;
        float LikeRelax = 0;
        float RelaxReal = 0;
        // OldHao is added into R3 and later also gates the event block, which requires it to be
        // below 20.
        float OldHao = 0;
        int WeFriLi = 0;
        int OtherFroLi = 0;
        // Weiwan and OthWeiwan hold pipe field 4 of the actor and the target; event 68 needs them
        // to differ as strings.
        string Weiwan = "0";
        string OthWeiwan = "0";
        // MemName and OtherTalk start as the literal "null". OtherTalk stays "null" unless a roll
        // fails, and the event block tests for exactly that string.
        string MemName = "null";
        string OtherTalk = "null";
        // Every ActPosi from 0 to 4 adds a flat 10, and any other value leaves R1 at 0. ActPosi 3
        // still gets the bonus but is excluded from events later.
        if (ActPosi == 0) { R1 = 10; }
        else if (ActPosi == 1) { R1 = 10; }
        else if (ActPosi == 2) { R1 = 10; }
        else if (ActPosi == 3) { R1 = 10; }
        else if (ActPosi == 4) { R1 = 10; }
        // Member_now keeps the name and pipe field 4 in column 4 and ItemType in column 5.
        // Member_qu packs the name, field 4 and field 8 into column 2. For any other
        // MemberNowClassID these values keep their defaults.
        if (MemberNowClassID == 0)
        {
            // The first pipe-separated part of column 4 is the displayed name, used by messages
            // 335 and 336.
            MemName = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];
            ItemType = Mainload.Member_now[MemberNowIndex][5];
            // LikeRelax is compared with the target's Realm1 in both event checks.
            LikeRelax = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
            // OtherFroLi must exceed 80 and also the target's WeFriLi for event 68.
            OtherFroLi = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
            Weiwan = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
        }
        else if (MemberNowClassID == 1)
        {
            MemName = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];
            ItemType = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
            LikeRelax = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
            OtherFroLi = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
            Weiwan = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
        }


        // Every MemberClass branch has the same shape. It loads the target fields, computes R2 to
        // R4 and rolls once. On success it runs one of three outcomes, chosen by comparing the
        // actor's compared value with the target's column 7.
        if (MemberClass == 142)
        {
            // The gap between FamilyData[4] and ShiJia_Now[ShijiaIndex][7] is scaled by 10 and
            // then floored at -10. For example, 5 against 3 gives 20, and 2 against 4 gives -20,
            // which is raised to -10.
            R2 = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10f;
            if (R2 < -10)
            {
                R2 = -10;
            }
            // The target values read here are not used by the roll outcomes. They feed the event
            // checks after the roll.
            R6 = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];
            Level = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            Realm1 = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
            RelaxReal = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            WeFriLi = int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]);
            OthWeiwan = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
            OldHao = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
            // R3 is the target's column 15 (OldHao) plus ShiJia_Now[ShijiaIndex][3].
            R3 = OldHao + RelaxReal;
            if (MemberNowClassID == 0)
            {
                // R4 is the actor's column 10 minus the target's column 7, so each point of
                // advantage adds one point of chance. The sign of the same gap picks the outcome
                // on success.
                R4 = float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]);
            }
            else
            {
                // Any MemberNowClassID other than 0 reaches this else, so R4 is read from
                // Member_qu column 9.
                R4 = float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]);
            }
            // There is one roll against the summed chance, with no clamp on the sum. For example,
            // R1 10, R2 20, R3 15 and R4 -5 give 40, so the interaction succeeds only when
            // GetRanom(100) returns less than 40.
            if (TrueRandom.GetRanom(100) < R1 + R2 + R3 + R4)
            {
                //交互成功
                if (MemberNowClassID == 0)
                {
                    // The deduction happens only on success. TiliCost[TiliCostIndex] is subtracted
                    // from column 30 and written back as a string, with no lower bound applied
                    // here.
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    // These four reads repeat the values already read before the roll, so the
                    // follow-up checks below see them on a failed roll as well.
                    ItemType = Mainload.Member_now[MemberNowIndex][5];
                    LikeRelax = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                    OtherFroLi = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                    Weiwan = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
                    // Actor below target: buff 17 may go to the actor, and the actor's column 10
                    // gets the gap divided by 200. This outcome makes no RelaxChangeShiJia call
                    // and shows message 340.
                    if (float.Parse(Mainload.Member_now[MemberNowIndex][10]) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]))
                    {
                        // This is a second, independent roll that uses the gap directly as the
                        // percent threshold. With a target at 60 and an actor at 40, the gap is
                        // 20, so the buff applies when the roll is below 20.
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]) - float.Parse(Mainload.Member_now[MemberNowIndex][10]))
                        {
                            // The arguments -1 and 0 address the actor in Member_now. The
                            // target-side calls pass ShijiaIndex, or -2 for the Member_King
                            // tables.
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 17);
                        }
                        // In the same example, 20 / 200 = 0.1. The value is passed to
                        // YiBaiNumChange as a string and shown as "0.10" in message 340.
                        float XinY1 = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]) - float.Parse(Mainload.Member_now[MemberNowIndex][10])) / 200;
                        Mainload.Member_now[MemberNowIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][10], XinY1.ToString(), true);
                        // Message 340 fills "$" with the actor's name and "@" with the delta.
                        // Replace substitutes every occurrence of each.
                        s1 = AllText.Text_JiaoHuJinDu[340][Mainload.SetData[4]]
                            .Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0])
                            .Replace("@", XinY1.ToString("f2"));
                    }
                    else if (float.Parse(Mainload.Member_now[MemberNowIndex][10]) > float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]))
                    {
                        // Actor above target: this mirrors the case above. Buff 17 may go to the
                        // target, with the gap again as the chance.
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, MemberOtherIndex, 17);
                        }
                        // The target's column 7 gets the gap divided by 200. For example, an actor
                        // at 70 against a target at 50 gives 0.1.
                        float XinY2 = (float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7])) / 200;
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7], XinY2.ToString(), true);
                        // RelaxChangeShiJia receives a random amount of (GetRanom(6)+5)/100; for
                        // example, a result of 3 gives 0.08. Its return value P1 is shown with one
                        // decimal in message 333. The Member_King branches divide by 400 instead.
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 100f), ShijiaIndex, 0);
                        s1 = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                    else
                    {
                        // Equal values: both sides get the same delta of (GetRanom(2)+1)/200, for
                        // example 2/200 = 0.01 when GetRanom returns 1. This outcome needs the two
                        // parsed floats to be exactly equal.
                        float XinY3 = ((TrueRandom.GetRanom(2) + 1)) / 200f;
                        Mainload.Member_now[MemberNowIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][10], XinY3.ToString(), true);
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7], XinY3.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 100f), ShijiaIndex, 0);
                        s1 = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                }
                else if (MemberNowClassID == 1)
                {
                    // The Member_qu actor path mirrors the Member_now one. It deducts from column
                    // 20, compares column 9, and takes the name and field 8 from pipe column 2.
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    ItemType = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    LikeRelax = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                    OtherFroLi = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                    Weiwan = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
                    // A Member_qu actor compares its column 9 against the target's column 7.
                    if (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]) - float.Parse(Mainload.Member_qu[MemberNowIndex][9]))
                        {
                            // The arguments -1 and 1 address the actor in Member_qu.
                            FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 17);
                        }
                        float XinY1 = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]) - float.Parse(Mainload.Member_qu[MemberNowIndex][9])) / 200f;
                        Mainload.Member_qu[MemberNowIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][9], XinY1.ToString(), true);
                        s1 = AllText.Text_JiaoHuJinDu[340][Mainload.SetData[4]]
                            .Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0])
                            .Replace("@", XinY1.ToString("f2"));
                    }
                    else if (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) > float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]))
                        {
                            // The target is in Member_other, so the second argument is 0, matching
                            // the Member_now-actor case.
                            FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, MemberOtherIndex, 17);
                        }
                        float XinY2 = (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7])) / 200;
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7], XinY2.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 100f), ShijiaIndex, 0);
                        s1 = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                    else
                    {
                        float XinY3 = ((TrueRandom.GetRanom(2) + 1)) / 200f;
                        Mainload.Member_qu[MemberNowIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][9], XinY3.ToString(), true);
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7], XinY3.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 100f), ShijiaIndex, 0);
                        s1 = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                }
            }
            else
            {
                // On failure nothing is charged or changed. OtherTalk joins ShijiaIndex and the
                // target's column 0 with '@', which unlocks the event block and is split back into
                // those two parts there.
                OtherTalk = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
            }
        }
        else if (MemberClass == 143)
        {
            // Branch 143 uses the same R2 formula and -10 floor as 142, but the target comes from
            // Member_Other_qu. Its columns differ: Realm1 comes from 10, WeFriLi from 15 and
            // OldHao from 12, while the compared value is still column 7.
            R2 = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10f;
            if (R2 < -10)
            {
                R2 = -10;
            }
            R6 = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];
            Level = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            Realm1 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
            RelaxReal = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            WeFriLi = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]);
            OthWeiwan = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
            OldHao = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
            R3 = OldHao + RelaxReal;
            if (MemberNowClassID == 0)
            {
                R4 = float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]);
            }
            else
            {
                R4 = float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]);
            }
            if (TrueRandom.GetRanom(100) < R1 + R2 + R3 + R4)
            {
                //交互成功
                if (MemberNowClassID == 0)
                {
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    ItemType = Mainload.Member_now[MemberNowIndex][5];
                    LikeRelax = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                    OtherFroLi = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                    Weiwan = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
                    if (float.Parse(Mainload.Member_now[MemberNowIndex][10]) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]) - float.Parse(Mainload.Member_now[MemberNowIndex][10]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 17);
                        }
                        float XinY1 = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]) - float.Parse(Mainload.Member_now[MemberNowIndex][10])) / 200;
                        Mainload.Member_now[MemberNowIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][10], XinY1.ToString(), true);
                        s1 = AllText.Text_JiaoHuJinDu[340][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", XinY1.ToString("f2"));
                    }
                    else if (float.Parse(Mainload.Member_now[MemberNowIndex][10]) > float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]))
                        {
                            // For the _qu target tables the second argument is 1. Member_other and
                            // Member_King targets use 0.
                            FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 1, MemberOtherIndex, 17);
                        }
                        float XinY2 = (float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7])) / 200;
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7], XinY2.ToString(), true);
                        // The last argument is 1 for the _qu target tables, in the same way.
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 100f), ShijiaIndex, 1);
                        s1 = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                    else
                    {
                        float XinY3 = ((TrueRandom.GetRanom(2) + 1)) / 200f;
                        Mainload.Member_now[MemberNowIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][10], XinY3.ToString(), true);
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7], XinY3.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 100f), ShijiaIndex, 1);
                        s1 = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                }
                else if (MemberNowClassID == 1)
                {
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    ItemType = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    LikeRelax = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                    OtherFroLi = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                    Weiwan = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
                    if (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]) - float.Parse(Mainload.Member_qu[MemberNowIndex][9]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 17);
                        }
                        float XinY1 = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]) - float.Parse(Mainload.Member_qu[MemberNowIndex][9])) / 200f;
                        Mainload.Member_qu[MemberNowIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][9], XinY1.ToString(), true);
                        s1 = AllText.Text_JiaoHuJinDu[340][Mainload.SetData[4]]
                            .Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0])
                            .Replace("@", XinY1.ToString("f2"));
                    }
                    else if (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) > float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 1, MemberOtherIndex, 17);
                        }
                        float XinY2 = (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7])) / 200;
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7], XinY2.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 100f), ShijiaIndex, 1);
                        s1 = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                    else
                    {
                        float XinY3 = ((TrueRandom.GetRanom(2) + 1)) / 200f;
                        Mainload.Member_qu[MemberNowIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][9], XinY3.ToString(), true);
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7], XinY3.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 100f), ShijiaIndex, 1);
                        s1 = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                }
            }
            else
            {
                // As in branch 142, a failed roll only records the target for the event block.
                OtherTalk = ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
            }
        }
        else if (MemberClass == 144)
        {
            // For Member_King targets R2 is FamilyData[4] itself, with no scaling by 10 and no -10
            // floor, and ShijiaIndex does not enter the chance. For example, a FamilyData[4] of 3
            // gives an R2 of 3.
            R2 = float.Parse(Mainload.FamilyData[4]);
            R6 = Mainload.Member_King[MemberOtherIndex][2].Split('|')[8];
            // With Level fixed at 30, both event checks require StewardLevel below 30.
            Level = 30;
            Realm1 = float.Parse(Mainload.Member_King[MemberOtherIndex][16]);
            // RelaxReal comes from the single ShiJia_king row rather than a ShiJia_Now row.
            RelaxReal = float.Parse(Mainload.ShiJia_king[2]);
            WeFriLi = int.Parse(Mainload.Member_King[MemberOtherIndex][18]);
            OthWeiwan = Mainload.Member_King[MemberOtherIndex][2].Split('|')[4];
            OldHao = float.Parse(Mainload.Member_King[MemberOtherIndex][14]);
            R3 = OldHao + RelaxReal;
            if (MemberNowClassID == 0)
            {
                R4 = float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_King[MemberOtherIndex][7]);
            }
            else
            {
                R4 = float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_King[MemberOtherIndex][7]);
            }
            if (TrueRandom.GetRanom(100) < R1 + R2 + R3 + R4)
            {
                //交互成功
                if (MemberNowClassID == 0)
                {
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    ItemType = Mainload.Member_now[MemberNowIndex][5];
                    LikeRelax = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                    OtherFroLi = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                    Weiwan = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
                    if (float.Parse(Mainload.Member_now[MemberNowIndex][10]) < float.Parse(Mainload.Member_King[MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King[MemberOtherIndex][7]) - float.Parse(Mainload.Member_now[MemberNowIndex][10]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 17);
                        }
                        float XinY1 = (float.Parse(Mainload.Member_King[MemberOtherIndex][7]) - float.Parse(Mainload.Member_now[MemberNowIndex][10])) / 200f;
                        Mainload.Member_now[MemberNowIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][10], XinY1.ToString(), true);
                        s1 = AllText.Text_JiaoHuJinDu[340][Mainload.SetData[4]]
                            .Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0])
                            .Replace("@", XinY1.ToString("f2"));
                    }
                    else if (float.Parse(Mainload.Member_now[MemberNowIndex][10]) > float.Parse(Mainload.Member_King[MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_King[MemberOtherIndex][7]))
                        {
                            // The value -2 addresses the Member_King tables, where branches
                            // 142/143 pass ShijiaIndex.
                            FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberOtherIndex, 17);
                        }
                        float XinY2 = (float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_King[MemberOtherIndex][7])) / 200;
                        Mainload.Member_King[MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][7], XinY2.ToString(), true);
                        // The amount divisor is 400 here rather than 100. For example, 8/400 =
                        // 0.02, and -2 again selects the Member_King side.
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 400f), -2, 0);
                        s1 = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                    else
                    {
                        float XinY3 = ((TrueRandom.GetRanom(2) + 1)) / 200f;
                        Mainload.Member_now[MemberNowIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][10], XinY3.ToString(), true);
                        Mainload.Member_King[MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][7], XinY3.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 400f), -2, 0);
                        s1 = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                }
                else if (MemberNowClassID == 1)
                {
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    ItemType = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    LikeRelax = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                    OtherFroLi = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                    Weiwan = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
                    if (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) < float.Parse(Mainload.Member_King[MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King[MemberOtherIndex][7]) - float.Parse(Mainload.Member_qu[MemberNowIndex][9]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 17);
                        }
                        float XinY1 = (float.Parse(Mainload.Member_King[MemberOtherIndex][7]) - float.Parse(Mainload.Member_qu[MemberNowIndex][9])) / 200f;
                        Mainload.Member_qu[MemberNowIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][9], XinY1.ToString(), true);
                        s1 = AllText.Text_JiaoHuJinDu[340][Mainload.SetData[4]]
                            .Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0])
                            .Replace("@", XinY1.ToString("f2"));
                    }
                    else if (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) > float.Parse(Mainload.Member_King[MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_King[MemberOtherIndex][7]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberOtherIndex, 17);
                        }
                        float XinY2 = (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_King[MemberOtherIndex][7])) / 200;
                        Mainload.Member_King[MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][7], XinY2.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 400f), -2, 0);
                        s1 = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                    else
                    {
                        float XinY3 = ((TrueRandom.GetRanom(2) + 1)) / 200f;
                        Mainload.Member_qu[MemberNowIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][9], XinY3.ToString(), true);
                        Mainload.Member_King[MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][7], XinY3.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 400f), -2, 0);
                        s1 = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                }
            }
            else
            {
                // The string still starts with ShijiaIndex even though Member_King is not indexed
                // by it; AddMemberEvent receives that parsed value.
                OtherTalk = ShijiaIndex.ToString() + "@" + Mainload.Member_King[MemberOtherIndex][0];
            }
        }
        else if (MemberClass == 145)
        {
            // Branch 145 mirrors 144 but uses the Member_King_qu columns: Realm1 from 10, WeFriLi
            // from 15 and OldHao from 12.
            R2 = float.Parse(Mainload.FamilyData[4]);
            R6 = Mainload.Member_King_qu[MemberOtherIndex][2].Split('|')[8];
            Level = 30;
            Realm1 = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][10]);
            RelaxReal = float.Parse(Mainload.ShiJia_king[2]);
            WeFriLi = int.Parse(Mainload.Member_King_qu[MemberOtherIndex][15]);
            OthWeiwan = Mainload.Member_King_qu[MemberOtherIndex][2].Split('|')[4];
            OldHao = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][12]);
            R3 = OldHao + RelaxReal;
            if (MemberNowClassID == 0)
            {
                R4 = float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]);
            }
            else
            {
                R4 = float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]);
            }
            if (TrueRandom.GetRanom(100) < R1 + R2 + R3 + R4)
            {
                //交互成功
                if (MemberNowClassID == 0)
                {
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    ItemType = Mainload.Member_now[MemberNowIndex][5];
                    LikeRelax = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                    OtherFroLi = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                    Weiwan = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
                    if (float.Parse(Mainload.Member_now[MemberNowIndex][10]) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]) - float.Parse(Mainload.Member_now[MemberNowIndex][10]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 17);
                        }
                        float XinY1 = (float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]) - float.Parse(Mainload.Member_now[MemberNowIndex][10])) / 200f;
                        Mainload.Member_now[MemberNowIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][10], XinY1.ToString(), true);
                        s1 = AllText.Text_JiaoHuJinDu[340][Mainload.SetData[4]]
                            .Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0])
                            .Replace("@", XinY1.ToString("f2"));
                    }
                    else if (float.Parse(Mainload.Member_now[MemberNowIndex][10]) > float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]))
                        {
                            // The arguments -2 and 1 address the target in Member_King_qu.
                            FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberOtherIndex, 17);
                        }
                        float XinY2 = (float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7])) / 200;
                        Mainload.Member_King_qu[MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][7], XinY2.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 400f), -2, 1);
                        s1 = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                    else
                    {
                        float XinY3 = ((TrueRandom.GetRanom(2) + 1)) / 200f;
                        Mainload.Member_now[MemberNowIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][10], XinY3.ToString(), true);
                        Mainload.Member_King_qu[MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][7], XinY3.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 400f), -2, 1);
                        s1 = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                }
                else if (MemberNowClassID == 1)
                {
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    ItemType = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    LikeRelax = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                    OtherFroLi = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                    Weiwan = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
                    if (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]) - float.Parse(Mainload.Member_qu[MemberNowIndex][9]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 17);
                        }
                        float XinY1 = (float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]) - float.Parse(Mainload.Member_qu[MemberNowIndex][9])) / 200f;
                        Mainload.Member_qu[MemberNowIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][9], XinY1.ToString(), true);
                        s1 = AllText.Text_JiaoHuJinDu[340][Mainload.SetData[4]]
                            .Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0])
                            .Replace("@", XinY1.ToString("f2"));
                    }
                    else if (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) > float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]))
                    {
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberOtherIndex, 17);
                        }
                        float XinY2 = (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][7])) / 200;
                        Mainload.Member_King_qu[MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][7], XinY2.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 400f), -2, 1);
                        s1 = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                    else
                    {
                        // This equal-value case uses a fixed 0.02 instead of the
                        // (GetRanom(2)+1)/200 of the other equal-value branches.
                        float XinY3 = 0.02f;
                        Mainload.Member_qu[MemberNowIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][9], XinY3.ToString(), true);
                        Mainload.Member_King_qu[MemberOtherIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][7], XinY3.ToString(), true);
                        float P1 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ((TrueRandom.GetRanom(6) + 5f) / 400f), -2, 1);
                        s1 = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", P1.ToString("f1"));
                    }
                }
            }
            else
            {
                OtherTalk = ShijiaIndex.ToString() + "@" + Mainload.Member_King_qu[MemberOtherIndex][0];
            }
        }

        // The block runs only after a failed roll in one of the four branches, the only places
        // that set OtherTalk. It also needs a roll below 30, an ActPosi other than 3 and an OldHao
        // below 20.
        if (TrueRandom.GetRanom(100) < 30 && ActPosi != 3 && OldHao < 20 && OtherTalk != "null")
        {
            // Event 67 requires StewardLevel below the target's Level, LikeRelax below Realm1 and
            // RelaxReal below 20. The target's R6 must also be one of the listed strings, and the
            // actor's ItemType must not be "11".
            if (StewardLevel < Level && LikeRelax < Realm1 && RelaxReal < 20)
            {
                //教导
                if (R6 == "0" || R6 == "1" || R6 == "0" || R6 == "7" || R6 == "11")
                {
                    if (ItemType != "11")
                    {
                        AddEvent.Add("67");
                    }
                }
            }
            // Event 68 shares the last three conditions of event 67. It adds an OtherFroLi above
            // both 80 and WeFriLi, and different Weiwan strings on the two sides.
            if (OtherFroLi > 80 && OtherFroLi > WeFriLi && Weiwan != OthWeiwan && StewardLevel < Level && LikeRelax < Realm1 && RelaxReal < 20)
            {
                AddEvent.Add("68");
            }
            if (AddEvent.Count > 0)
            {
                // GetRanom(AddEvent.Count) picks the index, so a single candidate means a count of
                // 1.
                string Event = AddEvent[TrueRandom.GetRanom(AddEvent.Count)];
                // For example, event "68" with ShijiaIndex 2 and a target id "X" gives
                // "68@2@X@0@1".
                string EventCode = Event + "@" + OtherTalk + "@0@1";
                if (MemberNowClassID == 0)
                {
                    // The two calls differ only in the third argument, 0 or 1 for the actor's
                    // table. ShijiaIndex and the target id are recovered by splitting OtherTalk on
                    // '@'.
                    CreateMemberEvent.AddMemberEvent(EventCode, -1, 0, MemberNowIndex, int.Parse(OtherTalk.Split('@')[0]), OtherTalk.Split('@')[1], false, true);
                }
                else if (MemberNowClassID == 1)
                {
                    CreateMemberEvent.AddMemberEvent(EventCode, -1, 1, MemberNowIndex, int.Parse(OtherTalk.Split('@')[0]), OtherTalk.Split('@')[1], false, true);
                }
                // The event message replaces whatever s1 held: 335 for "67" and 336 for "68", each
                // with the actor's MemName.
                if (Event == "67")
                {
                    s1 = AllText.Text_JiaoHuJinDu[335][Mainload.SetData[4]].Replace("@", MemName);
                }
                else if (Event == "68")
                {
                    s1 = AllText.Text_JiaoHuJinDu[336][Mainload.SetData[4]].Replace("@", MemName);

                }
            }
        }
        // This is set on every path that returns, including MemberClass values outside 142 to 145.
        Mainload.isTimeGoDay = true;
        // Returns the success-outcome message, the event message or the default 339.
        return s1;
    }
}
