/*
 * Runs the vassal-prince and royal-family rules on the shared string tables in Mainload. Each
 * record there is a list of strings whose fields pack values as '|'-separated segments of
 * '@'-separated parts. Random rolls from TrueRandom decide automatic marriages, prince
 * appointments and wars, and the results are written back into those tables or queued as "20"
 * entries in Mainload.Event_now. FanWang_Add and FanWang_Rem keep a prince slot in WangGData_now
 * and a member's field 10 in step. ZaoFan_FanWang first asks HelpKing_FanW for a helper prince,
 * then compares combined strength with the capital's, rewrites ranks, removes members and calls
 * the death routines. Text comes from AllText tables selected by SetData[4].
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;


/// <summary>
/// 运算函数脚本——全局调用
/// </summary>
public partial class FormulaData : MonoBehaviour
{
   
	/// <summary>
	/// 玩家，自动进行成婚
	/// </summary>
	/// <param name="MemberIndex"></param>
	public static void AutoMarryCome(int MemberIndex)
	{
		// Nothing happens unless the member's age, field 6, lies in [OldFenjie[1], OldFenjie[2]),
		// fields 26 and 15 are "0", and flag 4 of field 4 is "1".
		if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[MemberIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[MemberIndex][26] == "0" && Mainload.Member_now[MemberIndex][15] == "0" && Mainload.Member_now[MemberIndex][4].Split('|')[4] == "1")
		{
			// Makes up to 60 random draws of a family and one of its members. The first draw that
			// passes every check queues a proposal and returns, so a call gives at most one
			// proposal, and none if all 60 draws fail.
			for (int t = 0; t < 60; t++)
			{
				// rd indexes both ShiJia_Now and Member_other, so the two lists are used as
				// parallel lists with one entry per family.
				int rd = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
				if (Mainload.Member_other[rd].Count > 0 && float.Parse(Mainload.ShiJia_Now[rd][3]) >= 0)
				{
					// The player's FamilyData[4] must be strictly greater than the family's field
					// 7; an equal value fails.
					if (float.Parse(Mainload.FamilyData[4]) > float.Parse(Mainload.ShiJia_Now[rd][7]))
					{
						int rd02 = TrueRandom.GetRanom(Mainload.Member_other[rd].Count);
						// The candidate's age, field 3, must lie in the same band as the player's
						// member.
						if (int.Parse(Mainload.Member_other[rd][rd02][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[rd][rd02][3]) < Mainload.OldFenjie[2])
						{
							//不属于单身家族，且没有媒婆
							if (Mainload.Member_other[rd][rd02][9].Split('|') [0].Split('@')[0] != "5" && Mainload.Member_other[rd][rd02][16] == "0" && Mainload.Member_other[rd][rd02][21] == "0" && Mainload.Member_other[rd][rd02][2].Split('|')[4] == "0")
							{
								// Acceptance roll: GetRanom(60) must be below the family's field 3
								// plus the candidate's field 15. For example, 20 + 10 passes when
								// the roll is below 30. A negative field 15 rejects the candidate
								// outright.
								if (TrueRandom.GetRanom(60) < float.Parse(Mainload.ShiJia_Now[rd][3]) + float.Parse(Mainload.Member_other[rd][rd02][15]) && float.Parse(Mainload.Member_other[rd][rd02][15]) >= 0)
								{
								
									// If isHaveHouseMemberNow is false, break ends the whole
									// search instead of trying another family, and no event is
									// queued.
									if (isHaveHouseMemberNow(MemberIndex) == false)
									{
										break;
									}
										
									// Fills template 1784 by replacing "#", "@", "$", "~" and "^"
									// with the candidate's fields 3 to 7 (fields 4 to 7 formatted
									// "f0"). "*" becomes the skill name from Text_AllMemberSkill
									// picked by flag 6 of field 2.
									string member_marryCome = AllText.Text_UIA[1784][Mainload.SetData[4]].Replace("#", Mainload.Member_other[rd][rd02][3]).Replace("@", float.Parse(Mainload.Member_other[rd][rd02][4]).ToString("f0")).Replace("$", float.Parse(Mainload.Member_other[rd][rd02][5]).ToString("f0")).Replace("~", float.Parse(Mainload.Member_other[rd][rd02][6]).ToString("f0")).Replace("^", float.Parse(Mainload.Member_other[rd][rd02][7]).ToString("f0")).Replace("*", AllText.Text_AllMemberSkill[int.Parse(Mainload.Member_other[rd][rd02][2].Split('|')[6])][Mainload.SetData[4]]);
										// Event type 120 packs the family index with the
										// candidate's id, then -1 with the player member's id,
										// then the filled text.
										Mainload.Event_now.Add(new List<string>(){"20", "120|" + rd.ToString() + "@0@" + Mainload.Member_other[rd][rd02][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|10@null@" + member_marryCome + "|0"});
									return;
								}
							}
						}
					}
				}
			}
		}
	}
    /// <summary>
	/// 国王及家族，外戚，是否为嫡系
	/// </summary>
	/// <returns>The shenfen_ king qu qin.</returns>
	/// <param name="MemberIndex">主角索引.</param>
    public static string GetShenfen_KingQuQin (int MemberIndex,bool isQieShi_HD)
	{
        // Builds a status string "1@key@flag@-1@-1|0" from the key, the second '@' part of the
        // first segment of field 9 of the Member_King record.
        string _shenfen_KingQuQin;

        //家族家主national
        string _shenfenkey = Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1];
        // A field 20 of "1" or "3" sets the flag to "1"; any other value leaves it "0".
        string _sex = Mainload.Member_King[MemberIndex][20];
        //非嫡系
        string _isQieshi = "0";
        //嫡系
        if (_sex == "1" || _sex == "3")
        {
            _isQieshi = "1";        
        }

        // Keys outside "0".."6" leave "null", and that value is returned as is.
        string _moren = "null";
        if (_shenfenkey == "0")
        {

            // Keys 0 to 3 copy the key and flag unchanged. For example, key "2" with field 20 "3"
            // gives "1@2@1@-1@-1|0".
            _moren = "1@0@" + _isQieshi + "@-1@-1|0";
        }
        else if (_shenfenkey == "1")
        {

            _moren = "1@1@" + _isQieshi + "@-1@-1|0";
        }
        else if (_shenfenkey == "2")
        {

            _moren = "1@2@" + _isQieshi + "@-1@-1|0";
        }
        else if (_shenfenkey == "3")
        {

            _moren = "1@3@" + _isQieshi + "@-1@-1|0";
        }
        else if (_shenfenkey == "4")
        {

            _moren = "1@4@" + _isQieshi + "@-1@-1|0";
            // For key 4, a third part of "1" in field 9 together with flag "0" turns the flag into
            // "2".
            if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[2] == "1" && _isQieshi == "0")
            {
                _moren = "1@4@2@-1@-1|0";
            }
        }
        else if (_shenfenkey == "5")
        {
            // Key 5 keeps code 5 only when the flag is "0" and isQieShi_HD is false; otherwise it
            // becomes code 8. The flag written here comes from flag 4 of field 2, not from field
            // 20: "1" when that flag is "0", else "0".
            if (_isQieshi == "0"&& isQieShi_HD==false)
            {
                if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "0")
                {
                    _moren = "1@5@1@-1@-1|0";
                }
                else
                {
                    _moren = "1@5@0@-1@-1|0";
                }
            }
            else
            {
                if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "0")
                {
                    _moren = "1@8@1@-1@-1|0";
                }
                else
                {
                    _moren = "1@8@0@-1@-1|0";
                }
            }
        }
        else if (_shenfenkey == "6")
        {
            // Key 6 maps the other way round: flag "0" with isQieShi_HD false gives code 7,
            // otherwise code 6. The written flag follows the same field-2 rule.
            if(_isQieshi == "0" && isQieShi_HD == false)
            {
                if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "0")
                {
                    _moren = "1@7@1@-1@-1|0";
                }
                else
                {
                    _moren = "1@7@0@-1@-1|0";
                }
            }
            else
            {
                if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "0")
                {
                    _moren = "1@6@1@-1@-1|0";
                }
                else
                {
                    _moren = "1@6@0@-1@-1|0";
                }
            }
        }


        _shenfen_KingQuQin = _moren;
        return _shenfen_KingQuQin;
	}

    

	/// <summary>
	/// 藩王皇弟战争-交互生成
	/// </summary>
	/// <returns>The war.</returns>
	public static string FanWang_HDWar (int FanWangIndex,int CityID,int xianID)
	{
		// The default result is text 577; text 578 replaces it only when both checks below pass.
		string m_war= AllText.Text_JiaoHuJinDu[577][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[FanWangIndex][Mainload.SetData[4]]);
		// The chance is 100 minus (the prince's field 5 ÷ the capital's first part × 25). For
		// example, 2000 against 4000 leaves 87.5. ToWarCityXian_FanWHD runs only after the roll
		// succeeds, because && short-circuits.
		if(TrueRandom.GetRanom(100)<100- float.Parse(Mainload.WangGData_now[FanWangIndex][5])/float.Parse(Mainload.KingCityData_now[0].Split('|')[0])*25 && ToWarCityXian_FanWHD(FanWangIndex,CityID,xianID)== true){
			m_war= AllText.Text_JiaoHuJinDu[578][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[FanWangIndex][Mainload.SetData[4]]);
		}
		return m_war;
	}

	/// <summary>
	/// 随机自动封藩王
	/// </summary>
	/// <param name="WangGIndex">玩家家族</param>
	public static void AutoFengFanWang (int WangGIndex)
	{
		// Percent chance: 10 for other houses. For the player's house, the first segment of
		// FamilyData[0], it is 5 once Time_now[0] passes 10 and 0 before that.
		int OdA = 10;
		if(WangGIndex.ToString()==Mainload.FamilyData[0].Split('|')[0]){
			if(Mainload.Time_now[0]>10){
				OdA=5;
			}else{
				OdA=0;
			}
		}
		if(TrueRandom.GetRanom(100)< OdA && Mainload.Member_King.Count>0){
			// One random Member_King entry is drawn; if it fails any check below, no prince is
			// made in this call.
			int ff = TrueRandom.GetRanom(Mainload.Member_King.Count);
			//国王年龄
			if(int.Parse(Mainload.Member_King[ff][3])>=Mainload.OldFenjie[1] && Mainload.Member_King[ff][15]=="0" && Mainload.Member_King[ff][10].Split('|')[0]!="4"){
				// Only the two exact statuses that ZaoFan_FanWang gives to relatives of a defeated
				// prince qualify.
				if(Mainload.Member_King[ff][9].Split('|')[0]== "6@3@0@-1@-1" || Mainload.Member_King[ff][9].Split('|')[0]== "6@4@0@-1@-1"){
					// JiCheng false lets FanWang_Add reset the slot's records when the holder
					// changes. Field 8 is then passed through YiBaiNumChange with a random 30–79.
					FanWang_Add(WangGIndex,ff,false);
					//激活藩王
					Mainload.Member_King[ff][8]=YiBaiNumChange( Mainload.Member_King[ff][8],(30 + TrueRandom.GetRanom(50)).ToString(),false);

					// Event 138 announces the appointment, then CostKing_FromGuoKu is called with
					// 3 and 1000000.
					Mainload.Event_now.Add(new List<string>(){"20", "138|0|-2@0@" +  Mainload.Member_King[ff][0] + "|34@0@" + WangGIndex.ToString() + "|0" });

					CostKing_FromGuoKu(3,1000000);
				}
			}
		}
	}


	public static string HelpKing_FanW(int WangGIndex_ZaoFan,int ZhanLi_ZaoFan){
		// "0||0" is returned when no helper is found; callers read the first part as the helper's
		// strength.
		string m_help="0||0";
		int m_war=0;
		int fanwangIndex=0;
		
		//召不召平叛
		if(WangGIndex_ZaoFan>=0){
			// Candidates are live slots (field 0 not "null") other than the rebel's, with more
			// than 1000 in field 5.
			List<int> zhaoZhaocaoName = new List<int>();
			for(int id=0;id< Mainload.WangGData_now.Count;id++){
				if(Mainload.WangGData_now[id][0]!="null" && id!=WangGIndex_ZaoFan && int.Parse(Mainload.WangGData_now[id][5])>1000){
					zhaoZhaocaoName.Add (id);
				}
			}
			if(zhaoZhaocaoName.Count>0){
				fanwangIndex = zhaoZhaocaoName [TrueRandom.GetRanom (zhaoZhaocaoName.Count)];
				// Strength is field 5 times field 6, taken before the loss below.
				m_war = int.Parse (Mainload.WangGData_now[fanwangIndex][5]) * int.Parse (Mainload.WangGData_now[fanwangIndex][6]);
				//军力减少[以造反方为基础]
				Mainload.WangGData_now[fanwangIndex][5] = Mathf.CeilToInt((float.Parse(Mainload.WangGData_now[fanwangIndex][5])*float.Parse(Mainload.WangGData_now[fanwangIndex][6])- float.Parse (Mainload.WangGData_now[WangGIndex_ZaoFan][5])*float.Parse(Mainload.WangGData_now[WangGIndex_ZaoFan][6])*0.3f)/float.Parse(Mainload.WangGData_now[fanwangIndex][6])).ToString();
				// The line above cuts the helper's field 5 by 30% of the rebel's strength,
				// converted to the helper's units. For example, 2000 at ×3 against a rebel 1500 at
				// ×4 gives ceil((6000 − 1800) / 3) = 1400. A result of 0 or less resets to 50–90.
				if(int.Parse(Mainload.WangGData_now[fanwangIndex][5])<=0){
					Mainload.WangGData_now[fanwangIndex][5]=((TrueRandom.GetRanom(5)+5)*10).ToString();
				}
			}
		}else{//刺杀王爷自动报复
			// With a negative rebel index, every live slot over 1000 may answer, and the loss uses
			// ZhanLi_ZaoFan instead of a slot's strength.
			List<int> zhaoZhaocaoName = new List<int>();
			for(int id=0;id< Mainload.WangGData_now.Count;id++){
				if(Mainload.WangGData_now[id][0]!="null" && int.Parse(Mainload.WangGData_now[id][5])>1000){
					zhaoZhaocaoName.Add (id);
				}
			}
			if(zhaoZhaocaoName.Count>0){
				fanwangIndex = zhaoZhaocaoName [TrueRandom.GetRanom (zhaoZhaocaoName.Count)];
				m_war = int.Parse (Mainload.WangGData_now[fanwangIndex][5]) * int.Parse (Mainload.WangGData_now[fanwangIndex][6]);
				//军力减少[以造反方为基础]
				Mainload.WangGData_now[fanwangIndex][5] = Mathf.CeilToInt((float.Parse(Mainload.WangGData_now[fanwangIndex][5])*float.Parse(Mainload.WangGData_now[fanwangIndex][6])- ZhanLi_ZaoFan*0.3f)/float.Parse(Mainload.WangGData_now[fanwangIndex][6])).ToString();
				if(int.Parse(Mainload.WangGData_now[fanwangIndex][5])<=0){
					Mainload.WangGData_now[fanwangIndex][5]=((TrueRandom.GetRanom(5)+5)*10).ToString();
				}
			}
		}
		// Returns "strength|text|helper index" whenever the strength is positive.
		if(m_war>0){m_help=m_war+"|"+AllText.Text_JiaoHuJinDu[573][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[fanwangIndex][Mainload.SetData[4]])+"|"+fanwangIndex;}
		return m_help;

	}

	/// <summary>
	/// Sums the second '@' part of each '|' segment. Segment 1 is divided by 1000 and segments 7
	/// and 8 by 100, each rounded up; the rest are added whole. For example, "0@5|1@3000|2@10"
	/// gives 5 + 3 + 10 = 18.
	/// </summary>
	public static int TaxPerRen_FanWang(string TaxData){
		int SumOut=0;
		string[] taxSp=TaxData.Split('|');
		for(int ax=0;ax<taxSp.Length;ax++){
			// Segment 0 sets the sum instead of adding to it, which gives the same result because
			// the loop starts there.
			if(ax==0){SumOut=int.Parse(taxSp[ax].Split('@')[1]);}//军饷
			else if(ax==1){SumOut=SumOut+Mathf.CeilToInt(float.Parse(taxSp[ax].Split('@')[1])/1000);}//黄金
			else if(ax==7 || ax==8){SumOut=SumOut+Mathf.CeilToInt(float.Parse(taxSp[ax].Split('@')[1])/100);}//盐铁
			else{
				SumOut=SumOut+int.Parse(taxSp[ax].Split('@')[1]);
			}
		}
		return SumOut;
	}
	/// <summary>
	/// Splits the same tax string into five figures, returned as "others|seg1|seg7|seg8|seg0".
	/// Segments 0, 1, 7 and 8 are kept apart; all others, including 2, are summed.
	/// </summary>
	public static string TaxShijia_FanWang(string TaxData){
		int SumOut=0;
		int yiw=0,yanT=0,cha=0,mis=0;
		string[] taxSp=TaxData.Split('|');
		for(int ax=0;ax<taxSp.Length;ax++){
			if(ax==0){mis=int.Parse(taxSp[ax].Split('@')[1]);}//军饷
			else if(ax==1){yiw=int.Parse(taxSp[ax].Split('@')[1]);}//银钱
			else if(ax==7){yanT=int.Parse(taxSp[ax].Split('@')[1]);}//盐
			else if(ax==8){cha=int.Parse(taxSp[ax].Split('@')[1]);}//铁
			else{
				SumOut=SumOut+int.Parse(taxSp[ax].Split('@')[1]);
			}
		}
		// For example, "0@5|1@3000|2@10|3@0|4@0|5@0|6@0|7@40|8@60" returns "10|3000|40|60|5".
		return SumOut+"|"+yiw+"|"+yanT+"|"+cha+"|"+mis;
	}
	/// <summary>
	/// 皇室对藩王关系
	/// </summary>
	/// <param name="WangGIndex">藩王索引.</param>
	/// <param name="ShijiaIndex">藩王家族.</param>
	public static void Relax_FanWangShijia(int WangGIndex,int ShijiaIndex,float RelaxChange){
		// Field 3 of a slot is either "null" or a '|' list of "family@value" pairs.
		string shijiastring="null";
		if(Mainload.WangGData_now[WangGIndex][3]=="null"){
			shijiastring=ShijiaIndex+"@"+RelaxChange;	
		}else{
			string[] shijiaSp=Mainload.WangGData_now[WangGIndex][3].Split('|');					
			bool youzai=false;//世家已存在
			// Rebuilds the list in order, adding RelaxChange to each pair for this family and
			// copying the others. For example, "2@5|7@3" with family 7 and +4 becomes "2@5|7@7".
			for(int sj=0;sj<shijiaSp.Length;sj++){					
				if(shijiaSp[sj].Split('@')[0]==ShijiaIndex.ToString()){
					youzai=true;
					if(shijiastring=="null"){
						shijiastring=shijiaSp[sj].Split('@')[0]+"@"+((float.Parse(shijiaSp[sj].Split('@')[1]))+RelaxChange);
					}else{
						shijiastring=shijiastring+"|"+shijiaSp[sj].Split('@')[0]+"@"+((float.Parse(shijiaSp[sj].Split('@')[1]))+RelaxChange);
					}
				}else{
					if(shijiastring=="null"){
						shijiastring=shijiaSp[sj];
					}else{
						shijiastring=shijiastring+"|"+shijiaSp[sj];
					}
				}
			}
			// A family not yet listed is appended, with RelaxChange as its starting value.
			if(youzai==false){
				shijiastring=shijiastring+"|"+ShijiaIndex+"@"+RelaxChange;
			}
			
		}
		Mainload.WangGData_now[WangGIndex][3]=shijiastring;
	}

	/// <summary>
	/// 移除为藩王
	/// </summary>
	public static void FanWang_Rem(int MemberKingIndex){
		// Acts only when field 10 marks a prince ("4|slot"); otherwise nothing changes.
		if(Mainload.Member_King[MemberKingIndex][10].Split('|')[0]=="4"){
			int lR=int.Parse(Mainload.Member_King[MemberKingIndex][10].Split('|')[1]);
			// The holder's id moves to field 2 before field 0 is cleared, so FanWang_Add can tell
			// a returning holder from a new one.
			Mainload.WangGData_now[lR][2]= Mainload.WangGData_now[lR][0];
			Mainload.WangGData_now [lR] [0] = "null";
			Mainload.Member_King [MemberKingIndex] [10] = "0|0";
		}
	}

	/// <summary>
	/// 设置为藩王
	/// </summary>
	/// <param name="WangGIndex">王公爵位.</param>
	/// <param name="MemberKingIndex">成员家族为NationalKing.</param>
	public static void FanWang_Add(int WangGIndex,int MemberKingIndex,bool JiCheng){
		// Marks the member as prince of this slot and stores the member's id as holder. The checks
		// below compare that id with the previous holder kept in field 2 by FanWang_Rem.
		Mainload.Member_King[MemberKingIndex][10]="4|"+WangGIndex;
		Mainload.WangGData_now[WangGIndex][0]=Mainload.Member_King[MemberKingIndex][0];
		// A new holder not given the slot by JiCheng gets field 1 from member field 8 and field 4
		// set to "null". Loyalty starts at 5–9 for each family of a Member_King_qu entry tied to
		// him by flag 9 of field 2 with a family index of 0 or more. A returning holder keeps the
		// slot's old values.
		if(JiCheng==false && Mainload.Member_King[MemberKingIndex][0]!=Mainload.WangGData_now[WangGIndex][2]){
			Mainload.WangGData_now[WangGIndex][1]=Mainload.Member_King[MemberKingIndex][8];
			string ff="null";
			// Field 3 is cleared before the loyalty loop below writes the new holder's families.
			Mainload.WangGData_now[WangGIndex][3]=ff;
			for(int ren=0;ren<Mainload.Member_King_qu.Count;ren++){
				if( Mainload.Member_King_qu[ren][2].Split('|')[9]== Mainload.Member_King[MemberKingIndex][0] && int.Parse(Mainload.Member_King_qu[ren][2].Split('|')[1])>=0){
					//世家忠诚初始5-10
					Relax_FanWangShijia(WangGIndex,int.Parse(Mainload.Member_King_qu[ren][2].Split('|')[1]),TrueRandom.GetRanom(5)+5);
				}
			}
			Mainload.WangGData_now[WangGIndex][4]=ff;

		}
		//更换封地
		if(Mainload.WangGData_now[WangGIndex][0]!=Mainload.WangGData_now[WangGIndex][2]){
		string[] taxFQT=Mainload.WangGData_now[WangGIndex][7].Split('|');
		string tax_FQT="null";
		for(int fq=0;fq<taxFQT.Length;fq++){
			if(fq==0){
				// Segment 0 is 1–10, segment 1 is 1000–5000, and segment 2 is 5, 10 or 15.
				tax_FQT="0@"+(TrueRandom.GetRanom(10)+1);
			}else if(fq==1){
				tax_FQT=tax_FQT+"|1@"+((TrueRandom.GetRanom(5)+1)*1000);
			}else if(fq==2){//俸禄
				tax_FQT=tax_FQT+"|2@"+((TrueRandom.GetRanom(3)+1)*5);//0.5-2.5个白米
			}else{
				// Each other segment has a 10% chance of round(TaxData_FanWang[fq][1] × (1 or 2) ×
				// 0.05), else 0. For example, a base of 200 gives 10 or 20.
				if(TrueRandom.GetRanom(100)<10){
					tax_FQT=tax_FQT+"|"+fq+"@"+(Mathf.RoundToInt((Mainload.TaxData_FanWang[fq][1]*(TrueRandom.GetRanom(2)+1))*0.05f));
				}else{
					tax_FQT=tax_FQT+"|"+fq+"@0";
				}
			}
		}
		Mainload.WangGData_now[WangGIndex][7]=tax_FQT;
			// Fields 11 and 12 are recomputed from the new string so they stay in step with field
			// 7.
			Mainload.WangGData_now[WangGIndex][11]=TaxPerRen_FanWang(Mainload.WangGData_now[WangGIndex][7]).ToString();
			Mainload.WangGData_now[WangGIndex][12]=TaxShijia_FanWang(Mainload.WangGData_now[WangGIndex][7]).ToString();
		}
	}
	/// <summary>
	/// 后妃,交互类
	/// </summary>
	/// <returns>The hu dong.</returns>
	public static string FuQi_HuDong (int ShowID, string MemberID_QiQie, float Data_Fu, float Data_Qi)
	{
		//0:礼物  control
		//1:吵架  force
		//2:中毒  内政降低
		//3:冷宫  剥夺权利
		//4:问安  power
		float m_EnjoyFuAdd = 0;
		// ShowID 4 gives fixed random gains of 2–5 and 1–2; other actions scale with the stats.
		float m_EnjoyQiQieAdd = 0;
		if (ShowID == 4) {
			m_EnjoyFuAdd = TrueRandom.GetRanom (4) + 2;
			m_EnjoyQiQieAdd = TrueRandom.GetRanom (2) + 1;
		} else {
			// (Fu + Qi)/10 + (Fu − Qi)/10 reduces to Fu/5, so Data_Qi cancels out. For example, Fu
			// 50 gives 10, and half of that, 5.
			m_EnjoyFuAdd = (float)(Data_Fu + Data_Qi) / 10f + (float)(Data_Fu - Data_Qi) / 10f;
			m_EnjoyQiQieAdd = (float)m_EnjoyFuAdd / 2f;//青楚妃子低
		}

		//影响后妃,
		//玩家嫉妒影响

		for (int t = 0; t < Mainload.Member_qu.Count; t++) {
			//玩家后妃编号检索
			if (MemberID_QiQie == Mainload.Member_qu [t] [0]) {
				//先检查是否公开
				bool ff = false;
				//嫉妒类属性
				if (Mainload.Member_qu [t] [27] != "null") {
					// Any entry in field 27 whose first part is "0" or "1" sets the flag.
					string[] Buffsp = Mainload.Member_qu [t] [27].Split ('|');
					for (int pp = 0; pp < Buffsp.Length; pp++) {
						if (Buffsp [pp].Split ('@') [0] == "0" || Buffsp [pp].Split ('@') [0] == "1") {
							ff = true;	
							break;
						}	
					}
				}
			
				//亲友处于被烧杀抢掠状态
				for (int t2 = 0; t2 < Mainload.Member_now.Count; t2++) {
					// The flag is also set when the Member_now record whose id equals flag 9 of
					// field 2 has such an entry in field 23. The break leaves only the entry loop,
					// not the member scan.
					if (Mainload.Member_qu [t] [2].Split ('|') [9] == Mainload.Member_now [t2] [0] && Mainload.Member_now [t2] [23] != "null") {
						string[] buffsp = Mainload.Member_now [t2] [23].Split ('|');
						for (int pa = 0; pa < buffsp.Length; pa++) {
							if (buffsp [pa].Split ('@') [0] == "0" || buffsp [pa].Split ('@') [0] == "1") {
								ff = true;	
								break;
							}	
						}
					}
				}



				// When the flag is set, both gains drop to a fifth: 10 becomes ceil(2) = 2 and 5
				// becomes round(1) = 1.
				if (ff) {
					//外戚嫉妒影响
					m_EnjoyFuAdd = Mathf.CeilToInt (m_EnjoyFuAdd / 5f);
					m_EnjoyQiQieAdd = Mathf.RoundToInt (m_EnjoyQiQieAdd / 5f);
				}
				// Field 31 holds two values "a|b", and each gets its own gain through
				// YiBaiNumChange with true.
				Mainload.Member_qu [t] [31] = YiBaiNumChange (Mainload.Member_qu [t] [31].Split ('|') [0], m_EnjoyFuAdd.ToString (), true) + "|" + YiBaiNumChange (Mainload.Member_qu [t] [31].Split ('|') [1], m_EnjoyQiQieAdd.ToString (), true);
				break;
			}
		}
		// The text is returned even when no Member_qu entry matches; it then shows the gain before
		// any reduction.
		return AllText.Text_JiaoHuJinDu[537][Mainload.SetData[4]].Replace("@", m_EnjoyFuAdd.ToString("f1"));
		
	}
	//玩家——反王——早反势力

	/// <summary>
	/// 早反势力造反
	/// </summary>
	/// <returns>The fan wang.</returns>
	/// <param name="WangGIndex">早反诸侯爵位.</param>
	public static string ZaoFan_FanWang(int WangGIndex,int ZhanLiAll_Your){
		string m_help="";
		// The helper is picked, and its field 5 cut, before the outcome is decided, so that loss
		// stands in both branches.
		string m_fanWangAc = HelpKing_FanW(WangGIndex,0);
		int m_HelpWarAdd = int.Parse (m_fanWangAc.Split ('|') [0]);
		string m_ActionFW = "";

		if(m_HelpWarAdd>0){
			m_ActionFW = m_fanWangAc.Split ('|') [1];
		}
		//防守战获胜
		if (int.Parse (Mainload.WangGData_now [WangGIndex] [5]) * int.Parse (Mainload.WangGData_now [WangGIndex] [6]) + ZhanLiAll_Your > float.Parse(Mainload.KingCityData_now[0].Split('|')[0]) *float.Parse(Mainload.KingCityData_now[0].Split('|')[1])  + m_HelpWarAdd) {
			m_help = m_ActionFW + AllText.Text_JiaoHuJinDu [571] [Mainload.SetData [4]].Replace ("@", AllText.Text_FanWang [WangGIndex] [Mainload.SetData [4]]);

			//随机增加国库储备1-2W白银
			Mainload.KingCityData_now[0]=((TrueRandom.GetRanom (10) + 10) *1000)+"|100";
			// This is the holder's index in Member_King, looked up by the id in the slot's field
			// 0.
			int MemberKingIndex = Get_Memberindex (-2, 0, Mainload.WangGData_now [WangGIndex] [0]);

			//随机给于忠诚藩王
			List<string> MemberqinFW=new List<string>();
			List<string> shijiaqinFW=new List<string>();
			// Both lists are filled before any rank is rewritten below, so they reflect keys as
			// they were on entry. The first skips the holder himself; the second skips entries
			// tied to him by flag 9 of field 2.
			for (int mline = 0; mline < Mainload.Member_King.Count; mline++) {
				//亲王除外
				if (Mainload.WangGData_now [WangGIndex] [0] != Mainload.Member_King [mline] [0]) {
					//制置使
					if ((Mainload.Member_King [mline] [9].Split ('|') [0].Split ('@') [1] == "5"
					    || Mainload.Member_King [mline] [9].Split ('|') [0].Split ('@') [1] == "3"
					    || Mainload.Member_King [mline] [9].Split ('|') [0].Split ('@') [1] == "4")) {
						MemberqinFW.Add(Mainload.Member_King[mline][0]);
					}
				}
			}
			for (int bline = 0; bline < Mainload.Member_King_qu.Count; bline++) {
				if(Mainload.WangGData_now[WangGIndex][0]!= Mainload.Member_King_qu[bline][2].Split('|')[9]) {
					//知州知府知县
					if ((Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [1] == "5"
					    || Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [1] == "8"
					    || Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [1] == "4"
					    || Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [1] == "3")) {
						shijiaqinFW.Add(Mainload.Member_King_qu[bline][0]);
					}
				}
			}
			// Event 135 is queued only when MemberZhuDongAutoEvent returns a name. BeKing_Rewards
			// also needs ZhanLiAll_Your above 0 and receives ceil(ZhanLiAll_Your/2500 + holder
			// field 14 × 0.6); for example, 50000 and 100 give 80.
			string retName=MemberZhuDongAutoEvent();
			if(retName!="null"){
				Mainload.Event_now.Add (new List<string>{ "20", "135|" + retName + "|null|34@0@" + WangGIndex + "|0"});
				//投降家族只反击玩家和	NPC一半战力
				if(ZhanLiAll_Your>0){
				//随机增加屠杀暴君1-2W白银
				BeKing_Rewards(Mathf.CeilToInt(ZhanLiAll_Your/2500f+float.Parse(Mainload.Member_King[MemberKingIndex][14])*0.6f),1);
				}
			}
			// The slot is released while field 10 still marks him as prince. Field 9 then becomes
			// "6@5@0@-1@-1" and field 28 becomes "6".
			FanWang_Rem (MemberKingIndex);
			Mainload.Member_King[MemberKingIndex][9]="6@5@0@-1@-1|0";
			Mainload.Member_King[MemberKingIndex][28]="6";
			FormuAct.XunXingEnd();
			FormuAct.JueWeiGet_ForTeacher(Mainload.Member_King[MemberKingIndex][29]);
			//随机功绩碑0-3W
			float gk=ZhanLiAll_Your/20000f;
			// gk is ZhanLiAll_Your/20000 capped at 60 before it goes into field 14. For example,
			// 600000 gives 30 and 2000000 gives 60.
			if(gk>60){gk=60;}
			Mainload.Member_King [MemberKingIndex] [14] = YiBaiNumChange (Mainload.Member_King [MemberKingIndex] [14], gk.ToString(), true);
			AddMemberStory (4, -2, MemberKingIndex, "94");
			MemberDataChangeForState (0, 1, -2, 0, MemberKingIndex);
			//擒下来的王爷[家族传染]
			List<string> MemberwangName = new List<string> ();
			//以下泛指为臣子
			for (int mline = 0; mline < Mainload.Member_King.Count; mline++) {
				// Member_King entries tied to the holder by flag 9 of field 2 get "6@3" when flag
				// 4 of field 2 is "0", else "6@4". These are the exact values AutoFengFanWang
				// looks for. Their ids are kept for the loop below.
				if (Mainload.Member_King [mline] [2].Split ('|') [9] == Mainload.Member_King [MemberKingIndex] [0]) {
					MemberwangName.Add (Mainload.Member_King [mline] [0]);
					if (Mainload.Member_King [mline] [2].Split ('|') [4] == "0") {
						Mainload.Member_King [mline] [9] = "6@3@0@-1@-1|0";
					} else {
						Mainload.Member_King [mline] [9] = "6@4@0@-1@-1|0";
					}

					MemberDataChangeForState (0, 1, -2, 0, mline);
				}
			}
			for (int bline = 0; bline < Mainload.Member_King_qu.Count; bline++) {
				if (Mainload.Member_King_qu [bline] [2].Split ('|') [9] == Mainload.Member_King [MemberKingIndex] [0]) {
					// Tied Member_King_qu entries get code 5 or 8, chosen by the third part of
					// field 18 and carrying flag 4 of field 2. Entries with family index -1 also
					// queue event 83.
					if (Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [2] == "0") {
						Mainload.Member_King_qu [bline] [18] = "1@5@" + Mainload.Member_King_qu [bline] [2].Split ('|') [4] + "@-1@-1|0";
						if (Mainload.Member_King_qu [bline] [2].Split ('|') [1] == "-1") {
							Mainload.Event_now.Add (new List<string>{ "20", "83|0|-2@1@" + Mainload.Member_King_qu [bline] [0] + "|1@1@5@" + Mainload.Member_King_qu [bline] [2].Split ('|') [4] + "@-1@-1|0"});
						}

					} else {
						Mainload.Member_King_qu [bline] [18] = "1@8@" + Mainload.Member_King_qu [bline] [2].Split ('|') [4] + "@-1@-1|0";
						if (Mainload.Member_King_qu [bline] [2].Split ('|') [1] == "-1") {
							Mainload.Event_now.Add (new List<string>{ "20", "83|0|-2@1@" + Mainload.Member_King_qu [bline] [0] + "|1@1@8@" + Mainload.Member_King_qu [bline] [2].Split ('|') [4] + "@-1@-1|0"});
						}
					}


					// AllShenFenData[1][new code][1] goes to FamilyLvSW for family index -1, or to
					// ShijiaOtherLvSW with the family index when it is 0 or more.
					if (Mainload.Member_King_qu [bline] [2].Split ('|') [1] == "-1") {
						FamilyLvSW (int.Parse (Mainload.AllShenFenData [1] [int.Parse (Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [1])] [1]));
					} else if (int.Parse (Mainload.Member_King_qu [bline] [2].Split ('|') [1]) >= 0) {
						ShijiaOtherLvSW (int.Parse (Mainload.AllShenFenData [1] [int.Parse (Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [1])] [1]), int.Parse (Mainload.Member_King_qu [bline] [2].Split ('|') [1]));			
					}
					MemberDataChangeForState (0, 1, -2, 1, bline);
				}
			
			}
			for (int bline = 0; bline < Mainload.Member_King_qu.Count; bline++) {
				// Entries tied to any relative collected above get code 4 or 3 by flag 4 of field
				// 2, keeping their earlier third part.
				if (MemberwangName.Contains(Mainload.Member_King_qu [bline] [2].Split ('|') [9])) {
					if (Mainload.Member_King_qu [bline] [2].Split ('|') [4] == "0") {
						Mainload.Member_King_qu [bline] [18] = "1@4@" + Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [2] + "@-1@-1|0";
					} else {
						Mainload.Member_King_qu [bline] [18] = "1@3@" + Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [2] + "@-1@-1|0";
					}
					if (Mainload.Member_King_qu [bline] [2].Split ('|') [1] == "-1") {
						FamilyLvSW (int.Parse (Mainload.AllShenFenData [1] [int.Parse (Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [1])] [1]));
					} else if (int.Parse (Mainload.Member_King_qu [bline] [2].Split ('|') [1]) >= 0) {
						ShijiaOtherLvSW (int.Parse (Mainload.AllShenFenData [1] [int.Parse (Mainload.Member_King_qu [bline] [18].Split ('|') [0].Split ('@') [1])] [1]), int.Parse (Mainload.Member_King_qu [bline] [2].Split ('|') [1]));			
					}
					MemberDataChangeForState (0, 1, -2, 1, bline);
				
				}
			}

			//清理战斗亲友
			for (int ren = 0; ren < Mainload.Member_King.Count; ren++) {
				// FanWang_Rem runs before RemoveAt so a removed prince frees his slot. ren--
				// revisits the index the next entry has moved into.
				if (MemberqinFW.Contains(Mainload.Member_King[ren][0])) {
					FanWang_Rem (ren);
					Mainload.Member_King.RemoveAt (ren);
					ren--;
				}
			}
			for (int ren = 0; ren < Mainload.Member_King_qu.Count; ren++) {
				if (shijiaqinFW.Contains(Mainload.Member_King_qu[ren][0])) {
					Mainload.Member_King_qu.RemoveAt (ren);
					ren--;
				}
			}

			// The helper is looked up again by id because the removals above may have shifted
			// Member_King indexes, then Member_King_Dead is called on it.
			if (m_HelpWarAdd > 0) {
				Mainload.Tip_Show.Add (new List<string>{ "1", AllText.Text_TipShow [357] [Mainload.SetData [4]].Replace ("@", AllText.Text_FanWang [int.Parse (m_fanWangAc.Split ('|') [2])] [Mainload.SetData [4]]) });
				Member_King_Dead (Get_Memberindex (-2, 0, Mainload.WangGData_now [int.Parse (m_fanWangAc.Split ('|') [2])] [0]));
			}


		}else{//防守战失败
			m_help = m_ActionFW + AllText.Text_JiaoHuJinDu [572] [Mainload.SetData [4]].Replace ("@", AllText.Text_FanWang [WangGIndex] [Mainload.SetData [4]]);
			int MemberKingIndex = Get_Memberindex (-2, 0, Mainload.WangGData_now [WangGIndex] [0]);
			FanWang_Rem (MemberKingIndex);
			//临时驸马关系清除
			if (Mainload.Member_King [MemberKingIndex] [29] != "-2|null") {
				int MemberDeadQin = int.Parse (Mainload.Member_King [MemberKingIndex] [29].Split ('|') [0]);
				int shehuiID = Get_Memberindex (MemberDeadQin, 0, Mainload.Member_King [MemberKingIndex] [29].Split ('|') [1]);
				if (shehuiID >= 0) {
					if (MemberDeadQin == -1) {
						Member_now_Dead (shehuiID, "4", 0, "null");
					} else if (MemberDeadQin >= 0) {
						Member_Other_Dead (MemberDeadQin, shehuiID);
					}
				}
			}
			// The capital loses ceil((rebel strength + ZhanLiAll_Your − helper) ÷ capital second
			// part), clamped to at least 0. For example, 6000 + 0 − 1000 over 100 takes 50 from
			// "15000|100", leaving "14950|100".
			int bb = Mathf.CeilToInt ((int.Parse (Mainload.WangGData_now [WangGIndex] [5]) * int.Parse (Mainload.WangGData_now [WangGIndex] [6]) + ZhanLiAll_Your - m_HelpWarAdd) / float.Parse (Mainload.KingCityData_now [0].Split ('|') [1]));
			if (bb < 0) {
				bb = 0;
			}
			Mainload.KingCityData_now[0] = ((int.Parse (Mainload.KingCityData_now [0].Split ('|') [0]) - bb))+"|" + Mainload.KingCityData_now[0].Split('|')[1];
			// The rebel slot is left with 50–90, and the holder dies after his slot was freed
			// through FanWang_Rem above.
			Mainload.WangGData_now[WangGIndex][5] = ((TrueRandom.GetRanom(5)+5)*10).ToString();
			Member_King_Dead (MemberKingIndex);
			// Event 136 is attempted only when ZhanLiAll_Your is 0.
			if(ZhanLiAll_Your==0){
			string retName=MemberZhuDongAutoEvent();
			if(retName!="null"){
				Mainload.Event_now.Add (new List<string>{ "20", "136|" + retName + "|null|34@0@" + WangGIndex + "|0"});
			}}
		}
		return m_help;
	}



}
