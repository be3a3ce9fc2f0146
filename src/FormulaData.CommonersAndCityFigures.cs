/*
 * Builds randomized member records, computes city and building figures, and edits relation
 * strings, all through static fields on Mainload. Each member builder returns a List<string> whose
 * slot order is read positionally elsewhere. CreatHanMen_ShuoMei and CreatHanMenMemberData emit
 * the same 30-slot layout, and CreatMemberQingLou emits an 18-slot layout. The builders read
 * counter fields on Mainload to form record IDs and advance them once the list is filled. Every
 * other method, apart from RelaxChange_OnLyShiJia, derives a number or text from its arguments and
 * Mainload tables. RelaxChange_OnLyShiJia rewrites the "index@value|index@value" relation strings
 * of both sides of a pair.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Builds a 30-slot member record from four given attribute values (Wen, Wu, Shang, Yi) rather
    /// than rolling them, with an ID of "HM" plus Mainload.IdIndex[0]. The slot order must stay
    /// identical to CreatHanMenMemberData, because both produce the same layout. Wen, Wu, Shang and
    /// Yi are kept as floats, so slots 4 to 7 hold float text.
    /// </summary>
    public static List<string> CreatHanMen_ShuoMei(string SexID, float Wen, float Wu, float Shang, float Yi, int PosiID)
    {
        // The whole portrait string from Create_LiHuiID(4) is stored unchanged, unlike
        // CreatHanMenMemberData, which swaps its second segment.
        string LiHuiID = FormulaData.Create_LiHuiID(4);

        string SkillIndex = "0";
        string SkillExp = "0";

        // A skill is granted only when the draw falls below 10; otherwise SkillIndex and SkillExp
        // stay "0", which means no skill.
        if (TrueRandom.GetRanom(100) < 10)
        {
            //有技能
            SkillIndex = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();//技能
            SkillExp = (TrueRandom.GetRanom(5) + 1).ToString();

            if (TrueRandom.GetRanom(100) < 20)
            {
                // A second 20% roll tops up the experience, e.g. a base of 3 plus a draw of 4
                // stores "7".
                SkillExp = (int.Parse(SkillExp) + TrueRandom.GetRanom(6)).ToString();
            }
        }

        int MeiLi = TrueRandom.GetRanom(40);//美丽
        if (TrueRandom.GetRanom(100) < 5)
        {
            MeiLi = MeiLi + TrueRandom.GetRanom(60);
        }
        int TiZhi = TrueRandom.GetRanom(30) + 60;//体质
        // JinJie_Rnd feeds slot 3 and also scales part_LuZhi below, so changing its range shifts
        // both values.
        int JinJie_Rnd = 18 + TrueRandom.GetRanom(10);//进阶概率


        if (TrueRandom.GetRanom(100) < 10)
        {
            TiZhi = TiZhi + TrueRandom.GetRanom(30);
        }

        int NeiXiu_ID = 0;
        int NeiXiu = 0;
        // The NeiXiu type is picked from the caller's attributes: a type is set only when one of
        // them is at least 50 and strictly above all three others. A tie for the highest, or a top
        // value under 50, leaves NeiXiu_ID and NeiXiu at 0 even when this roll succeeds.
        if (TrueRandom.GetRanom(100) < 10)
        {
            if (Wen >= 50 && Wen > Wu && Wen > Shang && Wen > Yi)
            {
                NeiXiu_ID = 1;//闻
            }
            else if (Wu >= 50 && Wu > Wen && Wu > Shang && Wu > Yi)
            {
                NeiXiu_ID = 2;//武
            }
            else if (Shang >= 50 && Shang > Wen && Shang > Wu && Shang > Yi)
            {
                NeiXiu_ID = 3;//商
            }
            else if (Yi >= 50 && Yi > Wen && Yi > Wu && Yi > Shang)
            {
                NeiXiu_ID = 4;//医
            }
            if (NeiXiu_ID > 0)
            {
                NeiXiu = TrueRandom.GetRanom(50) + 1;
                if (TrueRandom.GetRanom(100) < 10)
                {
                    NeiXiu = NeiXiu + TrueRandom.GetRanom(50);
                }
            }
        }

        int Speed = TrueRandom.GetRanom(40) + 1;//速度
        if (TrueRandom.GetRanom(100) < 5)
        {
            Speed = Speed + TrueRandom.GetRanom(60);
        }
        string PinXing = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();//品性
        int LikeIndex = TrueRandom.GetRanom(Mainload.AllLikeData.Count);//喜好

        string Xing_Name = RandName.GetXing_Name(SexID);

        // The ten '|' fields follow the order in the comment below; the last is the literal
        // "null", so these members carry no house. Field order matters to whatever splits this
        // string.
        string ID1 = Xing_Name + "|" + LikeIndex.ToString() + "|" + NeiXiu_ID.ToString() + "|" + NeiXiu.ToString() + "|" + SexID + "|" + TiZhi.ToString() +
                        "|" + SkillIndex + "|" + Speed.ToString() + "|" + PinXing + "|null";
        //名字|喜好|内修类型|内修|性别|体质|技能|速度|品性|世家

        List<float> AddWen = new List<float>();
        AddWen.Add(Wen);
        AddWen.Add(Wu);
        AddWen.Add(Shang);
        AddWen.Add(Yi);
        // Only PosiID 0 gets the city boost. The city ID is the second '|' field of
        // Mainload.SceneID, and only IDs 0 to 11 index CityData_XueYuan_now; any other ID skips
        // the boost.
        if (PosiID == 0)
        {
            int NowSetCityID = int.Parse(Mainload.SceneID.Split('|')[1]);
            if (NowSetCityID >= 0 && NowSetCityID <= 11)
            {
                int tmpID = TrueRandom.GetRanom(4);
                // One random attribute gains a draw bounded by ceil(70% of that city's matching
                // value) plus a fixed ceil(10%). A city value of 30 gives GetRanom(21) + 3, so a
                // draw of 5 adds 8; the result is then capped at 100.
                AddWen[tmpID] = AddWen[tmpID] + TrueRandom.GetRanom(Mathf.CeilToInt(Mainload.CityData_XueYuan_now[NowSetCityID][tmpID] * 0.7f))
                    + Mathf.CeilToInt(Mainload.CityData_XueYuan_now[NowSetCityID][tmpID] * 0.1f);
                if (AddWen[tmpID] > 100)
                {
                    AddWen[tmpID] = 100;
                }
            }
        }

        int TiLi = TrueRandom.GetRanom(60) + 40;//体力
        string Sale = "0@0@0@-1@-1|0";
        string SaleType = "0";
        string Loveing = "0";
        string XiHaoDu = "0";

        int RandNum = TrueRandom.GetRanom(50) + 50;
        string Happy = RandNum.ToString();
        // The initial value combines a part from beauty and NeiXiu with a part from the sum of the
        // four final attributes. It must run after the city boost so that the boosted total is
        // counted.
        float Part_ShengYu = ShengYuInitGet(MeiLi, NeiXiu) + FormulaData.AutoAddShengYu(AddWen[0] + AddWen[1] + AddWen[2] + AddWen[3]);

        // (draw + 5) / 10 scales JinJie_Rnd. A draw of 2 with JinJie_Rnd 20 gives ceil(0.7 × 20) =
        // 14.
        RandNum = Mathf.CeilToInt((TrueRandom.GetRanom(7) + 5) / 10f * JinJie_Rnd);
        string part_LuZhi = RandNum.ToString();


        // The counter is read here and advanced only after the list is filled, so the next call
        // gets the next number. CreatMemberQingLou advances the same counter.
        string hfName = "HM" + Mainload.IdIndex[0];

        // From here on the slot order is fixed. Slots 4 to 7 are the attributes, slot 17 the value
        // from ShengYuInitGet, slot 19 MeiLi and slot 20 Happy. The literal "0", "-1" and "null"
        // entries are placeholders that keep later slots at their positions.
        List<string> List_NewMemberData = new List<string>();
        List_NewMemberData.Add(hfName);
        List_NewMemberData.Add(LiHuiID);
        List_NewMemberData.Add(ID1);
        List_NewMemberData.Add(JinJie_Rnd.ToString());
        List_NewMemberData.Add(AddWen[0].ToString());
        List_NewMemberData.Add(AddWen[1].ToString());
        List_NewMemberData.Add(AddWen[2].ToString());
        List_NewMemberData.Add(AddWen[3].ToString());
        List_NewMemberData.Add(TiLi.ToString());
        List_NewMemberData.Add(Sale);
        List_NewMemberData.Add(SaleType);
        List_NewMemberData.Add(Loveing);
        List_NewMemberData.Add("-1");

        List_NewMemberData.Add("null");
        List_NewMemberData.Add("null");
        List_NewMemberData.Add("0");
        List_NewMemberData.Add(XiHaoDu);
        List_NewMemberData.Add(Part_ShengYu.ToString());
        List_NewMemberData.Add("0");
        List_NewMemberData.Add(MeiLi.ToString());
        List_NewMemberData.Add(Happy);

        List_NewMemberData.Add("0");
        List_NewMemberData.Add(part_LuZhi);
        List_NewMemberData.Add("0|0|0|0|0|0|0");
        List_NewMemberData.Add(SkillExp);

        List_NewMemberData.Add("null");
        List_NewMemberData.Add("null");
        List_NewMemberData.Add("0");
        List_NewMemberData.Add("null");
        List_NewMemberData.Add("null");
        Mainload.IdIndex[0]++;

        return List_NewMemberData;
    }

    /// <summary>
    /// Builds a 30-slot member record with rolled attributes, in the same layout as
    /// CreatHanMen_ShuoMei. The ID is "M" plus the current file time plus
    /// Mainload.TempMemberIndex_now, and the portrait takes FuShiID as its second segment. A higher
    /// PosiID raises the chance of study state "1" and of having a NeiXiu type.
    /// </summary>
    public static List<string> CreatHanMenMemberData(string SexID, string FuShiID, int PosiID)
    {
        // The split portrait string must have at least four '|' segments, because segments 0, 2
        // and 3 are reused at slot 1.
        string[] LiHuiID = FormulaData.Create_LiHuiID(4).Split('|');

        string SkillIndex = "0";
        string SkillExp = "0";

        if (TrueRandom.GetRanom(100) < 10)
        {
            //有技能
            SkillIndex = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();//技能
            SkillExp = (TrueRandom.GetRanom(5) + 1).ToString();

            if (TrueRandom.GetRanom(100) < 20)
            {
                SkillExp = (int.Parse(SkillExp) + TrueRandom.GetRanom(6)).ToString();
            }
        }

        int MeiLi = TrueRandom.GetRanom(40);//美丽
        if (TrueRandom.GetRanom(100) < 5)
        {
            MeiLi = MeiLi + TrueRandom.GetRanom(60);
        }
        int TiZhi = TrueRandom.GetRanom(30) + 60;//体质
        int JinJie_Rnd = 18 + TrueRandom.GetRanom(5);//进阶概率

        // The order of the two rolls matters: a study state of "2" from the first roll is
        // overwritten by the second roll. A result of "1" also replaces JinJie_Rnd with 30 plus a
        // draw of 30, instead of the earlier 18 plus a draw of 5.
        string StudyState = "0";
        if (TrueRandom.GetRanom(100) < 20)
        {
            StudyState = "2";
        }
        // The threshold grows by 30 per PosiID. PosiID 0 uses 25 and PosiID 1 uses 55, and from
        // PosiID 3 (115) any draw under 100 passes.
        if (TrueRandom.GetRanom(100) < 25 + PosiID * 30)
        {
            StudyState = "1";
            JinJie_Rnd = 30 + TrueRandom.GetRanom(30);
        }

        if (TrueRandom.GetRanom(100) < 10)
        {
            TiZhi = TiZhi + TrueRandom.GetRanom(30);
        }

        int NeiXiu_ID = 0;
        int NeiXiu = 0;
        // Unlike CreatHanMen_ShuoMei, the NeiXiu type here is drawn at random, as 1 to 4 from a
        // 4-way draw plus 1, and its chance also grows by 30 per PosiID.
        if (TrueRandom.GetRanom(100) < 10 + PosiID * 30)
        {
            NeiXiu_ID = TrueRandom.GetRanom(4) + 1;
            NeiXiu = TrueRandom.GetRanom(50) + 1;
            if (TrueRandom.GetRanom(100) < 10)
            {
                NeiXiu = NeiXiu + TrueRandom.GetRanom(50);
            }
        }

        int Speed = TrueRandom.GetRanom(40) + 1;//速度
        if (TrueRandom.GetRanom(100) < 5)
        {
            Speed = Speed + TrueRandom.GetRanom(60);
        }
        string PinXing = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();//品性
        int LikeIndex = TrueRandom.GetRanom(Mainload.AllLikeData.Count);//喜好

        string Xing_Name = RandName.GetXing_Name(SexID);

        string ID1 = Xing_Name + "|" + LikeIndex.ToString() + "|" + NeiXiu_ID.ToString() + "|" + NeiXiu.ToString() + "|" + SexID + "|" + TiZhi.ToString() +
                        "|" + SkillIndex + "|" + Speed.ToString() + "|" + PinXing + "|null";
        //名字|喜好|内修类型|内修|性别|体质|技能|速度|品性|世家

        List<int> AddWen = new List<int>();
        // Each attribute is ceil(draw × JinJie_Rnd / 10) + 1. A draw of 7 with JinJie_Rnd 20 gives
        // ceil(14) + 1 = 15, and a draw of 0 still leaves 1.
        AddWen.Add(Mathf.CeilToInt(TrueRandom.GetRanom(10) * (float)JinJie_Rnd / 10f) + 1);
        AddWen.Add(Mathf.CeilToInt(TrueRandom.GetRanom(10) * (float)JinJie_Rnd / 10f) + 1);
        AddWen.Add(Mathf.CeilToInt(TrueRandom.GetRanom(10) * (float)JinJie_Rnd / 10f) + 1);
        AddWen.Add(Mathf.CeilToInt(TrueRandom.GetRanom(10) * (float)JinJie_Rnd / 10f) + 1);
        if (NeiXiu_ID > 0)
        {
            // The attribute matching the NeiXiu type (slot NeiXiu_ID − 1) is replaced, not added
            // to, by NeiXiu scaled by JinJie_Rnd / 14. NeiXiu 40 with JinJie_Rnd 35 gives
            // ceil(100) = 100, and anything above is capped at 100.
            AddWen[NeiXiu_ID - 1] = Mathf.CeilToInt(NeiXiu * (JinJie_Rnd / 14f));
            if (AddWen[NeiXiu_ID - 1] > 100)
            {
                AddWen[NeiXiu_ID - 1] = 100;
            }
        }

        if (TrueRandom.GetRanom(100) < 10)
        {
            int tmpAddID = TrueRandom.GetRanom(4);
            // The extra boost skips the attribute already set from NeiXiu. When NeiXiu_ID is 0 the
            // comparison is against −1, so any of the four slots can be boosted.
            if (tmpAddID != NeiXiu_ID - 1)
            {
                AddWen[tmpAddID] = AddWen[tmpAddID] + TrueRandom.GetRanom(30);
                if (AddWen[tmpAddID] > 100)
                {
                    AddWen[tmpAddID] = 100;
                }
            }
        }

        // This is the same PosiID-0 city boost as in CreatHanMen_ShuoMei, applied after the NeiXiu
        // and extra boosts, so it can lift a value those steps already set.
        if (PosiID == 0)
        {
            int NowSetCityID = int.Parse(Mainload.SceneID.Split('|')[1]);
            if (NowSetCityID >= 0 && NowSetCityID <= 11)
            {
                int tmpID = TrueRandom.GetRanom(4);
                AddWen[tmpID] = AddWen[tmpID] + TrueRandom.GetRanom(Mathf.CeilToInt(Mainload.CityData_XueYuan_now[NowSetCityID][tmpID] * 0.7f))
                    + Mathf.CeilToInt(Mainload.CityData_XueYuan_now[NowSetCityID][tmpID] * 0.1f);
                if (AddWen[tmpID] > 100)
                {
                    AddWen[tmpID] = 100;
                }
            }
        }

        int TiLi = TrueRandom.GetRanom(60) + 40;//体力
        string Sale = "0@0@0@-1@-1|0";
        string SaleType = "0";
        string Loveing = "0";
        string XiHaoDu = "0";

        int RandNum = TrueRandom.GetRanom(50) + 50;
        string Happy = RandNum.ToString();
        float Part_ShengYu = ShengYuInitGet(MeiLi, NeiXiu) + FormulaData.AutoAddShengYu(AddWen[0] + AddWen[1] + AddWen[2] + AddWen[3]);

        RandNum = Mathf.CeilToInt((TrueRandom.GetRanom(7) + 5) / 10f * JinJie_Rnd);
        string part_LuZhi = RandNum.ToString();

        List<string> List_NewMemberData = new List<string>();
        // The ID joins the current file time with TempMemberIndex_now, which is advanced at the
        // end so that two calls in the same tick still differ.
        List_NewMemberData.Add("M" + DateTime.Now.ToFileTime().ToString() + Mainload.TempMemberIndex_now.ToString());
        List_NewMemberData.Add(LiHuiID[0] + "|" + FuShiID + "|" + LiHuiID[2] + "|" + LiHuiID[3]);
        List_NewMemberData.Add(ID1);
        List_NewMemberData.Add(JinJie_Rnd.ToString());
        List_NewMemberData.Add(AddWen[0].ToString());
        List_NewMemberData.Add(AddWen[1].ToString());
        List_NewMemberData.Add(AddWen[2].ToString());
        List_NewMemberData.Add(AddWen[3].ToString());
        List_NewMemberData.Add(TiLi.ToString());
        List_NewMemberData.Add(Sale);
        List_NewMemberData.Add(SaleType);
        List_NewMemberData.Add(Loveing);
        List_NewMemberData.Add("-1");

        List_NewMemberData.Add("null");
        List_NewMemberData.Add("null");
        List_NewMemberData.Add("0");
        List_NewMemberData.Add(XiHaoDu);
        List_NewMemberData.Add(Part_ShengYu.ToString());
        List_NewMemberData.Add("0");
        List_NewMemberData.Add(MeiLi.ToString());
        List_NewMemberData.Add(Happy);

        // Study state sits at slot 21, where CreatHanMen_ShuoMei always writes "0".
        List_NewMemberData.Add(StudyState);
        List_NewMemberData.Add(part_LuZhi);
        List_NewMemberData.Add("0|0|0|0|0|0|0");
        List_NewMemberData.Add(SkillExp);

        List_NewMemberData.Add("null");
        List_NewMemberData.Add("null");
        List_NewMemberData.Add("0");
        List_NewMemberData.Add("null");
        List_NewMemberData.Add("null");
        Mainload.TempMemberIndex_now++;

        return List_NewMemberData;
    }

    /// <summary>
    /// Computes a cost from four numeric fields (5, 8, 10 and 13) of the record
    /// Member_Qinglou[IndexA][IndexB]. The sum of fields 5 and 8 is weighted by 20, field 10 by 50
    /// and field 13 by 20000. ActID 1 doubles the result, ActID 2 multiplies it by 50, and any
    /// other ActID keeps the base. With fields 10, 5, 2 and 1 the base is 300 + 100 + 20000 =
    /// 20400, and ActID 2 gives 1,020,000.
    /// </summary>
    public static int QingLouCost(int IndexA, int IndexB, int ActID)
    {
        int reNum = 0;
        int NumA = int.Parse(Mainload.Member_Qinglou[IndexA][IndexB][5]);
        int NumB = int.Parse(Mainload.Member_Qinglou[IndexA][IndexB][8]);
        int NumC = int.Parse(Mainload.Member_Qinglou[IndexA][IndexB][10]);
        int NumD = int.Parse(Mainload.Member_Qinglou[IndexA][IndexB][13]);
        reNum = (NumA + NumB) * 20 + NumC * 50 + NumD * 20000;
        if (ActID == 1)
        {
            reNum = reNum * 2;
        }
        else if (ActID == 2)
        {
            reNum = reNum * 50;
        }
        return reNum;
    }

    /// <summary>
    /// Adds field 2 of the building record to a quarter of field 3, rounded up. For fields 3 and 5
    /// the result is 3 + ceil(1.25) = 5.
    /// </summary>
    public static int NvZiNum_QingLou(int BuildIndex)
    {
        return int.Parse(Mainload.BuildInto_s[BuildIndex][2]) + Mathf.CeilToInt(float.Parse(Mainload.BuildInto_s[BuildIndex][3]) / 4f);
    }

    /// <summary>
    /// Builds an 18-slot record that starts with the building ID BuildID and an ID of "M" plus
    /// Mainload.IdIndex[0], then advances that counter. Unlike the 30-slot builders, it rolls
    /// beauty, Wen, Happy and strength values itself, may attach a house, and stores the current
    /// Time_now[0].
    /// </summary>
    public static List<string> CreatMemberQingLou(string BuildID)
    {
        string SkillIndex = "0";
        string SkillExp = "0";

        if (TrueRandom.GetRanom(100) < 10)
        {
            //有技能
            SkillIndex = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();//技能
            SkillExp = (TrueRandom.GetRanom(5) + 1).ToString();

            if (TrueRandom.GetRanom(100) < 20)
            {
                SkillExp = (int.Parse(SkillExp) + TrueRandom.GetRanom(6)).ToString();
            }
        }

        // rdJJ is 50 plus a draw of 20, with a 20% chance of up to 30 more. It is stored at list
        // slot 10, while rdPT goes into the 体质 field of the '|' string.
        string rdJJ = (TrueRandom.GetRanom(20) + 50).ToString();
        if (TrueRandom.GetRanom(100) < 20)
        {
            rdJJ = (int.Parse(rdJJ) + TrueRandom.GetRanom(30)).ToString();
        }

        string rdPT = (TrueRandom.GetRanom(20) + 40).ToString();
        if (TrueRandom.GetRanom(100) < 10)
        {
            rdPT = (int.Parse(rdPT) + TrueRandom.GetRanom(40)).ToString();
        }

        string PinXing = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();
        string LikeIndex = TrueRandom.GetRanom(Mainload.AllLikeData.Count).ToString();


        string NeiXiu_ID = "0";
        string NeiXiu = "0";
        if (TrueRandom.GetRanom(100) < 10)
        {
            // A draw of 0 gives type 1 and a draw of 1 gives type 4, so types 2 and 3 never come
            // from this line. Type 1 later raises Wen and type 4 raises Happy.
            NeiXiu_ID = (TrueRandom.GetRanom(2) * 3 + 1).ToString();
            NeiXiu = (TrueRandom.GetRanom(50) + 1).ToString();
        }

        string Speed = (TrueRandom.GetRanom(5) + 1).ToString();//速度
        if (TrueRandom.GetRanom(100) < 10)
        {
            Speed = (int.Parse(Speed) + TrueRandom.GetRanom(6)).ToString();
        }


        string MeiLi = (TrueRandom.GetRanom(10) + 18).ToString();//容貌

        string Wen = (TrueRandom.GetRanom(20) + 20).ToString();//文华
        string Wen_neng = (TrueRandom.GetRanom(5) + 1).ToString();
        string Wen_Max = (TrueRandom.GetRanom(5) + 5).ToString();

        string Happy = (TrueRandom.GetRanom(20) + 40).ToString();

        if (NeiXiu_ID == "1")
        {
            // The raise is a draw bounded by the NeiXiu value, e.g. GetRanom(30) when NeiXiu is
            // "30". NeiXiu_ID is compared as text, so only the exact strings "1" and "4" match.
            Wen = (int.Parse(Wen) + TrueRandom.GetRanom(int.Parse(NeiXiu))).ToString();
        }
        if (NeiXiu_ID == "4")
        {
            Happy = (int.Parse(Happy) + TrueRandom.GetRanom(int.Parse(NeiXiu))).ToString();
        }

        // Every draw above 1 collapses to 0, so SexID 1 comes only from a draw of exactly 1.
        int SexID = TrueRandom.GetRanom(5);
        if (SexID > 1)
        {
            SexID = 0;
        }

        string XingMinPara = RandName.GetXing_Name(SexID.ToString());
        // −100 marks no house and is written as the last '|' field. When the 10% roll succeeds, a
        // house index from ShiJia_Now is chosen and the name is taken from GetMemberNameShijia
        // instead of GetXing_Name.
        int ShiJiaLv = -100;
        if (TrueRandom.GetRanom(100) < 10)
        {
            ShiJiaLv = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            XingMinPara = RandName.GetMemberNameShijia(SexID.ToString(), ShiJiaLv, -1);
        }

        string TiLi = (TrueRandom.GetRanom(50) + 50).ToString();
        // MeiLi is 18 plus a draw of 10, and GetTiliMax returns any input of 30 or less unchanged,
        // so TiLi_Max here equals MeiLi, e.g. "24" gives "24".
        string TiLi_Max = FormulaData.GetTiliMax(int.Parse(MeiLi)).ToString();

        List<string> list_LouZi = new List<string>();
        list_LouZi.Add(BuildID);
        list_LouZi.Add("M" + Mainload.IdIndex[0]);

        list_LouZi.Add(FormulaData.Create_LiHuiID(0));

        list_LouZi.Add(XingMinPara + "|" + LikeIndex + "|" + NeiXiu_ID + "|" + NeiXiu + "|" + SexID.ToString()
            + "|" + rdPT + "|" + SkillIndex + "|" + Speed + "|" + PinXing + "|" + ShiJiaLv.ToString());
        //姓名|喜好|内修标志|内修|性别|体质|技能|速度|品性|世家
        
        list_LouZi.Add(MeiLi);
        list_LouZi.Add(Wen);
        list_LouZi.Add(Wen_neng);
        list_LouZi.Add(Wen_Max);
        list_LouZi.Add(Happy);

        list_LouZi.Add("null");
        list_LouZi.Add(rdJJ);
        list_LouZi.Add(TiLi);
        list_LouZi.Add(TiLi_Max);
        list_LouZi.Add("0");

        // The current Time_now[0] is stored in the record at slot 14.
        list_LouZi.Add(Mainload.Time_now[0].ToString());
        list_LouZi.Add(SkillExp);
        list_LouZi.Add("null");
        list_LouZi.Add("null");
        Mainload.IdIndex[0]++;

        return list_LouZi;
    }

    /// <summary>
    /// A beauty of 35 or less gains a draw of 3 each call; anything above 35 loses exactly 1. The
    /// value therefore drifts back toward 35 once past it.
    /// </summary>
    public static int MeiLiChangeYear(int OldNum)
    {
        int reNum = 0;
        if (OldNum <= 35)
        {
            reNum = TrueRandom.GetRanom(3);
        }
        else
        {
            reNum = -1;
        }
        return reNum;
    }

    /// <summary>
    /// Values of 50 or less are unchanged. Above 50 the change is −(draw + 1) × 0.5, so a draw of 2
    /// gives −1.5.
    /// </summary>
    public static float WuliChangeYear(int OldNum)
    {
        float reNum = 0;
        if (OldNum > 50)
        {
            reNum = -((float)TrueRandom.GetRanom(3) + 1) * 0.5f;
        }

        return reNum;
    }

    /// <summary>
    /// Each buff entry is "id@..." and only the part before the first '@' is compared. If any entry
    /// has id "19", the multiplier becomes 0 and the method returns 0; otherwise it returns a plain
    /// draw of 3. An empty array keeps the multiplier at 1.
    /// </summary>
    public static int JiMouChangeYear(string[] BuffData)
    {
        int tagNum = 1;
        for (int i = 0; i < BuffData.Length; i++)
        {
            if (BuffData[i].Split('@')[0] == "19")
            {
                tagNum = 0;
                break;
            }
        }
        return TrueRandom.GetRanom(3) * tagNum;
    }

    /// <summary>
    /// The result grows with the square of GuanLv + 1. GuanLv 2, ShijiaLv 3 and a draw of 4 give 9
    /// × 100000 + 30000 + 40000 = 970000.
    /// </summary>
    public static int CoinsNumSong_Guan(int GuanLv, int ShijiaLv)
    {
        return (GuanLv + 1) * (GuanLv + 1) * 100000 + ShijiaLv * 10000 + TrueRandom.GetRanom(10) * 10000;
    }

    /// <summary>
    /// Returns display text from AllText.Text_UIA, with the column chosen by Mainload.SetData[4].
    /// The codes −1 (with isNeibu picking entry 1362 or 191), −2 and −3 map to fixed entries. Any
    /// other negative code, such as −100, keeps the default entry 192.
    /// </summary>
    public static string GetShijiaName(int ShiJiaIndex, bool isNeibu = false)
    {
        string reStr = AllText.Text_UIA[192][Mainload.SetData[4]];
        if (ShiJiaIndex == -1)
        {
            if (isNeibu)
            {
                reStr = AllText.Text_UIA[1362][Mainload.SetData[4]];
            }
            else
            {
                reStr = AllText.Text_UIA[191][Mainload.SetData[4]];
            }

        }
        else if (ShiJiaIndex == -2)
        {
            reStr = AllText.Text_UIA[53][Mainload.SetData[4]];
        }
        else if (ShiJiaIndex == -3)
        {
            reStr = AllText.Text_UIA[190][Mainload.SetData[4]];
        }
        else if (ShiJiaIndex >= 0)
        {
            // Field 5 of the house record holds "a|b". a selects a Text_City row, and b selects
            // one item from the '|' list after that row's '~'.
            int FuCity_1 = int.Parse(Mainload.ShiJia_Now[ShiJiaIndex][5].Split('|')[0]);
            int FuCity_2 = int.Parse(Mainload.ShiJia_Now[ShiJiaIndex][5].Split('|')[1]);
            // The template's "@" is replaced by that city item and its "$" by field 1 of the house
            // record.
            reStr = AllText.Text_UIA[29][Mainload.SetData[4]].Replace("@", AllText.Text_City[FuCity_1][Mainload.SetData[4]].Split('~')[1].Split('|')[FuCity_2])
                .Replace("$", Mainload.ShiJia_Now[ShiJiaIndex][1]);
        }
        return reStr;
    }

    /// <summary>
    /// Applies the same relation change to both sides of a pair. For an index of 0 or more the
    /// string is field 8 of ShiJia_Now; for −2 it is ShiJia_king[5]; −100 on the other side skips
    /// the update; and any other index is ignored. Each string holds '|'-separated
    /// "otherIndex@value" entries, or "null" when empty.
    /// </summary>
    public static void RelaxChange_OnLyShiJia(int ShijiaIndexA, int ShijiaIndexB, float RelaxChange)
    {
        if (ShijiaIndexA >= 0)
        {
            if (ShijiaIndexB != -100)
            {
                // A "null" string is replaced by a single entry holding just the change.
                if (Mainload.ShiJia_Now[ShijiaIndexA][8] == "null")
                {
                    Mainload.ShiJia_Now[ShijiaIndexA][8] = ShijiaIndexB + "@" + RelaxChange.ToString();
                }
                else
                {
                    // The string is rebuilt entry by entry. Entries for other indices are copied
                    // in order, and the matching entry is merged through YiBaiNumChange.
                    string tmpReStr = "null";
                    string[] tmpStr = Mainload.ShiJia_Now[ShijiaIndexA][8].Split('|');
                    bool HaveTag = false;
                    for (int i = 0; i < tmpStr.Length; i++)
                    {
                        if (tmpStr[i].Split('@')[0] == ShijiaIndexB.ToString())
                        {
                            // A match is dropped when the old value plus the change is exactly 0,
                            // e.g. "3@-5" with a change of 5. If that was the only entry, tmpReStr
                            // stays "null" and the field is reset to "null".
                            if ((float.Parse(tmpStr[i].Split('@')[1]) + RelaxChange) != 0)
                            {
                                if (tmpReStr == "null")
                                {
                                    tmpReStr = ShijiaIndexB + "@" + FormulaData.YiBaiNumChange(tmpStr[i].Split('@')[1], RelaxChange.ToString(), true);
                                }
                                else
                                {
                                    tmpReStr = tmpReStr + "|" + ShijiaIndexB + "@" + FormulaData.YiBaiNumChange(tmpStr[i].Split('@')[1], RelaxChange.ToString(), true);
                                }
                            }
                            HaveTag = true;
                        }
                        else
                        {
                            if (tmpReStr == "null")
                            {
                                tmpReStr = tmpStr[i];
                            }
                            else
                            {
                                tmpReStr = tmpReStr + "|" + tmpStr[i];
                            }
                        }
                    }
                    // Without a matching entry, a new one holding just the change is appended at
                    // the end.
                    if (HaveTag == false)
                    {
                        if (tmpReStr == "null")
                        {
                            tmpReStr = ShijiaIndexB + "@" + RelaxChange.ToString();
                        }
                        else
                        {
                            tmpReStr = tmpReStr + "|" + ShijiaIndexB + "@" + RelaxChange.ToString();
                        }
                    }
                    Mainload.ShiJia_Now[ShijiaIndexA][8] = tmpReStr;
                }
            }
        }
        else if (ShijiaIndexA == -2)
        {
            if (ShijiaIndexB != -100)
            {
                // This is the same merge as above, but on ShiJia_king[5], used when A is −2.
                if (Mainload.ShiJia_king[5] == "null")
                {
                    Mainload.ShiJia_king[5] = ShijiaIndexB.ToString() + "@" + RelaxChange.ToString();
                }
                else
                {
                    string tmpReStr = "null";
                    string[] tmpStr = Mainload.ShiJia_king[5].Split('|');
                    bool HaveTag = false;
                    for (int i = 0; i < tmpStr.Length; i++)
                    {
                        if (tmpStr[i].Split('@')[0] == ShijiaIndexB.ToString())
                        {
                            if ((float.Parse(tmpStr[i].Split('@')[1]) + RelaxChange) != 0)
                            {
                                if (tmpReStr == "null")
                                {
                                    tmpReStr = ShijiaIndexB + "@" + FormulaData.YiBaiNumChange(tmpStr[i].Split('@')[1], RelaxChange.ToString(), true);
                                }
                                else
                                {
                                    tmpReStr = tmpReStr + "|" + ShijiaIndexB + "@" + FormulaData.YiBaiNumChange(tmpStr[i].Split('@')[1], RelaxChange.ToString(), true);
                                }
                            }
                            HaveTag = true;
                        }
                        else
                        {
                            if (tmpReStr == "null")
                            {
                                tmpReStr = tmpStr[i];
                            }
                            else
                            {
                                tmpReStr = tmpReStr + "|" + tmpStr[i];
                            }
                        }
                    }
                    if (HaveTag == false)
                    {
                        if (tmpReStr == "null")
                        {
                            tmpReStr = ShijiaIndexB + "@" + RelaxChange.ToString();
                        }
                        else
                        {
                            tmpReStr = tmpReStr + "|" + ShijiaIndexB + "@" + RelaxChange.ToString();
                        }
                    }
                    Mainload.ShiJia_king[5] = tmpReStr;
                }
            }
        }

        // This is the mirror update: B's string records A with the same change, so the relation
        // stays symmetric. A call with A equal to B runs both passes on one string.
        if (ShijiaIndexB >= 0)
        {
            if (ShijiaIndexA != -100)
            {
                if (Mainload.ShiJia_Now[ShijiaIndexB][8] == "null")
                {
                    Mainload.ShiJia_Now[ShijiaIndexB][8] = ShijiaIndexA + "@" + RelaxChange.ToString();
                }
                else
                {
                    string tmpReStr = "null";
                    string[] tmpStr = Mainload.ShiJia_Now[ShijiaIndexB][8].Split('|');
                    bool HaveTag = false;
                    for (int i = 0; i < tmpStr.Length; i++)
                    {
                        if (tmpStr[i].Split('@')[0] == ShijiaIndexA.ToString())
                        {
                            if ((float.Parse(tmpStr[i].Split('@')[1]) + RelaxChange) != 0)
                            {
                                if (tmpReStr == "null")
                                {
                                    tmpReStr = ShijiaIndexA + "@" + FormulaData.YiBaiNumChange(tmpStr[i].Split('@')[1], RelaxChange.ToString(), true);
                                }
                                else
                                {
                                    tmpReStr = tmpReStr + "|" + ShijiaIndexA + "@" + FormulaData.YiBaiNumChange(tmpStr[i].Split('@')[1], RelaxChange.ToString(), true);
                                }
                            }
                            HaveTag = true;
                        }
                        else
                        {
                            if (tmpReStr == "null")
                            {
                                tmpReStr = tmpStr[i];
                            }
                            else
                            {
                                tmpReStr = tmpReStr + "|" + tmpStr[i];
                            }
                        }
                    }
                    if (HaveTag == false)
                    {
                        if (tmpReStr == "null")
                        {
                            tmpReStr = ShijiaIndexA + "@" + RelaxChange.ToString();
                        }
                        else
                        {
                            tmpReStr = tmpReStr + "|" + ShijiaIndexA + "@" + RelaxChange.ToString();
                        }
                    }
                    Mainload.ShiJia_Now[ShijiaIndexB][8] = tmpReStr;
                }
            }
        }
        else if (ShijiaIndexB == -2)
        {
            if (ShijiaIndexA != -100)
            {
                if (Mainload.ShiJia_king[5] == "null")
                {
                    Mainload.ShiJia_king[5] = ShijiaIndexA.ToString() + "@" + RelaxChange.ToString();
                }
                else
                {
                    string tmpReStr = "null";
                    string[] tmpStr = Mainload.ShiJia_king[5].Split('|');
                    bool HaveTag = false;
                    for (int i = 0; i < tmpStr.Length; i++)
                    {
                        if (tmpStr[i].Split('@')[0] == ShijiaIndexA.ToString())
                        {
                            if ((float.Parse(tmpStr[i].Split('@')[1]) + RelaxChange) != 0)
                            {
                                if (tmpReStr == "null")
                                {
                                    tmpReStr = ShijiaIndexA + "@" + FormulaData.YiBaiNumChange(tmpStr[i].Split('@')[1], RelaxChange.ToString(), true);
                                }
                                else
                                {
                                    tmpReStr = tmpReStr + "|" + ShijiaIndexA + "@" + FormulaData.YiBaiNumChange(tmpStr[i].Split('@')[1], RelaxChange.ToString(), true);
                                }
                            }
                            HaveTag = true;
                        }
                        else
                        {
                            if (tmpReStr == "null")
                            {
                                tmpReStr = tmpStr[i];
                            }
                            else
                            {
                                tmpReStr = tmpReStr + "|" + tmpStr[i];
                            }
                        }
                    }
                    if (HaveTag == false)
                    {
                        if (tmpReStr == "null")
                        {
                            tmpReStr = ShijiaIndexA + "@" + RelaxChange.ToString();
                        }
                        else
                        {
                            tmpReStr = tmpReStr + "|" + ShijiaIndexA + "@" + RelaxChange.ToString();
                        }
                    }
                    Mainload.ShiJia_king[5] = tmpReStr;
                }
            }
        }
    }

    /// <summary>
    /// Inputs up to 30 map to themselves, 31 to 50 map to 60 − OldNum (40 gives 20), and above 50 a
    /// floored step applies. 65 gives 10 + floor(−1.5) × 2 = 6, and 100 gives 0. Any result of 0 or
    /// less, including an input of 0, is raised to 2.
    /// </summary>
    public static int GetTiliMax(int OldNum)
    {
        int reNum = 0;
        if (OldNum <= 30)
        {
            reNum = OldNum;
        }
        else if (OldNum > 30 && OldNum <= 50)
        {
            reNum = 60 - OldNum;
        }
        else
        {
            reNum = 10 + Mathf.FloorToInt((50 - OldNum) / 10f) * 2;
        }

        if (reNum <= 0)
        {
            reNum = 2;
        }

        return reNum;
    }

    /// <summary>
    /// A non-positive OldSpeed falls back to 100 / 3000. The progress is ShuXing × OldSpeed × (1 +
    /// TianFuNum%) / (AddData × 5) × BuffAddBili, rounded up. ShuXing 80, OldSpeed 0.5, TianFuNum
    /// 0, AddData 1 and BuffAddBili 1 give 8. A result below 1 is replaced by a 2-way draw, e.g.
    /// 0.72 becomes a draw rather than 1.
    /// </summary>
    public static int ShuJiReadJinDu(float ShuXing, int TianFuNum, int AddData, float OldSpeed, float BuffAddBili)
    {
        if (OldSpeed <= 0)
        {
            OldSpeed = (100 / 3000f);
        }
        float reNum = (ShuXing * OldSpeed * (1 + TianFuNum / 100f) / (AddData * 5)) * BuffAddBili;
        int retIntNum = Mathf.CeilToInt(reNum);
        if (reNum < 1)
        {
            retIntNum = TrueRandom.GetRanom(2);
        }
        return retIntNum;
    }

    public static int MemberQingLouNumMax(int FanHuaNum)
    {
        // The result is FanHuaNum / 5, rounded up, so 37 gives 8. The cap of 100 takes effect
        // above 500.
        int reNum = Mathf.CeilToInt(FanHuaNum / 5f);
        if (reNum > 100)
        {
            reNum = 100;
        }
        return reNum;
    }


    public static int CityRenNum_Max(int MinShengNum, int Minyuan)
    {
        // MinShengNum 10 with Minyuan 30 gives ceil(10 × 30 × 1.2) = 360. Minyuan 150 gives 0, and
        // values above 150 go negative.
        return Mathf.CeilToInt(MinShengNum * 30 * ((150 - Minyuan) / 100f));
    }

    public static int CityQMemberNumShow(int FanRong)
    {
        // FanRong 45 gives 20 + ceil(4.5) = 25.
        return 20 + Mathf.CeilToInt(FanRong / 10f);
    }

    public static int CityMinYuan(int FanRong, int JiaoHua, int HuanJing, int MenSheng)
    {
        // The penalties are subtracted from MenSheng, and the result is divided by 100, floored
        // and clamped to 0 through 100. MenSheng 5000 with FanRong 1000, JiaoHua 100 and HuanJing
        // 200 gives floor(2000 / 100) = 20.
        int reNum = Mathf.FloorToInt((MenSheng - (FanRong + JiaoHua * 10 + HuanJing * 5)) / 100f);
        if (reNum > 100)
        {
            reNum = 100;
        }
        else if (reNum < 0)
        {
            reNum = 0;
        }
        return reNum;
    }

    public static int CityTaxYear(int RenNum, int FanRong)
    {
        // RenNum 2000 with FanRong 50 gives ceil(2500) = 2500.
        return Mathf.CeilToInt((float)RenNum * (float)FanRong * 0.025f);
    }

    public static int XianTaxYear(int RenNum)
    {
        return RenNum * 10;
    }

    public static int XianRenNum(int MinYuan)
    {
        // MinYuan 0 gives 75000 and MinYuan 100 gives 25000.
        return (150 - MinYuan) * 500;
    }

    public static int Cost_HomeJun(int JunNum)
    {
        return JunNum * 100;
    }

    /// <summary>
    /// Returns four ints: a goods code, a signed amount, a sequence number taken from
    /// Mainload.TradeSR_index (then advanced), and a percentage-like figure. The goods code is
    /// chosen by FamilyData[2] / 2, floored, and capped at the last of the 11 codes.
    /// </summary>
    public static List<int> CreatTradeShangRen()
    {
        List<int> reList = new List<int>() { 0, 0, 0, 0 };
        List<int> YeTaiList = new List<int>() { 121, 112, 114, 124, 125, 133, 54, 118, 127, 27, 57 };
        // FamilyData[2] of "5" gives floor(2.5) = 2, which picks code 114; values of 22 or more
        // all land on the last code, 27.
        int YeTaiListID = Mathf.FloorToInt(float.Parse(Mainload.FamilyData[2]) / 2f);
        if (YeTaiListID > (YeTaiList.Count - 1))
        {
            YeTaiListID = YeTaiList.Count - 1;
        }
        reList[0] = YeTaiList[YeTaiListID];
        // The amount grows by 2 per level in FamilyData[2], and its sign flips at 50%. Level 5
        // with a draw of 1 gives 15, or −15.
        reList[1] = 4 + TrueRandom.GetRanom(4) + int.Parse(Mainload.FamilyData[2]) * 2;
        if (TrueRandom.GetRanom(100) < 50)
        {
            reList[1] = -reList[1];
        }

        reList[2] = Mainload.TradeSR_index;
        // Negative amounts draw from a higher band, starting at 90, while positive ones start at
        // 80. Both bands narrow as the index rises, and every index of 7 or more shares the final
        // branch.
        if (reList[1] < 0)
        {
            if (YeTaiListID == 0)
            {
                reList[3] = 90 + TrueRandom.GetRanom(30);
            }
            else if (YeTaiListID == 1)
            {
                reList[3] = 90 + TrueRandom.GetRanom(28);
            }
            else if (YeTaiListID == 2)
            {
                reList[3] = 92 + TrueRandom.GetRanom(24);
            }
            else if (YeTaiListID == 3)
            {
                reList[3] = 92 + TrueRandom.GetRanom(22);
            }
            else if (YeTaiListID == 4)
            {
                reList[3] = 94 + TrueRandom.GetRanom(18);
            }
            else if (YeTaiListID == 5)
            {
                reList[3] = 94 + TrueRandom.GetRanom(16);
            }
            else if (YeTaiListID == 6)
            {
                reList[3] = 96 + TrueRandom.GetRanom(12);
            }
            else
            {
                reList[3] = 96 + TrueRandom.GetRanom(10);
            }
        }
        else
        {
            if (YeTaiListID == 0)
            {
                reList[3] = 80 + TrueRandom.GetRanom(30);
            }
            else if (YeTaiListID == 1)
            {
                reList[3] = 82 + TrueRandom.GetRanom(27);
            }
            else if (YeTaiListID == 2)
            {
                reList[3] = 84 + TrueRandom.GetRanom(24);
            }
            else if (YeTaiListID == 3)
            {
                reList[3] = 86 + TrueRandom.GetRanom(21);
            }
            else if (YeTaiListID == 4)
            {
                reList[3] = 88 + TrueRandom.GetRanom(18);
            }
            else if (YeTaiListID == 5)
            {
                reList[3] = 90 + TrueRandom.GetRanom(15);
            }
            else if (YeTaiListID == 6)
            {
                reList[3] = 92 + TrueRandom.GetRanom(12);
            }
            else
            {
                reList[3] = 94 + TrueRandom.GetRanom(9);
            }
        }
        Mainload.TradeSR_index++;

        return reList;
    }

    public static int CanJieCoinsQZ()
    {
        // The allowance scales linearly with the level in FamilyData[2], e.g. a per-level
        // PerCoinsJieDai of 500 at level 4 gives 2000.
        return Mainload.PerCoinsJieDai * int.Parse(Mainload.FamilyData[2]);
    }
}
