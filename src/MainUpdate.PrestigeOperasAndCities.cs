/*
 * Runs per-tick upkeep on the shared Mainload state, where numbers are stored as strings and
 * compound values are joined with '|'. ShengWang_Update is a single pass-through call.
 * XiQuHave_Update walks XiQuHave_Now one entry per frame and raises capped values. CityDataUpDate
 * handles row 0 of CityData_now[CityIndex] in the first frame and then one further row per frame.
 * Along the way it records one row with the fewest soldiers and one with the most, and after the
 * last row it hands both to FormulaData.AutoWar_PanJun if both were found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
	private void ShengWang_Update()
	{
		// Parses FamilyData[7] as an int before handing it over, so a non-numeric entry throws a
		// FormatException here.
		FormulaData.FamilyLvSW(int.Parse(Mainload.FamilyData[7]));
	}

	private IEnumerator XiQuHave_Update()
	{
		// Processes one entry per frame because of the yield below; an empty XiQuHave_Now skips
		// the loop entirely.
		int i = 0;
		while (i < Mainload.XiQuHave_Now.Count)
		{
			// Field 0 of the entry is an index into AllXiQu, and field 1 of that row is the cap.
			// The cap only decides whether this step runs; the size of the step does not depend on
			// it.
			if (int.Parse(Mainload.XiQuHave_Now[i][2]) < int.Parse(Mainload.AllXiQu[int.Parse(Mainload.XiQuHave_Now[i][0])][1]))
			{
				List<string> entry = Mainload.XiQuHave_Now[i];
				int valueIndex = 2;
				string currentValue = Mainload.XiQuHave_Now[i][2];
				int gain = TrueRandom.GetRanom(2);
				entry[valueIndex] = FormulaData.YiBaiNumChange(currentValue, gain.ToString(), false);
			}
			// Reached on the last entry, before that iteration's yield.
			if (i >= Mainload.XiQuHave_Now.Count - 1)
			{
				base.StopCoroutine("XiQuHave_Update");
			}
			yield return null;
			int next = i;
			i = next + 1;
		}
		yield break;
	}

	private IEnumerator CityDataUpDate(int CityIndex)
	{
		// The value -2 means no row chosen yet. The "our" counter starts at 10,000,000, so the
		// first qualifying row always replaces it. The "enemy" counter starts at 0 and uses a
		// strict '>', so a row with 0 soldiers is never picked as enemy.
		int XianID_Our_AutoWar = -2;
		int XianID_Enemy_AutoWar = -2;
		int JunNum_Our_AutoWar = 10000000;
		int JunNum_Enemy_AutoWar = 0;
		// Row 0 gains at most one entry per call. A row that holds 29 entries therefore gets index
		// 29 here, just before field 29 is read below.
		if (Mainload.CityData_now[CityIndex][0].Count < 30)
		{
			Mainload.CityData_now[CityIndex][0].Add(FormulaData.AddPanJunEvent(CityIndex, true));
		}
		// When field 15 is "1", an empty slot 29 ("-1") is filled with a new event. An existing
		// event is cleared when GetRanom(100) < 3. When field 15 is "2", the slot is always
		// cleared.
		if (Mainload.CityData_now[CityIndex][0][15] == "1")
		{
			if (Mainload.CityData_now[CityIndex][0][29] == "-1")
			{
				Mainload.CityData_now[CityIndex][0][29] = FormulaData.AddPanJunEvent(CityIndex, false);
			}
			else if (TrueRandom.GetRanom(100) < 3)
			{
				Mainload.CityData_now[CityIndex][0][29] = "-1";
			}
		}
		else if (Mainload.CityData_now[CityIndex][0][15] == "2")
		{
			Mainload.CityData_now[CityIndex][0][29] = "-1";
		}
		// Row 0's cap comes from fields 11 and 8. The two tests below together mean "field 7 is
		// below the cap".
		int value = FormulaData.CityRenNum_Max(int.Parse(Mainload.CityData_now[CityIndex][0][11]), int.Parse(Mainload.CityData_now[CityIndex][0][8]));
		if (int.Parse(Mainload.CityData_now[CityIndex][0][7]) != value && value - int.Parse(Mainload.CityData_now[CityIndex][0][7]) > 0f)
		{
			List<string> popRow = Mainload.CityData_now[CityIndex][0];
			int popIndex = 7;
			int current = int.Parse(Mainload.CityData_now[CityIndex][0][7]);
			// value is reused and now holds the increment. That increment depends only on field 7
			// and effect 3, not on the cap. Example: with field 7 = 4000 and effect 3 = 1,
			// 4000/400 = 10, giving 4010.
			value = Mathf.FloorToInt(float.Parse(Mainload.CityData_now[CityIndex][0][7]) / (400f * FormuAct.ZhengLingCity_Efffect(CityIndex, -1, 3)));
			popRow[popIndex] = (current + value).ToString();
		}
		// For the rows of a city, the index passed to FormulaData/FormuAct calls is -1 for row 0
		// and k-1 for row k.
		FormulaData.AutoRemove_JX_GEvent(CityIndex, -1, 0);
		// Field 0 is "tag|soldiers|morale|x". A tag of "-1" selects the upkeep branch, and any
		// other tag selects the branch that applies PanJunEventEffect.
		if (Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[0] == "-1")
		{
			List<string> growthRow = Mainload.CityData_now[CityIndex][0];
			int growthIndex = 9;
			int current = int.Parse(Mainload.CityData_now[CityIndex][0][9]);
			value = Mathf.CeilToInt(FormuAct.ZhengLingCity_Efffect(CityIndex, -1, 4));
			growthRow[growthIndex] = (current + value).ToString();
			// Field 8 moves by effect 2, and field 9 has just grown by the ceiling of effect 4.
			// The effect-5 call below discards its return value.
			Mainload.CityData_now[CityIndex][0][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityIndex][0][8], FormuAct.ZhengLingCity_Efffect(CityIndex, -1, 2).ToString(), false);
			FormuAct.ZhengLingCity_Efffect(CityIndex, -1, 5);
			int taxYear = FormulaData.CityTaxYear(int.Parse(Mainload.CityData_now[CityIndex][0][7]), int.Parse(Mainload.CityData_now[CityIndex][0][10]));
			int armyCost = FormulaData.Cost_HomeJun(int.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]));
			// Three cases are possible. Example with armyCost 100: taxYear 150 is at least 1.5 ×
			// 100, so the surplus branch runs. taxYear 90 is below 100, so the deficit branch
			// runs. taxYear 120 falls between the two, so only a 60% roll can adjust field 8.
			if ((float)taxYear >= (float)armyCost * 1.5f)
			{
				// Recruiting needs the first parts of both field 1 and field 3 to be set (not
				// "-1"), or a positive effect 1.
				if ((Mainload.CityData_now[CityIndex][0][1].Split(new char[]{'|'})[0] != "-1" && Mainload.CityData_now[CityIndex][0][3].Split(new char[]{'|'})[0] != "-1") || FormuAct.ZhengLingCity_Efffect(CityIndex, -1, 1) > 0f)
				{
					// The chance in percent is field 7 / (soldiers + 1) + effect 1. Example: 5000
					// / (249 + 1) = 20, so GetRanom(100) must fall below 20 + effect 1.
					if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.CityData_now[CityIndex][0][7]) / (float.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]) + 1f) + FormuAct.ZhengLingCity_Efffect(CityIndex, -1, 1) && !FormulaData.isWar_CityXian(CityIndex, -1))
					{
						int divisor = TrueRandom.GetRanom(10) + 10;
						// Example: with field 7 = 5000, soldiers = 300 and divisor = 15, (500 −
						// 300) / 15 = 13.3, which floors to 13 recruits. These are moved from
						// field 7 into the army. If soldiers exceed field 7 / 10, the result is
						// negative and the transfer runs the other way.
						int recruits = Mathf.FloorToInt((float.Parse(Mainload.CityData_now[CityIndex][0][7]) / 10f - (float)int.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1])) / (float)divisor);
						string morale = Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[2];
						value = TrueRandom.GetRanom(5) + 1;
						string newMorale = FormulaData.YiBaiNumChange_Zheng(morale, value.ToString(), false);
						List<string> armyRow = Mainload.CityData_now[CityIndex][0];
						int armyIndex = 0;
						string[] parts = new string[7];
						parts[0] = Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[0];
						parts[1] = "|";
						int partIndex = 2;
						value = int.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]) + recruits;
						parts[partIndex] = value.ToString();
						parts[3] = "|";
						parts[4] = newMorale;
						parts[5] = "|";
						parts[6] = Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[3];
						// The army string is rebuilt from parts 0 to 3 only, so any further '|'
						// parts are dropped.
						armyRow[armyIndex] = string.Concat(parts);
						List<string> popRow = Mainload.CityData_now[CityIndex][0];
						int popIndex = 7;
						value = int.Parse(Mainload.CityData_now[CityIndex][0][7]) - recruits;
						popRow[popIndex] = value.ToString();
					}
				}
				// Field 8 steps toward the CityMinYuan target: +1 when it is below, or −(1 +
				// GetRanom(3)) when it is above. Nothing happens when it already equals the
				// target.
				int targetSupport = FormulaData.CityMinYuan(int.Parse(Mainload.CityData_now[CityIndex][0][10]), int.Parse(Mainload.CityData_now[CityIndex][0][13]), int.Parse(Mainload.CityData_now[CityIndex][0][14]), int.Parse(Mainload.CityData_now[CityIndex][0][11]));
				if (int.Parse(Mainload.CityData_now[CityIndex][0][8]) != targetSupport)
				{
					int supportChange = 0;
					if (targetSupport > int.Parse(Mainload.CityData_now[CityIndex][0][8]))
					{
						supportChange = 1;
					}
					else if (targetSupport < int.Parse(Mainload.CityData_now[CityIndex][0][8]))
					{
						supportChange = -(TrueRandom.GetRanom(3) + 1);
					}
					Mainload.CityData_now[CityIndex][0][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityIndex][0][8], supportChange.ToString(), false);
				}
			}
			else if (taxYear < armyCost)
			{
				if (Mainload.CityData_now[CityIndex][0][1].Split(new char[]{'|'})[0] != "-1" && Mainload.CityData_now[CityIndex][0][3].Split(new char[]{'|'})[0] != "-1" && TrueRandom.GetRanom(100) < 50 && !FormulaData.isWar_CityXian(CityIndex, -1))
				{
					// Example: with 200 soldiers and GetRanom(5) returning 2, 200 × 7/100 = 14 are
					// removed from the army and added back to field 7.
					int disbanded = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]) * ((float)(TrueRandom.GetRanom(5) + 5) / 100f));
					value = int.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]) - disbanded;
					string armyText = value.ToString();
					string morale = Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[2];
					value = -TrueRandom.GetRanom(5) - 1;
					string newMorale = FormulaData.YiBaiNumChange_Zheng(morale, value.ToString(), false);
					Mainload.CityData_now[CityIndex][0][0] = string.Concat(new string[]
					{
						Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[0],
						"|",
						armyText,
						"|",
						newMorale,
						"|",
						Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[3]
					});
					List<string> popRow = Mainload.CityData_now[CityIndex][0];
					int popIndex = 7;
					value = int.Parse(Mainload.CityData_now[CityIndex][0][7]) + disbanded;
					popRow[popIndex] = value.ToString();
				}
				// The chance grows with the deficit. Example: with armyCost 110 and taxYear 100,
				// (1.1 − 1) × 200 = 20, so GetRanom(100) < 20 adds 1 to field 8.
				if ((float)TrueRandom.GetRanom(100) < ((float)armyCost / (float)taxYear - 1f) * 200f)
				{
					Mainload.CityData_now[CityIndex][0][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityIndex][0][8], "1", false);
				}
			}
			else if (TrueRandom.GetRanom(100) < 60 && !FormulaData.isWar_CityXian(CityIndex, -1))
			{
				int targetSupport = FormulaData.CityMinYuan(int.Parse(Mainload.CityData_now[CityIndex][0][10]), int.Parse(Mainload.CityData_now[CityIndex][0][13]), int.Parse(Mainload.CityData_now[CityIndex][0][14]), int.Parse(Mainload.CityData_now[CityIndex][0][11]));
				if (int.Parse(Mainload.CityData_now[CityIndex][0][8]) != targetSupport)
				{
					int supportChange = 0;
					if (targetSupport > int.Parse(Mainload.CityData_now[CityIndex][0][8]))
					{
						supportChange = 1;
					}
					else if (targetSupport < int.Parse(Mainload.CityData_now[CityIndex][0][8]))
					{
						supportChange = -(TrueRandom.GetRanom(3) + 1);
					}
					Mainload.CityData_now[CityIndex][0][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityIndex][0][8], supportChange.ToString(), false);
				}
			}
			// priceMode is 1 when JunCity_HaveZai_PanL holds for this city, and 0 otherwise.
			int priceMode = 0;
			if (FormulaData.JunCity_HaveZai_PanL(CityIndex))
			{
				priceMode = 1;
			}
			for (int i = 0; i < Mainload.PropPrice_Now[CityIndex].Count; i++)
			{
				// Each price entry is "key|price". The key is kept, and the price is replaced by
				// PropPriceUpdate(price, priceMode).
				Mainload.PropPrice_Now[CityIndex][i] = Mainload.PropPrice_Now[CityIndex][i].Split(new char[]{'|'})[0] + "|" + FormulaData.PropPriceUpdate(int.Parse(Mainload.PropPrice_Now[CityIndex][i].Split(new char[]{'|'})[1]), priceMode);
			}
			// SceneID is read as "S|index". When it names this city, the flag marks that its
			// prices changed.
			if (CityIndex.ToString() == Mainload.SceneID.Split(new char[]{'|'})[1] && Mainload.SceneID.Split(new char[]{'|'})[0] == "S")
			{
				Mainload.ThisCity_PropPrice = true;
			}
			FormulaData.Create_GEvent_JX(CityIndex, -1);
			// Only cities whose field 15 is "1" feed the "our" candidate. Row 0 joins it here and
			// the other rows join in the loop below, so the lowest soldier count wins.
			if (Mainload.CityData_now[CityIndex][0][15] == "1" && int.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]) < JunNum_Our_AutoWar)
			{
				JunNum_Our_AutoWar = int.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]);
				XianID_Our_AutoWar = -1;
			}
			FormuAct.UpdateCityData_ForXueYuan(CityIndex);
		}
		else
		{
			// The default effect is {1, 10, 10}. The three values are the field-8 base change, the
			// morale base change and the divisor of field 7 used for the soldier target.
			List<int> defaults = new List<int>();
			defaults.Add(1);
			defaults.Add(10);
			defaults.Add(10);
			List<int> effect = defaults;
			if (Mainload.CityData_now[CityIndex][0][15] == "1" && Mainload.CityData_now[CityIndex][0][29] != "-1")
			{
				effect = FormulaData.PanJunEventEffect(int.Parse(Mainload.CityData_now[CityIndex][0][29]));
			}
			List<string> row = Mainload.CityData_now[CityIndex][0];
			int fieldIndex = 8;
			string support = Mainload.CityData_now[CityIndex][0][8];
			// Example with the defaults: GetRanom(3) returning 2 gives 1 − 2 = −1 to field 8.
			value = effect[0] - TrueRandom.GetRanom(3);
			row[fieldIndex] = FormulaData.YiBaiNumChange_Zheng(support, value.ToString(), false);
			if (TrueRandom.GetRanom(100) < 30 && !FormulaData.isWar_CityXian(CityIndex, -1))
			{
				string[] army = Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'});
				int population = int.Parse(Mainload.CityData_now[CityIndex][0][7]);
				int soldiers = int.Parse(army[1]);
				string morale = army[2];
				value = effect[1] - TrueRandom.GetRanom(20);
				string newMorale = FormulaData.YiBaiNumChange_Zheng(morale, value.ToString(), false);
				// Row 0 rounds up here, while rows k round down. Example: field 7 = 1000,
				// effect[2] = 10, soldiers = 60 gives (100 − 60) / 5 = 8 recruits, which are moved
				// out of field 7. If there are more soldiers than the target, the result is
				// negative and the army shrinks.
				int recruits = Mathf.CeilToInt(((float)population / (float)effect[2] - (float)soldiers) / 5f);
				soldiers += recruits;
				List<string> popRow = Mainload.CityData_now[CityIndex][0];
				int popIndex = 7;
				value = int.Parse(Mainload.CityData_now[CityIndex][0][7]) - recruits;
				popRow[popIndex] = value.ToString();
				Mainload.CityData_now[CityIndex][0][0] = string.Concat(new string[]
				{
					army[0],
					"|",
					soldiers.ToString(),
					"|",
					newMorale,
					"|",
					army[3]
				});
			}
			// A row counts as the enemy candidate only if it has strictly more soldiers than the
			// best so far.
			if (Mainload.CityData_now[CityIndex][0][15] == "1" && int.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]) > JunNum_Enemy_AutoWar)
			{
				JunNum_Enemy_AutoWar = int.Parse(Mainload.CityData_now[CityIndex][0][0].Split(new char[]{'|'})[1]);
				XianID_Enemy_AutoWar = -1;
			}
			if (Mainload.CityData_now[CityIndex][0][15] == "1")
			{
				FormulaData.AutoAI_PanJun(CityIndex, -1);
			}
		}
		if (Mainload.CityData_now[CityIndex][0][6] != "null")
		{
			// Each event is updated with its position j. Results of "null" are dropped and the
			// others are rejoined with '|'. Example: "a|b|c" becoming "a2", "null", "c2" gives
			// "a2|c2". A result of "ISEND" stops the loop and clears the whole field to "null",
			// including updates already kept.
			string[] events = Mainload.CityData_now[CityIndex][0][6].Split(new char[]{'|'});
			string remaining = "null";
			for (int j = 0; j < events.Length; j++)
			{
				string updated = FormulaData.GuanEventDataUpdate_D(CityIndex, -1, events[j], j);
				if (updated == "ISEND")
				{
					remaining = "null";
					break;
				}
				if (updated != "null")
				{
					if (remaining == "null")
					{
						remaining = updated;
					}
					else
					{
						remaining = remaining + "|" + updated;
					}
				}
			}
			Mainload.CityData_now[CityIndex][0][6] = remaining;
		}
		// Rows after row 0 are handled one per frame. If row 0 is the only row, the loop is
		// skipped, so AutoWar_PanJun is not reached.
		int k = 1;
		while (k < Mainload.CityData_now[CityIndex].Count)
		{
			// For row k the army string is field 5 and the first-part checks use fields 0 and 2.
			// Otherwise this mirrors row 0's PanJun branch, except that recruits round down.
			if (Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[0] != "-1")
			{
				List<int> defaults = new List<int>();
				defaults.Add(1);
				defaults.Add(10);
				defaults.Add(10);
				List<int> effect = defaults;
				if (Mainload.CityData_now[CityIndex][0][15] == "1" && Mainload.CityData_now[CityIndex][0][29] != "-1")
				{
					effect = FormulaData.PanJunEventEffect(int.Parse(Mainload.CityData_now[CityIndex][0][29]));
				}
				List<string> row = Mainload.CityData_now[CityIndex][k];
				int fieldIndex = 4;
				value = effect[0] - TrueRandom.GetRanom(3);
				row[fieldIndex] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityIndex][k][4], value.ToString(), false);
				if (TrueRandom.GetRanom(100) < 30 && !FormulaData.isWar_CityXian(CityIndex, k - 1))
				{
					string[] army = Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'});
					int population = int.Parse(Mainload.CityData_now[CityIndex][k][3]);
					int soldiers = int.Parse(army[1]);
					string morale = army[2];
					value = effect[1] - TrueRandom.GetRanom(20);
					string newMorale = FormulaData.YiBaiNumChange_Zheng(morale, value.ToString(), false);
					int recruits = Mathf.FloorToInt(((float)population / (float)effect[2] - (float)soldiers) / 5f);
					soldiers += recruits;
					Mainload.CityData_now[CityIndex][k][5] = string.Concat(new string[]
					{
						army[0],
						"|",
						soldiers.ToString(),
						"|",
						newMorale,
						"|",
						army[3]
					});
					List<string> popRow = Mainload.CityData_now[CityIndex][k];
					int popIndex = 3;
					value = int.Parse(Mainload.CityData_now[CityIndex][k][3]) - recruits;
					popRow[popIndex] = value.ToString();
				}
				if (Mainload.CityData_now[CityIndex][0][15] == "1")
				{
					if (int.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]) > JunNum_Enemy_AutoWar)
					{
						JunNum_Enemy_AutoWar = int.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]);
						XianID_Enemy_AutoWar = k - 1;
					}
					FormulaData.AutoAI_PanJun(CityIndex, k - 1);
				}
			}
			else
			{
				FormulaData.AutoRemove_JX_GEvent(CityIndex, k - 1, 0);
				List<string> row = Mainload.CityData_now[CityIndex][k];
				int fieldIndex = 7;
				value = int.Parse(Mainload.CityData_now[CityIndex][k][7]);
				int bonus = Mathf.CeilToInt(FormuAct.ZhengLingCity_Efffect(CityIndex, k - 1, 4));
				row[fieldIndex] = (value + bonus).ToString();
				Mainload.CityData_now[CityIndex][k][4] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityIndex][k][4], FormuAct.ZhengLingCity_Efffect(CityIndex, k - 1, 2).ToString(), false);
				FormuAct.ZhengLingCity_Efffect(CityIndex, k - 1, 5);
				// XianTaxYear takes only field 3, while row 0's CityTaxYear also uses field 10.
				int taxYear = FormulaData.XianTaxYear(int.Parse(Mainload.CityData_now[CityIndex][k][3]));
				int armyCost = FormulaData.Cost_HomeJun(int.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]));
				if ((float)taxYear >= (float)armyCost * 1.5f)
				{
					if ((Mainload.CityData_now[CityIndex][k][0].Split(new char[]{'|'})[0] != "-1" && Mainload.CityData_now[CityIndex][k][2].Split(new char[]{'|'})[0] != "-1") || FormuAct.ZhengLingCity_Efffect(CityIndex, k - 1, 1) > 0f)
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.CityData_now[CityIndex][k][3]) / (float.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]) + 1f) + FormuAct.ZhengLingCity_Efffect(CityIndex, k - 1, 1) && !FormulaData.isWar_CityXian(CityIndex, k - 1))
						{
							int divisor = TrueRandom.GetRanom(10) + 10;
							int recruits = Mathf.FloorToInt((float.Parse(Mainload.CityData_now[CityIndex][k][3]) / 10f - (float)int.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1])) / (float)divisor);
							string morale = Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[2];
							value = TrueRandom.GetRanom(5) + 1;
							string newMorale = FormulaData.YiBaiNumChange_Zheng(morale, value.ToString(), false);
							List<string> armyRow = Mainload.CityData_now[CityIndex][k];
							int armyIndex = 5;
							string[] parts = new string[7];
							parts[0] = Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[0];
							parts[1] = "|";
							int partIndex = 2;
							value = int.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]) + recruits;
							parts[partIndex] = value.ToString();
							parts[3] = "|";
							parts[4] = newMorale;
							parts[5] = "|";
							parts[6] = Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[3];
							armyRow[armyIndex] = string.Concat(parts);
							List<string> popRow = Mainload.CityData_now[CityIndex][k];
							int popIndex = 3;
							value = int.Parse(Mainload.CityData_now[CityIndex][k][3]) - recruits;
							popRow[popIndex] = value.ToString();
						}
					}
					// In the surplus case row k does not step toward a target. Field 4 always
					// drops by 1 to 3 here, and likewise after a successful 60% roll below.
					List<string> supportRow = Mainload.CityData_now[CityIndex][k];
					int supportIndex = 4;
					string support = Mainload.CityData_now[CityIndex][k][4];
					value = -TrueRandom.GetRanom(3) - 1;
					supportRow[supportIndex] = FormulaData.YiBaiNumChange_Zheng(support, value.ToString(), false);
				}
				else if (taxYear < armyCost)
				{
					if (Mainload.CityData_now[CityIndex][k][0].Split(new char[]{'|'})[0] != "-1" && Mainload.CityData_now[CityIndex][k][2].Split(new char[]{'|'})[0] != "-1" && TrueRandom.GetRanom(100) < 50 && !FormulaData.isWar_CityXian(CityIndex, k - 1))
					{
						int disbanded = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]) * ((float)(TrueRandom.GetRanom(5) + 5) / 100f));
						value = int.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]) - disbanded;
						string armyText = value.ToString();
						string morale = Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[2];
						value = -TrueRandom.GetRanom(5) - 1;
						string newMorale = FormulaData.YiBaiNumChange_Zheng(morale, value.ToString(), false);
						Mainload.CityData_now[CityIndex][k][5] = string.Concat(new string[]
						{
							Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[0],
							"|",
							armyText,
							"|",
							newMorale,
							"|",
							Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[3]
						});
						List<string> popRow = Mainload.CityData_now[CityIndex][k];
						int popIndex = 3;
						value = int.Parse(Mainload.CityData_now[CityIndex][k][3]) + disbanded;
						popRow[popIndex] = value.ToString();
					}
					// Same deficit roll as row 0, but it adds 1 to field 4.
					if ((float)TrueRandom.GetRanom(100) < ((float)armyCost / (float)taxYear - 1f) * 200f)
					{
						Mainload.CityData_now[CityIndex][k][4] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityIndex][k][4], "1", false);
					}
				}
				else if (TrueRandom.GetRanom(100) < 60 && !FormulaData.isWar_CityXian(CityIndex, k - 1))
				{
					List<string> supportRow = Mainload.CityData_now[CityIndex][k];
					int supportIndex = 4;
					string support = Mainload.CityData_now[CityIndex][k][4];
					value = -TrueRandom.GetRanom(3) - 1;
					supportRow[supportIndex] = FormulaData.YiBaiNumChange_Zheng(support, value.ToString(), false);
				}
				FormulaData.Create_GEvent_JX(CityIndex, k - 1);
				if (Mainload.CityData_now[CityIndex][0][15] == "1" && int.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]) < JunNum_Our_AutoWar)
				{
					JunNum_Our_AutoWar = int.Parse(Mainload.CityData_now[CityIndex][k][5].Split(new char[]{'|'})[1]);
					XianID_Our_AutoWar = k - 1;
				}
			}
			// Rows k grow toward XianRenNum(field 4) with divisor 200 × effect 3, half of row 0's
			// 400. Example: 2000 / 200 = 10.
			int maxPopulation = FormulaData.XianRenNum(int.Parse(Mainload.CityData_now[CityIndex][k][4]));
			if (int.Parse(Mainload.CityData_now[CityIndex][k][3]) != maxPopulation && maxPopulation - int.Parse(Mainload.CityData_now[CityIndex][k][3]) > 0f)
			{
				List<string> popRow = Mainload.CityData_now[CityIndex][k];
				int popIndex = 3;
				value = int.Parse(Mainload.CityData_now[CityIndex][k][3]);
				int growth = Mathf.FloorToInt(float.Parse(Mainload.CityData_now[CityIndex][k][3]) / (200f * FormuAct.ZhengLingCity_Efffect(CityIndex, k - 1, 3)));
				popRow[popIndex] = (value + growth).ToString();
			}
			if (Mainload.CityData_now[CityIndex][k][6] != "null")
			{
				string[] events = Mainload.CityData_now[CityIndex][k][6].Split(new char[]{'|'});
				string remaining = "null";
				for (int l = 0; l < events.Length; l++)
				{
					string updated = FormulaData.GuanEventDataUpdate_D(CityIndex, k - 1, events[l], l);
					if (updated == "ISEND")
					{
						remaining = "null";
						break;
					}
					if (updated != "null")
					{
						if (remaining == "null")
						{
							remaining = updated;
						}
						else
						{
							remaining = remaining + "|" + updated;
						}
					}
				}
				Mainload.CityData_now[CityIndex][k][6] = remaining;
			}
			// After the last row, AutoWar_PanJun is called only if both an "our" row and an
			// "enemy" row were recorded.
			if (k >= Mainload.CityData_now[CityIndex].Count - 1)
			{
				if (XianID_Our_AutoWar != -2 && XianID_Enemy_AutoWar != -2)
				{
					FormulaData.AutoWar_PanJun(CityIndex, XianID_Our_AutoWar, XianID_Enemy_AutoWar);
				}
				base.StopCoroutine("CityDataUpDate");
			}
			yield return null;
			value = k;
			k = value + 1;
		}
		yield break;
	}
}
