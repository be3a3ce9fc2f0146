/*
 * Queues kind-"20" entries in Mainload.Event_now when another clan (ShiJia_Now / Member_other)
 * acts on the player's clan, and rewrites player members' rows in Mainload.Member_now where a
 * ruling takes effect at once. CreatEvent_LiHuLiGuan lets one member of another clan, holding one
 * of three posts, lower the post of a randomly picked player member, file event 8 against them, or
 * clear their field 13. HuoPinShijia turns an entry in a clan's field 8 into a priced offer event.
 * ZuZhang_ResolveShiJiaEvent either queues a clan event for the player, with ShiJiaEventSide
 * formatting both sides, or applies its standing change between two other clans at once. The
 * methods read and write the shared string tables in Mainload, splitting fields on '|', '@' and
 * '~'.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CreateMemberEvent : MonoBehaviour
{
    /// <summary>
    /// Runs for member MemberIndex of clan ShijiaIndex: two random gates, then a branch on the
    /// first '|' segment of that member's field 9, which has the same '@' layout as a victim's post
    /// in field 12 (type@level@post@city@place).
    /// </summary>
    public static void CreatEvent_LiHuLiGuan(int ShijiaIndex, int MemberIndex)
    {
        // Continues only when GetRanom(20) comes out below 2.
        if (TrueRandom.GetRanom(20) >= 2)
        {
            return;
        }

        // The GetRanom(100) roll must fall below the negated sum of the clan's field 3 and the
        // member's field 15, and that field 15 must be negative; e.g. clan field 3 = -10 and
        // member field 15 = -20 give a threshold of 30.
        if (TrueRandom.GetRanom(100) >= -float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][15]) || float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][15]) >= 0f)
        {
            return;
        }

        // "5@4@2@-1@-1" demotes the victim, "5@4@3@-1@-1" files event 8 on them, "5@4@4@-1@-1"
        // clears their field 13; any other post ends the call.
        if (Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0] == "5@4@2@-1@-1")
        {
            // Count is tested before indexing below, so an empty list never reaches
            // Member_now[victimIndex].
            int victimIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);

            // The victim must hold a type-5 post at level 0 to 3, have field 15 "0" or "16", and
            // hold one of these (level, post) pairs: (0,1), (0,2), (1,1), (2,1), (2,2), (2,3) or
            // (3,1).
            if (Mainload.Member_now.Count > 0 && Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[0] == "5" && (int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1]) <= 3) && (Mainload.Member_now[victimIndex][15] == "0" || Mainload.Member_now[victimIndex][15] == "16") && (((Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[1] == "0" && ((Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "1" || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "2")) || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1] == "1" && (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "1") || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1] == "2" && ((Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "1" || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "2" || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "3") || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1] == "3" && (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "1"))))
            {
                // 获取要显示的城镇
                string placeName = "null";
                // Levels 0 and 1 show the sub-place at post field 4 from the city text after '~';
                // higher levels show the city name before '~'.
                if (int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1]) <= 1)
                {
                    placeName = AllText.Text_City[int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[3])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[4])];
                }
                else
                {
                    placeName = AllText.Text_City[int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[3])][Mainload.SetData[4]].Split('~')[0];
                }

                // The title is entry [post] of the level's '|' list, with '@' replaced by the
                // place name.
                string rankTitle = AllText.Text_AllShenFen[5][int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1])][Mainload.SetData[4]].Split('|')[int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[2])].Replace("@", placeName);

                // 生成事件
                Mainload.Event_now.Add(new List<string> { "20", "176|-1@0@" + Mainload.Member_now[victimIndex][0] + "|" + ShijiaIndex + "@0@" + Mainload.Member_other[ShijiaIndex][MemberIndex][0] + "|10@" + rankTitle + "@0|0" });
                // Captured before field 12 is rewritten, so GuanZhi_Null receives the victim's
                // previous level, post, city and place.
                string[] oldPost = Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@');

                // 成员降级
                int newLevel = int.Parse(oldPost[1]) - 1;
                FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_now[victimIndex][4].Split('|')[0], 1, victimIndex);
                // One level down with the post reset to 0, e.g. "5@2@3@..." becomes
                // "5@1@0@-1@-1|0"; a level-0 victim loses the type-5 post. Field 11 then drops by
                // 30 plus a GetRanom(30) roll.
                if (newLevel >= 0)
                {
                    Mainload.Member_now[victimIndex][12] = "5@" + newLevel + "@0@-1@-1|0";
                }
                else
                {
                    Mainload.Member_now[victimIndex][12] = "0@0@0@-1@-1|0";
                }

                // 修改心情
                Mainload.Member_now[victimIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[victimIndex][11], (-TrueRandom.GetRanom(30) - 30).ToString(), false);

                // 刷新成员状态
                FormulaData.MemberDataChangeForState(0, 1, -1, 0, victimIndex);
            }
        }
        else if (Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0] == "5@4@3@-1@-1")
        {
            int victimIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);

            // Same victim tests as the first branch; this branch does not itself rewrite the
            // victim's field 12 or field 11.
            if (Mainload.Member_now.Count > 0 && Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[0] == "5" && (int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1]) <= 3) && (Mainload.Member_now[victimIndex][15] == "0" || Mainload.Member_now[victimIndex][15] == "16") && (((Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[1] == "0" && ((Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "1" || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "2")) || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1] == "1" && (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "1") || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1] == "2" && ((Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "1" || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "2" || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "3") || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1] == "3" && (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@'))[2] == "1"))))
            {
                // 获取要显示的城镇
                string placeName = "null";
                if (int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1]) <= 1)
                {
                    placeName = AllText.Text_City[int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[3])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[4])];
                }
                else
                {
                    placeName = AllText.Text_City[int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[3])][Mainload.SetData[4]].Split('~')[0];
                }

                // 生成事件
                Mainload.Event_now.Add(new List<string> { "20", "175|-1@0@" + Mainload.Member_now[victimIndex][0] + "|" + ShijiaIndex + "@0@" + Mainload.Member_other[ShijiaIndex][MemberIndex][0] + "|10@" + placeName + "@0|0" });
                // The accuser's name is the first '|' segment of their field 2, stored in the
                // victim's story with the accuser's clan name.
                string officialName = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0];
                FormulaData.AddMemberStory(0, -1, victimIndex, FormulaData.GetTanheID(8), FormulaData.GetShijiaName(ShijiaIndex), officialName);
                // Queues the case-"8" follow-up, naming the victim by row and the accuser by id.
                AddEvent_TanHe("8", -1, 0, victimIndex, ShijiaIndex, Mainload.Member_other[ShijiaIndex][MemberIndex][0]);
            }
        }
        else
        {
            if (!(Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0] == "5@4@4@-1@-1"))
            {
                return;
            }

            int victimIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);

            // 随机到的成员存在
            if (Mainload.Member_now.Count <= 0 || Mainload.Member_now[victimIndex][13] == "0")
            {
                // A victim whose field 13 is "0" has nothing to clear.
                return;
            }

            // As in the other branches, only field 15 values "0" or "16" qualify.
            if (Mainload.Member_now[victimIndex][15] != "0" && Mainload.Member_now[victimIndex][15] != "16")
            {
                return;
            }

            // Proceeds when the victim holds no type-5 post, or a type-5 post at level 4 or below.
            if (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[0] != "5" || (Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[0] == "5" && int.Parse(Mainload.Member_now[victimIndex][12].Split('|')[0].Split('@')[1]) <= 4))
            {
                // 生成事件
                Mainload.Event_now.Add(new List<string> { "20", "174|-1@0@" + Mainload.Member_now[victimIndex][0] + "|" + ShijiaIndex + "@0@" + Mainload.Member_other[ShijiaIndex][MemberIndex][0] + "|10@" + AllText.Text_All_GongMing[int.Parse(Mainload.Member_now[victimIndex][13])][Mainload.SetData[4]] + "@0|0" });

                // 成员解除内聘类职位削除
                FormulaData.AddMemberStory(0, -1, victimIndex, "100", AllText.Text_All_GongMing[int.Parse(Mainload.Member_now[victimIndex][13])][Mainload.SetData[4]], "null");
                // The story call above still reads field 13 for the name, so it is cleared only
                // afterwards; field 11 then drops by 50 plus a GetRanom(50) roll.
                Mainload.Member_now[victimIndex][13] = "0";

                // 修改心情
                Mainload.Member_now[victimIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[victimIndex][11], (-TrueRandom.GetRanom(50) - 50).ToString(), false);
            }
        }
    }

    /// <summary>
    /// The clan head resolves a clan event between side A (who acts) and side B (clan, class and
    /// index in that clan's list; index -1 names no member). Where the player's clan is asked (a
    /// side is the player's clan, or a clan asks with no other clan named), the event goes to the
    /// player as the kind-"20" event "id|A|B|data|0" that Event_20_PanelA reads, the player's
    /// clan head speaking where A names no member. Between two other clans the asked clan decides
    /// as choice C of the event does: their relation moves by the event's second standing change
    /// (AllShiJiaEvent_Auto[id][1]).
    /// </summary>
    public static void ZuZhang_ResolveShiJiaEvent(int ShijiaEventID, int ShijiaIndex_A, int MemberClass_A, int MemberIndex_A, int ShijiaIndex_B, int MemberClass_B, int MemberIndex_B, string EventData = "null")
    {
        // A side that is the player's clan (-1), or both sides in one clan, sends the event to the
        // player instead of resolving it here.
        if (ShijiaIndex_A == -1 || ShijiaIndex_B == -1 || ShijiaIndex_A == ShijiaIndex_B)
        {
            if (ShijiaIndex_A == -1 && MemberIndex_A < 0)
            {
                // FindIndex gives -1 when no row has field 22 "1"; Max turns that into row 0.
                MemberIndex_A = System.Math.Max(0, Mainload.Member_now.FindIndex(member => member[22] == "1"));
                MemberClass_A = 0;
            }
            // E.g. id 12, A = player row 0 with id "m7", B = clan 3 class 0 row 2 with id "k9"
            // gives "12|-1@0@m7|3@0@k9|null|0".
            Mainload.Event_now.Add(new List<string> { "20", ShijiaEventID + "|" + ShiJiaEventSide(ShijiaIndex_A, MemberClass_A, MemberIndex_A) + "|" + ShiJiaEventSide(ShijiaIndex_B, MemberClass_B, MemberIndex_B) + "|" + EventData + "|0" });
            return;
        }
        // The change is the second '|' part of the event's auto row field 1, e.g. "3|-5" moves the
        // two clans' relation by -5.
        FormulaData.RelaxChange_OnLyShiJia(ShijiaIndex_A, ShijiaIndex_B, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[1]));
    }

    /// <summary>
    /// One side of a queued event, "clan@class@member id", or for no member "null" ("0", the ruler,
    /// for the court, as its callers queue it). The id is field 0 of the member's row (field 1 in
    /// Member_Qinglou, clan -21, whose class is the city). A retainer (MenKe_Now) acts as clan -100
    /// here and is named -22 in the queued event, as its caller queues it.
    /// </summary>
    static string ShiJiaEventSide(int ShijiaIndex, int MemberClass, int MemberIndex)
    {
        if (MemberIndex < 0)
        {
            // -2 gets "0"; every other clan gets "null".
            return ShijiaIndex == -2 ? "0" : "null";
        }
        string MemberID;
        if (ShijiaIndex == -1)
        {
            // Any class other than 0 reads the clan's _qu list.
            MemberID = (MemberClass == 0 ? Mainload.Member_now : Mainload.Member_qu)[MemberIndex][0];
        }
        else if (ShijiaIndex == -2)
        {
            MemberID = (MemberClass == 0 ? Mainload.Member_King : Mainload.Member_King_qu)[MemberIndex][0];
        }
        else if (ShijiaIndex == -21)
        {
            MemberID = Mainload.Member_Qinglou[MemberClass][MemberIndex][1];
        }
        else if (ShijiaIndex == -100)
        {
            // Returns early so this side carries -22, not the -100 it was passed as.
            return "-22@" + MemberClass + "@" + Mainload.MenKe_Now[MemberIndex][0];
        }
        else
        {
            MemberID = (MemberClass == 0 ? Mainload.Member_other[ShijiaIndex] : Mainload.Member_Other_qu[ShijiaIndex])[MemberIndex][0];
        }
        // E.g. clan 3, class 1, row 2 gives "3@1@" plus Member_Other_qu[3][2][0].
        return ShijiaIndex + "@" + MemberClass + "@" + MemberID;
    }

    /// <summary>
    /// Field 8 holds '|'-separated offers "target@value"; one is picked at random and becomes a
    /// priced event only if every gate below passes.
    /// </summary>
    public static void HuoPinShijia(int ShijiaIndex)
    {
        if (Mainload.ShiJia_Now[ShijiaIndex][8] == "null")
        {
            return;
        }

        string[] offerEntries = Mainload.ShiJia_Now[ShijiaIndex][8].Split('|');
        string pickedOffer = offerEntries[TrueRandom.GetRanom(offerEntries.Length)];
        // Needs GetRanom(100) below minus half the offer value (value -60 gives 30), at least one
        // member, the first member's field 3 at least OldFenjie[1], and clan field 11 at least
        // 1000.
        if (TrueRandom.GetRanom(100) >= (-(float.Parse(pickedOffer.Split('@')[1]) * 0.5f)) || Mainload.Member_other[ShijiaIndex].Count <= 0 || int.Parse(Mainload.Member_other[ShijiaIndex][0][3]) < Mainload.OldFenjie[1] || !(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split('|')[0]) >= 1000f))
        {
            return;
        }

        // Target "-2" fixes side A to "2" and continues only when GetRanom(10) is below 3.
        if (pickedOffer.Split('@')[0] == "-2")
        {
            if (TrueRandom.GetRanom(10) < 3)
            {
                List<int> rebelData = FormuAct.LianHePanJun_Shijia(ShijiaIndex);
                // A positive rebelData[0] adds it to the price, e.g. 200 + 1500 - 10 = 1690.
                if (rebelData[0] > 0)
                {
                    // 计算购物价格
                    int rebelPrice = Mathf.CeilToInt((float)rebelData[0] + float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split('|')[0]) - 10f);
                    string rebelPriceText = rebelPrice.ToString();
                    // rebelData[3] picks the rebel name and rebelData[1] the city.
                    string panJunName = AllText.Text_PanJun[rebelData[3]][Mainload.SetData[4]];
                    string placeName = AllText.Text_City[rebelData[1]][Mainload.SetData[4]].Split('~')[0];
                    // A non-negative rebelData[2] selects a sub-place instead of the city name.
                    if (rebelData[2] >= 0)
                    {
                        placeName = AllText.Text_City[rebelData[1]][Mainload.SetData[4]].Split('~')[1].Split('|')[rebelData[2]];
                    }

                    // 生成事件
                    Mainload.Event_now.Add(new List<string> { "20", "180|2|" + ShijiaIndex + "@0@null|38@" + rebelPriceText + "@" + pickedOffer.Split('@')[0] + "@" + AllText.Text_UIA[1089][Mainload.SetData[4]].Replace("@", placeName).Replace("$", panJunName) + "|0" });
                    // Stops the plain event 115 below from being queued as well.
                    return;
                }

                // 计算购物价格
                int price = Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split('|')[0]) - 10f);
                // Price is the field 11 amount less 10, rounded up: 1200.4 gives 1191.
                string priceText = price.ToString();

                // 生成事件
                Mainload.Event_now.Add(new List<string> { "20", "115|2|" + ShijiaIndex + "@0@null|32@" + priceText + "@" + pickedOffer.Split('@')[0] + "|0" });
            }
        }
        else
        {
            // Counts the target clan's members in both lists; the GetRanom(30) roll must fall
            // below a + 3, so a = 7 gives 10.
            int a = Mainload.Member_other[int.Parse(pickedOffer.Split('@')[0])].Count + Mainload.Member_Other_qu[int.Parse(pickedOffer.Split('@')[0])].Count;
            if (TrueRandom.GetRanom(30) >= a + 3)
            {
                return;
            }

            // "null" means no acting member, and nothing is queued.
            string sideA = FormulaData.MemberZhuDongAutoEvent();
            if (sideA != "null")
            {
                // 计算购物价格
                int price = Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split('|')[0]) * ((float)(TrueRandom.GetRanom(4) + 7) / 10f));
                // Price is field 11 times (GetRanom(4) + 7) / 10, rounded up: 1200 with a roll of
                // 2 gives 1080.
                string priceText = price.ToString();

                // 生成事件
                Mainload.Event_now.Add(new List<string> { "20", "115|" + sideA + "|" + ShijiaIndex + "@0@null|32@" + priceText + "@" + pickedOffer.Split('@')[0] + "|0" });
            }
        }
    }
}
