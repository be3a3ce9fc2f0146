/*
 * Shows the details of the Kuang_now row picked by Mainload.DiXingIndex_click in the current
 * scene, with BuyBT leading on to the sibling PanelB. Start wires the buttons and sets the fixed
 * labels once. OnEnable re-reads the row and refills every value label and the icon each time the
 * panel is shown, then slides the panel in from the right.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class F_KuangOtherPanelA : MonoBehaviour
{
	//status
	private int SceneIndex;
	private int KuangClassID;
	private string ShijiaName;
	
	
	void Start ()
	{
		transform.Find ("CloseBT").GetComponent<Button>().onClick.AddListener(()=>{CloseBT();});
		transform.Find ("BuyBT").GetComponent<Button>().onClick.AddListener(()=>{BuyBT();});
		
		
		initShow();
	}	
	
	
	void OnEnable ()
	{
		// The panel is reset to the off-screen start point before each tween, so the slide-in
		// plays from the same place on every activation.
		transform.localPosition = new Vector3(500f,-460f,0f);
		OnEnableData();
		OnEnableShow();
		transform.DOLocalMoveX(0f,0.3f,false).SetEase(Ease.OutBack,1f);
	}
	
    //initShow
	private void initShow()
	{
		transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[226][Mainload.SetData[4]];		
		transform.Find("Coins").Find ("TipA").GetComponent<Text>().text = AllText.Text_UIA[221][Mainload.SetData[4]];
	}
	
	//EnableShow
	private void OnEnableData()
	{
		// SceneID must hold at least two '|'-separated fields with a number in the second;
		// otherwise Split indexing or int.Parse throws.
		SceneIndex = int.Parse(Mainload.SceneID.Split(new char[]{'|'})[1]);
		KuangClassID = int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][1]);
		// Column 0 of the row is read as the Shijia index and turned into a name; columns 1 to 4
		// feed the title, icon and labels below.
		ShijiaName= FormulaData.GetShijiaName(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][0]),false);
	}
	
	private void OnEnableShow()
	{		
		transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllKuang[KuangClassID][Mainload.SetData[4]];
		transform.Find("Shijia").GetComponent<Text>().text = AllText.Text_UIA[213][Mainload.SetData[4]].Replace("@",ShijiaName);
		transform.Find("LastNum").GetComponent<Text>().text = AllText.Text_UIA[222][Mainload.SetData[4]].Replace("$",FormulaData.NumShow(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][2])));
		transform.Find("Speed").GetComponent<Text>().text = AllText.Text_UIA[223][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(FormulaData.KuangOutSpeed(SceneIndex,Mainload.DiXingIndex_click)));
		transform.Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[224][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][3])));
		transform.Find("Coins").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[225][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(int.Parse(Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][4])));
		
		// Destroy is deferred to the end of the frame, so childCount does not shrink during this
		// loop and every old icon is queued for removal.
		for(int i= 0; i< transform.Find("IconShow").childCount;i++)
		{
			Destroy(transform.Find("IconShow").GetChild(i).gameObject);
		}
		GameObject KuangIconF = (GameObject)Instantiate(Resources.Load("AllFengDi/KuangIcon/"+KuangClassID.ToString()));
		KuangIconF.transform.SetParent(transform.Find("IconShow"));
		KuangIconF.transform.localScale = new Vector3(1f,1f,1f);
		KuangIconF.transform.localPosition = new Vector3(0f,0f,0f);
			
	}
	
	private void BuyBT()
	{
		transform.parent.Find("PanelB").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
	
	private void CloseBT()
	{
		// Only clears the open flag; this panel is not deactivated here.
		Mainload.isFKuangOtherPanelOpen = false;
	}
}
