/*
 * Adds and removes building records in the global Mainload lists (codes "M", "Z", "S", "C", "H")
 * and applies or reverses each building's stat contributions to family, city and farm data, with a
 * separate helper that rolls exam results for an outside member. AddBuildNew appends a record
 * stamped with the running id in Mainload.IdIndex[1] and calls the matching *_AddData with ActID
 * 1. RemoveBuildNew first pays a refund read from the record, then calls *_AddData with ActID 0,
 * which subtracts the contributions and removes the record. ActID 2 applies only the gain from the
 * level below to the current level. Per-shop side lists are kept index-aligned with BuildInto_s by
 * adding and removing at the same positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FormulaData : MonoBehaviour
{
	public static void GetMemberOther_SF_GM_JW(int shijiaIndex, int memberIndex)
	{
		// Runs only when the fifth pipe-separated value of field 2 of the member record is "1".
		if (Mainload.Member_other[shijiaIndex][memberIndex][2].Split(new char[]
		{
			'|'
		})[4] == "1")
		{
			List<int> examList = new List<int>();
			examList.Add(0);
			examList.Add(1);
			examList.Add(2);
			examList.Add(3);
			List<int> examOrder = examList;
			// One exam per 4 units of field 3 above Mainload.OldFenjie[1], capped at 4; e.g. a
			// difference of 13 gives floor(3.25) = 3 exams (orders 0, 1, 2), and a negative
			// difference gives a negative count, so the loop does not run.
			int examCount = Mathf.FloorToInt((float)(int.Parse(Mainload.Member_other[shijiaIndex][memberIndex][3]) - Mainload.OldFenjie[1]) / 4f);
			if (examCount > 4)
			{
				examCount = 4;
			}
			for (int i = 0; i < examCount; i++)
			{
				// The number of pipe-separated entries in field 2 of the exam data sets how many
				// KeJuTop slots are rolled for that exam.
				int rankCount = Mainload.All_KeJuData[examOrder[i]][2].Split(new char[]
				{
					'|'
				}).Length;
				// KeJuTop is replaced for every exam, so KeJu_Result reads only the slots rolled
				// for the current exam.
				Mainload.KeJuTop = new List<int>();
				for (int j = 0; j < rankCount; j++)
				{
					// A slot gets 0 when the roll is below 20 and 1 otherwise.
					if (TrueRandom.GetRanom(100) < 20)
					{
						Mainload.KeJuTop.Add(0);
					}
					else
					{
						Mainload.KeJuTop.Add(1);
					}
				}
				FormulaData.KeJu_Result(examOrder[i], memberIndex, shijiaIndex, true, false);
			}
		}
	}

	/// <summary>
	/// ClassId selects the target list; any other value adds no record, but the id counter at the
	/// end is still advanced.
	/// </summary>
	public static void AddBuildNew(string ClassId, int indexA, string BuildClassID, string BuildPosiID, int indexB, string DirId, bool isFamily, string TaoZhuangID)
	{
		if (ClassId == "M")
		{
			// The new record gets the id "B" plus the current counter and starts at level "1" in
			// field 2.
			Mainload.BuildInto_m.Add(new List<string>
			{
				"B" + Mainload.IdIndex[1],
				BuildClassID,
				"1",
				"0",
				"1",
				BuildPosiID,
				DirId,
				TaoZhuangID
			});
			// ActID 1 applies the new building's contributions to the record just appended at the
			// end of the list.
			FormulaData.BuildM_AddData(indexA, Mainload.BuildInto_m.Count - 1, 1, true, false);
		}
		else if (ClassId == "Z")
		{
			Mainload.BuildInto_z.Add(new List<string>
			{
				"B" + Mainload.IdIndex[1],
				BuildClassID,
				"1",
				BuildPosiID,
				DirId,
				"1",
				Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString(),
				"0",
				Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString(),
				"0",
				TaoZhuangID,
				"0"
			});
			// indexB is passed through for the "Z" data methods.
			FormulaData.BuildZ_AddData(indexA, indexB, Mainload.BuildInto_z.Count - 1, 1, true, false);
		}
		else if (ClassId == "S")
		{
			// The planned shop id is the first pipe field of ShopIDBuildPlan, and the plan is
			// reset right after, so each plan is used by only one build.
			string shopId = Mainload.ShopIDBuildPlan.Split(new char[]
			{
				'|'
			})[0];
			Mainload.ShopIDBuildPlan = "-100|null";
			if (isFamily)
			{
				// Family-built shops carry shop id "-1"; RemoveBuildNew uses that value to pick
				// which ledger gets the refund.
				shopId = "-1";
			}
			Mainload.BuildInto_s.Add(new List<string>
			{
				"B" + Mainload.IdIndex[1],
				BuildClassID,
				"1",
				"0",
				BuildPosiID,
				DirId,
				shopId,
				"0",
				(Mainload.GongZiPerAdd * int.Parse(Mainload.AllBuilddata[int.Parse(BuildClassID)][3].Split(new char[]
				{
					'|'
				})[1]) * 2).ToString(),
				"0",
				Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString(),
				TaoZhuangID,
				"0"
			});
			if (isFamily)
			{
				// SuoShu 1 marks a family shop, so BuildS_AddData also adjusts FamilyLvSW and city
				// field 5.
				FormulaData.BuildS_AddData(indexA, Mainload.BuildInto_s.Count - 1, 1, 1, false, false);
			}
			else
			{
				FormulaData.BuildS_AddData(indexA, Mainload.BuildInto_s.Count - 1, 1, 0, false, false);
			}
			// These six lists are appended in step with BuildInto_s so that the same index
			// addresses a shop in all of them; RemoveBuildNew removes at that same index.
			Mainload.ShopData_updateTime[indexA].Add(0);
			Mainload.Prop_shop_temp[indexA].Add(new List<string>());
			Mainload.Horse_Shop_Temp[indexA].Add(new List<List<string>>());
			Mainload.HuaiZhang_Shop_Temp[indexA].Add(new List<List<string>>());
			Mainload.OtherTrade_shop_Temp[indexA].Add(new List<List<string>>());
			Mainload.Trade_Playershop[indexA].Add(new List<List<string>>());
		}
		else if (ClassId == "C")
		{
			Mainload.BuildInto_c.Add(new List<string>
			{
				"B" + Mainload.IdIndex[1],
				BuildClassID,
				"1",
				BuildPosiID,
				DirId,
				"0",
				TaoZhuangID,
				"0",
				Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString()
			});
			FormulaData.BuildC_AddData(indexA, Mainload.BuildInto_c.Count - 1, 1, true, false);
		}
		else if (ClassId == "H")
		{
			Mainload.BuildInto_h.Add(new List<string>
			{
				"B" + Mainload.IdIndex[1],
				BuildClassID,
				"1",
				BuildPosiID,
				DirId,
				TaoZhuangID
			});
			FormulaData.BuildH_AddData(indexA, Mainload.BuildInto_h.Count - 1, 1, true);
		}
		// Advances the id counter after every call so the next building gets a new id.
		List<int> idIndex = Mainload.IdIndex;
		int currentId = idIndex[1];
		idIndex[1] = currentId + 1;
	}

	/// <summary>
	/// Refunds are read from the record before the *_AddData call, because ActID 0 removes that
	/// record.
	/// </summary>
	public static void RemoveBuildNew(string ClassId, int indexA, int indexB, int indexC = 0, bool TipShow = false, bool isCtrlZ = false)
	{
		// Normal removal refunds half of the cost; isCtrlZ refunds the full cost.
		float refundRate = 0.5f;
		if (isCtrlZ)
		{
			refundRate = 1f;
		}
		if (ClassId == "M")
		{
			// Only the upper bound is checked; an out-of-range index does nothing.
			if (indexB < Mainload.BuildInto_m.Count)
			{
				if (Mainload.BuildInto_m[indexB][1] == "0")
				{
					// Building types "0" and "2"/"3"/"4" each decrement their own counter in the
					// family record (fields 39 and 38).
					Mainload.Fudi_now[indexA][39] = (int.Parse(Mainload.Fudi_now[indexA][39]) - 1).ToString();
				}
				else if (Mainload.BuildInto_m[indexB][1] == "2" || Mainload.BuildInto_m[indexB][1] == "3" || Mainload.BuildInto_m[indexB][1] == "4")
				{
					Mainload.Fudi_now[indexA][38] = (int.Parse(Mainload.Fudi_now[indexA][38]) - 1).ToString();
				}
				// A negative field 6 sets the rate to 0.2 even on isCtrlZ, and skips the CGNum
				// refund.
				if (int.Parse(Mainload.BuildInto_m[indexB][6]) < 0)
				{
					refundRate = 0.2f;
				}
				else
				{
					// Cost data is "first|second"; e.g. "1000|40" at rate 0.5 returns 20 to
					// CGNum[1] here and 500 coins below.
					Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[indexB][1])][1].Split(new char[]
					{
						'|'
					})[1]) * refundRate)).ToString();
				}
				FormulaData.ChangeCoins(Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[indexB][1])][1].Split(new char[]
				{
					'|'
				})[0]) * refundRate));
				FormulaData.BuildM_AddData(indexA, indexB, 0, true, false);
			}
		}
		else if (ClassId == "Z")
		{
			// The "Z" list is indexed by indexC, not indexB.
			if (indexC < Mainload.BuildInto_z.Count)
			{
				if (int.Parse(Mainload.BuildInto_z[indexC][4]) < 0)
				{
					refundRate = 0.2f;
				}
				else
				{
					Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[indexC][1])][1].Split(new char[]
					{
						'|'
					})[1]) * refundRate)).ToString();
				}
				FormulaData.ChangeCoins(Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_z[indexC][1])][1].Split(new char[]
				{
					'|'
				})[0]) * refundRate));
				FormulaData.BuildZ_AddData(indexA, indexB, indexC, 0, true, false);
			}
		}
		else if (ClassId == "S")
		{
			if (indexB < Mainload.BuildInto_s.Count)
			{
				if (int.Parse(Mainload.BuildInto_s[indexB][5]) < 0)
				{
					refundRate = 0.2f;
				}
				// Family shops ("-1") refund coins and CGNum; other shops refund only the first
				// cost value into city field 9.
				if (Mainload.BuildInto_s[indexB][6] == "-1")
				{
					FormulaData.ChangeCoins(Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[indexB][1])][1].Split(new char[]
					{
						'|'
					})[0]) * refundRate));
					if (int.Parse(Mainload.BuildInto_s[indexB][5]) >= 0)
					{
						Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[indexB][1])][1].Split(new char[]
						{
							'|'
						})[1]) * refundRate)).ToString();
					}
					FormulaData.BuildS_AddData(indexA, indexB, 0, 1, false, false);
				}
				else
				{
					Mainload.CityData_now[indexA][0][9] = (int.Parse(Mainload.CityData_now[indexA][0][9]) + Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[indexB][1])][1].Split(new char[]
					{
						'|'
					})[0]) * refundRate)).ToString();
					FormulaData.BuildS_AddData(indexA, indexB, 0, 0, false, false);
				}
				// Removes at indexB in the six side lists to keep them aligned with BuildInto_s.
				Mainload.ShopData_updateTime[indexA].RemoveAt(indexB);
				Mainload.Prop_shop_temp[indexA].RemoveAt(indexB);
				Mainload.Horse_Shop_Temp[indexA].RemoveAt(indexB);
				Mainload.HuaiZhang_Shop_Temp[indexA].RemoveAt(indexB);
				Mainload.OtherTrade_shop_Temp[indexA].RemoveAt(indexB);
				Mainload.Trade_Playershop[indexA].RemoveAt(indexB);
			}
		}
		else if (ClassId == "C")
		{
			if (indexB < Mainload.BuildInto_c.Count)
			{
				// For "C" the rate is multiplied, giving 0.1 on normal removal or 0.2 on isCtrlZ
				// when field 4 is negative.
				if (int.Parse(Mainload.BuildInto_c[indexB][4]) < 0)
				{
					refundRate *= 0.2f;
				}
				Mainload.CityData_now[indexA][0][9] = (int.Parse(Mainload.CityData_now[indexA][0][9]) + Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_c[indexB][1])][1].Split(new char[]
				{
					'|'
				})[0]) * refundRate)).ToString();
				FormulaData.BuildC_AddData(indexA, indexB, 0, true, false);
			}
		}
		else if (ClassId == "H" && indexB < Mainload.BuildInto_h.Count)
		{
			// The "H" refund goes into KingCityData_now[13], parsed as a long, with no check of a
			// negative field.
			Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) + Mathf.RoundToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_h[indexB][1])][1].Split(new char[]
			{
				'|'
			})[0]) * refundRate)).ToString();
			FormulaData.BuildH_AddData(indexA, indexB, 0, true);
		}
		if (TipShow)
		{
			// The tip text is entry 111 of Text_TipShow, picked by Mainload.SetData[4].
			Mainload.Tip_Show.Add(new List<string>
			{
				"0",
				AllText.Text_TipShow[111][Mainload.SetData[4]]
			});
		}
	}

	public static float AutoAddShengYu(float autoAddCaiData)
	{
		return autoAddCaiData / 4f;
	}

	public static int ShengYuInitGet(int MeliNum, int TianFuNum)
	{
		// Float division then floor; e.g. 7 + 6 = 13 gives 3, and a sum of -1 gives -1.
		return Mathf.FloorToInt((float)(MeliNum + TianFuNum) / 4f);
	}

	/// <summary>
	/// buildClassId is parsed before any removal, so the check at the end still works after ActID 0
	/// has removed the record.
	/// </summary>
	public static void BuildC_AddData(int IndexA, int IndexB, int ActID, bool isBuild, bool OnlyReuceData)
	{
		int buildClassId = int.Parse(Mainload.BuildInto_c[IndexB][1]);
		int buildLevel = int.Parse(Mainload.BuildInto_c[IndexB][2]);
		int activeFactor = 1;
		// A negative field 4 sets activeFactor to 0, which drops the contributions to fields 10,
		// 11 and 13 for ActID 0 and 1 while fields 14 and 28 still change.
		if (int.Parse(Mainload.BuildInto_c[IndexB][4]) < 0)
		{
			activeFactor = 0;
		}
		int delta11 = 0;
		int delta10 = 0;
		int delta13 = 0;
		int delta14 = 0;
		int delta28 = 0;
		List<int> levelData = FormulaData.AddBuildData_Act(buildClassId, buildLevel);
		// Data for the level below is used for upgrade differences and for the field 14 removal.
		List<int> prevLevelData = FormulaData.AddBuildData_Act(buildClassId, buildLevel - 1);
		if (ActID == 0)
		{
			if (isBuild)
			{
				FormulaData.FamilyLvSW(-levelData[25]);
			}
			delta11 = -levelData[28] * activeFactor;
			delta10 = -levelData[24] * activeFactor;
			delta13 = -levelData[30] * activeFactor;
			// Removal subtracts only the field 26 step from the level below to the current level,
			// while ActID 1 adds the full levelData[26].
			delta14 = -(levelData[26] - prevLevelData[26]);
			delta28 = -levelData[27];
			if (Mainload.BuildInto_c[IndexB][1] == "120")
			{
				// For type "120", field 7 of the record is taken off XueYuan field 8, and field 5
				// ("0" to "3") picks which of XueYuan fields 4 to 7 is lowered by
				// AddData_CityXueYuan of the same amount; each result is clamped at 0.
				Mainload.CityData_XueYuan_now[IndexA][8] = (float)Mathf.RoundToInt((float)Mainload.CityData_XueYuan_now[IndexA][8] - (float)int.Parse(Mainload.BuildInto_c[IndexB][7]));
				if (Mainload.CityData_XueYuan_now[IndexA][8] < (float)0)
				{
					Mainload.CityData_XueYuan_now[IndexA][8] = (float)0;
				}
				if (Mainload.BuildInto_c[IndexB][5] == "0")
				{
					Mainload.CityData_XueYuan_now[IndexA][4] = Mainload.CityData_XueYuan_now[IndexA][4] - FormuAct.AddData_CityXueYuan(int.Parse(Mainload.BuildInto_c[IndexB][7]));
					if (Mainload.CityData_XueYuan_now[IndexA][4] < (float)0)
					{
						Mainload.CityData_XueYuan_now[IndexA][4] = (float)0;
					}
				}
				else if (Mainload.BuildInto_c[IndexB][5] == "1")
				{
					Mainload.CityData_XueYuan_now[IndexA][5] = Mainload.CityData_XueYuan_now[IndexA][5] - FormuAct.AddData_CityXueYuan(int.Parse(Mainload.BuildInto_c[IndexB][7]));
					if (Mainload.CityData_XueYuan_now[IndexA][5] < (float)0)
					{
						Mainload.CityData_XueYuan_now[IndexA][5] = (float)0;
					}
				}
				else if (Mainload.BuildInto_c[IndexB][5] == "2")
				{
					Mainload.CityData_XueYuan_now[IndexA][6] = Mainload.CityData_XueYuan_now[IndexA][6] - FormuAct.AddData_CityXueYuan(int.Parse(Mainload.BuildInto_c[IndexB][7]));
					if (Mainload.CityData_XueYuan_now[IndexA][6] < (float)0)
					{
						Mainload.CityData_XueYuan_now[IndexA][6] = (float)0;
					}
				}
				else if (Mainload.BuildInto_c[IndexB][5] == "3")
				{
					Mainload.CityData_XueYuan_now[IndexA][7] = Mainload.CityData_XueYuan_now[IndexA][7] - FormuAct.AddData_CityXueYuan(int.Parse(Mainload.BuildInto_c[IndexB][7]));
					if (Mainload.CityData_XueYuan_now[IndexA][7] < (float)0)
					{
						Mainload.CityData_XueYuan_now[IndexA][7] = (float)0;
					}
				}
			}
			// This and the field 17 update run for every "C" building, not only type "120".
			Mainload.CityData_now[IndexA][0][21] = (int.Parse(Mainload.CityData_now[IndexA][0][21]) - int.Parse(Mainload.BuildInto_c[IndexB][7])).ToString();
			if (Mainload.BuildInto_c[IndexB][5] != "0")
			{
				Mainload.CityData_now[IndexA][0][17] = (int.Parse(Mainload.CityData_now[IndexA][0][17]) - 1).ToString();
			}
			if (!OnlyReuceData)
			{
				if (Mainload.isBuildEdit)
				{
					// In edit mode the removed record is kept in BuildData_Delete_Temp before it
					// leaves BuildInto_c.
					Mainload.BuildData_Delete_Temp.Add(Mainload.BuildInto_c[IndexB]);
				}
				Mainload.BuildInto_c.RemoveAt(IndexB);
			}
		}
		else if (ActID == 1)
		{
			if (isBuild)
			{
				FormulaData.FamilyLvSW(levelData[25]);
			}
			delta11 = levelData[28] * activeFactor;
			delta10 = levelData[24] * activeFactor;
			delta13 = levelData[30] * activeFactor;
			delta14 = levelData[26];
			delta28 = levelData[27];
		}
		else if (ActID == 2)
		{
			// Upgrades add the difference between this level and the one below, with no
			// activeFactor.
			delta11 = levelData[28] - prevLevelData[28];
			delta10 = levelData[24] - prevLevelData[24];
			delta13 = levelData[30] - prevLevelData[30];
		}
		// Deltas that the ActID did not set stay 0, so these writes leave those fields unchanged.
		Mainload.CityData_now[IndexA][0][10] = (int.Parse(Mainload.CityData_now[IndexA][0][10]) + delta10).ToString();
		Mainload.CityData_now[IndexA][0][11] = (int.Parse(Mainload.CityData_now[IndexA][0][11]) + delta11).ToString();
		Mainload.CityData_now[IndexA][0][13] = (int.Parse(Mainload.CityData_now[IndexA][0][13]) + delta13).ToString();
		Mainload.CityData_now[IndexA][0][14] = (int.Parse(Mainload.CityData_now[IndexA][0][14]) + delta14).ToString();
		Mainload.CityData_now[IndexA][0][28] = (int.Parse(Mainload.CityData_now[IndexA][0][28]) + delta28).ToString();
		// Shop profit is recalculated for type-"25" buildings only when isBuild is false.
		if (Mainload.AllBuilddata[buildClassId][5] == "25" && !isBuild)
		{
			FormulaData.CityShopLiRunUpdate(IndexA);
		}
	}

	public static void BuildS_AddData(int IndexA, int IndexB, int ActID, int SuoShu, bool OnlyReuceData, bool isInit = false)
	{
		int buildClassId = int.Parse(Mainload.BuildInto_s[IndexB][1]);
		int buildLevel = int.Parse(Mainload.BuildInto_s[IndexB][2]);
		int activeFactor = 1;
		if (int.Parse(Mainload.BuildInto_s[IndexB][5]) < 0)
		{
			activeFactor = 0;
		}
		int delta11 = 0;
		int delta10 = 0;
		int delta13 = 0;
		int delta14 = 0;
		List<int> levelData = FormulaData.AddBuildData_Act(buildClassId, buildLevel);
		List<int> prevLevelData = FormulaData.AddBuildData_Act(buildClassId, buildLevel - 1);
		// Removal uses level-1 data for fields 25 and 26, while ActID 1 uses the current level for
		// them.
		List<int> firstLevelData = FormulaData.AddBuildData_Act(buildClassId, 1);
		if (ActID == 0)
		{
			if (SuoShu == 1)
			{
				FormulaData.FamilyLvSW(-firstLevelData[25]);
				Mainload.CityData_now[IndexA][0][5] = (int.Parse(Mainload.CityData_now[IndexA][0][5]) - 1).ToString();
			}
			delta11 = -levelData[28] * activeFactor;
			// Field 10 always uses the level-1 value, and ActID 2 leaves it unchanged.
			delta10 = -FormulaData.AddBuildData_Act(buildClassId, 1)[24] * activeFactor;
			delta13 = -levelData[30] * activeFactor;
			delta14 = -firstLevelData[26];
			if (!OnlyReuceData)
			{
				if (Mainload.isBuildEdit)
				{
					Mainload.BuildData_Delete_Temp.Add(Mainload.BuildInto_s[IndexB]);
				}
				Mainload.BuildInto_s.RemoveAt(IndexB);
			}
		}
		else if (ActID == 1)
		{
			if (SuoShu == 1)
			{
				FormulaData.FamilyLvSW(levelData[25]);
				Mainload.CityData_now[IndexA][0][5] = (int.Parse(Mainload.CityData_now[IndexA][0][5]) + 1).ToString();
			}
			delta11 = levelData[28] * activeFactor;
			delta10 = FormulaData.AddBuildData_Act(buildClassId, 1)[24] * activeFactor;
			delta13 = levelData[30] * activeFactor;
			delta14 = levelData[26];
		}
		else if (ActID == 2)
		{
			delta11 = levelData[28] - prevLevelData[28];
			delta10 = 0;
			delta13 = levelData[30] - prevLevelData[30];
		}
		Mainload.CityData_now[IndexA][0][10] = (int.Parse(Mainload.CityData_now[IndexA][0][10]) + delta10).ToString();
		Mainload.CityData_now[IndexA][0][11] = (int.Parse(Mainload.CityData_now[IndexA][0][11]) + delta11).ToString();
		Mainload.CityData_now[IndexA][0][13] = (int.Parse(Mainload.CityData_now[IndexA][0][13]) + delta13).ToString();
		Mainload.CityData_now[IndexA][0][14] = (int.Parse(Mainload.CityData_now[IndexA][0][14]) + delta14).ToString();
		// countDelta is -1 on removal, +1 on add and 0 on upgrade.
		int countDelta = 0;
		if (ActID == 0)
		{
			countDelta = -1;
		}
		else if (ActID == 1)
		{
			countDelta = 1;
		}
		// Field 12 is a list of "class@count" entries; e.g. "5@2|7@1" with class 7 added becomes
		// "5@2|7@2".
		string[] shopCounts = Mainload.CityData_now[IndexA][0][12].Split(new char[]
		{
			'|'
		});
		string newShopCounts = null;
		for (int i = 0; i < shopCounts.Length; i++)
		{
			// An entry is changed only when its class already exists; no new entry is created, and
			// every matching entry is adjusted.
			if (shopCounts[i].Split(new char[]
			{
				'@'
			})[0] == buildClassId.ToString())
			{
				if (i == 0)
				{
					newShopCounts = string.Concat(new string[]
					{
						buildClassId.ToString(),
						"@",
						(int.Parse(shopCounts[i].Split(new char[]
						{
							'@'
						})[1]) + countDelta).ToString()
					});
				}
				else
				{
					newShopCounts = string.Concat(new string[]
					{
						newShopCounts,
						"|",
						buildClassId.ToString(),
						"@",
						(int.Parse(shopCounts[i].Split(new char[]
						{
							'@'
						})[1]) + countDelta).ToString()
					});
				}
			}
			else if (i == 0)
			{
				newShopCounts = shopCounts[i];
			}
			else
			{
				newShopCounts = newShopCounts + "|" + shopCounts[i];
			}
		}
		Mainload.CityData_now[IndexA][0][12] = newShopCounts;
		// isInit skips the shop profit recalculation.
		if (!isInit)
		{
			FormulaData.CityShopLiRunUpdate(IndexA);
		}
	}

	/// <summary>
	/// Adds a record's contributions from a list passed in by the caller to the farm row
	/// NongZ_now[IndexA][IndexB]; this method only adds and never subtracts.
	/// </summary>
	public static void BuildZ_AddData_NewNongZ(List<List<string>> BuildZDataNew, int IndexA, int IndexB, int IndexC)
	{
		int buildClassId = int.Parse(BuildZDataNew[IndexC][1]);
		int buildLevel = int.Parse(BuildZDataNew[IndexC][2]);
		int delta7 = 0;
		int delta10 = 0;
		int delta11 = 0;
		int delta12 = 0;
		List<int> levelData = FormulaData.AddBuildData_Act(buildClassId, buildLevel);
		delta7 = levelData[32];
		delta10 = levelData[26];
		delta11 = levelData[27];
		delta12 = levelData[28];
		Mainload.NongZ_now[IndexA][IndexB][7] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][7]) + delta7).ToString();
		Mainload.NongZ_now[IndexA][IndexB][10] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][10]) + delta10).ToString();
		Mainload.NongZ_now[IndexA][IndexB][11] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][11]) + delta11).ToString();
		Mainload.NongZ_now[IndexA][IndexB][12] = (int.Parse(Mainload.NongZ_now[IndexA][IndexB][12]) + delta12).ToString();
		if (Mainload.AllBuilddata[buildClassId][5] == "20")
		{
			// Integer division by 12 picks a slot after field 17; e.g. a first pipe value of 30
			// gives offset 2, so field 19.
			int slotOffset = int.Parse(Mainload.AllBuilddata[buildClassId][3].Split(new char[]
			{
				'|'
			})[0]) / 12;
			string[] entries = Mainload.NongZ_now[IndexA][IndexB][17 + slotOffset].Split(new char[]
			{
				'|'
			});
			bool found = false;
			// The slot holds "null" or "class@count@average" entries joined by "|".
			if (Mainload.NongZ_now[IndexA][IndexB][17 + slotOffset] != "null")
			{
				string joined = "null";
				for (int i = 0; i < entries.Length; i++)
				{
					if (entries[i].Split(new char[]
					{
						'@'
					})[0] == buildClassId.ToString())
					{
						found = true;
						// The count goes up by one and the average becomes a running mean; e.g.
						// "8@2@10" with a new value of 16 becomes "8@3@12".
						entries[i] = string.Concat(new string[]
						{
							entries[i].Split(new char[]
							{
								'@'
							})[0],
							"@",
							(int.Parse(entries[i].Split(new char[]
							{
								'@'
							})[1]) + 1).ToString(),
							"@",
							((float.Parse(entries[i].Split(new char[]
							{
								'@'
							})[1]) * float.Parse(entries[i].Split(new char[]
							{
								'@'
							})[2]) + float.Parse(BuildZDataNew[IndexC][5])) / ((float.Parse(entries[i].Split(new char[]
							{
								'@'
							})[1]) + 1d))).ToString()
						});
					}
					if (joined == "null")
					{
						joined = entries[i];
					}
					else
					{
						joined = joined + "|" + entries[i];
					}
				}
				Mainload.NongZ_now[IndexA][IndexB][17 + slotOffset] = joined;
			}
			if (!found)
			{
				// A class not yet listed starts at count 1 with the record's field 5 as its
				// average.
				string newEntry = buildClassId.ToString() + "@1@" + BuildZDataNew[IndexC][5];
				if (Mainload.NongZ_now[IndexA][IndexB][17 + slotOffset] == "null")
				{
					Mainload.NongZ_now[IndexA][IndexB][17 + slotOffset] = newEntry;
				}
				else
				{
					Mainload.NongZ_now[IndexA][IndexB][17 + slotOffset] = Mainload.NongZ_now[IndexA][IndexB][17 + slotOffset] + "|" + newEntry;
				}
			}
		}
		else if (Mainload.AllBuilddata[buildClassId][5] == "11" || Mainload.AllBuilddata[buildClassId][5] == "12")
		{
			// For types "11" and "12", field 5 of the record is passed as an integer to
			// AddOrRemoveOutSpeed_NongZ.
			FormulaData.AddOrRemoveOutSpeed_NongZ(IndexA, IndexB, buildClassId, 0, int.Parse(BuildZDataNew[IndexC][5]), 1, 1);
		}
	}
}
