/*
 * Shows a fief's population, tax and soldier totals on the left UI. Totals are recomputed in
 * FixedUpdate when Mainload.isFengdiDataChange is raised or a panel has just closed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LeftUI_FengdiData : MonoBehaviour
{
    private int SceneIndex;

    private int RenNum;
    private int SiBingNum;
    
    private float NongYe;
    private float ShangYe;

    private bool isPanelShow_last;

    private void Start() 
    {
        transform.Find("ActBT").GetComponent<Button>().onClick.AddListener(()=>{ActBT();});

        initShow();
    }

    //数据
    private void OnEnableData(){
        isPanelShow_last = false;

        // The scene id's second field is the fief index, e.g. "F|3" gives 3.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        // Forces a full recompute on the next FixedUpdate after enabling.
        Mainload.isFengdiDataChange = true;
    }

    //基础面板
    private void initShow(){
        transform.Find("TaxNum").Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[959][Mainload.SetData[4]];
        transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[957][Mainload.SetData[4]];
    }


    private void OnEnable() {
        OnEnableData();
    }

    private void FixedUpdate() {
        UpdateShow();
    }

    //每次更新
    private void UpdateShow(){
        //数据判定
        if(Mainload.isShowPanel){
            // Remembers that a panel was open so the totals refresh once after it closes.
            isPanelShow_last = true;
        }
        if(Mainload.isFengdiDataChange || (!Mainload.isShowPanel && isPanelShow_last)){
            isPanelShow_last = false;
            Mainload.isFengdiDataChange = false;

            // Totals are reset and summed from scratch, so repeated refreshes do not pile up.
            RenNum = 0;
            NongYe = 0;
            ShangYe = 0;
            SiBingNum = 0;
            //村
            for(int i = 0;i < Mainload.Cun_now[SceneIndex].Count;i++){
                // Field 2 is population, 5 agriculture and 4 commerce. Example: villages with 100
                // and 50 people plus a town with 200 give RenNum 350.
                RenNum += int.Parse(Mainload.Cun_now[SceneIndex][i][2]);
                NongYe += float.Parse(Mainload.Cun_now[SceneIndex][i][5]);
                ShangYe += float.Parse(Mainload.Cun_now[SceneIndex][i][4]);
            }
            //镇
            for(int i = 0;i < Mainload.Zhen_now[SceneIndex].Count;i++){
                RenNum += int.Parse(Mainload.Zhen_now[SceneIndex][i][2]);
                NongYe += float.Parse(Mainload.Zhen_now[SceneIndex][i][5]);
                ShangYe += float.Parse(Mainload.Zhen_now[SceneIndex][i][4]);
            }
            
            //封地司兵数
            for(int i = 0;i < Mainload.JunYing_now[SceneIndex].Count;i++){
                SiBingNum += int.Parse(Mainload.JunYing_now[SceneIndex][i][2]);
            }

            transform.Find("PeopleNum").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[958][Mainload.SetData[4]] + FormulaData.NumShow(RenNum);
            // Tax is computed by FormulaData.FengdiGetCoins from the fief index, population and
            // the two summed rates.
            transform.Find("TaxNum").Find("Coins").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[117][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(FormulaData.FengdiGetCoins(SceneIndex,RenNum,NongYe,ShangYe)));
            transform.Find("SiBingNum").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[1573][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(SiBingNum));
        }
    }

    //按钮
    private void ActBT(){
        Mainload.isFengdiPanelOpen = true;
    }
}
