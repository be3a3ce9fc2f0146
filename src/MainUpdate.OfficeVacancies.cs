/*
 * Fills one vacant office post, given as province, city, rank and post, for rank 2 at province
 * level or ranks 4, 5 and 6 in the capital, and does nothing for other combinations. Each handled
 * case runs the same cascade. First, the first family member holding a matching office code may be
 * offered the post on a roll below 60. Otherwise, one member of a random faction takes it
 * directly; failing that, the family member is offered it without a roll. As a last resort a table
 * of lower posts is scanned, one entry per frame, for the holder with the largest number after the
 * '|' of their office string. Offers to the family go through event 70: they are resolved at once
 * when that event's auto id is in Mainload.ZuZhangJueCeID_now, and queued on Mainload.Event_now
 * otherwise. Faction and unaffiliated appointees are written straight into the shared Mainload
 * tables, with their old post vacated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine;
using Steamworks;
using Encoding = System.Text.Encoding;
using Random = UnityEngine.Random;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// Runs as a coroutine. Only the last-resort scans yield, once per scanned entry, so a call
    /// that reaches a scan spans as many frames as that table has entries, while the earlier steps
    /// finish within the first frame. Combinations not matched below fall through and end the
    /// coroutine with no change: a city index other than -1, a province-level rank other than 2, or
    /// a capital rank outside 4 to 6.
    /// </summary>
    private IEnumerator GuanChange_AutoB(List<int> GuanData)
    {
        // GuanData is read by position, so it needs at least four entries. Entry 0 is the province
        // index, with -1 meaning none. Entry 1 is the city index, also -1 for none. Entry 2 is the
        // rank level and entry 3 is the post index. Every refusal key and event code below is
        // built from these four values in this order.
        int 省 = GuanData[0];
        int 城 = GuanData[1];
        // The rank level selects the office code that candidates must hold, which is
        // "5@<rank>@0@-1@-1" everywhere except capital rank 4 post 6. It also selects the row of
        // Mainload.AllShenFenData[5] whose column 1 is parsed and passed to ShijiaOtherLvSW.
        int 官位等级 = GuanData[2];
        // The post index is used directly as a slot in a Guan_JingCheng row and as slot 官位 + 1 of
        // a province's row 0. It also picks the post's display name out of the '|'-separated names
        // in AllText.Text_AllShenFen[5][rank].
        int 官位 = GuanData[3];

        // 若为州级官职（无县）
        if (省 != -1 && 城 == -1)
        {
            // At province level only rank 2 is filled. Its last-resort candidates are the holders
            // of this same province's county posts.
            if (官位等级 == 2)
            {
                // 本家同级官员
                int 索引_尚书 = -1;

                // 遍历本家成员
                for (int k = 0; k < Mainload.Member_now.Count; k++)
                {
                    // A family member's office string sits in field 12 as "<code>|<number>". Only
                    // the part before '|' must equal the code, so the number does not matter here,
                    // and the first match in list order is taken.
                    if (Mainload.Member_now[k][12].Split('|')[0] == "5@2@0@-1@-1")
                    {
                        // Only the index is kept. The member's id in field 0 is read again each
                        // time it is needed for the refusal key and the event text.
                        索引_尚书 = k;
                        break;
                    }
                }

                // 任职开关
                bool 尚书任职开关 = false;

                // 若随机值低于60、本家官员存在且未拒绝过此任命
                if (TrueRandom.GetRanom(100) < 60 && 索引_尚书 >= 0 &&
                    !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_尚书][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                {
                    // 若该事件已设为自动处理
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                    {
                        // Event 70 is resolved immediately with owner -1, the member's Member_now
                        // index and the post code prefixed with "1@". Every family branch in this
                        // method uses this same argument shape, so a change to the event format
                        // has to be made in all of them.
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_尚书, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                    }
                    else
                    {
                        // Worked example: for rank 2, post 3, province 4, city -1 and a member id
                        // "abc", the concatenation yields "70|-1@0@abc|null|1@5@2@3@4@-1|0" under
                        // type "20". The refusal key checked above for that member is
                        // "abc|5@2@3@4@-1".
                        Mainload.Event_now.Add(new List<string>() {
                        "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_尚书][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                             });
                    }

                    // 任职开关打开
                    尚书任职开关 = true;
                }

                // 若任职开关关闭
                if (!尚书任职开关)
                {
                    // 随机势力索引
                    int 随机势力 = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    // 若该势力存续
                    if (Mainload.ShiJia_Now[随机势力][0] == "0")
                    {
                        // 遍历武将
                        for (int j = TrueRandom.GetRanom(2); j < Mainload.Member_other[随机势力].Count; j += 2)
                        {
                            // 若为同级官员
                            if (Mainload.Member_other[随机势力][j][9].Split('|')[0] == "5@2@0@-1@-1")
                            {
                                // 80%概率添加后天状态
                                if (TrueRandom.GetRanom(100) < 80)
                                {
                                    // 80%为建功立业，否则为扬名立万
                                    if (TrueRandom.GetRanom(100) < 80)
                                        FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 11);
                                    else
                                        FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 14);
                                }

                                // 官职设置
                                FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 随机势力, j, true);

                                // 势力等级更新
                                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 随机势力);

                                // 任职开关打开
                                尚书任职开关 = true;

                                // The walk starts at GetRanom(2) and steps by 2, so only every
                                // other member of the faction is visited. It stops at the first
                                // one whose field 9 code matches, which means at most one faction
                                // member is appointed this way per call. If none match, or the
                                // faction's entry 0 is not "0", the switch stays off and the
                                // unconditional family offer below gets its turn.
                                break;
                            }
                        }
                    }
                }

                // 若任职开关关闭、本家官员存在且未拒绝过此任命
                if (!尚书任职开关 && 索引_尚书 >= 0 &&
                    !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_尚书][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                {
                    // 若该事件已设为自动处理
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                    {
                        // This second offer drops the roll below 60. A family member who holds the
                        // code and has not refused this exact post is therefore offered it
                        // whenever the random faction pick has failed.
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_尚书, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                    }
                    else
                    {
                        // The queued entry matches the first offer's format. Because the refusal
                        // key joins the member id to the full post code, a refusal of one post
                        // does not block offers of other posts.
                        Mainload.Event_now.Add(new List<string>() {
                        "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_尚书][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                             });
                    }

                    // 任职开关打开
                    尚书任职开关 = true;
                }

                // 若任职开关关闭
                if (!尚书任职开关)
                {
                    // Stays -1 when no county holder qualifies, and the apply step then skips the
                    // appointment entirely.
                    int 县位置 = -1;
                    // -2 is the no-owner value, the same number written into vacated slots as
                    // "-2|null". A slot still holding it at the end matches none of the owner
                    // branches.
                    int 势力位置 = -2;
                    int 武将位置 = -1;
                    // The chosen member's id is kept next to the index because the member lists
                    // can change while this coroutine is suspended between frames. The apply step
                    // compares the two to detect that.
                    string 武将ID_快速判定 = "null";
                    // Starts far below any expected score, so the first qualifying holder found is
                    // taken. A later holder replaces it only with a strictly larger number, so on
                    // a tie the earlier county keeps the pick. Example: county holders scoring 3,
                    // 7 and 7 leave the second one chosen.
                    int 临时加成 = -999999999;

                    // 遍历本州各县
                    for (int j = 1; j < Mainload.CityData_now[省].Count; j++)
                    {
                        // 获取官位所属的势力位置
                        int myInt = int.Parse(Mainload.CityData_now[省][j][0].Split('|')[0]);
                        // 获取官位武将ID
                        string myString = Mainload.CityData_now[省][j][0].Split('|')[1];
                        // 如果为玩家
                        if (myInt == -1)
                        {
                            // Each county row's slot 0 reads "<owner>|<id>". Owner -1 means the
                            // family, -100 an unaffiliated member and 0 or more a faction index;
                            // any other owner, such as -2, is skipped. An id not found in
                            // Member_now leaves the current choice unchanged.
                            for (int i = 0; i < Mainload.Member_now.Count; i++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_now[i][0])
                                {
                                    // 如果已选者更高或拒绝过此任命，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_now[i][12].Split('|')[1]) ||
                                        Mainload.RefuseRenMingData.Contains(Mainload.Member_now[i][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                                        break;

                                    // Row j of CityData_now[省] is stored as county j - 1 because
                                    // row 0 holds the province's own posts, and the apply step
                                    // adds 1 back when clearing. Example: a pick at row 3 stores 2
                                    // here and later clears CityData_now[省][3][0].
                                    县位置 = j - 1;
                                    势力位置 = myInt;
                                    武将位置 = i;
                                    武将ID_快速判定 = myString;
                                    // A family holder's score is the integer after '|' in field
                                    // 12. It must parse as an int or the coroutine throws.
                                    临时加成 = int.Parse(Mainload.Member_now[i][12].Split('|')[1]);
                                    break;
                                }
                            }
                        }
                        // 如果是势力武将
                        else if (myInt >= 0)
                        {
                            // Faction holders are searched in Member_other at the faction index
                            // given by the owner number. Unlike the family branch, no refusal
                            // check applies to them.
                            for (int k = 0; k < Mainload.Member_other[myInt].Count; k++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_other[myInt][k][0])
                                {
                                    // 如果已选者更高，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]))
                                        break;

                                    // The same four values are saved in every owner branch, so the
                                    // apply step can tell which list 武将位置 indexes from 势力位置 alone.
                                    县位置 = j - 1;
                                    势力位置 = myInt;
                                    武将位置 = k;
                                    武将ID_快速判定 = myString;
                                    临时加成 = int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]);
                                    break;
                                }
                            }
                        }
                        // 如果是在野武将
                        else if (myInt == -100)
                        {
                            // Unaffiliated holders come from Member_Hanmen and, like faction
                            // members, are scored by the number after '|' in field 9.
                            for (int k = 0; k < Mainload.Member_Hanmen.Count; k++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_Hanmen[k][0])
                                {
                                    // 如果已选者更高，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]))
                                        break;

                                    // Keeping 势力位置 at -100 routes the apply step to direct table
                                    // edits instead of GuanZhi_Get.
                                    县位置 = j - 1;
                                    势力位置 = myInt;
                                    武将位置 = k;
                                    武将ID_快速判定 = myString;
                                    临时加成 = int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]);
                                    break;
                                }
                            }
                        }

                        // 若遍历到最后一项
                        if (j >= Mainload.CityData_now[省].Count - 1)
                        {
                            // Entered only on the last county row, so the chosen holder is applied
                            // once. The loop then ends after this iteration's yield, since j is
                            // already the last index. If the province has no county rows the loop
                            // body never runs and nothing is appointed.
                            StopCoroutine("GuanChange_AutoB");

                            // 若已选出人选
                            if (县位置 != -1)
                            {
                                // 若为玩家
                                if (势力位置 == -1)
                                {
                                    // 若索引未越界
                                    if (武将位置 < Mainload.Member_now.Count)
                                    {
                                        // 若武将不一致则重新查找索引
                                        if (武将ID_快速判定 != Mainload.Member_now[武将位置][0])
                                            武将位置 = FormulaData.Get_Memberindex(-1, 0, 武将ID_快速判定);
                                    }
                                    else
                                    {
                                        // An index past the end of the list means members were
                                        // removed during the scan, so the member is located again
                                        // by its saved id. A result below 0 cancels the
                                        // appointment.
                                        武将位置 = FormulaData.Get_Memberindex(-1, 0, 武将ID_快速判定);
                                    }

                                    // 若不为-1，设置
                                    if (武将位置 >= 0)
                                    {
                                        // 若该事件已设为自动处理
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                                        {
                                            // The index passed here is the checked one from the
                                            // lines above, which can differ from the one recorded
                                            // during the scan.
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 武将位置, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                                        }
                                        else
                                        {
                                            // The queued event names the member by the saved id
                                            // rather than by index, so the entry does not depend
                                            // on list positions.
                                            Mainload.Event_now.Add(new List<string>() {
                                            "20", "70|" + -1 + "@" + 0 + "@" + 武将ID_快速判定 + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                            });
                                        }
                                    }
                                }
                                // 如果为在野武将
                                else if (势力位置 == -100)
                                {
                                    // 若索引未越界
                                    if (武将位置 < Mainload.Member_Hanmen.Count)
                                    {
                                        // 若武将不一致则重新查找索引
                                        if (武将ID_快速判定 != Mainload.Member_Hanmen[武将位置][0])
                                            武将位置 = FormulaData.Get_Memberindex(-100, 0, 武将ID_快速判定);
                                    }
                                    else
                                    {
                                        // Recovery works as for family members, passing -100 as
                                        // the owner value, the same value this list carries in the
                                        // county rows.
                                        武将位置 = FormulaData.Get_Memberindex(-100, 0, 武将ID_快速判定);
                                    }

                                    // 若不为-1，设置
                                    if (武将位置 >= 0)
                                    {
                                        // 设置官职
                                        Mainload.Member_Hanmen[武将位置][9] = "5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0";

                                        // 设置地方官职
                                        Mainload.CityData_now[省][0][官位 + 1] = 势力位置 + "|" + Mainload.Member_Hanmen[武将位置][0];

                                        // 清空原县官位
                                        Mainload.CityData_now[省][县位置 + 1][0] = "-2|null";

                                        // 信息显示
                                        string 提示信息 = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(-100, false))
                                                                                                            .Replace("~", Mainload.Member_Hanmen[武将位置][2].Split('|')[0])
                                                                                                            .Replace("^", AllText.Text_AllShenFen[5][官位等级][Mainload.SetData[4]].Split('|')[官位].Replace("@", AllText.Text_City[省][Mainload.SetData[4]].Split('~')[0]));
                                        // By now the member's field 9 holds the new code with
                                        // score 0, province slot 官位 + 1 reads "-100|<id>", and the
                                        // county row they left reads "-2|null", so that county
                                        // post is open for a later fill. The tip fills template
                                        // 378 as follows: "|" becomes the -100 owner name, "~"
                                        // becomes the first part of the member's field 2, and "^"
                                        // becomes the post name with its "@" replaced by the first
                                        // '~' part of the province text.
                                        Mainload.Event_Tip.Add(new List<string>() {
                                           "0", "null", 提示信息, "0"
                                        });
                                    }
                                }
                                // 如果为势力武将
                                else if (势力位置 >= 0)
                                {
                                    // 若索引未越界
                                    if (武将位置 < Mainload.Member_other[势力位置].Count)
                                    {
                                        // 若武将不一致则重新查找索引
                                        if (武将ID_快速判定 != Mainload.Member_other[势力位置][武将位置][0])
                                            武将位置 = FormulaData.Get_Memberindex(势力位置, 0, 武将ID_快速判定);
                                    }
                                    else
                                    {
                                        // Once the index is resolved, field 9's code is split on
                                        // '@'. For example "5@3@1@4@7|12" gives DataN2 = 5, 3, 1,
                                        // 4, 7, so GuanZhi_Null receives 3, 1, 4, 7 and vacates
                                        // the county post before GuanZhi_Get assigns the province
                                        // post. Vacating first keeps the member from holding two
                                        // posts.
                                        武将位置 = FormulaData.Get_Memberindex(势力位置, 0, 武将ID_快速判定);
                                    }

                                    // 若不为-1，设置
                                    if (武将位置 >= 0)
                                    {
                                        // 80%概率添加后天状态
                                        if (TrueRandom.GetRanom(100) < 80)
                                        {
                                            // 80%为建功立业，否则为扬名立万
                                            if (TrueRandom.GetRanom(100) < 80)
                                                FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 11);
                                            else
                                                FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 14);
                                        }

                                        // 解析字符串
                                        string[] DataN2 = Mainload.Member_other[势力位置][武将位置][9].Split('|')[0].Split('@');

                                        // 先移除本职位
                                        FormulaData.GuanZhi_Null(int.Parse(DataN2[1]), int.Parse(DataN2[2]), int.Parse(DataN2[3]), int.Parse(DataN2[4]), Mainload.Member_other[势力位置][武将位置][2].Split('|')[0], 2, 武将位置);

                                        // 官职设置
                                        FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 势力位置, 武将位置, true);

                                        // 势力等级更新
                                        FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 势力位置);
                                    }
                                }
                            }
                        }

                        // Yields once per county row. Other code may edit the Mainload lists
                        // between rows, which is why the family, unaffiliated and faction picks
                        // above are re-checked by id before use.
                        yield return null;
                    }
                }
            }
        }
        // 若为京官（无州无县）
        else if (省 == -1 && 城 == -1)
        {
            // Capital posts carry -1 for both province and city, so every post code built in this
            // branch ends in "@-1@-1". Rank 4 is split on post 6, which uses a different candidate
            // code and scan table from the other rank-4 posts.
            if (官位等级 == 4)
            {
                // Posts other than 6 look for holders of "5@4@0@-1@-1". As a last resort they
                // promote the holder of slot 1 in some province's row 0, which is the slot the
                // rank-2 branch writes when the post index is 0.
                if (官位 != 6)
                {
                    // 本家同级官员
                    int 索引_大理寺正 = -1;

                    // 遍历本家成员
                    for (int k = 0; k < Mainload.Member_now.Count; k++)
                    {
                        // As at province level, only the part of field 12 before '|' is compared,
                        // and the first family member in list order wins.
                        if (Mainload.Member_now[k][12].Split('|')[0] == "5@4@0@-1@-1")
                        {
                            索引_大理寺正 = k;
                            break;
                        }
                    }

                    // 任职开关
                    bool 大理寺正任职开关 = false;

                    // 若随机值低于60、本家官员存在且未拒绝过此任命
                    if (TrueRandom.GetRanom(100) < 60 && 索引_大理寺正 >= 0 &&
                        !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_大理寺正][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                    {
                        // 若该事件已设为自动处理
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                        {
                            // The call has the same shape as the province case. Example: post 3
                            // sends "1@5@4@3@-1@-1".
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_大理寺正, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                        }
                        else
                        {
                            // Queued form: "70|-1@0@<id>|null|1@5@4@<post>@-1@-1|0" under type
                            // "20".
                            Mainload.Event_now.Add(new List<string>() {
                            "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_大理寺正][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                 });
                        }

                        // 任职开关打开
                        大理寺正任职开关 = true;
                    }

                    // 若任职开关关闭
                    if (!大理寺正任职开关)
                    {
                        // 随机势力索引
                        int 随机势力 = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                        // 若该势力存续
                        if (Mainload.ShiJia_Now[随机势力][0] == "0")
                        {
                            // 遍历武将
                            for (int j = TrueRandom.GetRanom(2); j < Mainload.Member_other[随机势力].Count; j += 2)
                            {
                                // 若为同级官员
                                if (Mainload.Member_other[随机势力][j][9].Split('|')[0] == "5@4@0@-1@-1")
                                {
                                    // 80%概率添加后天状态
                                    if (TrueRandom.GetRanom(100) < 80)
                                    {
                                        // 80%为建功立业，否则为扬名立万
                                        if (TrueRandom.GetRanom(100) < 80)
                                            FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 11);
                                        else
                                            FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 14);
                                    }

                                    // 官职设置
                                    FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 随机势力, j, true);

                                    // 势力等级更新
                                    FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 随机势力);

                                    // 任职开关打开
                                    大理寺正任职开关 = true;

                                    // Ends the every-other-member walk at the first rank-4 code
                                    // holder. The faction's level update reads column 1 of
                                    // AllShenFenData[5][4].
                                    break;
                                }
                            }
                        }
                    }

                    // 若任职开关关闭、本家官员存在且未拒绝过此任命
                    if (!大理寺正任职开关 && 索引_大理寺正 >= 0 &&
                        !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_大理寺正][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                    {
                        // 若该事件已设为自动处理
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                        {
                            // This unconditional family offer is reached when the roll failed,
                            // when the random faction had no matching member, or when its entry 0
                            // was not "0".
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_大理寺正, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                        }
                        else
                        {
                            // A refused member is filtered out by the condition above, so this
                            // entry is added only for members who have not turned down this exact
                            // post.
                            Mainload.Event_now.Add(new List<string>() {
                            "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_大理寺正][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                 });
                        }

                        // 任职开关打开
                        大理寺正任职开关 = true;
                    }

                    // 若任职开关关闭
                    if (!大理寺正任职开关)
                    {
                        // There is no county index here. 城位置 records which province's slot 1 the
                        // chosen holder occupied, so that slot can be cleared afterwards.
                        int 势力位置 = -2;
                        int 武将位置 = -1;
                        int 城位置 = -1;
                        // The same strictly-greater rule applies, so among equal scores the lowest
                        // province index wins.
                        int 临时加成 = -999999999;

                        // 遍历各州
                        for (int j = 0; j < Mainload.CityData_now.Count; j++)
                        {
                            // 获取官位所属的势力位置
                            int myInt = int.Parse(Mainload.CityData_now[j][0][1].Split('|')[0]);
                            // 获取官位武将ID
                            string myString = Mainload.CityData_now[j][0][1].Split('|')[1];
                            // 如果为玩家
                            if (myInt == -1)
                            {
                                // Province slot 1 uses the "<owner>|<id>" layout of the county
                                // rows. Family holders also need a score above the current best
                                // and no refusal of this post.
                                for (int i = 0; i < Mainload.Member_now.Count; i++)
                                {
                                    // 查找ID
                                    if (myString == Mainload.Member_now[i][0])
                                    {
                                        // 如果已选者更高或拒绝过此任命，跳过
                                        if (临时加成 >= int.Parse(Mainload.Member_now[i][12].Split('|')[1]) ||
                                            Mainload.RefuseRenMingData.Contains(Mainload.Member_now[i][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                                            break;

                                        // A refused or lower-scoring family holder breaks out
                                        // before these assignments, leaving the earlier choice in
                                        // place.
                                        势力位置 = myInt;
                                        武将位置 = i;
                                        城位置 = j;
                                        临时加成 = int.Parse(Mainload.Member_now[i][12].Split('|')[1]);
                                        break;
                                    }
                                }
                            }
                            // 如果是在野武将
                            else if (myInt == -100)
                            {
                                // Unaffiliated holders are checked before faction holders here.
                                // The order has no effect on the result, since each slot has
                                // exactly one owner value.
                                for (int k = 0; k < Mainload.Member_Hanmen.Count; k++)
                                {
                                    // 查找ID
                                    if (myString == Mainload.Member_Hanmen[k][0])
                                    {
                                        // 如果已选者更高，跳过
                                        if (临时加成 >= int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]))
                                            break;

                                        // 城位置 is the province index j itself, because this scan
                                        // walks the provinces from 0 to the last.
                                        势力位置 = myInt;
                                        武将位置 = k;
                                        城位置 = j;
                                        临时加成 = int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]);
                                        break;
                                    }
                                }
                            }
                            // 如果是势力武将
                            else if (myInt >= 0)
                            {
                                // Faction holders of a province slot are scored by the number
                                // after '|' in field 9, with no refusal check.
                                for (int k = 0; k < Mainload.Member_other[myInt].Count; k++)
                                {
                                    // 查找ID
                                    if (myString == Mainload.Member_other[myInt][k][0])
                                    {
                                        // 如果已选者更高，跳过
                                        if (临时加成 >= int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]))
                                            break;

                                        // Only a strictly larger score replaces the current
                                        // choice.
                                        势力位置 = myInt;
                                        武将位置 = k;
                                        城位置 = j;
                                        临时加成 = int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]);
                                        break;
                                    }
                                }
                            }

                            // 若遍历到最后一项
                            if (j >= Mainload.CityData_now.Count - 1)
                            {
                                // Runs on the last province. If 势力位置 is still -2, none of the
                                // branches below match and the post stays vacant.
                                StopCoroutine("GuanChange_AutoB");

                                // 若为玩家
                                if (势力位置 == -1)
                                {
                                    // 若该事件已设为自动处理
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                                    {
                                        // Passes the family index recorded during the province
                                        // scan.
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 武将位置, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                                    }
                                    else
                                    {
                                        // The event text takes the member id from field 0 of
                                        // Member_now at the recorded index.
                                        Mainload.Event_now.Add(new List<string>() {
                                        "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[武将位置][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                        });
                                    }
                                }
                                // 如果为在野武将
                                else if (势力位置 == -100)
                                {
                                    // 设置官职
                                    Mainload.Member_Hanmen[武将位置][9] = "5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0";

                                    // 设置京城官职
                                    Mainload.Guan_JingCheng[0][官位] = 势力位置 + "|" + Mainload.Member_Hanmen[武将位置][0];

                                    // Before this line the rank-4 capital table Guan_JingCheng[0]
                                    // is given "-100|<id>" at the post index. Only this branch
                                    // also resets field 16 of the promoted unaffiliated member to
                                    // "0"; the other unaffiliated promotions in this method leave
                                    // that field unchanged.
                                    Mainload.Member_Hanmen[武将位置][16] = "0";

                                    // 清空原州官位
                                    Mainload.CityData_now[城位置][0][1] = "-2|null";

                                    // 信息显示
                                    string 提示信息 = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(-100, false))
                                                                                                        .Replace("~", Mainload.Member_Hanmen[武将位置][2].Split('|')[0])
                                                                                                        .Replace("^", AllText.Text_AllShenFen[5][官位等级][Mainload.SetData[4]].Split('|')[官位]);
                                    // The vacated province slot now reads "-2|null". The tip uses
                                    // the plain post name, because capital names have no "@"
                                    // placeholder to fill.
                                    Mainload.Event_Tip.Add(new List<string>() {
                                       "0", "null", 提示信息, "0"
                                    });
                                }

                                // 如果为势力武将
                                if (势力位置 >= 0)
                                {
                                    // 80%概率添加后天状态
                                    if (TrueRandom.GetRanom(100) < 80)
                                    {
                                        // 80%为建功立业，否则为扬名立万
                                        if (TrueRandom.GetRanom(100) < 80)
                                            FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 11);
                                        else
                                            FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 14);
                                    }

                                    // 解析字符串
                                    string[] DataN2 = Mainload.Member_other[势力位置][武将位置][9].Split('|')[0].Split('@');

                                    // 先移除本职位
                                    FormulaData.GuanZhi_Null(int.Parse(DataN2[1]), int.Parse(DataN2[2]), int.Parse(DataN2[3]), int.Parse(DataN2[4]), Mainload.Member_other[势力位置][武将位置][2].Split('|')[0], 2, 武将位置);

                                    // 官职设置
                                    FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 势力位置, 武将位置, true);

                                    // 势力等级更新
                                    FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 势力位置);
                                }
                            }

                            // One frame per province, so a call on a map with many provinces spans
                            // that many frames before the pick is applied.
                            yield return null;
                        }
                    }
                }
                else
                {
                    // 本家下级官员
                    int 索引_令史 = -1;

                    // 遍历本家成员
                    for (int k = 0; k < Mainload.Member_now.Count; k++)
                    {
                        // Post 6 looks for family members holding "5@3@2@-1@-1", a rank-3 post-2
                        // code, instead of a rank-4 code.
                        if (Mainload.Member_now[k][12].Split('|')[0] == "5@3@2@-1@-1")
                        {
                            // The first match in Member_now order is the one offered.
                            索引_令史 = k;
                            break;
                        }
                    }

                    // 任职开关
                    bool 令史任职开关 = false;

                    // 若随机值低于60、本家官员存在且未拒绝过此任命
                    if (TrueRandom.GetRanom(100) < 60 && 索引_令史 >= 0 &&
                        !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_令史][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                    {
                        // 若该事件已设为自动处理
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                        {
                            // The post code sent is still the rank-4 one, "1@5@4@6@-1@-1",
                            // although the candidate was found by the rank-3 code.
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_令史, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                        }
                        else
                        {
                            // The refusal key is likewise built from rank 4 and post 6, so a
                            // refusal recorded for this offer blocks only this post.
                            Mainload.Event_now.Add(new List<string>() {
                            "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_令史][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                 });
                        }

                        // 任职开关打开
                        令史任职开关 = true;
                    }

                    // 若任职开关关闭
                    if (!令史任职开关)
                    {
                        // 随机势力索引
                        int 随机势力 = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                        // 若该势力存续
                        if (Mainload.ShiJia_Now[随机势力][0] == "0")
                        {
                            // 遍历武将
                            for (int j = TrueRandom.GetRanom(2); j < Mainload.Member_other[随机势力].Count; j += 2)
                            {
                                // 若为下级官员
                                if (Mainload.Member_other[随机势力][j][9].Split('|')[0] == "5@3@2@-1@-1")
                                {
                                    // 80%概率添加后天状态
                                    if (TrueRandom.GetRanom(100) < 80)
                                    {
                                        // 80%为建功立业，否则为扬名立万
                                        if (TrueRandom.GetRanom(100) < 80)
                                            FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 11);
                                        else
                                            FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 14);
                                    }

                                    // 官职设置
                                    FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 随机势力, j, true);

                                    // 势力等级更新
                                    FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 随机势力);

                                    // 任职开关打开
                                    令史任职开关 = true;

                                    // A faction member holding "5@3@2@-1@-1" takes post 6
                                    // directly. The level update still reads the rank-4 row,
                                    // AllShenFenData[5][4].
                                    break;
                                }
                            }
                        }
                    }

                    // 若任职开关关闭、本家官员存在且未拒绝过此任命
                    if (!令史任职开关 && 索引_令史 >= 0 &&
                        !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_令史][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                    {
                        // 若该事件已设为自动处理
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                        {
                            // This unconditional offer applies whenever the random faction pick
                            // found no one.
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_令史, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                        }
                        else
                        {
                            // Same queued format as the first post-6 offer.
                            Mainload.Event_now.Add(new List<string>() {
                            "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_令史][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                 });
                        }

                        // 任职开关打开
                        令史任职开关 = true;
                    }

                    // 若任职开关关闭
                    if (!令史任职开关)
                    {
                        // 槽位 records which KingCityData_now entry the chosen holder occupied, so
                        // it can be cleared when an unaffiliated holder moves up.
                        int 势力位置 = -2;
                        int 武将位置 = -1;
                        int 槽位 = -1;
                        int 临时加成 = -999999999;

                        // 遍历京城官位
                        for (int j = 1; j <= 12; j++)
                        {
                            // 获取官位所属的势力位置
                            int myInt = int.Parse(Mainload.KingCityData_now[j].Split('|')[0]);
                            // 获取官位武将ID
                            string myString = Mainload.KingCityData_now[j].Split('|')[1];
                            // 如果为玩家
                            if (myInt == -1)
                            {
                                // Entries 1 to 12 of KingCityData_now are read as "<owner>|<id>".
                                // The bound is fixed at 12, so the list must have at least 13
                                // entries.
                                for (int i = 0; i < Mainload.Member_now.Count; i++)
                                {
                                    // 查找ID
                                    if (myString == Mainload.Member_now[i][0])
                                    {
                                        // 如果已选者更高或拒绝过此任命，跳过
                                        if (临时加成 >= int.Parse(Mainload.Member_now[i][12].Split('|')[1]) ||
                                            Mainload.RefuseRenMingData.Contains(Mainload.Member_now[i][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                                            break;

                                        // The family choice records the owner, the Member_now
                                        // index and the KingCityData_now slot.
                                        势力位置 = myInt;
                                        武将位置 = i;
                                        槽位 = j;
                                        临时加成 = int.Parse(Mainload.Member_now[i][12].Split('|')[1]);
                                        break;
                                    }
                                }
                            }
                            // 如果是在野武将
                            else if (myInt == -100)
                            {
                                // Unaffiliated holders of a KingCityData_now entry are matched by
                                // id in Member_Hanmen.
                                for (int k = 0; k < Mainload.Member_Hanmen.Count; k++)
                                {
                                    // 查找ID
                                    if (myString == Mainload.Member_Hanmen[k][0])
                                    {
                                        // 如果已选者更高，跳过
                                        if (临时加成 >= int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]))
                                            break;

                                        // Ties keep the earlier slot, because only a strictly
                                        // larger score reaches these assignments.
                                        势力位置 = myInt;
                                        武将位置 = k;
                                        槽位 = j;
                                        临时加成 = int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]);
                                        break;
                                    }
                                }
                            }
                            // 如果是势力武将
                            else if (myInt >= 0)
                            {
                                // Faction holders are matched in Member_other at the owner's
                                // faction index.
                                for (int k = 0; k < Mainload.Member_other[myInt].Count; k++)
                                {
                                    // 查找ID
                                    if (myString == Mainload.Member_other[myInt][k][0])
                                    {
                                        // 如果已选者更高，跳过
                                        if (临时加成 >= int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]))
                                            break;

                                        // For example, if slots 2 and 5 are held by scores 4 and
                                        // 9, slot 5 ends up in 槽位.
                                        势力位置 = myInt;
                                        武将位置 = k;
                                        槽位 = j;
                                        临时加成 = int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]);
                                        break;
                                    }
                                }
                            }

                            // 若遍历到最后一项
                            if (j >= 12)
                            {
                                // Runs once, when j reaches 12. The chosen holder is applied in
                                // the steps that follow.
                                StopCoroutine("GuanChange_AutoB");

                                // 若为玩家
                                if (势力位置 == -1)
                                {
                                    // 若该事件已设为自动处理
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                                    {
                                        // Uses the family index recorded during the
                                        // KingCityData_now scan.
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 武将位置, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                                    }
                                    else
                                    {
                                        // The queued post code is "1@5@4@6@-1@-1".
                                        Mainload.Event_now.Add(new List<string>() {
                                        "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[武将位置][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                        });
                                    }
                                }
                                // 如果为在野武将
                                else if (势力位置 == -100)
                                {
                                    // 设置官职
                                    Mainload.Member_Hanmen[武将位置][9] = "5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0";

                                    // 设置京城官职
                                    Mainload.Guan_JingCheng[0][官位] = 势力位置 + "|" + Mainload.Member_Hanmen[武将位置][0];

                                    // 清空原官位
                                    Mainload.KingCityData_now[槽位] = "-2|null";

                                    // 信息显示
                                    string 提示信息 = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(-100, false))
                                                                                                        .Replace("~", Mainload.Member_Hanmen[武将位置][2].Split('|')[0])
                                                                                                        .Replace("^", AllText.Text_AllShenFen[5][官位等级][Mainload.SetData[4]].Split('|')[官位]);
                                    // The unaffiliated holder is written to Guan_JingCheng[0] at
                                    // slot 6, since 官位 is 6 in this branch. The KingCityData_now
                                    // entry they held now reads "-2|null".
                                    Mainload.Event_Tip.Add(new List<string>() {
                                       "0", "null", 提示信息, "0"
                                    });
                                }

                                // 如果为势力武将
                                if (势力位置 >= 0)
                                {
                                    // 80%概率添加后天状态
                                    if (TrueRandom.GetRanom(100) < 80)
                                    {
                                        // 80%为建功立业，否则为扬名立万
                                        if (TrueRandom.GetRanom(100) < 80)
                                            FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 11);
                                        else
                                            FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 14);
                                    }

                                    // 解析字符串
                                    string[] DataN2 = Mainload.Member_other[势力位置][武将位置][9].Split('|')[0].Split('@');

                                    // 先移除本职位
                                    FormulaData.GuanZhi_Null(int.Parse(DataN2[1]), int.Parse(DataN2[2]), int.Parse(DataN2[3]), int.Parse(DataN2[4]), Mainload.Member_other[势力位置][武将位置][2].Split('|')[0], 2, 武将位置);

                                    // 官职设置
                                    FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 势力位置, 武将位置, true);

                                    // 势力等级更新
                                    FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 势力位置);
                                }
                            }

                            // One frame per KingCityData_now entry, 12 frames in all.
                            yield return null;
                        }
                    }
                }
            }
            else if (官位等级 == 5)
            {
                // 本家同级官员
                int 索引_侍郎 = -1;

                // 遍历本家成员
                for (int k = 0; k < Mainload.Member_now.Count; k++)
                {
                    // Rank 5 runs the same cascade with code "5@5@0@-1@-1". Its last resort
                    // promotes holders from Guan_JingCheng[0], the table that rank-4 appointments
                    // write.
                    if (Mainload.Member_now[k][12].Split('|')[0] == "5@5@0@-1@-1")
                    {
                        // The first family member in list order holding the rank-5 code is the one
                        // offered.
                        索引_侍郎 = k;
                        break;
                    }
                }

                // 任职开关
                bool 侍郎任职开关 = false;

                // 若随机值低于60、本家官员存在且未拒绝过此任命
                if (TrueRandom.GetRanom(100) < 60 && 索引_侍郎 >= 0 &&
                    !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_侍郎][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                {
                    // 若该事件已设为自动处理
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                    {
                        // Example post code for post 2: "1@5@5@2@-1@-1".
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_侍郎, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                    }
                    else
                    {
                        // Queued under type "20" with the member's id.
                        Mainload.Event_now.Add(new List<string>() {
                        "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_侍郎][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                             });
                    }

                    // 任职开关打开
                    侍郎任职开关 = true;
                }

                // 若任职开关关闭
                if (!侍郎任职开关)
                {
                    // 随机势力索引
                    int 随机势力 = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    // 若该势力存续
                    if (Mainload.ShiJia_Now[随机势力][0] == "0")
                    {
                        // 遍历武将
                        for (int j = TrueRandom.GetRanom(2); j < Mainload.Member_other[随机势力].Count; j += 2)
                        {
                            // 若为同级官员
                            if (Mainload.Member_other[随机势力][j][9].Split('|')[0] == "5@5@0@-1@-1")
                            {
                                // 80%概率添加后天状态
                                if (TrueRandom.GetRanom(100) < 80)
                                {
                                    // 80%为建功立业，否则为扬名立万
                                    if (TrueRandom.GetRanom(100) < 80)
                                        FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 11);
                                    else
                                        FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 14);
                                }

                                // 官职设置
                                FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 随机势力, j, true);

                                // 势力等级更新
                                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 随机势力);

                                // 顺势发任命信息
                                string 提示信息 = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(随机势力, false))
                                                                                                    .Replace("~", Mainload.Member_other[随机势力][j][2].Split('|')[0])
                                                                                                    .Replace("^", AllText.Text_AllShenFen[5][官位等级][Mainload.SetData[4]].Split('|')[官位]);
                                // Only the rank-5 random faction pick queues a tip. Its "|" is
                                // filled with GetShijiaName(随机势力, false) and its "~" with the
                                // first part of the member's field 2, not with the -100 owner
                                // name.
                                Mainload.Event_Tip.Add(new List<string>() {
                                   "0", "null", 提示信息, "0"
                                });

                                // 任职开关打开
                                侍郎任职开关 = true;

                                // At most one faction member is appointed this way. If none is
                                // found, the unconditional family offer follows.
                                break;
                            }
                        }
                    }
                }

                // 若任职开关关闭、本家官员存在且未拒绝过此任命
                if (!侍郎任职开关 && 索引_侍郎 >= 0 &&
                    !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_侍郎][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                {
                    // 若该事件已设为自动处理
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                    {
                        // The unconditional family offer, checked against the same refusal key.
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_侍郎, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                    }
                    else
                    {
                        // Queued form matches the first rank-5 offer.
                        Mainload.Event_now.Add(new List<string>() {
                        "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_侍郎][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                             });
                    }

                    // 任职开关打开
                    侍郎任职开关 = true;
                }

                // 若任职开关关闭
                if (!侍郎任职开关)
                {
                    // 槽位 is the Guan_JingCheng[0] index that is vacated when an unaffiliated
                    // holder moves up.
                    int 槽位 = -1;
                    int 势力位置 = -2;
                    int 武将位置 = -1;
                    int 临时加成 = -999999999;

                    // 遍历下级京官
                    for (int j = 1; j < Mainload.Guan_JingCheng[0].Count; j++)
                    {
                        // 获取官位所属的势力位置
                        int myInt = int.Parse(Mainload.Guan_JingCheng[0][j].Split('|')[0]);
                        // 获取官位武将ID
                        string myString = Mainload.Guan_JingCheng[0][j].Split('|')[1];
                        // 如果为玩家
                        if (myInt == -1)
                        {
                            // Entries from index 1 of Guan_JingCheng[0] are scanned, so entry 0 is
                            // never a candidate. Family holders also must not have refused this
                            // post.
                            for (int i = 0; i < Mainload.Member_now.Count; i++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_now[i][0])
                                {
                                    // 如果已选者更高或拒绝过此任命，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_now[i][12].Split('|')[1]) ||
                                        Mainload.RefuseRenMingData.Contains(Mainload.Member_now[i][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                                        break;

                                    // A refused family holder or one scoring no higher than the
                                    // best breaks out before these assignments.
                                    槽位 = j;
                                    势力位置 = myInt;
                                    武将位置 = i;
                                    临时加成 = int.Parse(Mainload.Member_now[i][12].Split('|')[1]);
                                    break;
                                }
                            }
                        }
                        // 如果是势力武将
                        else if (myInt >= 0)
                        {
                            // Faction holders of rank-4 capital slots are scored by field 9, with
                            // no refusal check.
                            for (int k = 0; k < Mainload.Member_other[myInt].Count; k++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_other[myInt][k][0])
                                {
                                    // 如果已选者更高，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]))
                                        break;

                                    // For example, with Guan_JingCheng[0] holders scoring 5, 8 and
                                    // 8 at slots 1 to 3, slot 2 is chosen.
                                    槽位 = j;
                                    势力位置 = myInt;
                                    武将位置 = k;
                                    临时加成 = int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]);
                                    break;
                                }
                            }
                        }
                        // 如果是在野武将
                        else if (myInt == -100)
                        {
                            // Unaffiliated holders are matched by id in Member_Hanmen.
                            for (int k = 0; k < Mainload.Member_Hanmen.Count; k++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_Hanmen[k][0])
                                {
                                    // 如果已选者更高，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]))
                                        break;

                                    // A -100 owner sends the apply step down the direct
                                    // Guan_JingCheng edits.
                                    槽位 = j;
                                    势力位置 = myInt;
                                    武将位置 = k;
                                    临时加成 = int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]);
                                    break;
                                }
                            }
                        }

                        // 若遍历到最后一项
                        if (j >= Mainload.Guan_JingCheng[0].Count - 1)
                        {
                            // Runs on the last Guan_JingCheng[0] entry. If that row has one entry
                            // or none, the loop does not run and nothing is appointed.
                            StopCoroutine("GuanChange_AutoB");

                            // 若为玩家
                            if (势力位置 == -1)
                            {
                                // 若该事件已设为自动处理
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                                {
                                    // Passes the family index recorded during the
                                    // Guan_JingCheng[0] scan.
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 武将位置, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                                }
                                else
                                {
                                    // The event names the member by the id at that index.
                                    Mainload.Event_now.Add(new List<string>() {
                                    "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[武将位置][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                    });
                                }
                            }
                            // 如果为势力武将
                            else if (势力位置 >= 0)
                            {
                                // 80%概率添加后天状态
                                if (TrueRandom.GetRanom(100) < 80)
                                {
                                    // 80%为建功立业，否则为扬名立万
                                    if (TrueRandom.GetRanom(100) < 80)
                                        FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 11);
                                    else
                                        FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 14);
                                }

                                // 解析字符串
                                string[] DataN2 = Mainload.Member_other[势力位置][武将位置][9].Split('|')[0].Split('@');

                                // 先移除本职位
                                FormulaData.GuanZhi_Null(int.Parse(DataN2[1]), int.Parse(DataN2[2]), int.Parse(DataN2[3]), int.Parse(DataN2[4]), Mainload.Member_other[势力位置][武将位置][2].Split('|')[0], 2, 武将位置);

                                // 官职设置
                                FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 势力位置, 武将位置, true);

                                // 势力等级更新
                                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 势力位置);
                            }
                            // 如果为在野武将
                            else if (势力位置 == -100)
                            {
                                // 设置官职
                                Mainload.Member_Hanmen[武将位置][9] = "5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0";

                                // 设置京城官职
                                Mainload.Guan_JingCheng[1][官位] = 势力位置 + "|" + Mainload.Member_Hanmen[武将位置][0];
                                // 清空原官位
                                Mainload.Guan_JingCheng[0][槽位] = "-2|null";

                                // 信息显示
                                string 提示信息 = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(-100, false))
                                                                                                    .Replace("~", Mainload.Member_Hanmen[武将位置][2].Split('|')[0])
                                                                                                    .Replace("^", AllText.Text_AllShenFen[5][官位等级][Mainload.SetData[4]].Split('|')[官位]);
                                // The unaffiliated holder moves from Guan_JingCheng[0][槽位] to
                                // Guan_JingCheng[1][官位] with score 0 in field 9, and the old slot
                                // becomes "-2|null", ready for a later rank-4 fill.
                                Mainload.Event_Tip.Add(new List<string>() {
                                   "0", "null", 提示信息, "0"
                                });
                            }
                        }

                        // One frame per Guan_JingCheng[0] entry.
                        yield return null;
                    }
                }
            }
            else if (官位等级 == 6)
            {
                // 本家同级官员
                int 索引_主事 = -1;

                // 遍历本家成员
                for (int k = 0; k < Mainload.Member_now.Count; k++)
                {
                    // Rank 6 runs the same cascade with code "5@6@0@-1@-1". Its last resort
                    // promotes holders from Guan_JingCheng[1], the table that rank-5 appointments
                    // write.
                    if (Mainload.Member_now[k][12].Split('|')[0] == "5@6@0@-1@-1")
                    {
                        // The first match in Member_now order is the one offered.
                        索引_主事 = k;
                        break;
                    }
                }

                // 任职开关
                bool 主事任职开关 = false;

                // 若随机值低于60、本家官员存在且未拒绝过此任命
                if (TrueRandom.GetRanom(100) < 60 && 索引_主事 >= 0 &&
                    !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_主事][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                {
                    // 若该事件已设为自动处理
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                    {
                        // Example post code for post 4: "1@5@6@4@-1@-1".
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_主事, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                    }
                    else
                    {
                        // Queued under type "20" with the member's id.
                        Mainload.Event_now.Add(new List<string>() {
                        "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_主事][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                             });
                    }

                    // 任职开关打开
                    主事任职开关 = true;
                }

                // 若任职开关关闭
                if (!主事任职开关)
                {
                    // 随机势力索引
                    int 随机势力 = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    // 若该势力存续
                    if (Mainload.ShiJia_Now[随机势力][0] == "0")
                    {
                        // 遍历武将
                        for (int j = TrueRandom.GetRanom(2); j < Mainload.Member_other[随机势力].Count; j += 2)
                        {
                            // 若为同级官员
                            if (Mainload.Member_other[随机势力][j][9].Split('|')[0] == "5@6@0@-1@-1")
                            {
                                // 80%概率添加后天状态
                                if (TrueRandom.GetRanom(100) < 80)
                                {
                                    // 80%为建功立业，否则为扬名立万
                                    if (TrueRandom.GetRanom(100) < 80)
                                        FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 11);
                                    else
                                        FormulaData.CreatMemberBuff_HouTian(随机势力, 0, j, 14);
                                }

                                // 官职设置
                                FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 随机势力, j, true);

                                // 势力等级更新
                                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 随机势力);

                                // 任职开关打开
                                主事任职开关 = true;

                                // The faction level update reads AllShenFenData[5][6] column 1.
                                break;
                            }
                        }
                    }
                }

                // 若任职开关关闭、本家官员存在且未拒绝过此任命
                if (!主事任职开关 && 索引_主事 >= 0 &&
                    !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[索引_主事][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                {
                    // 若该事件已设为自动处理
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                    {
                        // The unconditional family offer once the random faction pick has failed.
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 索引_主事, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                    }
                    else
                    {
                        // Same queued format as the first rank-6 offer.
                        Mainload.Event_now.Add(new List<string>() {
                        "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[索引_主事][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                             });
                    }

                    // 任职开关打开
                    主事任职开关 = true;
                }

                // 若任职开关关闭
                if (!主事任职开关)
                {
                    // 槽位 is the Guan_JingCheng[1] index vacated by an unaffiliated holder.
                    int 槽位 = -1;
                    int 势力位置 = -2;
                    int 武将位置 = -1;
                    int 临时加成 = -999999999;

                    // 遍历下级京官
                    for (int j = 1; j < Mainload.Guan_JingCheng[1].Count; j++)
                    {
                        // 获取官位所属的势力位置
                        int myInt = int.Parse(Mainload.Guan_JingCheng[1][j].Split('|')[0]);
                        // 获取官位武将ID
                        string myString = Mainload.Guan_JingCheng[1][j].Split('|')[1];
                        // 如果为玩家
                        if (myInt == -1)
                        {
                            // Entries from index 1 of Guan_JingCheng[1] are read as
                            // "<owner>|<id>". Family holders also must not have refused this post.
                            for (int i = 0; i < Mainload.Member_now.Count; i++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_now[i][0])
                                {
                                    // 如果已选者更高或拒绝过此任命，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_now[i][12].Split('|')[1]) ||
                                        Mainload.RefuseRenMingData.Contains(Mainload.Member_now[i][0] + "|5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城))
                                        break;

                                    // Only a strictly higher score reaches here, so the earliest
                                    // slot wins ties.
                                    槽位 = j;
                                    势力位置 = myInt;
                                    武将位置 = i;
                                    临时加成 = int.Parse(Mainload.Member_now[i][12].Split('|')[1]);
                                    break;
                                }
                            }
                        }
                        // 如果是势力武将
                        else if (myInt >= 0)
                        {
                            // Faction holders are matched in Member_other at the owner's faction
                            // index.
                            for (int k = 0; k < Mainload.Member_other[myInt].Count; k++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_other[myInt][k][0])
                                {
                                    // 如果已选者更高，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]))
                                        break;

                                    // The slot and index are saved together, so GuanZhi_Null can
                                    // later vacate the member's current post.
                                    槽位 = j;
                                    势力位置 = myInt;
                                    武将位置 = k;
                                    临时加成 = int.Parse(Mainload.Member_other[myInt][k][9].Split('|')[1]);
                                    break;
                                }
                            }
                        }
                        // 如果是在野武将
                        else if (myInt == -100)
                        {
                            // Unaffiliated holders are matched by id in Member_Hanmen.
                            for (int k = 0; k < Mainload.Member_Hanmen.Count; k++)
                            {
                                // 查找ID
                                if (myString == Mainload.Member_Hanmen[k][0])
                                {
                                    // 如果已选者更高，跳过
                                    if (临时加成 >= int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]))
                                        break;

                                    // Holders whose owner is -2 never reach these lines, so empty
                                    // slots are never chosen.
                                    槽位 = j;
                                    势力位置 = myInt;
                                    武将位置 = k;
                                    临时加成 = int.Parse(Mainload.Member_Hanmen[k][9].Split('|')[1]);
                                    break;
                                }
                            }
                        }

                        // 若遍历到最后一项
                        if (j >= Mainload.Guan_JingCheng[1].Count - 1)
                        {
                            // Runs on the last Guan_JingCheng[1] entry, applying the single best
                            // holder found.
                            StopCoroutine("GuanChange_AutoB");

                            // 若为玩家
                            if (势力位置 == -1)
                            {
                                // 若该事件已设为自动处理
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                                {
                                    // Passes the family index recorded during the
                                    // Guan_JingCheng[1] scan.
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, 武将位置, -1, 0, -1, "1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城);
                                }
                                else
                                {
                                    // The event names the member by the id at that index.
                                    Mainload.Event_now.Add(new List<string>() {
                                    "20", "70|" + -1 + "@" + 0 + "@" + Mainload.Member_now[武将位置][0] + "|null" + "|1@5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0"
                                    });
                                }
                            }
                            // 如果为势力武将
                            else if (势力位置 >= 0)
                            {
                                // 80%概率添加后天状态
                                if (TrueRandom.GetRanom(100) < 80)
                                {
                                    // 80%为建功立业，否则为扬名立万
                                    if (TrueRandom.GetRanom(100) < 80)
                                        FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 11);
                                    else
                                        FormulaData.CreatMemberBuff_HouTian(势力位置, 0, 武将位置, 14);
                                }

                                // 解析字符串
                                string[] DataN2 = Mainload.Member_other[势力位置][武将位置][9].Split('|')[0].Split('@');

                                // 先移除本职位
                                FormulaData.GuanZhi_Null(int.Parse(DataN2[1]), int.Parse(DataN2[2]), int.Parse(DataN2[3]), int.Parse(DataN2[4]), Mainload.Member_other[势力位置][武将位置][2].Split('|')[0], 2, 武将位置);

                                // 官职设置
                                FormulaData.GuanZhi_Get(官位等级, 官位, 省, 城, 势力位置, 武将位置, true);

                                // 势力等级更新
                                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][官位等级][1]), 势力位置);
                            }
                            // 如果为在野武将
                            else if (势力位置 == -100)
                            {
                                // 设置官职
                                Mainload.Member_Hanmen[武将位置][9] = "5@" + 官位等级 + "@" + 官位 + "@" + 省 + "@" + 城 + "|0";

                                // 设置京城官职
                                Mainload.Guan_JingCheng[2][官位] = 势力位置 + "|" + Mainload.Member_Hanmen[武将位置][0];

                                // 清空原官位
                                Mainload.Guan_JingCheng[1][槽位] = "-2|null";

                                // 信息显示
                                string 提示信息 = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(-100, false))
                                                                                                    .Replace("~", Mainload.Member_Hanmen[武将位置][2].Split('|')[0])
                                                                                                    .Replace("^", AllText.Text_AllShenFen[5][官位等级][Mainload.SetData[4]].Split('|')[官位]);
                                // The unaffiliated holder moves from Guan_JingCheng[1][槽位] to
                                // Guan_JingCheng[2][官位], and the vacated slot reads "-2|null".
                                Mainload.Event_Tip.Add(new List<string>() {
                                   "0", "null", 提示信息, "0"
                                });
                            }
                        }

                        // One frame per Guan_JingCheng[1] entry.
                        yield return null;
                    }
                }
            }
        }
    }
}
