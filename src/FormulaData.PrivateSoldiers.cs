/*
 * Static battle and recruitment formulas for private soldiers, all reading and rewriting the
 * shared string tables held in Mainload. Each battle method scales the troop count by ZhanLi and
 * by (0.7 + ZhongCheng*0.01), then compares that effective power with an opponent's count times
 * per-unit power. It then writes the opponent's remaining count back as "count|power" and returns
 * "lost|message|flag", with the message taken from AllText.Text_JiaoHuJinDu at column
 * Mainload.SetData[4]. Every battle method sets Mainload.isTimeGoDay before returning. zhaoSiBing
 * draws recruits from a fief's villages and towns through ReduceXingFu_ForSiBing and
 * WeaponChange_SiBingNum, and the remaining helpers size troop pools.
 */
using UnityEngine;
public partial class FormulaData : MonoBehaviour {
    /// <summary>
    /// Fights the rebel king at WangGData_now[FanWangIndex], whose field 5 is the troop count and
    /// field 6 the per-unit power. ShowID 1 swaps in text entries 617/618 in place of 615/616.
    /// </summary>
    public static string DuiKangFanWangZhuaRen_SiBing(int NumSiBing,float ZhanLi,float ZhongCheng,int FanWangIndex,int ShowID){
        int AddCon = 615;
        int AddCon2 = 616;
        if(ShowID==1){
            AddCon = 617;
            AddCon2 = 618;
        }
        // Default result covers the losing case: all NumSiBing soldiers are reported lost and the
        // flag is 0.
        string str = NumSiBing.ToString()+"|"+AllText.Text_JiaoHuJinDu[AddCon][Mainload.SetData[4]].Replace("@",NumSiBing.ToString())+"|"+"0";
        int FanWangNum = int.Parse(Mainload.WangGData_now[FanWangIndex][5]);
        int FanWangZhanLi = int.Parse(Mainload.WangGData_now[FanWangIndex][6]);
        // Example: 100 soldiers with ZhanLi 10 and ZhongCheng 30 give 100*10*1.0 = 1000 power,
        // which beats 40 rebels at power 10 (400).
        if(NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)>FanWangNum*FanWangZhanLi){
            // Surplus power divided by one soldier's power gives the survivors, so this is the
            // number used up. In the example: ceil((1000-400)/10) = 60 survive, and 100-60 = 40
            // are lost.
            int SiBingNumChange = NumSiBing-Mathf.CeilToInt((NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)- FanWangNum*FanWangZhanLi)/(ZhanLi*(0.7f+ZhongCheng*0.01f)));
            str = SiBingNumChange.ToString()+"|"+AllText.Text_JiaoHuJinDu[AddCon2][Mainload.SetData[4]].Replace("@",SiBingNumChange.ToString())+"|"+"1";
            // A win wipes out the rebel troop count and leaves its per-unit power field as it was.
            Mainload.WangGData_now[FanWangIndex][5] = "0";
        }else{
            // On a loss the rebels keep whatever their power still exceeds ours, converted back to
            // a head count. Example: 400 rebel power against 250 gives ceil(150/10) = 15 left.
            int SiBingNumChange = Mathf.CeilToInt((FanWangNum*FanWangZhanLi - NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f))/(FanWangZhanLi));
            // A zero FanWangZhanLi makes the division above meaningless, so the count is forced to
            // 0, as it is for a negative result.
            if(SiBingNumChange<0 || FanWangZhanLi==0){
                SiBingNumChange = 0;
            }
            Mainload.WangGData_now[FanWangIndex][5] = SiBingNumChange.ToString();
        }
        Mainload.isTimeGoDay = true;
        return str;
    }
    /// <summary>
    /// Defends fief FudiIndex against EnemyNum troops sent by house ShijiaIndex, using that house's
    /// average power. A loss triggers a search for an ally and, failing that, casualties in the
    /// fief.
    /// </summary>
    public static string FangYu_SiBing(int NumSiBing,float ZhanLi,float ZhongCheng,int ShijiaIndex,int EnemyNum,string FudiIndex){
        string str = NumSiBing.ToString()+"|"+AllText.Text_JiaoHuJinDu[502][Mainload.SetData[4]]+"|"+"0";
        // Field 11 of a house row is "troop count|average power"; only the power half is used as
        // the attackers' per-unit strength.
        int FangShouAverageLi = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1]);
        if(NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)>EnemyNum*FangShouAverageLi){
            int NumChange = NumSiBing-Mathf.CeilToInt((NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)- EnemyNum*FangShouAverageLi)/(ZhanLi*(0.7f+ZhongCheng*0.01f)));
            str = NumChange.ToString()+"|"+AllText.Text_JiaoHuJinDu[503][Mainload.SetData[4]].Replace("@",NumChange.ToString())+"|"+"1";
            // A win kills every attacker sent, so the house's stored count drops by EnemyNum while
            // its power half is kept.
            Mainload.ShiJia_Now[ShijiaIndex][11] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[0])-EnemyNum).ToString()+"|"+Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1];
        }else{
            int JiangLingIndex = -1;
            int WangIndex = -1;
            // First candidate ally, marked -2: it needs FamilyData[9] == "1", a GetRanom(10) roll
            // below 6, and king-city strength (count*power from KingCityData_now[0]) above the
            // attacking house's whole strength.
            if(Mainload.FamilyData[9]=="1" && TrueRandom.GetRanom(10)<6 && 
                float.Parse(Mainload.KingCityData_now[0].Split(new char[]{'|'})[0])*float.Parse(Mainload.KingCityData_now[0].Split(new char[]{'|'})[1]) > 
                float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[0])*float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1]))
            {
                JiangLingIndex = -2;
            }
            if(JiangLingIndex==-1){
                // Next, the first house, in list order, whose field 3 beats a GetRanom(150) roll
                // and whose total strength exceeds the attacker's. The attacker can never pick
                // itself, because its strength is not greater than its own.
                for(int i = 0;i<Mainload.ShiJia_Now.Count;i++){
                    if(TrueRandom.GetRanom(150)<float.Parse(Mainload.ShiJia_Now[i][3]) && 
                    float.Parse(Mainload.ShiJia_Now[i][11].Split(new char[]{'|'})[0])*float.Parse(Mainload.ShiJia_Now[i][11].Split(new char[]{'|'})[1]) > 
                    float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[0])*float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1]))
                    {
                        JiangLingIndex = i;
                        break;
                    }
                }
            }
            if(JiangLingIndex==-1){
                for(int i = 0;i<Mainload.WangGData_now.Count;i++){
                    // Last, a rebel king counts only if its slot is not "null" and its index
                    // equals the first part of this fief's Fudi_now field 0. It also needs
                    // Member_King field 14 to beat a GetRanom(150) roll and more strength than the
                    // attacker.
                    if(Mainload.WangGData_now[i][0]!="null" && i.ToString() == Mainload.Fudi_now[int.Parse(FudiIndex)][0].Split(new char[]{'|'})[0]){
                        int FanWangID = Get_Memberindex(-2,0,Mainload.WangGData_now[i][0]);
                        if(FanWangID>=0 && TrueRandom.GetRanom(150) < float.Parse(Mainload.Member_King[FanWangID][14]) && 
                        float.Parse(Mainload.WangGData_now[i][5])*float.Parse(Mainload.WangGData_now[i][6])> 
                        float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[0])*float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1]))
                        {
                            WangIndex = i;
                            break;
                        }
                    }
                }
        
            }
            // When an ally steps in, the result still reports all NumSiBing lost with flag 0, and
            // the attacking house's count is left unchanged.
            if(JiangLingIndex>=0 || WangIndex>=0 || JiangLingIndex == -2){
                if(JiangLingIndex>=0 || JiangLingIndex == -2){
                    // A house ally (or the -2 case) lowers relations with the attacker by 5 plus
                    // GetRanom(5); its name from GetShijiaName fills the @ in message 514.
                    RelaxChange_OnLyShiJia(ShijiaIndex,JiangLingIndex,-(TrueRandom.GetRanom(5)+5));
                    str = NumSiBing.ToString()+"|"+AllText.Text_JiaoHuJinDu[514][Mainload.SetData[4]].Replace("@",GetShijiaName(JiangLingIndex,false))+"|"+"0";
                }else{
                    int FanWangID = Get_Memberindex(-2,0,Mainload.WangGData_now[WangIndex][0]);
                    // A rebel-king ally instead loses 10 plus GetRanom(10) from Member_King field
                    // 14, applied through YiBaiNumChange.
                    Mainload.Member_King[FanWangID][14] = YiBaiNumChange(Mainload.Member_King[FanWangID][14],(-10-TrueRandom.GetRanom(10)).ToString(),true);
                    str = NumSiBing.ToString()+"|"+AllText.Text_JiaoHuJinDu[514][Mainload.SetData[4]].Replace("@",AllText.Text_FanWang[WangIndex][Mainload.SetData[4]])+"|"+"0";
                }
            }else{
                // With no ally, each person in this fief can die: field 15 must be "0",
                // GetRanom(120) must exceed field 8, and a GetRanom(100) roll must fall below 15.
                for(int i=0;i<Mainload.Member_now.Count;i++){
                    if(Mainload.Member_now[i][15]=="0" && Mainload.Member_now[i][3].Split(new char[]{'|'})[0] == FudiIndex && 
                    TrueRandom.GetRanom(120)>float.Parse(Mainload.Member_now[i][8]) && TrueRandom.GetRanom(100)<15)
                    {
                        Member_now_Dead(i,"8",0,"null");
                    }
                }
                // Same casualty rule for Member_qu, using fields 11, 4 and 7 there.
                for(int i=0;i<Mainload.Member_qu.Count;i++){
                    if(Mainload.Member_qu[i][11]=="0" && Mainload.Member_qu[i][4].Split(new char[]{'|'})[0] == FudiIndex && 
                    TrueRandom.GetRanom(120)>float.Parse(Mainload.Member_qu[i][7]) && TrueRandom.GetRanom(100)<15)
                    {
                        Member_qu_Dead(i,"8",0,"null");
                        // Stepping i back re-checks the same index, so an entry shifted into it is
                        // not skipped if Member_qu_Dead removes the row.
                        i--;
                    }
                }
                for(int i=0;i<Mainload.MenKe_Now.Count;i++){
                    // Only MenKe_Now rows whose field 10 is "0", "21", "22", "23" or "24" are at
                    // risk, and only when their field 9 points at this fief.
                    if(Mainload.MenKe_Now[i][10]=="0" || Mainload.MenKe_Now[i][10]=="21" || Mainload.MenKe_Now[i][10]=="22" || Mainload.MenKe_Now[i][10]=="23" || Mainload.MenKe_Now[i][10]=="24"){
                        if(Mainload.MenKe_Now[i][9].Split(new char[]{'|'})[0] == FudiIndex && 
                        TrueRandom.GetRanom(120)>float.Parse(Mainload.MenKe_Now[i][5]) && TrueRandom.GetRanom(100)<15){
                            MenKe_Dead(i);
                            i--;
                        }
                    }
                }
                // Attackers left after the loss replace the EnemyNum sent, so the attacker's
                // existing count drops by its losses.
                int NumChange = Mathf.CeilToInt((EnemyNum*FangShouAverageLi- NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f))/(FangShouAverageLi));
                if(NumChange<0){
                    NumChange = 0;
                }
                // Example: a stored count of 500, EnemyNum 200 and NumChange 50 leave 500-200+50 =
                // 350.
                Mainload.ShiJia_Now[ShijiaIndex][11] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[0])-EnemyNum+NumChange).ToString()+"|"+Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1];
            }
        }
        Mainload.isTimeGoDay = true;
        return str;
    }
    /// <summary>
    /// Turns the share of a population taken as soldiers into a happiness drop:
    /// taken/population*200. For example, 10 of 500 gives 4. A non-positive population gives 0.
    /// </summary>
    public static float ReduceXingFu_ForSiBing(int SiBingNum,int RenNum){
        float ZhenReduceNum = 0;
        if(RenNum>0)
            ZhenReduceNum = (float)SiBingNum/(float)RenNum*100*2;
        return ZhenReduceNum;
    }
    /// <summary>
    /// Attacks the king's city. ZhanAllHelp is extra power added on our side, and HelpKing_FanW may
    /// add reinforcements to the king's side, sized from our total power.
    /// </summary>
    public static string AttackKing_SiBing(int NumSiBing,float ZhanLi,float ZhongCheng,int MemberClass_ZhuShuai,int MemberIndex_ZhuShuai,float ZhanAllHelp){
        // HelpKing_FanW returns "power|text"; the text is put in front of the message only when
        // the power is positive.
        string KingHelpStr = HelpKing_FanW(-1,Mathf.CeilToInt(NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)+ZhanAllHelp));
        int KingHelpNum = int.Parse(KingHelpStr.Split(new char[]{'|'})[0]);
        string HelpStr_Now = "";
        if(KingHelpNum>0){
            HelpStr_Now = KingHelpStr.Split(new char[]{'|'})[1];
        }

        string str = NumSiBing.ToString()+"|"+HelpStr_Now+AllText.Text_JiaoHuJinDu[496][Mainload.SetData[4]]+"|"+"0";
        int KingNum = int.Parse(Mainload.KingCityData_now[0].Split(new char[]{'|'})[0]);
        int KingZhanLi = int.Parse(Mainload.KingCityData_now[0].Split(new char[]{'|'})[1]);
        // The king's side is its count*power plus the reinforcement power, and our side is the
        // effective power plus ZhanAllHelp.
        if(NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)+ZhanAllHelp>KingNum*KingZhanLi + KingHelpNum){
            int SiBingNumChange = NumSiBing-Mathf.CeilToInt((NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)+ZhanAllHelp- (KingNum*KingZhanLi+KingHelpNum))/(ZhanLi*(0.7f+ZhongCheng*0.01f)));
            // Large ZhanAllHelp can push the surplus above our own strength. Example: 10 soldiers
            // at power 10, help 500 and king 200 give ceil(400/10) = 40 survivors and a loss of
            // 10-40 = -30, which becomes 0.
            if(SiBingNumChange<0){
                SiBingNumChange = 0;
            }
            str = SiBingNumChange.ToString()+"|"+HelpStr_Now+AllText.Text_JiaoHuJinDu[498][Mainload.SetData[4]].Replace("@",SiBingNumChange.ToString())+"|"+"1";
            // A win empties the king's city completely, power included.
            Mainload.KingCityData_now[0] = "0|0";
        }else{
            // On a loss the commander may die: MemberClass_ZhuShuai 0 means Member_now (field 8),
            // 1 means Member_qu (field 7), and anything else means MenKe_Now (field 5). Death
            // happens when a GetRanom(150) roll exceeds that field.
            if(MemberClass_ZhuShuai==0){
                if(TrueRandom.GetRanom(150)>float.Parse(Mainload.Member_now[MemberIndex_ZhuShuai][8])){
                    Member_now_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                }
            }else if(MemberClass_ZhuShuai==1){
                if(TrueRandom.GetRanom(150)>float.Parse(Mainload.Member_qu[MemberIndex_ZhuShuai][7])){
                    Member_qu_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                }
            }else{
                if(TrueRandom.GetRanom(150)>float.Parse(Mainload.MenKe_Now[MemberIndex_ZhuShuai][5])){
                    MenKe_Dead(MemberIndex_ZhuShuai);
                }
            }
            // Also on a loss, when GetRanom(100) falls below 60, relations drop by 30 plus
            // GetRanom(30) with the first Member_King whose field 9 has "5" after the '@' in its
            // first '|' part.
            if(TrueRandom.GetRanom(100)<60){
                float LiAdd = TrueRandom.GetRanom(30)+30;
                for(int i=0;i<Mainload.Member_King.Count;i++){
                    if(Mainload.Member_King[i][9].Split(new char[]{'|'})[0].Split(new char[]{'@'})[1]=="5"){
                        RelaxChangeShiJia(i,-LiAdd,-2,0);
                        break;
                    }
                }
                str = NumSiBing.ToString()+"|"+HelpStr_Now+AllText.Text_JiaoHuJinDu[497][Mainload.SetData[4]].Replace("@",LiAdd.ToString())+"|"+"0";
            }
            // The king keeps the head count its remaining power covers, reinforcements included,
            // divided by the king's per-unit power.
            int NumChange = Mathf.CeilToInt((KingNum*KingZhanLi+KingHelpNum- NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)-ZhanAllHelp)/(KingZhanLi));
            if(NumChange<0){
                NumChange = 0;
            }
            Mainload.KingCityData_now[0] = NumChange.ToString()+"|"+Mainload.KingCityData_now[0].Split(new char[]{'|'})[1];
        }
        Mainload.isTimeGoDay = true;
        return str;
    }
    /// <summary>
    /// Tries an action against house ShijiaIndex, with success decided by chance. Failure costs
    /// some soldiers and risks the commander; success costs nothing and lowers relations with that
    /// house.
    /// </summary>
    public static string QNongZ_SiBing(int NumSiBing,float ZhanLi,float ZhongCheng,int ShijiaIndex,int MemberClass_ZhuShuai,int MemberIndex_ZhuShuai){
        string str = "0|"+AllText.Text_JiaoHuJinDu[508][Mainload.SetData[4]]+"|"+"1";
        int ChengQianHu = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[0]);
        int ChengZhanLi = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1]);
        // The roll is compared with our power as a percentage of the house's count*power. Example:
        // 300 against 1000 is 30, so failure needs GetRanom(50) to reach 30. A zero house strength
        // makes the percentage infinite or NaN, and the comparison then always goes to the success
        // branch.
        if(TrueRandom.GetRanom(50)>=NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)/(ChengQianHu*ChengZhanLi)*100){
            // On failure a fraction of the soldiers is lost, dividing by (GetRanom(3)+2)*5. For
            // example, a roll of 0 divides by 10, so 100 soldiers lose 10.
            int ReduceNum = Mathf.CeilToInt((float)NumSiBing/(float)((TrueRandom.GetRanom(3)+2)*5));
            str = ReduceNum.ToString()+"|"+AllText.Text_JiaoHuJinDu[507][Mainload.SetData[4]].Replace("@",ReduceNum.ToString())+"|"+"0";
            if(MemberClass_ZhuShuai==0){
                if(TrueRandom.GetRanom(50)>float.Parse(Mainload.Member_now[MemberIndex_ZhuShuai][8])){
                    Member_now_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                }
            }else if(MemberClass_ZhuShuai==1){
                if(TrueRandom.GetRanom(50)>float.Parse(Mainload.Member_qu[MemberIndex_ZhuShuai][7])){
                    Member_qu_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                }
            }else{
                if(TrueRandom.GetRanom(50)>float.Parse(Mainload.MenKe_Now[MemberIndex_ZhuShuai][5])){
                    MenKe_Dead(MemberIndex_ZhuShuai);
                }
            }
        }else{
            // On success relations with the house fall by 5 plus GetRanom(10), and that amount
            // fills the @ in message 508.
            float LiAdd = TrueRandom.GetRanom(10)+5;
            RelaxChangeShiJia(-1,-LiAdd,ShijiaIndex,0);
            str = "0|"+AllText.Text_JiaoHuJinDu[508][Mainload.SetData[4]].Replace("@",LiAdd.ToString())+"|"+"1";
        }
        Mainload.isTimeGoDay = true;
        return str;
    }
    /// <summary>
    /// Same shape as QNongZ_SiBing, but the failure roll uses GetRanom(70) in place of
    /// GetRanom(50).
    /// </summary>
    public static string XiJie_SiBing(int NumSiBing,float ZhanLi,float ZhongCheng,int ShijiaIndex,int MemberClass_ZhuShuai,int MemberIndex_ZhuShuai){
        string str = "0|"+AllText.Text_JiaoHuJinDu[485][Mainload.SetData[4]]+"|"+"1";
        int ChengQianHu = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[0]);
        int ChengZhanLi = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1]);
        if(TrueRandom.GetRanom(70)>=NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)/(ChengQianHu*ChengZhanLi)*100){
            int ReduceNum = Mathf.CeilToInt((float)NumSiBing/(float)((TrueRandom.GetRanom(3)+2)*5));
            str = ReduceNum.ToString()+"|"+AllText.Text_JiaoHuJinDu[484][Mainload.SetData[4]].Replace("@",ReduceNum.ToString())+"|"+"0";
            if(MemberClass_ZhuShuai==0){
                if(TrueRandom.GetRanom(50)>float.Parse(Mainload.Member_now[MemberIndex_ZhuShuai][8])){
                    Member_now_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                }
            }else if(MemberClass_ZhuShuai==1){
                if(TrueRandom.GetRanom(50)>float.Parse(Mainload.Member_qu[MemberIndex_ZhuShuai][7])){
                    Member_qu_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                }
            }else{
                if(TrueRandom.GetRanom(50)>float.Parse(Mainload.MenKe_Now[MemberIndex_ZhuShuai][5])){
                    MenKe_Dead(MemberIndex_ZhuShuai);
                }
            }
        }else if(TrueRandom.GetRanom(100)<50){
            // Success lowers relations only when a further GetRanom(100) roll falls below 50.
            // Otherwise the default message 485 is returned, with no loss and flag 1.
            float LiAdd = TrueRandom.GetRanom(10)+5;
            RelaxChangeShiJia(-1,-LiAdd,ShijiaIndex,0);
            str = "0|"+AllText.Text_JiaoHuJinDu[491][Mainload.SetData[4]].Replace("@",LiAdd.ToString())+"|"+"1";
        }
        Mainload.isTimeGoDay = true;
        return str;
    }
    /// <summary>
    /// An open attack on house ShijiaIndex. Relations fall by 20 plus GetRanom(30) before the
    /// fight, whatever its outcome, and the $ or @ in each message carries that amount.
    /// </summary>
    public static string HuoPin_SiBing(int NumSiBing,float ZhanLi,float ZhongCheng,int ShijiaIndex,int MemberClass_ZhuShuai,int MemberIndex_ZhuShuai){
        float LiAdd = TrueRandom.GetRanom(30)+20;
        RelaxChangeShiJia(-1,-LiAdd,ShijiaIndex,0);
        string str = NumSiBing.ToString()+"|"+AllText.Text_JiaoHuJinDu[489][Mainload.SetData[4]].Replace("@",LiAdd.ToString())+"|"+"0";
        int ChengQianHu = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[0]);
        int ChengZhanLi = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1]);
        
        // If field 9 of the house is neither "0" nor "1", a winning power changes nothing further
        // and the default all-lost result is returned.
        if(NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)>ChengQianHu*ChengZhanLi){
            // Field 9 "0": the house fights alone, our losses follow the usual surplus formula,
            // and its troop count goes to 0.
            if(Mainload.ShiJia_Now[ShijiaIndex][9]=="0"){
                int SiBingNumChange = NumSiBing-Mathf.CeilToInt((NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)- ChengQianHu*ChengZhanLi)/(ZhanLi*(0.7f+ZhongCheng*0.01f)));
                str = SiBingNumChange.ToString()+"|"+AllText.Text_JiaoHuJinDu[490][Mainload.SetData[4]].Replace("@",SiBingNumChange.ToString()).Replace("$",LiAdd.ToString())+"|"+"1";
                Mainload.ShiJia_Now[ShijiaIndex][11] = 0+"|"+Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1];
            }else if(Mainload.ShiJia_Now[ShijiaIndex][9]=="1"){
                // Field 9 "1": the king sends half his city troops, rounded down, at the king's
                // per-unit power.
                int KingHuJun = Mathf.FloorToInt(float.Parse(Mainload.KingCityData_now[0].Split(new char[]{'|'})[0])*0.5f);
                float KingLi = float.Parse(Mainload.KingCityData_now[0].Split(new char[]{'|'})[1]);
                // Our power must now cover the house plus the king's helpers, while the reported
                // losses are still measured against the house's strength alone.
                if(NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)>= ChengQianHu*ChengZhanLi+KingHuJun*KingLi){
                    int SiBingNumChange = NumSiBing-Mathf.CeilToInt((NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f)- ChengQianHu*ChengZhanLi)/(ZhanLi*(0.7f+ZhongCheng*0.01f)));
                    str = SiBingNumChange.ToString()+"|"+AllText.Text_JiaoHuJinDu[490][Mainload.SetData[4]].Replace("@",SiBingNumChange.ToString()).Replace("$",LiAdd.ToString())+"|"+"1";
                    Mainload.ShiJia_Now[ShijiaIndex][11] = 0+"|"+Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1];
                }else{
                    // Losing to the combined defence still wipes out the house's own troops, but
                    // the commander risks death and the king loses part of his helpers.
                    str = NumSiBing.ToString()+"|"+AllText.Text_JiaoHuJinDu[619][Mainload.SetData[4]].Replace("@",LiAdd.ToString())+"|"+"0";
                    if(MemberClass_ZhuShuai==0){
                        if(TrueRandom.GetRanom(150)>float.Parse(Mainload.Member_now[MemberIndex_ZhuShuai][8])){
                            Member_now_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                        }
                    }else if(MemberClass_ZhuShuai==1){
                        if(TrueRandom.GetRanom(150)>float.Parse(Mainload.Member_qu[MemberIndex_ZhuShuai][7])){
                            Member_qu_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                        }
                    }else{
                        if(TrueRandom.GetRanom(150)>float.Parse(Mainload.MenKe_Now[MemberIndex_ZhuShuai][5])){
                            MenKe_Dead(MemberIndex_ZhuShuai);
                        }
                    }
                    Mainload.ShiJia_Now[ShijiaIndex][11] = 0+"|"+Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1];
                    // Helpers left = remaining combined power / king power, at least 0.
                    int KingNumChange = Mathf.CeilToInt(( ChengQianHu*ChengZhanLi+KingHuJun*KingLi-NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f))/(float)KingLi);
                    if(KingNumChange<0){
                        KingNumChange = 0;
                    }
                    // Only helpers lost are taken from the king's count, so this is capped at 0.
                    // Example: king 200 at power 10 sends 100 (1000 power). With the house at 500
                    // and our power at 900, ceil(600/10) = 60 helpers remain, -40 is applied and
                    // the king has 160.
                    int ReduceKingHu = KingNumChange-KingHuJun;
                    if(ReduceKingHu>0){
                        ReduceKingHu = 0;
                    }
                    Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split(new char[]{'|'})[0])+ReduceKingHu).ToString()+"|"+Mainload.KingCityData_now[0].Split(new char[]{'|'})[1];
                }
            }
        }else{
            if(MemberClass_ZhuShuai==0){
                if(TrueRandom.GetRanom(150)>float.Parse(Mainload.Member_now[MemberIndex_ZhuShuai][8])){
                    Member_now_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                }
            }else if(MemberClass_ZhuShuai==1){
                if(TrueRandom.GetRanom(150)>float.Parse(Mainload.Member_qu[MemberIndex_ZhuShuai][7])){
                    Member_qu_Dead(MemberIndex_ZhuShuai,"8",0,"null");
                }
            }else{
                if(TrueRandom.GetRanom(150)>float.Parse(Mainload.MenKe_Now[MemberIndex_ZhuShuai][5])){
                    MenKe_Dead(MemberIndex_ZhuShuai);
                }
            }
            // When we lose outright, the house keeps the troops its surplus power covers at its
            // own per-unit power.
            int NumSiBingChange = Mathf.CeilToInt(( ChengQianHu*ChengZhanLi-NumSiBing*ZhanLi*(0.7f+ZhongCheng*0.01f))/(float)ChengZhanLi);
            if(NumSiBingChange<0){
                NumSiBingChange = 0;
            }
            Mainload.ShiJia_Now[ShijiaIndex][11] = NumSiBingChange+"|"+Mainload.ShiJia_Now[ShijiaIndex][11].Split(new char[]{'|'})[1];
        }
        Mainload.isTimeGoDay = true;
        return str;
    }
    /// <summary>
    /// Maximum loyalty from pay: coins/10 + 50, so 300 coins give 80. Zero or negative pay gives 0.
    /// </summary>
    public static float ZhongChengMax_Coins(int JunCoins){//军饷最高
        float Num = (float)JunCoins/10f+50f;
        if(JunCoins<=0){
            Num = 0;
        }
        return Num;
    }

    /// <summary>
    /// Each weapon level is capped at 100 and adds 0.3 per point. Example: base 10 with weapons 150
    /// and 40 gives 10+30+12 = 52. Values below 0 are not clamped.
    /// </summary>
    public static float ZhanLi_SiBing(float Zhanli_init,float WeaponA,float WeaponB){//战力计算
        if(WeaponA > 100){
            WeaponA = 100;
        }
        if(WeaponB > 100){
            WeaponB = 100;
        }
        return Zhanli_init + WeaponA*0.3f+WeaponB*0.3f;
    }
    /// <summary>
    /// Rescales a camp's per-soldier weapon fields 5 and 6 by oldCount/(oldCount+change), so the
    /// total stock is spread over the new count. Example: 100 soldiers at 60 plus 50 recruits gives
    /// 40. It reads the count in field 2, so it must run before that count changes.
    /// </summary>
    public static void WeaponChange_SiBingNum(int JunNumChange,int FengdiID,int DiXingIndex){
        // If the change would bring a nonzero count to exactly zero, it is shrunk by one so the
        // divisor becomes 1 instead of 0. Only the local value changes.
        if(int.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2]) == -JunNumChange && Mainload.JunYing_now[FengdiID][DiXingIndex][2]!="0"){
            JunNumChange = -(int.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2])-1);
        }
        Mainload.JunYing_now[FengdiID][DiXingIndex][5] = (float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][5])*float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2])/(float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2])+JunNumChange)).ToString();
        Mainload.JunYing_now[FengdiID][DiXingIndex][6] = (float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][6])*float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2])/(float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2])+JunNumChange)).ToString();
    }
    /// <summary>
    /// Recruits up to JunNum_Add soldiers into camp DiXingIndex of fief FengdiID. It returns
    /// message 479 when nothing is recruited, and 480 with the recruited number otherwise.
    /// </summary>
    public static string zhaoSiBing(int JunNum_Add,int FengdiID,int DiXingIndex){
        int AddNum = 0;
        string OutStr = (AllText.Text_JiaoHuJinDu[479][Mainload.SetData[4]]);
        int SibingNum= 0;
        // Current soldiers across all camps of the fief count against the recruitment cap.
        for(int i=0;i<Mainload.JunYing_now[FengdiID].Count;i++){
            SibingNum+=int.Parse(Mainload.JunYing_now[FengdiID][i][2]);
        }
        // Recruitable pool: each village or town contributes population (field 2) times happiness
        // percent (field 3), but only when happiness is positive.
        for(int i=0;i<Mainload.Cun_now[FengdiID].Count;i++){
            if(float.Parse(Mainload.Cun_now[FengdiID][i][3])>0){
                AddNum += Mathf.RoundToInt(float.Parse(Mainload.Cun_now[FengdiID][i][2])*(float.Parse(Mainload.Cun_now[FengdiID][i][3])/100));
            }
        }
        for(int i=0;i<Mainload.Zhen_now[FengdiID].Count;i++){
            if(float.Parse(Mainload.Zhen_now[FengdiID][i][3])>0){
                AddNum+=Mathf.RoundToInt(float.Parse(Mainload.Zhen_now[FengdiID][i][2])*(float.Parse(Mainload.Zhen_now[FengdiID][i][3])/100));
            }
        }
        // At most a third of the pool may serve in total. Example: a pool of 900 with 200 already
        // serving allows 100 more. The result can be negative, and then nothing is recruited.
        if(JunNum_Add>(Mathf.FloorToInt((float)AddNum/3f)-SibingNum)){
            JunNum_Add = (Mathf.FloorToInt((float)AddNum/3f))-SibingNum;
        }
        // A pool below 100 blocks recruitment entirely.
        if(AddNum<100){
            JunNum_Add=0;
       }
        if(JunNum_Add>0)
        {
            
            for(int i=0;i<Mainload.Cun_now[FengdiID].Count;i++){
                // Each settlement supplies its share of the pool times the recruits. Example:
                // population 1000 at 60% in a pool of 900 with 100 recruits gives round(66.7) =
                // 67. Rounding can make the total taken differ slightly from JunNum_Add.
                int AddNum_Cun = Mathf.RoundToInt(float.Parse(Mainload.Cun_now[FengdiID][i][2])*float.Parse(Mainload.Cun_now[FengdiID][i][3])*0.01f/AddNum*(JunNum_Add));
                // Happiness falls according to the share taken, measured against the population
                // before it is reduced on the next line.
                Mainload.Cun_now[FengdiID][i][3] = YiBaiNumChange(Mainload.Cun_now[FengdiID][i][3],(-ReduceXingFu_ForSiBing(AddNum_Cun,int.Parse(Mainload.Cun_now[FengdiID][i][2]))).ToString(),true);
                Mainload.Cun_now[FengdiID][i][2] = (int.Parse(Mainload.Cun_now[FengdiID][i][2])-AddNum_Cun).ToString();
            }
            for(int i=0;i<Mainload.Zhen_now[FengdiID].Count;i++){
                int AddNum_Zhen = Mathf.RoundToInt(float.Parse(Mainload.Zhen_now[FengdiID][i][2])*float.Parse(Mainload.Zhen_now[FengdiID][i][3])*0.01f/AddNum*(JunNum_Add));
                Mainload.Zhen_now[FengdiID][i][3] = YiBaiNumChange(Mainload.Zhen_now[FengdiID][i][3],(-ReduceXingFu_ForSiBing(AddNum_Zhen,int.Parse(Mainload.Zhen_now[FengdiID][i][2]))).ToString(),true);
                Mainload.Zhen_now[FengdiID][i][2] = (int.Parse(Mainload.Zhen_now[FengdiID][i][2])-AddNum_Zhen).ToString();
            }
            //兵员武器变化
            WeaponChange_SiBingNum(JunNum_Add,FengdiID,DiXingIndex);
            OutStr = AllText.Text_JiaoHuJinDu[480][Mainload.SetData[4]].Replace("@",JunNum_Add.ToString());
            // Fields 3 and 4 become weighted averages of old soldiers and recruits, with recruits
            // rolled at 5+GetRanom(5) and 20+GetRanom(21). They use the old count, which is why
            // field 2 is increased last.
            Mainload.JunYing_now[FengdiID][DiXingIndex][3] = ((float)(float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][3])*
            float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2]) + JunNum_Add*(TrueRandom.GetRanom(5)+5))/
            (int.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2])+JunNum_Add)).ToString();
            Mainload.JunYing_now[FengdiID][DiXingIndex][4] = ((float)(float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][4])*
            float.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2]) + JunNum_Add*(TrueRandom.GetRanom(21)+20))/
            (int.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2])+JunNum_Add)).ToString();
            Mainload.JunYing_now[FengdiID][DiXingIndex][2] = (int.Parse(Mainload.JunYing_now[FengdiID][DiXingIndex][2])+JunNum_Add).ToString();
            Mainload.isFengdiDataChange = true;

        }
        return OutStr;
        
    }
    /// <summary>
    /// Camp capacity is 200 per unit of area; area 3 holds 600.
    /// </summary>
    public static int JunNumMax_JY(int Mianji){//军营最大容量
        return Mianji*200;
    }
    //军队数量设定
    public static string JunNum_Shijia(int ShijiaLv,string shijiaClass){
        // The power half is 30+GetRanom(40), or 80+GetRanom(21) when the house class is "2".
        string str2 = (TrueRandom.GetRanom(40)+30).ToString();
        if(shijiaClass=="2"){
            str2 = (TrueRandom.GetRanom(21)+80).ToString();
        }
        // The result is "count|power", the format stored in a house's field 11. The count is
        // (6+GetRanom(5))*20*level, so a roll of 0 at level 2 gives 240.
        return ((TrueRandom.GetRanom(5)+6)*20*ShijiaLv).ToString()+"|"+str2;
    }
    //军队数量设定
    public static string JunNum_Shijia_Update(int ShijiaLv,string shijiaClass,int MemberNum){
        string str2 = (TrueRandom.GetRanom(40)+30).ToString();
        if(shijiaClass=="2"){
            str2 = (TrueRandom.GetRanom(21)+80).ToString();
        }
        int NumRandom = (TrueRandom.GetRanom(5)+6)*20*ShijiaLv;
        // Houses with fewer than 10 members get proportionally fewer troops. Example: 240 with 4
        // members becomes ceil(96) = 96.
        if(MemberNum<10){
            NumRandom = Mathf.CeilToInt(NumRandom*(MemberNum/10f));
        }
        return (NumRandom).ToString()+"|"+str2;
    }
    /// <summary>
    /// Levies up to NeedNum troops for a rebel king from city CityID. Only the main row and the
    /// sub-rows marked "-1" take part, and each gives up its share of the total population, at most
    /// a tenth of its own.
    /// </summary>
    public static int QinBingZhao_FanWang(int NeedNum,int CityID){
        int HuFenMaxNum = 0;
        // When field 15 of the city's main row is "0", no row is levied and 0 is returned.
        if(Mainload.CityData_now[CityID][0][15]!="0"){
            if(Mainload.CityData_now[CityID][0][0].Split(new char[]{'|'})[0]=="-1"){
                HuFenMaxNum = int.Parse(Mainload.CityData_now[CityID][0][7]);
            }
            for(int i=1;i<Mainload.CityData_now[CityID].Count;i++){
                if(Mainload.CityData_now[CityID][i][5].Split(new char[]{'|'})[0]=="-1"){
                    HuFenMaxNum+=int.Parse(Mainload.CityData_now[CityID][i][3]);
                }
            }
        }
        int AddAll = 0;
        if(Mainload.CityData_now[CityID][0][15]!="0"){
            if(Mainload.CityData_now[CityID][0][0].Split(new char[]{'|'})[0]=="-1"){
                // Share proportional to population. Example: populations 1000 and 3000 with
                // NeedNum 800 give 200 and 600.
                int UseHuFen = Mathf.FloorToInt((float.Parse(Mainload.CityData_now[CityID][0][7]))/HuFenMaxNum*NeedNum);
                // Capped at a tenth of the row's population, so the example yields 100 and 300, a
                // total of 400, below what was asked.
                if(UseHuFen>(float.Parse(Mainload.CityData_now[CityID][0][7])/10)){
                    UseHuFen = Mathf.FloorToInt((float.Parse(Mainload.CityData_now[CityID][0][7])/10));
                }
                AddAll += UseHuFen;
                Mainload.CityData_now[CityID][0][7] = (int.Parse(Mainload.CityData_now[CityID][0][7])-UseHuFen).ToString();
                // The population loss also shifts the row's satisfaction field through
                // MinYuanChangeForJunAdd; sub-rows pass i-1 as their index, and the main row
                // passes -1.
                Mainload.CityData_now[CityID][0][8] = YiBaiNumChange(Mainload.CityData_now[CityID][0][8],(MinYuanChangeForJunAdd(UseHuFen,CityID,-1)).ToString(),false);
            }
            for(int i=1;i<Mainload.CityData_now[CityID].Count;i++){
                if(Mainload.CityData_now[CityID][i][5].Split(new char[]{'|'})[0]=="-1"){
                    int UseHuFen = Mathf.FloorToInt((float.Parse(Mainload.CityData_now[CityID][i][3]))/HuFenMaxNum*NeedNum);
                    if(UseHuFen>(float.Parse(Mainload.CityData_now[CityID][i][3])/10)){
                        UseHuFen = Mathf.FloorToInt((float.Parse(Mainload.CityData_now[CityID][i][3])/10));
                    }
                    AddAll+= UseHuFen;
                    Mainload.CityData_now[CityID][i][3] = (int.Parse(Mainload.CityData_now[CityID][i][3])-UseHuFen).ToString();
                    Mainload.CityData_now[CityID][i][4] = YiBaiNumChange(Mainload.CityData_now[CityID][i][4],(MinYuanChangeForJunAdd(UseHuFen,CityID,i-1)).ToString(),false);
                }
            }
        }
        // The sum is clamped so a negative total is never returned.
        if(AddAll<0){
            AddAll = 0;
        }
        return AddAll;
    }
}
