/*
 * Lets the player pick troops for the attack and then passes the totals on to PanelM. On each
 * activation it resets the selection, creates one PerSiBingCanDiao row for every entry of every
 * Mainload.JunYing_now list, and records where each row came from in SiBingOut_ForJunYing.
 * ChangeNum keeps the running troop count and its weighted averages. SureBT calls ReduceNum on
 * every row, copies the totals, help values and commander into PanelM, then shows PanelM and hides
 * PanelA and this panel. PanelM later calls BackSiBing to spread the surviving troops back over
 * Mainload.JunYing_now.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class KingCityDataPanelL : MonoBehaviour  //准备攻打
{
	public int MemberClass_ZhuShuai;
	public int MemberIndex_ZhuShuai;

	private GameObject PerSiBingCanDiaoA;

	/// <summary>
	/// Each entry is [x, y, amount], where x and y index Mainload.JunYing_now[x][y]; the third
	/// value starts at 0 and is the weight BackSiBing uses.
	/// </summary>
	public List<List<int>> SiBingOut_ForJunYing;

	/// <summary>
	/// These help values are public and are set from outside; PanelK sets JunNum_Help to 0 whenever
	/// a commander is chosen.
	/// </summary>
	public int JunNum_Help;
	public float Zhanli_Help;
	public int ShijiaIndex_Help;

	void Awake()
	{
		PerSiBingCanDiaoA = (GameObject)Resources.Load("PerSiBingCanDiao");
	}

	void Start()
	{
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
		transform.Find("QiuZhuBT").GetComponent<Button>().onClick.AddListener(QiuZhuBT);

		initShow();
	}

	void OnEnable()
	{
		// The data must be reset before the display runs, because OnEnableShow appends to
		// SiBingOut_ForJunYing and shows SiBingNum_Select.
		OnEnableData();
		OnEnableShow();
	}

	void initShow()
	{
		transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1558][Mainload.SetData[4]];
		transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1585][Mainload.SetData[4]];
		transform.Find("QiuZhuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1586][Mainload.SetData[4]];
	}

	void OnEnableData()
	{
		SiBingNum_Select=0;
		zhanli_Select=0;
		ZhongC_Select=0f;
		// A new list is made on each activation, so records from an earlier opening do not add to
		// BackSiBing's totals.
		SiBingOut_ForJunYing=new List<List<int>>();
	}

	private int SiBingNum_Select;
	private float zhanli_Select;
	private float ZhongC_Select;

	void OnEnableShow()
	{
		SiBingNumShow();

        for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int Index = 0;

        for (int x = 0; x < Mainload.JunYing_now.Count; x++)
        {
            for (int y = 0; y < Mainload.JunYing_now[x].Count; y++)
            {
                // Records are added in the same order the rows are created, so record i matches
                // content child i.
                SiBingOut_ForJunYing.Add(new List<int> { x, y, 0 });

                GameObject a = Instantiate(PerSiBingCanDiaoA);
                a.transform.GetComponent<PerSiBingCanDiao>().ShowID = 1;
                a.transform.GetComponent<PerSiBingCanDiao>().FengDiIndex = x;
                a.transform.GetComponent<PerSiBingCanDiao>().DiXingIndex = y;
                a.transform.SetParent(transform.Find("AllSiBing").Find("Viewport").Find("Content"));
                a.transform.localScale = new Vector3(1f, 1f, 1f);
                // The rows form a single column, 90 apart and starting at -50, which matches the
                // content height of 50 + 90 × Index set below.
                a.transform.localPosition = new Vector3(0,-50 - 90 * (Index ), 0f);
                Index++;
            }
        }
		transform.Find("AllSiBing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50+90*Index);

		// The help button can be used only while no help troops have been added.
		if(JunNum_Help==0)
		{
			transform.Find("QiuZhuBT").GetComponent<Button>().interactable=true;
		}
		else
		{
			transform.Find("QiuZhuBT").GetComponent<Button>().interactable=false;
		}
	}

	void SiBingNumShow()
	{
		// When help troops exist, their count is shown in parentheses after the selected number.
		if(JunNum_Help>0)
		{
			transform.Find("SiBingNum").GetComponent<Text>().text = AllText.Text_UIA[1559][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(SiBingNum_Select))+"("+JunNum_Help.ToString()+")";
		}
		else
		{
			transform.Find("SiBingNum").GetComponent<Text>().text = AllText.Text_UIA[1559][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(SiBingNum_Select));
		}
	}

	public void ChangeNum(int Num,float zhanli,float zhongC)
	{
		// The averages are weighted by troop count; for example, 100 troops at 10 plus Num 50 at
		// 16 gives (1000 + 800) / 150 = 12. A negative Num removes troops, and a total of 0 or
		// less resets both averages to 0 so there is no division by zero.
		if(SiBingNum_Select+Num>0)
		{
			zhanli_Select=(zhanli_Select*SiBingNum_Select+zhanli*Num)/(SiBingNum_Select+Num);
			ZhongC_Select=(ZhongC_Select*SiBingNum_Select+zhongC*Num)/(SiBingNum_Select+Num);
		}
		else
		{
			zhanli_Select=0;
			ZhongC_Select=0;
		}
	
		SiBingNum_Select=SiBingNum_Select+Num;
		SiBingNumShow();
	}

	void SureBT()
	{
		if(SiBingNum_Select>0)
		{
			// With nothing selected, a tip is queued in Mainload.Tip_Show and the panel stays
			// open.
			for(int x=0;x<transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount;x++)
			{
				transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(x).GetComponent<PerSiBingCanDiao>().ReduceNum();
			}

			transform.parent.Find("PanelM").GetComponent<KingCityDataPanelM>().ShijiaIndex_Help=ShijiaIndex_Help;
			transform.parent.Find("PanelM").GetComponent<KingCityDataPanelM>().JunNum_Help=JunNum_Help;
			// The total help strength is the help count times its per-unit strength, for example
			// 200 × 1.5 = 300.
			transform.parent.Find("PanelM").GetComponent<KingCityDataPanelM>().ZhanAll_Help=JunNum_Help*Zhanli_Help;
			transform.parent.Find("PanelM").GetComponent<KingCityDataPanelM>().JunNum_Diao=SiBingNum_Select;
			transform.parent.Find("PanelM").GetComponent<KingCityDataPanelM>().Zhanli_Diao=zhanli_Select;
			transform.parent.Find("PanelM").GetComponent<KingCityDataPanelM>().ZhongC_Diao=ZhongC_Select;
			transform.parent.Find("PanelM").GetComponent<KingCityDataPanelM>().MemberClass_ZhuShuai=MemberClass_ZhuShuai;
			transform.parent.Find("PanelM").GetComponent<KingCityDataPanelM>().MemberIndex_ZhuShuai=MemberIndex_ZhuShuai;
			transform.parent.Find("PanelM").gameObject.SetActive(true);
			transform.parent.Find("PanelA").gameObject.SetActive(false);
			gameObject.SetActive(false);
		}
		else
		{
			Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[16][Mainload.SetData[4]]});
		}
	}

	public void BackSiBing(int SiBing_Last)
	{
		int SiBingNum_Old=0;

		// The third values are summed first, giving the total troops sent, which is used as the
		// denominator for each share.
		for(int x=0;x<SiBingOut_ForJunYing.Count;x++)
		{
			SiBingNum_Old=SiBingNum_Old+SiBingOut_ForJunYing[x][2];
		}


        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            // Each record's share is rounded on its own, so the returned total can differ from
            // SiBing_Last; for example, 100 survivors over three equal weights returns 33 each, 99
            // in all.
            int SiBing_Back = Mathf.RoundToInt(SiBing_Last * ((float)SiBingOut_ForJunYing[i][2] / (float)SiBingNum_Old));
            // The troop count is stored as a string in column 2, so it is parsed, increased and
            // written back.
            Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2] = (int.Parse(Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2]) + SiBing_Back).ToString();
           
        }
	}


	void QiuZhuBT()
	{
		transform.parent.Find("PanelR").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}

	void CloseBT()
	{
		transform.parent.Find("PanelK").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
