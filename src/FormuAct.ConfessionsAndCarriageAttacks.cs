/*
 * Resolves three interaction actions on a shared, string-encoded family state in Mainload and
 * returns the text to show the player. QiaoQin_HanMen and QiaoQin_MenKe deduct the acting member's
 * stamina and roll for success. On success, each copies the other party's fields into a new
 * Member_qu record linked to the acting member, updates that member's marriage-state and household
 * fields, and adds story entries. Che_Ma_Shang_Zhi deducts stamina and applies a change through
 * FormulaData.RelaxChangeShiJia. It then rolls against a base chance plus a stat gap and may queue
 * member event 57. Each of the three methods sets Mainload.isTimeGoDay before returning.
 */
using UnityEngine;
using System.Collections.Generic;
//A1区域 交互行为区域
public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// HanMenMemberData is a flat field list for the other person, read by index (1 to 8, 12, 13,
    /// 16 to 20, 22, 24, 29). Its field 2 is a '|'-joined record with at least ten parts.
    /// MemberIndex selects a row in Member_now.
    /// </summary>
    public static string QiaoQin_HanMen(int MemberIndex, List<string> HanMenMemberData)
    {
        // Returned unchanged when the success roll fails. Both texts are read from the column
        // chosen by SetData[4].
        string shuoming = AllText.Text_JiaoHuJinDu[118][Mainload.SetData[4]];
        // Stamina is taken before the roll, so a failed attempt still costs the full TiliCost
        // entry. Nothing here keeps field 30 from going negative.
        Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        int MeiLiCost = 0;
        // Adds field 2 of every Fudi_now row. With no rows the sum is 0.
        for (int i = 0; i < Mainload.Fudi_now.Count; i++)
        {
            MeiLiCost = MeiLiCost + int.Parse(Mainload.Fudi_now[i][2]);//取得魅力值
        }
        // The success threshold grows with the number of people in Member_now, Member_qu and
        // MenKe_Now, plus the summed Fudi_now value. For example, 4 + 3 + 2 + 1 gives 10.
        int HaoGanMax = Mainload.Member_now.Count + Mainload.Member_qu.Count + Mainload.MenKe_Now.Count + MeiLiCost;
        string FuqiTrue = "0";//是否是夫妻行动
        // Marriage-state codes "1" and "3" mark an existing spouse. That flag is stored in the new
        // record, and RelaxFuqiEffect_ChiCu runs before the roll, so it also runs when the attempt
        // fails.
        if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3")
        {
            FuqiTrue = "1";//夫妻
            FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex);
        }
        // The threshold is HaoGanMax × 10. With HaoGanMax at 10, it is 100 against a roll drawn
        // with bound 100.
        if (TrueRandom.GetRanom(100) < HaoGanMax * 10)
        {

            //假期状态
            bool Relax = false;
            // Relax becomes true if any '|'-separated entry in the member's field 23, or in the
            // other person's field 29, has "0" or "1" before its first '@'. The result goes to
            // MemberQu_Relaxinit.
            string[] MemberState = Mainload.Member_now[MemberIndex][23].Split('|');
            string[] OtherMemState = HanMenMemberData[29].Split('|');
            for (int i = 0; i < MemberState.Length; i++)
            {
                if (MemberState[i].Split('@')[0] == "0" || MemberState[i].Split('@')[0] == "1")
                {
                    Relax = true;
                    break;
                }
            }
            if (!Relax)
            {
                // Only scanned when the member's own states found no match.
                for (int i = 0; i < OtherMemState.Length; i++)
                {
                    if (OtherMemState[i].Split('@')[0] == "0" || OtherMemState[i].Split('@')[0] == "1")
                    {
                        Relax = true;
                        break;
                    }
                }
            }
            // Field 2 of the other person is rebuilt, not copied. Part 1 is replaced with "-100"
            // and moved to position 10. The acting member's id is placed at position 9, and part 9
            // is appended at position 11. Part 4 is compared with "0" below to choose the story
            // codes.
            string[] Tanshuchu = HanMenMemberData[2].Split('|');
            // The new record has 33 fields in a fixed order. Field 4 copies the member's field 3
            // with its third part set to "null". Field 20 starts at GetTiliMax for the copied
            // field 3, and Che_Ma_Shang_Zhi later deducts stamina from it. Field 22 keeps the
            // first two parts of the member's field 32. Field 29 stores the spouse flag.
            Mainload.Member_qu.Add(new List<string> { "M" + Mainload.IdIndex[0],
                    HanMenMemberData[1],
                    Tanshuchu[0]+"|-100|"+Tanshuchu[2]+"|"+Tanshuchu[3]+"|"+Tanshuchu[4]+"|"+Tanshuchu[5]+"|"+Tanshuchu[6]+"|"+Tanshuchu[7]+"|"+Tanshuchu[8]+"|"+Mainload.Member_now[MemberIndex][0]+"|"+Tanshuchu[1]+"|"+Tanshuchu[9],
                    "null",
                    Mainload.Member_now[MemberIndex][3].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex][3].Split('|')[1]+"|null|"+Mainload.Member_now[MemberIndex][3].Split('|')[3],
                    HanMenMemberData[3],
                    HanMenMemberData[4],
                    HanMenMemberData[5],
                    HanMenMemberData[6],
                    HanMenMemberData[7],
                    HanMenMemberData[8],
                    HanMenMemberData[16],
                    HanMenMemberData[17],
                    HanMenMemberData[18],
                    "null|null|null",
                    HanMenMemberData[19],
                    HanMenMemberData[20],
                    HanMenMemberData[13],
                    HanMenMemberData[12],
                    HanMenMemberData[22],
                    FormulaData.GetTiliMax(int.Parse(HanMenMemberData[3])).ToString(),
                    "0|0|0|0|0|0|0",
                    Mainload.Member_now[MemberIndex][32].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex][32].Split('|')[1]+"|0|0|0|0",
                    HanMenMemberData[24],
                    FormulaData.NoChild(int.Parse(Tanshuchu[4])),
                    "0",
                    "null",
                    HanMenMemberData[29],
                    "null",
                    FuqiTrue,
                    "0@0@0@-1@-1|0",
                    FormulaData.MemberQu_Relaxinit(Relax,
                    Mainload.Member_now[MemberIndex][7],
                    Mainload.Member_now[MemberIndex][8],
                    Mainload.Member_now[MemberIndex][9],
                    Mainload.Member_now[MemberIndex][10],
                    Mainload.Member_now[MemberIndex][20],
                    Mainload.Member_now[MemberIndex][5],
                    HanMenMemberData[4],
                    HanMenMemberData[5],
                    HanMenMemberData[6],
                    HanMenMemberData[7],
                    HanMenMemberData[19],
                    Tanshuchu[8],
                    0,
                    3
                    ),
                    "-1|0|0"
                });
            // The counter advances only after the add, so the next record gets a different "M" id.
            Mainload.IdIndex[0]++;
            FormulaData.FamilyLvSW(-10); //生气
            // Part 4 equal to "0" selects story codes 80 and 82; any other value selects 79 and
            // 81.
            if (Tanshuchu[4] == "0")//女
            {
                FormulaData.AddMemberStory(0, -1, MemberIndex, "80", FormulaData.GetShijiaName(-100, false), Tanshuchu[0]);
                // Member_qu.Count - 1 is the index of the record just added, so these calls must
                // stay after the Add. The first call writes to the acting member and the second to
                // the new record.
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "82", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex][4].Split('|')[0]);
            }
            else
            {
                FormulaData.AddMemberStory(0, -1, MemberIndex, "79", FormulaData.GetShijiaName(-100, false), Tanshuchu[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "81", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex][4].Split('|')[0]);
            }
            // Code "0" becomes "1". Codes "2", "4", "5" and "6" become "3". Codes "1" and "3" keep
            // their state and increment field 39 instead. Any other code is left as it is.
            if (Mainload.Member_now[MemberIndex][26] == "0")
            {
                Mainload.Member_now[MemberIndex][26] = "1";//变成新婚
            }
            else if (Mainload.Member_now[MemberIndex][26] == "2"
                || Mainload.Member_now[MemberIndex][26] == "4"
                || Mainload.Member_now[MemberIndex][26] == "5"
                || Mainload.Member_now[MemberIndex][26] == "6")
            {
                Mainload.Member_now[MemberIndex][26] = "3";//变成新婚
            }
            else if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3")
            {
                Mainload.Member_now[MemberIndex][39] = (int.Parse(Mainload.Member_now[MemberIndex][39]) + 1).ToString();
            }
            // A zero or negative field 34 is reset to GetRanom(2) + 1. A positive value is kept.
            if (int.Parse(Mainload.Member_now[MemberIndex][34]) <= 0)
            {
                Mainload.Member_now[MemberIndex][34] = (TrueRandom.GetRanom(2) + 1).ToString();
            }
            // If the first part of the member's field 3 is not "null", it is parsed as a Fudi_now
            // index. Field 5 of that row is incremented, and Fudi_HSB_Member is called with -1.
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")
            {
                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5]) + 1).ToString();
                FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), -1);
            }
            shuoming = AllText.Text_JiaoHuJinDu[119][Mainload.SetData[4]];//"捂脸表白成功";
        }
        // Set on both outcomes, so every attempt consumes the day.
        Mainload.isTimeGoDay = true;
        return shuoming;
    }
    /// <summary>
    /// Follows the same steps as QiaoQin_HanMen, with two differences. The other person is the
    /// MenKe_Now row at MenKeIndex, and the chance comes from a single FamilyData value.
    /// </summary>
    public static string QiaoQin_MenKe(int MemberIndex, int MenKeIndex)
    {
        string shuoming = AllText.Text_JiaoHuJinDu[118][Mainload.SetData[4]];
        Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        // FamilyData[2] alone sets the chance, scaled by 100. A value of 1 gives a threshold of
        // 100, and 0 gives a threshold of 0.
        int MeiLiCost = int.Parse(Mainload.FamilyData[2]);
        string FuqiTrue = "0";//是否是夫妻行动
        if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3")
        {
            FuqiTrue = "1";//夫妻
            FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex);
        }
        // The threshold is MeiLiCost × 100, against a roll with bound 100.
        if (TrueRandom.GetRanom(100) < MeiLiCost * 100)
        {
            //假期状态
            bool Relax = false;
            string[] MemberState = Mainload.Member_now[MemberIndex][23].Split('|');
            string[] OtherMemState = Mainload.MenKe_Now[MenKeIndex][21].Split('|');
            for (int i = 0; i < MemberState.Length; i++)
            {
                if (MemberState[i].Split('@')[0] == "0" || MemberState[i].Split('@')[0] == "1")
                {
                    Relax = true;
                    break;
                }
            }
            if (!Relax)
            {
                for (int i = 0; i < OtherMemState.Length; i++)
                {
                    if (OtherMemState[i].Split('@')[0] == "0" || OtherMemState[i].Split('@')[0] == "1")
                    {
                        Relax = true;
                        break;
                    }
                }
            }
            // Field 2 of the MenKe_Now row must have at least ten '|' parts. It is rebuilt in the
            // same order as in QiaoQin_HanMen.
            string[] Tanshuchu = Mainload.MenKe_Now[MenKeIndex][2].Split('|');
            // The field order matches the QiaoQin_HanMen record. Here, fields 11, 13 and 17 get
            // the fixed values "0", "-1" and "null" instead of copied data, and the other values
            // come from MenKe_Now indices 1 to 8, 11, 13 to 17 and 21.
            Mainload.Member_qu.Add(new List<string> { "M" + Mainload.IdIndex[0],
                    Mainload.MenKe_Now[MenKeIndex][1],
                    Tanshuchu[0]+"|-100|"+Tanshuchu[2]+"|"+Tanshuchu[3]+"|"+Tanshuchu[4]+"|"+Tanshuchu[5]+"|"+Tanshuchu[6]+"|"+Tanshuchu[7]+"|"+Tanshuchu[8]+"|"+Mainload.Member_now[MemberIndex][0]+"|"+Tanshuchu[1]+"|"+Tanshuchu[9],
                    "null",
                    Mainload.Member_now[MemberIndex][3].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex][3].Split('|')[1]+"|null|"+Mainload.Member_now[MemberIndex][3].Split('|')[3],
                    Mainload.MenKe_Now[MenKeIndex][3],
                    Mainload.MenKe_Now[MenKeIndex][4],
                    Mainload.MenKe_Now[MenKeIndex][5],
                    Mainload.MenKe_Now[MenKeIndex][6],
                    Mainload.MenKe_Now[MenKeIndex][7],
                    Mainload.MenKe_Now[MenKeIndex][8],
                    "0",
                    Mainload.MenKe_Now[MenKeIndex][11],
                    "-1",
                    "null|null|null",
                    Mainload.MenKe_Now[MenKeIndex][13],
                    Mainload.MenKe_Now[MenKeIndex][14],
                    "null",
                    Mainload.MenKe_Now[MenKeIndex][17],
                    Mainload.MenKe_Now[MenKeIndex][15],
                    FormulaData.GetTiliMax(int.Parse(Mainload.MenKe_Now[MenKeIndex][3])).ToString(),
                    "0|0|0|0|0|0|0",
                    Mainload.Member_now[MemberIndex][32].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex][32].Split('|')[1]+"|0|0|0|0",
                    Mainload.MenKe_Now[MenKeIndex][16],
                    FormulaData.NoChild(int.Parse(Tanshuchu[4])),
                    "0",
                    "null",
                    Mainload.MenKe_Now[MenKeIndex][21],
                    "null",
                    FuqiTrue,
                    "0@0@0@-1@-1|0",
                    FormulaData.MemberQu_Relaxinit(Relax,
                    Mainload.Member_now[MemberIndex][7],
                    Mainload.Member_now[MemberIndex][8],
                    Mainload.Member_now[MemberIndex][9],
                    Mainload.Member_now[MemberIndex][10],
                    Mainload.Member_now[MemberIndex][20],
                    Mainload.Member_now[MemberIndex][5],
                    Mainload.MenKe_Now[MenKeIndex][4],
                    Mainload.MenKe_Now[MenKeIndex][5],
                    Mainload.MenKe_Now[MenKeIndex][6],
                    Mainload.MenKe_Now[MenKeIndex][7],
                    Mainload.MenKe_Now[MenKeIndex][13],
                    Tanshuchu[8],
                    0,
                    3
                    ),
                    "-1|0|0"
                });
            Mainload.IdIndex[0]++;
            FormulaData.FamilyLvSW(-10);//生气
            // Called only after every read of MenKe_Now[MenKeIndex] has been done, including
            // Tanshuchu, which was split earlier.
            FormulaData.MenKe_Out(MenKeIndex);
            if (Tanshuchu[4] == "0")//女
            {
                FormulaData.AddMemberStory(0, -1, MemberIndex, "80", FormulaData.GetShijiaName(-100, false), Tanshuchu[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "82", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex][4].Split('|')[0]);
            }
            else
            {
                FormulaData.AddMemberStory(0, -1, MemberIndex, "79", FormulaData.GetShijiaName(-100, false), Tanshuchu[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "81", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex][4].Split('|')[0]);
            }
            if (Mainload.Member_now[MemberIndex][26] == "0")
            {
                Mainload.Member_now[MemberIndex][26] = "1";//变成新婚
            }
            else if (Mainload.Member_now[MemberIndex][26] == "2"
                || Mainload.Member_now[MemberIndex][26] == "4"
                || Mainload.Member_now[MemberIndex][26] == "5"
                || Mainload.Member_now[MemberIndex][26] == "6")
            {
                Mainload.Member_now[MemberIndex][26] = "3";//变成新婚
            }
            else if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3")
            {
                Mainload.Member_now[MemberIndex][39] = (int.Parse(Mainload.Member_now[MemberIndex][39]) + 1).ToString();
            }
            if (int.Parse(Mainload.Member_now[MemberIndex][34]) <= 0)
            {
                Mainload.Member_now[MemberIndex][34] = (TrueRandom.GetRanom(2) + 1).ToString();
            }
            // Same household update as QiaoQin_HanMen: the Fudi_now row named by the member's
            // field 3 is incremented, then Fudi_HSB_Member is called.
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")
            {
                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5]) + 1).ToString();
                FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), -1);
            }
            shuoming = AllText.Text_JiaoHuJinDu[119][Mainload.SetData[4]];//"捂脸表白成功";
        }
        Mainload.isTimeGoDay = true;
        return shuoming;
    }
    /// <summary>
    /// MemberClass 36 reads the other person from Member_other and passes type 0. MemberClass 37
    /// reads from Member_Other_qu and passes type 1. MemberNowClassID 0 acts from Member_now, using
    /// stamina field 30 and stat field 8. MemberNowClassID 1 acts from Member_qu, using stamina
    /// field 20 and stat field 7. Any other combination costs no stamina and returns " ", but still
    /// advances the day.
    /// </summary>
    public static string Che_Ma_Shang_Zhi(int MemberClass,int ActPosi,int MemberNowIndex,int MemberNowClassID,int MemberOtherIndex, int ShijiaIndex)
    {
        string ShuoMing = " ";
        //判断合适不合适 思想僵化基础概率 0补足需求 1补足双方需求/社会需求 2基本项目（体魄魅力智力修德） 3补足双方所有需求 4想太多
        int BasePro = 0;
        // BasePro comes from ActPosi: 0 and 4 give -100, 1 and 2 give 10, 3 gives 50, and any
        // other value leaves 0. BaseProg adds ten times the acting stat minus field 5 of the other
        // person.
        float BaseProg = 0;
        //实施基础概率界定
        if (ActPosi == 0)
        {
            BasePro = -100;
        }
        else if (ActPosi == 1)
        {
            BasePro = 10;
        }
        else if (ActPosi == 2)
        {
            BasePro = 10;
        }
        else if (ActPosi == 3)
        {
            BasePro = 50;
        }
        else if (ActPosi == 4)
        {
            BasePro = -100;
        }
        //计算匹配程度
        if (MemberClass == 36)//如果来自宗门
        {
            // Branches 303 to 342 and the three parallel branches below differ only in which
            // lists, indices and type argument they use.
            if (MemberNowClassID == 0)//计算来自权力场成员
            {
                //体力消耗
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //计算匹配程度
                float ShijiaChange = -5 - TrueRandom.GetRanom(6);//计算应该变化的数量
                // Called before the chance roll, so it runs whether or not the action succeeds.
                // Its return value appears only in the text used when AddMemberEvent returns
                // false.
                float truechange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ShijiaChange, ShijiaIndex, 0);//实际变化的数量
                //智力匹配
                BaseProg = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 10;
                //计算合适不合适基础概率 0补足需求 1补足双方需求/社会需求 2基本项目（体魄魅力智力修德） 3补足双方所有需求 4想太多
                if (TrueRandom.GetRanom(200) < BasePro + BaseProg)
                {
                    // A separate roll with bound 100 against 40 sets isyz. isyz is passed to
                    // AddMemberEvent and chooses between the two texts in each outcome.
                    bool isyz = false;
                    if (TrueRandom.GetRanom(100) < 40)
                    {
                        isyz = true;
                    }
                    // The event string is "57@-1@", the acting member's id, then "@0@1". Its third
                    // argument matches the type passed to RelaxChangeShiJia: 0 in MemberClass 36
                    // and 1 in MemberClass 37.
                    if (CreateMemberEvent.AddMemberEvent("57@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@" + "0" + "@" + "1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], isyz, true))
                    {
                        if (!isyz)
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[302][Mainload.SetData[4]];
                        }
                        else
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[303][Mainload.SetData[4]];
                        }
                        // The Text_UIA template's "@" is replaced with the intended change, for
                        // example "-7".
                        ShuoMing = ShuoMing + AllText.Text_UIA[51][Mainload.SetData[4]].Replace("@", ShijiaChange.ToString());
                    }
                    else
                    {
                        if (!isyz)
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[470][Mainload.SetData[4]];
                        }
                        else
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[471][Mainload.SetData[4]];
                        }
                        // When the event is not added, the template is Text_UIA[108], filled with
                        // truechange instead.
                        ShuoMing = ShuoMing + AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", truechange.ToString());
                    }
                }
                else
                {
                    // Text 304 is returned when the chance roll fails. Stamina has already been
                    // taken and RelaxChangeShiJia has already run.
                    ShuoMing = AllText.Text_JiaoHuJinDu[304][Mainload.SetData[4]];
                }
            }
            else if (MemberNowClassID == 1)//计算来自权力场弟子
            {
                //体力消耗
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //计算匹配程度
                BaseProg = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 10;
                // For Member_qu actors, stamina comes from field 20 and the stat from field 7,
                // following the record layout built in QiaoQin_HanMen.
                float ShijiaChange = -5 - TrueRandom.GetRanom(6);//计算应该变化的数量
                //计算合适不合适基础概率 0补足需求 1补足双方需求/社会需求 2基本项目（体魄魅力智力修德） 3补足双方所有需求 4想太多
                float truechange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ShijiaChange, ShijiaIndex, 0);//实际变化的数量
                // This branch rolls 0..199, like the other three cases, so the same stats give the
                // same chance here.
                if (TrueRandom.GetRanom(200) < BasePro + BaseProg)
                {
                    bool isyz = false;
                    if (TrueRandom.GetRanom(100) < 40)
                    {
                        isyz = true;
                    }
                    if (CreateMemberEvent.AddMemberEvent("57@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@" + "0" + "@" + "1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], isyz, true))
                    {
                        if (!isyz)
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[302][Mainload.SetData[4]];
                        }
                        else
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[303][Mainload.SetData[4]];
                        }
                        ShuoMing = ShuoMing + AllText.Text_UIA[51][Mainload.SetData[4]].Replace("@", ShijiaChange.ToString());
                    }
                    else
                    {
                        if (!isyz)
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[470][Mainload.SetData[4]];
                        }
                        else
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[471][Mainload.SetData[4]];
                        }
                        ShuoMing = ShuoMing + AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", truechange.ToString());
                    }
                }
                else
                {
                    ShuoMing = AllText.Text_JiaoHuJinDu[304][Mainload.SetData[4]];
                }
            }
        }
        else if (MemberClass == 37)//如果来自商会
        {
            // MemberClass 37 repeats the MemberClass 36 logic, with the other person's field 5
            // read from Member_Other_qu.
            if (MemberNowClassID == 0)//计算来自权力场成员
            {
                //体力消耗
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //计算匹配程度
                BaseProg = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 10;
                float ShijiaChange = -5 - TrueRandom.GetRanom(6);//计算应该变化的数量
                // Type 1 is passed here, as in the AddMemberEvent call below, to match the
                // Member_Other_qu source.
                float truechange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ShijiaChange, ShijiaIndex, 1);//实际变化的数量
                //计算合适不合适基础概率 0补足需求 1补足双方需求/社会需求 2基本项目（体魄魅力智力修德） 3补足双方所有需求 4想太多
                if (TrueRandom.GetRanom(200) < BasePro + BaseProg)
                {
                    bool isyz = false;
                    if (TrueRandom.GetRanom(100) < 40)
                    {
                        isyz = true;
                    }
                    if (CreateMemberEvent.AddMemberEvent("57@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@" + "0" + "@" + "1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], isyz, true))
                    {
                        if (!isyz)
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[302][Mainload.SetData[4]];
                        }
                        else
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[303][Mainload.SetData[4]];
                        }
                        ShuoMing = ShuoMing + AllText.Text_UIA[51][Mainload.SetData[4]].Replace("@", ShijiaChange.ToString());
                    }
                    else
                    {
                        if (!isyz)
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[470][Mainload.SetData[4]];
                        }
                        else
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[471][Mainload.SetData[4]];
                        }
                        ShuoMing = ShuoMing + AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", truechange.ToString());
                    }
                }
                else
                {
                    ShuoMing = AllText.Text_JiaoHuJinDu[304][Mainload.SetData[4]];
                }
            }
            else if (MemberNowClassID == 1)//计算来自权力场弟子
            {
                //体力消耗
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                //计算匹配程度
                BaseProg = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 10;
                float ShijiaChange = -5 - TrueRandom.GetRanom(6);//计算应该变化的数量
                //计算合适不合适基础概率 0补足需求 1补足双方需求/社会需求 2基本项目（体魄魅力智力修德） 3补足双方所有需求 4想太多
                float truechange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, ShijiaChange, ShijiaIndex, 1);//实际变化的数量
                // For example, ActPosi 3, an acting stat of 8 and a field 5 of 5 give 50 + 30 = 80
                // against a roll with bound 200. ActPosi 0 with equal stats needs a roll below
                // -100.
                if (TrueRandom.GetRanom(200) < BasePro + BaseProg)
                {
                    bool isyz = false;
                    if (TrueRandom.GetRanom(100) < 40)
                    {
                        isyz = true;
                    }
                    if (CreateMemberEvent.AddMemberEvent("57@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@" + "0" + "@" + "1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], isyz, true))
                    {
                        if (!isyz)
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[302][Mainload.SetData[4]];
                        }
                        else
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[303][Mainload.SetData[4]];
                        }
                        ShuoMing = ShuoMing + AllText.Text_UIA[51][Mainload.SetData[4]].Replace("@", ShijiaChange.ToString());
                    }
                    else
                    {
                        if (!isyz)
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[470][Mainload.SetData[4]];
                        }
                        else
                        {
                            ShuoMing = AllText.Text_JiaoHuJinDu[471][Mainload.SetData[4]];
                        }
                        ShuoMing = ShuoMing + AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", truechange.ToString());
                    }
                }
                else
                {
                    ShuoMing = AllText.Text_JiaoHuJinDu[304][Mainload.SetData[4]];
                }
            }
        }
        // Set for every MemberClass and MemberNowClassID, including combinations that matched no
        // branch.
        Mainload.isTimeGoDay = true;
        return ShuoMing;
    }
}
