/*
 * Resolves one study-or-duel action between a member on the player's side and a member of the
 * family at ShijiaIndex, and returns the message text to show. Every outcome is written straight
 * into the shared string tables in Mainload. The member comes from Mainload.Member_now when
 * MemberNowClassID is 0, or from Mainload.Member_qu when it is 1. The opponent comes from
 * Mainload.Member_other when MemberClass is 13, or from Mainload.Member_Other_qu when it is 14.
 * Each of the four pairings makes the same two rolls. The first is against a base chance plus
 * standing and map bonuses. The second is against a rank-difference chance and decides whether
 * points move from the opponent to the member or the other way. Deaths are passed to FormulaData,
 * and the day is flagged to advance at the end.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;


public partial class FormuAct : MonoBehaviour
{
	/// <summary>
	/// MemberNowIndex indexes Member_now or Member_qu, while ShijiaIndex and MemberOtherIndex index
	/// the opponent table; ActPosi only sets BasePoint. A MemberClass other than 13 or 14, or a
	/// MemberNowClassID other than 0 or 1, skips every roll, so the default text is returned and
	/// time still advances.
	/// </summary>
	public static string Bi_Wu(int MemberClass,int ActPosi,int MemberNowIndex,int MemberNowClassID,int MemberOtherIndex,int ShijiaIndex)
	{
		// Default result, returned unchanged when the first roll fails or no branch matches; every
		// text lookup picks its column by Mainload.SetData[4].
		string timesms=AllText.Text_JiaoHuJinDu[249][Mainload.SetData[4]];
		int BasePoint = 0;
		float InfluenceDeg = 0,MemberOtherTempAdv=0,AddPoint=0,MemberTempAdv=0;
		// All five listed ActPosi values give the same base of 40; any other value leaves
		// BasePoint at 0, so the first roll then rests only on the two bonuses.
		if (ActPosi==0) //磨砺
		{
			BasePoint=40;
		}else if (ActPosi==1) //探讨
		{
			BasePoint=40;
		}else if (ActPosi==2) //切磋
		{
			BasePoint=40;
		}else if (ActPosi==3) //问教
		{
			BasePoint=40;
		}else if (ActPosi==4) //指导
		{
			BasePoint=40;
		}
		
		if (MemberClass==13) //弟子
		{
			// Standing gap times ten, floored at -10. If FamilyData[4] is 3 and
			// ShiJia_Now[ShijiaIndex][7] is 5, the raw -20 becomes -10; a gap of +2 gives +20.
			InfluenceDeg=(float.Parse(Mainload.FamilyData[4])-float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7]))*10;//流派尊重度
			if (InfluenceDeg<-10)
			{
				InfluenceDeg=-10;
			}
			// Opponent's field 15 plus the family's ShiJia_Now[ShijiaIndex][3], added to the
			// first-roll threshold with no clamp.
			MemberOtherTempAdv=float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15])+float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);//地图气势压制
			if (MemberNowClassID==0)
			{
				// Second-roll threshold is 40 plus three per point of rank difference: own field 8
				// of 7 against opponent field 5 of 4 gives 43. No clamp is applied, so it can drop
				// below 0 or pass 100.
				MemberTempAdv=40+((float.Parse(Mainload.Member_now[MemberNowIndex][8]))-(float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])))*3;//境界压制
				// First roll: only a result under base plus both bonuses goes on; otherwise no
				// stamina is spent and the default text is returned.
				if (TrueRandom.GetRanom(100)<(BasePoint+InfluenceDeg+MemberOtherTempAdv))//符合条件
				{
					// Subtracts the cost at the shared Mainload.TiliCostIndex from field 30; the
					// result is not floored at zero.
					Mainload.Member_now[MemberNowIndex][30]=(int.Parse(Mainload.Member_now[MemberNowIndex][30])-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();//体力消耗
					// Second roll sets the direction. Under MemberTempAdv the member gains;
					// otherwise the opponent gains and the member risks harm.
					if (TrueRandom.GetRanom(100)<MemberTempAdv)//符合气势压制条件，成功偷学
					{
						// Gain is a twentieth of the talent gap, floored at 0. Opponent 180
						// against own 100 gives 4. If the opponent is at or below the member, the
						// gain is 0 but the rest of the branch still runs.
						AddPoint=((float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])-float.Parse(Mainload.Member_now[MemberNowIndex][16]))/20);//最高可增加点数，200/20=10点
						if (AddPoint<0)
						{
							 AddPoint=0;
						}
						// On a roll under 30 the opponent's field 20 loses GetRanom(10)+5.
						if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20]=(int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20])-TrueRandom.GetRanom(10)-5).ToString();//目标数值减少
						}
						// Checked on every success, not only after a wound, so a value already at
						// or below zero also counts. Task "47" is reported before
						// FormulaData.Member_Other_Dead is called, and the opponent's talent-loss
						// roll is skipped.
						if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20])<=0)//被探讨的已经死亡
						{
							CreateMemberEvent.FinishTask_Yanshi("47","null",Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0],"0");
							FormulaData.Member_Other_Dead(ShijiaIndex,MemberOtherIndex);
						}else if (TrueRandom.GetRanom(100)<30)
						{
							// On a further roll under 30 the opponent loses the same AddPoint,
							// passed negated to YiBaiNumChange.
							Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]=FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17],(-AddPoint).ToString(),true);//目标减少
						}
						// The member's gain is applied even when the opponent has just died.
						Mainload.Member_now[MemberNowIndex][16]=FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16],AddPoint.ToString(),true);//天赋增加
						// Text 250, with @ as the points to two decimals and $ as the first '|'
						// part of the member's name in field 4.
						timesms=AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);//成功
					}else//压制失败，收到反噬
					{
						// Backlash uses the gain formula with the sides swapped: own 100 against
						// opponent 60 gives 2, which the opponent then receives.
						AddPoint=((float.Parse(Mainload.Member_now[MemberNowIndex][16]))-(float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])))/20;
						if (AddPoint<0)
						{
							AddPoint=0;
						}
						Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]=FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17],AddPoint.ToString(),true);//目标增加
						// Same text 250 as on success, but $ holds the opponent's name from field
						// 2, so the message names whoever gained.
						timesms=AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]);//不成功
						
						// On a roll under 30 the member's field 21 loses GetRanom(10)+5.
						if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_now[MemberNowIndex][21]=(int.Parse(Mainload.Member_now[MemberNowIndex][21])-TrueRandom.GetRanom(10)-5).ToString();//自身数值减少
						}
						// At zero or below, text 254 replaces the message and Member_now_Dead gets
						// cause "2" plus the opponent's field 0. Otherwise a roll under 30 takes
						// AddPoint off own talent and switches to text 251.
						if (int.Parse(Mainload.Member_now[MemberNowIndex][21])<=0)
						{
							timesms=AllText.Text_JiaoHuJinDu[254][Mainload.SetData[4]].Replace("$",Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);
							FormulaData.Member_now_Dead(MemberNowIndex,"2",ShijiaIndex,Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]);
						}else if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_now[MemberNowIndex][16]=FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16],(-AddPoint).ToString(),true);//天赋减少
							timesms=AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);
						}
					}
				} 
				
			} 
			else if (MemberNowClassID==1)
			{
				// Member_qu rows use other columns for the same roles: rank in 7, stamina in 20,
				// talent in 12, the wound value in 16 and the name in 2.
				MemberTempAdv=40+((float.Parse(Mainload.Member_qu[MemberNowIndex][7]))-(float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])))*3;//境界压制
				if (TrueRandom.GetRanom(100)<(BasePoint+InfluenceDeg+MemberOtherTempAdv))//符合条件
				{
					// Stamina comes off field 20 here, with the same shared cost index and no
					// floor.
					Mainload.Member_qu[MemberNowIndex][20]=(int.Parse(Mainload.Member_qu[MemberNowIndex][20])-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();//体力消耗
					if (TrueRandom.GetRanom(100)<MemberTempAdv)//符合气势压制条件，成功偷学
					{
						AddPoint=(float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])-float.Parse(Mainload.Member_qu[MemberNowIndex][12]))/20;//最高可增加点数，200/20=10点
						if (AddPoint<0)
						{
							 AddPoint=0;
						}
						if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20]=(int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20])-TrueRandom.GetRanom(10)-5).ToString();//目标数值减少
						}
						if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20])<=0)//被探讨的已经死亡
						{
							CreateMemberEvent.FinishTask_Yanshi("47","null",Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0],"0");
							FormulaData.Member_Other_Dead(ShijiaIndex,MemberOtherIndex);
						}else if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]=FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17],(-AddPoint).ToString(),true);//目标减少
						}
						Mainload.Member_qu[MemberNowIndex][12]=FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12],AddPoint.ToString(),true);//天赋增加
						timesms=AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);//成功
					}else//压制失败，收到反噬
					{
						AddPoint=((float.Parse(Mainload.Member_qu[MemberNowIndex][12]))-(float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])))/20;
						if (AddPoint<0)
						{
							AddPoint=0;
						}
						Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]=FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17],AddPoint.ToString(),true);//目标增加
						timesms=AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]);//不成功
						
						if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_qu[MemberNowIndex][16]=(int.Parse(Mainload.Member_qu[MemberNowIndex][16])-TrueRandom.GetRanom(10)-5).ToString();//自身数值减少
						}
						if (int.Parse(Mainload.Member_qu[MemberNowIndex][16])<=0)
						{
							timesms=AllText.Text_JiaoHuJinDu[254][Mainload.SetData[4]].Replace("$",Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);
							FormulaData.Member_qu_Dead(MemberNowIndex,"2",ShijiaIndex,Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]);
						}else if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_qu[MemberNowIndex][12]=FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12],(-AddPoint).ToString(),true);//天赋减少
							timesms=AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);
						}
					}
				} 
			} 
		}else if (MemberClass==14) //趣味人物
		{
			// The standing bonus is computed as in the MemberClass 13 branch, with the same -10
			// floor.
			InfluenceDeg=(float.Parse(Mainload.FamilyData[4])-float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7]))*10;//流派尊重度
			if (InfluenceDeg<-10)
			{
				InfluenceDeg=-10;
			}
			// The opponent now comes from Member_Other_qu: bonus in 12, rank in 5, talent in 10,
			// wound value in 16, name in 2.
			MemberOtherTempAdv=float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12])+float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);//地图气势压制
			if (MemberNowClassID==0)
			{
				MemberTempAdv=40+((float.Parse(Mainload.Member_now[MemberNowIndex][8]))-(float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])))*3;//境界压制
				if (TrueRandom.GetRanom(100)<(BasePoint+InfluenceDeg+MemberOtherTempAdv))//符合条件
				{
					Mainload.Member_now[MemberNowIndex][30]=(int.Parse(Mainload.Member_now[MemberNowIndex][30])-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();//体力消耗
					if (TrueRandom.GetRanom(100)<MemberTempAdv)//符合气势压制条件，成功偷学
					{
						AddPoint=((float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]))-(float.Parse(Mainload.Member_now[MemberNowIndex][16])))/20;//最高可增加点数，200/20=10点
						if (AddPoint<0)
						{
							AddPoint=0;
						}
						if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16]=(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16])-TrueRandom.GetRanom(10)-5).ToString();//目标象征数值减少
						}
						if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16])<=0)//被探讨的已经死亡
						{
							// Unlike the Member_other path, death here only calls
							// FormulaData.Member_OtherQu_Dead, with no task report.
							FormulaData.Member_OtherQu_Dead(ShijiaIndex,MemberOtherIndex);
						}else if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]=FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10],(-AddPoint).ToString(),true);//目标减少
						}
						Mainload.Member_now[MemberNowIndex][16]=FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16],AddPoint.ToString(),true);//天赋增加
						timesms=AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);//成功
					}else//压制失败，收到反噬
					{
						AddPoint=((float.Parse(Mainload.Member_now[MemberNowIndex][16]))-(float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10])))/20;
						if (AddPoint<0)
						{
							AddPoint=0;
						}
						Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]=FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10],AddPoint.ToString(),true);//目标增加
						timesms=AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]);//不成功
						
						if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_now[MemberNowIndex][21]=(int.Parse(Mainload.Member_now[MemberNowIndex][21])-TrueRandom.GetRanom(10)-5).ToString();//自身数值减少
						}
						if (int.Parse(Mainload.Member_now[MemberNowIndex][21])<=0)
						{
							timesms=AllText.Text_JiaoHuJinDu[254][Mainload.SetData[4]].Replace("$",Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);
							// The cause "2" and the opponent's field 0 are passed as in the other
							// pairings, taken here from Member_Other_qu.
							FormulaData.Member_now_Dead(MemberNowIndex,"2",ShijiaIndex,Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]);
						}else if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_now[MemberNowIndex][16]=FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16],(-AddPoint).ToString(),true);//天赋减少
							timesms=AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);
						}
					}
				} 
				
			} 
			else if (MemberNowClassID==1)
			{
				// In this pairing alone, stamina is charged before the first roll, so it is spent
				// even when that roll fails.
				Mainload.Member_qu[MemberNowIndex][20]=(int.Parse(Mainload.Member_qu[MemberNowIndex][20])-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();//体力消耗
				MemberTempAdv=40+((float.Parse(Mainload.Member_qu[MemberNowIndex][7]))-(float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])))*3;//境界压制
				// The same first-roll threshold as the other pairings, but failing it here still
				// leaves the stamina already deducted.
				if (TrueRandom.GetRanom(100)<(BasePoint+InfluenceDeg+MemberOtherTempAdv))//符合条件
				{
					
					if (TrueRandom.GetRanom(100)<MemberTempAdv)//符合气势压制条件，成功偷学
					{
						AddPoint=((float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]))-(float.Parse(Mainload.Member_qu[MemberNowIndex][12])))/20;//最高可增加点数，200/20=10点
						if (AddPoint<0)
						{
							 AddPoint=0;
						}
						if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16]=(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16])-TrueRandom.GetRanom(10)-5).ToString();//目标象征数值减少
						}
						if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16])<=0)//被探讨的已经死亡
						{
							FormulaData.Member_OtherQu_Dead(ShijiaIndex,MemberOtherIndex);
						}else if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]=FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10],(-AddPoint).ToString(),true);//目标减少
						}
						Mainload.Member_qu[MemberNowIndex][12]=FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12],AddPoint.ToString(),true);//天赋增加
						timesms=AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);//成功
					}else//压制失败，收到反噬
					{
						AddPoint=((float.Parse(Mainload.Member_qu[MemberNowIndex][12]))-(float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10])))/20;
						if (AddPoint<0)
						{
							AddPoint=0;
						}
						Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]=FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10],AddPoint.ToString(),true);//目标增加
						timesms=AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]);//不成功
						
						if (TrueRandom.GetRanom(100)<30)
						{
							// The member's wound value in Member_qu field 16 takes the
							// GetRanom(10)+5 hit.
							Mainload.Member_qu[MemberNowIndex][16]=(int.Parse(Mainload.Member_qu[MemberNowIndex][16])-TrueRandom.GetRanom(10)-5).ToString();//自身数值减少
						}
						if (int.Parse(Mainload.Member_qu[MemberNowIndex][16])<=0)
						{
							timesms=AllText.Text_JiaoHuJinDu[254][Mainload.SetData[4]].Replace("$",Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);
							FormulaData.Member_qu_Dead(MemberNowIndex,"2",ShijiaIndex,Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]);
						}else if (TrueRandom.GetRanom(100)<30)
						{
							Mainload.Member_qu[MemberNowIndex][12]=FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12],(-AddPoint).ToString(),true);//天赋减少
							timesms=AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("@",AddPoint.ToString("f2")).Replace("$",Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);
						}
					}
				} 
			} 
		}
		

		//时间流逝
		Mainload.isTimeGoDay=true;
		// The day has been flagged to pass whatever branch ran, including when no roll was made;
		// the last message chosen is returned.
		return timesms;
	}
}
