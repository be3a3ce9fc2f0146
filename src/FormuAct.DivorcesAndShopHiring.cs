/*
 * Takes one entry out of a pending "_qu" roster, penalises it and the owner it links to, and moves
 * it into another roster. Member_BeiXiu chooses the source roster by ShijiaIndex: -1 means
 * Mainload.Member_qu, a non-negative value means Member_Other_qu of that faction, and -2 means
 * Member_King_qu. Piece 9 of the record's '|'-split column 2 names the owner to penalise, and
 * piece 1 names the destination. A destination of -1 rebuilds the entry as a new Member_now row; a
 * live faction index rebuilds it as a Member_other row of that faction. The method reads
 * everything it needs from the source row before it calls RemoveAt on it, because every step
 * indexes that row by memberQuIndex. ZhaoShopMan rolls a building's income against its type data
 * to add staff, and it returns the tip text to show.
 */
using DG.Tweening;
using Steamworks;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static FormulaData;

public partial class FormuAct: MonoBehaviour
{
    //index==-1,就是掌教此次事件，贬谪
    //isCreatAutoShijiaEvent,有些特殊的比如剧情打包的话，贬谪，贬谪结束就替换掌教剧情，这里就要设为false
    public static void Member_BeiXiu(int ShijiaIndex, int memberQuIndex, bool isCreatAutoShijiaEvent, bool isBeixiu)
    {
        // xiuzi is the negative change later applied to faction standing through YiBaiNumChange or
        // RelaxChange_OnLyShiJia; a roll of 0 from GetRanom(2) gives -1 and a roll of 1 gives -2.
        int xiuzi = -TrueRandom.GetRanom(2) - 1;
        // These are the fixed deductions used in every branch. ZY comes off the owner's column 16
        // or 17, ZZ off the owner's loyalty column, SL off the record's column 12 or 10, and GM
        // off the record's column 10 or 8.
        int ZY = 5;
        int SL = 20;
        int ZZ = 10;
        int GM = 30;
        string juexingID = "5";
        // juexingID is written into the status column of the rebuilt row: column 21 of a
        // Member_other row or column 26 of a Member_now row. It is "5" when isBeixiu is true and
        // "6" otherwise.
        if (!isBeixiu)
        {
            juexingID = "6";
        }
        // In this branch memberQuIndex indexes Mainload.Member_qu, and the owner is looked up in
        // Member_now.
        if (ShijiaIndex == -1)//掌教被秀了//也是默认秀所有弟子
        {
            //先为贬谪者服务
            //GM
            Mainload.Member_qu[memberQuIndex][12] = (float.Parse(Mainload.Member_qu[memberQuIndex][12]) - SL).ToString();
            //ZZ
            Mainload.Member_qu[memberQuIndex][10] = (int.Parse(Mainload.Member_qu[memberQuIndex][10]) - GM).ToString();
            //查找所属
            for (int o1 = 0; o1 < Mainload.Member_now.Count; o1++)
            {
                // The owner is the first Member_now row whose column 0 equals piece 9 of the
                // record's column 2. Only that row is changed and given story "83"; if no row
                // matches, the owner is left alone and no story is added.
                if (Mainload.Member_qu[memberQuIndex][2].Split('|')[9] == Mainload.Member_now[o1][0])
                {
                    //掌教级减少 不足则为0
                    Mainload.Member_now[o1][16] = (float.Parse(Mainload.Member_now[o1][16]) - ZY).ToString();
                    //忠诚减少
                    Mainload.Member_now[o1][11] = (int.Parse(Mainload.Member_now[o1][11]) - ZZ).ToString();
                    // Record column 29 picks how the owner is updated. "0" sets owner column 26 to
                    // "6" outright; any other value decrements owner column 39 by one instead, so
                    // 2 becomes 1.
                    if (Mainload.Member_qu[memberQuIndex][29] == "0")
                    {
                        //被人侮辱完了 不再侮辱--只限6角色
                        Mainload.Member_now[o1][26] = "6";
                    }
                    else
                    {
                        Mainload.Member_now[o1][39] = (int.Parse(Mainload.Member_now[o1][39]) - 1).ToString();
                    }

                    //API式事件----先是掌教贬谪 
                    //触发一个掌教贬谪
                    AddMemberStory(0, -1, o1, "83", GetShijiaName(int.Parse(Mainload.Member_qu[memberQuIndex][2].Split('|')[1]), false), Mainload.Member_qu[memberQuIndex][2].Split('|')[0]);
                    break;
                }
            }
            //如果被贬谪者是信使 此次贬谪先让别人守着
            for (int a1 = 0; a1 < Mainload.Horse_Have.Count; a1++)
            {
                // The first horse whose column 6 holds this record's ID (column 0) is released by
                // writing the literal "null". Other horses holding the same ID keep it.
                if (Mainload.Horse_Have[a1][6] == Mainload.Member_qu[memberQuIndex][0])
                {
                    Mainload.Horse_Have[a1][6] = "null";
                    break;
                }
            }

            //贬谪别地绑定宝地 //减少的宝地 数量减少
            Mainload.Fudi_now[int.Parse(Mainload.Member_qu[memberQuIndex][4].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[memberQuIndex][4].Split('|')[0])][5]) - 1).ToString();
            //超级贬谪 弟子不在家时是不会跑回家的
            FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_qu[memberQuIndex][4].Split('|')[0]), 1);

            //然后开始传，和弟子传差不太多
            int shijiaqu = int.Parse(Mainload.Member_qu[memberQuIndex][2].Split('|')[1]);
            //先匹配正确势力
            //如果匹配了外缘势力 而且外缘势力没有掌教
            if (shijiaqu >= 0 && (!ShijiaLost_AllQu(shijiaqu, Mainload.Member_qu[memberQuIndex][2].Split('|')[0])) && Mainload.ShiJia_Now[shijiaqu][0] == "0")
            {
                //遍历弟子
                Mainload.ShiJia_Now[shijiaqu][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[shijiaqu][3], xiuzi.ToString(), true);
                // This block runs only when piece 1 is non-negative, ShijiaLost_AllQu returns
                // false for that faction and the record's piece 0, and that faction's ShiJia_Now
                // column 0 is "0". Otherwise no new row is made and the record is only removed
                // below.
                string[] shijialist = Mainload.Member_qu[memberQuIndex][2].Split('|');

                // The new row follows the 32-column Member_other layout, so each column is copied
                // from a specific Member_qu index rather than in order. Column 2 is rebuilt from
                // pieces 0, 10, 2–8 and 11, which leaves out piece 1 (the destination) and piece 9
                // (the owner link). Column 15 is -GetRanom(30)-30, so a roll of 5 gives -35.
                // Column 31 is GetRanom(50)+50, so a roll of 12 gives 62.
                Mainload.Member_other[shijiaqu].Add(new List<string>
                {
                    //changeParame0
                    Mainload.Member_qu[memberQuIndex][0],
                    //changeParame1
                    Mainload.Member_qu[memberQuIndex][1],
                    //changeParame2
                    shijialist[0]+"|"+shijialist[10]+"|"+shijialist[2]+"|"+shijialist[3]+"|"+shijialist[4]+"|"+shijialist[5]+"|"+shijialist[6]+"|"+shijialist[7]+"|"+shijialist[8]+"|"+shijialist[11],
                    //changeParame3
                    Mainload.Member_qu[memberQuIndex][5],//zhiwu
                    //changeParame4
                    Mainload.Member_qu[memberQuIndex][6],//idlv，变动一次更换数值
                    //changeParame5
                    Mainload.Member_qu[memberQuIndex][7],//bingqi
                    //changeParame6
                    Mainload.Member_qu[memberQuIndex][8],//gongfa
                    //changeParame7
                    Mainload.Member_qu[memberQuIndex][9],//爱情
                    //changeParame8
                    Mainload.Member_qu[memberQuIndex][10],////ZZ

                    //changeParame9
                    "0@0@0@-1@-1|0",//收徒处理、训练弟子--内，上限reset（今天，本月，本年，外），秘籍训练，正在秘籍训练，战斗回血
                    //changeParame10
                    "0",//忠诚处理0--内，上限，闭关并服用丹药1，清空外缘，被人惹怒2，未通报的合作者已故3，未通报的搜查者已故4
                    //changeParame11
                    "0|0",//私德，拔除弟子 和 低级丹药对弟子忠诚，秘籍继承使用（1传全，2全传），被掌教指定10分钟弟子丢失忠诚
                    //changeParame12
                    Mainload.Member_qu[memberQuIndex][18],//tags
                    //changeParame13
                    Mainload.Member_qu[memberQuIndex][17],//gonghui
                    //changeParame14
                    Mainload.Member_qu[memberQuIndex][3],//jishi
                    //changeParame15
                    (-TrueRandom.GetRanom(30)-30).ToString(),//外缘好感，零食，高中低（-10，20，50），
                    //changeParame16
                    Mainload.Member_qu[memberQuIndex][11],//生命
                    //changeParame17
                    Mainload.Member_qu[memberQuIndex][12],
                    //changeParame18
                    Mainload.Member_qu[memberQuIndex][13],//plushp
                    //changeParame19
                    Mainload.Member_qu[memberQuIndex][15],//休息
                    //changeParame20
                    Mainload.Member_qu[memberQuIndex][16],//精力
                    //changeParame21
                    juexingID,//状态
                    //changeParame22
                    Mainload.Member_qu[memberQuIndex][19],//idactive
                    //changeParame23
                    "0",//tili
                    //changeParame24
                    Mainload.Member_qu[memberQuIndex][21],//resever
                    //changeParame25
                    Mainload.Member_qu[memberQuIndex][23],//hebi
                    //changeParame26
                    "null",//sex
                    //changeParame27
                    Mainload.Member_qu[memberQuIndex][26],//,yinzi,yinmo,ren--yinren
                    //changeParame28
                    "0",//跟随xy次数，每日清0，上限隔天清0,上限
                    //changeParame29
                    Mainload.Member_qu[memberQuIndex][27],//艳遇
                    //changeParame30
                    "0",//常状
                    //changeParame31
                    (TrueRandom.GetRanom(50)+50).ToString()//结束寿命
                }
                );
                // The new row is addressed as Count - 1. The story and the
                // MemberDataChangeForState call therefore have to run right after the Add, before
                // anything else appends to Member_other[shijiaqu].
                AddMemberStory(2, shijiaqu, Mainload.Member_other[shijiaqu].Count - 1, "84", GetShijiaName(-1, false), "null");
                MemberDataChangeForState(0, 1, shijiaqu, 0, Mainload.Member_other[shijiaqu].Count - 1);
            }
            //删除掌教 弟子 --企划删除自动触发寻访，自动触发教义影响
            if (Mainload.Member_qu[memberQuIndex][30].Split('|')[0].Split('@')[0] == "2")
            {
                // When the first '@' piece of column 30's first '|' segment is "2",
                // ChangeMemberSHEndGX receives that segment's fourth '@' piece as an index. It
                // must run before RemoveAt, since memberQuIndex points at this record only until
                // then.
                ChangeMemberSHEndGX(int.Parse(Mainload.Member_qu[memberQuIndex][30].Split('|')[0].Split('@')[3]), -1, 1, memberQuIndex);
            }

            // Removal shifts every later Member_qu entry down by one, so any index past
            // memberQuIndex that a caller holds is off by one afterwards.
            Mainload.Member_qu.RemoveAt(memberQuIndex);

            // Only the -1 branch queues a tip. Its type is "0", and its text is row 74 in the
            // language selected by SetData[4].
            Mainload.Tip_Show.Add(new List<string>
            {
                "0",AllText.Text_TipShow[74][Mainload.SetData[4]]
            });
        }
        else if (ShijiaIndex >= 0)//其他势力被秀
        {
            //先为贬谪者服务
            //GM
            Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][10] = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][10]) - SL).ToString();
            //ZZ
            Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][8] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][8]) - GM).ToString();
            //查找所属
            for (int o1 = 0; o1 < Mainload.Member_other[ShijiaIndex].Count; o1++)
            {
                // This is the same owner lookup as the -1 branch, but it searches
                // Member_other[ShijiaIndex] and uses that roster's columns. Column 17 loses ZY and
                // column 8 loses ZZ. Record column 22 chooses between setting owner column 21 to
                // "6" and decrementing owner column 28.
                if (Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][2].Split('|')[9] == Mainload.Member_other[ShijiaIndex][o1][0])
                {
                    //掌教级减少 不足则为0
                    Mainload.Member_other[ShijiaIndex][o1][17] = (float.Parse(Mainload.Member_other[ShijiaIndex][o1][17]) - ZY).ToString();
                    //忠诚减少
                    Mainload.Member_other[ShijiaIndex][o1][8] = (int.Parse(Mainload.Member_other[ShijiaIndex][o1][8]) - ZZ).ToString();
                    if (Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][22] == "0")
                    {
                        //被人侮辱完了 不再侮辱--只限6角色
                        Mainload.Member_other[ShijiaIndex][o1][21] = "6";
                    }
                    else
                    {
                        Mainload.Member_other[ShijiaIndex][o1][28] = (int.Parse(Mainload.Member_other[ShijiaIndex][o1][28]) - 1).ToString();
                    }
                    //触发一个掌教贬谪
                    AddMemberStory(2, ShijiaIndex, o1, "83", GetShijiaName(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][2].Split('|')[1]), false), Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][2].Split('|')[0]);
                    break;
                }
            }

            // shialist and shijiaqu are both read from column 2 before removal. A shijiaqu of -1
            // sends the record into Member_now; a non-negative value sends it into that faction's
            // Member_other list.
            string[] shialist = Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][2].Split('|');
            int shijiaqu = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][2].Split('|')[1]);
            //先匹配正确势力
            if (shijiaqu == -1)//掌教级被贬谪弟子，现在在主地产生一个与其相同的新人物--会逐步过渡到人间升级
            {
                //弟子数量
                Mainload.Fudi_now[0][5] = (int.Parse(Mainload.Fudi_now[0][5]) + 1).ToString();
                // Estate row 0 gains one member in column 5, and Fudi_HSB_Member is then called
                // for row 0 with -1. The standing loss goes to the source faction ShijiaIndex,
                // because shijiaqu is -1 here and cannot index ShiJia_Now.
                Fudi_HSB_Member(0, -1);
                //声望
                Mainload.ShiJia_Now[ShijiaIndex][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], xiuzi.ToString(), true);

                // The Member_now row has 43 columns, ending with an unlabelled "1|1". Column 4 is
                // rebuilt from pieces 0, 11 and 2–7, then a fresh GetRanom(60)+40 (a roll of 15
                // gives 55), then piece 10. Piece 8 moves to column 5 by itself. Column 30 is
                // recomputed with GetTiliMax from record column 3 rather than copied.
                Mainload.Member_now.Add(new List<string>
            {
                //changeParame0
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][0],
                //changeParame1
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][1],
                //changeParame2
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][23],
                 //changeParame3
                "0|null|null|"+1,
                //changeParame4
                shialist[0]+"|"+shialist[11]+"|"+shialist[2]+"|"+shialist[3]+"|"+shialist[4]+"|"+shialist[5]+"|"+shialist[6]+"|"+shialist[7]+"|"+(TrueRandom.GetRanom(60)+40)+"|"+shialist[10],//弟子状<对、错、中>，对师门忠诚，当前的称呼，可发展点
                //changeParame5
                shialist[8],
                //changeParame6
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][3],//zZhi
                //changeParame7
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][4],//idlv，变动一次更换数值
                //changeParame8
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][5],//
                //changeParame9
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][6],//
                //changeParame10
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][7],//
                //changeParame11
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][8],//ZZ
                //changeParame12
                "0@0@0@-1@-1|0",//收徒处理、训练弟子--内，上限reset（今天，本月，本年，外），秘籍训练，正在秘籍训练，战斗回血
                //changeParame13
                "0",//忠诚处理0--内，上限，闭关并服用丹药1，清空外缘，被人惹怒2，未通报的合作者已故3，未通报的搜查者已故4
                //changeParame14
                "0|0",//私德，拔除弟子 和 低级丹药对弟子忠诚，秘籍继承使用（1传全，2全传），被掌教指定10分钟弟子丢失忠诚
                //changeParame15
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][9],
                //changeParame16
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][10],
                //changeParame17
                "0",
                //changeParame18
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][11],
                //changeParame19
                "0@100@null",//LOVE信物
                //changeParame20
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][15],//
                //changeParame21
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][16],//
                //changeParame22
                "0",
                //changeParame23
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][24],//
                //changeParame24
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][14],//
                //changeParame25
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][13],//plushp
                //changeParame26
                juexingID,//
                //changeParame27
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][17],//idactive
                //changeParame28
                "0",//外缘好感，零食，高中低（-10，20，50），
                //changeParame29
                "null|null|null",
                //changeParame30
                FormulaData.GetTiliMax(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][3])).ToString(),//生命
                //changeParame31
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][18],
                //changeParame32
                "0|0|0|0|0|0",
                //changeParame33
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][19],//
                //changeParame34
                "0",//跟随xy次数，每日清0，上限隔天清0,上限
                //changeParame35
                "0",//刚入新境界--领取新武功
                //changeParame36
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][21],//sex
                //changeParame37
                Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][22],//
                //changeParame38
                "null",//,yinzi,yinmo,ren--yinren
                //changeParame39
                "0",//艳遇
                //changeParame40
                "0",//常状
                //changeParame41
                "-1|0|0",
                "1|1"
            });

                // Story "84" is attached to the row just appended, found as Member_now.Count - 1,
                // and it names the faction the record left.
                AddMemberStory(0, -1, Mainload.Member_now.Count - 1, "84", GetShijiaName(ShijiaIndex, false), "null");
                //触发掌教剧情
                if (isCreatAutoShijiaEvent)
                {
                    // If ZuZhangJueCeID_now contains the ID in column 5 of AllShiJiaEvent_Auto row
                    // 44, event 44 is resolved at once against the new Member_now row. Otherwise
                    // an event of type "20" is queued with the payload
                    // "44|shijiaqu@0@recordID|ShijiaIndex@0@ownerID|null|0". For example, record
                    // "m7" from faction 3 with owner "k2" gives "44|-1@0@m7|3@0@k2|null|0".
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[44][5]))
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(44, shijiaqu, 0, Mainload.Member_now.Count - 1, -1, 0, -1, "null");
                    }
                    else
                    {
                        //create shijia event for make member
                        Mainload.Event_now.Add(new List<string>
                    {
                        "20",
                        "44|" + shijiaqu.ToString()+"@0@"+Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][0] +"|" +ShijiaIndex.ToString()+"@0@"+Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][2].Split('|')[9]+"|null|0"
                    });
                    }
                }
            }
            else if (shijiaqu >= 0 && (!ShijiaLost_AllQu(shijiaqu, Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][2].Split('|')[0])) && Mainload.ShiJia_Now[shijiaqu][0] == "0")
            {
                // When the destination is another faction, xiuzi is applied between the source
                // ShijiaIndex and shijiaqu through RelaxChange_OnLyShiJia. This replaces the
                // single YiBaiNumChange used in the -1 branch.
                FormulaData.RelaxChange_OnLyShiJia(ShijiaIndex, shijiaqu, xiuzi);
                // aimShijia is parsed from the same piece 1, so it equals shijiaqu.
                int aimShijia = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][2].Split('|')[1]);
                // This 32-column row has the same Member_other layout as in the -1 branch. Columns
                // 12 to 18 come from Member_Other_qu columns 13, 14, 23, 12, 9, 10 and 11, and
                // column 31 gets a fresh GetRanom(50)+50.
                Mainload.Member_other[aimShijia].Add(new List<string>
                {
                    //changeParame0
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][0],
                    //changeParame1
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][1],
                    //changeParame2
                    shialist[0]+"|"+shialist[10]+"|"+shialist[2]+"|"+shialist[3]+"|"+shialist[4]+"|"+shialist[5]+"|"+shialist[6]+"|"+shialist[7]+"|"+shialist[8]+"|"+shialist[11],
                    //changeParame3
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][3],//zZhi
                    //changeParame4
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][4],//idlv，变动一次更换数值
                    //changeParame5
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][5],//
                    //changeParame6
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][6],//
                    //changeParame7
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][7],//
                    //changeParame8
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][8],//ZZ
                    //changeParame9
                    "0@0@0@-1@-1|0",//收徒处理、训练弟子--内，上限reset（今天，本月，本年，外），秘籍训练，正在秘籍训练，战斗回血
                    //changeParame10
                    "0",//忠诚处理0--内，上限，闭关并服用丹药1，清空外缘，被人惹怒2，未通报的合作者已故3，未通报的搜查者已故4
                    //changeParame11
                    "0|0",//私德，拔除弟子 和 低级丹药对弟子忠诚，秘籍继承使用（1传全，2全传），被掌教指定10分钟弟子丢失忠诚
                    //changeParame12
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][13],
                    //changeParame13
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][14],
                    //changeParame14
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][23],
                    //changeParame15
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][12],
                    //changeParame16
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][9],
                    //changeParame17
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][10],
                    //changeParame18
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][11],
                    //changeParame19
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][15],//
                    //changeParame20
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][16],//
                    //changeParame21
                    juexingID,//
                    //changeParame22
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][17],//idactive
                    //changeParame23
                    "0",//外缘好感，零食，高中低（-10，20，50），
                    //changeParame24
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][18],//tili
                    //changeParame25
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][19],//
                    //changeParame26
                    "null",//跟随xy次数，每日清0，上限隔天清0,上限
                    //changeParame27
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][21],//sex
                    //changeParame28
                    "0",//刚入新境界--领取新武功
                    //changeParame29
                    Mainload.Member_Other_qu[ShijiaIndex][memberQuIndex][24],//
                    //changeParame30
                    "0",//常状
                    //changeParame31
                    (TrueRandom.GetRanom(50)+50).ToString()//结束寿命
                }
                    );

                AddMemberStory(2, aimShijia, Mainload.Member_other[aimShijia].Count - 1, "84", GetShijiaName(ShijiaIndex, false), "null");
            }

            // Removal happens on every path through this branch. When shijiaqu is below -1, the
            // faction is lost, or its ShiJia_Now column 0 is not "0", the record simply disappears
            // with no new row.
            Mainload.Member_Other_qu[ShijiaIndex].RemoveAt(memberQuIndex);
        }
        else if (ShijiaIndex == -2)//自己被秀
        {
            // choosequ is captured first because the owner ID is still needed after the record has
            // been removed, when the check at the end of this branch runs.
            string choosequ = Mainload.Member_King_qu[memberQuIndex][2].Split('|')[9];
            // kingIndex stays -1 unless the owner is found and fails the role test below. A value
            // of 0 or more defers setting owner column 20 to "6" until after removal.
            int kingIndex = -1;
            //先为贬谪者服务
            //GM
            Mainload.Member_King_qu[memberQuIndex][10] = (float.Parse(Mainload.Member_King_qu[memberQuIndex][10]) - SL).ToString();
            //ZZ
            Mainload.Member_King_qu[memberQuIndex][8] = (int.Parse(Mainload.Member_King_qu[memberQuIndex][8]) - GM).ToString();
            //查找所属
            for (int o1 = 0; o1 < Mainload.Member_King.Count; o1++)
            {
                // The role test reads '@' pieces 1 and 2 of the first '|' segment of record column
                // 18. Owner column 20 becomes "6" at once when piece 1 is at most 3 and piece 2 is
                // "0", when piece 1 is "4" and piece 2 is not "1", or when piece 1 is "5" or "7".
                // For example "x@4@0" sets it now, while "x@4@1" and "x@6@0" defer. Piece 1 is
                // parsed as an integer first, so it must be numeric.
                if (choosequ == Mainload.Member_King[o1][0])
                {
                    //掌教级减少 不足则为0
                    Mainload.Member_King[o1][16] = (float.Parse(Mainload.Member_King[o1][16]) - ZY).ToString();
                    //忠诚减少
                    Mainload.Member_King[o1][8] = (int.Parse(Mainload.Member_King[o1][8]) - ZZ).ToString();
                    //任执 掌门 高功， 显达修士，长老
                    if ((int.Parse(Mainload.Member_King_qu[memberQuIndex][18].Split('|')[0].Split('@')[1]) <= 3 && Mainload.Member_King_qu[memberQuIndex][18].Split('|')[0].Split('@')[2] == "0") ||
                        (Mainload.Member_King_qu[memberQuIndex][18].Split('|')[0].Split('@')[1] == "4" && Mainload.Member_King_qu[memberQuIndex][18].Split('|')[0].Split('@')[2] != "1")
                        || (Mainload.Member_King_qu[memberQuIndex][18].Split('|')[0].Split('@')[1] == "5" || Mainload.Member_King_qu[memberQuIndex][18].Split('|')[0].Split('@')[1] == "7"))
                    {
                        //被人侮辱完了 不再侮辱--只限6角色
                        Mainload.Member_King[o1][20] = "6";
                    }
                    else
                    {
                        kingIndex = o1;
                    }
                    //触发一个掌教贬谪
                    AddMemberStory(4, -2, o1, "83", GetShijiaName(int.Parse(Mainload.Member_King_qu[memberQuIndex][2].Split('|')[1]), false), Mainload.Member_King_qu[memberQuIndex][2].Split('|')[0]);
                    break;
                }
            }

            string[] shialist = Mainload.Member_King_qu[memberQuIndex][2].Split('|');
            // Piece 1 again selects the destination: -1 means Member_now, a live faction means
            // Member_other.
            int shijiaqu = int.Parse(Mainload.Member_King_qu[memberQuIndex][2].Split('|')[1]);
            if (shijiaqu == -1)//掌教级被贬谪弟子，现在在主地产生一个与其相同的新人物--会逐步过渡到人间升级
            {
                //弟子数量
                Mainload.Fudi_now[0][5] = (int.Parse(Mainload.Fudi_now[0][5]) + 1).ToString();
                // As in the faction branch, estate row 0 gains a member. Here the standing loss
                // lands on ShiJia_king column 2 instead of a ShiJia_Now row.
                Fudi_HSB_Member(0, -1);
                //声望
                Mainload.ShiJia_king[2] = FormulaData.YiBaiNumChange(Mainload.ShiJia_king[2], xiuzi.ToString(), true);
                // In this roster column 18 holds the role string, so several copied columns are
                // read one index higher than in Member_Other_qu: column 31 takes 19, 33 takes 20,
                // 36 takes 22 and 37 takes 23. Field 8 of column 4 is GetRanom(50)+50, so a roll
                // of 7 gives 57.
                Mainload.Member_now.Add(new List<string>
            {
                //changeParame0
                Mainload.Member_King_qu[memberQuIndex][0],
                //changeParame1
                Mainload.Member_King_qu[memberQuIndex][1],
                //changeParame2
                Mainload.Member_King_qu[memberQuIndex][23],
                 //changeParame3
                "0|null|null|"+1,
                //changeParame4
                shialist[0]+"|"+shialist[11]+"|"+shialist[2]+"|"+shialist[3]+"|"+shialist[4]+"|"+shialist[5]+"|"+shialist[6]+"|"+shialist[7]+"|"+(TrueRandom.GetRanom(50)+50)+"|"+shialist[10],//弟子状<对、错、中>，对师门忠诚，当前的称呼，可发展点
                //changeParame5
                shialist[8],
                //changeParame6
                Mainload.Member_King_qu[memberQuIndex][3],//zZhi
                //changeParame7
                Mainload.Member_King_qu[memberQuIndex][4],//idlv，变动一次更换数值
                //changeParame8
                Mainload.Member_King_qu[memberQuIndex][5],//
                //changeParame9
                Mainload.Member_King_qu[memberQuIndex][6],//
                //changeParame10
                Mainload.Member_King_qu[memberQuIndex][7],//
                //changeParame11
                Mainload.Member_King_qu[memberQuIndex][8],//ZZ
                //changeParame12
                "0@0@0@-1@-1|0",//收徒处理、训练弟子--内，上限reset（今天，本月，本年，外），秘籍训练，正在秘籍训练，战斗回血
                //changeParame13
                "0",//忠诚处理0--内，上限，闭关并服用丹药1，清空外缘，被人惹怒2，未通报的合作者已故3，未通报的搜查者已故4
                //changeParame14
                "0|0",//私德，拔除弟子 和 低级丹药对弟子忠诚，秘籍继承使用（1传全，2全传），被掌教指定10分钟弟子丢失忠诚
                //changeParame15
                Mainload.Member_King_qu[memberQuIndex][9],
                //changeParame16
                Mainload.Member_King_qu[memberQuIndex][10],
                //changeParame17
                "0",
                //changeParame18
                Mainload.Member_King_qu[memberQuIndex][11],
                //changeParame19
                "0@100@null",//LOVE信物
                //changeParame20
                Mainload.Member_King_qu[memberQuIndex][15],//
                //changeParame21
                Mainload.Member_King_qu[memberQuIndex][16],//
                //changeParame22
                "0",
                //changeParame23
                Mainload.Member_King_qu[memberQuIndex][24],//
                //changeParame24
                Mainload.Member_King_qu[memberQuIndex][14],//
                //changeParame25
                Mainload.Member_King_qu[memberQuIndex][13],//plushp
                //changeParame26
                juexingID,//
                //changeParame27
                Mainload.Member_King_qu[memberQuIndex][17],//idactive
                //changeParame28
                "0",//外缘好感，零食，高中低（-10，20，50），
                //changeParame29
                "null|null|null",
                //changeParame30
                FormulaData.GetTiliMax(int.Parse(Mainload.Member_King_qu[memberQuIndex][3])).ToString(),//生命
                //changeParame31
                Mainload.Member_King_qu[memberQuIndex][19],
                //changeParame32
                "0|0|0|0|0|0",
                //changeParame33
                Mainload.Member_King_qu[memberQuIndex][20],//
                //changeParame34
                "0",//跟随xy次数，每日清0，上限隔天清0,上限
                //changeParame35
                "0",//刚入新境界--领取新武功
                //changeParame36
                Mainload.Member_King_qu[memberQuIndex][22],//sex
                //changeParame37
                Mainload.Member_King_qu[memberQuIndex][23],//
                //changeParame38
                "null",//,yinzi,yinmo,ren--yinren
                //changeParame39
                "0",//艳遇
                //changeParame40
                "0",//常状
                //changeParame41
                "-1|0|0",
                "1|1"
            });

                AddMemberStory(0, -1, Mainload.Member_now.Count - 1, "84", GetShijiaName(-2, false), "null");
                // FamilyLvSW receives the negative of column 1 of AllShenFenData[1] row p1, where
                // p1 is the role piece from record column 18. If that cell holds "12", the call is
                // FamilyLvSW(-12).
                FamilyLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[memberQuIndex][18].Split('|')[0].Split('@')[1])][1]));
                //触发掌教剧情
                if (isCreatAutoShijiaEvent)
                {
                    // This is the same immediate-or-queued event 44 as the faction branch. The
                    // queued payload carries -2 as the source index.
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[44][5]))
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(44, shijiaqu, 0, Mainload.Member_now.Count - 1, -1, 0, -1, "null");
                    }
                    else
                    {
                        //create shijia event for make member
                        Mainload.Event_now.Add(new List<string>
                    {
                        "20",
                        "44|" + shijiaqu.ToString()+"@0@"+Mainload.Member_King_qu[memberQuIndex][0] +"|" +ShijiaIndex.ToString()+"@0@"+Mainload.Member_King_qu[memberQuIndex][2].Split('|')[9]+"|null|0"
                    });
                    }
                }
            }
            else if (shijiaqu >= 0 && (!ShijiaLost_AllQu(shijiaqu, Mainload.Member_King_qu[memberQuIndex][2].Split('|')[0])) && Mainload.ShiJia_Now[shijiaqu][0] == "0")
            {
                // The source passed to RelaxChange_OnLyShiJia is -2 here, not a ShiJia_Now index.
                FormulaData.RelaxChange_OnLyShiJia(ShijiaIndex, shijiaqu, xiuzi);
                int aimShijia = int.Parse(Mainload.Member_King_qu[memberQuIndex][2].Split('|')[1]);
                // The Member_other columns 12 to 18 come from Member_King_qu columns 13, 14, 23,
                // 12, 9, 10 and 11. Columns 24, 25, 27 and 29 take 19, 20, 22 and 24.
                Mainload.Member_other[aimShijia].Add(new List<string>
                {
                    //changeParame0
                    Mainload.Member_King_qu[memberQuIndex][0],
                    //changeParame1
                    Mainload.Member_King_qu[memberQuIndex][1],
                    //changeParame2
                    shialist[0]+"|"+shialist[10]+"|"+shialist[2]+"|"+shialist[3]+"|"+shialist[4]+"|"+shialist[5]+"|"+shialist[6]+"|"+shialist[7]+"|"+shialist[8]+"|"+shialist[11],
                    //changeParame3
                    Mainload.Member_King_qu[memberQuIndex][3],//zZhi
                    //changeParame4
                    Mainload.Member_King_qu[memberQuIndex][4],//idlv，变动一次更换数值
                    //changeParame5
                    Mainload.Member_King_qu[memberQuIndex][5],//
                    //changeParame6
                    Mainload.Member_King_qu[memberQuIndex][6],//
                    //changeParame7
                    Mainload.Member_King_qu[memberQuIndex][7],//
                    //changeParame8
                    Mainload.Member_King_qu[memberQuIndex][8],//ZZ
                    //changeParame9
                    "0@0@0@-1@-1|0",//收徒处理、训练弟子--内，上限reset（今天，本月，本年，外），秘籍训练，正在秘籍训练，战斗回血
                    //changeParame10
                    "0",//忠诚处理0--内，上限，闭关并服用丹药1，清空外缘，被人惹怒2，未通报的合作者已故3，未通报的搜查者已故4
                    //changeParame11
                    "0|0",//私德，拔除弟子 和 低级丹药对弟子忠诚，秘籍继承使用（1传全，2全传），被掌教指定10分钟弟子丢失忠诚
                    //changeParame12
                    Mainload.Member_King_qu[memberQuIndex][13],
                    //changeParame13
                    Mainload.Member_King_qu[memberQuIndex][14],
                    //changeParame14
                    Mainload.Member_King_qu[memberQuIndex][23],
                    //changeParame15
                    Mainload.Member_King_qu[memberQuIndex][12],
                    //changeParame16
                    Mainload.Member_King_qu[memberQuIndex][9],
                    //changeParame17
                    Mainload.Member_King_qu[memberQuIndex][10],
                    //changeParame18
                    Mainload.Member_King_qu[memberQuIndex][11],
                    //changeParame19
                    Mainload.Member_King_qu[memberQuIndex][15],//
                    //changeParame20
                    Mainload.Member_King_qu[memberQuIndex][16],//
                    //changeParame21
                    juexingID,//
                    //changeParame22
                    Mainload.Member_King_qu[memberQuIndex][17],//idactive
                    //changeParame23
                    "0",//外缘好感，零食，高中低（-10，20，50），
                    //changeParame24
                    Mainload.Member_King_qu[memberQuIndex][19],//tili
                    //changeParame25
                    Mainload.Member_King_qu[memberQuIndex][20],//
                    //changeParame26
                    "null",//跟随xy次数，每日清0，上限隔天清0,上限
                    //changeParame27
                    Mainload.Member_King_qu[memberQuIndex][22],//sex
                    //changeParame28
                    "0",//刚入新境界--领取新武功
                    //changeParame29
                    Mainload.Member_King_qu[memberQuIndex][24],//
                    //changeParame30
                    "0",//常状
                    //changeParame31
                    (TrueRandom.GetRanom(50)+50).ToString()//结束寿命
                }
                    );

                AddMemberStory(2, aimShijia, Mainload.Member_other[aimShijia].Count - 1, "84", GetShijiaName(-2, false), "null");

                // The same role-table value used by FamilyLvSW is debited here from the
                // destination faction aimShijia through ShijiaOtherLvSW. It reads the record, so
                // it must come before RemoveAt.
                FormulaData.ShijiaOtherLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[memberQuIndex][18].Split('|')[0].Split('@')[1])][1]), aimShijia);
            }

            // After this line memberQuIndex no longer refers to the record, and later
            // Member_King_qu entries have shifted down by one.
            Mainload.Member_King_qu.RemoveAt(memberQuIndex);

            if (kingIndex >= 0)
            {
                // The scan runs after RemoveAt, so the removed record no longer counts. Owner
                // column 20 becomes "6" only when no remaining Member_King_qu entry links to
                // choosequ through piece 9 of column 2.
                bool isOut = false;
                for(int w1 = 0; w1 < Mainload.Member_King_qu.Count; w1++)
                {
                    if (Mainload.Member_King_qu[w1][2].Split('|')[9] == choosequ) {
                        isOut = true;
                        break;
                    }
                }
                if (!isOut)
                {
                    Mainload.Member_King[kingIndex][20] = "6";
                }
            }
        }
    }

    /// <summary>
    /// Rolls once to see whether a building hires RenNum more staff, and returns the tip text for
    /// either outcome.
    /// </summary>
    public static string ZhaoShopMan(int RenNum, int Bindex)
    {
        // The failure text, row 830 in the SetData[4] language, is the default, so a failed roll
        // still returns a message.
        string ico = AllText.Text_UIA[830][Mainload.SetData[4]];
        //次数 适当发 
        int shouru = int.Parse(Mainload.BuildInto_s[Bindex][8]);
        // The threshold is the building's income (column 8) divided by twice the second '|' piece
        // of column 3 of its type row in AllBuilddata. For example, income 400 with that piece 50
        // gives 4.0, so a roll of 3 hires and a roll of 4 does not. The division is in float, so a
        // zero divisor gives infinity for positive income, which every roll passes, and NaN for
        // zero income, which no roll passes.
        if (TrueRandom.GetRanom(100) < (float)shouru / (2f * int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Bindex][1])][3].Split('|')[1])))
        {
            // Column 3 of the building grows by RenNum, and the success text replaces "@" with
            // that count.
            Mainload.BuildInto_s[Bindex][3] = (int.Parse(Mainload.BuildInto_s[Bindex][3]) + RenNum).ToString();
            ico = AllText.Text_UIA[831][Mainload.SetData[4]].Replace("@", RenNum.ToString());
            // Task counter 9 advances by the same RenNum, and only when hiring succeeds.
            FormulaData.TaskOrder_AddNum(9, RenNum);
        }
        // The flag is set whether or not the roll succeeded.
        Mainload.isTimeGoDay = true;//强制结算今天
        return ico;
    }
}
