/*
 * Plays out the attack as a timed sequence and then routes to the result. On enable it hides the
 * four tips and the button, scales the panel up from zero with DOTween, and uses Invoke to
 * schedule three TipShow calls, then ResultShow, then the button. The third tip settles matching
 * Mainload.WarEvent_Now entries into Mainload.KingCityData_now. ResultShow splits
 * FormulaData.AttackKing_SiBing's '|' result into losses, text and an outcome flag. SureBT opens
 * PanelN or PanelA depending on the flag and returns the surviving troops to PanelL.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

public class KingCityDataPanelM : MonoBehaviour  //攻打过程
{
	public int ShijiaIndex_Help;
	public int JunNum_Help;
	public float ZhanAll_Help;
	public int JunNum_Diao;
	public float Zhanli_Diao;
	public float ZhongC_Diao;
	public int MemberClass_ZhuShuai;
	public int MemberIndex_ZhuShuai;

	/// <summary>
	/// SiBing_Last is set in ResultShow and handed to PanelL in SureBT.
	/// </summary>
	private int SiBing_Last;
	private int TipShowIndex;
	private string[] Result;

	void Start()
	{
		transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(()=>{SureBT();});

		initSize();
		initShow();
	}

	void OnEnable()
	{
		// The panel starts at zero scale, so the 0.3-second OutBack tween grows it in from
		// nothing.
		transform.localScale=new Vector3(0,0,0);
		OnEnableData();
		OnEnableShow();
		transform.DOScale(1f,0.3f).SetEase(Ease.OutBack,1f);
	}

	void initSize()
	{
		if(Mainload.SetData[4]==0)
		{
			transform.Find("TipA").GetComponent<Text>().fontSize=18;
			transform.Find("TipB").GetComponent<Text>().fontSize=18;
			transform.Find("TipC").GetComponent<Text>().fontSize=18;
			transform.Find("TipD").GetComponent<Text>().fontSize=18;
		}
		else
		{
			transform.Find("TipA").GetComponent<Text>().fontSize=16;
			transform.Find("TipB").GetComponent<Text>().fontSize=16;
			transform.Find("TipC").GetComponent<Text>().fontSize=16;
			transform.Find("TipD").GetComponent<Text>().fontSize=16;
		}
	}

	void initShow()
	{
		transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
	}

	void OnEnableData()
	{
		// Reset so that each activation's first TipShow call shows TipA.
		TipShowIndex=0;
	}

	void OnEnableShow()
	{
		transform.Find("TipA").gameObject.SetActive(false);
		transform.Find("TipB").gameObject.SetActive(false);
		transform.Find("TipC").gameObject.SetActive(false);
		transform.Find("TipD").gameObject.SetActive(false);
		transform.Find("SureBT").gameObject.SetActive(false);

		// The order comes only from the delays: each TipShow call advances TipShowIndex, so the
		// three calls show A, B and C. The button appears after ResultShow, so SureBT cannot run
		// before Result is assigned.
		Invoke("TipShow",0.5f);
		Invoke("TipShow",1f);
		Invoke("TipShow",1.5f);
		Invoke("ResultShow",2f);
		Invoke("ShowBT",2.5f);
	}

	void TipShow()
	{
		if(TipShowIndex==0)
		{
			transform.Find("TipA").gameObject.SetActive(true);
			transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[492][Mainload.SetData[4]];
		}
		else if(TipShowIndex==1)
		{
			transform.Find("TipB").gameObject.SetActive(true);
			transform.Find("TipB").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[493][Mainload.SetData[4]];
		}
		else if(TipShowIndex==2)
		{
			transform.Find("TipC").gameObject.SetActive(true);

			bool CarryOn=false;
			for(int x=0;x<Mainload.WarEvent_Now.Count;x++)
			{
				// Only events with column 0 equal to "-2" and a first '|' field in column 1 other
				// than "-1" are settled.
				if(Mainload.WarEvent_Now[x][0]=="-2" && Mainload.WarEvent_Now[x][1].Split('|')[0]!="-1")
				{
					CarryOn=true;
					if(Mainload.WarEvent_Now[x][1]!="null")
					{
						int ClanClass=int.Parse(Mainload.WarEvent_Now[x][1].Split('|')[0]);
						// Column 1 holds "class|id"; the id is resolved to a member index for that
						// class before the state change.
						int MemberIndex=FormulaData.Get_Memberindex(ClanClass,0,Mainload.WarEvent_Now[x][1].Split('|')[1]);
						FormulaData.MemberDataChangeForState(0,1,ClanClass,0,MemberIndex);
					}
					if(Mainload.WarEvent_Now[x][11]!="null")
					{
						// Column 11 is a '|' list of names; each name updates only the first
						// Member_now row whose column 0 matches.
						string[] NPCName=Mainload.WarEvent_Now[x][11].Split('|');
						for(int y=0;y<NPCName.Length;y++)
						{
							for(int z=0;z<Mainload.Member_now.Count;z++)
							{
								if(Mainload.Member_now[z][0]==NPCName[y])
								{
									FormulaData.MemberDataChangeForState(0,1,-1,0,z);
									break;
								}
							}
						}
					}
					// KingCityData_now[0] has the form "number|rest"; the event's column 4 is
					// added to the number, and the rest is kept.
					Mainload.KingCityData_now[0]=(int.Parse(Mainload.KingCityData_now[0].Split('|')[0])+int.Parse(Mainload.WarEvent_Now[x][4])).ToString()+"|"+Mainload.KingCityData_now[0].Split('|')[1];
					Mainload.WarEvent_Now.RemoveAt(x);
					// After RemoveAt, x is stepped back so the next event, which has shifted into
					// this slot, is not skipped.
					x=x-1;
				}
			}
			if(CarryOn)
			{
				transform.Find("TipC").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[495][Mainload.SetData[4]];
			}
			else
			{
				transform.Find("TipC").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[494][Mainload.SetData[4]];
			}
		}
		TipShowIndex=TipShowIndex+1;
	}

	void ResultShow()
	{
		transform.Find("TipD").gameObject.SetActive(true);
		Result=FormulaData.AttackKing_SiBing(JunNum_Diao,Zhanli_Diao,ZhongC_Diao,MemberClass_ZhuShuai,MemberIndex_ZhuShuai,ZhanAll_Help).Split('|');
		FormulaData.RelaxChangeShiJia(-1,-(TrueRandom.GetRanom(10)+5),ShijiaIndex_Help,0);
		// The first '|' field of ShiJia_Now[ShijiaIndex_Help][11] is reduced by JunNum_Help, and
		// the rest is kept.
		Mainload.ShiJia_Now[ShijiaIndex_Help][11]=(int.Parse(Mainload.ShiJia_Now[ShijiaIndex_Help][11].Split('|')[0])-JunNum_Help).ToString()+"|"+Mainload.ShiJia_Now[ShijiaIndex_Help][11].Split('|')[1];
		transform.Find("TipD").GetComponent<Text>().text = Result[1];
		// For example, JunNum_Diao 500 and Result[0] "120" leave 380 survivors.
		SiBing_Last=JunNum_Diao-int.Parse(Result[0]);
	}

	void ShowBT()
	{
		transform.Find("SureBT").gameObject.SetActive(true);
	}

	void SureBT()
	{
		// Result[2] equal to "1" opens PanelN, and any other value returns to PanelA; either way,
		// the survivors go back through PanelL.
		if(Result[2]=="1")
		{
			transform.parent.Find("PanelN").gameObject.SetActive(true);
		}
		else
		{
			transform.parent.Find("PanelA").gameObject.SetActive(true);
		}
		transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().BackSiBing(SiBing_Last);
		gameObject.SetActive(false);
	}
}
