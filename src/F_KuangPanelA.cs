/*
 * Manages the Kuang_now row at Mainload.DiXingIndex_click. It shows the title, icon and counts,
 * lets column 3 be lowered and column 4 be stepped by Mainload.GongZiPerAdd, and hands off to
 * PanelB or PanelC. Buttons write straight into the shared Kuang_now strings, then refresh only
 * the labels that depend on them. Held UpCoinsBT or DownCoinsBT are polled in FixedUpdate and
 * repeat at a rate set by Mainload.ButtonLongDownCD.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class F_KuangPanelA : MonoBehaviour
{
	//status
	private int SceneIndex;
	private int KuangClassID;
	/// <summary>
	/// Tick counter for long-press repeats; it holds 10000 while no button is held.
	/// </summary>
	private int CD_Now;
	
	
	void Start ()
	{
		transform.Find ("CloseBT").GetComponent<Button>().onClick.AddListener(()=>{CloseBT();});
		transform.Find ("SellBT").GetComponent<Button>().onClick.AddListener(()=>{SellBT();});
		transform.Find ("ReduceBT").GetComponent<Button>().onClick.AddListener(()=>{ReduceBT();});
		transform.Find ("AddBT").GetComponent<Button>().onClick.AddListener(()=>{AddBT();});
		
		
		initShow();
	}	
	
	
	void OnEnable ()
	{
		transform.localPosition = new Vector3(500f,-460f,0f);
		OnEnableData();
		OnEnableShow();
		transform.DOLocalMoveX(0f,0.3f,false).SetEase(Ease.OutBack,1f);
	}
	
	/// <summary>
	/// Polling in FixedUpdate ties the hold-repeat rate to fixed ticks rather than to the frame
	/// rate.
	/// </summary>
	void FixedUpdate()
	{
		AddRemoveBT();
	}
	
    //initShow
	private void initShow()
	{
		transform.Find("ReduceBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[218][Mainload.SetData[4]];		
		transform.Find ("AddBT").Find ("Text").GetComponent<Text>().text = AllText.Text_UIA[219][Mainload.SetData[4]];			
		transform.Find ("SellBT").Find ("Text").GetComponent<Text>().text = AllText.Text_UIA[220][Mainload.SetData[4]];	
		transform.Find ("Coins").Find ("TipA").GetComponent<Text>().text = AllText.Text_UIA[221][Mainload.SetData[4]];
	}
	
	//EnableShow
	private void OnEnableData()
	{
		SceneIndex = int.Parse(Mainload.SceneID.Split(new char[]{'|'})[1]);
		KuangClassID = int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][1]);
		
	}
	
	private void OnEnableShow()
	{		
		transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllKuang[KuangClassID][Mainload.SetData[4]];
		transform.Find ("LastNum").GetComponent<Text>().text = AllText.Text_UIA[222][Mainload.SetData[4]].Replace("$",FormulaData.NumShow(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][2])));
		
		// Destroy is deferred to the end of the frame, so the loop still visits every old icon.
		for(int i= 0; i< transform.Find("IconShow").childCount;i++)
		{
			Destroy(transform.Find("IconShow").GetChild(i).gameObject);
		}
		GameObject KuangIconF = (GameObject)Instantiate(Resources.Load("AllFengDi/KuangIcon/"+KuangClassID.ToString()));
		KuangIconF.transform.SetParent(transform.Find("IconShow"));
		KuangIconF.transform.localScale = new Vector3(1f,1f,1f);
		KuangIconF.transform.localPosition = new Vector3(0f,0f,0f);
		
		updateRenNum();
		updateCoinsNum();
			
	}
	
	private void updateRenNum()
	{
		// Speed is recomputed together with RenNum whenever column 3 changes.
		transform.Find ("Speed").GetComponent<Text>().text = AllText.Text_UIA[223][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(FormulaData.KuangOutSpeed(SceneIndex,Mainload.DiXingIndex_click)));
		transform.Find ("RenNum").GetComponent<Text>().text = AllText.Text_UIA[224][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][3])));
	}
	
	private void updateCoinsNum()
	{
		transform.Find("Coins").Find ("Num").GetComponent<Text>().text = AllText.Text_UIA[225][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][4])));
	}
	
	private void AddRemoveBT()
	{
		// UpCoinsBT wins if both are held. Example with ButtonLongDownCD = 5: CD_Now starts at
		// 10000, so the first tick fires at once, then it counts 1 to 5 and fires again on every
		// sixth tick.
		if(transform.Find("UpCoinsBT").GetComponent<ButtonLongDown>().isDownLong)
		{
			if(CD_Now<Mainload.ButtonLongDownCD)
			{
				CD_Now++;
			}
			else
			{
				CD_Now =0;
				UpCoinsBT();
			}
		}
		else if(transform.Find("DownCoinsBT").GetComponent<ButtonLongDown>().isDownLong)
		{
			if(CD_Now<Mainload.ButtonLongDownCD)
			{
				CD_Now++;
			}
			else
			{
				CD_Now =0;
				DownCoinsBT();
			}
		}
		else
		{
			// The large value makes the next press fire on its first tick instead of waiting a
			// full cooldown, as long as ButtonLongDownCD is below it.
			CD_Now = 10000;
		}
	}
	
	private void ReduceBT()
	{
		// Column 3 is decremented only while above zero, so this button never takes it negative.
		if(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][3])>0)
		{
			Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][3] = (int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][3])-1).ToString();
			updateRenNum();
		}
		else
		{
			Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[4][Mainload.SetData[4]]});
		}
	}
	
	private void AddBT()
	{
		// PanelB opens only when column 4 is positive; otherwise tip 67 is queued.
		if(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][4])>0)
		{
			transform.parent.Find("PanelB").gameObject.SetActive(true);
			gameObject.SetActive(false);
		}
		else
		{
			Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[67][Mainload.SetData[4]]});
		}
	}
	
	private void UpCoinsBT()
	{
		// There is no upper bound here; each step parses the stored string and writes it back as
		// text.
		Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][4] = (int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][4])+Mainload.GongZiPerAdd).ToString();
		updateCoinsNum();
	}
	
	private void DownCoinsBT()
	{
		// The check is strictly greater. With GongZiPerAdd 10, 25 goes to 15 and 15 goes to 5, but
		// at 10 or 5 only tip 68 is queued.
		if(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][4])>Mainload.GongZiPerAdd)
		{
			Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][4] = (int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][4])-Mainload.GongZiPerAdd).ToString();
			updateCoinsNum();
		}
		else
		{
			Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[68][Mainload.SetData[4]]});
		}
	}
	

	private void SellBT()
	{
		transform.parent.Find("PanelC").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
	
	private void CloseBT()
	{
		// Only clears the open flag; this panel is not deactivated here.
		Mainload.isFKuangPanelOpen = false;
	}
}
