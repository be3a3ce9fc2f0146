/*
 * Runs one farm plot inside a building. It takes farm workers from a shared pool, adds up harvest
 * counts in the building's saved string record, redraws the crop models by month and count, and
 * moves the harvest into the family inventory when the button is pressed. Awake caches the child
 * objects, and Start wires the button and runs initData. initData settles the worker assignment
 * and credits whole years that passed while the plot was not loaded. FixedUpdate retries or
 * releases the assignment on a timer and redraws when the month changes or MonthLast is -1. Most
 * state lives in the Mainload.BuildInto_z row for the parent's sibling index: [6] plant time, [7]
 * stored count, [8] a "year|month" stamp, [9] "1"/"0" for assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// 类名：TianShow
public class TianShow : MonoBehaviour
{
	// 变量：农户需求农值
	private float NeedNonghuNum = 0f;
	// 场景地址
	private int SceneIndex = 0;
	// 农值地址
	private int NongZindex = 0;
	// 建筑种类
	private int BuildClassID = 0;
	// 加载的时间数据
	private List<int> CropTimeData;
	// 当前的月份
	private int MonthLast = 0;
	// 产出的物品数据
	private List<string> Prop_Out;
	// 农值上次的类型
	private string[] PlantTime;
	// 农值更新读取等待时间
	private int UpdateCD_Max = 60;
	/// <summary>
	/// Counts FixedUpdate steps up to UpdateCD_Max, starting from
	/// TrueRandom.GetRanom(UpdateCD_Max). Nothing here lowers it again, so once it reaches the
	/// limit, UpdateData runs the assignment check on every step.
	/// </summary>
	private int UpdateCD_now = 0;
	// ======================================================================控件
	private GameObject _NoManTip;
	/// <summary>
	/// Harvest button. UpdateShowB shows it only when the stored count is above zero and no edit,
	/// build or ShiFei mode is on.
	/// </summary>
	private GameObject _GetPropBT;

	/// <summary>
	/// Crop models. _CropA stays on, and the rest switch in groups: B for the first stage, C–E for
	/// the second, then F–H, I–K and L–N for harvest counts up to 64, up to 128 and above 128.
	/// </summary>
	private GameObject _CropA;
	private GameObject _CropB;
	private GameObject _CropC;
	private GameObject _CropD;
	private GameObject _CropE;
	private GameObject _CropF;
	private GameObject _CropG;
	private GameObject _CropH;
	private GameObject _CropI;
	private GameObject _CropJ;
	private GameObject _CropK;
	private GameObject _CropL;
	private GameObject _CropM;
	private GameObject _CropN;

	/// <summary>
	/// Children are found by exact name under UIBT and Build. If a name differs, Find returns null
	/// and reading .gameObject throws, so these names must match the object tree.
	/// </summary>
	private void Awake()
	{
		// 控件
		_NoManTip = transform.Find("UIBT").Find("NoManTip").gameObject;
		_GetPropBT = transform.Find("UIBT").Find("GetPropBT").gameObject;

		_CropA = transform.Find("Build").Find("-0.9|0|0").gameObject;
		_CropB = transform.Find("Build").Find("0|0|1").gameObject;
		_CropC = transform.Find("Build").Find("0|1|2").gameObject;
		_CropD = transform.Find("Build").Find("1|0|3").gameObject;
		_CropE = transform.Find("Build").Find("1|1|4").gameObject;
		_CropF = transform.Find("Build").Find("0|1|5").gameObject;
		_CropG = transform.Find("Build").Find("1|0|6").gameObject;
		_CropH = transform.Find("Build").Find("1|1|7").gameObject;
		_CropI = transform.Find("Build").Find("0|1|8").gameObject;
		_CropJ = transform.Find("Build").Find("1|0|9").gameObject;
		_CropK = transform.Find("Build").Find("1|1|10").gameObject;
		_CropL = transform.Find("Build").Find("0|1|11").gameObject;
		_CropM = transform.Find("Build").Find("1|0|12").gameObject;
		_CropN = transform.Find("Build").Find("1|1|13").gameObject;
	}
	void Start()
	{
		// 可收获物
		transform.Find("UIBT").Find("GetPropBT").GetComponent<Button>().onClick.AddListener(GetPropBT);
		// This must run before the first FixedUpdate, which needs the parsed indices and Prop_Out.
		// Through AnPaiNongHuAuto it also calls UpdateShowB, which uses the objects cached in
		// Awake.
		initData();
		InitShow();
		InitSize();
	}
	private void FixedUpdate()
	{
		UpdateData();
		// MonthLast starts at -1, and GetPropBT sets it back to -1, so UpdateShow also runs on the
		// next step without a month change.
		if (MonthLast != Mainload.Time_now[1])
		{
			MonthLast = Mainload.Time_now[1];
			UpdateShow();
		}
	}
	/******************************************************************/
	/**************************************函数**************************/
	/******************************************************************/
	// 初始化，数据
	private void initData()
	{
		// 初始化，更新时间
		UpdateCD_now = TrueRandom.GetRanom(UpdateCD_Max);
		MonthLast = -1;
		// Fields 1 and 2 of the "|"-separated SceneID select the Mainload.NongZ_now entry that all
		// later lookups use.
		SceneIndex = int.Parse(Mainload.SceneID.Split(new char[] { '|' })[1]);
		NongZindex = int.Parse(Mainload.SceneID.Split(new char[] { '|' })[2]);
		// The parent's sibling index is this plot's row in Mainload.BuildInto_z. Reordering the
		// parent's siblings would point every lookup at another building's record.
		BuildClassID = int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][1]);
		NeedNonghuNum = float.Parse(Mainload.AllBuilddata[BuildClassID][3].Split(new char[] { '|' })[3].Split(new char[] { '@' })[1]);
		PlantTime = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][6].Split(new char[] { '|' });
		// ==================================作物数据赋值
		CropTimeData = new List<int> { 1, 4, 6 };
		// 产出的产物
		Prop_Out = new List<string>
		{
			Mainload.AllBuilddata[BuildClassID][3].Split(new char[] { '|' })[2].Split(new char[] { '@' })[0].Split(new char[] { '~' })[0],
			Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]
		};
		// 安排时的状态
		if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] == "0")
		{
			transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
		}
		else
		{
			transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
		}
		// This must come before the stamp is read below. An unassigned plot, or one that can no
		// longer get workers, has field [8] stamped with the current time, so the catch-up below
		// finds no elapsed years and credits nothing.
		AnPaiNongHuAuto(0);

		string[] Timelast = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8].Split(new char[] { '|' });
		int ZZtime = 0;
		List<string> Timenow = new List<string> { Timelast[0], Timelast[1] };
		// Field 25 of the NongZ_now entry is compared as a year. A stamp from a later year counts
		// time from the stamp. One at or before it counts from month 12 of that year, and the
		// stamp is rewritten to match.
		if (int.Parse(Timelast[0]) > int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))
		{
			// Counts only whole years. Example: stamp "3|5" and now 5|4 gives (2×12 − 1)/12 =
			// 23/12, which floors to 1.
			ZZtime = Mathf.FloorToInt((((Mainload.Time_now[0] - int.Parse(Timelast[0])) * 12f + (Mainload.Time_now[1] - int.Parse(Timelast[1])))) / 12f);
		}
		else
		{
			Timenow = new List<string> { Mainload.NongZ_now[SceneIndex][NongZindex][25], "12" };
			// Same count, measured from month 12 of the field-25 year.
			ZZtime = Mathf.FloorToInt((((Mainload.Time_now[0] - int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25])) * 12 + (Mainload.Time_now[1] - 12))) / 12f);
			Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[SceneIndex][NongZindex][25] + "|" + "12";
		}
		if (ZZtime > 0)
		{
			// Skips crediting when the stamp already equals the current time.
			if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] != Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString())
			{
				// Each whole year adds one FormulaData.NongZZhongZhiOut yield. Its inputs are the
				// number after "~" in the building data, record field [5] and field 3 of the
				// NongZ_now entry.
				Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]) + ZZtime * FormulaData.NongZZhongZhiOut(int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split(new char[] { '|' })[2].Split(new char[] { '@' })[0].Split(new char[] { '~' })[1]), float.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][5]), int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][3]))).ToString();
				Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
				// The stamp moves forward by exactly ZZtime years and keeps its month. In the
				// example above it becomes "4|5", so the leftover 11 months still count toward the
				// next year.
				Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = (int.Parse(Timenow[0]) + ZZtime).ToString() + "|" + Timenow[1];
			}
		}
		else
		{
			// 复原
			if (int.Parse(Timelast[0]) <= int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))
			{
				// A stamp at or before the field-25 year clears the stored count.
				Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
			}
			Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
		}
	}
	// 初始化，显示
	private void InitShow()
	{
		// Mainload.SetData[4] selects the text column, here and in every AllText lookup below.
		transform.Find("UIBT").Find("NoManTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1219][Mainload.SetData[4]];
	}
	// 初始化，show尺寸
	private void InitSize()
	{
		// Column 0 gets a 1.2-wide tip; every other column gets 1.5.
		if (Mainload.SetData[4] == 0)
		{
			transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta = new Vector2(1.2f, 0.4f);
		}
		else
		{
			transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta = new Vector2(1.5f, 0.4f);

		}
	}
	// 定时更新农户安排
	private void UpdateData()
	{
		// Returns until the counter reaches UpdateCD_Max.
		if (UpdateCD_now < UpdateCD_Max) { UpdateCD_now++; return; }
		AnPaiNongHuAuto(1);
	}
	// 产物数据
	private void UpdateShowB()
	{
		// In edit, build or ShiFei mode both the tip and the button are hidden.
		if (Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode)
		{
			if (_NoManTip.activeSelf) { _NoManTip.SetActive(false); };
			if (_GetPropBT.activeSelf) { _GetPropBT.SetActive(false); }
		}
		else
		{
			// 状态状态
			if (_NoManTip.activeSelf == transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
			{
				// Toggles only when the two disagree, so the tip is visible exactly while no
				// workers are assigned.
				_NoManTip.SetActive(!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu);
			}
			// 作物状态
			if (int.Parse(Prop_Out[1]) > 0)
			{
				// Any positive stored count shows the harvest button.
				if (!_GetPropBT.activeSelf) { _GetPropBT.SetActive(true); };
			}
			else
			{
				if (_GetPropBT.activeSelf) { _GetPropBT.SetActive(false); };
			}
		}
		// 一键收获
		if (Mainload.isAutoJiaoZuThisNongZ && Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] != "0")
		{
			// With Mainload.isAutoJiaoZuThisNongZ set, any stored count is zeroed here. The stamp
			// is reset to month 12 of the field-25 year, as in initData's reset, and only the base
			// model stays on.
			Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
			Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
			Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[SceneIndex][NongZindex][25] + "|" + "12";
			_CropA.SetActive(true);
			_CropB.SetActive(false);
			_CropC.SetActive(false);
			_CropD.SetActive(false);
			_CropE.SetActive(false);
			_CropF.SetActive(false);
			_CropG.SetActive(false);
			_CropH.SetActive(false);
			_CropI.SetActive(false);
			_CropJ.SetActive(false);
			_CropK.SetActive(false);
			_CropL.SetActive(false);
			_CropM.SetActive(false);
			_CropN.SetActive(false);
			// 复原
			_GetPropBT.SetActive(false);
		}
	}
	// 农户自动安排
	private void AnPaiNongHuAuto(int id)
	{
		// 只用于初始化
		if (id == 0)
		{
			// 安排农户
			if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
			{
				// 可安排
				if (Mainload.LastNonghuNum_Open[0] >= NeedNonghuNum)
				{
					// Init path: a saved assignment gets its workers again only if the pool still
					// covers NeedNonghuNum. Otherwise it is dropped and saved as "0".
					Mainload.LastNonghuNum_Open[0] -= NeedNonghuNum;
				}
				else
				{
					// 不可安排，取消
					transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "0";
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
				}
			}
			else
			{
				// Stamping the current time while unassigned keeps idle months out of initData's
				// catch-up.
				Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
			}
		}
		else if (id == 1)
		{
			// 安排农户
			if (!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
			{
				// 可安排
				if (Mainload.LastNonghuNum_Open[0] >= NeedNonghuNum)
				{
					// Periodic path: an idle plot claims workers as soon as the pool allows and
					// redraws at once instead of waiting for a month change.
					Mainload.LastNonghuNum_Open[0] -= NeedNonghuNum;
					transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "1";
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
					UpdateShow();
				}
				else
				{
					// An idle plot that cannot get workers keeps its stamp at the current time.
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
				}
			}
			else
			{
				// 不可安排，取消
				if (Mainload.LastNonghuNum_Open[0] < 0)
				{
					// A negative pool means more workers are out than exist. Each assigned plot
					// that finds it negative on its check gives its share back and stops.
					Mainload.LastNonghuNum_Open[0] += NeedNonghuNum;
					transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "0";
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
				}
			}
		}
		// Runs for every id, so the tip and button reflect the outcome.
		UpdateShowB();
	}
	// 生产数据
	private void UpdateShow()
	{
		// An unassigned plot leaves the models as they are.
		if(transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
		{
			// Months since planting, from field [6] "year|month". Planted 2|3 and now 2|7 gives 4.
			int timelast = (Mainload.Time_now[0] - int.Parse(PlantTime[0])) * 12 + (Mainload.Time_now[1] - int.Parse(PlantTime[1]));
			// 没有种植
			if (Mainload.Time_now[1] >= CropTimeData[0] && Mainload.Time_now[1] < CropTimeData[1])
			{
				// Months 1 to 3: the base plus the first-stage model.
				_CropA.SetActive(true);
				_CropB.SetActive(true);
				_CropC.SetActive(false);
				_CropD.SetActive(false);
				_CropE.SetActive(false);
				_CropF.SetActive(false);
				_CropG.SetActive(false);
				_CropH.SetActive(false);
				_CropI.SetActive(false);
				_CropJ.SetActive(false);
				_CropK.SetActive(false);
				_CropL.SetActive(false);
				_CropM.SetActive(false);
				_CropN.SetActive(false);
				return;
			}
			else if (Mainload.Time_now[1] >= CropTimeData[1] && Mainload.Time_now[1] < CropTimeData[2] && timelast > (Mainload.Time_now[1] - CropTimeData[1]))
			{
				// Months 4 and 5, only if planted more than (month − 4) months ago. Planted 2|4
				// and now 2|4 gives 0 > 0, which is false, so the plot falls through to the bare
				// view.
				_CropA.SetActive(true);
				_CropB.SetActive(false);
				_CropC.SetActive(true);
				_CropD.SetActive(true);
				_CropE.SetActive(true);
				_CropF.SetActive(false);
				_CropG.SetActive(false);
				_CropH.SetActive(false);
				_CropI.SetActive(false);
				_CropJ.SetActive(false);
				_CropK.SetActive(false);
				_CropL.SetActive(false);
				_CropM.SetActive(false);
				_CropN.SetActive(false);
				return;
			}
			else if (Mainload.Time_now[1] >= CropTimeData[2] && timelast > (Mainload.Time_now[1] - CropTimeData[1]))
			{
				// Harvest stage, month 6 onward.
				string[] timelaststring = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8].Split(new char[] { '|' });
				// Credits at most once per year. It skips when the stamp is already month 6 or
				// later of the current year, so later harvest months add nothing.
				if (int.Parse(timelaststring[1]) < CropTimeData[2] || int.Parse(timelaststring[0]) != Mainload.Time_now[0])
				{
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7])+FormulaData.NongZZhongZhiOut(int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split(new char[] { '|' })[2].Split(new char[] { '@' })[0].Split(new char[] { '~' })[1]),float.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][5]),int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][3]))).ToString();
					Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
					Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
				}
				// The count picks the model group: 1–64, 65–128, or above 128.
				if (int.Parse(Prop_Out[1]) > 0 && int.Parse(Prop_Out[1]) <= 64)
				{
					_CropA.SetActive(true);
					_CropB.SetActive(false);
					_CropC.SetActive(false);
					_CropD.SetActive(false);
					_CropE.SetActive(false);
					_CropF.SetActive(true);
					_CropG.SetActive(true);
					_CropH.SetActive(true);
					_CropI.SetActive(false);
					_CropJ.SetActive(false);
					_CropK.SetActive(false);
					_CropL.SetActive(false);
					_CropM.SetActive(false);
					_CropN.SetActive(false);
					return;
				}
				else if (int.Parse(Prop_Out[1]) > 64 && int.Parse(Prop_Out[1]) <= 128)
				{
					_CropA.SetActive(true);
					_CropB.SetActive(false);
					_CropC.SetActive(false);
					_CropD.SetActive(false);
					_CropE.SetActive(false);
					_CropF.SetActive(false);
					_CropG.SetActive(false);
					_CropH.SetActive(false);
					_CropI.SetActive(true);
					_CropJ.SetActive(true);
					_CropK.SetActive(true);
					_CropL.SetActive(false);
					_CropM.SetActive(false);
					_CropN.SetActive(false);
					return;
				}
				else if (int.Parse(Prop_Out[1]) > 128)
				{
					_CropA.SetActive(true);
					_CropB.SetActive(false);
					_CropC.SetActive(false);
					_CropD.SetActive(false);
					_CropE.SetActive(false);
					_CropF.SetActive(false);
					_CropG.SetActive(false);
					_CropH.SetActive(false);
					_CropI.SetActive(false);
					_CropJ.SetActive(false);
					_CropK.SetActive(false);
					_CropL.SetActive(true);
					_CropM.SetActive(true);
					_CropN.SetActive(true);
					return;
				}
				else
				{
					// Count zero or below: base model only.
					_CropA.SetActive(true);
					_CropB.SetActive(false);
					_CropC.SetActive(false);
					_CropD.SetActive(false);
					_CropE.SetActive(false);
					_CropF.SetActive(false);
					_CropG.SetActive(false);
					_CropH.SetActive(false);
					_CropI.SetActive(false);
					_CropJ.SetActive(false);
					_CropK.SetActive(false);
					_CropL.SetActive(false);
					_CropM.SetActive(false);
					_CropN.SetActive(false);
					return;
				}
			}
			else
			{
				// Outside the stages, or planted too recently: base model only.
				_CropA.SetActive(true);
				_CropB.SetActive(false);
				_CropC.SetActive(false);
				_CropD.SetActive(false);
				_CropE.SetActive(false);
				_CropF.SetActive(false);
				_CropG.SetActive(false);
				_CropH.SetActive(false);
				_CropI.SetActive(false);
				_CropJ.SetActive(false);
				_CropK.SetActive(false);
				_CropL.SetActive(false);
				_CropM.SetActive(false);
				_CropN.SetActive(false);
			}
		}
	}
	// 执行生产
	private void GetPropBT()
	{
		// Amount actually moved into Mainload.Prop_have. The record update at the end uses it.
		int tempOut = 0;
		// 可装入
		if (int.Parse(Prop_Out[1]) <= int.Parse(Mainload.FamilyData[5]))
		{
			// 存在
			bool isFindBefore = false;
			// Adds to the first entry with the same item id, or else appends a new [id, count]
			// entry.
			for (int i = 0; i < Mainload.Prop_have.Count; i++)
			{
				if (Mainload.Prop_have[i][0] == Prop_Out[0])
				{
					isFindBefore = true;
					Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Prop_Out[1])).ToString();
					break;
				}
			}
			// 不存在
			if (!isFindBefore)
			{
				Mainload.Prop_have.Add(new List<string> { Prop_Out[0], Prop_Out[1] });
			}
			tempOut = int.Parse(Prop_Out[1]);
			// 添加百分比道具获取数据
			FormulaData.TaskOrder_AddNum(26, 1);
			Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
			// Room shrinks by the amount stored. Example: room 100 and count 30 leave room 70, and
			// the tip reads "<item name> +30".
			Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(Prop_Out[1])).ToString();
			Mainload.Tip_Show.Add(new List<string> { "0", @"@ +$".Replace("@", AllText.Text_AllProp[int.Parse(Prop_Out[0])][Mainload.SetData[4]]).Replace("$", Prop_Out[1]) });
		}
		else if (int.Parse(Mainload.FamilyData[5]) > 0)
		{
			// 可部分装入
			bool isFindBefore = false;
			for (int i = 0; i < Mainload.Prop_have.Count; i++)
			{
				if (Mainload.Prop_have[i][0] == Prop_Out[0])
				{
					isFindBefore = true;
					// Partial store: only the room's worth is stored, and the rest stays in field
					// [7]. A count of 30 with room 10 stores 10, leaves 20 and zeroes the room.
					Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Mainload.FamilyData[5])).ToString();
					break;
				}
			}
			// 不存在
			if (!isFindBefore)
			{
				Mainload.Prop_have.Add(new List<string> { Prop_Out[0], Mainload.FamilyData[5] });
			}
			tempOut = int.Parse(Mainload.FamilyData[5]);
			Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]) - int.Parse(Mainload.FamilyData[5])).ToString();
			Mainload.Tip_Show.Add(new List<string> { "0", @"@ +$".Replace("@", AllText.Text_AllProp[int.Parse(Prop_Out[0])][Mainload.SetData[4]]).Replace("$", Mainload.FamilyData[5]) });
			// A type "1" tip from Text_TipShow[21] follows the amount tip.
			Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
			Mainload.FamilyData[5] = "0";
		}
		else if (int.Parse(Mainload.FamilyData[5]) <= 0)
		{
			// 不可装入
			Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
		}
		// Resyncs the cached count with the record after any branch.
		Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
		// 刷新显示
		MonthLast = -1;
		// 升级任务
		if(tempOut > 0)
		{
			// Field 14 of the NongZ_now entry holds "|"-separated records of "@" fields. The
			// record whose first field is this item id gets tempOut added to its sixth field, and
			// the string is rebuilt in its original order.
			string[] getstringTemp = Mainload.NongZ_now[SceneIndex][NongZindex][14].Split(new char[] { '|' });
			// "null" marks that nothing has been appended yet, so no leading "|" is written.
			string getstring = "null";
			for (int i=0;i<getstringTemp.Length;i++)
			{
				if(getstringTemp[i].Split(new char[] { '@' })[0] == Prop_Out[0])
				{
					// Only the first six "@" fields are written back. Example: "7@a@b@c@d@10" with
					// item 7 and tempOut 5 becomes "7@a@b@c@d@15".
					getstringTemp[i] = getstringTemp[i].Split(new char[] { '@' })[0] + "@" + getstringTemp[i].Split(new char[] { '@' })[1] + "@" + getstringTemp[i].Split(new char[] { '@' })[2] + "@" + getstringTemp[i].Split(new char[] { '@' })[3] + "@" + getstringTemp[i].Split(new char[] { '@' })[4] + "@" + (int.Parse(getstringTemp[i].Split(new char[] { '@' })[5]) + tempOut).ToString();
					if (getstring == "null")
					{
						getstring = getstringTemp[i];
					}
					else
					{
						getstring = getstring + "|" + getstringTemp[i];
					}
				}
				else
				{
					if (getstring == "null")
					{
						getstring = getstringTemp[i];
					}
					else
					{
						getstring = getstring + "|" + getstringTemp[i];
					}
				}
			}
			Mainload.NongZ_now[SceneIndex][NongZindex][14] = getstring;
		}
	}
	// 农户被释放
	private void BackNongHu()
	{
		// Returns this plot's workers to the pool only while it holds them. It leaves
		// isAnPaiNonghu and field [9] as they are.
		if(transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
		{
			Mainload.LastNonghuNum_Open[0] += NeedNonghuNum;
		}
	}
}
