/*
 * Runs one planted building on a farm scene. It reads the building's row in Mainload.BuildInto_z,
 * chosen by the parent's sibling index, and its type row in Mainload.AllBuilddata. It keeps three
 * things in that row current: the stored yield (field 7), the yield stamp "year|month" (field 8)
 * and the worker flag (field 9). Start runs InitData, which credits whole years of yield missed
 * since the stamp. FixedUpdate then polls the shared worker pool and, on each month change,
 * refreshes the models and adds the yearly yield. GetPropBT moves the stored yield into
 * Mainload.Prop_have, limited by FamilyData[5].
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FruitStateShow : MonoBehaviour
{
	/// <summary>
	/// Child names must match exactly; Transform.Find returns null otherwise, and reading
	/// gameObject on it throws.
	/// </summary>
	private void Awake()
	{
		this._NoManTip = base.transform.Find("UIBT").Find("NoManTip").gameObject;
		this._GetPropBT = base.transform.Find("UIBT").Find("GetPropBT").gameObject;
		this._CropD = base.transform.Find("Build").Find("0|0.1|0").gameObject;
		this._CropE = base.transform.Find("Build").Find("0|0.1|1").gameObject;
		this._CropF = base.transform.Find("Build").Find("0|0.1|2").gameObject;
		this._CropA = base.transform.Find("Build").Find("0|0.2|3").gameObject;
		this._CropB = base.transform.Find("Build").Find("0|0.2|4").gameObject;
		this._CropC = base.transform.Find("Build").Find("0|0.2|5").gameObject;
	}

	private void Start()
	{
		base.transform.Find("UIBT").Find("GetPropBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.GetPropBT();
		});
		// Order matters: InitData fills BuildClassID, PlantTime, Prop_Out and the stamp, which
		// InitShow's later callers UpdateShow and UpdateShowB read.
		this.InitData();
		this.InitShow();
		this.InitSize();
	}

	private void FixedUpdate()
	{
		this.UpdateData();
		// Time_now is read as [year, month]. The refresh runs once per month change, and setting
		// MonthLast to -1 forces one on the next step.
		if (this.MonthLast != Mainload.Time_now[1])
		{
			this.MonthLast = Mainload.Time_now[1];
			this.UpdateShow();
		}
	}

	private void InitData()
	{
		// A random starting count staggers when the instances first reach UpdateCD_Max.
		this.UpdateCD_now = TrueRandom.GetRanom(this.UpdateCD_Max);
		this.MonthLast = -1;
		this.SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
		this.NongZindex = int.Parse(Mainload.SceneID.Split('|')[2]);
		// Field 1 of the row is the type id. The row index comes from the parent's position among
		// its siblings, so moving the parent changes which row is read.
		this.BuildClassID = int.Parse(Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][1]);
		// Field 3 of the type row splits on '|' as [0] months to grow, [1] harvest month, [2]
		// output "propId~base@…" and [3] "…@workers needed".
		this.NeedNonghuNum = float.Parse(Mainload.AllBuilddata[this.BuildClassID][3].Split('|')[3].Split('@')[1]);
		this.Prop_Out = new List<string>
		{
			Mainload.AllBuilddata[this.BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[0],
			Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7]
		};
		if (Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][9] == "0")
		{
			base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
		}
		else
		{
			base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
		}
		// This runs before field 8 is read below. An unassigned plot gets its stamp moved to the
		// current month, so the catch-up then counts from now.
		this.AnPaiNongHuAuto(0);
		this.ZhangChengTime = int.Parse(Mainload.AllBuilddata[this.BuildClassID][3].Split('|')[0]);
		this.GetPropTime = int.Parse(Mainload.AllBuilddata[this.BuildClassID][3].Split('|')[1]);
		this.PlantTime = Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][6].Split('|');
		string[] harvestStamp = Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8].Split('|');
		int harvestsDue = 0;
		List<string> stampBase = new List<string>
		{
			harvestStamp[0],
			harvestStamp[1]
		};
		// Stamp year later than field 25 of the scene row: count whole years since the stamp. With
		// stamp "3|5" and now 5|2, ((5−3)·12 + (2−5))/12 = 1.75, which floors to 1.
		if (int.Parse(harvestStamp[0]) > int.Parse(Mainload.NongZ_now[this.SceneIndex][this.NongZindex][25]))
		{
			harvestsDue = Mathf.FloorToInt(((float)(Mainload.Time_now[0] - int.Parse(harvestStamp[0])) * 12f + (float)(Mainload.Time_now[1] - int.Parse(harvestStamp[1]))) / 12f);
		}
		else
		{
			stampBase = new List<string>
			{
				Mainload.NongZ_now[this.SceneIndex][this.NongZindex][25],
				"12"
			};
			// Otherwise count from month 12 of field 25's year. With field 25 = 7 and now 9|3,
			// ((9−7)·12 + (3−12))/12 = 1.25, which floors to 1; negatives give no harvest.
			harvestsDue = Mathf.FloorToInt((float)((Mainload.Time_now[0] - int.Parse(Mainload.NongZ_now[this.SceneIndex][this.NongZindex][25])) * 12 + (Mainload.Time_now[1] - 12)) / 12f);
			Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[this.SceneIndex][this.NongZindex][25] + "|" + 12.ToString();
		}
		// If the stamp already equals the current month, nothing is written and Prop_Out[1] keeps
		// the count read above.
		if (harvestsDue > 0)
		{
			if (Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] != Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString())
			{
				Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7]) + harvestsDue * FormulaData.NongZZhongZhiOut(int.Parse(Mainload.AllBuilddata[this.BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[1]), float.Parse(Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][5]), int.Parse(Mainload.NongZ_now[this.SceneIndex][this.NongZindex][3]))).ToString();
				this.Prop_Out[1] = Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7];
				// Moves the stamp forward by whole years and keeps its month, so a leftover
				// part-year still counts toward the next catch-up. With stamp "3|5" and harvestsDue 1, the
				// new stamp is "4|5".
				Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = (int.Parse(stampBase[0]) + harvestsDue).ToString() + "|" + stampBase[1];
				return;
			}
		}
		else
		{
			// With no whole year due, a stamp year not later than field 25 clears the stored
			// yield.
			if (int.Parse(harvestStamp[0]) <= int.Parse(Mainload.NongZ_now[this.SceneIndex][this.NongZindex][25]))
			{
				Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7] = "0";
			}
			this.Prop_Out[1] = Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7];
		}
	}

	private void InitShow()
	{
		base.transform.Find("UIBT").Find("NoManTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1219][Mainload.SetData[4]];
	}

	private void InitSize()
	{
		// SetData[4] also picks the text column above; index 0 gets the narrower tip box.
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta = new Vector2(1.2f, 0.4f);
			return;
		}
		base.transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta = new Vector2(1.5f, 0.4f);
	}

	/// <summary>
	/// Once the counter reaches UpdateCD_Max it is not reset, so from then on AnPaiNongHuAuto(1)
	/// runs on every fixed step.
	/// </summary>
	private void UpdateData()
	{
		if (this.UpdateCD_now >= this.UpdateCD_Max)
		{
			this.AnPaiNongHuAuto(1);
			return;
		}
		this.UpdateCD_now++;
	}

	/// <summary>
	/// Syncs the tip and collect button with the assignment flag and stored yield, and hides both
	/// in the edit, build and ShiFei modes.
	/// </summary>
	private void UpdateShowB()
	{
		if (Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode)
		{
			if (this._NoManTip.activeSelf)
			{
				this._NoManTip.SetActive(false);
			}
			if (this._GetPropBT.activeSelf)
			{
				this._GetPropBT.SetActive(false);
			}
		}
		else
		{
			// Toggles only on mismatch; the tip ends up visible exactly when no workers are
			// assigned.
			if (this._NoManTip.activeSelf == base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
			{
				this._NoManTip.SetActive(!base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu);
			}
			if (int.Parse(this.Prop_Out[1]) > 0)
			{
				if (!this._GetPropBT.activeSelf)
				{
					this._GetPropBT.SetActive(true);
				}
			}
			else if (this._GetPropBT.activeSelf)
			{
				this._GetPropBT.SetActive(false);
			}
		}
		// While Mainload.isAutoJiaoZuThisNongZ is set, any stored yield is zeroed and the stamp
		// reset to "field25|12", matching InitData's fallback base.
		if (Mainload.isAutoJiaoZuThisNongZ && Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7] != "0")
		{
			Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7] = "0";
			this.Prop_Out[1] = Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7];
			Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[this.SceneIndex][this.NongZindex][25] + "|" + 12.ToString();
			this._CropA.SetActive(false);
			this._CropB.SetActive(false);
			this._CropC.SetActive(false);
			this._GetPropBT.SetActive(false);
		}
	}

	/// <summary>
	/// id 0 (from InitData) keeps an assignment only if the pool still covers NeedNonghuNum. id 1
	/// (periodic) assigns when the pool has enough and releases when the pool is negative. Every
	/// path ends by syncing the UI.
	/// </summary>
	private void AnPaiNongHuAuto(int id)
	{
		if (id != 0)
		{
			if (id == 1)
			{
				if (!base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
				{
					if (Mainload.LastNonghuNum_Open[0] >= this.NeedNonghuNum)
					{
						Mainload.LastNonghuNum_Open[0] = Mainload.LastNonghuNum_Open[0] - this.NeedNonghuNum;
						base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
						Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][9] = "1";
						Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
						this.UpdateShow();
					}
					else
					{
						Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
					}
				}
				else if (Mainload.LastNonghuNum_Open[0] < 0f)
				{
					// A negative pool means workers are over-committed; this plot hands its share
					// back and unassigns itself.
					Mainload.LastNonghuNum_Open[0] = Mainload.LastNonghuNum_Open[0] + this.NeedNonghuNum;
					base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
					Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][9] = "0";
					Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
				}
			}
		}
		else if (base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
		{
			if (Mainload.LastNonghuNum_Open[0] >= this.NeedNonghuNum)
			{
				Mainload.LastNonghuNum_Open[0] = Mainload.LastNonghuNum_Open[0] - this.NeedNonghuNum;
			}
			else
			{
				base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
				Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][9] = "0";
				Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
			}
		}
		else
		{
			Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
		}
		this.UpdateShowB();
	}

	/// <summary>
	/// Months since planting are (nowY − plantY)·12 + (nowM − plantM). Grown plots show model F,
	/// and assigned ones may add yield. Younger plots show E at half the grow time or more, and D
	/// before that.
	/// </summary>
	private void UpdateShow()
	{
		if ((Mainload.Time_now[0] - int.Parse(this.PlantTime[0])) * 12 + (Mainload.Time_now[1] - int.Parse(this.PlantTime[1])) >= this.ZhangChengTime)
		{
			this._CropD.SetActive(false);
			this._CropE.SetActive(false);
			this._CropF.SetActive(true);
			if (base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
			{
				// Adds one yield per year at or after the harvest month. With GetPropTime 9, stamp
				// "5|3" and now 5|9, 3 < 9 adds yield, and the stamp becomes "5|9". Month 10 then
				// fails both tests until the year changes.
				if (Mainload.Time_now[1] >= this.GetPropTime && (int.Parse(Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8].Split('|')[1]) < this.GetPropTime || int.Parse(Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8].Split('|')[0]) != Mainload.Time_now[0]))
				{
					Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7]) + FormulaData.NongZZhongZhiOut(int.Parse(Mainload.AllBuilddata[this.BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[1]), float.Parse(Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][5]), int.Parse(Mainload.NongZ_now[this.SceneIndex][this.NongZindex][3]))).ToString();
					Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
					this.Prop_Out[1] = Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7];
				}
				// Yield tiers: 1–15 shows A, 16–31 shows B, 32 and up shows C; zero or less shows
				// none.
				if (int.Parse(this.Prop_Out[1]) > 0 && int.Parse(this.Prop_Out[1]) < 16)
				{
					this._CropA.SetActive(true);
					this._CropB.SetActive(false);
					this._CropC.SetActive(false);
					return;
				}
				if (int.Parse(this.Prop_Out[1]) >= 16 && int.Parse(this.Prop_Out[1]) < 32)
				{
					this._CropA.SetActive(false);
					this._CropB.SetActive(true);
					this._CropC.SetActive(false);
					return;
				}
				if (int.Parse(this.Prop_Out[1]) >= 32)
				{
					this._CropA.SetActive(false);
					this._CropB.SetActive(false);
					this._CropC.SetActive(true);
					return;
				}
				this._CropA.SetActive(false);
				this._CropB.SetActive(false);
				this._CropC.SetActive(false);
				return;
			}
		}
		else
		{
			// With a grow time of 6, planted "2|4" and now 2|7, 3 ≥ 3 shows model E.
			if ((float)((Mainload.Time_now[0] - int.Parse(this.PlantTime[0])) * 12 + (Mainload.Time_now[1] - int.Parse(this.PlantTime[1]))) >= (float)this.ZhangChengTime / 2f)
			{
				Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
				this._CropD.SetActive(false);
				this._CropE.SetActive(true);
				this._CropF.SetActive(false);
				this._CropA.SetActive(false);
				this._CropB.SetActive(false);
				this._CropC.SetActive(false);
				return;
			}
			Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
			this._CropD.SetActive(true);
			this._CropE.SetActive(false);
			this._CropF.SetActive(false);
			this._CropA.SetActive(false);
			this._CropB.SetActive(false);
			this._CropC.SetActive(false);
		}
	}

	/// <summary>
	/// Moves stored yield into Prop_have, adding to an existing entry with the same prop id or
	/// appending a new one.
	/// </summary>
	private void GetPropBT()
	{
		int takenCount = 0;
		// FamilyData[5] is read as remaining capacity. Everything is taken when it fits, and only
		// this branch reports task 26.
		if (int.Parse(this.Prop_Out[1]) <= int.Parse(Mainload.FamilyData[5]))
		{
			bool isHeld = false;
			int i = 0;
			while (i < Mainload.Prop_have.Count)
			{
				if (Mainload.Prop_have[i][0] == this.Prop_Out[0])
				{
					isHeld = true;
					Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(this.Prop_Out[1])).ToString();
					break;
				}
				i++;
			}
			if (!isHeld)
			{
				Mainload.Prop_have.Add(new List<string>
				{
					this.Prop_Out[0],
					this.Prop_Out[1]
				});
			}
			takenCount = int.Parse(this.Prop_Out[1]);
			FormulaData.TaskOrder_AddNum(26, 1);
			Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7] = "0";
			Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(this.Prop_Out[1])).ToString();
			Mainload.Tip_Show.Add(new List<string>
			{
				"0",
				"$ +@".Replace("$", AllText.Text_AllProp[int.Parse(this.Prop_Out[0])][Mainload.SetData[4]]).Replace("@", this.Prop_Out[1])
			});
		}
		else
		{
			// Partial take: with 30 stored and capacity 20, Prop_have gains 20, field 7 becomes
			// 10, capacity becomes "0", and a second tip is queued.
			bool isHeld = false;
			int j = 0;
			while (j < Mainload.Prop_have.Count)
			{
				if (Mainload.Prop_have[j][0] == this.Prop_Out[0])
				{
					isHeld = true;
					Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) + int.Parse(Mainload.FamilyData[5])).ToString();
					break;
				}
				j++;
			}
			if (!isHeld)
			{
				Mainload.Prop_have.Add(new List<string>
				{
					this.Prop_Out[0],
					Mainload.FamilyData[5]
				});
			}
			takenCount = int.Parse(Mainload.FamilyData[5]);
			Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7]) - int.Parse(Mainload.FamilyData[5])).ToString();
			Mainload.FamilyData[5] = "0";
			Mainload.Tip_Show.Add(new List<string>
			{
				"0",
				"$ +@".Replace("$", AllText.Text_AllProp[int.Parse(this.Prop_Out[0])][Mainload.SetData[4]]).Replace("@", takenCount.ToString())
			});
			Mainload.Tip_Show.Add(new List<string>
			{
				"1",
				AllText.Text_TipShow[21][Mainload.SetData[4]]
			});
		}
		this.Prop_Out[1] = Mainload.BuildInto_z[base.transform.parent.GetSiblingIndex()][7];
		// Forces FixedUpdate to rerun UpdateShow so the yield models match the new count.
		this.MonthLast = -1;
		if (takenCount > 0)
		{
			// Field 14 holds '|'-separated "id@…@count" records; the matching record's sixth part
			// grows by takenCount. A matching record needs at least six parts, and any beyond the
			// sixth are dropped on rebuild.
			string[] propRecords = Mainload.NongZ_now[this.SceneIndex][this.NongZindex][14].Split('|');
			string joinedRecords = "null";
			for (int k = 0; k < propRecords.Length; k++)
			{
				if (propRecords[k].Split('@')[0] == this.Prop_Out[0])
				{
					propRecords[k] = string.Concat(new string[]
					{
						propRecords[k].Split('@')[0],
						"@",
						propRecords[k].Split('@')[1],
						"@",
						propRecords[k].Split('@')[2],
						"@",
						propRecords[k].Split('@')[3],
						"@",
						propRecords[k].Split('@')[4],
						"@",
						(int.Parse(propRecords[k].Split('@')[5]) + takenCount).ToString()
					});
					if (joinedRecords == "null")
					{
						joinedRecords = propRecords[k];
					}
					else
					{
						joinedRecords = joinedRecords + "|" + propRecords[k];
					}
				}
				else if (joinedRecords == "null")
				{
					joinedRecords = propRecords[k];
				}
				else
				{
					joinedRecords = joinedRecords + "|" + propRecords[k];
				}
			}
			Mainload.NongZ_now[this.SceneIndex][this.NongZindex][14] = joinedRecords;
		}
	}

	/// <summary>
	/// Returns this plot's share to the shared pool if it is currently assigned.
	/// </summary>
	private void BackNongHu()
	{
		if (base.transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
		{
			Mainload.LastNonghuNum_Open[0] = Mainload.LastNonghuNum_Open[0] + this.NeedNonghuNum;
		}
	}

	/// <summary>
	/// Share of Mainload.LastNonghuNum_Open[0] this plot holds while assigned.
	/// </summary>
	private float NeedNonghuNum;

	private int SceneIndex;

	private int NongZindex;

	/// <summary>
	/// "year|month" planting time from field 6, used for growth age.
	/// </summary>
	private string[] PlantTime;

	private int MonthLast;

	private int BuildClassID;

	private int ZhangChengTime;

	private int GetPropTime;

	/// <summary>
	/// [prop id, stored count]; index 1 mirrors field 7 and is resynced after each write.
	/// </summary>
	private List<string> Prop_Out;

	/// <summary>
	/// Fixed steps before periodic pool polling begins.
	/// </summary>
	private int UpdateCD_Max = 60;

	private int UpdateCD_now;

	private GameObject _NoManTip;

	private GameObject _GetPropBT;

	/// <summary>
	/// A, B and C are the yield-tier models; D, E and F are the growth stages.
	/// </summary>
	private GameObject _CropA;

	private GameObject _CropB;

	private GameObject _CropC;

	private GameObject _CropD;

	private GameObject _CropE;

	private GameObject _CropF;
}
