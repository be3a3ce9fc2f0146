/*
 * Settles a martial exchange between a family member and a commoner-house member. A random roll
 * against weapon level plus the martial gap decides success. Success costs stamina and, if the
 * member is weaker, raises their martial value by a share of the gap. It returns the message text
 * and marks a day to pass.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour{					//算式
	public static string TanTaoWuYi_HanMen(int MemberClass,int MemberIndex,List<string> HanMenMemberData){
		// This text is kept when the roll fails.
		string text = AllText.Text_JiaoHuJinDu[112][Mainload.SetData[4]];
		int wq = int.Parse(Mainload.FamilyData[2]);						//武器等级
		float wd = 0f;
		// MemberClass 0 uses Member_now columns; any other value uses Member_qu columns.
		if (MemberClass==0) {
			wd = float.Parse(Mainload.Member_now[MemberIndex][8]);		//武道
		}else {
			wd = float.Parse(Mainload.Member_qu[MemberIndex][7]);
		}
		float hqz = float.Parse(HanMenMemberData[5]);					//韩芊紫武道值

		// Example: weapon level 2, wd 40 and hqz 50 give a threshold of 60 + (40 − 50) = 50.
		if (TrueRandom.GetRanom(100) < wq*30 + (wd-hqz)){
			if (MemberClass==0) {
				Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30])-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			}else {
				Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20])-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			}

			if (wd < hqz) {
				// Example: a gap of 50 − 40 = 10 gives a gain of 0.05, shown as "0.05".
				float wdz = (hqz-wd)/200f;
				if (MemberClass==0) {
					Mainload.Member_now[MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][8],wdz.ToString(),true);
				}else {
					Mainload.Member_qu[MemberIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberIndex][7],wdz.ToString(),true);
				}

				text = AllText.Text_JiaoHuJinDu[113][Mainload.SetData[4]].Replace("@",wdz.ToString("f2"));
			}else {
				text = AllText.Text_JiaoHuJinDu[114][Mainload.SetData[4]];
			}	
		}

		// The day is flagged to pass whether or not the roll succeeded.
		Mainload.isTimeGoDay = true;
		return text;
	}
}
