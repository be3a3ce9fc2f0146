/*
 * Holds static game formulas in a partial FormulaData that read and write the shared Mainload
 * tables, mostly lists of string rows whose numbers are parsed, changed and stored back as
 * strings. AutoZhiZe splits a '|'-separated duty record, picks one of ten branches by its first
 * field (buying props, spending coins, collecting income, crafting, accumulating a value) and
 * returns a message or "null". The other methods compute prices, matchmaking offers and coin
 * needs, mood and relax values, and pregnancy rolls; several change member rows in place through
 * YiBaiNumChange, TrueRandom.GetRanom and RelaxChangeShiJia. Callers must pass indexes that exist
 * in the tables each method touches.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;  //正则表达式用
using System.IO; //引入文件流 写入txt文件用

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//游戏里面的数学公式

public partial class FormulaData : MonoBehaviour
{
	//早安自动任务公式 NowChange MemberClass:0-族长 MemberIndex:Mainload.Member_now
	public static string AutoZhiZe(string ZhiZeData, int MemberClass, int MemberIndex)
	{
		// FuID is the only return value and stays "null" unless branch "3" builds a message.
		string FuID = "null";

		// Field 0 selects the branch; the meaning of every later field depends on that choice.
		string[] ZhiZeData_List = ZhiZeData.Split('|');
		string MemberName = "null";//族长名字
		float MemberWen = 0;
		float MemberWu = 0;
		float MemberZhang = 0;

		// MemberClass 0 reads Member_now and any other value reads Member_qu, with different
		// column positions for the name and the three stats; the name is the part before the first
		// '|'.
		if (MemberClass == 0)//族长
		{
			MemberName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
			MemberWen = float.Parse(Mainload.Member_now[MemberIndex][9]);
			MemberWu = float.Parse(Mainload.Member_now[MemberIndex][10]);
			MemberZhang = float.Parse(Mainload.Member_now[MemberIndex][20]);
		}
		else//驱
		{
			MemberName = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
			MemberWen = float.Parse(Mainload.Member_qu[MemberIndex][8]);
			MemberWu = float.Parse(Mainload.Member_qu[MemberIndex][9]);
			MemberZhang = float.Parse(Mainload.Member_qu[MemberIndex][15]);
		}

		// Each field from index 1 is a requested count for prop ID 1+i, priced at
		// AllPropdata[1+i][0].
		if (ZhiZeData_List[0] == "0")//金铜钟购买
		{
			for (int i = 1; i < ZhiZeData_List.Length; i++)//0:1号 金 1~..
			{
				//0: 1无名小鬼金铜钟 2三餐便有酒 3西风酒瓶
				if (ZhiZeData_List[i] != "0")
				{
					int buy_num = 0;
					// Requested count times unit price, e.g. 3 at price 50 gives 150.
					int buy_cost = int.Parse(ZhiZeData_List[i]) * int.Parse(Mainload.AllPropdata[1 + i][0]);


					// The chain caps the count by both coins and the FamilyData[5] stock. Example:
					// price 50, request 10, coins 120, stock 5: cost 500 exceeds coins and 10
					// exceeds stock, so the fourth case gives floor(120/50) = 2, which is within
					// stock. In the third case the affordable count is below the request, so it is
					// already within stock.
					if (buy_cost <= GetCoinsNum() && int.Parse(ZhiZeData_List[i]) <= int.Parse(Mainload.FamilyData[5]))
					{
						buy_num = int.Parse(ZhiZeData_List[i]);
					}
					else if (buy_cost <= GetCoinsNum() && int.Parse(ZhiZeData_List[i]) > int.Parse(Mainload.FamilyData[5]))
					{
						buy_num = int.Parse(Mainload.FamilyData[5]);
					}
					else if (buy_cost > GetCoinsNum() && int.Parse(ZhiZeData_List[i]) <= int.Parse(Mainload.FamilyData[5]))
					{
						buy_num = Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[1 + i][0]));
					}
					else if (Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[1 + i][0])) <= int.Parse(Mainload.FamilyData[5]))
					{
						buy_num = Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[1 + i][0]));
					}
					else if (Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[1 + i][0])) > int.Parse(Mainload.FamilyData[5]))
					{
						buy_num = int.Parse(Mainload.FamilyData[5]);
					}


					// A count of zero skips the inventory, stock and coin updates.
					if (buy_num > 0)
					{
						//存入
						bool ddd = false;
						// Prop_have rows are [ID, count] strings; the purchase merges into the
						// first row with the same ID, or a new row is appended.
						for (int i3 = 0; i3 < Mainload.Prop_have.Count; i3++)
						{
							if (Mainload.Prop_have[i3][0] == (1 + i).ToString())
							{
								Mainload.Prop_have[i3][1] = (int.Parse(Mainload.Prop_have[i3][1]) + buy_num).ToString(); ddd = true; break;
							}
						}
						if (ddd == false)
						{
							Mainload.Prop_have.Add(new List<string>() { (1 + i).ToString(), buy_num.ToString() }); //新增
						}


						// Stock, coins and the ZhiZeData_ZhangMu[0] tally all move by count times
						// price; tally slot 0 is shared with branches "1" and "2".
						Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - buy_num).ToString(); //扣除库存
						ChangeCoins(-(buy_num * int.Parse(Mainload.AllPropdata[1 + i][0])));//消耗铜钟
						Mainload.ZhiZeData_ZhangMu[0] = Mainload.ZhiZeData_ZhangMu[0] + (buy_num * int.Parse(Mainload.AllPropdata[1 + i][0]));
					}
				}
			}
		}
		else if (ZhiZeData_List[0] == "1")//酒肉购买
		{
			// Field 1 is a spending limit, and a random prop from PropIDFuFood is drawn on each
			// call.
			int max_can_cost = int.Parse(ZhiZeData_List[1]);//酒肉购买额度
			int fuPropID = Mainload.PropIDFuFood[TrueRandom.GetRanom(Mainload.PropIDFuFood.Count)];
			// Largest count the limit covers, e.g. limit 1000 at price 300 gives 3.
			int buy_num_max = Mathf.FloorToInt(max_can_cost / float.Parse(Mainload.AllPropdata[fuPropID][0]));
			int buy_num_real = 0;


			// Same capping as branch "0", but the limit, not count times price, is compared with
			// coins. Example: limit 1000, coins 400, price 300, stock 10: the third case gives
			// floor(400/300) = 1.
			if (max_can_cost <= GetCoinsNum() && buy_num_max <= int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = buy_num_max;
			}
			else if (max_can_cost <= GetCoinsNum() && buy_num_max > int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = int.Parse(Mainload.FamilyData[5]);
			}
			else if (max_can_cost > GetCoinsNum() && buy_num_max <= int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[fuPropID][0]));
			}
			else if (Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[fuPropID][0])) <= int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[fuPropID][0]));
			}
			else if (Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[fuPropID][0])) > int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = int.Parse(Mainload.FamilyData[5]);
			}

			// The coins deducted are count times price, which can be less than the limit.
			if (buy_num_real > 0)
			{
				//存入
				bool ddd = false;
				for (int i3 = 0; i3 < Mainload.Prop_have.Count; i3++)
				{
					if (Mainload.Prop_have[i3][0] == fuPropID.ToString())
					{
						Mainload.Prop_have[i3][1] = (int.Parse(Mainload.Prop_have[i3][1]) + buy_num_real).ToString(); ddd = true; break;
					}
				}
				if (ddd == false)
				{
					Mainload.Prop_have.Add(new List<string>() { fuPropID.ToString(), buy_num_real.ToString() }); //新增
				}


				Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - buy_num_real).ToString(); //扣除库存
				ChangeCoins(-(buy_num_real * int.Parse(Mainload.AllPropdata[fuPropID][0])));//消耗铜钟
				Mainload.ZhiZeData_ZhangMu[0] = Mainload.ZhiZeData_ZhangMu[0] + (buy_num_real * int.Parse(Mainload.AllPropdata[fuPropID][0]));
			}
		}
		else if (ZhiZeData_List[0] == "2")//品质购买 参数 0-花销进度 1-品质
		{
			// Field 2 is a class index into PropIndexAllClass; class 7 becomes class 8 when
			// GetRanom(100) returns below 30.
			int max_can_cost = int.Parse(ZhiZeData_List[1]);//酒肉购买额度
			int fuPropClass = int.Parse(ZhiZeData_List[2]);
			if (fuPropClass == 7 && TrueRandom.GetRanom(100) < 30) { fuPropClass = 8; }

			// A random prop of the chosen class; the rest mirrors branch "1".
			int fuPropID = Mainload.PropIndexAllClass[fuPropClass][TrueRandom.GetRanom(Mainload.PropIndexAllClass[fuPropClass].Count)];
			int buy_num_max = Mathf.FloorToInt(max_can_cost / float.Parse(Mainload.AllPropdata[fuPropID][0]));
			int buy_num_real = 0;


			if (max_can_cost <= GetCoinsNum() && buy_num_max <= int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = buy_num_max;
			}
			else if (max_can_cost <= GetCoinsNum() && buy_num_max > int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = int.Parse(Mainload.FamilyData[5]);
			}
			else if (max_can_cost > GetCoinsNum() && buy_num_max <= int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[fuPropID][0]));
			}
			else if (Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[fuPropID][0])) <= int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[fuPropID][0]));
			}
			else if (Mathf.FloorToInt(GetCoinsNum() / float.Parse(Mainload.AllPropdata[fuPropID][0])) > int.Parse(Mainload.FamilyData[5]))
			{
				buy_num_real = int.Parse(Mainload.FamilyData[5]);
			}

			if (buy_num_real > 0)
			{
				//存入
				bool ddd = false;
				for (int i3 = 0; i3 < Mainload.Prop_have.Count; i3++)
				{
					if (Mainload.Prop_have[i3][0] == fuPropID.ToString())
					{
						Mainload.Prop_have[i3][1] = (int.Parse(Mainload.Prop_have[i3][1]) + buy_num_real).ToString(); ddd = true; break;
					}
				}
				if (ddd == false)
				{
					Mainload.Prop_have.Add(new List<string>() { fuPropID.ToString(), buy_num_real.ToString() }); //新增
				}


				Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - buy_num_real).ToString(); //扣除库存
				ChangeCoins(-(buy_num_real * int.Parse(Mainload.AllPropdata[fuPropID][0])));//消耗铜钟
				Mainload.ZhiZeData_ZhangMu[0] = Mainload.ZhiZeData_ZhangMu[0] + (buy_num_real * int.Parse(Mainload.AllPropdata[fuPropID][0]));
			}
		}
		else if (ZhiZeData_List[0] == "3")//福弟探视 0:1 最大花费钱 1:2 奉养概率
		{
			// Field 1 is the largest spend; field 2 is used as Cost_Lv to index Member_other and
			// Member_Other_qu and is passed to GetShijiaName.
			int max_cost = int.Parse(ZhiZeData_List[1]);
			int Cost_Lv = int.Parse(ZhiZeData_List[2]);
			int real_cost = max_cost;
			// The spend is clamped to current coins, and nothing at all happens when it ends up
			// zero.
			if (real_cost > GetCoinsNum()) { real_cost = GetCoinsNum(); }
			if (real_cost > 0)//有钱（不然光洁度会降低）
			{
				ChangeCoins(-real_cost);
				Mainload.ZhiZeData_ZhangMu[1] = Mainload.ZhiZeData_ZhangMu[1] + real_cost;
				//机率奉养
				if (TrueRandom.GetRanom(100) < (MemberWu + MemberZhang) / 3)
				{
					if (TrueRandom.GetRanom(2) == 0)
					{
						//选一个人
						if (Mainload.Member_other[Cost_Lv].Count > 0)
						{
							int tempIndex = TrueRandom.GetRanom(Mainload.Member_other[Cost_Lv].Count);

							// The change is spend / ((GetRanom(4) + 4) * 100000), e.g. a spend of
							// 200000 with a roll of 0 gives 200000 / 400000 = 0.5.
							float change_num = float.Parse(real_cost.ToString()) / float.Parse(((TrueRandom.GetRanom(4) + 4) * 100000).ToString()); //改变幅度

							float now_num = RelaxChangeShiJia(tempIndex, change_num, Cost_Lv, 0);

							// Text template 1271, in the language picked by SetData[4], has @, $,
							// ^ and ~ replaced by the member name, the GetShijiaName result, the
							// target's name and the new value to two decimals.
							FuID = AllText.Text_UIA[1271][Mainload.SetData[4]].Replace("@", MemberName).Replace("$", GetShijiaName(Cost_Lv, false)).Replace("^", Mainload.Member_other[Cost_Lv][tempIndex][2].Split('|')[0]).Replace("~", now_num.ToString("f2"));
						}
					}
					else//求偶 选一个
					{
						if (Mainload.Member_Other_qu[Cost_Lv].Count > 0)
						{
							int tempIndex = TrueRandom.GetRanom(Mainload.Member_Other_qu[Cost_Lv].Count);

							float change_num = float.Parse(real_cost.ToString()) / float.Parse(((TrueRandom.GetRanom(4) + 4) * 100000).ToString()); //改变幅度

							// The last argument 1 makes RelaxChangeShiJia work on Member_Other_qu,
							// where the other path passes 0 for Member_other.
							float now_num = RelaxChangeShiJia(tempIndex, change_num, Cost_Lv, 1);

							FuID = AllText.Text_UIA[1271][Mainload.SetData[4]].Replace("@", MemberName).Replace("$", GetShijiaName(Cost_Lv, false)).Replace("^", Mainload.Member_Other_qu[Cost_Lv][tempIndex][2].Split('|')[0]).Replace("~", now_num.ToString("f2"));
						}
					}
				}
			}
		}
		else if (ZhiZeData_List[0] == "4")//奉养 number:执行的秦楼位置
		{
			// Field 1 indexes CityData_now, whose column 19 holds the amount waiting to be
			// collected.
			int QlID = int.Parse(ZhiZeData_List[1]);
			int get_money = int.Parse(Mainload.CityData_now[QlID][0][19]);
			if (get_money > 0)
			{
				// Only an owner marker of "-1" before the first '|' credits the coins; otherwise
				// the amount is dropped, and in both cases column 20 is reset.
				if (Mainload.CityData_now[QlID][0][0].Split('|')[0] == "-1")//自己的
				{
					ChangeCoins(get_money);
					Mainload.CityData_now[QlID][0][19] = "0";

					// The time is stored as "Time_now[0]|Time_now[1]".
					Mainload.CityData_now[QlID][0][20] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();//更新秦楼时间
					Mainload.ZhiZeData_ZhangMu[3] = Mainload.ZhiZeData_ZhangMu[3] + get_money;

					// Extra PerData[4] gain when the WangGData_now row is not "null" and
					// FamilyData[9] is "0": the collected amount times the fifth '|' field of
					// column 12 divided by 100, rounded, e.g. 500 at 20 gives 100.
					if (Mainload.WangGData_now[QlID][0] != "null" && Mainload.FamilyData[9] == "0")
					{
						//汪古
						Mainload.PerData[4] = Mainload.PerData[4] + Mathf.RoundToInt((float)get_money * (float.Parse(Mainload.WangGData_now[QlID][12].Split('|')[4]) / 100f));
					}
				}
				else//不是自己的
				{
					Mainload.CityData_now[QlID][0][19] = "0";

					Mainload.CityData_now[QlID][0][20] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();//更新秦楼时间
				}
			}
		}
		else if (ZhiZeData_List[0] == "5")//赠予奴仆
		{
			// Spend is clamped to coins; unlike branch "3", the deduction and tally run even when
			// it is zero.
			int cost_money = int.Parse(ZhiZeData_List[1]);
			if (cost_money > GetCoinsNum()) { cost_money = GetCoinsNum(); }

			ChangeCoins(-cost_money);
			Mainload.ZhiZeData_ZhangMu[2] = Mainload.ZhiZeData_ZhangMu[2] + cost_money;//统计

			// Favor is floor(cost / 100), e.g. 250 gives 2; a MemberClass other than 0 or 1 gets
			// no favor change.
			int FavorNum = Mathf.FloorToInt(cost_money / 100f);//增加的亲厚度=铜钟/100

			if (MemberClass == 0)
			{

				Mainload.Member_now[MemberIndex][11] = YiBaiNumChange(Mainload.Member_now[MemberIndex][11], FavorNum.ToString(), false);
			}
			else if (MemberClass == 1)
			{

				Mainload.Member_qu[MemberIndex][10] = YiBaiNumChange(Mainload.Member_qu[MemberIndex][10], FavorNum.ToString(), false);
			}

			// Threshold is 10 + cost * 0.001, e.g. a cost of 20000 gives 30 against GetRanom(100).
			if (TrueRandom.GetRanom(100) < 10 + (float)cost_money * 0.001f)
			{
				//赠予奴仆 亲厚大法 报名
				if (Mainload.MenKe_Now.Count < MenkeNumMax())//门客数量够位置
				{
					string per_name = "null";

					if (MemberClass == 0)//族长
					{
						per_name = Mainload.Member_now[MemberIndex][0];
					}
					else//驱
					{
						per_name = Mainload.Member_qu[MemberIndex][0];
					}

					// If ZuZhangJueCeID_now holds the ID in AllShiJiaEvent_Auto[23][5], the event
					// is resolved at once; otherwise a type "20" row with the encoded payload is
					// queued in Event_now.
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[23][5]))
					{
						CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(23, -1, 0, -1, -1, MemberClass, MemberIndex, "16" + "@" + "null");
					}
					else
					{
						Mainload.Event_now.Add(new List<string>() {
                        "20",
                        "23|3|-1"+"@"+MemberClass+"@"+per_name+"|"+"16"+"@"+"null"+"|"+"0"
                    });
					}
				}
			}
		}
		else if (ZhiZeData_List[0] == "6")//赠予秦楼
		{
			// Same as branch "5" except the favor divisor is 1000, e.g. 2500 gives 2.
			int cost_money = int.Parse(ZhiZeData_List[1]);
			if (cost_money > GetCoinsNum()) { cost_money = GetCoinsNum(); }

			ChangeCoins(-cost_money);
			Mainload.ZhiZeData_ZhangMu[2] = Mainload.ZhiZeData_ZhangMu[2] + cost_money;

			int FavorNum = Mathf.FloorToInt(cost_money / 1000f);//增加的亲厚度=铜钟/1000

			if (MemberClass == 0)
			{

				Mainload.Member_now[MemberIndex][11] = YiBaiNumChange(Mainload.Member_now[MemberIndex][11], FavorNum.ToString(), false);
			}
			else if (MemberClass == 1)
			{

				Mainload.Member_qu[MemberIndex][10] = YiBaiNumChange(Mainload.Member_qu[MemberIndex][10], FavorNum.ToString(), false);
			}

			// Only MemberClass 0 can roll; threshold is (2 + value after '@' in the first '|' part
			// of column 12 - column 39) * 5, e.g. 3 and 1 give 20.
			if (MemberClass == 0 && TrueRandom.GetRanom(100) < (2 + int.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[1]) - int.Parse(Mainload.Member_now[MemberIndex][39])) * 5)
			{
				//秦楼结交 报名
				int FudiIndex = int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][0].Split('|')[0]);
				if (Mainload.Member_Qinglou[FudiIndex].Count > 0)
				{
					int tempIndex = TrueRandom.GetRanom(Mainload.Member_Qinglou[FudiIndex].Count);

					// The fifth '|' fields of the two rows are compared, and only differing values
					// go on.
					if (Mainload.Member_now[MemberIndex][4].Split('|')[4] != Mainload.Member_Qinglou[FudiIndex][tempIndex][3].Split('|')[4])//不是同性
					{

						// cost_print is computed before the choice but only goes into the queued
						// payload.
						int cost_print = QingLouCost(FudiIndex, tempIndex, 2);
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[31][5]))
						{
							CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(31, -21, FudiIndex, tempIndex, -1, 0, MemberIndex, "null");
						}
						else
						{
							Mainload.Event_now.Add(new List<string>() {
                            "20",
                            "31|-21@"+FudiIndex+"@"+Mainload.Member_Qinglou[FudiIndex][tempIndex][1]+"|"+"-1"+"@"+"0"+"@"+Mainload.Member_now[MemberIndex][0]+"|"+"29"+"@"+cost_print+"|"+"0"
                        });
						}
					}
				}
			}
		}
		else if (ZhiZeData_List[0] == "7")//秦楼供奉 param 1:地块
		{
			// Mirrors branch "4" with columns 22 and 23 and tally slot 4, without the PerData
			// bonus.
			int QlID = int.Parse(ZhiZeData_List[1]);
			int ProfitCoins = int.Parse(Mainload.CityData_now[QlID][0][22]);
			if (ProfitCoins > 0)
			{
				if (Mainload.CityData_now[QlID][0][0].Split('|')[0] == "-1")//自己的
				{
					ChangeCoins(ProfitCoins);
					Mainload.CityData_now[QlID][0][22] = "0";
					Mainload.CityData_now[QlID][0][23] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();//更新秦楼供奉时间
					Mainload.ZhiZeData_ZhangMu[4] = Mainload.ZhiZeData_ZhangMu[4] + ProfitCoins;
				}
				else//不是自己的
				{
					Mainload.CityData_now[QlID][0][22] = "0";
					Mainload.CityData_now[QlID][0][23] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();//更新秦楼供奉时间
				}
			}
		}
		else if (ZhiZeData_List[0] == "8")//炼制启元丹 param 1:药材数量 改变奴仆的幅度
		{
			// Field 1 indexes ShiJia_Now; success when GetRanom(120) is below its column 3 plus
			// MemberWen.
			int cost_num = int.Parse(ZhiZeData_List[1]);

			if (TrueRandom.GetRanom(120) < float.Parse(Mainload.ShiJia_Now[cost_num][3]) + MemberWen) //炼制机率
			{
				//炼制结果
				int Qiyuan_num = 1 + TrueRandom.GetRanom(Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[cost_num][2]) / 2));

				Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + Qiyuan_num).ToString();
				Mainload.ZhiZeData_ZhangMu[5] = Mainload.ZhiZeData_ZhangMu[5] + Qiyuan_num;
			}
		}
		else if (ZhiZeData_List[0] == "9")//出益术
		{
			// Only accumulates field 1; any field 0 not matched above changes nothing and returns
			// "null".
			Mainload.YiShu_AutoZhiZe_Temp = Mainload.YiShu_AutoZhiZe_Temp + float.Parse(ZhiZeData_List[1]);
		}


		return FuID;
	}

	//是不是物管 ：是-true
	public static bool is_WuGuan(string ShenFenData)
	{
		// Input is '@'-separated; true only when field 0 is "5" and fields 1 and 2 form one of the
		// accepted pairs below.
		bool ReturnBool = false;
		string[] ShenFenData_List = ShenFenData.Split('@');

		if (ShenFenData_List[0] == "5")//管理人员
		{
			// The first three pairs are compared as strings, so a value such as "03" does not
			// match.
			if (ShenFenData_List[1] == "0" && ShenFenData_List[2] == "3")//物管
			{
				ReturnBool = true;
			}
			else if (ShenFenData_List[1] == "1" && ShenFenData_List[2] == "2")//人事
			{
				ReturnBool = true;
			}
			else if (ShenFenData_List[1] == "2" && ShenFenData_List[2] == "4")//会计
			{
				ReturnBool = true;
			}
			else if (ShenFenData_List[1] == "3" && int.Parse(ShenFenData_List[2]) >= 2 && int.Parse(ShenFenData_List[2]) <= 14)//十二纲纪
			{
				ReturnBool = true;
			}
		}

		return ReturnBool;
	}

	//房租公式 int CityID:1-n
	public static int FangziPrice(int CityID)
	{
		float zhuangshi_HSB = int.Parse(Mainload.CityData_now[CityID][0][8]);
		float fangziMianji = int.Parse(Mainload.CityData_now[CityID][0][7]);
		float fangziLv = int.Parse(Mainload.CityData_now[CityID][0][10]);
		// Price is ceil(area/200000 * level/3 * (100 - 0.5 * column 8)/100), e.g. area 1200000,
		// level 3, column 8 of 40 gives 6 * 1 * 0.8 = 4.8, so 5.
		int price = Mathf.CeilToInt((fangziMianji / 200000f) * (fangziLv / 3f) * ((100f - zhuangshi_HSB * 0.5f) / 100f));

		// Any lower result is raised to 30, so the example above returns 30.
		if (price < 30) { price = 30; }

		return price;
	}

	//秦楼说媒 返回：[页数][引荐id/消耗] 
	public static List<List<int>> CailiData_ShuoMei(int Shijiaindex, int Memberindex) //施加的索引 施加人的索引
	{
		// Entry 0 (-1) is the self entry, added separately; the loop below only draws from the
		// other twelve.
		List<int> ItemIndex_List = new List<int>() { -1, -2, 4, 6, 7, 9, 10, 11, 12, 14, 15, 16, 17 };//引荐所有材料

		//读取数据
		float FugaoNum = 0;
		float ZhangshiNum = 0;
		float WenshuNum = 0;
		float QiangjiNum = 0;

		// A value of 0 or more reads Member_other and -100 reads HanMenData_ShuoMei; any other
		// value leaves all four stats at 0 and the self cost at 0.
		if (Shijiaindex >= 0)
		{
			FugaoNum = float.Parse(Mainload.Member_other[Shijiaindex][Memberindex][4]);
			ZhangshiNum = float.Parse(Mainload.Member_other[Shijiaindex][Memberindex][5]);
			WenshuNum = float.Parse(Mainload.Member_other[Shijiaindex][Memberindex][6]);
			QiangjiNum = float.Parse(Mainload.Member_other[Shijiaindex][Memberindex][7]);
		}
		else if (Shijiaindex == -100)//-100-门客
		{
			FugaoNum = float.Parse(Mainload.HanMenData_ShuoMei[Memberindex][4]);
			ZhangshiNum = float.Parse(Mainload.HanMenData_ShuoMei[Memberindex][5]);
			WenshuNum = float.Parse(Mainload.HanMenData_ShuoMei[Memberindex][6]);
			QiangjiNum = float.Parse(Mainload.HanMenData_ShuoMei[Memberindex][7]);
		}

		// The first entry is always {-1, ceil(4F + 3Z + 2W + Q) * 200}, e.g. all four stats at 10
		// give 100 * 200 = 20000.
		List<List<int>> ItemIndex_Show = new List<List<int>>();

		//自己本人
		ItemIndex_Show.Add(new List<int>() { -1, Mathf.CeilToInt((FugaoNum * 4f + ZhangshiNum * 3 + WenshuNum * 2 + QiangjiNum)) * 200 });

		//挑选引荐
		for (int i = 1; i < ItemIndex_List.Count; i++)
		{
			// Each of the twelve entries is kept on its own roll of GetRanom(300) below the stat
			// sum; its cost is the same base times (GetRanom(10) + 11) * 10, e.g. base 100 with
			// roll 0 gives 11000.
			if (TrueRandom.GetRanom(300) < FugaoNum + ZhangshiNum + WenshuNum + QiangjiNum)
			{
				ItemIndex_Show.Add(new List<int>() { ItemIndex_List[i], Mathf.CeilToInt((FugaoNum * 4f + ZhangshiNum * 3 + WenshuNum * 2 + QiangjiNum)) * (TrueRandom.GetRanom(10) + 11) * 10 });

			}
		}

		// Kept entries follow the self entry in ItemIndex_List order.
		return ItemIndex_Show;
	}

	//秦楼说媒需要铜钟
	public static int CoinsNeed_ShuoMei(float Wen, float Wu, float Shang, float Yi)
	{
		// E.g. all four at 1 gives ceil(300 + 200 + 100 + 100) + 1000 = 1700.
		return Mathf.CeilToInt((Wen * 300f + Wu * 200f + Shang * 100f + Yi * 100)) + 1000;
	}

	//直属福地招工 ID 和 数量
	public static void Fudi_HSB_Member(int FudiIndex, int ChangeNum)
	{
		// The same delta goes to columns 30, 31 and 32; a negative ChangeNum lowers all three with
		// no floor.
		Mainload.Fudi_now[FudiIndex][30] = (int.Parse(Mainload.Fudi_now[FudiIndex][30]) + ChangeNum).ToString();
		Mainload.Fudi_now[FudiIndex][31] = (int.Parse(Mainload.Fudi_now[FudiIndex][31]) + ChangeNum).ToString();
		Mainload.Fudi_now[FudiIndex][32] = (int.Parse(Mainload.Fudi_now[FudiIndex][32]) + ChangeNum).ToString();
	}

	//每天减少人气 当前人气数PopularNow 和 来的人数ComeMemberNum
	public static string ReducePopular(int PopularNow, int ComeMemberNum)
	{
		// Two per arriving member, floored at 0, e.g. 100 with 60 arrivals gives -20, returned as
		// "0".
		string ReturnString = (PopularNow - ComeMemberNum * 2).ToString();
		if (int.Parse(ReturnString) < 0)
		{
			ReturnString = "0";
		}
		return ReturnString;
	}

	//奉养对福弟松懈度的影响
	public static float ShijiaRelaxAdd_ForRelaxFuqi(float RelaxFuqi)
	{
		return (RelaxFuqi / 10f);
	}

	//魅惑顺姬天赋觉醒后的结果
	public static int RelaxFuqiEffect_MeiHuo(int shijiaIndex, int MemberClass, int MemberIndex)
	{
		// Returns 2 or 3 for MemberClass 0 or 1, and 0 for any other value, which changes nothing.
		int type = 0; //0:无 2:交欢-1 3:交欢+1 
		if (MemberClass == 0)//我是男的
		{
			// Every Member_Other_qu row whose tenth '|' field of column 2 equals this member's
			// column 0 has the first field of its column 20 lowered by 10 + GetRanom(10), second
			// field kept; with no break, all matches are changed.
			for (int i = 0; i < Mainload.Member_Other_qu[shijiaIndex].Count; i++)
			{
				if (Mainload.Member_Other_qu[shijiaIndex][i][2].Split('|')[9] == Mainload.Member_other[shijiaIndex][MemberIndex][0])//她对我有好感
				{
					type = 2;
					Mainload.Member_Other_qu[shijiaIndex][i][20] = YiBaiNumChange(Mainload.Member_Other_qu[shijiaIndex][i][20].Split('|')[0], (-(TrueRandom.GetRanom(10) + 10)).ToString(), true) + "|" + Mainload.Member_Other_qu[shijiaIndex][i][20].Split('|')[1];
				}
			}
			// With no match, the member's own column 15 rises by 10 + GetRanom(10).
			if (type == 0)//我对她没好感
			{
				type = 3;
				Mainload.Member_other[shijiaIndex][MemberIndex][15] = YiBaiNumChange(Mainload.Member_other[shijiaIndex][MemberIndex][15], (TrueRandom.GetRanom(10) + 10).ToString(), true);
			}
		}
		else if (MemberClass == 1)//我是女的
		{
			// Only the compared Member_other row changes with i; the first match lowers this
			// woman's own column 20 first field, then the loop stops.
			for (int i = 0; i < Mainload.Member_other[shijiaIndex].Count; i++)
			{
				if (Mainload.Member_Other_qu[shijiaIndex][MemberIndex][2].Split('|')[9] == Mainload.Member_other[shijiaIndex][i][0])//我对他有好感
				{
					type = 2;
					Mainload.Member_Other_qu[shijiaIndex][MemberIndex][20] = YiBaiNumChange(Mainload.Member_Other_qu[shijiaIndex][MemberIndex][20].Split('|')[0], (-(TrueRandom.GetRanom(10) + 10)).ToString(), true) + "|" + Mainload.Member_Other_qu[shijiaIndex][MemberIndex][20].Split('|')[1];
					break;
				}
			}
			// With no match, her column 12 rises by 10 + GetRanom(10).
			if (type == 0)//他对我没好感
			{
				type = 3;
				Mainload.Member_Other_qu[shijiaIndex][MemberIndex][12] = YiBaiNumChange(Mainload.Member_Other_qu[shijiaIndex][MemberIndex][12], (TrueRandom.GetRanom(10) + 10).ToString(), true);
			}
		}

		return type;
	}

	//赤足袁术技能
	//MemberIndex 福弟的族长
	public static void RelaxFuqiEffect_ChiCu(int Memberindex)
	{
		// Two separate draws of GetRanom(20) + 20 applied to every matching row.
		int now_change = TrueRandom.GetRanom(20) + 20;
		int qiu_change = TrueRandom.GetRanom(20) + 20;
		for (int q = 0; q < Mainload.Member_qu.Count; q++)
		{
			// Rows match when the tenth '|' field of column 2 equals the member's column 0; column
			// 10 and the first field of column 31 are lowered, and one tip from template 215 is
			// queued per match.
			if (Mainload.Member_now[Memberindex][0] == Mainload.Member_qu[q][2].Split('|')[9])
			{
				Mainload.Member_qu[q][10] = YiBaiNumChange(Mainload.Member_qu[q][10], (-now_change).ToString(), false);
				Mainload.Member_qu[q][31] = YiBaiNumChange(Mainload.Member_qu[q][31].Split('|')[0], (-qiu_change).ToString(), true) + "|" + Mainload.Member_qu[q][31].Split('|')[1];
				Mainload.Tip_Show.Add(new List<string>(){
                            "1",
                            AllText.Text_TipShow[215][Mainload.SetData[4]].Replace("@",Mainload.Member_qu[q][2].Split('|')[0])
                            .Replace("$",now_change.ToString()).Replace("^",qiu_change.ToString())
                        });
			}
		}
	}

	//娱乐时机 配合度不满时减少
	//ShijiaIndex:-1 福弟族长 -2 府君夫人 >=0 顺姬贞妇
	public static string MoodForFuqiRelax(int ShijiaIndex, int Memberindex)
	{
		// Both stay 0 when the column is "null" or ShijiaIndex fits no case, so "0" is returned.
		float PeiheNum = 0;
		int MaxMood = 0;

		if (ShijiaIndex == -1)//福弟族长
		{
			if (Mainload.Member_qu[Memberindex][31] != "null")
			{
				PeiheNum = float.Parse(Mainload.Member_qu[Memberindex][31].Split('|')[0]);
				MaxMood = int.Parse(Mainload.Member_qu[Memberindex][10]);
			}
		}
		else if (ShijiaIndex == -2)//府君夫人
		{
			if (Mainload.Member_King_qu[Memberindex][21] != "null")
			{
				PeiheNum = float.Parse(Mainload.Member_King_qu[Memberindex][21].Split('|')[0]);
				MaxMood = int.Parse(Mainload.Member_King_qu[Memberindex][8]);
			}
		}
		else if (ShijiaIndex >= 0)//顺姬贞妇
		{
			if (Mainload.Member_Other_qu[ShijiaIndex][Memberindex][20] != "null")
			{
				PeiheNum = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][Memberindex][20].Split('|')[0]);
				MaxMood = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][Memberindex][8]);
			}
		}


		//判断后续处理
		if (PeiheNum < MaxMood)//配合度不满
		{
			// Reduction is GetRanom(round((max - now) / 10)), e.g. max 80 and now 50 give
			// GetRanom(3); the reduced maximum, not PeiheNum, is returned.
			int reducchange = Mathf.RoundToInt((float)(MaxMood - PeiheNum) / 10f);
			MaxMood = MaxMood - TrueRandom.GetRanom(reducchange);
		}

		return MaxMood.ToString();
	}

	//怀孕诱发 ShijiaIndex -1福弟 -2府君 >=0顺姬贞妇 MemberClass 0男 1驱 2门客
	public static void HuaiYun_TouQing(int ShijiaIndex, int MemberClass, int Memberindex, string FuID = "null")
	{
		// Each case needs its state column at "-1" and sets it to "10" on success; male cases also
		// need the column compared with OldFenjie[1] to be at least that value, and rolls use 60
		// here but 120 for the other groups.
		if (ShijiaIndex == -1)//福弟族长
		{
			if (MemberClass == 0 && Mainload.Member_now[Memberindex][25] == "-1" && int.Parse(Mainload.Member_now[Memberindex][6]) >= Mainload.OldFenjie[1]) //男族长-受孕
			{
				if (TrueRandom.GetRanom(60) < Rand_HuaiYun(-1, 0, Memberindex, false))
				{
					Mainload.Member_now[Memberindex][25] = 10.ToString();
				}
			}
			else if (MemberClass == 1 && Mainload.Member_qu[Memberindex][18] == "-1") //驱-受孕
			{
				if (TrueRandom.GetRanom(60) < Rand_HuaiYun(-1, 1, Memberindex, false))
				{
					Mainload.Member_qu[Memberindex][18] = 10.ToString();
				}
			}
			else if (MemberClass == 2 && Mainload.MenKe_Now[Memberindex][17] == "-1") //门客 - 受孕
			{
				// Chance is (OldShengYu[1] - column 3) * 0.5 against GetRanom(100), e.g. 50 and 30
				// give 10; MemberClass 2 is handled only when ShijiaIndex is -1.
				if (TrueRandom.GetRanom(100) < (Mainload.OldShengYu[1] - int.Parse(Mainload.MenKe_Now[Memberindex][3])) * 0.5f)
				{
					//交欢对象
					string[] zhuding_zy = Mainload.MenKe_Now[Memberindex][2].Split('|');
					// Column 2 is rebuilt from its first nine '|' fields plus FuID as the tenth,
					// so it must have at least nine fields and any beyond the tenth are dropped.
					Mainload.MenKe_Now[Memberindex][2] = zhuding_zy[0] + "|" + zhuding_zy[1] + "|" + zhuding_zy[2] + "|" + zhuding_zy[3] + "|" + zhuding_zy[4] + "|"
					+ zhuding_zy[5] + "|" + zhuding_zy[6] + "|" + zhuding_zy[7] + "|" + zhuding_zy[8] + "|" + FuID;
					Mainload.MenKe_Now[Memberindex][17] = 10.ToString();
				}
			}
		}
		else if (ShijiaIndex == -2)//府君夫人
		{
			if (MemberClass == 0 && Mainload.Member_King[Memberindex][11] == "-1" && int.Parse(Mainload.Member_King[Memberindex][3]) >= Mainload.OldFenjie[1]) //男-受孕
			{
				if (TrueRandom.GetRanom(120) < Rand_HuaiYun(-2, 0, Memberindex, false))
				{
					Mainload.Member_King[Memberindex][11] = 10.ToString();
				}
			}
			else if (MemberClass == 1 && Mainload.Member_King_qu[Memberindex][13] == "-1") //驱-受孕
			{
				if (TrueRandom.GetRanom(120) < Rand_HuaiYun(-2, 1, Memberindex, false))
				{
					Mainload.Member_King_qu[Memberindex][13] = 10.ToString();
				}
			}
		}
		else if (ShijiaIndex >= 0)//顺姬贞妇
		{
			if (MemberClass == 0 && Mainload.Member_other[ShijiaIndex][Memberindex][12] == "-1" && int.Parse(Mainload.Member_other[ShijiaIndex][Memberindex][3]) >= Mainload.OldFenjie[1]) //男-受孕
			{
				if (TrueRandom.GetRanom(120) < Rand_HuaiYun(ShijiaIndex, 0, Memberindex, false))
				{
					Mainload.Member_other[ShijiaIndex][Memberindex][12] = 10.ToString();
				}
			}
			else if (MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][Memberindex][13] == "-1") //驱-受孕
			{
				if (TrueRandom.GetRanom(120) < Rand_HuaiYun(ShijiaIndex, 1, Memberindex, false))
				{
					Mainload.Member_Other_qu[ShijiaIndex][Memberindex][13] = 10.ToString();
				}
			}
		}
	}

	//府君贞妇 府君夫人 亲厚度 松懈度
	public static string RelaxFuqi_OtherKing(string Relax)
	{
		// Input is "now|max"; now grows by (max - now)/100 plus 0 or 0.1, e.g. "50|100" becomes
		// 50.5 or 50.6, capped at 100 rather than at max, and "null" is returned unchanged.
		string Return = Relax;
		if (Relax != "null")
		{
			float now = float.Parse(Relax.Split('|')[0]);
			float max = float.Parse(Relax.Split('|')[1]);
			float add = ((max - now) / 100f) + ((TrueRandom.GetRanom(2)) * 0.1f);
			now = now + add;
			if (now > 100f) { now = 100f; }
			Return = now.ToString() + "|" + max.ToString();
		}

		return Return;
	}

	//秦楼供奉 -6|48 后面加成 供奉等级 0-2
	//府君贞妇 贞妇 亲厚度 松懈度
	public static string RelaxFuqi_CostLv(string Relax, int CostLv)
	{
		string Return = Relax;

		if (Relax != "null")
		{
			float now = float.Parse(Relax.Split('|')[0]);
			float max = float.Parse(Relax.Split('|')[1]);
			// Same as RelaxFuqi_OtherKing with a fixed CostLv * 0.06 step, e.g. "60|80" at CostLv
			// 2 gains 0.2 + 0.12, giving 60.32.
			float add = ((max - now) / 100f) + (CostLv * 0.06f);
			now = now + add;
			if (now > 100f) { now = 100f; }
			Return = now.ToString() + "|" + max.ToString();
		}

		return Return;
	}
}
