/*
 * Plays a short reveal when shown. Three fixed lines from Text_JiaoHuJinDu appear one by one, then
 * the text returned by FormulaData.KuangRenGet for the clicked row, then SureBT, which returns to
 * PanelA. TipShowIndex is shared by the three queued TipShow calls and is reset on each
 * activation, so the reveal restarts from TipA.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class F_KuangPanelB : MonoBehaviour
{
	//status
	private List<string> ShowTip;
	private int TipShowIndex;
	private int SceneIndex;
	
	
	void Start ()
	{
		transform.Find ("SureBT").GetComponent<Button>().onClick.AddListener(()=>{SureBT();});
		
		initSize();
		initData();
		initShow();
	}
	
	void OnEnable ()
	{
		transform.localScale = new Vector3(0f,0f,0f);
		OnEnableData();
		OnEnableShow();
		transform.DOScale(1f,0.3f).SetEase(Ease.OutBack,1f);
	}
	
	//InitShow
	private void initSize()
	{
		// A SetData[4] value of 0 gets the larger tip font; any other value gets 16.
		if(Mainload.SetData[4]==0)
		{
			transform.Find ("TipA").GetComponent<Text>().fontSize = 18;
		    transform.Find ("TipB").GetComponent<Text>().fontSize = 18;
		    transform.Find ("TipC").GetComponent<Text>().fontSize = 18;
		    transform.Find ("TipD").GetComponent<Text>().fontSize = 18;
		}
		else
		{
			transform.Find ("TipA").GetComponent<Text>().fontSize = 16;
		    transform.Find ("TipB").GetComponent<Text>().fontSize = 16;
		    transform.Find ("TipC").GetComponent<Text>().fontSize = 16;
		    transform.Find ("TipD").GetComponent<Text>().fontSize = 16;
		}
	}
	
	private void initData()
	{
		// Built once in Start, so these strings keep the SetData[4] value from the first start.
		// The first TipShow runs 0.5 s after OnEnable, by which time the list exists.
		ShowTip = new List<string>{AllText.Text_JiaoHuJinDu[129][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[130][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[131][Mainload.SetData[4]]};
	}
	
	private void initShow()
	{
		transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
	}
	
	//EnableShow
	private void OnEnableData()
	{
		TipShowIndex = 0;
		SceneIndex = int.Parse(Mainload.SceneID.Split(new char[]{'|'})[1]);
	}
	
	private void OnEnableShow()
	{
		transform.Find ("TipA").gameObject.SetActive(false);
		transform.Find ("TipB").gameObject.SetActive(false);
		transform.Find ("TipC").gameObject.SetActive(false);
		transform.Find ("TipD").gameObject.SetActive(false);
		transform.Find ("SureBT").gameObject.SetActive(false);
		// The same method is queued three times. Each call reads and then advances TipShowIndex,
		// so the calls fill TipA, TipB and TipC in turn.
		Invoke("TipShow",0.5f);
		Invoke("TipShow",1f);
		Invoke("TipShow",1.5f);
		Invoke("ResultShow",2f);	
		Invoke("ShowBT",2.5f);
	}
	
	private void TipShow()
	{
		if(TipShowIndex==0)
		{
			transform.Find ("TipA").gameObject.SetActive(true);
			transform.Find ("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
		}
		else if(TipShowIndex==1)
		{
			transform.Find ("TipB").gameObject.SetActive(true);
			transform.Find ("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
		}
		else if(TipShowIndex==2)
		{
			transform.Find ("TipC").gameObject.SetActive(true);
			transform.Find ("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
		}
		// The index advances even past 2, where no branch matches and nothing more is shown.
		TipShowIndex++;
	}
	
	private void ResultShow()
	{
		transform.Find ("TipD").gameObject.SetActive(true);
		transform.Find ("TipD").GetComponent<Text>().text = FormulaData.KuangRenGet(SceneIndex,Mainload.DiXingIndex_click);
	}
	
	private void ShowBT()
	{
		transform.Find ("SureBT").gameObject.SetActive(true);
	}
	
	private void SureBT()
	{
		// Reactivating PanelA runs its OnEnable, which re-reads the row and refreshes its labels.
		transform.parent.Find("PanelA").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
	
}
