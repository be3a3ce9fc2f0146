/*
 * Keeps the running totals in the static Mainload tables in step when buildings are demolished,
 * built or upgraded, and rolls random stock for shop buildings. Manor buildings (BuildInto_z)
 * adjust a NongZ_now row, and mansion buildings (BuildInto_m) adjust a Fudi_now row and
 * FamilyData. Both take per-level stat vectors from AddBuildData_Act, or from QiFuAct_Miao for
 * type "2". Demolish subtracts a vector, build adds it, and upgrade adds the difference between
 * level Lv and Lv-1. Every number is stored as a string, so each update parses a field, changes it
 * and writes it back. The shop helpers read BuildInto_s and AllBuilddata and draw quantities and
 * prices through TrueRandom.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Returns after whichever ActID branch runs; an ActID outside 0–2 changes nothing. When field
    /// 4 of the building row is negative, Num becomes 0. That zeroes the field-7 change and skips
    /// the type "20" and "11"/"12" bookkeeping, but fields 10–12 and the FamilyLvSW call still
    /// change.
    /// </summary>
    public static void BuildZ_AddData(int IndexA, int IndexB, int IndexC, int ActID, bool isBuild, bool OnlyReuceData)
    {
        //登记某块庄园建筑数据
        //ActID   0 为 拆除 , 1为 建造  , 2 为 升级
        //  IndexA 为  封地ID    IndexB 为  农庄ID  , IndexC 为  建筑在庄园中的BuildID  例  Mainload.BuildInto_z[IndexC]  

        int BuildClassID = int.Parse(Mainload.BuildInto_z[IndexC][1]);
        // Lv is used only to pick the stat vectors below; the "11"/"12" demolish call reads field
        // 2 again directly.
        int Lv = int.Parse(Mainload.BuildInto_z[IndexC][2]);


        // Num multiplies the field-7 change and gates the per-type output updates.
        int Num = 1;

        if (int.Parse(Mainload.BuildInto_z[IndexC][4]) < 0)
        {
            Num = 0;
        }


        //cost  
        int FeiWo = 0;
        int Miao = 0;
        int Lin = 0;
        int Rou = 0;


        // Three vectors come from the same class: the current level, one level lower for upgrade
        // differences, and level 1 for the values that demolition takes back. Offsets such as
        // 25–34 assume a fixed count of '@' values in the building data, because the list holds 20
        // plus that count entries.
        List<int> NowList = AddBuildData_Act(BuildClassID, Lv);
        List<int> LvSubList = AddBuildData_Act(BuildClassID, Lv - 1);
        List<int> ZeroList = AddBuildData_Act(BuildClassID, 1);


        // Demolition: everything added at build time is subtracted here.
        if (ActID == 0)
        {

            if (isBuild == true)
            {
                // FamilyLvSW receives the level-1 value negated, matching what building at level 1
                // passed in.
                FamilyLvSW(-ZeroList[25]);
            }

            // Field 7 is taken back at the current level because the upgrade branch keeps it in
            // step. The upgrade branch never changes fields 10–12, so those are taken back at
            // level-1 amounts.
            FeiWo = -NowList[32] * Num;
            Miao = -ZeroList[26];
            Lin = -ZeroList[27];
            Rou = -ZeroList[28];



            // Each NongZ_now field is a numeric string, so it is parsed, adjusted and rewritten in
            // place.
            Mainload.NongZ_now[IndexA][IndexB][7] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][7]) + FeiWo).ToString();

            Mainload.NongZ_now[IndexA][IndexB][10] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][10]) + Miao).ToString();
            Mainload.NongZ_now[IndexA][IndexB][11] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][11]) + Lin).ToString();
            Mainload.NongZ_now[IndexA][IndexB][12] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][12]) + Rou).ToString();

            // Type "20" buildings are tracked in slot 17+OutJiL as '|'-separated
            // "class@count@average" entries. The slot holds "null" when it is empty.
            if (Mainload.AllBuilddata[BuildClassID][5] == "20")
            {
                if (Num == 1)
                {
                    // Integer division picks the slot: a first '|' value of 30 gives 30/12 = 2,
                    // which is slot 19.
                    int OutJiL = (int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[0])) / 12;
                    string[] SS = Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL].Split('|');
                    string SS2 = "null";
                    for (int k = 0; k < SS.Length; k++)
                    {
                        if (SS[k].Split('@')[0] == BuildClassID.ToString())
                        {
                            if ((int.Parse(SS[k].Split('@')[1]) - 1) > 0)
                            {
                                // Removes one building from the running average as (count·avg −
                                // value)/(count − 1). For example, 3@10 minus a value of 4 becomes
                                // 2@13. An entry whose count would drop to 0 is not copied, so the
                                // slot falls back to "null" when nothing is left.
                                SS[k] = SS[k].Split('@')[0] + '@' + (int.Parse(SS[k].Split('@')[1]) - 1) + '@' + (((float.Parse(SS[k].Split('@')[1]) * float.Parse(SS[k].Split('@')[2]) - float.Parse(Mainload.BuildInto_z[IndexC][5])) / (float.Parse(SS[k].Split('@')[1]) - 1d))).ToString();
                                if (SS2 == "null")
                                {
                                    SS2 = SS[k];
                                }
                                else
                                {
                                    SS2 = SS2 + '|' + SS[k];
                                }
                            }

                        }
                        else
                        {
                            // Entries for other classes are copied through unchanged.
                            if (SS2 == "null")
                            {
                                SS2 = SS[k];
                            }
                            else
                            {
                                SS2 = SS2 + '|' + SS[k];
                            }
                        }

                    }
                    Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL] = SS2;
                }

            }
            else if (Mainload.AllBuilddata[BuildClassID][5] == "11" || Mainload.AllBuilddata[BuildClassID][5] == "12")
            {
                if (Num == 1)
                {
                    // Passes flag 1 here, whereas the build branch passes 0, with this row's field
                    // 5 and level.
                    AddOrRemoveOutSpeed_NongZ(IndexA, IndexB, BuildClassID, 1, int.Parse(Mainload.BuildInto_z[IndexC][5]), int.Parse(Mainload.BuildInto_z[IndexC][2]), 1);
                }
            }



            // With OnlyReuceData true, only the totals change and the row stays in BuildInto_z.
            // RemoveAt shifts every later row down by one, so indices the caller holds for later
            // rows are off by one afterwards.
            if (OnlyReuceData == false)
            {
                if (Mainload.isBuildEdit == true)
                {
                    // In edit mode the removed row is kept in BuildData_Delete_Temp before it
                    // leaves the list.
                    Mainload.BuildData_Delete_Temp.Add(Mainload.BuildInto_z[IndexC]);
                }
                Mainload.BuildInto_z.RemoveAt(IndexC);
            }



            return;
        }
        else if (ActID == 1)
        {
            if (isBuild == true)
            {
                // The build path passes the current-level value, while demolition passes back the
                // level-1 value.
                FamilyLvSW(NowList[25]);
            }


            //新建时总数据增加
            FeiWo = NowList[32] * Num;
            Miao = NowList[26];
            Lin = NowList[27];
            Rou = NowList[28];




            // Applies the build deltas to the same fields that demolition reduces.
            Mainload.NongZ_now[IndexA][IndexB][7] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][7]) + FeiWo).ToString();

            Mainload.NongZ_now[IndexA][IndexB][10] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][10]) + Miao).ToString();
            Mainload.NongZ_now[IndexA][IndexB][11] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][11]) + Lin).ToString();
            Mainload.NongZ_now[IndexA][IndexB][12] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][12]) + Rou).ToString();

            if (Mainload.AllBuilddata[BuildClassID][5] == "20")
            {
                if (Num == 1)
                {
                    // Uses the same floor division as demolition, so both branches address the
                    // same slot for a class.
                    int OutJiL = (int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[0])) / 12;
                    string[] SS = Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL].Split('|');
                    bool HaveUp = false;

                    // A "null" slot skips the merge loop, which leaves HaveUp false, so the new
                    // entry is written as the whole slot.
                    if (Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL] != "null")
                    {
                        string SS2 = "null";
                        for (int k = 0; k < SS.Length; k++)
                        {
                            if (SS[k].Split('@')[0] == BuildClassID.ToString())
                            {
                                HaveUp = true;
                                // Adds one building to the running average as (count·avg +
                                // value)/(count + 1). For example, 2@13 plus a value of 7 becomes
                                // 3@11. Num is 1 inside this block.
                                SS[k] = SS[k].Split('@')[0] + '@' + (int.Parse(SS[k].Split('@')[1]) + Num) + '@' + (((float.Parse(SS[k].Split('@')[1]) * float.Parse(SS[k].Split('@')[2]) + float.Parse(Mainload.BuildInto_z[IndexC][5])) / (float.Parse(SS[k].Split('@')[1]) + 1d))).ToString();
                            }
                            if (SS2 == "null")
                            {
                                SS2 = SS[k];
                            }
                            else
                            {
                                SS2 = SS2 + '|' + SS[k];
                            }
                        }
                        Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL] = SS2;
                    }

                    if (HaveUp == false)
                    {
                        // First building of this class in the slot: count 1, with its own field 5
                        // as the average.
                        string AddData = BuildClassID + "@1" + '@' + Mainload.BuildInto_z[IndexC][5];
                        if (Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL] == "null")
                        {
                            Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL] = AddData;
                        }
                        else
                        {
                            Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL] = Mainload.NongZ_now[IndexA][IndexB][17 + OutJiL] + '|' + AddData;
                        }

                    }
                }

            }
            else if (Mainload.AllBuilddata[BuildClassID][5] == "11" || Mainload.AllBuilddata[BuildClassID][5] == "12")
            {
                if (Num == 1)
                {
                    AddOrRemoveOutSpeed_NongZ(IndexA, IndexB, BuildClassID, 0, int.Parse(Mainload.BuildInto_z[IndexC][5]), 1, 1);
                }
            }

            return;
        }
        else if (ActID == 2)
        {
            //升级时只加差
            FeiWo = NowList[32] - LvSubList[32];

            Mainload.NongZ_now[IndexA][IndexB][7] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][7]) + FeiWo).ToString();

            if (Mainload.AllBuilddata[BuildClassID][5] == "11" || Mainload.AllBuilddata[BuildClassID][5] == "12")
            {
                // Uses the same flag as the build call but 0 as the last argument, where build
                // passes 1.
                AddOrRemoveOutSpeed_NongZ(IndexA, IndexB, BuildClassID, 0, int.Parse(Mainload.BuildInto_z[IndexC][5]), 1, 0);
            }
        }
    }

    /// <summary>
    /// Replaces a building's old field value with a new one in the farm's output data. Classes
    /// "11"/"12", and class "20" once the month count from GetMonthNum_TwoTime exceeds the class
    /// threshold, go through AddOrRemoveOutSpeed_NongZ as a remove-then-add pair. Other "20"
    /// buildings have their slot average corrected instead.
    /// </summary>
    public static void UpdateFeiwo_NZSpeed(int FengdiIndex, int NongZIndex, int BuildIndex, int FeiWonew, int FeiwoOld)
    {
        if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[BuildIndex][1])][5] == "11" || Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[BuildIndex][1])][5] == "12" || (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[BuildIndex][1])][5] == "20" && GetMonthNum_TwoTime(Mainload.Time_now[0] + "|" + Mainload.Time_now[1], Mainload.BuildInto_z[BuildIndex][6]) > int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[BuildIndex][1])][3].Split('|')[0])))
        {
            // Old value out first, then new value in, mirroring the flags 1 and 0 used by demolish
            // and build.
            AddOrRemoveOutSpeed_NongZ(FengdiIndex, NongZIndex, int.Parse(Mainload.BuildInto_z[BuildIndex][1]), 1, FeiwoOld, 1, 0);
            AddOrRemoveOutSpeed_NongZ(FengdiIndex, NongZIndex, int.Parse(Mainload.BuildInto_z[BuildIndex][1]), 0, FeiWonew, 1, 0);
        }
        else if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[BuildIndex][1])][5] == "20")
        {
            // Slot offset is the ceiling of (threshold − month count)/12. With a threshold of 30
            // and a count of 5, 25/12 rounds up to 3, giving slot 20. This differs from the floor
            // division used in BuildZ_AddData.
            int OutJiL = Mathf.CeilToInt((float)((int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[BuildIndex][1])][3].Split('|')[0]))- GetMonthNum_TwoTime(Mainload.BuildInto_z[BuildIndex][6], Mainload.Time_now[0] + "|" + Mainload.Time_now[1]))/(float)12);
            // A zero or negative offset leaves the slots untouched.
            if (OutJiL > 0)
            {
                string[] SS = Mainload.NongZ_now[FengdiIndex][NongZIndex][17 + OutJiL].Split('|');


                if (Mainload.NongZ_now[FengdiIndex][NongZIndex][17 + OutJiL] != "null")
                {
                    string SS2 = "null";
                    for (int k = 0; k < SS.Length; k++)
                    {
                        if (SS[k].Split('@')[0] == Mainload.BuildInto_z[BuildIndex][1])
                        {
                            // Keeps the count and shifts the average by (new − old)/count. For
                            // example, 3@11 with old 7 and new 10 becomes 3@12.
                            SS[k] = SS[k].Split('@')[0] + '@' + int.Parse(SS[k].Split('@')[1]) + '@' + (((float.Parse(SS[k].Split('@')[1]) * float.Parse(SS[k].Split('@')[2]) + FeiWonew - FeiwoOld) / float.Parse(SS[k].Split('@')[1]))).ToString();
                        }
                        if (SS2 == "null")
                        {
                            SS2 = SS[k];
                        }
                        else
                        {
                            SS2 = SS2 + '|' + SS[k];
                        }
                    }
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][17 + OutJiL] = SS2;
                }
            }
        }
    }

    /// <summary>
    /// Mansion counterpart of BuildZ_AddData, updating Fudi_now[indexA] and FamilyData. It handles
    /// ActID 0 to demolish, 1 to build, 2 to upgrade, and 3 to apply the level-step difference to
    /// fields 6–29 only. A negative field 6 on the building row sets Num to 0, which skips the
    /// per-type and stat-loop work but still applies the fields 30–32 adjustments.
    /// </summary>
    public static void BuildM_AddData(int indexA, int indexB, int ActID, bool isBuild, bool OnlyReuceData = false)
    {
        //ActID   0 为 拆除 , 1为 建造  , 2 为 升级
        // indexA 为  封地ID    indexB 为  建筑在 Mainload.BuildInto_m 中的ID

        int BuildClassID = int.Parse(Mainload.BuildInto_m[indexB][1]);
        int Lv = int.Parse(Mainload.BuildInto_m[indexB][2]);

        List<int> NowList = new List<int>();
        List<int> LvSubList = new List<int>();
        List<int> ZeroList = new List<int>();


        // Type "2" buildings scale by the count in field 4 instead of their level, so Now, Sub and
        // level-1 step that count.
        if (Mainload.AllBuilddata[BuildClassID][5] == "2")
        {
            int ForMiaoLv = int.Parse(Mainload.BuildInto_m[indexB][4]);

            NowList = QiFuAct_Miao(BuildClassID, ForMiaoLv);
            LvSubList = QiFuAct_Miao(BuildClassID, ForMiaoLv - 1);
            ZeroList = QiFuAct_Miao(BuildClassID, 1);
        }
        else
        {
            NowList = AddBuildData_Act(BuildClassID, Lv);
            LvSubList = AddBuildData_Act(BuildClassID, Lv - 1);
            ZeroList = AddBuildData_Act(BuildClassID, 1);
        }



        int Num = 1;

        if (int.Parse(Mainload.BuildInto_m[indexB][6]) < 0)
        {
            Num = 0;
        }

        if (ActID == 0)
        {

            if (Num == 1)
            {

                // Each type branch undoes its own side data. The else-if chain checks type strings
                // before class IDs, so only the first match runs.
                if (Mainload.AllBuilddata[BuildClassID][5] == "8")
                {
                    // Type "8" subtracts the building's field 3 from Fudi_now field 4.
                    Mainload.Fudi_now[indexA][4] = (int.Parse(Mainload.Fudi_now[indexA][4]) - int.Parse(Mainload.BuildInto_m[indexB][3])).ToString();
                }

                else if (Mainload.AllBuilddata[BuildClassID][5] == "0")
                {
                    // Type "0" unlinks every Member_Ci entry whose field 1 holds this building's
                    // ID.
                    for (int k = 0; k < Mainload.Member_Ci.Count; k++)
                    {
                        if (Mainload.Member_Ci[k][1] == Mainload.BuildInto_m[indexB][0])
                        {
                            Mainload.Member_Ci[k][1] = "null";
                        }
                    }
                }

                else if (Mainload.AllBuilddata[BuildClassID][5] == "4")
                {
                    // Type "4" drops this building's ID from each XiQuHave_Now '|' list, summing
                    // AllXiQu field 0 for every removal. It also frees each MenKe_Now record bound
                    // to the building, summing their field 7. GetAddYiForXiTai combines both sums
                    // before the result leaves Fudi_now field 9, and field 34 counts these
                    // buildings.
                    float AddCishu = 0;

                    float XiSui = 0;

                    for (int k = 0; k < Mainload.XiQuHave_Now.Count; k++)
                    {
                        string[] SS = Mainload.XiQuHave_Now[k][1].Split('|');
                        string SS2 = "null";
                        for (int s = 0; s < SS.Length; s++)
                        {
                            if (SS[s] == Mainload.BuildInto_m[indexB][0])
                            {
                                XiSui = XiSui + float.Parse(Mainload.AllXiQu[int.Parse(Mainload.XiQuHave_Now[k][0])][0]);
                            }
                            else
                            {
                                if (SS2 == "null")
                                {
                                    SS2 = SS[s];
                                }
                                else
                                {
                                    SS2 = SS2 + '|' + SS[s];
                                }
                            }


                        }
                        // A list that loses its only ID becomes "null".
                        Mainload.XiQuHave_Now[k][1] = SS2;
                    }
                    for (int r = 0; r < Mainload.MenKe_Now.Count; r++)
                    {
                        if (Mainload.MenKe_Now[r][9].Split('|')[1] == Mainload.BuildInto_m[indexB][0])
                        {
                            AddCishu = AddCishu + float.Parse(Mainload.MenKe_Now[r][7]);
                            // Keeps the third part of field 9 and resets the first two to "0" and
                            // "null".
                            Mainload.MenKe_Now[r][9] = '0' + "|" + "null" + "|" + Mainload.MenKe_Now[r][9].Split('|')[2];
                            Mainload.MenKe_Now[r][10] = "0";
                        }
                    }

                    XiSui = GetAddYiForXiTai(AddCishu, XiSui);

                    Mainload.Fudi_now[indexA][9] = (float.Parse(Mainload.Fudi_now[indexA][9]) - XiSui).ToString();
                    Mainload.Fudi_now[indexA][34] = (int.Parse(Mainload.Fudi_now[indexA][34]) - 1).ToString();


                }


                else if (Mainload.AllBuilddata[BuildClassID][5] == "5")
                {
                    // Removes only the first matching record, which is the one build appends
                    // below.
                    for (int m = 0; m < Mainload.CangShuGeData_Now[indexA].Count; m++)
                    {
                        if (Mainload.CangShuGeData_Now[indexA][m].Split('|')[0] == Mainload.BuildInto_m[indexB][0])
                        {
                            Mainload.CangShuGeData_Now[indexA].RemoveAt(m);
                            break;
                        }
                    }
                }

                else if (Mainload.AllBuilddata[BuildClassID][5] == "38")
                {
                    // Fields 33, 35 and 36 are counters that the build branch increments for the
                    // same types and classes.
                    Mainload.Fudi_now[indexA][33] = (int.Parse(Mainload.Fudi_now[indexA][33]) - 1).ToString();
                }

                else if (BuildClassID == 26 || BuildClassID == 90)
                {
                    Mainload.Fudi_now[indexA][35] = (int.Parse(Mainload.Fudi_now[indexA][35]) - 1).ToString();
                }

                else if (BuildClassID == 30 || BuildClassID == 31 || BuildClassID == 32 || BuildClassID == 36 || BuildClassID == 38 || BuildClassID == 77 || BuildClassID == 78 || BuildClassID == 79 || BuildClassID == 80 || BuildClassID == 96 || BuildClassID == 109 || BuildClassID == 110 || BuildClassID == 129)
                {
                    Mainload.Fudi_now[indexA][36] = (int.Parse(Mainload.Fudi_now[indexA][36]) - 1).ToString();
                }

                // Vector entries 0–23 map onto Fudi_now fields 6–29.
                for (int j = 0; j <= 23; j++)
                {
                    if (j <= 3)
                    {
                        // Fields 6–9 are parsed as float. Field 9 also receives the float amount
                        // subtracted for type "4", which int.Parse could not read back.
                        Mainload.Fudi_now[indexA][j + 6] = (float.Parse(Mainload.Fudi_now[indexA][j + 6]) - NowList[j]).ToString();
                    }
                    else
                    {
                        Mainload.Fudi_now[indexA][j + 6] = (int.Parse(Mainload.Fudi_now[indexA][j + 6]) - NowList[j]).ToString();
                    }

                }


                if (isBuild == true)
                {
                    FamilyLvSW(-ZeroList[25]);
                }
            }


            // Runs even when Num is 0 and uses level-1 values, like the manor version. Upgrades do
            // not touch fields 30–32.
            Mainload.Fudi_now[indexA][30] = (int.Parse(Mainload.Fudi_now[indexA][30]) - ZeroList[26]).ToString();
            Mainload.Fudi_now[indexA][31] = (int.Parse(Mainload.Fudi_now[indexA][31]) - ZeroList[27]).ToString();
            Mainload.Fudi_now[indexA][32] = (int.Parse(Mainload.Fudi_now[indexA][32]) - ZeroList[28]).ToString();

            Mainload.Fudi_now[indexA][3] = (int.Parse(Mainload.Fudi_now[indexA][3]) - NowList[31] * Num).ToString();

            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - NowList[33] * Num).ToString();
            Mainload.FamilyData[6] = (int.Parse(Mainload.FamilyData[6]) - NowList[34] * Num).ToString();

            // Same removal rules as the manor version: OnlyReuceData keeps the row, and in edit
            // mode the removed row is kept in BuildData_Delete_Temp.
            if (OnlyReuceData == false)
            {
                if (Mainload.isBuildEdit == true)
                {
                    Mainload.BuildData_Delete_Temp.Add(Mainload.BuildInto_m[indexB]);
                }
                Mainload.BuildInto_m.RemoveAt(indexB);
            }

            return;
        }
        else if (ActID == 1)
        {
            //新建时总数据增加
            if (Num == 1)
            {
                if (Mainload.AllBuilddata[BuildClassID][5] == "4")
                {
                    Mainload.Fudi_now[indexA][34] = (int.Parse(Mainload.Fudi_now[indexA][34]) + 1).ToString();

                }

                else if (Mainload.AllBuilddata[BuildClassID][5] == "5")
                {
                    // Creates the building's record: its ID followed by twelve "null" fields,
                    // which the demolish branch finds by the first field.
                    Mainload.CangShuGeData_Now[indexA].Add(Mainload.BuildInto_m[indexB][0] + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null" + "|" + "null");

                }

                else if (Mainload.AllBuilddata[BuildClassID][5] == "38")
                {
                    Mainload.Fudi_now[indexA][33] = (int.Parse(Mainload.Fudi_now[indexA][33]) + 1).ToString();
                }

                else if (BuildClassID == 26 || BuildClassID == 90)
                {
                    Mainload.Fudi_now[indexA][35] = (int.Parse(Mainload.Fudi_now[indexA][35]) + 1).ToString();
                }

                else if (BuildClassID == 30 || BuildClassID == 31 || BuildClassID == 32 || BuildClassID == 36 || BuildClassID == 38 || BuildClassID == 77 || BuildClassID == 78 || BuildClassID == 79 || BuildClassID == 80 || BuildClassID == 96 || BuildClassID == 109 || BuildClassID == 110 || BuildClassID == 129)
                {
                    Mainload.Fudi_now[indexA][36] = (int.Parse(Mainload.Fudi_now[indexA][36]) + 1).ToString();
                }

                for (int j = 0; j <= 23; j++)
                {
                    if (j <= 3)
                    {
                        Mainload.Fudi_now[indexA][j + 6] = (float.Parse(Mainload.Fudi_now[indexA][j + 6]) + NowList[j]).ToString();
                    }
                    else
                    {
                        Mainload.Fudi_now[indexA][j + 6] = (int.Parse(Mainload.Fudi_now[indexA][j + 6]) + NowList[j]).ToString();
                    }
                }

                if (isBuild == true)
                {
                    FamilyLvSW(NowList[25]);
                }
            }


            // Fields 30–32 and the Num-scaled fields 3 and FamilyData 5/6 are added whether or not
            // Num is 1.
            Mainload.Fudi_now[indexA][30] = (int.Parse(Mainload.Fudi_now[indexA][30]) + NowList[26]).ToString();
            Mainload.Fudi_now[indexA][31] = (int.Parse(Mainload.Fudi_now[indexA][31]) + NowList[27]).ToString();
            Mainload.Fudi_now[indexA][32] = (int.Parse(Mainload.Fudi_now[indexA][32]) + NowList[28]).ToString();

            Mainload.Fudi_now[indexA][3] = (int.Parse(Mainload.Fudi_now[indexA][3]) + NowList[31] * Num).ToString();

            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + NowList[33] * Num).ToString();
            Mainload.FamilyData[6] = (int.Parse(Mainload.FamilyData[6]) + NowList[34] * Num).ToString();


            return;
        }

        else if (ActID == 2)
        {
            //升级时只加差
            if (Mainload.AllBuilddata[BuildClassID][5] != "2")
            {
                for (int j = 0; j <= 23; j++)
                {
                    if (j <= 3)
                    {
                        Mainload.Fudi_now[indexA][j + 6] = (float.Parse(Mainload.Fudi_now[indexA][j + 6]) + NowList[j] - LvSubList[j]).ToString();
                    }
                    else
                    {
                        Mainload.Fudi_now[indexA][j + 6] = (int.Parse(Mainload.Fudi_now[indexA][j + 6]) + NowList[j] - LvSubList[j]).ToString();
                    }

                }

                Mainload.Fudi_now[indexA][3] = (int.Parse(Mainload.Fudi_now[indexA][3]) + NowList[31] - LvSubList[31]).ToString();

                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + NowList[33] - LvSubList[33]).ToString();
                Mainload.FamilyData[6] = (int.Parse(Mainload.FamilyData[6]) + NowList[34] - LvSubList[34]).ToString();
            }

            return;
        }
        else if (ActID == 3)
        {
            // ActID 3 applies to any type and ignores Num. For type "2", the difference between
            // the current count and the count minus one is one unit of each value.
            for (int j = 0; j <= 23; j++)
            {
                if (j <= 3)
                {
                    Mainload.Fudi_now[indexA][j + 6] = (float.Parse(Mainload.Fudi_now[indexA][j + 6]) + NowList[j] - LvSubList[j]).ToString();
                }
                else
                {
                    Mainload.Fudi_now[indexA][j + 6] = (int.Parse(Mainload.Fudi_now[indexA][j + 6]) + NowList[j] - LvSubList[j]).ToString();
                }

            }
            return;
        }
    }

    /// <summary>
    /// Only ActID 0 does anything: the row is removed, and kept in BuildData_Delete_Temp in edit
    /// mode, with no totals to adjust.
    /// </summary>
    public static void BuildH_AddData(int indexA, int indexB, int ActID, bool isBuild)
    {
        //ActID   0 为 拆除
        if (ActID == 0)
        {
            if (Mainload.isBuildEdit == true)
            {
                Mainload.BuildData_Delete_Temp.Add(Mainload.BuildInto_h[indexB]);
            }
            Mainload.BuildInto_h.RemoveAt(indexB);
            return;
        }
    }




    /// <summary>
    /// Scales every value by LingYan, S1[16] included. Unlike AddBuildData_Act, entries 0–3 get no
    /// base term: with LingYan 3 and S1[0] = 4, entry 0 is 12. A LingYan of 0 zeroes every parsed
    /// entry.
    /// </summary>
    public static List<int> QiFuAct_Miao(int BuildClassID, int LingYan)
    {
        //获取祈福领地对各类农田特征影响   传入祈福领地的种类  传入祈福领地的领颜人数
        List<int> BuildCost = new List<int>();

        string[] S1 = Mainload.AllBuilddata[BuildClassID][7].Split('|');
        string[] S2;


        for (int i = 0; i <= 8; i++)
        {
            BuildCost.Add(int.Parse(S1[i]) * LingYan);
        }

        // S1[9] holds an '@' group whose length decides where the later entries fall in the list.
        S2 = S1[9].Split('@');
        for (int i = 0; i < S2.Length; i++)
        {
            BuildCost.Add(int.Parse(S2[i]) * LingYan);
        }

        BuildCost.Add(int.Parse(S1[10]) * LingYan);
        BuildCost.Add(int.Parse(S1[11]) * LingYan);
        BuildCost.Add(int.Parse(S1[12]) * LingYan);
        BuildCost.Add(int.Parse(S1[13]) * LingYan);
        BuildCost.Add(int.Parse(S1[14]) * LingYan);
        BuildCost.Add(int.Parse(S1[15]) * LingYan);
        BuildCost.Add(int.Parse(S1[16]) * LingYan);
        // The last four entries come from the helper functions, which take the same multiplier.
        BuildCost.Add(PuNum_PuFang(BuildClassID, LingYan));
        BuildCost.Add(NongNum_NongRoom(BuildClassID, LingYan));
        BuildCost.Add(CunNum_KuFang(BuildClassID, LingYan));

        BuildCost.Add(MaNum_HorseRoom(BuildClassID, LingYan));

        return BuildCost;
    }
    /// <summary>
    /// Entries 0–3 are S1[i]·(10 + Lv), so S1[0] = 3 gives 36 at level 2 and 33 at level 1. Other
    /// parsed entries are S1[i]·Lv, except S1[16], which is added unscaled, so its upgrade
    /// difference is 0. Called with Lv 0, as BuildZ_AddData does for level 1, entries 0–3 keep
    /// their ·10 base.
    /// </summary>
    public static List<int> AddBuildData_Act(int BuildClassID, int Lv)   //计算资源增加(传入建筑种类  建筑等级)
    {
        List<int> BuildCost = new List<int>();

        string[] S1 = Mainload.AllBuilddata[BuildClassID][7].Split('|');
        string[] S2;


        for (int i = 0; i <= 8; i++)
        {
            if (i <= 3)
            {
                BuildCost.Add(int.Parse(S1[i]) * 10 + Lv * int.Parse(S1[i]));
            }
            else
            {
                BuildCost.Add(int.Parse(S1[i]) * Lv);
            }
        }

        S2 = S1[9].Split('@');
        for (int i = 0; i < S2.Length; i++)
        {
            BuildCost.Add(int.Parse(S2[i]) * Lv);
        }

        BuildCost.Add(int.Parse(S1[10]) * Lv);
        BuildCost.Add(int.Parse(S1[11]) * Lv);
        BuildCost.Add(int.Parse(S1[12]) * Lv);
        BuildCost.Add(int.Parse(S1[13]) * Lv);
        BuildCost.Add(int.Parse(S1[14]) * Lv);
        BuildCost.Add(int.Parse(S1[15]) * Lv);
        BuildCost.Add(int.Parse(S1[16]));
        BuildCost.Add(PuNum_PuFang(BuildClassID, Lv));
        BuildCost.Add(NongNum_NongRoom(BuildClassID, Lv));
        BuildCost.Add(CunNum_KuFang(BuildClassID, Lv));
        BuildCost.Add(MaNum_HorseRoom(BuildClassID, Lv));

        return BuildCost;
    }


    //硬编码数据段
    public static int ShopNumCanHave(int BIndex)
    {
        // Capacity is the fourth '|' field of the class data times (level + 1): 5 at level 2
        // allows 15.
        int Num = int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[BIndex][1])][3].Split('|')[3]);
        int Lv = int.Parse(Mainload.BuildInto_s[BIndex][2]);
        return Num * (Lv + 1);
    }

    public static List<List<string>> GetShopHuaiZhang(int IndexA, int IndexB)
    {
        List<List<string>> GetList = new List<List<string>>();
        int Lv = int.Parse(Mainload.BuildInto_s[IndexB][2]);
        // The number of draws grows with the level. Each draw may add nothing, so the result can
        // be shorter than RanNum, or empty.
        int RanNum = TrueRandom.GetRanom(Lv * 2) + 4;
        for (int i = 0; i < RanNum; i++)
        {
            // Entry value is (GetRanom(5) + 5)·100·Lv.
            string BaoZhenValue = ((TrueRandom.GetRanom(5) + 5) * 100 * Lv).ToString();
            // The index is drawn over ShiJia_Now but used on Member_other, so Member_other needs
            // at least as many entries as ShiJia_Now.
            int DisIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            if (Mainload.Member_other[DisIndex].Count > 0)
            {
                int RanMem = TrueRandom.GetRanom(Mainload.Member_other[DisIndex].Count);

                // A member is listed only when GetRanom(100) is below 20 and the member's field 3
                // is at least OldFenjie[1]. Each entry holds the value, the family index and the
                // member's field 0.
                if (TrueRandom.GetRanom(100) < 20)
                {
                    if (int.Parse(Mainload.Member_other[DisIndex][RanMem][3]) >= Mainload.OldFenjie[1])
                    {
                        GetList.Add(new List<string>() { BaoZhenValue, DisIndex.ToString(), Mainload.Member_other[DisIndex][RanMem][0] });
                    }
                }
            }



        }


        return GetList;
    }

    public static List<string> GetShopProp(int BIndex, int CityID)
    {
        List<string> GetList = new List<string>();
        string[] Kind = new string[0];

        if (Mainload.BuildInto_s[BIndex][1] == "57")
        {
            // Class 57 uses this fixed pool of "id~weight" pairs. The weight is both a chance
            // factor and the quantity cap in the class-57 branch.
            Kind = ("169~20" + '@' + "170~20" + '@' + "171~18" + '@' + "172~18" + '@' + "173~16" + '@' + "174~16" + '@' + "175~14" + '@' + "176~14" + '@' + "177~12" + '@' + "178~12" + '@' + "179~10" + '@' + "180~10" + '@' + "181~8" + '@' + "182~8" + '@' + "183~6" + '@' + "184~6" + '@' + "185~4" + '@' + "186~4" + '@' + "187~2" +            //书
                                  '@' + "188~2" + '@' + "189~2" + '@' + "190~2" + '@' + "191~2" + '@' + "192~20" + '@' + "193~18" + '@' + "194~16" + '@' + "195~14" + '@' + "196~12" + '@' + "197~10" + '@' + "198~8" + '@' + "199~6" + '@' + "200~4" + '@' + "201~2" + '@' + "202~2" + '@' + "203~2" + '@' + "204~2" + '@' + "205~2" + '@' + "206~2" + '@' + "207~20" +      //铜镜
                                  '@' + "208~16" + '@' + "209~12" + '@' + "210~10" + '@' + "211~8" + '@' + "212~6" + '@' + "213~4" + '@' + "214~2" + '@' + "215~2" + '@' + "216~2" + '@' + "217~2" + '@' + "218~20" + '@' + "219~18" + '@' + "220~16" + '@' + "221~14" + '@' + "222~12" + '@' + "223~10" + '@' + "224~8" + '@' + "225~6" + '@' + "226~4" + '@' + "227~2" +       //珠宝
                                  '@' + "228~2" + '@' + "229~2" + '@' + "230~2" + '@' + "231~2" + '@' + "232~2" + '@' + "233~2" + '@' + "234~2" + '@' + "235~2" + '@' + "236~2" + '@' + "237~2" + '@' + "76~12" + '@' + "77~10" + '@' + "78~8" + '@' + "79~6" + '@' + "80~4" + '@' + "81~2" + '@' + "82~12" + '@' + "83~10" + '@' + "84~8" + '@' + "85~6" + '@' + "86~4" + '@' + "87~2" +           //金银
                                  '@' + "238~5" + '@' + "239~4" + '@' + "240~3" + '@' + "241~2" + '@' + "242~1" + '@' + "243~1" + '@' + "244~1" + '@' + "245~1" + '@' + "246~1" + '@' + "247~1" + '@' + "248~1" + '@' + "249~1" + '@' + "250~1" + '@' + "251~1" + '@' + "252~1" + '@' + "253~1" + '@' + "254~1" + '@' + "255~1" + '@' + "256~1" + '@' + "257~1" + '@' + "258~1" + '@' + "259~1" +
                                  '@' + "260~1" + '@' + "261~1" + '@' + "262~1" + '@' + "263~1" + '@' + "264~1" + '@' + "265~1" + '@' + "266~1" + '@' + "267~1" + '@' + "268~1" + '@' + "269~1" + '@' + "270~1" + '@' + "271~1" + '@' + "272~1" + '@' + "273~1" + '@' + "274~1" + '@' + "275~1" + '@' + "276~1" + '@' + "277~1" + '@' + "278~1" + '@' + "279~1" + '@' + "280~1" + '@' + "281~1").Split('@');      //奇珍异宝
        }
        else
        {
            // Other shops take the third '|' field of the class data as '@'-separated "id~max"
            // pairs.
            Kind = Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[BIndex][1])][3].Split('|')[2].Split('@');
        }

        int Lv = int.Parse(Mainload.BuildInto_s[BIndex][2]);
        // Default price factor is 0.8 plus GetRanom(5)/10. Class 57 keeps it for every item.
        float price = (0.8f + ((float)TrueRandom.GetRanom(5) / 10f));
        // Class 53 always lists the first item, then each later item when GetRanom(100) is below
        // 80. Quantity is GetRanom(max·Lv) + 1, and each entry is "id|quantity|price".
        if (Mainload.BuildInto_s[BIndex][1] == "53")
        {
            for (int j = 0; j < Mainload.PropPrice_Now[CityID].Count; j++)
            {
                if (Mainload.PropPrice_Now[CityID][j].Split('|')[0] == Kind[0].Split('~')[0])
                {
                    // Stored prices are "id|percent", so 120 becomes 1.2. The variable is not
                    // reset per item, so an item without an entry reuses the last price found.
                    price = (float.Parse(Mainload.PropPrice_Now[CityID][j].Split('|')[1]) / 100f);
                    break;
                }
            }

            GetList.Add(Kind[0].Split('~')[0] + '|' + ((TrueRandom.GetRanom(int.Parse(Kind[0].Split('~')[1]) * Lv)) + 1) + '|' + price);
            for (int i = 1; i < Kind.Length; i++)
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    for (int j = 0; j < Mainload.PropPrice_Now[CityID].Count; j++)
                    {
                        if (Mainload.PropPrice_Now[CityID][j].Split('|')[0] == Kind[i].Split('~')[0])
                        {
                            price = (float.Parse(Mainload.PropPrice_Now[CityID][j].Split('|')[1]) / 100f);
                            break;
                        }
                    }
                    GetList.Add(Kind[i].Split('~')[0] + '|' + ((TrueRandom.GetRanom(int.Parse(Kind[i].Split('~')[1]) * Lv)) + 1) + '|' + price);
                }
            }


        }
        else if (Mainload.BuildInto_s[BIndex][1] == "57")
        {
            //奇珍异宝抛开物品价值 和 数量(较为珍稀)
            for (int i = 0; i < Kind.Length; i++)
            {
                // Chance rises with the level: weight 20 at level 4 gives a threshold of 20·3 =
                // 60, and weight 1 gives 3. Quantity is GetRanom(weight) + 1, not scaled by level.
                if (TrueRandom.GetRanom(100) < int.Parse(Kind[i].Split('~')[1]) * (2 + (Lv / 4f)))
                {
                    GetList.Add(Kind[i].Split('~')[0] + '|' + ((TrueRandom.GetRanom(int.Parse(Kind[i].Split('~')[1]))) + 1) + '|' + price);
                }
            }
        }
        else
        {
            // Other shops roll each item at the same 80 threshold, without a guaranteed first
            // item, and carry the price forward the same way.
            for (int i = 0; i < Kind.Length; i++)
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    for (int j = 0; j < Mainload.PropPrice_Now[CityID].Count; j++)
                    {
                        if (Mainload.PropPrice_Now[CityID][j].Split('|')[0] == Kind[i].Split('~')[0])
                        {
                            price = (float.Parse(Mainload.PropPrice_Now[CityID][j].Split('|')[1]) / 100f);
                            break;
                        }
                    }

                    GetList.Add(Kind[i].Split('~')[0] + '|' + ((TrueRandom.GetRanom(int.Parse(Kind[i].Split('~')[1]) * Lv)) + 1) + '|' + price);
                }
            }

        }



        return GetList;
    }

    public static List<string> GetDangPuProp(int BIndex)
    {
        List<string> GetList = new List<string>();

        // Pawnshop stock uses the same "id~max" pairs, each included when GetRanom(100) is below
        // 20.
        string[] Kind = Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[BIndex][1])][3].Split('|')[2].Split('@');

        int Lv = int.Parse(Mainload.BuildInto_s[BIndex][2]);

        for (int i = 0; i < Kind.Length; i++)
        {
            if (TrueRandom.GetRanom(100) < 20)
            {
                // The price field is the fixed "1", not a city price.
                GetList.Add(Kind[i].Split('~')[0] + '|' + ((TrueRandom.GetRanom(int.Parse(Kind[i].Split('~')[1]) * Lv)) + 1) + "|" + 1);
            }
        }

        return GetList;
    }

    public static List<List<string>> GetShopHorse(int BIndex)
    {
        List<List<string>> GetList = new List<List<string>>();

        // The horse count is the shop level plus GetRanom(3).
        int RanNum = int.Parse(Mainload.BuildInto_s[BIndex][2]) + TrueRandom.GetRanom(3);
        for (int i = 0; i < RanNum; i++)
        {
            // Each horse is seven strings: appearance index, type, age, three stats each
            // GetRanom(46) + 5, and the name "null".
            string Show = TrueRandom.GetRanom(Mainload.AllHorseShowNum).ToString();
            string Type = (TrueRandom.GetRanom(5) + 1).ToString();
            string Age = (18 + TrueRandom.GetRanom(8)).ToString();
            string Gongs = (TrueRandom.GetRanom(46) + 5).ToString();
            string Sus = (TrueRandom.GetRanom(46) + 5).ToString();
            string Yancx = (TrueRandom.GetRanom(46) + 5).ToString();
            string Name = "null";
            GetList.Add(new List<string>() { Show, Type, Age, Gongs, Sus, Yancx, Name });


        }


        return GetList;
    }
}
