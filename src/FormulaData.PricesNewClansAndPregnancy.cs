/*
 * Computes buy and sell prices for NongZ, Kuang holdings and shops against a ShiJia entry's rate,
 * creates new ShiJia entries with their members and NongZ, and works out childbirth chances, army
 * deaths and yearly office changes for ShiJia members. Every method is static and reads or writes
 * the shared lists in Mainload, whose records are lists of strings with numeric fields parsed on
 * each use. Sell prices raise a base by half the ShiJia rate, and buy prices lower it by half and
 * pass a random roll first, returning -1 when the roll fails. NewShijiaData appends to ShiJia_Now,
 * Member_other and Member_Other_qu in the same call so one index serves all three, then fills the
 * new member lists and adds a NongZ under that index.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FormulaData : MonoBehaviour {
    //计算农只出售价格
    public static int Price_SellNongZ(int FengdiIndex, int NongZIndex, int ShijiaIndex)
    {
        // Field 5 of the NongZ record is scaled by 10000 when selling, while Price_BuyNongZ scales
        // the same field by 60000.
        int basePrice = int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5]) * 10000;//农只本身价格*基础价格乘数

        // ShijiaIndex must be a valid index into ShiJia_Now here, unlike Price_BuyNongZ, which
        // also accepts negative values.
        float shiJiaRate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);//获取市价的百分比

        float PinZhipingJunRate = 0;//品质平均系数
        // Field 2 holds '|'-separated quality numbers, and their mean becomes the multiplier. An
        // empty field still splits into one empty piece, which int.Parse rejects with an
        // exception.
        string[] pingjunid = Mainload.NongZ_now[FengdiIndex][NongZIndex][2].Split('|');
        for (int i = 0; i < pingjunid.Length; i++)
        {
            PinZhipingJunRate += int.Parse(pingjunid[i]);
        }
        // PinZhipingJunRate is a float, so this is a true average: "2|3" gives 2.5, not 2.
        PinZhipingJunRate = PinZhipingJunRate / pingjunid.Length;

        // Worked example: field 5 = 3 gives 30000, qualities "2|4" average 3, and a rate of 40
        // makes the factor (100 + 20) / 100 = 1.2, so the result is 108000 before rounding up.
        int outnum = Mathf.CeilToInt(basePrice * PinZhipingJunRate * ((100f + shiJiaRate / 2f) / 100f));

        return outnum;
    }

    //计算购买农只所需价格
    public static int Price_BuyNongZ(int FengdiIndex, int NongZIndex, int ShijiaIndex, float ReducePrice)
    {
        // Buying starts from six times the selling base for the same NongZ.
        int basePrice = int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5]) * 60000;//农只本身价格*基础价格乘数

        // The rate stays 0 for -1 or any negative index other than -2, and -2 reads index 2 of
        // ShiJia_king instead of a ShiJia_Now entry.
        float shiJiaRate = 0;//获取市价的百分比
        if (ShijiaIndex >= 0)
        {
            shiJiaRate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
        }
        else if (ShijiaIndex == -2)
        {
            shiJiaRate = float.Parse(Mainload.ShiJia_king[2]);
        }

        float PinZhipingJunRate = 0;//品质平均系数
        string[] pingjunid = Mainload.NongZ_now[FengdiIndex][NongZIndex][2].Split('|');
        for (int i = 0; i < pingjunid.Length; i++)
        {
            PinZhipingJunRate += int.Parse(pingjunid[i]);
        }
        PinZhipingJunRate = PinZhipingJunRate / pingjunid.Length;

        // -1 tells the caller that the purchase roll failed and no price was offered.
        int outnum = -1;

        // ReducePrice is both the percent paid and the chance: the threshold (ReducePrice - 80) *
        // 5 is 50 at 90 and 100 at 100, and at 80 or lower it is zero or negative.
        if (TrueRandom.GetRanom(100) < (ReducePrice - 80) * 5)
        {
            // Worked example: field 5 = 1 gives 60000, a mean quality of 2, ReducePrice 90 and a
            // rate of 20 give 60000 * 2 * 0.9 * 0.9 = 97200.
            outnum = Mathf.CeilToInt(basePrice * PinZhipingJunRate * (ReducePrice / 100) * ((100f - shiJiaRate / 2f) / 100f));
        }

        return outnum;
    }

    //计算矿丁出售价格
    public static int Price_SellKuang(int FengdiIndex, int kuangIndex, int ShijiaIndex)
    {
        // Field 1 of the Kuang record is a row index into AllKuangdata, and field 2 is the
        // quantity held.
        int basePriceID= int.Parse(Mainload.Kuang_now[FengdiIndex][kuangIndex][1]);
        int basePriceNum = int.Parse(Mainload.Kuang_now[FengdiIndex][kuangIndex][2]);
        // Field 0 of that AllKuangdata row is the unit price, and no extra multiplier is applied,
        // unlike the NongZ prices.
        int basePrice = int.Parse(Mainload.AllKuangdata[basePriceID][0]) * basePriceNum;//矿产单价*数量

        float shiJiaRate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);//获取市价的百分比

        // Worked example: unit price 50 and quantity 4 give 200, and a rate of 10 gives a factor
        // of 1.05, so 210.
        int outnum = Mathf.CeilToInt(basePrice * ((100f + shiJiaRate / 2f) / 100f));

        return outnum;
    }

    //计算购买矿丁价格
    public static int Price_BuyKuang(int FengdiIndex,int KuangIndex, int ShijiaIndex, float ReducePrice)
    {
        int basePriceID = int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][1]);
        int basePriceNum = int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][2]);
        int basePrice = int.Parse(Mainload.AllKuangdata[basePriceID][0]) * basePriceNum;//矿产单价*数量

        // ShijiaIndex is used directly, so the -2 and -1 cases handled in Price_BuyNongZ are not
        // available here.
        float shiJiaRate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);//获取市价的百分比

        int outnum = -1;
        // A negative rate returns -1 without rolling.
        if (shiJiaRate >= 0)
        {
            // The chance threshold is ReducePrice * 0.6, so 100 gives 60 and 80 gives 48, and a
            // lower price is less likely to be offered.
            if (TrueRandom.GetRanom(100) < ReducePrice * 0.6f)
            {
                // Worked example: base 200, ReducePrice 80 and a rate of 10 give 200 * 0.8 * 0.95
                // = 152.
                outnum = Mathf.CeilToInt(basePrice * (ReducePrice / 100) * ((100f - shiJiaRate / 2f) / 100f));
            }
        }

        return outnum;
    }

    //计算售卖商铺的价格
    public static int Price_SellShop(int ShopIndex, int ShijiaIndex)
    {
        float shiJiaRate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);//获取市价的百分比
        // BuildInto_s[ShopIndex][1] picks the AllBuilddata row, whose field 1 is "a|b". The value
        // is a plus b converted with YuanbaoToCoins, raised by half the rate. If YuanbaoToCoins
        // were 100, "1000|2" at a rate of 20 would give 1200 * 1.1 = 1320.
        int OutNumber = Mathf.CeilToInt((int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[ShopIndex][1])][1].Split('|')[0])
            + int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[ShopIndex][1])][1].Split('|')[1]) * Mainload.YuanbaoToCoins)
            * ((100f + shiJiaRate / 2f) / 100f));
        return OutNumber;
    }

    //计算购买商铺的价格
    public static int Price_BuyShop(int ShopIndex, int ShijiaIndex, float ReducePrice)
    {
        float shiJiaRate = 0;//获取市价的百分比
        if (ShijiaIndex >= 0)
        {
            shiJiaRate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
        }
        else if (ShijiaIndex == -2)
        {
            shiJiaRate = float.Parse(Mainload.ShiJia_king[2]);
        }
        // Buying counts only a tenth of the converted second part, rounded up, and the sum is then
        // doubled. With YuanbaoToCoins at 100, "1000|2" becomes 1000 + 20 = 1020, then 2040.
        int OutNumber = int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[ShopIndex][1])][1].Split('|')[0]) 
            + Mathf.CeilToInt(int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[ShopIndex][1])][1].Split('|')[1]) * Mainload.YuanbaoToCoins * 0.1f);
        OutNumber *= 2;
        int OutNumber2 = -1;
        // The negative-rate check and the ReducePrice * 0.6 roll match Price_BuyKuang, and
        // OutNumber2 stays -1 when either one fails.
        if (shiJiaRate >= 0)
        {
            if (TrueRandom.GetRanom(100) < ReducePrice * 0.6f)
            {
                // Worked example: 2040 with ReducePrice 90 and a rate of 20 gives 2040 * 0.9 * 0.9
                // = 1652.4, which rounds up to 1653.
                OutNumber2 = Mathf.CeilToInt(OutNumber * (ReducePrice / 100) * ((100f - shiJiaRate / 2f) / 100f));
            }
        }
        return OutNumber2;
    }

    //按禁军数量换算军数
    public static int KingTongZhiForJun(int JinjunNum)
    {
        // Each started block of 5000 counts as one: 1 and 5000 give 1, 5001 gives 2, and 0 gives
        // 0.
        return Mathf.CeilToInt(JinjunNum / 5000f);
    }

    //创造市价
    public static void NewShijiaData(int CityID, int XianID,bool isInit)
    {
        // Counties listed in ShijiaOutXianPoint for the city get a new ShiJia entry plus a NongZ.
        // Any other county only gets a NongZ attached to one of the latest ShiJia entries.
        if (Mainload.ShijiaOutXianPoint[CityID].Contains(XianID))
        {
            int shijiaPrice = 0;
            bool ishave = false;
            if (isInit)
            {
                // During init the value rises by 5 for each existing entry, so with 2 entries it
                // is 20 plus GetRanom(3).
                shijiaPrice = TrueRandom.GetRanom(3) + 10 + 5 * Mainload.ShiJia_Now.Count;
            }
            else
            {
                // The "city|xian" key in field 5 is checked for an existing entry only outside
                // init. A match skips creation entirely.
                for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
                {
                    if(Mainload.ShiJia_Now[i][5] == CityID.ToString() + "|" + XianID.ToString())
                    {
                        ishave = true;
                        break;
                    }
                }
                // Outside init the value rises by only 1 for each existing entry, starting from
                // 15.
                shijiaPrice = TrueRandom.GetRanom(3) + 15 + Mainload.ShiJia_Now.Count;
            }
            if (!ishave)
            {
                //根据规则决定市价的规格
                int pinzhi = TrueRandom.GetRanom(25);
                // Rolls of 5–20 become 1 and 21–24 become 2, and any other roll keeps its raw
                // value.
                if (pinzhi >= 5 && pinzhi <= 20)
                {
                    pinzhi = 1;//小市
                }
                else if (pinzhi >= 21 && pinzhi <= 24)
                {
                    pinzhi = 2;//中市
                }
                
                // The first five entries get fixed sizes of 1, 1, 2, 1, 2, so the roll above only
                // counts from the sixth entry on.
                if (Mainload.ShiJia_Now.Count < 2)
                {
                    pinzhi = 1;
                }
                else if (Mainload.ShiJia_Now.Count == 2)
                {
                    pinzhi = 2;
                }
                else if (Mainload.ShiJia_Now.Count == 3)
                {
                    pinzhi = 1;
                }
                else if (Mainload.ShiJia_Now.Count == 4)
                {
                    pinzhi = 2;
                }

                // Add refers to the same list object as Mainload.ShiJia_Now, so Add.Add appends to
                // the shared list.
                List<List<string>> Add = Mainload.ShiJia_Now;
                List<string> Add2 = new List<string>();
                Add2.Add("0");//原的领主ID 0.5
                Add2.Add(RandName.GetXingShiOnly());//市价名 1.5
                // Field 2 stores the computed shijiaPrice, while the pinzhi code goes to field 6.
                // Both are also passed to JunNum_Shijia below.
                Add2.Add(shijiaPrice.ToString());//市价品质 2.5 0小1中2大3京
                Add2.Add("0");//市价繁荣度 3.5
                Add2.Add("0");//建设度 4.5
                Add2.Add(CityID.ToString() + "|" + XianID.ToString());//省|县 5.5
                Add2.Add(pinzhi.ToString());//市价品质显示 6.5 1小2中3大4京
                Add2.Add("0");//知县衙门的任务清单 7.5
                Add2.Add("null");//战争状态 8.5
                Add2.Add("0");//目前战争值 9.5
                // This stores a random row index below the count of InitFudiBuild.AllFudidata.
                Add2.Add(TrueRandom.GetRanom(InitFudiBuild.AllFudidata.Count).ToString());//随机获取附加得州府
                Add2.Add(JunNum_Shijia(shijiaPrice, pinzhi.ToString()));//那么获取该市镇可提供的军数
                Add2.Add("100");//资金 0~100 资金达到某个数时，断绝补充物资
                Add.Add(Add2);
                // Empty member lists are appended alongside the entry so that Member_other and
                // Member_Other_qu share ShiJia_Now's indices. They must exist before
                // New_Member_OneShijia fills them.
                Mainload.Member_other.Add(new List<List<string>>());
                Mainload.Member_Other_qu.Add(new List<List<string>>());
                // ShiJia_Now.Count - 1 is the index of the entry just appended.
                New_Member_OneShijia(Mainload.ShiJia_Now.Count - 1);
                if (!isInit)
                {
                    // Outside init, each new entry is logged in NewCreateShijia as
                    // "city|xian|index".
                    Mainload.NewCreateShijia.Add(CityID.ToString() + "|" + XianID.ToString() + "|" + (Mainload.ShiJia_Now.Count - 1).ToString());
                }
                CreatNewNongZOutFengdi(Mainload.ShiJia_Now.Count - 1, CityID, XianID);

                if (!isInit)
                {
                    // The log takes the last index of NongZ_now[0] as the NongZ created by the
                    // call above.
                    Mainload.NewCreateNongZ.Add(CityID.ToString() + "|" + XianID.ToString() + "|" + (Mainload.NongZ_now[0].Count - 1).ToString());
                }
            }
        }
        else
        {
            // Outside init, field 4 of each NongZ_now[0] record is compared with the "city|xian"
            // key, and a match means the county already has one.
            bool ishaveNongz = false;
            if (!isInit)
            {
                for(int i = 0; i < Mainload.NongZ_now[0].Count; i++)
                {
                    if (Mainload.NongZ_now[0][i][4] == CityID.ToString() + "|" + XianID.ToString())
                    {
                        ishaveNongz = true;
                        break;
                    }
                }
            }
            if (!ishaveNongz)
            {
                List<int> ShijiaId = new List<int>();
                // The candidates are the last three ShiJia entries, or fewer when fewer exist.
                if (Mainload.ShiJia_Now.Count > 2)
                {
                    ShijiaId = new List<int>() { Mainload.ShiJia_Now.Count - 3, Mainload.ShiJia_Now.Count - 2, Mainload.ShiJia_Now.Count - 1 };
                }
                else if (Mainload.ShiJia_Now.Count > 1)
                {
                    ShijiaId = new List<int>() { Mainload.ShiJia_Now.Count - 2, Mainload.ShiJia_Now.Count - 1 };
                }
                else if (Mainload.ShiJia_Now.Count > 0)
                {
                    ShijiaId = new List<int>() { Mainload.ShiJia_Now.Count - 1 };
                }
                if(ShijiaId.Count > 0)
                {
                    int shijiaRand = ShijiaId[TrueRandom.GetRanom(ShijiaId.Count)];
                    // A NongZ is created only when the chosen entry's field 0 is "0". Otherwise
                    // nothing is added for this county on this call.
                    if (Mainload.ShiJia_Now[shijiaRand][0] == "0")//补救措施，市价不为用户市价
                    {
                        CreatNewNongZOutFengdi(shijiaRand, CityID, XianID);

                        if (!isInit)
                        {
                            Mainload.NewCreateNongZ.Add(CityID.ToString() + "|" + XianID.ToString() + "|" + (Mainload.NongZ_now[0].Count - 1).ToString());
                        }
                    }
                }
                else
                {
                    // With no ShiJia entries at all, -2 is passed as the owner index.
                    CreatNewNongZOutFengdi(-2, CityID, XianID);

                    if (!isInit)
                    {
                        Mainload.NewCreateNongZ.Add(CityID.ToString() + "|" + XianID.ToString() + "|" + (Mainload.NongZ_now[0].Count - 1).ToString());
                    }
                }
            }
        }
    }

    //新产生市价的该市价下人员新增
    public static void New_Member_OneShijia(int shijiaIndex)
    {
        // The member count grows by one per ten entries: indices 0–8 get 3 members, 9–18 get 4,
        // and 19 gets 5.
        int countNum = Mathf.FloorToInt((shijiaIndex + 1) / 10f) + 3;
        for (int i = 0; i < countNum; i++)
        {
            if (i == 0)
            {
                // The first member is created with GetRanom(10) + 61 and "1", and each later one
                // with GetRanom(20) + 45 and "0".
                New_MemberOther(shijiaIndex, TrueRandom.GetRanom(10) + 61, "null", "null", "1", false);
            }
            else
            {
                New_MemberOther(shijiaIndex, TrueRandom.GetRanom(20) + 45, "null", "null", "0", false);
            }
        }
    }

    //计算是否能怀孕，输出几定几不定几率
    public static int Rand_HuaiYun(int shijiaIndex, int MemberClass, int memberIndex, bool NeedMan = true)
    {
        // Returns 0 unless every check passes. shijiaIndex >= 0 reads Member_other and
        // Member_Other_qu, -2 reads Member_King and Member_King_qu, and -1 reads Member_now and
        // Member_qu. MemberClass 0 picks the first list of the pair and 1 picks the _qu list.
        int outNum = 0;
        float MemFamousNum = 0;
        int sonNowNum = 0;
        int Son_qu_Num = 0;
        bool Havaq = false;
        int Childed_Num = 0;

        int ChildMax_Num = 0;

        int MemberNung = 1;
        // The threshold falls by 4 per index and has a floor of 25: index 0 gives 120, 20 gives
        // 40, and 24 or higher gives 25. With NeedMan false the roll is bypassed.
        int yichan = (30 - memberIndex) * 4;
        if (yichan < 25)
        {
            yichan = 25;
        }
        if (TrueRandom.GetRanom(100) < yichan || !NeedMan)
        {
            if (shijiaIndex >= 0)
            {
                // MemberNung is the size of the group, and it later lowers DivingRate.
                MemberNung = Mainload.Member_other[shijiaIndex].Count;
                // The ShiJia and King groups use a fixed 130 here, while the -1 group takes this
                // value from field 31.
                MemFamousNum = 130f;
                if (MemberClass == 0)
                {
                    //写入父系的值
                    ChildMax_Num = GetChildMax(Mainload.Member_other[shijiaIndex][memberIndex][0]);
                }
                else if (MemberClass == 1)
                {
                    ChildMax_Num = GetChildMax(Mainload.Member_Other_qu[shijiaIndex][memberIndex][0]);
                }

                if (MemberClass == 0)
                {
                    // Field 14 lists children separated by '|', and "null" counts as none.
                    if(Mainload.Member_other[shijiaIndex][memberIndex][14] != "null")
                    {
                        sonNowNum = Mainload.Member_other[shijiaIndex][memberIndex][14].Split('|').Length;
                    }

                    Childed_Num = int.Parse(Mainload.Member_other[shijiaIndex][memberIndex][3]);
                }
                else if(MemberClass == 1)
                {

                    if (Mainload.Member_Other_qu[shijiaIndex][memberIndex][23] != "null")
                    {
                        sonNowNum = Mainload.Member_Other_qu[shijiaIndex][memberIndex][23].Split('|').Length;
                    }

                    Childed_Num = int.Parse(Mainload.Member_Other_qu[shijiaIndex][memberIndex][3]);
                }
                

                // The single & evaluates NeedMan without short-circuiting, but the result is the
                // same as &&. When NeedMan is false this search is skipped, so Havaq stays false
                // and Son_qu_Num stays 0.
                if ((sonNowNum < ChildMax_Num && Childed_Num < Mainload.OldShengYu[1]) & NeedMan)
                {
                    //计算是否有在世的代表，且状态正常
                    if (MemberClass == 0)
                    {
                        // For a class 0 member, this looks for a _qu record whose field 2, piece
                        // 9, equals the member's id and whose field 9 is "0" or "16".
                        for (int i = 0; i < Mainload.Member_Other_qu[shijiaIndex].Count; i++)
                        {
                            if (Mainload.Member_Other_qu[shijiaIndex][i][2].Split('|')[9] == Mainload.Member_other[shijiaIndex][memberIndex][0])
                            {
                                if (Mainload.Member_Other_qu[shijiaIndex][i][9] == "0" || Mainload.Member_Other_qu[shijiaIndex][i][9] == "16")
                                {
                                    Havaq = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if(MemberClass == 1)
                    {
                        // For a class 1 member, the search goes the other way and also counts the
                        // partner's children from field 14 into Son_qu_Num.
                        for (int i = 0; i < Mainload.Member_other[shijiaIndex].Count; i++)
                        {
                            if (Mainload.Member_other[shijiaIndex][i][0] == Mainload.Member_Other_qu[shijiaIndex][memberIndex][2].Split('|')[9])
                            {
                                if (Mainload.Member_other[shijiaIndex][i][16] == "0" || Mainload.Member_other[shijiaIndex][i][16] == "16")
                                {
                                    Son_qu_Num = Mainload.Member_other[shijiaIndex][i][14] != "null" ? Mainload.Member_other[shijiaIndex][i][14].Split('|').Length : 0;
                                    Havaq = true;
                                    break;
                                }
                            }
                        }
                    }

                    
                }
            }
            else if(shijiaIndex == -2)
            {
                MemberNung = Mainload.Member_King.Count;
                MemFamousNum = 130f;
                if (MemberClass == 0)
                {
                    //写入父系的值
                    ChildMax_Num = GetChildMax(Mainload.Member_King[memberIndex][0]);
                }
                else if (MemberClass == 1)
                {
                    ChildMax_Num = GetChildMax(Mainload.Member_King_qu[memberIndex][0]);
                }

                if (MemberClass == 0)
                {
                    // King records keep children in field 13 and the state in field 15, not fields
                    // 14 and 16.
                    if (Mainload.Member_King[memberIndex][13] != "null")
                    {
                        sonNowNum = Mainload.Member_King[memberIndex][13].Split('|').Length;
                    }

                    Childed_Num = int.Parse(Mainload.Member_King[memberIndex][3]);
                }
                else if (MemberClass == 1)
                {

                    if (Mainload.Member_King_qu[memberIndex][23] != "null")
                    {
                        sonNowNum = Mainload.Member_King_qu[memberIndex][23].Split('|').Length;
                    }

                    Childed_Num = int.Parse(Mainload.Member_King_qu[memberIndex][3]);
                }


                if ((sonNowNum < ChildMax_Num && Childed_Num < Mainload.OldShengYu[1]) & NeedMan)
                {
                    //计算是否有在世的代表，且状态正常
                    if (MemberClass == 0)
                    {
                        for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                        {
                            if (Mainload.Member_King[memberIndex][0] == Mainload.Member_King_qu[i][2].Split('|')[9])
                            {
                                if (Mainload.Member_King_qu[i][9] == "0" || Mainload.Member_King_qu[i][9] == "16")
                                {
                                    Havaq = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1)
                    {
                        for (int i = 0; i < Mainload.Member_King.Count; i++)
                        {
                            if (Mainload.Member_King[i][0] == Mainload.Member_King_qu[memberIndex][2].Split('|')[9])
                            {
                                if (Mainload.Member_King[i][15] == "0" || Mainload.Member_King[i][15] == "16")
                                {
                                    Son_qu_Num = Mainload.Member_King[i][13] != "null" ? Mainload.Member_King[i][13].Split('|').Length : 0;
                                    Havaq = true;
                                    break;
                                }
                            }
                        }
                    }


                }
            }
            else if(shijiaIndex == -1)
            {
                // In this group MemberClass 0 starts with MemFamousNum at 0, so only a matching
                // partner's field 31 can raise it.
                MemberNung = Mainload.Member_now.Count;
                if (MemberClass == 0)
                {
                    //写入父系的值
                    ChildMax_Num = GetChildMax(Mainload.Member_now[memberIndex][0]);
                }
                else if (MemberClass == 1)
                {
                    ChildMax_Num = GetChildMax(Mainload.Member_qu[memberIndex][0]);
                }

                if (MemberClass == 0)
                {
                    if (Mainload.Member_now[memberIndex][2] != "null")
                    {
                        sonNowNum = Mainload.Member_now[memberIndex][2].Split('|').Length;
                    }

                    Childed_Num = int.Parse(Mainload.Member_now[memberIndex][6]);
                }
                else if (MemberClass == 1)
                {
                    if (Mainload.Member_qu[memberIndex][31] != "null")
                    {
                        // The first '|' piece of field 31 supplies MemFamousNum for a class 1
                        // member.
                        MemFamousNum = float.Parse(Mainload.Member_qu[memberIndex][31].Split('|')[0]);
                    }
                    if (Mainload.Member_qu[memberIndex][3] != "null")
                    {
                        sonNowNum = Mainload.Member_qu[memberIndex][3].Split('|').Length;
                    }

                    Childed_Num = int.Parse(Mainload.Member_qu[memberIndex][5]);
                }


                if ((sonNowNum < ChildMax_Num && Childed_Num < Mainload.OldShengYu[1]) & NeedMan)
                {
                    //计算是否有在世的代表，且状态正常
                    if (MemberClass == 0)
                    {
                        // Unlike the other branches, this loop has no break. It keeps the highest
                        // field 31 value among all matching partners.
                        for (int i = 0; i < Mainload.Member_qu.Count; i++)
                        {
                            if (Mainload.Member_now[memberIndex][0] == Mainload.Member_qu[i][2].Split('|')[9])
                            {
                                if (Mainload.Member_qu[i][11] == "0" || Mainload.Member_qu[i][11] == "16")
                                {
                                    if (MemFamousNum < float.Parse(Mainload.Member_qu[i][31].Split('|')[0]))
                                    {
                                        MemFamousNum = float.Parse(Mainload.Member_qu[i][31].Split('|')[0]);
                                    }                                
                                    Havaq = true;
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1)
                    {
                        for (int i = 0; i < Mainload.Member_now.Count; i++)
                        {
                            if (Mainload.Member_now[i][0] == Mainload.Member_qu[memberIndex][2].Split('|')[9])
                            {
                                if (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")
                                {
                                    // Member_now keeps children in field 2, so the partner's child
                                    // count comes from there.
                                    Son_qu_Num = Mainload.Member_now[i][2] != "null" ? Mainload.Member_now[i][2].Split('|').Length : 0;
                                    Havaq = true;
                                    break;
                                }
                            }
                        }
                    }


                }
            }

            if (Havaq || !NeedMan)
            {
                // A larger group lowers the rate, with a floor of 1: 10 members give 4, and 40 or
                // more give 1.
                float DivingRate = 5 - MemberNung / 10f;
                // Each child the partner already has cuts the factor by a third: 0 gives 1, 1
                // gives 0.667, and 3 or more gives 0.
                float Divi_qu_sun_Rate = (3 - Son_qu_Num) / 3f;
                if(Divi_qu_sun_Rate < 0)
                {
                    Divi_qu_sun_Rate = 0;
                }
                if (DivingRate < 1)
                {
                    DivingRate = 1;
                }
                // The room left under OldShengYu[1] is multiplied by DivingRate and clamped at 0.
                float childRate = (Mainload.OldShengYu[1] - Childed_Num) * DivingRate;
                if (childRate < 0)
                {
                    childRate = 0;
                }
                // Fame above 20 counts as a percent, so 130 gives 1.1. When NeedMan is false it is
                // forced to 100, or 1.0.
                float MemFamousRate = MemFamousNum - 20f;
                if (MemFamousRate < 0)
                {
                    MemFamousRate = 0;
                }
                if (!NeedMan)
                {
                    MemFamousRate = 100;
                }
                // Worked example: 10 members give 4. With no partner children, a factor of 1. If
                // OldShengYu[1] were 5 with 1 child already born, then (5 - 1) * 4 = 16. ChildMax
                // 2 with no current children gives 2, and fame 130 gives 1.1. So 16 * 1 * 2 * 1.1
                // = 35.2, which becomes 35.
                outNum = Mathf.FloorToInt(childRate * Divi_qu_sun_Rate * (ChildMax_Num - sonNowNum) * (MemFamousRate / 100f));
            }
        }
        return outNum;
    }

    //获取问当前人员能有最大子女生育数
    public static int GetChildMax(string MemberID)
    {
        // Only the id's last character counts: a digit 0–4 allows 2 children, 5–9 allows 1, and a
        // non-digit keeps the default 9, so also 1. "1203" gives 2 and "A7" gives 1, and an empty
        // id makes Substring throw.
        int childEndNum = 9;
        int out_num;
        if (int.TryParse(MemberID.Substring(MemberID.Length - 1, 1), out out_num))
        {
            childEndNum = out_num % 10;
        }
        int MemChildNum = 0;
        if (childEndNum == 0 || childEndNum == 1 || childEndNum == 2 || childEndNum == 3 || childEndNum == 4)
        {
            MemChildNum = 2;
        }
        else
        {
            MemChildNum = 1;
        }

        return MemChildNum;
    }

    //计算从军人员死亡概率
    public static bool CongjunMemberDead(string MemberID)
    {
        // Both thresholds stay 0 when the id is not found in Member_now.
        bool isdead = false;
        float Math_self = 0;
        float Math_Horse_self = 0;
        for(int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if(MemberID == Mainload.Member_now[i][0])
            {
                // Field 8 and piece 7 of field 4 each lower the death chance, so a value of 20
                // gives a threshold of 40, and 60 or more gives 0 or less.
                Math_self = 60 - float.Parse(Mainload.Member_now[i][8]);
                Math_Horse_self = 60 - float.Parse(Mainload.Member_now[i][4].Split('|')[7]);
                break;
            }
        }
        bool hasHorse = false;
        // Only the first horse whose field 6 holds the member id is checked. With no such horse,
        // hasHorse stays false.
        for(int i = 0; i < Mainload.Horse_Have.Count; i++)
        {
            if(Mainload.Horse_Have[i][6] == MemberID)
            {
                hasHorse = WarLiveForHorse(i);
                break;
            }
        }

        // Death needs both rolls to fall below their thresholds and WarLiveForHorse not to return
        // true.
        if (TrueRandom.GetRanom(100) < Math_self && TrueRandom.GetRanom(100) < Math_Horse_self && !hasHorse)
        {
            isdead = true;
        }

        return isdead;
    }

    /// <summary>
    /// 获取市镇之人、不限于用户市镇，从市镇出战将领，仅当一年
    /// </summary>
    /// <param name="CityOrXian"> 省州府与知县数量比</param>
    public static void ShijiaOtherGetWuGuan(int CityOrXian)
    {
        // The loop makes ShiJia_Now.Count + 5 attempts, each at a random entry, and the same entry
        // and member can be picked more than once.
        for (int i = 0; i < Mainload.ShiJia_Now.Count + 5; i++)
        {
            //获取随机的市镇
            int randShiJiaIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            // Entries with fewer than 5 members are skipped.
            if(Mainload.Member_other[randShiJiaIndex].Count >= 5)
            {
                int randMemberIndex = TrueRandom.GetRanom(Mainload.Member_other[randShiJiaIndex].Count);
                // Field 3 must be at least OldFenjie[1].
                if (int.Parse(Mainload.Member_other[randShiJiaIndex][randMemberIndex][3]) >= Mainload.OldFenjie[1])
                {
                    // The threshold out of 250 is field 5 * 2 plus CityOrXian * 30, so field 5 =
                    // 40 with CityOrXian 1 gives 110.
                    if (TrueRandom.GetRanom(250) < float.Parse(Mainload.Member_other[randShiJiaIndex][randMemberIndex][5]) * 2 + CityOrXian * 30)
                    {
                        if (float.Parse(Mainload.Member_other[randShiJiaIndex][randMemberIndex][5]) >= 30 && float.Parse(Mainload.Member_other[randShiJiaIndex][randMemberIndex][4]) < 60)//有武力达到一定程度以上的才能计入募兵
                        {
                            if (Mainload.Member_other[randShiJiaIndex][randMemberIndex][16] == "0")//军级别为0，才计入
                            {
                                // The first '|' piece of field 9 is split on '@', and its parts
                                // 0–2 decide the step taken below.
                                string[] guanzhi = Mainload.Member_other[randShiJiaIndex][randMemberIndex][9].Split('|')[0].Split('@');
                                
                                if(guanzhi[0] != "5")//没在任官的情况下
                                {
                                    int MathTest = int.Parse(Mainload.Member_other[randShiJiaIndex][randMemberIndex][2].Split('|')[4]);
                                    // Piece 4 of field 2 sets the chance of the first office: 0
                                    // gives 30 and 1 gives 100.
                                    if (TrueRandom.GetRanom(100) < 30 + MathTest * 70)
                                    {
                                        Mainload.Member_other[randShiJiaIndex][randMemberIndex][9] = "5@0@3@-1@-1|0";
                                    }

                                }
                                else if(int.Parse(guanzhi[1]) <= 3)
                                {
                                    // Each pick moves an office-holder at most one step along 0@3,
                                    // then 1@2, then 2@4, then 3@2. Any other combination stays
                                    // unchanged.
                                    if (guanzhi[1] == "0" && guanzhi[2] == "3")//朝中之人有可能升官
                                    {
                                        Mainload.Member_other[randShiJiaIndex][randMemberIndex][9] = "5@1@2@-1@-1|0";
                                    }
                                    else if (guanzhi[1] == "1" && guanzhi[2] == "2")//府中之人有可能升官
                                    {
                                        Mainload.Member_other[randShiJiaIndex][randMemberIndex][9] = "5@2@4@-1@-1|0";
                                    }
                                    else if (guanzhi[1] == "2" && guanzhi[2] == "4")//县中之人有可能升官
                                    {
                                        Mainload.Member_other[randShiJiaIndex][randMemberIndex][9] = "5@3@2@-1@-1|0";
                                    }
                                    else if (guanzhi[1] == "3" && guanzhi[2] == "2")//吏员有可能成为下级知县
                                    {
                                        //获取京州府外位置
                                        int randCitySlot = TrueRandom.GetRanom(12) + 1;
                                        // The slot is GetRanom(12) + 1, and it is taken only when
                                        // it holds "-2|null". The city id passed on is the slot
                                        // plus 2.
                                        if (Mainload.KingCityData_now[randCitySlot] == "-2|null")
                                        {
                                            int cityid = randCitySlot + 2;
                                            // The office is given through GuanZhi_Get with that
                                            // city id and this member's ShiJia and member indices.
                                            GuanZhi_Get(3, cityid, -1, -1, randShiJiaIndex, randMemberIndex, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


            }


        }


    }
}
