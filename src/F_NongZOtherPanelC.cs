/*
 * Names the record just bought. PanelB sets FengdiIndex and NongZIndex before enabling this panel.
 * OnEnable pops the panel in and fills the input with the current name, and confirm writes the
 * name and bookkeeping back to Mainload before closing.
 */
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class F_NongZOtherPanelC : MonoBehaviour {
    
    private string NongZname;
    public int FengdiIndex;
    public int NongZIndex;

	// Use this for initialization
	void Start () {

        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate () {
            SureBT();
        });

        transform.Find("RandBT").GetComponent<Button>().onClick.AddListener(delegate () {
            RandBT();
        });

        initShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
		OnEnableShow();
        transform.DOScale(1,0.3f).SetEase(Ease.OutBack, 1f);
    }
	
    private void initShow(){
        transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[639][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[638][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableShow()
    {
        NongZname = Mainload.NongZ_now[FengdiIndex][NongZIndex][6];
        transform.Find("NameInPut").GetComponent<InputField>().text = NongZname;
    }

    /// <summary>
    /// Only this method, RandBT and OnEnableShow change NongZname, so text typed in the field
    /// reaches the record only after GetName runs.
    /// </summary>
    public void GetName()
    {
        NongZname = transform.Find("NameInPut").GetComponent<InputField>().text;
    }

    private void RandBT()
    {
        NongZname = RandName.GetNongZName();
        transform.Find("NameInPut").GetComponent<InputField>().text = NongZname;
    }

    private void SureBT()
    {
       
        if (Mainload.isFirstGame == true)
        {
            Mainload.PreOrderIndex++;
        }

		Mainload.NongZ_now[FengdiIndex][NongZIndex][6] = NongZname;
        // Field 25 stores the first Time_now value minus one, as a string.
        Mainload.NongZ_now[FengdiIndex][NongZIndex][25] = (Mainload.Time_now[0] - 1).ToString();
        Mainload.Tip_Show.Add(new List<string>() {"0", AllText.Text_TipShow[65][Mainload.SetData[4]].Replace("@",NongZname)});

        // Logs the record as new using field 4 and the index, and records the pair as
        // "FengdiIndex|NongZIndex", e.g. "2|5".
        Mainload.NewCreateNongZ.Add(Mainload.NongZ_now[FengdiIndex][NongZIndex][4] + "|" + NongZIndex.ToString());
        Mainload.NongzHaveData.Add(FengdiIndex.ToString() + "|" + NongZIndex.ToString());

	    FormulaData.TaskOrder_AddNum(22,1);
        Mainload.isFNongZOtherPanelOpen = false;
        gameObject.SetActive(false);
    }

}
