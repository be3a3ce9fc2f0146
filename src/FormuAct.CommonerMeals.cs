/*
 * Resolves one interaction of a family member with another member's data: a random roll decides
 * success, success subtracts the TiliCost entry and may raise the member's value toward the
 * other's, and the matching text is returned.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Steamworks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class FormuAct : MonoBehaviour
{
	public static string YinShiZuoFu_HanMen(int MemberClass, int MemberIndex, List<string> HanMenMemberData)
	{
		// Default text, kept when the roll fails.
		string result = AllText.Text_JiaoHuJinDu[109][Mainload.SetData[4]];
		int familyRank = int.Parse(Mainload.FamilyData[2]);
		float memberAttribute = 0f;
		// Class 0 uses Mainload.Member_now, any other class Mainload.Member_qu; later writes keep
		// this split.
		if (MemberClass == 0)
		{
			memberAttribute = float.Parse(Mainload.Member_now[MemberIndex][7]);
		}
		else
		{
			memberAttribute = float.Parse(Mainload.Member_qu[MemberIndex][6]);
		}
		float otherAttribute = float.Parse(HanMenMemberData[4]);
		// E.g. rank 1, member 40, other 60: threshold 30 - 20 = 10, so only rolls below 10
		// succeed.
		if (TrueRandom.GetRanom(100) < familyRank * 30 + (memberAttribute - otherAttribute))
		{
			if (MemberClass == 0)
			{
				Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			}
			else
			{
				Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			}
			if (memberAttribute < otherAttribute)
			{
				// Gains only when behind: 40 against 60 gives 0.1, shown with two decimals.
				float attributeGain = (otherAttribute - memberAttribute) / 200f;
				if (MemberClass == 0)
				{
					Mainload.Member_now[MemberIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][7], attributeGain.ToString(), true);
					result = AllText.Text_JiaoHuJinDu[110][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberIndex][4].Split('|')[0]).Replace("@", attributeGain.ToString("f2"));
				}
				else
				{
					Mainload.Member_qu[MemberIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberIndex][6], attributeGain.ToString(), true);
					result = AllText.Text_JiaoHuJinDu[110][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberIndex][2].Split('|')[0]).Replace("@", attributeGain.ToString("f2"));
				}
			}
			else
			{
				result = AllText.Text_JiaoHuJinDu[111][Mainload.SetData[4]];
			}
		}
		// Set on every path, failed rolls included.
		Mainload.isTimeGoDay = true;
		return result;
	}
}
