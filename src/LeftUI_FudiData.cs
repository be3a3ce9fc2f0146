/*
 * Shows five figures for the current residence on the left UI. Text is refreshed on a FixedUpdate
 * countdown, and the buttons raise the blueprint and manage-residence flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftUI_FudiData : MonoBehaviour
{
    private int SceneIndex;
    /// <summary>
    /// Counts FixedUpdate calls; a refresh runs when it reaches 20. Because it starts at 0, the
    /// first values appear only after 20 calls.
    /// </summary>
    private int ShowCD;

    private Text _DataA;
    private Text _DataB; 
    private Text _DataC;
    private Text _DataD;
    private Text _DataE;


    private void Start() 
    {
        // Text components are cached once so each refresh avoids repeated lookups.
        _DataA = transform.Find("DataA").Find("Num").GetComponent<Text>();
        _DataB = transform.Find("DataB").Find("Num").GetComponent<Text>();
        _DataC = transform.Find("DataC").Find("Num").GetComponent<Text>();
        _DataD = transform.Find("DataD").Find("Num").GetComponent<Text>();
        _DataE = transform.Find("DataE").Find("Num").GetComponent<Text>();

        transform.Find("ActBT").GetComponent<Button>().onClick.AddListener(ActBT);
        transform.Find("ManageBT").GetComponent<Button>().onClick.AddListener(ManageBT);

        initShow();
    }

    //数据
    private void OnEnableData(){
        // The scene id's second field is the residence index into Mainload.Fudi_now.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    //基础面板
    private void initShow(){
        transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[420][Mainload.SetData[4]];
        transform.Find("ManageBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[962][Mainload.SetData[4]];
    }

    private void OnEnable() {
        OnEnableData();
    }

    private void FixedUpdate() {
        UpdateShow();
    }
    //每次更新
    private void UpdateShow(){
        // One refresh per 21 calls, about 0.42 s at Unity's default 0.02 s physics step.
        if(ShowCD < 20){
            ShowCD ++;
        }
        else{
            ShowCD = 0;
            // Each label is rewritten only when its text would change, and its color is recomputed
            // only then.
            if(_DataA.text != AllText.Text_UIA[952][Mainload.SetData[4]] + Mainload.Fudi_now[SceneIndex][5]){
                _DataA.text = AllText.Text_UIA[952][Mainload.SetData[4]] + Mainload.Fudi_now[SceneIndex][5];
            }
            if(_DataB.text != AllText.Text_UIA[953][Mainload.SetData[4]].Replace("@",Mainload.Fudi_now[SceneIndex][2])){
                _DataB.text = AllText.Text_UIA[953][Mainload.SetData[4]].Replace("@",Mainload.Fudi_now[SceneIndex][2]);
            }
            if(_DataC.text != AllText.Text_UIA[954][Mainload.SetData[4]] + Mainload.Fudi_now[SceneIndex][30]){
                _DataC.text = AllText.Text_UIA[954][Mainload.SetData[4]] + Mainload.Fudi_now[SceneIndex][30];
                // Negative values are drawn red, others in the normal brown.
                if(float.Parse(Mainload.Fudi_now[SceneIndex][30]) < 0){
                    _DataC.color = new Color(0.75f,0.14f,0.14f);
                }
                else{
                    _DataC.color = new Color(0.32f,0.24f,0.2f);
                }
            }
            if(_DataD.text != AllText.Text_UIA[955][Mainload.SetData[4]] + Mainload.Fudi_now[SceneIndex][31]){
                _DataD.text = AllText.Text_UIA[955][Mainload.SetData[4]] + Mainload.Fudi_now[SceneIndex][31];
                // This figure turns red when it is below FamilyData[2] rather than below zero.
                if(float.Parse(Mainload.Fudi_now[SceneIndex][31]) < int.Parse(Mainload.FamilyData[2])){
                    _DataD.color = new Color(0.75f,0.14f,0.14f);
                }
                else{
                    _DataD.color = new Color(0.32f,0.24f,0.2f);
                }
            }
            if(_DataE.text != AllText.Text_UIA[956][Mainload.SetData[4]] + Mainload.Fudi_now[SceneIndex][32]){
                _DataE.text = AllText.Text_UIA[956][Mainload.SetData[4]] + Mainload.Fudi_now[SceneIndex][32];
                if(float.Parse(Mainload.Fudi_now[SceneIndex][32]) < 0){
                    _DataE.color = new Color(0.75f,0.14f,0.14f);
                }
                else{
                    _DataE.color = new Color(0.32f,0.24f,0.2f);
                }
            }

        }
    }

    //按钮
    private void ActBT(){
        Mainload.isLanTuPanelOpen = true;
    }
    private void ManageBT(){
        Mainload.IsManageFudiPanelOpen = true;
    }
}
