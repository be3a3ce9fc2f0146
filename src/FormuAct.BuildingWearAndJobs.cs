/*
 * Handles random wear on a building and settles several paid jobs for a worker picked from one of
 * three roster tables in Mainload. Each job method first subtracts
 * Mainload.TiliCost[Mainload.TiliCostIndex] from a column of the worker's row and may roll a small
 * skill gain. It then pays the coins in WorkData field 1 through FormulaData.ChangeCoins, queues a
 * tip, sets Mainload.isTimeGoDay and returns a "code|text" string. The two risky jobs also roll an
 * injury chance from WorkData field 3 minus the worker's skill column. A hit costs health instead
 * of paying, and at zero health the matching FormulaData death routine runs. All state lives in
 * shared static string tables that are parsed and written back in place.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class FormuAct : MonoBehaviour
{
	public static void PuAutoGo(int Bindex)
	{
		// Only a building whose column 3 is above zero is processed, so a building already at 0
		// never loses more and never queues the wear tip.
		if (int.Parse(Mainload.BuildInto_s[Bindex][3]) > 0)
		{
			int num = int.Parse(Mainload.BuildInto_s[Bindex][8]);
			// The chance is 100 minus column 8 divided by five times field 1 of the building
			// type's AllBuilddata column 3. For example, column 8 = 250 and field 1 = 10 give 100
			// - 250/50 = 95. Float division is used, so a zero divisor does not throw.
			float decayChance = 100f - (float)num / (5f * (float)int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Bindex][1])][3].Split('|')[1]));
			// One point of loss is charged per started ten points of chance, so a chance of 95
			// gives a loss of Ceil(9.5) = 10.
			int durabilityLoss = Mathf.CeilToInt(decayChance / 10f);
			if (TrueRandom.GetRanom(100) < decayChance)
			{
				// The loss is subtracted from the stored string value, which is then re-parsed for
				// the clamp below. A building at 4 with a loss of 10 briefly holds -6 before it is
				// reset.
				Mainload.BuildInto_s[Bindex][3] = (int.Parse(Mainload.BuildInto_s[Bindex][3]) - durabilityLoss).ToString();
				if (int.Parse(Mainload.BuildInto_s[Bindex][3]) < 0)
				{
					// The clamp keeps column 3 from ever going negative, so the guard at the top
					// of this method stays meaningful on later calls.
					Mainload.BuildInto_s[Bindex][3] = "0";
				}
				// The tip is queued only when wear was applied. Its first entry is "1", while the
				// job tips below use "0".
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[75][Mainload.SetData[4]]
				});
			}
		}
	}

	/// <summary>
	/// This is the simplest job: there is no skill roll and no risk. The worker class picks the
	/// table and column to charge (0 uses Member_now[30], 1 uses Member_qu[20], 2 uses
	/// MenKe_Now[19]).
	/// </summary>
	public static string KuGong_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)
	{
		// This default is always the return value here. The "null" code comes before the "|" and
		// the localised text follows it.
		string result = "null|" + AllText.Text_JiaoHuJinDu[65][Mainload.SetData[4]];
		if (MemberClass_Worker == 0)
		{
			Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
		}
		else if (MemberClass_Worker == 1)
		{
			Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
		}
		else if (MemberClass_Worker == 2)
		{
			Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
		}
		// Payment is outside the class branches, so a class other than 0, 1 or 2 charges no one
		// but still pays the coins and shows the tip.
		FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
		// The "@" in the tip template is replaced by the raw pay text from WorkData field 1, not
		// by the parsed integer.
		Mainload.Tip_Show.Add(new List<string>
		{
			"0",
			AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1])
		});
		// Every job sets this flag on every path, including injury and death in the risky jobs.
		Mainload.isTimeGoDay = true;
		return result;
	}

	/// <summary>
	/// This follows the same flow as KuGong_Work but adds a skill roll. The gain goes to
	/// Member_now[7], Member_qu[6] or MenKe_Now[4], depending on the class.
	/// </summary>
	public static string XieSuZhuang_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)
	{
		string result = "null|" + AllText.Text_JiaoHuJinDu[465][Mainload.SetData[4]];
		float skillGain = 0f;
		// There is a 40 in 100 roll for a 0.05 gain. On a miss the gain stays 0, yet the column is
		// still parsed and rewritten, so its text form may change even though its value does not.
		if (TrueRandom.GetRanom(100) < 40)
		{
			skillGain = 0.05f;
		}
		if (MemberClass_Worker == 0)
		{
			Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.Member_now[MemberIndex_Worker][7] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][7]) + skillGain).ToString();
		}
		else if (MemberClass_Worker == 1)
		{
			Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.Member_qu[MemberIndex_Worker][6] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][6]) + skillGain).ToString();
		}
		else if (MemberClass_Worker == 2)
		{
			Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.MenKe_Now[MemberIndex_Worker][4] = (float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][4]) + skillGain).ToString();
		}
		FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
		// Tip 77 shows the pay in "@" and the gain in "$" with two decimals, so a missed roll
		// displays "0.00".
		Mainload.Tip_Show.Add(new List<string>
		{
			"0",
			AllText.Text_TipShow[77][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
		});
		Mainload.isTimeGoDay = true;
		return result;
	}

	/// <summary>
	/// This is identical to XieSuZhuang_Work except for the progress text (66) and the gain size
	/// (0.02 on the same 40 in 100 roll).
	/// </summary>
	public static string XieXin_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)
	{
		string result = "null|" + AllText.Text_JiaoHuJinDu[66][Mainload.SetData[4]];
		float skillGain = 0f;
		if (TrueRandom.GetRanom(100) < 40)
		{
			skillGain = 0.02f;
		}
		if (MemberClass_Worker == 0)
		{
			Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.Member_now[MemberIndex_Worker][7] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][7]) + skillGain).ToString();
		}
		else if (MemberClass_Worker == 1)
		{
			Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.Member_qu[MemberIndex_Worker][6] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][6]) + skillGain).ToString();
		}
		else if (MemberClass_Worker == 2)
		{
			Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.MenKe_Now[MemberIndex_Worker][4] = (float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][4]) + skillGain).ToString();
		}
		FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
		Mainload.Tip_Show.Add(new List<string>
		{
			"0",
			AllText.Text_TipShow[77][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
		});
		Mainload.isTimeGoDay = true;
		return result;
	}

	/// <summary>
	/// This is the same pattern again, with progress text 453 and a 0.1 gain on a 40 in 100 roll.
	/// </summary>
	public static string XieHuaBen_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)
	{
		string result = "null|" + AllText.Text_JiaoHuJinDu[453][Mainload.SetData[4]];
		float skillGain = 0f;
		if (TrueRandom.GetRanom(100) < 40)
		{
			skillGain = 0.1f;
		}
		if (MemberClass_Worker == 0)
		{
			Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.Member_now[MemberIndex_Worker][7] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][7]) + skillGain).ToString();
		}
		else if (MemberClass_Worker == 1)
		{
			Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.Member_qu[MemberIndex_Worker][6] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][6]) + skillGain).ToString();
		}
		else if (MemberClass_Worker == 2)
		{
			Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			Mainload.MenKe_Now[MemberIndex_Worker][4] = (float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][4]) + skillGain).ToString();
		}
		FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
		Mainload.Tip_Show.Add(new List<string>
		{
			"0",
			AllText.Text_TipShow[77][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
		});
		Mainload.isTimeGoDay = true;
		return result;
	}

	/// <summary>
	/// This is a risky job with a 50 in 100 roll for a 0.1 gain. The skill columns differ from the
	/// writing jobs: Member_now[8], Member_qu[7] and MenKe_Now[5].
	/// </summary>
	public static string JiNaDaoFei_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)
	{
		string result = "null|" + AllText.Text_JiaoHuJinDu[455][Mainload.SetData[4]];
		float skillGain = 0f;
		if (TrueRandom.GetRanom(100) < 50)
		{
			skillGain = 0.1f;
		}
		if (MemberClass_Worker == 0)
		{
			// The cost is charged before the injury roll, so it is spent whether the worker is
			// paid or hurt.
			Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			// The injury chance is WorkData field 3 minus the skill. For example, field 3 = 30 and
			// skill = 12.4 give a chance of 17.6, so a higher skill lowers the risk.
			if (TrueRandom.GetRanom(100) < (float)int.Parse(WorkData.Split('|')[3]) - float.Parse(Mainload.Member_now[MemberIndex_Worker][8]))
			{
				// The loss uses the rounded skill. With field 3 = 30 and skill = 12.6, the loss is
				// 30 - 13 = 17 points taken from column 21.
				int healthLoss = int.Parse(WorkData.Split('|')[3]) - Mathf.RoundToInt(float.Parse(Mainload.Member_now[MemberIndex_Worker][8]));
				Mainload.Member_now[MemberIndex_Worker][21] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][21]) - healthLoss).ToString();
				if (int.Parse(Mainload.Member_now[MemberIndex_Worker][21]) > 0)
				{
					// The worker survives: code 7 is returned with text 456. There is no pay, no
					// skill gain and no tip.
					result = "7@0@0@0@0|" + AllText.Text_JiaoHuJinDu[456][Mainload.SetData[4]];
				}
				else
				{
					// The result is set before Member_now_Dead runs, so the caller gets code 8
					// even though the row may be changed by that routine.
					result = "8@0@0@0@0|" + AllText.Text_JiaoHuJinDu[457][Mainload.SetData[4]];
					FormulaData.Member_now_Dead(MemberIndex_Worker, "6", 0, "null");
				}
			}
			else
			{
				// The skill gain is applied only on this no-injury path, together with the pay and
				// tip 76.
				Mainload.Member_now[MemberIndex_Worker][8] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][8]) + skillGain).ToString();
				FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[76][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
				});
			}
		}
		else if (MemberClass_Worker == 1)
		{
			Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			if (TrueRandom.GetRanom(100) < (float)int.Parse(WorkData.Split('|')[3]) - float.Parse(Mainload.Member_qu[MemberIndex_Worker][7]))
			{
				int healthLoss = int.Parse(WorkData.Split('|')[3]) - Mathf.RoundToInt(float.Parse(Mainload.Member_qu[MemberIndex_Worker][7]));
				Mainload.Member_qu[MemberIndex_Worker][16] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][16]) - healthLoss).ToString();
				if (int.Parse(Mainload.Member_qu[MemberIndex_Worker][16]) > 0)
				{
					// A Member_qu worker who survives also gets the fixed record
					// "35@0@null@0@1@1@0" in column 17. It replaces a "null" value or is appended
					// after a "|" separator.
					Mainload.Member_qu[MemberIndex_Worker][17] = (Mainload.Member_qu[MemberIndex_Worker][17] == "null" ? "" : Mainload.Member_qu[MemberIndex_Worker][17] + "|") + "35@0@null@0@1@1@0";
					result = "7@0@0@0@0|" + AllText.Text_JiaoHuJinDu[456][Mainload.SetData[4]];
				}
				else
				{
					result = "8@0@0@0@0|" + AllText.Text_JiaoHuJinDu[457][Mainload.SetData[4]];
					// Class 1 uses its own death routine with the same arguments as the class 0
					// call.
					FormulaData.Member_qu_Dead(MemberIndex_Worker, "6", 0, "null");
				}
			}
			else
			{
				Mainload.Member_qu[MemberIndex_Worker][7] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][7]) + skillGain).ToString();
				FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[76][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
				});
			}
		}
		else if (MemberClass_Worker == 2)
		{
			Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			// MenKe_Now uses skill column 5 and health column 14 for the same injury test.
			if (TrueRandom.GetRanom(100) < (float)int.Parse(WorkData.Split('|')[3]) - float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][5]))
			{
				int healthLoss = int.Parse(WorkData.Split('|')[3]) - Mathf.RoundToInt(float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][5]));
				Mainload.MenKe_Now[MemberIndex_Worker][14] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][14]) - healthLoss).ToString();
				if (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][14]) > 0)
				{
					result = "7@0@0@0@0|" + AllText.Text_JiaoHuJinDu[456][Mainload.SetData[4]];
				}
				else
				{
					result = "8@0@0@0@0|" + AllText.Text_JiaoHuJinDu[457][Mainload.SetData[4]];
					// MenKe_Dead takes only the index, unlike the two Member death calls.
					FormulaData.MenKe_Dead(MemberIndex_Worker);
				}
			}
			else
			{
				Mainload.MenKe_Now[MemberIndex_Worker][5] = (float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][5]) + skillGain).ToString();
				FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[76][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
				});
			}
		}
		// For a class outside 0 to 2, nothing is charged, paid or rolled, and the default "null"
		// result is returned.
		Mainload.isTimeGoDay = true;
		return result;
	}

	/// <summary>
	/// This has the same structure as JiNaDaoFei_Work, but with a 40 in 100 roll for a 0.05 gain,
	/// progress text 67, and codes 2/3 with texts 68/69 for injury and death.
	/// </summary>
	public static string YaBiao_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)
	{
		string result = "null|" + AllText.Text_JiaoHuJinDu[67][Mainload.SetData[4]];
		float skillGain = 0f;
		if (TrueRandom.GetRanom(100) < 40)
		{
			skillGain = 0.05f;
		}
		if (MemberClass_Worker == 0)
		{
			Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			// The risk formula is unchanged: field 3 minus skill column 8 is compared against the
			// 100-sided roll.
			if (TrueRandom.GetRanom(100) < (float)int.Parse(WorkData.Split('|')[3]) - float.Parse(Mainload.Member_now[MemberIndex_Worker][8]))
			{
				int healthLoss = int.Parse(WorkData.Split('|')[3]) - Mathf.RoundToInt(float.Parse(Mainload.Member_now[MemberIndex_Worker][8]));
				Mainload.Member_now[MemberIndex_Worker][21] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][21]) - healthLoss).ToString();
				if (int.Parse(Mainload.Member_now[MemberIndex_Worker][21]) > 0)
				{
					// Code 2 marks an injured survivor. Unlike class 1, class 0 gets no column 17
					// record.
					result = "2@0@0@0@0|" + AllText.Text_JiaoHuJinDu[68][Mainload.SetData[4]];
				}
				else
				{
					result = "3@0@0@0@0|" + AllText.Text_JiaoHuJinDu[69][Mainload.SetData[4]];
					FormulaData.Member_now_Dead(MemberIndex_Worker, "6", 0, "null");
				}
			}
			else
			{
				Mainload.Member_now[MemberIndex_Worker][8] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][8]) + skillGain).ToString();
				FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[76][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
				});
			}
		}
		else if (MemberClass_Worker == 1)
		{
			Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			if (TrueRandom.GetRanom(100) < (float)int.Parse(WorkData.Split('|')[3]) - float.Parse(Mainload.Member_qu[MemberIndex_Worker][7]))
			{
				int healthLoss = int.Parse(WorkData.Split('|')[3]) - Mathf.RoundToInt(float.Parse(Mainload.Member_qu[MemberIndex_Worker][7]));
				Mainload.Member_qu[MemberIndex_Worker][16] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][16]) - healthLoss).ToString();
				if (int.Parse(Mainload.Member_qu[MemberIndex_Worker][16]) > 0)
				{
					// This appends the same column 17 record that JiNaDaoFei_Work adds for an
					// injured Member_qu worker.
					Mainload.Member_qu[MemberIndex_Worker][17] = (Mainload.Member_qu[MemberIndex_Worker][17] == "null" ? "" : Mainload.Member_qu[MemberIndex_Worker][17] + "|") + "35@0@null@0@1@1@0";
					result = "2@0@0@0@0|" + AllText.Text_JiaoHuJinDu[68][Mainload.SetData[4]];
				}
				else
				{
					result = "3@0@0@0@0|" + AllText.Text_JiaoHuJinDu[69][Mainload.SetData[4]];
					FormulaData.Member_qu_Dead(MemberIndex_Worker, "6", 0, "null");
				}
			}
			else
			{
				Mainload.Member_qu[MemberIndex_Worker][7] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][7]) + skillGain).ToString();
				FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[76][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
				});
			}
		}
		else if (MemberClass_Worker == 2)
		{
			Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			if (TrueRandom.GetRanom(100) < (float)int.Parse(WorkData.Split('|')[3]) - float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][5]))
			{
				int healthLoss = int.Parse(WorkData.Split('|')[3]) - Mathf.RoundToInt(float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][5]));
				Mainload.MenKe_Now[MemberIndex_Worker][14] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][14]) - healthLoss).ToString();
				if (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][14]) > 0)
				{
					result = "2@0@0@0@0|" + AllText.Text_JiaoHuJinDu[68][Mainload.SetData[4]];
				}
				else
				{
					result = "3@0@0@0@0|" + AllText.Text_JiaoHuJinDu[69][Mainload.SetData[4]];
					// After death, code 3 is returned, and no pay or tip is issued on this path.
					FormulaData.MenKe_Dead(MemberIndex_Worker);
				}
			}
			else
			{
				Mainload.MenKe_Now[MemberIndex_Worker][5] = (float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][5]) + skillGain).ToString();
				FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[76][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", skillGain.ToString("f2"))
				});
			}
		}
		// As in the other risky job, a successful run returns the default "null" result, so
		// callers tell outcomes apart by the code before "|".
		Mainload.isTimeGoDay = true;
		return result;
	}
}
