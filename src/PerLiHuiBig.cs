/*
 * Builds a layered, large character portrait as children of this object from one record in the
 * shared Mainload tables, and on hover publishes which record is under the pointer. Start runs
 * initData and then initShow. initData uses ShowID to pick a source table and uses the object's
 * name, parsed as an integer, as the row index; it fills the appearance string, sex, expression
 * id, age and an optional official-outfit code. initShow turns the age into bands using
 * Mainload.OldFenjie, builds five Resources paths and instantiates one prefab per path under this
 * transform. The pointer handlers write the hovered row and a panel position into Mainload fields,
 * and clear the index fields again on exit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each instance is expected to be named with a row index, because nearly every branch calls
/// int.Parse(base.name).
/// </summary>
public class PerLiHuiBig : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	/// <summary>
	/// The order matters: initShow reads OldNum, LiHuiID, Sex, PX_ID and GuanShowID, and those are
	/// only set by initData.
	/// </summary>
	private void Start()
	{
		this.initData();
		this.initShow();
	}

	/// <summary>
	/// Each branch reads one record and fills the same five fields. LiHuiID is a '|'-separated
	/// string whose parts 0–3 are used by initShow as the back hair, body, head and front hair ids.
	/// GuanShowID starts as the string "null", which means no special body. It becomes a letter
	/// plus a code only when the record's office string starts with "5@".
	/// </summary>
	private void initData()
	{
		// Member_now row: column 5 is the expression id, part 4 of column 4 is the sex, column 6
		// is the age and column 1 is the appearance string.
		if (this.ShowID == 0)
		{
			this.PX_ID = Mainload.Member_now[int.Parse(base.name)][5];
			this.Sex = Mainload.Member_now[int.Parse(base.name)][4].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.Member_now[int.Parse(base.name)][6]);
			this.LiHuiID = Mainload.Member_now[int.Parse(base.name)][1];
			this.GuanShowID = "null";
			// Only records at or above the OldFenjie[1] age threshold can get an outfit. Younger
			// ones keep "null" and use their normal body.
			if (this.OldNum >= Mainload.OldFenjie[1])
			{
				// The first '|' segment of column 12 is an '@' string. If its part 0 is "5" and
				// is_WuGuan is false, the code takes the A/B pair. If part 0 is "5" and is_WuGuan
				// is true, it takes the C/D pair. In both cases part 1 becomes the code.
				if (Mainload.Member_now[int.Parse(base.name)][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_now[int.Parse(base.name)][12].Split(new char[]
				{
					'|'
				})[0]))
				{
					// The parity of LiHuiID part 1 (the body id) picks the letter. For example,
					// with LiHuiID "3|4|2|1" and segment "5@7", 4 is even, so the result is "A/7";
					// with body id 5 it would be "B/7".
					if (int.Parse(this.LiHuiID.Split(new char[]
					{
						'|'
					})[1]) % 2 == 0)
					{
						this.GuanShowID = "A/" + Mainload.Member_now[int.Parse(base.name)][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1];
						// The returns only end the method early. Every later branch is an else-if,
						// so nothing else would run anyway.
						return;
					}
					this.GuanShowID = "B/" + Mainload.Member_now[int.Parse(base.name)][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1];
					return;
				}
				else
				{
					if (Mainload.Member_now[int.Parse(base.name)][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_now[int.Parse(base.name)][12].Split(new char[]
					{
						'|'
					})[0]))
					{
						if (int.Parse(this.LiHuiID.Split(new char[]
						{
							'|'
						})[1]) % 2 == 0)
						{
							this.GuanShowID = "C/" + Mainload.Member_now[int.Parse(base.name)][12].Split(new char[]
							{
								'|'
							})[0].Split(new char[]
							{
								'@'
							})[1];
							return;
						}
						this.GuanShowID = "D/" + Mainload.Member_now[int.Parse(base.name)][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1];
					}
				}
			}
		}
		else if (this.ShowID == 1)
		{
			// Member_King_qu row: the '|' parts of column 2 give the expression id (part 8) and
			// sex (part 4), column 3 is the age and column 1 is the appearance string. No outfit
			// check is made, so GuanShowID stays "null".
			this.GuanShowID = "null";
			this.PX_ID = Mainload.Member_King_qu[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.Member_King_qu[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.Member_King_qu[int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.Member_King_qu[int.Parse(base.name)][1];
		}
		else if (this.ShowID == 2)
		{
			// Member_Ci keeps a whole record in column 0 as one '~'-separated string. Part 9 is
			// the expression id, 8 the sex, 4 the age and 1 the appearance string.
			this.PX_ID = Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
			{
				'~'
			})[9];
			this.Sex = Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
			{
				'~'
			})[8];
			this.OldNum = int.Parse(Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
			{
				'~'
			})[4]);
			this.LiHuiID = Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
			{
				'~'
			})[1];
			this.GuanShowID = "null";
			// The office string is '~' part 5, and it is passed whole to is_WuGuan. Unlike ShowID
			// 0 and 5, there is no age threshold here.
			if (Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
			{
				'~'
			})[5].Split(new char[]
			{
				'@'
			})[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
			{
				'~'
			})[5]))
			{
				if (int.Parse(this.LiHuiID.Split(new char[]
				{
					'|'
				})[1]) % 2 == 0)
				{
					this.GuanShowID = "A/" + Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
					{
						'~'
					})[5].Split(new char[]
					{
						'@'
					})[1];
					return;
				}
				this.GuanShowID = "B/" + Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
				{
					'~'
				})[5].Split(new char[]
				{
					'@'
				})[1];
				return;
			}
			else
			{
				if (Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
				{
					'~'
				})[5].Split(new char[]
				{
					'@'
				})[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
				{
					'~'
				})[5]))
				{
					if (int.Parse(this.LiHuiID.Split(new char[]
					{
						'|'
					})[1]) % 2 == 0)
					{
						this.GuanShowID = "C/" + Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
						{
							'~'
						})[5].Split(new char[]
						{
							'@'
						})[1];
						return;
					}
					this.GuanShowID = "D/" + Mainload.Member_Ci[int.Parse(base.name)][0].Split(new char[]
					{
						'~'
					})[5].Split(new char[]
					{
						'@'
					})[1];
				}
			}
		}
		else if (this.ShowID == 3)
		{
			this.GuanShowID = "null";
			// Member_qu has the same column 2 layout as Member_King_qu, but the age is read from
			// column 5 instead of 3.
			this.PX_ID = Mainload.Member_qu[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.Member_qu[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.Member_qu[int.Parse(base.name)][5]);
			this.LiHuiID = Mainload.Member_qu[int.Parse(base.name)][1];
		}
		else if (this.ShowID == 4)
		{
			this.GuanShowID = "null";
			// MenKe_Now uses the same layout as Member_King_qu: column 2 parts 8 and 4, age in
			// column 3.
			this.PX_ID = Mainload.MenKe_Now[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.MenKe_Now[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.MenKe_Now[int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.MenKe_Now[int.Parse(base.name)][1];
		}
		else if (this.ShowID == 5)
		{
			// Member_other is indexed first by ShijiaIndex and then by row. The office string is
			// the first '|' segment of column 9, and outfits need the same OldFenjie[1] age as
			// ShowID 0.
			this.PX_ID = Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][1];
			this.GuanShowID = "null";
			if (this.OldNum >= Mainload.OldFenjie[1])
			{
				if (Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][9].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (int.Parse(this.LiHuiID.Split(new char[]
					{
						'|'
					})[1]) % 2 == 0)
					{
						this.GuanShowID = "A/" + Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1];
						return;
					}
					this.GuanShowID = "B/" + Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1];
					return;
				}
				else if (Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][9].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (int.Parse(this.LiHuiID.Split(new char[]
					{
						'|'
					})[1]) % 2 == 0)
					{
						this.GuanShowID = "C/" + Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1];
						return;
					}
					this.GuanShowID = "D/" + Mainload.Member_other[this.ShijiaIndex][int.Parse(base.name)][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1];
				}
			}
		}
		else if (this.ShowID == 6)
		{
			this.GuanShowID = "null";
			// Doctor_now uses a shorter layout: column 2 part 3 is the expression id and part 1
			// the sex. initShow builds this case's paths without sex or age bands.
			this.PX_ID = Mainload.Doctor_now[this.ShijiaIndex][int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[3];
			this.Sex = Mainload.Doctor_now[this.ShijiaIndex][int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[1];
			this.OldNum = int.Parse(Mainload.Doctor_now[this.ShijiaIndex][int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.Doctor_now[this.ShijiaIndex][int.Parse(base.name)][1];
		}
		else if (this.ShowID == 7)
		{
			this.GuanShowID = "null";
			// Member_Qinglou is indexed by cityID rather than ShijiaIndex. Here the appearance
			// string is in column 2, the '|' data in column 3 and the age in column 4.
			this.PX_ID = Mainload.Member_Qinglou[this.cityID][int.Parse(base.name)][3].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.Member_Qinglou[this.cityID][int.Parse(base.name)][3].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.Member_Qinglou[this.cityID][int.Parse(base.name)][4]);
			this.LiHuiID = Mainload.Member_Qinglou[this.cityID][int.Parse(base.name)][2];
		}
		else if (this.ShowID == 8)
		{
			this.GuanShowID = "null";
			// This case reads the single Member_First record and ignores the object name. The
			// office string is the first '|' segment of column 4, and there is no age threshold.
			this.Sex = Mainload.Member_First[5];
			this.PX_ID = Mainload.Member_First[3];
			this.OldNum = int.Parse(Mainload.Member_First[6]);
			this.LiHuiID = Mainload.Member_First[2];
			if (Mainload.Member_First[4].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_First[4].Split(new char[]
			{
				'|'
			})[0]))
			{
				if (int.Parse(this.LiHuiID.Split(new char[]
				{
					'|'
				})[1]) % 2 == 0)
				{
					this.GuanShowID = "A/" + Mainload.Member_First[4].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1];
					return;
				}
				this.GuanShowID = "B/" + Mainload.Member_First[4].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1];
				return;
			}
			else if (Mainload.Member_First[4].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_First[4].Split(new char[]
			{
				'|'
			})[0]))
			{
				if (int.Parse(this.LiHuiID.Split(new char[]
				{
					'|'
				})[1]) % 2 == 0)
				{
					this.GuanShowID = "C/" + Mainload.Member_First[4].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1];
					return;
				}
				this.GuanShowID = "D/" + Mainload.Member_First[4].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1];
			}
		}
		else if (this.ShowID == 9)
		{
			this.GuanShowID = "null";
			// HanMenData_ShuoMei rows follow the Member_King_qu layout: column 2 parts 8 and 4,
			// age in column 3, appearance in column 1.
			this.PX_ID = Mainload.HanMenData_ShuoMei[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.HanMenData_ShuoMei[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.HanMenData_ShuoMei[int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.HanMenData_ShuoMei[int.Parse(base.name)][1];
		}
		else if (this.ShowID == 11)
		{
			this.GuanShowID = "null";
			// Member_Other_qu is indexed by ShijiaIndex and then by row, with the Member_King_qu
			// column layout.
			this.PX_ID = Mainload.Member_Other_qu[this.ShijiaIndex][int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.Member_Other_qu[this.ShijiaIndex][int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.Member_Other_qu[this.ShijiaIndex][int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.Member_Other_qu[this.ShijiaIndex][int.Parse(base.name)][1];
		}
		else if (this.ShowID == 12)
		{
			this.GuanShowID = "null";
			// Member_King follows the same layout. Its royal costume check happens later, in
			// initShow, not here.
			this.PX_ID = Mainload.Member_King[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.Member_King[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.Member_King[int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.Member_King[int.Parse(base.name)][1];
		}
		else if (this.ShowID == 13)
		{
			this.GuanShowID = "null";
			// ZhuangTou_now is three levels deep (FengdiIndex, NongZIndex, row) and uses the same
			// short column 2 layout as Doctor_now: parts 3 and 1.
			this.PX_ID = Mainload.ZhuangTou_now[this.FengdiIndex][this.NongZIndex][int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[3];
			this.Sex = Mainload.ZhuangTou_now[this.FengdiIndex][this.NongZIndex][int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[1];
			this.OldNum = int.Parse(Mainload.ZhuangTou_now[this.FengdiIndex][this.NongZIndex][int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.ZhuangTou_now[this.FengdiIndex][this.NongZIndex][int.Parse(base.name)][1];
		}
		else if (this.ShowID == 14)
		{
			this.GuanShowID = "null";
			// This case reads the public HanMenData list instead of a Mainload table, so that list
			// must be filled before Start runs.
			this.PX_ID = this.HanMenData[2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = this.HanMenData[2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(this.HanMenData[3]);
			this.LiHuiID = this.HanMenData[1];
		}
		else if (this.ShowID == 15)
		{
			// Member_Hanmen reads the office string from column 9 like Member_other, but applies
			// no age threshold.
			this.PX_ID = Mainload.Member_Hanmen[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[8];
			this.Sex = Mainload.Member_Hanmen[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4];
			this.OldNum = int.Parse(Mainload.Member_Hanmen[int.Parse(base.name)][3]);
			this.LiHuiID = Mainload.Member_Hanmen[int.Parse(base.name)][1];
			this.GuanShowID = "null";
			if (Mainload.Member_Hanmen[int.Parse(base.name)][9].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_Hanmen[int.Parse(base.name)][9].Split(new char[]
			{
				'|'
			})[0]))
			{
				if (int.Parse(this.LiHuiID.Split(new char[]
				{
					'|'
				})[1]) % 2 == 0)
				{
					this.GuanShowID = "A/" + Mainload.Member_Hanmen[int.Parse(base.name)][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1];
					return;
				}
				this.GuanShowID = "B/" + Mainload.Member_Hanmen[int.Parse(base.name)][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1];
				return;
			}
			else if (Mainload.Member_Hanmen[int.Parse(base.name)][9].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_Hanmen[int.Parse(base.name)][9].Split(new char[]
			{
				'|'
			})[0]))
			{
				if (int.Parse(this.LiHuiID.Split(new char[]
				{
					'|'
				})[1]) % 2 == 0)
				{
					this.GuanShowID = "C/" + Mainload.Member_Hanmen[int.Parse(base.name)][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1];
					return;
				}
				this.GuanShowID = "D/" + Mainload.Member_Hanmen[int.Parse(base.name)][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1];
				return;
			}
		}
	}

	/// <summary>
	/// The method chooses age bands, builds the five resource paths for the ShowID, then loads and
	/// stacks the prefabs.
	/// </summary>
	private void initShow()
	{
		// These defaults are always replaced by one of the four age branches below.
		string backHairAge = "0";
		string bodyAge = "0";
		string headAge = "0";
		string expressionAge = "0";
		string frontHairAge = "0";
		// Lower bounds are inclusive. An OldNum equal to OldFenjie[1] falls into band "2", and one
		// equal to OldFenjie[2] goes to the last branch. In that last branch the two hair layers
		// move to "3" while body, head and expression stay at "2".
		if (this.OldNum < Mainload.OldFenjie[0])
		{
			backHairAge = "0";
			bodyAge = "0";
			headAge = "0";
			expressionAge = "0";
			frontHairAge = "0";
		}
		else if (this.OldNum >= Mainload.OldFenjie[0] && this.OldNum < Mainload.OldFenjie[1])
		{
			backHairAge = "1";
			bodyAge = "1";
			headAge = "1";
			expressionAge = "1";
			frontHairAge = "1";
		}
		else if (this.OldNum >= Mainload.OldFenjie[1] && this.OldNum < Mainload.OldFenjie[2])
		{
			backHairAge = "2";
			bodyAge = "2";
			headAge = "2";
			expressionAge = "2";
			frontHairAge = "2";
		}
		else
		{
			backHairAge = "3";
			bodyAge = "2";
			headAge = "2";
			expressionAge = "2";
			frontHairAge = "3";
		}
		// Doctor paths have no sex or age segment; each layer just appends its LiHuiID part, and
		// PX_ID for the expression.
		if (this.ShowID == 6)
		{
			this.ResoceShowID_HF = "AllLooks/Doctor_B/houfa/" + this.LiHuiID.Split(new char[]
			{
				'|'
			})[0];
			this.ResoceShowID_Shen = "AllLooks/Doctor_B/shen/" + this.LiHuiID.Split(new char[]
			{
				'|'
			})[1];
			this.ResoceShowID_Tou = "AllLooks/Doctor_B/tou/" + this.LiHuiID.Split(new char[]
			{
				'|'
			})[2];
			this.ResoceShowID_PX = "AllLooks/Doctor_B/PX/" + this.PX_ID;
			this.ResoceShowID_QF = "AllLooks/Doctor_B/qianfa/" + this.LiHuiID.Split(new char[]
			{
				'|'
			})[3];
		}
		else if (this.ShowID == 12)
		{
			// This tests '@' part 1 of column 9's first segment, not part 0 as initData does. When
			// it is "5", back hair, front hair and body come from the fixed variant 0 under
			// King_B/HD/sex/band. Head and expression are still built from Member_B below.
			if (Mainload.Member_King[int.Parse(base.name)][9].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[1] == "5")
			{
				this.ResoceShowID_HF = string.Concat(new string[]
				{
					"AllLooks/King_B/HD/",
					this.Sex,
					"/",
					backHairAge,
					"/houfa/0"
				});
				this.ResoceShowID_QF = string.Concat(new string[]
				{
					"AllLooks/King_B/HD/",
					this.Sex,
					"/",
					frontHairAge,
					"/qianfa/0"
				});
				this.ResoceShowID_Shen = string.Concat(new string[]
				{
					"AllLooks/King_B/HD/",
					this.Sex,
					"/",
					bodyAge,
					"/shen/0"
				});
			}
			else
			{
				this.ResoceShowID_HF = string.Concat(new string[]
				{
					"AllLooks/Member_B/",
					this.Sex,
					"/",
					backHairAge,
					"/houfa/",
					this.LiHuiID.Split(new char[]
					{
						'|'
					})[0]
				});
				this.ResoceShowID_QF = string.Concat(new string[]
				{
					"AllLooks/Member_B/",
					this.Sex,
					"/",
					frontHairAge,
					"/qianfa/",
					this.LiHuiID.Split(new char[]
					{
						'|'
					})[3]
				});
				this.ResoceShowID_Shen = string.Concat(new string[]
				{
					"AllLooks/Member_B/",
					this.Sex,
					"/",
					bodyAge,
					"/shen/",
					this.LiHuiID.Split(new char[]
					{
						'|'
					})[1]
				});
			}
			// Head and expression paths are shared by both ShowID 12 sub-cases.
			this.ResoceShowID_Tou = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				headAge,
				"/tou/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[2]
			});
			this.ResoceShowID_PX = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				expressionAge,
				"/PX/",
				this.PX_ID
			});
		}
		else if (this.ShowID == 13)
		{
			// Farm records mix folders: hair and body come from ZhuangTou_B, while head and
			// expression come from Member_B.
			this.ResoceShowID_HF = string.Concat(new string[]
			{
				"AllLooks/ZhuangTou_B/",
				this.Sex,
				"/",
				backHairAge,
				"/houfa/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[0]
			});
			this.ResoceShowID_Shen = string.Concat(new string[]
			{
				"AllLooks/ZhuangTou_B/",
				this.Sex,
				"/",
				bodyAge,
				"/shen/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[1]
			});
			this.ResoceShowID_Tou = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				headAge,
				"/tou/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[2]
			});
			this.ResoceShowID_PX = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				expressionAge,
				"/PX/",
				this.PX_ID
			});
			this.ResoceShowID_QF = string.Concat(new string[]
			{
				"AllLooks/ZhuangTou_B/",
				this.Sex,
				"/",
				frontHairAge,
				"/qianfa/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[3]
			});
		}
		else if (this.ShowID == 1)
		{
			// The HH costume needs both '@' part 1 of column 18 equal to "5" and sex part "0". Its
			// paths have no sex segment, for example "AllLooks/King_B/HH/2/shen/0" in band "2".
			if (Mainload.Member_King_qu[int.Parse(base.name)][18].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[1] == "5" && Mainload.Member_King_qu[int.Parse(base.name)][2].Split(new char[]
			{
				'|'
			})[4] == "0")
			{
				this.ResoceShowID_HF = "AllLooks/King_B/HH/" + backHairAge + "/houfa/0";
				this.ResoceShowID_QF = "AllLooks/King_B/HH/" + frontHairAge + "/qianfa/0";
				this.ResoceShowID_Shen = "AllLooks/King_B/HH/" + bodyAge + "/shen/0";
			}
			else
			{
				this.ResoceShowID_HF = string.Concat(new string[]
				{
					"AllLooks/Member_B/",
					this.Sex,
					"/",
					backHairAge,
					"/houfa/",
					this.LiHuiID.Split(new char[]
					{
						'|'
					})[0]
				});
				this.ResoceShowID_QF = string.Concat(new string[]
				{
					"AllLooks/Member_B/",
					this.Sex,
					"/",
					frontHairAge,
					"/qianfa/",
					this.LiHuiID.Split(new char[]
					{
						'|'
					})[3]
				});
				this.ResoceShowID_Shen = string.Concat(new string[]
				{
					"AllLooks/Member_B/",
					this.Sex,
					"/",
					bodyAge,
					"/shen/",
					this.LiHuiID.Split(new char[]
					{
						'|'
					})[1]
				});
			}
			this.ResoceShowID_Tou = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				headAge,
				"/tou/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[2]
			});
			this.ResoceShowID_PX = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				expressionAge,
				"/PX/",
				this.PX_ID
			});
		}
		else
		{
			// Every ShowID not handled above lands here, including 0, 2, 3, 4, 5, 7, 8, 9, 11, 14
			// and 15. This is the only branch that uses GuanShowID.
			this.ResoceShowID_HF = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				backHairAge,
				"/houfa/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[0]
			});
			// An outfit replaces the body path with folder 5 plus the letter and code, ignoring
			// the body age band. For example, Sex "1" with GuanShowID "A/7" gives
			// "AllLooks/Member_B/1/5/A/7".
			if (this.GuanShowID != "null")
			{
				this.ResoceShowID_Shen = "AllLooks/Member_B/" + this.Sex + "/5/" + this.GuanShowID;
			}
			else
			{
				this.ResoceShowID_Shen = string.Concat(new string[]
				{
					"AllLooks/Member_B/",
					this.Sex,
					"/",
					bodyAge,
					"/shen/",
					this.LiHuiID.Split(new char[]
					{
						'|'
					})[1]
				});
			}
			this.ResoceShowID_Tou = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				headAge,
				"/tou/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[2]
			});
			this.ResoceShowID_PX = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				expressionAge,
				"/PX/",
				this.PX_ID
			});
			this.ResoceShowID_QF = string.Concat(new string[]
			{
				"AllLooks/Member_B/",
				this.Sex,
				"/",
				frontHairAge,
				"/qianfa/",
				this.LiHuiID.Split(new char[]
				{
					'|'
				})[3]
			});
		}
		// The load order sets sibling order under this transform. For UI objects, later siblings
		// draw on top, so the stack from back to front is back hair, body, head, expression, front
		// hair. Reordering these blocks changes the layering.
		GameObject backHairLayer = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load(this.ResoceShowID_HF));
		backHairLayer.transform.SetParent(base.transform);
		// SetParent keeps the world transform by default, so scale and local position are reset
		// afterwards to align each layer with the parent's origin at unit scale.
		backHairLayer.transform.localScale = new Vector3(1f, 1f, 1f);
		backHairLayer.transform.localPosition = new Vector3(0f, 0f, 0f);
		GameObject bodyLayer = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load(this.ResoceShowID_Shen));
		bodyLayer.transform.SetParent(base.transform);
		bodyLayer.transform.localScale = new Vector3(1f, 1f, 1f);
		bodyLayer.transform.localPosition = new Vector3(0f, 0f, 0f);
		GameObject headLayer = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load(this.ResoceShowID_Tou));
		headLayer.transform.SetParent(base.transform);
		headLayer.transform.localScale = new Vector3(1f, 1f, 1f);
		headLayer.transform.localPosition = new Vector3(0f, 0f, 0f);
		GameObject expressionLayer = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load(this.ResoceShowID_PX));
		expressionLayer.transform.SetParent(base.transform);
		expressionLayer.transform.localScale = new Vector3(1f, 1f, 1f);
		expressionLayer.transform.localPosition = new Vector3(0f, 0f, 0f);
		GameObject frontHairLayer = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load(this.ResoceShowID_QF));
		frontHairLayer.transform.SetParent(base.transform);
		frontHairLayer.transform.localScale = new Vector3(1f, 1f, 1f);
		frontHairLayer.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// The handler only acts when isShowInfo is set. It writes this row's index and a panel anchor
	/// 100 units to the left of the portrait into the Mainload pair for the current ShowID. ShowID
	/// 2, 8, 13 and 14 publish nothing.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		if (this.isShowInfo)
		{
			if (this.ShowID == 0)
			{
				// The name is parsed again here, so the hover index is the same row initData read.
				Mainload.MemberNowIndex_Enter = int.Parse(base.name);
				Mainload.MemberNowInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 1)
			{
				Mainload.MemberKingQuIndex_Enter = int.Parse(base.name);
				Mainload.MemberKingQuInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 12)
			{
				Mainload.MemberKingIndex_Enter = int.Parse(base.name);
				Mainload.MemberKingInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 3)
			{
				Mainload.MemberQuIndex_Enter = int.Parse(base.name);
				Mainload.MemberQuInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 4)
			{
				Mainload.MenkeIndex_Enter = int.Parse(base.name);
				Mainload.MenkeInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 5)
			{
				// Shijia tables are two-level, so the index is published as a string
				// "ShijiaIndex|name". For example, ShijiaIndex 2 on an object named "7" gives
				// "2|7".
				Mainload.MemberShijiaIndex_Enter = this.ShijiaIndex.ToString() + "|" + base.name;
				Mainload.MemberShijiaInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 6)
			{
				// Doctors reuse the Menke index and panel fields, the same ones ShowID 4 writes.
				Mainload.MenkeIndex_Enter = int.Parse(base.name);
				Mainload.MenkeInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 7)
			{
				Mainload.MemberQingLouIndex_Enter = int.Parse(base.name);
				Mainload.MemberQingLouInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 9)
			{
				Mainload.MemberHanMenShuoMeiIndex_Enter = int.Parse(base.name);
				Mainload.MemberHanMenShuoMeiInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 15)
			{
				Mainload.MemberHanMenIndex_Enter = int.Parse(base.name);
				Mainload.MemberHanMenInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
				return;
			}
			if (this.ShowID == 11)
			{
				// ShowID 11 also publishes a two-part string index, into the Shijia-qu fields.
				Mainload.MemberShijiaQuIndex_Enter = this.ShijiaIndex.ToString() + "|" + base.name;
				Mainload.MemberShijiaQuInfoPanelPosi = base.transform.position + new Vector3(-100f, 0f, 0f);
			}
		}
	}

	/// <summary>
	/// Exit clears every index field whatever ShowID or isShowInfo is, using -1 for integer indices
	/// and "null" for string ones. The panel position fields are left as they were.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData)
	{
		Mainload.MemberHanMenShuoMeiIndex_Enter = -1;
		Mainload.MemberHanMenIndex_Enter = -1;
		Mainload.MemberKingIndex_Enter = -1;
		Mainload.MemberKingQuIndex_Enter = -1;
		Mainload.MemberNowIndex_Enter = -1;
		Mainload.MemberQuIndex_Enter = -1;
		Mainload.MemberShijiaIndex_Enter = "null";
		Mainload.MenkeIndex_Enter = -1;
		Mainload.MemberQingLouIndex_Enter = -1;
		Mainload.MemberShijiaQuIndex_Enter = "null";
	}

	/// <summary>
	/// ShowID selects the source table in initData, the path scheme in initShow and the Mainload
	/// fields written on hover.
	/// </summary>
	public int ShowID;

	/// <summary>
	/// When this is false, hovering publishes nothing, but exit still clears the shared fields.
	/// </summary>
	public bool isShowInfo;

	/// <summary>
	/// ShijiaIndex is the first index into Member_other, Member_Other_qu and Doctor_now, and the
	/// prefix of the string hover index.
	/// </summary>
	public int ShijiaIndex;

	/// <summary>
	/// HanMenData is the record read directly when ShowID is 14. It uses column 1 for appearance,
	/// column 2 for '|' data and column 3 for age.
	/// </summary>
	public List<string> HanMenData;

	/// <summary>
	/// FengdiIndex is the outer index into ZhuangTou_now, used only when ShowID is 13.
	/// </summary>
	public int FengdiIndex;

	/// <summary>
	/// NongZIndex is the second index into ZhuangTou_now, used together with FengdiIndex.
	/// </summary>
	public int NongZIndex;

	/// <summary>
	/// cityID is the outer index into Member_Qinglou, used only when ShowID is 7.
	/// </summary>
	public int cityID;

	/// <summary>
	/// LiHuiID is the '|'-separated appearance string: part 0 back hair, 1 body, 2 head, 3 front
	/// hair. Part 1's parity also picks the outfit letter.
	/// </summary>
	private string LiHuiID;

	/// <summary>
	/// Sex is inserted as a folder segment in most Member_B paths.
	/// </summary>
	private string Sex;

	/// <summary>
	/// PX_ID is the expression id appended to each PX path.
	/// </summary>
	private string PX_ID;

	/// <summary>
	/// GuanShowID holds "null" for no outfit, or a letter A–D followed by '/' and the office code.
	/// </summary>
	private string GuanShowID;

	/// <summary>
	/// OldNum is the age compared with Mainload.OldFenjie to pick folder bands and to gate outfits
	/// for ShowID 0 and 5.
	/// </summary>
	private int OldNum;

	/// <summary>
	/// ResoceShowID_HF is the Resources path of the back hair layer, which is instantiated first.
	/// </summary>
	private string ResoceShowID_HF;

	/// <summary>
	/// ResoceShowID_Shen is the Resources path of the body layer, or of the outfit when GuanShowID
	/// is set.
	/// </summary>
	private string ResoceShowID_Shen;

	/// <summary>
	/// ResoceShowID_Tou is the Resources path of the head layer.
	/// </summary>
	private string ResoceShowID_Tou;

	/// <summary>
	/// ResoceShowID_PX is the Resources path of the expression layer, drawn above the head.
	/// </summary>
	private string ResoceShowID_PX;

	/// <summary>
	/// ResoceShowID_QF is the Resources path of the front hair layer, which is instantiated last
	/// and so drawn on top.
	/// </summary>
	private string ResoceShowID_QF;
}
