/*
 * Runs one simulation step for every land in Mainload.Fengdi_now whose [0] is "1", with the index
 * i shared by that land's settlement, farm, mine, hill, lake, forest, empty-tile and camp lists.
 * For each land it adds up law effects, then grows population, happiness, farming and commerce in
 * one randomly chosen town or village, and pays coins from the land's totals. It then moves farm
 * tenants, offers farms, transfers farms between ShiJia owners, and harvests when Time_now[1] is
 * 12. It also runs mines, works terrain tiles and charges camp upkeep. After all lands, it applies
 * a charge when Time_now[1] is 1 and posts the list of harvested farms as event "15".
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
	/// <summary>
	/// Reads and writes only static Mainload and FormulaData state, and takes no arguments. Numbers
	/// are stored as strings, so each change parses a field and writes it back with ToString. A
	/// field that does not parse throws and stops the rest of the update.
	/// </summary>
	private void Fengdi_Dixing_Update()
	{
		// Collects "i@m" pairs joined by '|' for every farm whose harvest kept some output. It
		// stays "null" when none did, and then no event is posted at the end.
		string harvestedFarms = "null";
		// Sums column [5] of the farms in land 0 whose [0] is "-1". It is used only by the charge
		// when Time_now[1] is 1, after the loop.
		int playerFarmArea = 0;
		// The same i indexes Zhen_now, Cun_now, NongZ_now, ZhuangTou_now, Kuang_now, Shan_now,
		// Hu_Now, Sen_Now, Kong_now and JunYing_now, so these lists must stay aligned with
		// Fengdi_now.
		for (int i = 0; i < Mainload.Fengdi_now.Count; i++)
		{
			// Lands whose [0] is not "1" are skipped entirely, so none of their lists change.
			if (!(Mainload.Fengdi_now[i][0] == "1"))
			{
				continue;
			}
			int lawGrowth = 0;
			float lawFarming = 0f;
			float lawCommerce = 0f;
			float lawHappiness = 0f;
			if (Mainload.Fengdi_now[i][3] != "null")
			{
				string[] lawIds = Mainload.Fengdi_now[i][3].Split('|');
				for (int j = 0; j < lawIds.Length; j++)
				{
					// Each law id in [3] indexes AllFengdiLawdata, whose [0] holds four '|' values
					// summed into lawGrowth, lawFarming, lawCommerce and lawHappiness. "null" means no laws, so every sum stays 0.
					lawGrowth += int.Parse(Mainload.AllFengdiLawdata[int.Parse(lawIds[j])][0].Split('|')[0]);
					lawFarming += float.Parse(Mainload.AllFengdiLawdata[int.Parse(lawIds[j])][0].Split('|')[1]);
					lawCommerce += float.Parse(Mainload.AllFengdiLawdata[int.Parse(lawIds[j])][0].Split('|')[2]);
					lawHappiness += float.Parse(Mainload.AllFengdiLawdata[int.Parse(lawIds[j])][0].Split('|')[3]);
				}
			}
			// With no laws, growthRate is 1.
			int growthRate = lawGrowth + 1;
			// With a 60 in 100 roll a town (Zhen) is tried first and a village only when the land
			// has no town. Otherwise a village is tried first. At most one settlement per land
			// grows each update.
			if (TrueRandom.GetRanom(100) < 60)
			{
				if (Mainload.Zhen_now[i].Count > 0)
				{
					int ranom = TrueRandom.GetRanom(Mainload.Zhen_now[i].Count);
					if (int.Parse(Mainload.Zhen_now[i][ranom][2]) < 1500)
					{
						// A growthRate of 0 (lawGrowth of −1) adds nothing, so the change flag is
						// left alone.
						if (growthRate != 0)
						{
							Mainload.isFengdiDataChange = true;
						}
						// Growth = ceil(growthRate × pop / 50). For example, 400 with growthRate = 1 becomes
						// 408. The cap is checked before adding, so 1490 can reach 1520. A
						// population of 0 never grows.
						Mainload.Zhen_now[i][ranom][2] = (int.Parse(Mainload.Zhen_now[i][ranom][2]) + Mathf.CeilToInt(growthRate * ((float)int.Parse(Mainload.Zhen_now[i][ranom][2]) / 50f))).ToString();
					}
				}
				else if (Mainload.Cun_now[i].Count > 0)
				{
					int ranom2 = TrueRandom.GetRanom(Mainload.Cun_now[i].Count);
					// Villages use a cap of 500 instead of 1500. For example, 490 with growthRate
					// 1 adds ceil(9.8) = 10 and reaches exactly 500.
					if (int.Parse(Mainload.Cun_now[i][ranom2][2]) < 500)
					{
						if (growthRate != 0)
						{
							Mainload.isFengdiDataChange = true;
						}
						Mainload.Cun_now[i][ranom2][2] = (int.Parse(Mainload.Cun_now[i][ranom2][2]) + Mathf.CeilToInt(growthRate * ((float)int.Parse(Mainload.Cun_now[i][ranom2][2]) / 50f))).ToString();
					}
				}
			}
			else if (Mainload.Cun_now[i].Count > 0)
			{
				int ranom3 = TrueRandom.GetRanom(Mainload.Cun_now[i].Count);
				if (int.Parse(Mainload.Cun_now[i][ranom3][2]) < 500)
				{
					if (growthRate != 0)
					{
						Mainload.isFengdiDataChange = true;
					}
					Mainload.Cun_now[i][ranom3][2] = (int.Parse(Mainload.Cun_now[i][ranom3][2]) + Mathf.CeilToInt(growthRate * ((float)int.Parse(Mainload.Cun_now[i][ranom3][2]) / 50f))).ToString();
				}
			}
			else if (Mainload.Zhen_now[i].Count > 0)
			{
				int ranom4 = TrueRandom.GetRanom(Mainload.Zhen_now[i].Count);
				if (int.Parse(Mainload.Zhen_now[i][ranom4][2]) < 1500)
				{
					if (growthRate != 0)
					{
						Mainload.isFengdiDataChange = true;
					}
					Mainload.Zhen_now[i][ranom4][2] = (int.Parse(Mainload.Zhen_now[i][ranom4][2]) + Mathf.CeilToInt(growthRate * ((float)int.Parse(Mainload.Zhen_now[i][ranom4][2]) / 50f))).ToString();
				}
			}
			// Only the first '|' field of [2] is used here.
			string[] taxRates = Mainload.Fengdi_now[i][2].Split('|');
			// taxHappiness = (40 − 3 × first field of [2]) / 10, floored at 0. A value of 10 gives 1; 14
			// or more gives 0.
			float taxHappiness = (40f - (float.Parse(taxRates[0]) + float.Parse(taxRates[0]) + float.Parse(taxRates[0]))) / 10f;
			if (taxHappiness < 0f)
			{
				taxHappiness = 0f;
			}
			// When GetRanom(4) returns 0 to 3, the factor is 3 to 6. For example, no laws and a
			// tax field of 10 give taxHappiness 1 and a gain of 3 to 6.
			float happinessGain = (lawHappiness + taxHappiness) * (TrueRandom.GetRanom(4) + 3);
			// The happiness target follows the same pattern as growth, but as an even split. Its
			// result from FormulaData.YiBaiNumChange replaces column [3] of one random town or
			// village.
			if (TrueRandom.GetRanom(100) < 50)
			{
				if (Mainload.Zhen_now[i].Count > 0)
				{
					int ranom5 = TrueRandom.GetRanom(Mainload.Zhen_now[i].Count);
					Mainload.Zhen_now[i][ranom5][3] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[i][ranom5][3], happinessGain.ToString(), true);
				}
				else if (Mainload.Cun_now[i].Count > 0)
				{
					int ranom6 = TrueRandom.GetRanom(Mainload.Cun_now[i].Count);
					Mainload.Cun_now[i][ranom6][3] = FormulaData.YiBaiNumChange(Mainload.Cun_now[i][ranom6][3], happinessGain.ToString(), true);
				}
			}
			else if (Mainload.Cun_now[i].Count > 0)
			{
				int ranom7 = TrueRandom.GetRanom(Mainload.Cun_now[i].Count);
				Mainload.Cun_now[i][ranom7][3] = FormulaData.YiBaiNumChange(Mainload.Cun_now[i][ranom7][3], happinessGain.ToString(), true);
			}
			else if (Mainload.Zhen_now[i].Count > 0)
			{
				int ranom8 = TrueRandom.GetRanom(Mainload.Zhen_now[i].Count);
				Mainload.Zhen_now[i][ranom8][3] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[i][ranom8][3], happinessGain.ToString(), true);
			}
			// The result is either 0 or lawFarming, so half the time nothing is added. The same holds
			// for commerceGain below.
			float farmingGain = lawFarming * TrueRandom.GetRanom(2);
			if (farmingGain != 0f)
			{
				Mainload.isFengdiDataChange = true;
			}
			// The farming gain goes to column [5]. A town is tried first only on a 10 in 100 roll,
			// so villages receive it most of the time.
			if (TrueRandom.GetRanom(100) < 10)
			{
				if (Mainload.Zhen_now[i].Count > 0)
				{
					int ranom9 = TrueRandom.GetRanom(Mainload.Zhen_now[i].Count);
					Mainload.Zhen_now[i][ranom9][5] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[i][ranom9][5], farmingGain.ToString(), true);
				}
				else if (Mainload.Cun_now[i].Count > 0)
				{
					int ranom10 = TrueRandom.GetRanom(Mainload.Cun_now[i].Count);
					Mainload.Cun_now[i][ranom10][5] = FormulaData.YiBaiNumChange(Mainload.Cun_now[i][ranom10][5], farmingGain.ToString(), true);
				}
			}
			else if (Mainload.Cun_now[i].Count > 0)
			{
				int ranom11 = TrueRandom.GetRanom(Mainload.Cun_now[i].Count);
				Mainload.Cun_now[i][ranom11][5] = FormulaData.YiBaiNumChange(Mainload.Cun_now[i][ranom11][5], farmingGain.ToString(), true);
			}
			else if (Mainload.Zhen_now[i].Count > 0)
			{
				int ranom12 = TrueRandom.GetRanom(Mainload.Zhen_now[i].Count);
				Mainload.Zhen_now[i][ranom12][5] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[i][ranom12][5], farmingGain.ToString(), true);
			}
			float commerceGain = lawCommerce * TrueRandom.GetRanom(2);
			if (commerceGain != 0f)
			{
				Mainload.isFengdiDataChange = true;
			}
			// The commerce gain goes to column [4], and here a town is tried first on a 90 in 100
			// roll.
			if (TrueRandom.GetRanom(100) < 90)
			{
				if (Mainload.Zhen_now[i].Count > 0)
				{
					int ranom13 = TrueRandom.GetRanom(Mainload.Zhen_now[i].Count);
					Mainload.Zhen_now[i][ranom13][4] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[i][ranom13][4], commerceGain.ToString(), true);
				}
				else if (Mainload.Cun_now[i].Count > 0)
				{
					int ranom14 = TrueRandom.GetRanom(Mainload.Cun_now[i].Count);
					Mainload.Cun_now[i][ranom14][4] = FormulaData.YiBaiNumChange(Mainload.Cun_now[i][ranom14][4], commerceGain.ToString(), true);
				}
			}
			else if (Mainload.Cun_now[i].Count > 0)
			{
				int ranom15 = TrueRandom.GetRanom(Mainload.Cun_now[i].Count);
				Mainload.Cun_now[i][ranom15][4] = FormulaData.YiBaiNumChange(Mainload.Cun_now[i][ranom15][4], commerceGain.ToString(), true);
			}
			else if (Mainload.Zhen_now[i].Count > 0)
			{
				int ranom16 = TrueRandom.GetRanom(Mainload.Zhen_now[i].Count);
				Mainload.Zhen_now[i][ranom16][4] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[i][ranom16][4], commerceGain.ToString(), true);
			}
			// The totals are taken after this update's growth and gains, so FengdiGetCoins sees
			// the new values. A land with no settlements passes 0 for all three.
			int populationTotal = 0;
			float farmingTotal = 0f;
			float commerceTotal = 0f;
			for (int k = 0; k < Mainload.Cun_now[i].Count; k++)
			{
				populationTotal += int.Parse(Mainload.Cun_now[i][k][2]);
				farmingTotal += float.Parse(Mainload.Cun_now[i][k][5]);
				commerceTotal += float.Parse(Mainload.Cun_now[i][k][4]);
			}
			for (int l = 0; l < Mainload.Zhen_now[i].Count; l++)
			{
				populationTotal += int.Parse(Mainload.Zhen_now[i][l][2]);
				farmingTotal += float.Parse(Mainload.Zhen_now[i][l][5]);
				commerceTotal += float.Parse(Mainload.Zhen_now[i][l][4]);
			}
			FormulaData.ChangeCoins(FormulaData.FengdiGetCoins(i, populationTotal, farmingTotal, commerceTotal));
			// Set by the first farm offer in this land and checked by the fixed-date conditions
			// below. It is reset for each land.
			bool farmOffered = false;
			// m also indexes ZhuangTou_now[i][m], the head rows belonging to this farm.
			for (int m = 0; m < Mainload.NongZ_now[i].Count; m++)
			{
				// Farms with [0] of "-1" are simulated in full. In the other branches [0] is read
				// as a ShiJia_Now index.
				if (Mainload.NongZ_now[i][m][0] == "-1")
				{
					// Only land 0 counts toward playerFarmArea.
					if (i == 0)
					{
						playerFarmArea += int.Parse(Mainload.NongZ_now[i][m][5]);
					}
					// The head row whose [0] equals the farm's [16] supplies the bonus from its
					// [4]. The same row's [5] becomes the harvest threshold further down.
					float stewardBonus = 0f;
					// stewardBonus is 0 when no head row matches [16].
					for (int n = 0; n < Mainload.ZhuangTou_now[i][m].Count; n++)
					{
						if (Mainload.ZhuangTou_now[i][m][n][0] == Mainload.NongZ_now[i][m][16])
						{
							stewardBonus = float.Parse(Mainload.ZhuangTou_now[i][m][n][4]);
							break;
						}
					}
					// Column [24] holds three tenant counts as "a|b|c", and [7] is the limit.
					// Below the limit an arrival is rolled, above it one tenant leaves, and at
					// exactly the limit neither happens.
					if (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[0]) + int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[1]) + int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[2]) < int.Parse(Mainload.NongZ_now[i][m][7]))
					{
						// Arrival score = ([10] + [11] + 2×[12] + 0.7×stewardBonus) × (10 − [3])² / 100.
						// For example, 10, 10, 5 and stewardBonus = 10 give 37; with [3] = 2 that becomes
						// 37 × 0.64 ≈ 23.7, so a roll out of 60 succeeds about 24 times in 60. A
						// [3] of 10 makes the score 0, so no tenant ever arrives.
						if (TrueRandom.GetRanom(60) < (float.Parse(Mainload.NongZ_now[i][m][10]) + float.Parse(Mainload.NongZ_now[i][m][11]) + float.Parse(Mainload.NongZ_now[i][m][12]) * 2f + stewardBonus * 0.7f) * ((10f - float.Parse(Mainload.NongZ_now[i][m][3])) * (10f - float.Parse(Mainload.NongZ_now[i][m][3])) / 100f))
						{
							// Only when the player is in scene "Z|i|m" for this very farm and no
							// build or ShiFei mode is active does PLNQCanShowNow rise, capped at
							// MemberQShowNum[1].
							if (!Mainload.isBuildEdit && !Mainload.isBuildMode && !Mainload.isShiFeiMode && Mainload.SceneID.Split('|')[0] == "Z" && int.Parse(Mainload.SceneID.Split('|')[1]) == i && int.Parse(Mainload.SceneID.Split('|')[2]) == m)
							{
								Mainload.PLNQCanShowNow++;
								if (Mainload.PLNQCanShowNow > Mainload.MemberQShowNum[1])
								{
									Mainload.PLNQCanShowNow = Mainload.MemberQShowNum[1];
								}
							}
							// The mode argument 0 picks which count rises. A result other than 0,
							// 1 or 2 changes nothing, although the scene counters above may
							// already have moved.
							int arrivingClass = FormulaData.NongHuComeClass(Mainload.NongZ_now[i][m][26], Mainload.NongZ_now[i][m][24], 0);
							if (arrivingClass == 0)
							{
								if (Mainload.SceneID.Split('|')[0] == "Z")
								{
									Mainload.LastNonghuNum_Open[0]++;
								}
								// For example, "3|1|0" becomes "4|1|0". LastNonghuNum_Open is
								// counted only while the scene id starts with "Z".
								Mainload.NongZ_now[i][m][24] = int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[0]) + 1 + "|" + Mainload.NongZ_now[i][m][24].Split('|')[1] + "|" + Mainload.NongZ_now[i][m][24].Split('|')[2];
							}
							else if (arrivingClass == 1)
							{
								if (Mainload.SceneID.Split('|')[0] == "Z")
								{
									Mainload.LastNonghuNum_Open[1]++;
								}
								Mainload.NongZ_now[i][m][24] = Mainload.NongZ_now[i][m][24].Split('|')[0] + "|" + (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[1]) + 1) + "|" + Mainload.NongZ_now[i][m][24].Split('|')[2];
							}
							else if (arrivingClass == 2)
							{
								if (Mainload.SceneID.Split('|')[0] == "Z")
								{
									Mainload.LastNonghuNum_Open[2]++;
								}
								Mainload.NongZ_now[i][m][24] = Mainload.NongZ_now[i][m][24].Split('|')[0] + "|" + Mainload.NongZ_now[i][m][24].Split('|')[1] + "|" + (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[2]) + 1);
							}
						}
					}
					else if (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[0]) + int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[1]) + int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[2]) > int.Parse(Mainload.NongZ_now[i][m][7]))
					{
						// Removals over the limit are skipped while this farm is the open scene.
						// Each update removes at most one tenant, of the class chosen with mode 1,
						// and only if that count is above 0.
						bool isViewed = false;
						if (Mainload.SceneID.Split('|')[0] == "Z" && Mainload.SceneID.Split('|')[1] == i.ToString() && Mainload.SceneID.Split('|')[2] == m.ToString())
						{
							isViewed = true;
						}
						if (!isViewed)
						{
							int leavingClass = FormulaData.NongHuComeClass(Mainload.NongZ_now[i][m][26], Mainload.NongZ_now[i][m][24], 1);
							if (leavingClass == 0)
							{
								if (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[0]) > 0)
								{
									Mainload.NongZ_now[i][m][24] = int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[0]) - 1 + "|" + Mainload.NongZ_now[i][m][24].Split('|')[1] + "|" + Mainload.NongZ_now[i][m][24].Split('|')[2];
								}
							}
							else if (leavingClass == 1)
							{
								if (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[1]) > 0)
								{
									Mainload.NongZ_now[i][m][24] = Mainload.NongZ_now[i][m][24].Split('|')[0] + "|" + (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[1]) - 1) + "|" + Mainload.NongZ_now[i][m][24].Split('|')[2];
								}
							}
							else if (leavingClass == 2 && int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[2]) > 0)
							{
								Mainload.NongZ_now[i][m][24] = Mainload.NongZ_now[i][m][24].Split('|')[0] + "|" + Mainload.NongZ_now[i][m][24].Split('|')[1] + "|" + (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[2]) - 1);
							}
						}
					}
					// This uses the same score as arrival but compares with '>', so it also runs
					// in updates where a tenant just arrived or the farm is at its limit. With a
					// score of 23.7, rolls 24 to 59 trigger it, 36 times in 60. A score of 59 or
					// more stops it entirely.
					if (TrueRandom.GetRanom(60) > (float.Parse(Mainload.NongZ_now[i][m][10]) + float.Parse(Mainload.NongZ_now[i][m][11]) + float.Parse(Mainload.NongZ_now[i][m][12]) * 2f + stewardBonus * 0.7f) * ((10f - float.Parse(Mainload.NongZ_now[i][m][3])) * (10f - float.Parse(Mainload.NongZ_now[i][m][3])) / 100f))
					{
						bool isViewedNow = false;
						if (Mainload.SceneID.Split('|')[0] == "Z" && Mainload.SceneID.Split('|')[1] == i.ToString() && Mainload.SceneID.Split('|')[2] == m.ToString())
						{
							isViewedNow = true;
						}
						if (!isViewedNow)
						{
							// Rolls 0–5 aim at the first count, 6–8 at the second and 9 at the
							// third. An empty first count falls through to the second and then the
							// third, and an empty second falls through to the third. A 9 on an
							// empty third removes nothing. For example, "0|2|1" with a roll of 3
							// becomes "0|1|1".
							int leaveRoll = TrueRandom.GetRanom(10);
							bool tenantRemoved = false;
							if (leaveRoll == 0 || leaveRoll == 1 || leaveRoll == 2 || leaveRoll == 3 || leaveRoll == 4 || leaveRoll == 5)
							{
								if (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[0]) > 0)
								{
									Mainload.NongZ_now[i][m][24] = int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[0]) - 1 + "|" + Mainload.NongZ_now[i][m][24].Split('|')[1] + "|" + Mainload.NongZ_now[i][m][24].Split('|')[2];
									tenantRemoved = true;
								}
							}
							if ((leaveRoll == 6 || leaveRoll == 7 || leaveRoll == 8 || !tenantRemoved) && int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[1]) > 0)
							{
								Mainload.NongZ_now[i][m][24] = Mainload.NongZ_now[i][m][24].Split('|')[0] + "|" + (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[1]) - 1) + "|" + Mainload.NongZ_now[i][m][24].Split('|')[2];
								tenantRemoved = true;
							}
							if ((leaveRoll == 9 || !tenantRemoved) && int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[2]) > 0)
							{
								Mainload.NongZ_now[i][m][24] = Mainload.NongZ_now[i][m][24].Split('|')[0] + "|" + Mainload.NongZ_now[i][m][24].Split('|')[1] + "|" + (int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[2]) - 1);
							}
						}
					}
					// The harvest and the shift of [18]–[23] below run only when Time_now[1] is
					// 12. In every other update the loop moves on to the next farm here.
					if (Mainload.Time_now[1] != 12)
					{
						continue;
					}
					// Without a head ([16] is "null") the else branch only clears the per-entry
					// counters, and nothing is harvested.
					if (Mainload.NongZ_now[i][m][16] != "null")
					{
						int stewardThreshold = 100;
						int stewardIndex = 0;
						while (stewardIndex < Mainload.ZhuangTou_now[i][m].Count)
						{
							if (Mainload.ZhuangTou_now[i][m][stewardIndex][0] == Mainload.NongZ_now[i][m][16])
							{
								stewardThreshold = int.Parse(Mainload.ZhuangTou_now[i][m][stewardIndex][5]);
								break;
							}
							stewardIndex++;
						}
						// Each '|' entry of [14] is '@' fields: [0] id, [1] and [2] inputs to the
						// output formula, [3] type "0", "1" or "2", [4] workers needed, and [5] an
						// amount subtracted from the output.
						string[] outputEntries = Mainload.NongZ_now[i][m][14].Split('|');
						string keptList = "null";
						string divertedList = "null";
						string resetList = "null";
						// Each type draws on its own tenant count as a pool, in list order. For
						// example, a pool of 5 with entries needing 3 and 4 gives the first its
						// full output, the second 2/4 of its output, and any later entry of that
						// type nothing, because the pool is then 0.
						float plantWorkers = int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[0]);
						float animalWorkers = int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[1]);
						float workshopWorkers = int.Parse(Mainload.NongZ_now[i][m][24].Split('|')[2]);
						if (Mainload.NongZ_now[i][m][14] != "null")
						{
							for (int entryIndex = 0; entryIndex < outputEntries.Length; entryIndex++)
							{
								float keepShare = 1f;
								// stewardThreshold is 100 when no matching head row is found, so GetRanom(70)
								// never exceeds it and nothing is diverted. Otherwise 0–19% of
								// each output goes to [9] instead of [15].
								if (TrueRandom.GetRanom(70) > stewardThreshold)
								{
									keepShare = 1f - (float)TrueRandom.GetRanom(20) / 100f;
								}
								int keptAmount = 0;
								int divertedAmount = 0;
								string resetEntry;
								// Entries with ids of 10000 or more, or with another type, yield
								// nothing, but they are still reset below.
								if (outputEntries[entryIndex].Split('@')[3] == "0" && int.Parse(outputEntries[entryIndex].Split('@')[0]) < 10000)
								{
									if (plantWorkers >= float.Parse(outputEntries[entryIndex].Split('@')[4]))
									{
										plantWorkers -= float.Parse(outputEntries[entryIndex].Split('@')[4]);
										keptAmount = Mathf.RoundToInt((FormulaData.NongZZhongZhiOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), float.Parse(outputEntries[entryIndex].Split('@')[2]), int.Parse(Mainload.NongZ_now[i][m][3])) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * keepShare);
										divertedAmount = Mathf.RoundToInt((FormulaData.NongZZhongZhiOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), float.Parse(outputEntries[entryIndex].Split('@')[2]), int.Parse(Mainload.NongZ_now[i][m][3])) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * (1f - keepShare));
									}
									else
									{
										float plantShare = plantWorkers / float.Parse(outputEntries[entryIndex].Split('@')[4]);
										keptAmount = Mathf.RoundToInt((FormulaData.NongZZhongZhiOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), float.Parse(outputEntries[entryIndex].Split('@')[2]), int.Parse(Mainload.NongZ_now[i][m][3])) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * plantShare * keepShare);
										divertedAmount = Mathf.RoundToInt((FormulaData.NongZZhongZhiOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), float.Parse(outputEntries[entryIndex].Split('@')[2]), int.Parse(Mainload.NongZ_now[i][m][3])) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * plantShare * (1f - keepShare));
										plantWorkers = 0f;
									}
								}
								else if (outputEntries[entryIndex].Split('@')[3] == "1" && int.Parse(outputEntries[entryIndex].Split('@')[0]) < 10000)
								{
									// Animal entries with id "1" or "284" give full output without
									// needing or using any workers.
									if (animalWorkers >= float.Parse(outputEntries[entryIndex].Split('@')[4]) || outputEntries[entryIndex].Split('@')[0] == "1" || outputEntries[entryIndex].Split('@')[0] == "284")
									{
										if (outputEntries[entryIndex].Split('@')[0] != "1" && outputEntries[entryIndex].Split('@')[0] != "284")
										{
											animalWorkers -= float.Parse(outputEntries[entryIndex].Split('@')[4]);
										}
										keptAmount = Mathf.RoundToInt((FormulaData.NongZAniamalOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), int.Parse(Mainload.NongZ_now[i][m][3]), 1) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * keepShare);
										divertedAmount = Mathf.RoundToInt((FormulaData.NongZAniamalOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), int.Parse(Mainload.NongZ_now[i][m][3]), 1) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * (1f - keepShare));
									}
									else
									{
										float animalShare = animalWorkers / float.Parse(outputEntries[entryIndex].Split('@')[4]);
										keptAmount = Mathf.RoundToInt((FormulaData.NongZAniamalOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), int.Parse(Mainload.NongZ_now[i][m][3]), 1) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * animalShare * keepShare);
										divertedAmount = Mathf.RoundToInt((FormulaData.NongZAniamalOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), int.Parse(Mainload.NongZ_now[i][m][3]), 1) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * animalShare * (1f - keepShare));
										animalWorkers = 0f;
									}
								}
								else if (outputEntries[entryIndex].Split('@')[3] == "2" && int.Parse(outputEntries[entryIndex].Split('@')[0]) < 10000)
								{
									if (workshopWorkers >= float.Parse(outputEntries[entryIndex].Split('@')[4]))
									{
										workshopWorkers -= float.Parse(outputEntries[entryIndex].Split('@')[4]);
										keptAmount = Mathf.RoundToInt((FormulaData.NongZZuoFangOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), int.Parse(Mainload.NongZ_now[i][m][3]), 1) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * keepShare);
										divertedAmount = Mathf.RoundToInt((FormulaData.NongZZuoFangOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), int.Parse(Mainload.NongZ_now[i][m][3]), 1) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * (1f - keepShare));
									}
									else
									{
										float workshopShare = workshopWorkers / float.Parse(outputEntries[entryIndex].Split('@')[4]);
										keptAmount = Mathf.RoundToInt((FormulaData.NongZZuoFangOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), int.Parse(Mainload.NongZ_now[i][m][3]), 1) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * workshopShare * keepShare);
										divertedAmount = Mathf.RoundToInt((FormulaData.NongZZuoFangOut(int.Parse(outputEntries[entryIndex].Split('@')[1]), int.Parse(Mainload.NongZ_now[i][m][3]), 1) - int.Parse(outputEntries[entryIndex].Split('@')[5])) * workshopShare * (1f - keepShare));
										workshopWorkers = 0f;
									}
								}
								// Only positive amounts are listed, as "id@amount". When every
								// entry yields 0, [15] becomes "null".
								if (keptAmount > 0)
								{
									string keptEntry = outputEntries[entryIndex].Split('@')[0] + "@" + keptAmount;
									keptList = ((!(keptList == "null")) ? (keptList + "|" + keptEntry) : keptEntry);
								}
								if (divertedAmount > 0)
								{
									string divertedEntry = outputEntries[entryIndex].Split('@')[0] + "@" + divertedAmount;
									divertedList = ((!(divertedList == "null")) ? (divertedList + "|" + divertedEntry) : divertedEntry);
								}
								// The reset copy keeps the first five fields and sets [5] to 0.
								resetEntry = outputEntries[entryIndex].Split('@')[0] + "@" + outputEntries[entryIndex].Split('@')[1] + "@" + outputEntries[entryIndex].Split('@')[2] + "@" + outputEntries[entryIndex].Split('@')[3] + "@" + outputEntries[entryIndex].Split('@')[4] + "@0";
								resetList = ((!(resetList == "null")) ? (resetList + "|" + resetEntry) : resetEntry);
							}
							// All three columns are overwritten, not appended. The previous [15]
							// and [9] are replaced even when the new lists are "null".
							Mainload.NongZ_now[i][m][15] = keptList;
							Mainload.NongZ_now[i][m][14] = resetList;
							Mainload.NongZ_now[i][m][9] = divertedList;
							// A farm is reported only when some output was kept, not when all of
							// it was diverted.
							if (keptList != "null")
							{
								if (harvestedFarms == "null")
								{
									harvestedFarms = i + "@" + m;
								}
								else
								{
									harvestedFarms = harvestedFarms + "|" + i + "@" + m;
								}
							}
						}
					}
					else
					{
						// Farms with no head keep their entries but have every [5] set back to 0.
						string[] unmanagedEntries = Mainload.NongZ_now[i][m][14].Split('|');
						string unmanagedList = "null";
						if (Mainload.NongZ_now[i][m][14] != "null")
						{
							for (int unmanagedIndex = 0; unmanagedIndex < unmanagedEntries.Length; unmanagedIndex++)
							{
								string unmanagedEntry = unmanagedEntries[unmanagedIndex].Split('@')[0] + "@" + unmanagedEntries[unmanagedIndex].Split('@')[1] + "@" + unmanagedEntries[unmanagedIndex].Split('@')[2] + "@" + unmanagedEntries[unmanagedIndex].Split('@')[3] + "@" + unmanagedEntries[unmanagedIndex].Split('@')[4] + "@0";
								unmanagedList = ((!(unmanagedList == "null")) ? (unmanagedList + "|" + unmanagedEntry) : unmanagedEntry);
							}
							Mainload.NongZ_now[i][m][14] = unmanagedList;
						}
					}
					// Columns [18] to [23] form a queue of "id@x@y" effects. Entries in [18] are
					// applied through AddOrRemoveOutSpeed_NongZ with a final argument of 1, then
					// every slot moves down one, so an entry placed in [23] is applied on the
					// sixth pass.
					if (Mainload.NongZ_now[i][m][18] != "null")
					{
						string[] dueEffects = Mainload.NongZ_now[i][m][18].Split('|');
						for (int effectIndex = 0; effectIndex < dueEffects.Length; effectIndex++)
						{
							FormulaData.AddOrRemoveOutSpeed_NongZ(i, m, int.Parse(dueEffects[effectIndex].Split('@')[0]), 0, float.Parse(dueEffects[effectIndex].Split('@')[2]), int.Parse(dueEffects[effectIndex].Split('@')[1]), 1);
						}
					}
					Mainload.NongZ_now[i][m][18] = Mainload.NongZ_now[i][m][19];
					Mainload.NongZ_now[i][m][19] = Mainload.NongZ_now[i][m][20];
					Mainload.NongZ_now[i][m][20] = Mainload.NongZ_now[i][m][21];
					Mainload.NongZ_now[i][m][21] = Mainload.NongZ_now[i][m][22];
					Mainload.NongZ_now[i][m][22] = Mainload.NongZ_now[i][m][23];
					Mainload.NongZ_now[i][m][23] = "null";
				}
				else if (Mainload.NongZ_now[i][m][8] == "0")
				{
					int extraFarms = Mainload.NongzHaveData.Count - 1;
					if (extraFarms < 0)
					{
						extraFarms = 0;
					}
					// The random chance is 2 in (800 + 400 × extraFarms); with 3 entries in
					// NongzHaveData it is 2 in 1600. The fixed Time_now pairs force an offer while
					// NongzHaveData is below the listed size. farmOffered limits offers to one per land
					// per update.
					if (TrueRandom.GetRanom(800 + 400 * extraFarms) < 2
						|| (Mainload.Time_now[0] == 5 && Mainload.Time_now[1] == 2 && Mainload.NongzHaveData.Count < 2 && !farmOffered)
						|| (Mainload.Time_now[0] == 7 && Mainload.Time_now[1] == 3 && Mainload.NongzHaveData.Count < 2 && !farmOffered)
						|| (Mainload.Time_now[0] == 10 && Mainload.Time_now[1] == 4 && Mainload.NongzHaveData.Count < 3 && !farmOffered)
						|| (Mainload.Time_now[0] == 13 && Mainload.Time_now[1] == 5 && Mainload.NongzHaveData.Count < 3 && !farmOffered)
						|| (Mainload.Time_now[0] == 17 && Mainload.Time_now[1] == 3 && Mainload.NongzHaveData.Count < 4 && !farmOffered)
						|| (Mainload.Time_now[0] == 21 && Mainload.Time_now[1] == 7 && Mainload.NongzHaveData.Count < 4 && !farmOffered)
						|| (Mainload.Time_now[0] == 26 && Mainload.Time_now[1] == 6 && Mainload.NongzHaveData.Count < 5 && !farmOffered)
						|| (Mainload.Time_now[0] == 31 && Mainload.Time_now[1] == 8 && Mainload.NongzHaveData.Count < 5 && !farmOffered)
						|| (Mainload.Time_now[0] == 37 && Mainload.Time_now[1] == 9 && Mainload.NongzHaveData.Count < 6 && !farmOffered)
						|| (Mainload.Time_now[0] == 43 && Mainload.Time_now[1] == 10 && Mainload.NongzHaveData.Count < 6 && !farmOffered)
						|| (Mainload.Time_now[0] == 50 && Mainload.Time_now[1] == 8 && Mainload.NongzHaveData.Count < 7 && !farmOffered)
						|| (Mainload.Time_now[0] == 58 && Mainload.Time_now[1] == 3 && Mainload.NongzHaveData.Count < 7 && !farmOffered))
					{
						farmOffered = true;
						// At 20 or more, no farm is offered, but farmOffered stays set, so no other farm
						// in this land is tried this update.
						if (extraFarms >= 20)
						{
							continue;
						}
						Mainload.NongZ_now[i][m][8] = "1";
						Mainload.Event_Tip.Add(new List<string>
						{
							"0", "null", AllText.Text_UIA[368][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(Mainload.NongZ_now[i][m][0]), false)), "0"
						});
					}
					continue;
				}
				else if (Mainload.NongZ_now[i][m][8] == "1" && TrueRandom.GetRanom(300) < 1 && (i > 0 || (i == 0 && Mainload.NongZ_now[i][m][4] != Mainload.FamilyData[0])))
				{
					// For other farms with [8] of "1" there is a 1 in 300 chance each update that
					// [0] moves to a random ShiJia_Now index and [8] goes back to "0". Land 0
					// farms whose [4] equals FamilyData[0] are excluded. Drawing the same owner
					// changes nothing.
					int oldOwner = int.Parse(Mainload.NongZ_now[i][m][0]);
					int newOwner = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
					if (oldOwner != newOwner)
					{
						Mainload.NongZ_now[i][m][8] = "0";
						Mainload.NongZ_now[i][m][0] = newOwner.ToString();
						Mainload.Event_Tip.Add(new List<string>
						{
							"0", "null", AllText.Text_UIA[369][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(oldOwner, false)).Replace("$", FormulaData.GetShijiaName(newOwner, false)), "0"
						});
					}
				}
			}
			for (int mineIndex = 0; mineIndex < Mainload.Kuang_now[i].Count; mineIndex++)
			{
				// A mine with [0] of "-1" is run here. [2] is the remaining reserve, [7] the
				// stored output, and [3] × [4] the coin cost charged each update.
				if (Mainload.Kuang_now[i][mineIndex][0] == "-1")
				{
					if (int.Parse(Mainload.Kuang_now[i][mineIndex][2]) > 0)
					{
						string outputPropId = Mainload.AllKuangdata[int.Parse(Mainload.Kuang_now[i][mineIndex][1])][3];
						int mineOutput = FormulaData.KuangOutSpeed(i, mineIndex);
						// The output can never exceed the reserve, so the reserve stops at 0.
						if (mineOutput > int.Parse(Mainload.Kuang_now[i][mineIndex][2]))
						{
							mineOutput = int.Parse(Mainload.Kuang_now[i][mineIndex][2]);
						}
						Mainload.Kuang_now[i][mineIndex][2] = (int.Parse(Mainload.Kuang_now[i][mineIndex][2]) - mineOutput).ToString();
						if (FormulaData.GetCoinsNum() >= int.Parse(Mainload.Kuang_now[i][mineIndex][3]) * int.Parse(Mainload.Kuang_now[i][mineIndex][4]))
						{
							FormulaData.ChangeCoins(-(int.Parse(Mainload.Kuang_now[i][mineIndex][3]) * int.Parse(Mainload.Kuang_now[i][mineIndex][4])));
						}
						else
						{
							// When coins fall short, the output drops by the shortfall divided by
							// the price of the output item in AllPropdata. For example, a cost of
							// 150, 90 coins and a price of 4 remove ceil(60 / 4) = 15 units.
							int outputShortfall = Mathf.CeilToInt((int.Parse(Mainload.Kuang_now[i][mineIndex][3]) * int.Parse(Mainload.Kuang_now[i][mineIndex][4]) - FormulaData.GetCoinsNum()) / float.Parse(Mainload.AllPropdata[int.Parse(outputPropId)][0]));
							mineOutput -= outputShortfall;
						}
						// An emptied reserve sets [3] to "0", so later updates charge nothing.
						// Otherwise KuangRenGo is called for the mine.
						if (int.Parse(Mainload.Kuang_now[i][mineIndex][2]) <= 0)
						{
							Mainload.Kuang_now[i][mineIndex][3] = "0";
						}
						else
						{
							FormulaData.KuangRenGo(i, mineIndex);
						}
						Mainload.Kuang_now[i][mineIndex][7] = (int.Parse(Mainload.Kuang_now[i][mineIndex][7]) + mineOutput).ToString();
					}
				}
				else
				{
					// Mines of other owners lose 50 to 99 of reserve each update. Their [6]
					// switches to "1" with a 2 in 100 chance, then back to "0" with 20 in 100, and
					// the switch back gives [0] a random ShiJia_Now index.
					Mainload.Kuang_now[i][mineIndex][2] = (int.Parse(Mainload.Kuang_now[i][mineIndex][2]) - (TrueRandom.GetRanom(50) + 50)).ToString();
					if (Mainload.Kuang_now[i][mineIndex][6] == "0")
					{
						if (TrueRandom.GetRanom(100) < 2)
						{
							Mainload.Kuang_now[i][mineIndex][6] = "1";
						}
					}
					else if (Mainload.Kuang_now[i][mineIndex][6] == "1" && TrueRandom.GetRanom(100) < 20)
					{
						Mainload.Kuang_now[i][mineIndex][6] = "0";
						Mainload.Kuang_now[i][mineIndex][0] = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count).ToString();
					}
				}
				// A mine is removed once both reserve and stored output are at or below 0. The
				// index steps back so the row that shifts into this slot is not skipped.
				if (int.Parse(Mainload.Kuang_now[i][mineIndex][2]) <= 0 && int.Parse(Mainload.Kuang_now[i][mineIndex][7]) <= 0)
				{
					Mainload.Kuang_now[i].RemoveAt(mineIndex);
					mineIndex--;
				}
			}
			for (int hillIndex = 0; hillIndex < Mainload.Shan_now[i].Count; hillIndex++)
			{
				// A hill with [2] of "1" is being worked. [4] is the remaining work, reduced by
				// ReduceWorkNumForDiXing of the two worker counts in [3], and YaoYiDeadRen then
				// replaces those counts.
				if (Mainload.Shan_now[i][hillIndex][2] == "1")
				{
					Mainload.Shan_now[i][hillIndex][4] = (int.Parse(Mainload.Shan_now[i][hillIndex][4]) - FormulaData.ReduceWorkNumForDiXing(int.Parse(Mainload.Shan_now[i][hillIndex][3].Split('|')[0]) + int.Parse(Mainload.Shan_now[i][hillIndex][3].Split('|')[1]))).ToString();
					Mainload.Shan_now[i][hillIndex][3] = FormulaData.YaoYiDeadRen(Mainload.Shan_now[i][hillIndex][3]);
					if (int.Parse(Mainload.Shan_now[i][hillIndex][4]) <= 0)
					{
						// The worker counts are read after YaoYiDeadRen, so only the remaining
						// workers are returned: the second count through RenBack_FengDi and the
						// first added to NuLiNum. The hill becomes a Kong_now tile with data from
						// CreateFeiWoData(0, …), and achievement entry 27 is added.
						FormulaData.RenBack_FengDi(i, int.Parse(Mainload.Shan_now[i][hillIndex][3].Split('|')[1]));
						Mainload.NuLiNum += int.Parse(Mainload.Shan_now[i][hillIndex][3].Split('|')[0]);
						Mainload.Kong_now[i].Add(new List<string>
						{
							Mainload.Shan_now[i][hillIndex][0],
							Mainload.Shan_now[i][hillIndex][1],
							"0",
							"0",
							"0",
							FormulaData.CreateFeiWoData(0, int.Parse(Mainload.Shan_now[i][hillIndex][1]))
						});
						Mainload.Shan_now[i].RemoveAt(hillIndex);
						Mainload.AchDataUpdate.Add(new List<int>
						{
							27,
							1
						});
						hillIndex--;
					}
					else if (int.Parse(Mainload.Shan_now[i][hillIndex][3].Split('|')[0]) + int.Parse(Mainload.Shan_now[i][hillIndex][3].Split('|')[1]) <= 0)
					{
						Mainload.Shan_now[i][hillIndex][2] = "0";
					}
				}
				else if (TrueRandom.GetRanom(10) < 4)
				{
					// Idle hills change with a 4 in 10 chance. [5] moves by 20 to 50, in steps of
					// 10, toward LiuMinNum_Shan: up when below it, otherwise down.
					if (int.Parse(Mainload.Shan_now[i][hillIndex][5]) < int.Parse(FormulaData.LiuMinNum_Shan()))
					{
						Mainload.Shan_now[i][hillIndex][5] = (int.Parse(Mainload.Shan_now[i][hillIndex][5]) + (TrueRandom.GetRanom(4) + 2) * 10).ToString();
					}
					else
					{
						Mainload.Shan_now[i][hillIndex][5] = (int.Parse(Mainload.Shan_now[i][hillIndex][5]) - (TrueRandom.GetRanom(4) + 2) * 10).ToString();
					}
				}
			}
			for (int lakeIndex = 0; lakeIndex < Mainload.Hu_Now[i].Count; lakeIndex++)
			{
				// Lakes with [2] of "2" follow the same work steps as hills. They turn into
				// Kong_now tiles using CreateFeiWoData(1, …) and add achievement entry 26.
				if (Mainload.Hu_Now[i][lakeIndex][2] == "2")
				{
					Mainload.Hu_Now[i][lakeIndex][4] = (int.Parse(Mainload.Hu_Now[i][lakeIndex][4]) - FormulaData.ReduceWorkNumForDiXing(int.Parse(Mainload.Hu_Now[i][lakeIndex][3].Split('|')[0]) + int.Parse(Mainload.Hu_Now[i][lakeIndex][3].Split('|')[1]))).ToString();
					Mainload.Hu_Now[i][lakeIndex][3] = FormulaData.YaoYiDeadRen(Mainload.Hu_Now[i][lakeIndex][3]);
					if (int.Parse(Mainload.Hu_Now[i][lakeIndex][4]) <= 0)
					{
						FormulaData.RenBack_FengDi(i, int.Parse(Mainload.Hu_Now[i][lakeIndex][3].Split('|')[1]));
						Mainload.NuLiNum += int.Parse(Mainload.Hu_Now[i][lakeIndex][3].Split('|')[0]);
						Mainload.Kong_now[i].Add(new List<string>
						{
							Mainload.Hu_Now[i][lakeIndex][0],
							Mainload.Hu_Now[i][lakeIndex][1],
							"0",
							"0",
							"0",
							FormulaData.CreateFeiWoData(1, int.Parse(Mainload.Hu_Now[i][lakeIndex][1]))
						});
						Mainload.Hu_Now[i].RemoveAt(lakeIndex);
						Mainload.AchDataUpdate.Add(new List<int>
						{
							26,
							1
						});
						lakeIndex--;
					}
					else if (int.Parse(Mainload.Hu_Now[i][lakeIndex][3].Split('|')[0]) + int.Parse(Mainload.Hu_Now[i][lakeIndex][3].Split('|')[1]) <= 0)
					{
						Mainload.Hu_Now[i][lakeIndex][2] = "0";
					}
				}
			}
			for (int forestIndex = 0; forestIndex < Mainload.Sen_Now[i].Count; forestIndex++)
			{
				// Forests with [2] of "6" follow the same work steps. They turn into Kong_now
				// tiles using CreateFeiWoData(1, …), and no achievement entry is added.
				if (Mainload.Sen_Now[i][forestIndex][2] == "6")
				{
					Mainload.Sen_Now[i][forestIndex][4] = (int.Parse(Mainload.Sen_Now[i][forestIndex][4]) - FormulaData.ReduceWorkNumForDiXing(int.Parse(Mainload.Sen_Now[i][forestIndex][3].Split('|')[0]) + int.Parse(Mainload.Sen_Now[i][forestIndex][3].Split('|')[1]))).ToString();
					Mainload.Sen_Now[i][forestIndex][3] = FormulaData.YaoYiDeadRen(Mainload.Sen_Now[i][forestIndex][3]);
					if (int.Parse(Mainload.Sen_Now[i][forestIndex][4]) <= 0)
					{
						FormulaData.RenBack_FengDi(i, int.Parse(Mainload.Sen_Now[i][forestIndex][3].Split('|')[1]));
						Mainload.NuLiNum += int.Parse(Mainload.Sen_Now[i][forestIndex][3].Split('|')[0]);
						Mainload.Kong_now[i].Add(new List<string>
						{
							Mainload.Sen_Now[i][forestIndex][0],
							Mainload.Sen_Now[i][forestIndex][1],
							"0",
							"0",
							"0",
							FormulaData.CreateFeiWoData(1, int.Parse(Mainload.Sen_Now[i][forestIndex][1]))
						});
						Mainload.Sen_Now[i].RemoveAt(forestIndex);
						forestIndex--;
					}
					else if (int.Parse(Mainload.Sen_Now[i][forestIndex][3].Split('|')[0]) + int.Parse(Mainload.Sen_Now[i][forestIndex][3].Split('|')[1]) <= 0)
					{
						Mainload.Sen_Now[i][forestIndex][2] = "0";
					}
				}
				else if (int.Parse(Mainload.Sen_Now[i][forestIndex][5]) < FormulaData.AnimalNumMaxForSen(int.Parse(Mainload.Sen_Now[i][forestIndex][1])))
				{
					Mainload.Sen_Now[i][forestIndex][5] = (int.Parse(Mainload.Sen_Now[i][forestIndex][5]) + TrueRandom.GetRanom(3)).ToString();
				}
			}
			// Tiles turned into Kong_now rows earlier in this update are also visited here. Their
			// [2] is "0", so nothing happens to them.
			for (int tileIndex = 0; tileIndex < Mainload.Kong_now[i].Count; tileIndex++)
			{
				// Tiles with [2] of "4" become lake rows of five fields once their work reaches 0.
				// Those new lakes are not worked until the next update, because the lake loop has
				// already run.
				if (Mainload.Kong_now[i][tileIndex][2] == "4")
				{
					Mainload.Kong_now[i][tileIndex][4] = (int.Parse(Mainload.Kong_now[i][tileIndex][4]) - FormulaData.ReduceWorkNumForDiXing(int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[0]) + int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[1]))).ToString();
					Mainload.Kong_now[i][tileIndex][3] = FormulaData.YaoYiDeadRen(Mainload.Kong_now[i][tileIndex][3]);
					if (int.Parse(Mainload.Kong_now[i][tileIndex][4]) <= 0)
					{
						FormulaData.RenBack_FengDi(i, int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[1]));
						Mainload.NuLiNum += int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[0]);
						Mainload.Hu_Now[i].Add(new List<string>
						{
							Mainload.Kong_now[i][tileIndex][0],
							Mainload.Kong_now[i][tileIndex][1],
							"0",
							"0",
							"0"
						});
						Mainload.Kong_now[i].RemoveAt(tileIndex);
						tileIndex--;
					}
					else if (int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[0]) + int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[1]) <= 0)
					{
						Mainload.Kong_now[i][tileIndex][2] = "0";
					}
				}
				else if (Mainload.Kong_now[i][tileIndex][2] == "5")
				{
					Mainload.Kong_now[i][tileIndex][4] = (int.Parse(Mainload.Kong_now[i][tileIndex][4]) - FormulaData.ReduceWorkNumForDiXing(int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[0]) + int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[1]))).ToString();
					Mainload.Kong_now[i][tileIndex][3] = FormulaData.YaoYiDeadRen(Mainload.Kong_now[i][tileIndex][3]);
					if (int.Parse(Mainload.Kong_now[i][tileIndex][4]) <= 0)
					{
						FormulaData.RenBack_FengDi(i, int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[1]));
						Mainload.NuLiNum += int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[0]);
						Mainload.Sen_Now[i].Add(new List<string>
						{
							Mainload.Kong_now[i][tileIndex][0],
							Mainload.Kong_now[i][tileIndex][1],
							"0",
							"0",
							"0",
							FormulaData.AnimalNumInitForSen(int.Parse(Mainload.Kong_now[i][tileIndex][1])).ToString()
						});
						Mainload.Kong_now[i].RemoveAt(tileIndex);
						tileIndex--;
					}
					else if (int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[0]) + int.Parse(Mainload.Kong_now[i][tileIndex][3].Split('|')[1]) <= 0)
					{
						Mainload.Kong_now[i][tileIndex][2] = "0";
					}
				}
			}
			for (int campIndex = 0; campIndex < Mainload.JunYing_now[i].Count; campIndex++)
			{
				// Each camp is charged [2] × [8] coins every update, with no check that enough
				// coins are held.
				FormulaData.ChangeCoins(-(int.Parse(Mainload.JunYing_now[i][campIndex][2]) * int.Parse(Mainload.JunYing_now[i][campIndex][8])));
				// [3] rises by 0 to 1.5 in steps of 0.5 and is capped at 40. For example, 39.5
				// plus 1.5 is set back to "40".
				if (float.Parse(Mainload.JunYing_now[i][campIndex][3]) < 40f)
				{
					Mainload.JunYing_now[i][campIndex][3] = (float.Parse(Mainload.JunYing_now[i][campIndex][3]) + 0.5f * (float)TrueRandom.GetRanom(4)).ToString();
					if (float.Parse(Mainload.JunYing_now[i][campIndex][3]) > 40f)
					{
						Mainload.JunYing_now[i][campIndex][3] = "40";
					}
				}
				// [4] rises in the same steps up to ZhongChengMax_Coins([8]), and a camp already
				// at that maximum is skipped.
				if (float.Parse(Mainload.JunYing_now[i][campIndex][4]) >= (float)FormulaData.ZhongChengMax_Coins(int.Parse(Mainload.JunYing_now[i][campIndex][8])))
				{
					continue;
				}
				Mainload.JunYing_now[i][campIndex][4] = (float.Parse(Mainload.JunYing_now[i][campIndex][4]) + 0.5f * (float)TrueRandom.GetRanom(4)).ToString();
				if (float.Parse(Mainload.JunYing_now[i][campIndex][4]) > (float)FormulaData.ZhongChengMax_Coins(int.Parse(Mainload.JunYing_now[i][campIndex][8])))
				{
					Mainload.JunYing_now[i][campIndex][4] = FormulaData.ZhongChengMax_Coins(int.Parse(Mainload.JunYing_now[i][campIndex][8])).ToString();
				}
			}
		}
		// When Time_now[1] is 1, both charges are added to KingCityData_now[13]. playerFarmArea
		// comes from the loop above, which counts land 0's "-1" farms whether or not that land is
		// active.
		if (Mainload.Time_now[1] == 1)
		{
			int farmAreaCharge = 0;
			if (Mainload.FamilyData[9] == "0")
			{
				// ZhengLing_Now[3] is "threshold|rate". For example, playerFarmArea 120, threshold 100 and
				// rate 5 give 100. PerData[6] records 0 when the charge is skipped.
				farmAreaCharge = (playerFarmArea - int.Parse(Mainload.ZhengLing_Now[3].Split('|')[0])) * int.Parse(Mainload.ZhengLing_Now[3].Split('|')[1]);
				if (farmAreaCharge < 0)
				{
					farmAreaCharge = 0;
				}
				FormulaData.ChangeCoins(-farmAreaCharge);
			}
			Mainload.PerData[6] = farmAreaCharge;
			// A roll of 85 to 104 stands in for the farm area and is multiplied by the ShiJia_Now
			// count. For example, a threshold of 80, a rate of 5, 3 ShiJia and a roll of 85 give 5
			// × 5 × 3 = 75, while a threshold of 110 gives at most 0.
			int clanCharge = (TrueRandom.GetRanom(20) + 85 - int.Parse(Mainload.ZhengLing_Now[3].Split('|')[0])) * int.Parse(Mainload.ZhengLing_Now[3].Split('|')[1]) * Mainload.ShiJia_Now.Count;
			if (clanCharge < 0)
			{
				clanCharge = 0;
			}
			Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) + farmAreaCharge + clanCharge).ToString();
		}
		// A single event "15" carries every harvested farm of this update, for example "0@2|3@1".
		if (harvestedFarms != "null")
		{
			Mainload.Event_now.Add(new List<string>
			{
				"15", harvestedFarms
			});
		}
	}
}
