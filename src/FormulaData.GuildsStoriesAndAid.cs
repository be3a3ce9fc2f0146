/*
 * Static game formulas that read and rewrite shared state in Mainload, where records are lists of
 * strings and compound values are packed with '|', '@' and '^'. The largest group settles
 * contribution for the per-city ShangHui_now entries: InitShangHuiMember builds the entry string,
 * AutoUpdateSH_GongXian updates one entry, and ChangeMemberSHEndGX settles every entry when a
 * member leaves. All three use AddGongXianSH_Auto for the 1%-per-year amount. The other methods
 * derive task, price, population and relaxation numbers. The relaxation helpers pass an amount to
 * RelaxChangeShiJia and queue the result on Mainload.Tip_Show for display.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public partial class FormulaData : MonoBehaviour {

    /// <summary>
    /// Returns two numbers from the sum of both inputs: floor(sum/100) and floor(sum/200). Positive
    /// results are kept as they are, and only negative ones are scaled by FamilyData[2]/10.
    /// </summary>
    public static List<int> GetXQ_JK_byHJBJ(float HuanJing, float bianjie)
    {
        float AllNum = HuanJing + bianjie;
        List<int> SpeXue = new List<int>() { Mathf.FloorToInt(AllNum / 100), Mathf.FloorToInt(AllNum / 200) };
        // Example: a sum of -350 gives floor(-3.5) = -4 and floor(-1.75) = -2. With FamilyData[2]
        // = "5" these become floor(-2) = -2 and floor(-1) = -1.
        if (SpeXue[0] < 0) SpeXue[0] = Mathf.FloorToInt(SpeXue[0] * (float.Parse(Mainload.FamilyData[2]) / 10));
        if (SpeXue[1] < 0) SpeXue[1] = Mathf.FloorToInt(SpeXue[1] * (float.Parse(Mainload.FamilyData[2]) / 10));

        return SpeXue;
    }

    public static void DoctorUpdate()
    {
        // Tops up each list in Doctor_now to a freshly rolled target size. If a list already holds
        // the target or more, NeedNum is zero or negative, the inner loop does not run, and
        // nothing is removed.
        for (int m = 0; m < Mainload.Doctor_now.Count; m++)
        {
            int AddNum = TrueRandom.GetRanom(7) + 4;
            int NeedNum = AddNum - Mainload.Doctor_now[m].Count;
            for (int n = 0; n < NeedNum; n++)
            {
                int AgeNum = TrueRandom.GetRanom(40) + 60;
                int Gender = TrueRandom.GetRanom(AllText.Text_PinXing.Count);
                int ExpNum = TrueRandom.GetRanom(5) + 1;
                int ConnNum = TrueRandom.GetRanom(20) + 30;

                // A roll under 20 out of 100 adds a second random bonus on top of the base
                // experience value.
                if (TrueRandom.GetRanom(100)<20)
                {
                    ExpNum = ExpNum + TrueRandom.GetRanom(6);
                }

                // Entry layout: [0] id "DM" plus the running counter, [1] Create_LiHuiID(2), [2]
                // "name|1|age|gender|exp", [3] ConnNum as text.
                List<string> Add=new List<string>() { "DM" + Mainload.IdIndex[0], Create_LiHuiID(2), RandName.GetXing_Name("1") + "|1|"+ AgeNum +"|"+ Gender +"|"+ExpNum, ConnNum.ToString() };
                Mainload.Doctor_now[m].Add(Add);

                // The counter advances after every added entry, so entries created in sequence
                // never reuse an id.
                Mainload.IdIndex[0]++;
            }
        }
    }

    /// <summary>
    /// 添加成员故事集
    /// </summary>
    public static void AddMemberStory(int MemberClass, int ShijiaIndex, int MemberIndex, string EventID, string InfoA = "null", string InfoB = "null")
    {
        // Appends "prefix@EventID@InfoA@InfoB" to the story column of one member, separating
        // entries with '|'. The literal "null" marks an empty column. MemberClass selects the
        // table, the prefix column and the story column. ShijiaIndex is read only for classes 2
        // and 3. A negative MemberIndex or a class outside 0-5 changes nothing.
        if (MemberIndex>=0)
        {
            if (MemberClass==0)//本家族成员
            {
                string AddStory = Mainload.Member_now[MemberIndex][6] + "@" + EventID + "@" + InfoA + "@" + InfoB;
                if (Mainload.Member_now[MemberIndex][36] == "null") Mainload.Member_now[MemberIndex][36] = AddStory;
                else Mainload.Member_now[MemberIndex][36] = Mainload.Member_now[MemberIndex][36] + "|" + AddStory;
            }
            else if (MemberClass == 1)//本家族曲成员
            {
                string AddStory = Mainload.Member_qu[MemberIndex][5] + "@" + EventID + "@" + InfoA + "@" + InfoB;
                if (Mainload.Member_qu[MemberIndex][26] == "null") Mainload.Member_qu[MemberIndex][26] = AddStory;
                else Mainload.Member_qu[MemberIndex][26] = Mainload.Member_qu[MemberIndex][26] + "|" + AddStory;
            }
            else if (MemberClass == 2)//其他家族成员
            {
                string AddStory = Mainload.Member_other[ShijiaIndex][MemberIndex][3] + "@" + EventID + "@" + InfoA + "@" + InfoB;
                if (Mainload.Member_other[ShijiaIndex][MemberIndex][27] == "null") Mainload.Member_other[ShijiaIndex][MemberIndex][27] = AddStory;
                else Mainload.Member_other[ShijiaIndex][MemberIndex][27] = Mainload.Member_other[ShijiaIndex][MemberIndex][27] + "|" + AddStory;
            }
            else if (MemberClass == 3)//其他家族曲成员
            {
                string AddStory = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][3] + "@" + EventID + "@" + InfoA + "@" + InfoB;
                if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][21] == "null") Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][21] = AddStory;
                else Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][21] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][21] + "|" + AddStory;
            }
            else if (MemberClass == 4)//王族成员
            {
                string AddStory = Mainload.Member_King[MemberIndex][3] + "@" + EventID + "@" + InfoA + "@" + InfoB;
                if (Mainload.Member_King[MemberIndex][25] == "null") Mainload.Member_King[MemberIndex][25] = AddStory;
                else Mainload.Member_King[MemberIndex][25] = Mainload.Member_King[MemberIndex][25] + "|" + AddStory;
            }
            else if (MemberClass == 5)//王族曲成员
            {
                string AddStory = Mainload.Member_King_qu[MemberIndex][3] + "@" + EventID + "@" + InfoA + "@" + InfoB;
                if (Mainload.Member_King_qu[MemberIndex][22] == "null") Mainload.Member_King_qu[MemberIndex][22] = AddStory;
                else Mainload.Member_King_qu[MemberIndex][22] = Mainload.Member_King_qu[MemberIndex][22] + "|" + AddStory;
            }
        }
    }


    #region
    /// <summary>
    /// 赋予成员每年1%的贡献度
    /// </summary>
    public static string AutoUpdateSH_GongXian(string[] MemberDataSH, int YearNum, int cityID)
    {
        // MemberDataSH is one ShangHui entry split on '@': [0] "-1" for the own family or a ShiJia
        // index, [1] the member reference, [2] accumulated contribution. The array is changed in
        // place. The result is the updated fields joined with '@' plus a final field holding the
        // found member index, or "-1".
        string Newdata = "null";
        string Findindex = "0";
        bool IsFind = false;
        if (MemberDataSH[0] == "-1")
        {
            // For own-family entries [1] is "class^id". Class 0 takes its contribution from
            // Member_now column 9, class 1 from Member_qu column 8, and class 2 from MenKe_Now
            // column 6.
            if (MemberDataSH[1].Split('^')[0] == "0")
            {
                for (int m = 0; m < Mainload.Member_now.Count; m++)
                {
                    if (MemberDataSH[1].Split('^')[1] == Mainload.Member_now[m][0])
                    {
                        // Example: [2] = "10", a member value of 50 and YearNum = 2 give 50*2/100
                        // = 1, so [2] becomes "11".
                        MemberDataSH[2] = (float.Parse(MemberDataSH[2]) + AddGongXianSH_Auto(float.Parse(Mainload.Member_now[m][9]), YearNum)).ToString();
                        Findindex = m.ToString();
                        IsFind = true;
                        break;
                    }
                }
            }
            else if (MemberDataSH[1].Split('^')[0] == "1")
            {
                for (int m = 0; m < Mainload.Member_qu.Count; m++)
                {
                    if (MemberDataSH[1].Split('^')[1] == Mainload.Member_qu[m][0])
                    {
                        MemberDataSH[2] = (float.Parse(MemberDataSH[2]) + AddGongXianSH_Auto(float.Parse(Mainload.Member_qu[m][8]), YearNum)).ToString();
                        Findindex = m.ToString();
                        IsFind = true;
                        break;
                    }
                }
            }
            else if (MemberDataSH[1].Split('^')[0] == "2")
            {
                for (int m = 0; m < Mainload.MenKe_Now.Count; m++)
                {
                    if (MemberDataSH[1].Split('^')[1] == Mainload.MenKe_Now[m][0])
                    {
                        MemberDataSH[2] = (float.Parse(MemberDataSH[2]) + AddGongXianSH_Auto(float.Parse(Mainload.MenKe_Now[m][6]), YearNum)).ToString();
                        Findindex = m.ToString();
                        IsFind = true;
                        break;
                    }
                }
            }
        }
        else if (int.Parse(MemberDataSH[0]) >= 0)
        {
            // For other-family entries [1] holds the bare id, which is compared directly with
            // column 0 of that family's members.
            for (int m = 0; m < Mainload.Member_other[int.Parse(MemberDataSH[0])].Count; m++)
            {
                if (MemberDataSH[1] == Mainload.Member_other[int.Parse(MemberDataSH[0])][m][0])
                {
                    MemberDataSH[2] = (float.Parse(MemberDataSH[2]) + AddGongXianSH_Auto(float.Parse(Mainload.Member_other[int.Parse(MemberDataSH[0])][m][6]), YearNum)).ToString();
                    Findindex = m.ToString();
                    IsFind = true;
                    break;
                }
            }
        }



        // If an other-family slot's member was not found, a random eligible member of the same
        // family is put in the slot. Eligible means column 3 above OldFenjie[1], a column 9 status
        // code other than "5", and column 16 equal to "0". The chosen member gets the year's
        // contribution and has column 9 set to a ShangHui status naming cityID. Own-family misses
        // only get "-1" and keep [2] unchanged.
        if (IsFind == false)
        {
            // int.Parse("-1") is -1, so own-family entries always fall to the else branch here.
            if (int.Parse(MemberDataSH[0]) >= 0)
            {
                List<int> AutoIndex = new List<int>();
                for (int m = 0; m < Mainload.Member_other[int.Parse(MemberDataSH[0])].Count; m++)
                {
                    if (int.Parse(Mainload.Member_other[int.Parse(MemberDataSH[0])][m][3]) > Mainload.OldFenjie[1]
                        && Mainload.Member_other[int.Parse(MemberDataSH[0])][m][9].Split('|')[0].Split('@')[0] != "5" 
                        && Mainload.Member_other[int.Parse(MemberDataSH[0])][m][16] == "0") 
                        AutoIndex.Add(m);
                }
                if (AutoIndex.Count > 0)
                {
                    
                    Findindex = AutoIndex[TrueRandom.GetRanom(AutoIndex.Count)].ToString();
                    MemberDataSH[1] = Mainload.Member_other[int.Parse(MemberDataSH[0])][int.Parse(Findindex)][0];
                    MemberDataSH[2] = (float.Parse(MemberDataSH[2]) + AddGongXianSH_Auto(float.Parse(Mainload.Member_other[int.Parse(MemberDataSH[0])][int.Parse(Findindex)][6]), YearNum)).ToString();
                    Mainload.Member_other[int.Parse(MemberDataSH[0])][int.Parse(Findindex)][9] = "2@0@0@" + cityID + "@-1|0";
                }
                else Findindex = "-1";
            }
            else Findindex = "-1";
        }

        // The rejoined entry includes any replacement id written into [1], so callers must store
        // this result to keep the change.
        for (int m = 0; m < MemberDataSH.Length; m++)
        {
            if (Newdata == "null") Newdata = MemberDataSH[m];
            else Newdata = Newdata + "@" + MemberDataSH[m];
        }
        Newdata = Newdata + "@" + Findindex;
        return Newdata;
    }

    /// <summary>
    /// Settles the ShangHui of CityID when one member leaves it. The member's contribution value
    /// and id are read first, then the member's own status column is reset. Each entry in
    /// ShangHui_now[CityID][0] is then rebuilt for the years elapsed since the last settlement.
    /// </summary>
    public static void ChangeMemberSHEndGX(int CityID,int ShijiaIndex, int MemberClass, int MemberIndex)//成员退出商会，结算贡献
    {
        float addgx=0;
        string SearchID = "null";

        if (ShijiaIndex== -1)
        {
            if (MemberClass == 0)
            {
                addgx = float.Parse(Mainload.Member_now[MemberIndex][9]);
                SearchID = Mainload.Member_now[MemberIndex][0];
                Mainload.Member_now[MemberIndex][12] = "0@0@0@-1@-1|0";
            }
            else if(MemberClass == 1)
            {
                addgx = float.Parse(Mainload.Member_qu[MemberIndex][8]);
                SearchID = Mainload.Member_qu[MemberIndex][0];
                Mainload.Member_qu[MemberIndex][30] = "0@0@0@-1@-1|0";
            }
            else if (MemberClass == 2)
            {
                addgx = float.Parse(Mainload.MenKe_Now[MemberIndex][6]);
                SearchID = Mainload.MenKe_Now[MemberIndex][0];
                Mainload.MenKe_Now[MemberIndex][10] = "0";
            }

            // Column 3 of the city record is cleared only when an own-family member leaves.
            Mainload.ShangHui_now[CityID][3] = "0";
        }
        else if (ShijiaIndex>=0)
        {
            addgx = float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][6]);
            SearchID = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
             Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "0@0@0@-1@-1|0";
        }


        string[] MemberDataSH = Mainload.ShangHui_now[CityID][0].Split('|');
        // Elapsed years are measured from column 2, which is overwritten only at the end. Reading
        // it after the overwrite would always give 0 years. Example: current year 12 and column 2
        // "9" give YearNum = 3.
        int YearNum = Mainload.Time_now[0] - int.Parse(Mainload.ShangHui_now[CityID][2]);
        string Word = "null";
        for (int m = 0; m < MemberDataSH.Length; m++)
        {
            bool ischange = false;
            if (MemberDataSH[m].Split('@')[0] == "-1")
            {
                // Own-family entries are matched on the id after '^', whatever the class before
                // it.
                if (SearchID == MemberDataSH[m].Split('@')[1].Split('^')[1]) ischange = true;
            }
            else
            {
                if (SearchID == MemberDataSH[m].Split('@')[1]) ischange = true;
            }
            

            if (ischange==true)
            {
                string AddInd = "null";
                // The matched slot keeps its owner and its settled contribution, but its member
                // reference is replaced: "-1^null" for the own family, "null" otherwise. It then
                // no longer names the departing member.
                if (MemberDataSH[m].Split('@')[0] == "-1") AddInd = "-1^null";
                if (Word == "null") Word = MemberDataSH[m].Split('@')[0] + "@"+ AddInd +"@" + (float.Parse(MemberDataSH[m].Split('@')[2]) + AddGongXianSH_Auto(addgx, YearNum)).ToString();
                else Word = Word + "|" + MemberDataSH[m].Split('@')[0] + "@"+ AddInd +"@" + (float.Parse(MemberDataSH[m].Split('@')[2]) + AddGongXianSH_Auto(addgx, YearNum)).ToString();
            }
            else
            {
                // The others are settled as the guild panel settles them, keeping fields 0-2.
                string[] Settled = AutoUpdateSH_GongXian(MemberDataSH[m].Split('@'), YearNum, CityID).Split('@');
                // Settling the other entries through AutoUpdateSH_GongXian can also fill empty
                // other-family slots and change Member_other. The trailing index field is dropped.
                if (Word == "null") Word = Settled[0] + "@" + Settled[1] + "@" + Settled[2];
                else Word = Word + "|" + Settled[0] + "@" + Settled[1] + "@" + Settled[2];
            }
        }
        Mainload.ShangHui_now[CityID][0] = Word;

        // Stamps the settlement year so the next settlement counts years from now.
        Mainload.ShangHui_now[CityID][2] = Mainload.Time_now[0].ToString();
    }

    /// <summary>
    /// Builds the starting entry string for a city. The first entry is an own-family slot with no
    /// member and zero contribution. Then, for each ShiJia index that has an eligible member (same
    /// rules as AutoUpdateSH_GongXian), one is picked at random and appended.
    /// </summary>
    public static string InitShangHuiMember(int CityID)
    {
        string Word = "-1@0^null@0";
        // MemberNum is used as the number of years when computing each picked member's starting
        // contribution.
        int MemberNum = TrueRandom.GetRanom(3) + 3;
        for (int m = 0; m < Mainload.ShiJia_Now.Count; m++)
        {
            List<int> AutoIndex = new List<int>();
            // Member_other is indexed by the ShiJia_Now position, so it must have at least
            // ShiJia_Now.Count lists.
            for (int s = 0; s < Mainload.Member_other[m].Count; s++)
            {
                if (int.Parse(Mainload.Member_other[m][s][3]) > Mainload.OldFenjie[1]
                    && Mainload.Member_other[m][s][9].Split('|')[0].Split('@')[0] != "5" 
                    && Mainload.Member_other[m][s][16] == "0")
                    AutoIndex.Add(s);
            }
            if (AutoIndex.Count > 0)
            {
                string Findindex = AutoIndex[TrueRandom.GetRanom(AutoIndex.Count)].ToString();
                string Findid = Mainload.Member_other[m][int.Parse(Findindex)][0];
                string cut = AddGongXianSH_Auto(float.Parse(Mainload.Member_other[m][int.Parse(Findindex)][6]), MemberNum).ToString();
                // The picked member is marked with a ShangHui status naming CityID, and
                // MemberDataChangeForState(15, ...) is applied to it as well.
                Mainload.Member_other[m][int.Parse(Findindex)][9] = "2@0@0@" + CityID + "@-1|0";
                MemberDataChangeForState(15, 1, m, 0, int.Parse(Findindex));
                Word = Word + "|" + m+ "@0^" + Findid + "@" + cut;
            }
          
        }
        return Word;
    }

    /// <summary>
    /// One percent of Shang per year: Shang 200 over 3 years gives 6. Zero years gives 0.
    /// </summary>
    public static float AddGongXianSH_Auto(float Shang, int YearNum)
    {
      return Shang * YearNum / 100;
    }

    /// <summary>
    /// Float division: 500000 coins give 1.0 and 125000 give 0.25.
    /// </summary>
    public static float AddGXSH_Task(int Coins)//举办任务推动上会(在50万时固定涨1点）
    {
        return Coins / 500000f;
    }

    public static float AddRelaxTaskSH(int Coins)//举办任务推动上会宽松度(在100万时固定涨1点）
    {
        // Example: 250000 coins give 0.25.
        return Coins / 1000000f;
    }

    public static int TaskSetNumProp(float GX)//根据贡献决定每次任务需求量
    {
        // Example: GX 0.37 gives floor(185) = 185.
        return Mathf.FloorToInt(GX * 500);
    }


    /// <summary>
    /// Both inputs are "year|month". The result is B minus A in months and is negative when B is
    /// earlier. Example: "3|10" to "5|2" gives 24 + (-8) = 16.
    /// </summary>
    public static int GetMonthNum_TwoTime(string TimeA, string TimeB)
    {
        int TimeAYear = int.Parse(TimeA.Split('|')[0]);
        int TimeAMonth = int.Parse(TimeA.Split('|')[1]);
        int TimeBYear = int.Parse(TimeB.Split('|')[0]);
        int TimeBMonth = int.Parse(TimeB.Split('|')[1]);

        return ((TimeBYear - TimeAYear) * 12) + (TimeBMonth - TimeAMonth);
    }

    public static string GetYearMonth(int AddMonth)
    {
        // Month is taken modulo 12 and the overflow goes to the year. Example: Time_now year 5,
        // month 10, plus 3 gives 13, so the result is "6|1".
        int month2 = (Mainload.Time_now[1] + AddMonth) % 12;
        return (Mainload.Time_now[0] + Mathf.FloorToInt((Mainload.Time_now[1] + AddMonth) / 12f)) + "|" + month2;
    }

    public static int PropNumForTaskSH_CanYu(int ShijiaIndex, int PropID)
    {
        int PropNum = 0;
        // The participation chance grows with ShiJia column 3, which gives a threshold of value*5
        // against a roll out of 100. If the roll fails, the result stays 0.
        if (TrueRandom.GetRanom(100) <  (float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 5))
        {
            // Example: value 4 and a unit value of 250 in AllPropdata[PropID][0] give
            // floor(40000/250) = 160.
            PropNum = Mathf.FloorToInt((float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 10000) / float.Parse((Mainload.AllPropdata[PropID][0])));
        }

        return PropNum;
    }


    public static void EffectPriceForProp(string PropID, int PropNum, float PriceBili, int CityID)
    {
        // City price entries are "id|price". Only the first entry matching PropID is changed. With
        // no match, neither the price nor the tip changes.
        for (int m = 0; m < Mainload.PropPrice_Now[CityID].Count; m++)
        {
            if (PropID == Mainload.PropPrice_Now[CityID][m].Split('|')[0])
            {
                // The share of the move toward PriceBili depends on PropNum against 50 times the
                // city's column 10, and is capped at a full move.
                float bili = (PropNum / (float.Parse (Mainload.CityData_now[CityID][0][10]) * 50));
                if (bili > 1) bili = 1;

                // Example: price 100, target 160, PropNum 500 and city value 20 give a share of
                // 500/1000 = 0.5, so ceil(100 + 60*0.5) = 130.
                int ChangePrice = Mathf.CeilToInt(float.Parse(Mainload.PropPrice_Now[CityID][m].Split('|')[1]) + ((PriceBili - float.Parse(Mainload.PropPrice_Now[CityID][m].Split('|')[1])) * bili));

           
                Mainload.PropPrice_Now[CityID][m] = PropID + "|" + ChangePrice;

                // Tip 205 gets the prop name in place of '@' and the new price in place of '$'.
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[205][Mainload.SetData[4]].Replace("@", AllText.Text_AllProp[int.Parse(PropID)][Mainload.SetData[4]]).Replace("$", ChangePrice.ToString()) });

                break;
            }
        }
    }

    public static string CreatTaskSH(int CityID)
    {
        // The -2 seed means a sender always exists, even when no ShiJia matches. Matches are
        // ShiJia whose column 5 first segment equals CityID and whose column 0 is "0".
        List<int> ShiIndex = new List<int> { -2 };
        for (int s = 0; s < Mainload.ShiJia_Now.Count; s++)
        {
            if (Mainload.ShiJia_Now[s][5].Split('|')[0] == CityID.ToString() && Mainload.ShiJia_Now[s][0] == "0")
            {
                ShiIndex.Add(s);
            }
        }

        string TaskClass = TrueRandom.GetRanom(2).ToString();
        string SendShiJia = ShiIndex[TrueRandom.GetRanom(ShiIndex.Count)].ToString();
        // The city's price list must be non-empty, because a random entry from it supplies the
        // required prop id.
        string NeedProp = Mainload.PropPrice_Now[CityID][TrueRandom.GetRanom(Mainload.PropPrice_Now[CityID].Count)].Split('|')[0];
        // Required amount is ceil(((r+2)*5000) / unit value). Example: r = 3 and unit value 400
        // give ceil(62.5) = 63.
        string NeedNum= Mathf.CeilToInt(((TrueRandom.GetRanom(10) + 2) * 5000 )/ float.Parse(Mainload.AllPropdata[int.Parse(NeedProp)][0])).ToString();

        string GX = (50 + TrueRandom.GetRanom(100)).ToString();
        string CreatTime = Mainload.Time_now[0].ToString() + "^" + Mainload.Time_now[1].ToString();

        // Task layout: class@sender@prop@amount@0@GX@year^month.
        return TaskClass + "@" + SendShiJia + "@" + NeedProp + "@" + NeedNum + "@0@" + GX + "@" + CreatTime;
    }

    public static string PropPriceUpdate(int PriceNow, int StateID)
    {
        // Any StateID other than 0-2 returns "100" whatever PriceNow is.
        int bili = 100;

        if (StateID == 0)//波动
        {
            // In fluctuation mode a price above 150 only drifts down and one below 60 only drifts
            // up. In between, the term 1 - 2r turns a 0 or 1 roll into a sign for a random step.
            if (PriceNow > 150) bili = PriceNow - TrueRandom.GetRanom(10);
            else if (PriceNow < 60) bili = PriceNow + TrueRandom.GetRanom(10);
            else bili = PriceNow + ((1 - (TrueRandom.GetRanom(2) * 2)) * TrueRandom.GetRanom(6));
        }
        else if (StateID == 1)//上升
        {
            bili = PriceNow + TrueRandom.GetRanom(10);
        }
        else if (StateID == 2)//下降
        {
            bili = PriceNow - TrueRandom.GetRanom(10);
        }
        // Every result is clamped to 30..500. Example: 495 rising by 9 gives 500.
        if (bili > 500) bili = 500;
        else if (bili < 30) bili = 30;

        
        return bili.ToString();
    }

    public static void AddRelaxForCoinsShiJiaEvent(int ShijiaIndex, int MemberClass, int MemberIndex, int Coins)
    {
        float addNum = 0;
        // MemberClass 0 gets a point per 100000 coins, capped at 1. Other classes get a point per
        // 200000, capped at 0.5. Example: 150000 coins give 1 for class 0 and 0.5 for class 1.
        if (MemberClass == 0)
        {
            addNum = (Coins / 100000f);
            if (addNum > 1) addNum = 1;
        }
        else
        {
            addNum = (Coins / 200000f);
            if (addNum > 0.5f) addNum = 0.5f;
        }
        // RelaxChangeShiJia takes MemberIndex first and ShijiaIndex third. The value it returns,
        // not addNum, is what the tip shows.
        float ChangeNum = RelaxChangeShiJia(MemberIndex, addNum, ShijiaIndex, MemberClass);

        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[118][Mainload.SetData[4]].Replace("@", ChangeNum.ToString()) });
    }

    public static void AddRelaxForCoinsTaskJiShi(int ShijiaIndex, int MemberClass, int MemberIndex, int Coins)
    {
        float addNum = 0;
        // Same rates as the event version with much lower caps, 0.2 and 0.1. Example: 15000 coins
        // for class 0 give 0.15.
        if (MemberClass == 0)
        {
            addNum = (Coins / 100000f);
            if (addNum > 0.2f) addNum = 0.2f;
        }
        else
        {
            addNum = (Coins / 200000f);
            if (addNum > 0.1f) addNum = 0.1f;
        }

        float ChangeNum = RelaxChangeShiJia(MemberIndex, addNum, ShijiaIndex, MemberClass);

        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[118][Mainload.SetData[4]].Replace("@", ChangeNum .ToString("f2"))});
    }

    public static void AddRelaxForLiangCaoShijiaEvent(int ShijiaIndex, int MemberClass, int MemberIndex, int liangNum, int CaiNum, int RouNum)
    {
        // Each resource has its own rate, and the sum is capped at 2. Example: 10000, 3000 and 500
        // give 2 + 1 + 0.5 = 3.5, capped to 2.
        float addNum = (liangNum / 5000f) + (CaiNum / 3000f) + (RouNum / 1000f);
        if (addNum > 2) addNum = 2;

        float ChangeNum = RelaxChangeShiJia(MemberIndex, addNum, ShijiaIndex, MemberClass);

        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[118][Mainload.SetData[4]].Replace("@", ChangeNum.ToString("f2")) });
    }

    public static int Rand_FangLiangForTianZai(int liangNum, int CaiNum, int RouNum)
    {
        // Example: 250 + 120 + 35 = 405, which gives 4.
        return Mathf.FloorToInt((liangNum + CaiNum + RouNum) / 100f);
    }

    public static void AddRelaxForJunShijiaEvent(int ShijiaIndex, int MemberClass, int MemberIndex, int JunNum)
    {
        // One point per 500 troops, capped at 5. Example: 1200 troops give 2.4.
        float addNum = JunNum / 500f;
        if (addNum > 5) addNum = 5;
        float ChangeNum = RelaxChangeShiJia(MemberIndex, addNum, ShijiaIndex, MemberClass);

        string Name = "null";
        // ShijiaIndex -2 reads the Member_King tables, and an index of 0 or more reads
        // Member_other tables. Any other combination leaves Name as "null" in the tip.
        if (ShijiaIndex == -2 && MemberClass == 0)
        {
            // A king-side member whose column 9 second field is "5" is shown with fixed text
            // instead of a personal name.
            if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "5")
            {
                Name = AllText.Text_UIA[407][Mainload.SetData[4]];
            }
            else
            {
                Name = Mainload.Member_King[MemberIndex][2].Split('|')[0];
            }
        }
        else if (ShijiaIndex == -2 && MemberClass == 1)
        {
            Name = Mainload.Member_King_qu[MemberIndex][2].Split('|')[0];
        }
        else if (ShijiaIndex >= 0 && MemberClass == 0)
        {
            Name = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0];
        }
        else if (ShijiaIndex >= 0 && MemberClass == 1)
        {
            Name = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[0];
        }

        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", Name).Replace("$", ChangeNum.ToString()) });
    }

    public static void PinLiAutoComeMarry(int ShijiaIndex)
    {
        // Money and people use separate rolls on the same base from ShiJia column 2. Example: base
        // 3 with rolls 2 and 1 gives 50000 coins and 40 people.
        int Num = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
        int Add_Money = (Num + TrueRandom.GetRanom(Num)) * 10000;
        int Add_People = (Num + TrueRandom.GetRanom(Num)) * 10;

        ChangeCoins(Add_Money);
        // CGNum stores numbers as text, so the value is parsed, increased and written back.
        Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + Add_People).ToString();

        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[119][Mainload.SetData[4]].Replace("@", NumShow(Add_Money)).Replace("$", NumShow(Add_People)) });
    }

    /// <summary>
    /// 觅官主官等级越高，觅官花费的钱越多
    /// </summary>
    public static int GetMoneyForQiuGuan(int GuanLv)
    {
        // Cost grows with the square of level plus one: level 0 costs 100 and level 4 costs 2500.
        return (GuanLv + 1) * (GuanLv + 1) * 100; ;
    }

    public static int RelaxChangeForJieJun(int JunNum_jie, int JunNum_All)
    {
        // JunNum_All must be non-zero. Example: 30 of 120 gives round(50) = 50.
        return Mathf.RoundToInt(JunNum_jie * 200 / (float)JunNum_All);
    }

    /// <summary>
    /// 医役减员
    /// </summary>
    public static string YaoYiDeadRen(string Nuli_MinFu)
    {
        // Input and output are "nuli|minfu". Each count loses floor(n*r/200) plus a second roll,
        // and the loss can never take it below zero.
        int nuli = int.Parse(Nuli_MinFu.Split('|')[0]);
        int minfu = int.Parse(Nuli_MinFu.Split('|')[1]);
        // Example: 1000 with rolls 1 and 1 gives 1000 - 5 - 1 = 994.
        nuli = nuli - Mathf.FloorToInt(nuli * (TrueRandom.GetRanom(2) / 200f)) - TrueRandom.GetRanom(2);
        minfu = minfu - Mathf.FloorToInt(minfu * (TrueRandom.GetRanom(2) / 200f)) - TrueRandom.GetRanom(2);
        if (nuli < 0) nuli = 0;
        if (minfu < 0) minfu = 0;
        return nuli + "|" + minfu;
    }

    /// <summary>
    /// 获得战斗胜利对家族的影响
    /// </summary>
    public static int NuliNumGet_WarWin(int EnemyNum)
    {
        // The fraction is (r+1)/20. Example: 400 enemies with a roll of 2 give 400*3/20 = 60.
        return Mathf.FloorToInt(EnemyNum * ((TrueRandom.GetRanom(3) + 1) / 20f));
    }

    /// <summary>
    /// 最多有多少个王名额
    /// </summary>
    public static int MaxNumXuanXiuKing()
    {
        // Example: FamilyData[2] of 7 gives ceil(1.4) = 2, and 0 gives 0.
        return Mathf.CeilToInt(float.Parse(Mainload.FamilyData[2]) / 5);
    }

    /// <summary>
    /// 选修系统
    /// </summary>
    public static int XuanXiu_Result(string MemberNowID)
    {
        // Returns the index of the newly created Member_King_qu entry on success, or -1 if the
        // roll fails or no eligible king-side member is found.
        int IsSuccess = -1;
        int Index_Member = FormulaData.Get_Memberindex(-1, 0, MemberNowID);

        float lv1 = float.Parse(Mainload.Member_now[Index_Member][20]) * 5;//智力加成
        float lv2 = float.Parse(Mainload.Member_now[Index_Member][7]) + float.Parse(Mainload.Member_now[Index_Member][10]) * 5;//子嗣和经验
        float lv3 = float.Parse(Mainload.Member_now[Index_Member][4].Split('|')[7]) * 2;//文才
        float lv4 = 0;//其他
        float lv5 = 1;//家族事件的系数
        // The whole chance is doubled when the first field of Guan_JingCheng[0][4] is "-1".
        if (Mainload.Guan_JingCheng[0][4].Split('|')[0] == "-1") lv5 = 2;

        // A role code of 5, 7 or 9 in column 23 adds 1000, which meets or exceeds any roll out of
        // 1000.
        if (Mainload.Member_now[Index_Member][23]!= "null")
        {
            string[] Role = Mainload.Member_now[Index_Member][23].Split('|');
            for (int m = 0; m < Role.Length; m++)
            {
                if(Role[m].Split('@')[0] == "5" || Role[m].Split('@')[0] == "7" || Role[m].Split('@')[0] == "9")
                {
                    lv4 = 1000;
                    break;
                }
            }
        }

        // Example: intelligence 30, column 7 value 2, experience 4 and field 7 value 40 give 150 +
        // 22 + 80 = 252, roughly a one-in-four chance against a roll out of 1000.
        if (TrueRandom.GetRanom(1000) < (lv1 + lv2 + lv3 + lv4) * lv5)
        {
            
            int FindKingIndex = 0;
            string KingShenFen = "";
            // Up to five random tries to pick an eligible Member_King: column 15 "0", column 2
            // field 4 "1", and column 3 at least OldFenjie[1]. The loop can end without a match,
            // so the last pick is checked again below.
            for (int m = 0; m < 5; m++)
            {
                FindKingIndex = TrueRandom.GetRanom(Mainload.Member_King.Count);
                if (Mainload.Member_King[FindKingIndex][15] == "0" && Mainload.Member_King[FindKingIndex][2].Split('|')[4] == "1" && int.Parse(Mainload.Member_King[FindKingIndex][3]) >= Mainload.OldFenjie[1]) break;
            }
            KingShenFen = Mainload.Member_King[FindKingIndex][9].Split('|')[0].Split('@')[1];
           
            if (Mainload.Member_King[FindKingIndex][15] == "0" && Mainload.Member_King[FindKingIndex][2].Split('|')[4] == "1" && int.Parse(Mainload.Member_King[FindKingIndex][3]) >= Mainload.OldFenjie[1])
            {
                //家族势力增加
                if (KingShenFen == "1") FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]));
                else if (KingShenFen == "2") FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][2][1]));
                else if (KingShenFen == "4") FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]));
                else if (KingShenFen == "5") FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]));
                // Removes at most one horse, the first whose column 6 names this member.
                for (int m = 0; m < Mainload.Horse_Have.Count; m++)
                {
                    if (Mainload.Horse_Have[m][6] == Mainload.Member_now[Index_Member][0])
                    {
                        Mainload.Horse_Have.RemoveAt(m);
                        break;
                    }
                }
                MemberMarry_act(-2, FindKingIndex, -1, Index_Member, 0, GetShenfen_KingQuQin(FindKingIndex, true), 0,false);
                // Reads the last Member_King_qu entry after the marriage call and treats it as the
                // new spouse. Its column 21 relaxation value, scaled by 0.1, goes to the chosen
                // king-side member. The same last index is returned.
                RelaxChangeShiJia(FindKingIndex, ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][21].Split('|')[0])) * 0.1f, -2, 0);
                IsSuccess = Mainload.Member_King_qu.Count - 1;
            }
        }
        return IsSuccess;
    }

    #endregion
}
