/*
 * Works out city decree effects, ends the royal tour, frees prisoners from a vassal prince's jail,
 * and takes back a family's holding in an attackable city. All of it reads and rewrites the shared
 * string tables in Mainload. Each city's rows in CityData_now hold the city itself at row 0 and
 * county XianID at row XianID+1. Fields are strings that int.Parse or float.Parse read on demand,
 * so a malformed field throws. Decrees 0–4 only return a number, while decree 5 writes its results
 * straight into the tables and into a family's relations.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Steamworks;
using System;
using System.Linq;
using System.Collections.Generic;
public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// 获取城市政令对某县的效果百分比（1为100%）
    /// </summary>
    public static float ZhengLingCity_Efffect(int CityID, int XianID, int ZhengLingID)
    {
        // Any ZhengLingID outside 0–5 falls through every branch and returns 0.
        float effect = 0;
        //减盗匪
        if (ZhengLingID == 0)
        {
            // The decree's level is stored per city at the decree's own index. For example, level
            // 1 gives 1 - 0.4 = 0.6, a multiplier below 100%.
            effect = 1 - Mainload.ZhengLing_City_now[CityID][0] * 0.40f;
        }
        //加民心
        else if (ZhengLingID == 1)
        {
            // Unlike the other branches, this is an additive amount rather than a fraction. Level
            // 1 gives 40.
            effect = Mainload.ZhengLing_City_now[CityID][1] * 40;
        }
        //削民忠
        else if (ZhengLingID == 2)
        {
            float minzhong = 0;
            // XianID -1 means the city as a whole, which keeps this value in field 8 of row 0. A
            // county keeps it in field 4 of its own row.
            if(XianID==-1)
            {
               minzhong = float.Parse(Mainload.CityData_now[CityID][0][8]);
            }
            else
            {
                minzhong = float.Parse(Mainload.CityData_now[CityID][XianID+1][4]);
            }
            //有几率两次
            if (TrueRandom.GetRanom(100) < 60 && minzhong<= 50)
            {
                // This is a negative change, applied only when the roll passes and the stored
                // value is 50 or less. The level is scaled by GetRanom(2)+1, so the same level can
                // yield different amounts.
                effect = - Mainload.ZhengLing_City_now[CityID][2]*(TrueRandom.GetRanom(2)+1);
            }
        }
        //流氓烦
        else if (ZhengLingID == 3)
        {
            effect = 1 - Mainload.ZhengLing_City_now[CityID][3]*0.4f;
        }
        //整理政务
        else if (ZhengLingID == 4)
        {
            // z1 is the economy value (field 7 for the city, field 3 for a county). z2 is the
            // treasury (field 9 or field 7).
            int z1=0;
            int z2=0;

            if(XianID==-1)
            {
                z1 = int.Parse(Mainload.CityData_now[CityID][0][7]);
                z2 = int.Parse(Mainload.CityData_now[CityID][0][9]);
            }
            else
            {
                z1 = int.Parse(Mainload.CityData_now[CityID][XianID+1][3]);
                z2 = int.Parse(Mainload.CityData_now[CityID][XianID+ 1][7]);
            }


            // This scales the economy by (6+roll)/10. For example, economy 1000 with a roll of 4
            // becomes ceil(1000 × 1.0) = 1000.
            z1= Mathf.CeilToInt(z1 * ((6 + TrueRandom.GetRanom(15))/10f));

            //经济上限为500000
            if(z1>500000)
            {
                z1 = 500000;
            }
            //财政上限为500000000
            if (z2< 500000000)
            {
                // When the treasury is already at or above 500000000, the effect stays 0.
                effect = Mainload.ZhengLing_City_now[CityID][4]*z1;
            }
        }
        //降官职
        else if(ZhengLingID == 5)
        {
            // This branch runs only at level 1 and only when the owner part of field 1 in the
            // city's row 0 is "-1". It always returns 0 and makes all its changes in place.
            if(Mainload.ZhengLing_City_now[CityID][5]==1&&  Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1")
            {
                // MID starts at -2 so that no member is touched unless an official slot is picked
                // below.
                int MID=-2;
                string MData="null";
                if (XianID == -1)
                {
                    int z1 = int.Parse(Mainload.CityData_now[CityID][0][7]);
                    int z2 = int.Parse(Mainload.CityData_now[CityID][0][9]);
                    // This uses a smaller scale than decree 4: (3+roll)/10. For example, economy
                    // 1000 with a roll of 2 gives 500.
                    z1 = Mathf.CeilToInt(z1 * ((3 + TrueRandom.GetRanom(5)) / 10f));
                    //经济上限为500000
                    if (z1 > 500000)
                    {
                        z1 = 500000;
                    }



                    //财政上限为500000000
                    if (z2 < 500000000)
                    {
                        // This adds the scaled economy to the treasury, which is re-parsed from
                        // the stored string.
                        Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) + z1).ToString();
                    }
                    //变了民忠
                    if (TrueRandom.GetRanom(100) < 45)
                    {
                        // This applies a change of "-1" to the same value that decree 2 reads.
                        Mainload.CityData_now[CityID][0][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityID][0][8], "-1", false);
                    }
                    if (TrueRandom.GetRanom(100) < 15)
                    {
                        // The city picks an official from fields 1 to 4 of row 0. A county picks
                        // from fields 0 to 2 of its row. Each slot is stored as "ID|data".
                        int z3 = 1 + TrueRandom.GetRanom(4);
                        MID = int.Parse(Mainload.CityData_now[CityID][0][z3].Split('|')[0]);
                        MData = Mainload.CityData_now[CityID][0][z3].Split('|')[1];
                    }
                }
                else
                {
                    int z1 = int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]);
                    int z2 = int.Parse(Mainload.CityData_now[CityID][XianID+1][7]);
                    z1 = Mathf.CeilToInt(z1 * ((3 + TrueRandom.GetRanom(5)) / 10f));
                    //经济上限为500000
                    if (z1 > 500000)
                    {
                        z1 = 500000;
                    }
                    //财政上限为500000000
                    if (z2 < 500000000)
                    {
                        Mainload.CityData_now[CityID][XianID+1][7] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) + z1).ToString();
                    }

                    //变了民忠
                    if (TrueRandom.GetRanom(100) < 45)
                    {
                        Mainload.CityData_now[CityID][XianID + 1][4] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityID][XianID + 1][4], "-1", false);
                    }
                    if (TrueRandom.GetRanom(100) < 15)
                    {
                        int z3 = TrueRandom.GetRanom(3);
                        MID = int.Parse(Mainload.CityData_now[CityID][XianID + 1][z3].Split('|')[0]);
                        MData = Mainload.CityData_now[CityID][XianID + 1][z3].Split('|')[1];
                    }

                }
                // Slots holding a negative ID, such as "-1", skip the relation penalty.
                if(MID >= 0)
                {
                    int Index2 = FormulaData.Get_Memberindex(MID, 0, MData);
                    if (Index2 >= 0)
                    {
                        // This lowers that member's family relation by a fraction of (3+roll)/100.
                        // For example, a roll of 2 gives 0.05.
                        float pecernt = (3 + TrueRandom.GetRanom(6)) / 100f;
                        FormulaData.RelaxChangeShiJia(Index2, -pecernt, MID, 0);
                    }
                }
            }
        }
        return effect;
    }

    /// <summary>
    /// 【巡幸】(旅程结束)
    /// </summary>
    public static void XunXingEnd()
    {
        // This replaces the tour record with a fresh list of three entries, "-1", "-1" and "null".
        List<string> b = new List<string>();
        b.Add("-1");
        b.Add("-1");
        b.Add("null");
        Mainload.XunXing_King = b;
    }

    /// <summary>
    /// 【罪犯】藩王狱中人员有几率出狱
    /// </summary>
    public static void MemberOutForJianYu_FW(int Index_WangG)
    {
        // Field 9 holds the jail as '|'-separated entries of the form "MID@Index@data", or "null"
        // when it is empty.
        if (Mainload.WangGData_now[Index_WangG][9]!="null")
        {
            if(TrueRandom.GetRanom(10)<3)
            {
                string[] b = Mainload.WangGData_now[Index_WangG][9].Split('|');
                string x = b[TrueRandom.GetRanom(b.Length)];
                string[] c = x.Split('@');
                int MID= int.Parse(c[0]);
                int Index = int.Parse(c[1]);
                int Index2 = FormulaData.Get_Memberindex(MID,Index, c[2]);
                string Data = "null";
                //重新写入狱中人员
                for (int i=0; i< b.Length;i++)
                {
                    // Every entry equal to the chosen one is dropped, so duplicate entries all
                    // leave together.
                    if(x != b[i])
                    {
                        if(Data=="null")
                        {
                            Data = b[i];
                        }
                        else
                        {
                            Data += "|" + b[i];
                        }
                    }
                }
                // If the chosen entry was the only one, Data is still "null", which marks the jail
                // as empty again.
                Mainload.WangGData_now[Index_WangG][9] = Data;

                // The entry has already left the jail list even when no matching member index is
                // found. In that case nothing else happens.
                if(Index2>=0)
                {
                    //出狱
                    FormulaData.MemberDataChangeForState(0,1, MID, Index,Index2);
                    if (MID==-1)
                    {
                        // This queues an event only for members with MID -1. The prince's name is
                        // taken from the current SetData[4] column.
                        Mainload.Event_now.Add(new List<string>() { "20","181|-1@"+Index+"@"+c[2]+"|null|10@"+AllText.Text_FanWang[Index_WangG][Mainload.SetData[4]]+"@null|0"});
                    }
                }

            }
        }
    }

    /// <summary>
    /// 收回城或县的产业
    /// return (int)价值,(int)城ID，（int）县序号（-1为城），（int）原持有者ID
    /// </summary>
    public static List<int> LianHePanJun_Shijia(int shijiaIndex)
    {
        // The default [0,0,0,0] is returned when nothing is taken back. A real reclaim returns a
        // value of at least 3990, so a first element of 0 means no holding was reclaimed.
        List<int> a1= new List<int>() { 0,0,0,0};
        List<int> Data = a1;
        //判断地区
        if (Mainload.CityID_CanAttack.Count>0)
        {
            // One attackable city is picked at random. If the list is empty, no city is picked and
            // the default is returned.
            int i = Mainload.CityID_CanAttack[TrueRandom.GetRanom(Mainload.CityID_CanAttack.Count)];
            for (int j = 0; j < Mainload.CityData_now[i].Count; j++)
            {
                if (j == 0)
                {
                    //城
                    if (TrueRandom.GetRanom(100) < 45)
                    {
                        // The city's holding is field 0 of row 0, stored as "owner|value|...". It
                        // qualifies only if it has an owner and a value of 4000 or more.
                        if (Mainload.CityData_now[i][j][0].Split('|')[0] != "-1" && int.Parse(Mainload.CityData_now[i][j][0].Split('|')[1]) >= 4000)
                        {
                            // The returned value is the stored value minus 10. For example, 4000
                            // returns 3990, with county index -1 and the old owner ID.
                            Data = new List<int>() { int.Parse(Mainload.CityData_now[i][j][0].Split('|')[1]) - 10, i, -1, int.Parse(Mainload.CityData_now[i][j][0].Split('|')[0]) };
                            // The owner is reset to "-1" and the value to 10. The third part is
                            // redrawn and the fourth part is kept.
                            Mainload.CityData_now[i][j][0] = "-1|10|" + (TrueRandom.GetRanom(20) + 30) + "|" + Mainload.CityData_now[i][j][0].Split('|')[3];
                            // The break stops the loop, so at most one holding per call is taken
                            // back.
                            FormulaData.isCityAllBack(i);
                            break;
                        }
                    }
                }
                //县
                else
                {
                    if (TrueRandom.GetRanom(100) < 45)
                    {
                        if (Mainload.CityData_now[i][j][5].Split('|')[0] != "-1" && int.Parse(Mainload.CityData_now[i][j][5].Split('|')[1]) >= 4000)
                        {
                            // A county's holding lives in field 5 of its row. Row j maps back to
                            // county index j-1.
                            Data = new List<int>() { int.Parse(Mainload.CityData_now[i][j][5].Split('|')[1]) - 10, i, j - 1, int.Parse(Mainload.CityData_now[i][j][5].Split('|')[0]) };
                            Mainload.CityData_now[i][j][5] = "-1|10|" + (TrueRandom.GetRanom(20) + 30) + "|" + Mainload.CityData_now[i][j][5].Split('|')[3];
                            // Only county reclaims call NewShijiaData; both kinds then call
                            // isCityAllBack.
                            FormulaData.NewShijiaData(i, j - 1, false);
                            FormulaData.isCityAllBack(i);
                            break;
                        }
                    }
                }
            }
        }
        //获取数据
        return Data;
    }
}
