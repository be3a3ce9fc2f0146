/*
 * Static helpers on the partial FormulaData class that read and change the global string tables
 * held in Mainload. Two lookups find a member by ID in the table set chosen by ShijiaIndex: -1, -2
 * and -100 pick fixed lists, and a non-negative value indexes the per-family Member_other and
 * Member_Other_qu lists. The other methods roll chances for automatic marriage, apply a random
 * visit gift, decide from a fixed adjacency table whether a city may be unlocked, and check the
 * isCanNaQie condition. Every table row is a List<string>, so numbers are parsed with int.Parse on
 * each read and written back with ToString.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//类说明:存储各种规则换算及修正方法(直接套用方法直接赋值)
//提供的方法如下

//换算需要使用的对应的 名字,Idnex和类型
//函数:GetMemberName_MemberIndex(int ShijiaIndex, string MemberID)
public partial class FormulaData : MonoBehaviour {
    /// <summary>
    /// Returns three strings: the text before the first '|' in the member's name column, the row
    /// index, and "0" or "1" for whether the first list or its "qu" companion matched. Missing IDs,
    /// and ShijiaIndex values outside -1, -2, -100 and non-negative numbers, leave the defaults
    /// "null", "-1", "-1". For example, an ID at row 3 of Member_qu gives {name, "3", "1"}.
    /// </summary>
    public static List<string> GetMemberName_MemberIndex(int ShijiaIndex, string MemberID)
    {
        List<string> Re = new List<string>() { "null", "-1", "-1" };
        if(ShijiaIndex == -1)
        {
            bool isFind = false;
            for(int A = 0; A < Mainload.Member_now.Count; A++)
            {
                if(MemberID == Mainload.Member_now[A][0])
                {
                    isFind = true;
                    // Member_now keeps the name in column 4, while every other table read here
                    // uses column 2.
                    Re[0] = Mainload.Member_now[A][4].Split('|')[0];                    
                    Re[1] = A.ToString();
                    Re[2] = "0";
                    break;
                }
            }
            // The companion list is searched only after the first list fails, so an ID present in
            // both resolves to the first list with flag "0".
            if (!isFind)
            {
                for (int A = 0; A < Mainload.Member_qu.Count; A++)
                {
                    if (MemberID == Mainload.Member_qu[A][0])
                    {
                        Re[0] = Mainload.Member_qu[A][2].Split('|')[0];
                        Re[1] = A.ToString();
                        Re[2] = "1";
                        break;
                    }
                }
            }
        }
        else if(ShijiaIndex == -2)
        {
            bool isFind = false;
            for (int A = 0; A < Mainload.Member_King.Count; A++)
            {
                if (MemberID == Mainload.Member_King[A][0])
                {
                    isFind = true;
                    Re[0] = Mainload.Member_King[A][2].Split('|')[0];
                    Re[1] = A.ToString();
                    Re[2] = "0";
                    break;
                }
            }
            if (!isFind)
            {
                for (int A = 0; A < Mainload.Member_King_qu.Count; A++)
                {
                    if (MemberID == Mainload.Member_King_qu[A][0])
                    {
                        Re[0] = Mainload.Member_King_qu[A][2].Split('|')[0];
                        Re[1] = A.ToString();
                        Re[2] = "1";
                        break;
                    }
                }
            }
        }
        else if(ShijiaIndex == -100)
        {
            // This table set has no companion list, so the flag is always "0" here.
            for (int A = 0; A < Mainload.Member_Hanmen.Count; A++)
            {
                if (MemberID == Mainload.Member_Hanmen[A][0])
                {
                    Re[0] = Mainload.Member_Hanmen[A][2].Split('|')[0];
                    Re[1] = A.ToString();
                    Re[2] = "0";
                    break;
                }
            }
        }
        else if(ShijiaIndex >= 0)
        {
            bool isFind = false;
            // ShijiaIndex indexes Member_other directly, so an index past the end throws instead
            // of returning the defaults.
            for (int A = 0; A < Mainload.Member_other[ShijiaIndex].Count; A++)
            {
                if (MemberID == Mainload.Member_other[ShijiaIndex][A][0])
                {
                    isFind = true;
                    Re[0] = Mainload.Member_other[ShijiaIndex][A][2].Split('|')[0];                    
                    Re[1] = A.ToString();
                    Re[2] = "0";
                    break;
                }
            }
            if (!isFind)
            {
                for (int A = 0; A < Mainload.Member_Other_qu[ShijiaIndex].Count; A++)
                {
                    if (MemberID == Mainload.Member_Other_qu[ShijiaIndex][A][0])
                    {
                        Re[0] = Mainload.Member_Other_qu[ShijiaIndex][A][2].Split('|')[0];
                        Re[1] = A.ToString();
                        Re[2] = "1";
                        break;
                    }
                }
            }
        }
        return Re;
    }

    /// <summary>
    /// Returns only the row index, or -1 when nothing matches. The caller must pass the list flag,
    /// usually the "0"/"1" from GetMemberName_MemberIndex. MemberClass values other than 0 and 1
    /// return -1, except in the -100 branch, which ignores MemberClass.
    /// </summary>
    public static int Get_Memberindex(int ShijiaIndex, int MemberClass, string MemberID)
    {
        int Re = -1;
        if (ShijiaIndex == -1)
        {
            if (MemberClass == 0)
            {
                for (int A = 0; A < Mainload.Member_now.Count; A++)
                {
                    if (MemberID == Mainload.Member_now[A][0])
                    {
                        Re = A;
                        break;
                    }
                }
            }
            else if (MemberClass == 1)
            {
                for (int A = 0; A < Mainload.Member_qu.Count; A++)
                {
                    if (MemberID == Mainload.Member_qu[A][0])
                    {
                        Re = A;
                        break;
                    }
                }
            }
        }
        else if (ShijiaIndex == -2)
        {
            if (MemberClass == 0)
            {
                for (int A = 0; A < Mainload.Member_King.Count; A++)
                {
                    if (MemberID == Mainload.Member_King[A][0])
                    {
                        Re = A;
                        break;
                    }
                }
            }
            else if (MemberClass == 1)
            {
                for (int A = 0; A < Mainload.Member_King_qu.Count; A++)
                {
                    if (MemberID == Mainload.Member_King_qu[A][0])
                    {
                        Re = A;
                        break;
                    }
                }
            }
        }
        else if (ShijiaIndex == -100)
        {
            for (int A = 0; A < Mainload.Member_Hanmen.Count; A++)
            {
                if (MemberID == Mainload.Member_Hanmen[A][0])
                {
                    Re = A;
                    break;
                }
            }
        }
        else if (ShijiaIndex >= 0)
        {
            if (MemberClass == 0)
            {
                for (int A = 0; A < Mainload.Member_other[ShijiaIndex].Count; A++)
                {
                    if (MemberID == Mainload.Member_other[ShijiaIndex][A][0])
                    {
                        Re = A;
                        break;
                    }
                }
            }
            else if (MemberClass == 1)
            {
                for (int A = 0; A < Mainload.Member_Other_qu[ShijiaIndex].Count; A++)
                {
                    if (MemberID == Mainload.Member_Other_qu[ShijiaIndex][A][0])
                    {
                        Re = A;
                        break;
                    }
                }
            }
        }
        return Re;
    }

    /// <summary>
    /// Compares a TrueRandom.GetRanom(100) roll against a threshold that grows with how far OldNum
    /// is above Mainload.OldFenjie[1]. Each showID uses its own offset and slope, and unknown
    /// showIDs return false. For showID 0 with OldNum five above OldFenjie[1], the threshold is 5 *
    /// 6 = 30.
    /// </summary>
    public static bool IsMarryAuto(int OldNum, int showID)
    {
        bool Re = false;
        if (showID == 0)
        {
            // showID 0 and 5 have no upper age limit. For any OldNum at or below OldFenjie[1], the
            // threshold is zero or negative.
            if (TrueRandom.GetRanom(100) < (OldNum - Mainload.OldFenjie[1]) * 6)
            {
                Re = true;
            }
        }
        else if (showID == 1)
        {
            // showIDs 1 to 4 also require OldNum not above OldFenjie[2], so past that age these
            // cases are always false.
            if (OldNum <= Mainload.OldFenjie[2])
                if (TrueRandom.GetRanom(100) < OldNum - Mainload.OldFenjie[1] - 2)
                {
                    Re = true;
                }
        }
        else if (showID == 2)
        {
            if (OldNum <= Mainload.OldFenjie[2])
                if (TrueRandom.GetRanom(100) < (OldNum - Mainload.OldFenjie[1] - 5) * 0.5f)
                {
                    Re = true;
                }
        }
        else if (showID == 3)
        {
            if (OldNum <= Mainload.OldFenjie[2])
                if (TrueRandom.GetRanom(100) < (OldNum - Mainload.OldFenjie[1] - 7) * 0.2f)
                {
                    Re = true;
                }
        }
        else if (showID == 4)
        {
            if (OldNum <= Mainload.OldFenjie[2])
                if (TrueRandom.GetRanom(100) < (OldNum - Mainload.OldFenjie[1] - 5) * 0.2f)
                {
                    Re = true;
                }
        }
        else if (showID == 5)
        {
            if (TrueRandom.GetRanom(100) < (OldNum - Mainload.OldFenjie[1]) * 3)
            {
                Re = true;
            }
        }
        return Re;
    }

    /// <summary>
    /// Applies one random gift and queues a tip message whose text is picked by the language index
    /// SetData[4], with '@' replaced by the amount.
    /// </summary>
    public static void GetGift_BaiFangShijiaEvent()
    {
        // When FamilyData[5] is zero or below, this branch is forced, so items are handed out only
        // while FamilyData[5] is positive.
        if(TrueRandom.GetRanom(100) < 40 || int.Parse(Mainload.FamilyData[5]) <= 0)
        {
            if(TrueRandom.GetRanom(100) < 60)
            {
                // The coin gift scales with FamilyData[2]. For example, FamilyData[2] = 3 and a
                // roll of 2 give 3 * 3 * 5000 = 45000.
                int AddCost = int.Parse(Mainload.FamilyData[2]) * (TrueRandom.GetRanom(5) + 1) * 5000;
                ChangeCoins(AddCost);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", NumShow(AddCost)) });
            }
            else
            {
                // This is the same multiplier without the 5000 factor, added to the string counter
                // CGNum[1].
                int AddCost = int.Parse(Mainload.FamilyData[2]) * (TrueRandom.GetRanom(5) + 1);
                Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + AddCost).ToString();
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[182][Mainload.SetData[4]].Replace("@", NumShow(AddCost)) });
            }
        }
        else
        {
            // Picks an item ID from PropIDForShijia and adds one unit to the inventory. Prop_have
            // rows are [id, count]: an existing row is incremented, otherwise a new row is
            // appended. FamilyData[5] then drops by the same amount.
            int TakeID = Mainload.PropIDForShijia[TrueRandom.GetRanom(Mainload.PropIDForShijia.Count)];
            int AddNum = 1;
            bool isHave = false;
            for(int A = 0; A < Mainload.Prop_have.Count; A++)
            {
                if(TakeID.ToString() == Mainload.Prop_have[A][0])
                {
                    isHave = true;
                    Mainload.Prop_have[A][1] = (int.Parse(Mainload.Prop_have[A][1]) + AddNum).ToString();
                    break;
                }
            }
            if (!isHave)
            {
                Mainload.Prop_have.Add(new List<string>() { TakeID.ToString(), AddNum.ToString() });
            }
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - AddNum).ToString();
            Mainload.Tip_Show.Add(new List<string>() { "0", "@ +$".Replace("@", AllText.Text_AllProp[TakeID][Mainload.SetData[4]]).Replace("$", AddNum.ToString()) });
        }
    }

    /// <summary>
    /// A city may be unlocked if any neighbour in Link has status "2" in CityData_now[n][0][15], or
    /// if it is in Neiyuan while KingCityData_now[15] is "1". Link covers cities 0 to 11, so a
    /// larger CityID throws, and a negative one returns false.
    /// </summary>
    public static bool isCanUnlock(int CityID)
    {
        bool isCanUnlock = false;
        List<List<int>> Link = new List<List<int>>()
        {
            new List<int>() { 1, 3, 4, 5, 7 },
            new List<int>() {0, 4, 8 },
            new List<int>() { 5, 8, 9, 11 },
            new List<int>() {0, 5, 6, 7, 10 },
            new List<int>() {0, 1, 7 },
            new List<int>() {0, 2, 3, 10, 11 },
            new List<int>() { 3, 7, 10 },
            new List<int>() {0, 3, 4, 6 },
            new List<int>() { 1, 2 },
            new List<int>() {2, 11 },
            new List<int>() {3, 5, 6, 11 },
            new List<int>() { 2, 5, 9, 10 }
        };
        List<int> Neiyuan = new List<int>() { 0, 1, 2, 5, 8 };
        if (CityID >= 0)
        {
            // For example, CityID 8 checks only cities 1 and 2.
            for (int A = 0; A < Link[CityID].Count; A++)
            {
                if(Mainload.CityData_now[Link[CityID][A]][0][15] == "2")
                {
                    isCanUnlock = true;
                    break;
                }
            }
            if(Neiyuan.Contains(CityID) && Mainload.KingCityData_now[15] == "1")
            {
                isCanUnlock = true;
            }
            // This check runs last and overrides both rules above: while any city has status "1",
            // no city can be unlocked.
            for(int A = 0; A < Mainload.CityData_now.Count; A++)
            {
                if(Mainload.CityData_now[A][0][15] == "1")
                {
                    isCanUnlock = false;
                    break;
                }
            }
        }

        return isCanUnlock;
    }
    /// <summary>
    /// ShijiaIndex -2 always passes, and values with no branch, such as -100, fail. For -1 and
    /// non-negative values, the member's count column (39 or 28) must be below a limit. The limit
    /// is 1 by default, so the count must be zero or below.
    /// </summary>
    public static bool isCanNaQie(int ShijiaIndex, int MemberIndex)
    {
        bool Re = false;
        if(ShijiaIndex == -2)
        {
            Re = true;
        }
        else if(ShijiaIndex == -1)
        {
            int SafaID = 1;
            // When the first '|' part of the column reads "5@n", the limit becomes n + 2. For
            // example, "5@1" sets the limit to 3, so a count of 2 passes.
            if (Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[0] == "5")
            {
                SafaID = int.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[1]) + 2;
            }
            if(int.Parse(Mainload.Member_now[MemberIndex][39]) < SafaID)
            {
                Re = true;
            }
        }
        else if(ShijiaIndex >= 0)
        {
            // This branch uses the same rule as the -1 branch, but Member_other rows use column 9
            // instead of 12 and column 28 instead of 39.
            int SafaID = 1;
            if (Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[0] == "5")
            {
                SafaID = int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[1]) + 2;
            }
            if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][28]) < SafaID)
            {
                Re = true;
            }
        }

        return Re;
    }
}
