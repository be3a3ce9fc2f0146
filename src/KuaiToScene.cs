/*
 * Builds and runs the scene-jump dropdown. InitData and UpdateData collect which fiefs and cities
 * are unlocked from Mainload. OptionsShow rebuilds the dropdown options and a parallel SceneData
 * list of scene ids whenever the total entry count changes or Mainload.isKuaiToSceneInit is
 * raised, then selects the entry for the current scene. ChangeScene writes the chosen id back to
 * Mainload.SceneID. That change is seen on the next frame and makes InitValue re-sync the
 * selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KuaiToScene : MonoBehaviour
{
    private string KingUnlockLast;  //最后记录的王城解锁状态

    /// <summary>
    /// Set while another panel is shown, so the unlock lists are rebuilt once after that panel
    /// closes.
    /// </summary>
    private bool isUpdateShow;

    /// <summary>
    /// Sum of residence, fief, unlocked-city and farm entry counts from the last rebuild; -1 forces
    /// the first rebuild.
    /// </summary>
    private int SceneNum_Last;      //最后场景数量

    private string SceneID_Last;    //最后场景ID

    /// <summary>
    /// Indexes into Mainload.Fengdi_now whose field 0 is "1".
    /// </summary>
    private List<int> FengdiIndex_Unlock; //已解锁的封地ID

    /// <summary>
    /// City indexes whose first '|' field is "-1"; a -1 entry stands for the king's city, added
    /// when KingCityData_now[15] is "1".
    /// </summary>
    private List<int> CityID_Unlock;    //已解锁的城市ID

    /// <summary>
    /// Scene id for each dropdown option at the same position, in the form "M|i", "F|i", "S|i",
    /// "H|0" or "Z|a|b"; ChangeID and InitValue rely on this order matching the options.
    /// </summary>
    private List<string> SceneData; //场景数据

    // Start is called before the first frame update
    void Start()
    {
        InitData();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs before OptionsShow so a rebuild in the same frame sees the fresh unlock lists.
        UpdateData();

        OptionsShow();
    }

    //初始化数据
    private void InitData(){
        KingUnlockLast = Mainload.KingCityData_now[15];
        
        SceneNum_Last = -1;
        FengdiIndex_Unlock = new List<int>();
        CityID_Unlock = new List<int>();

        //封地添加
        for(int i = 0;i < Mainload.Fengdi_now.Count;i++){
            if(Mainload.Fengdi_now[i][0] == "1"){
                FengdiIndex_Unlock.Add(i);
            }
        }
        if(Mainload.KingCityData_now[15] == "1"){
            CityID_Unlock.Add(-1);
        }

        //城市添加
        for(int i = 0;i < Mainload.CityData_now.Count;i++){
            if(Mainload.CityData_now[i][0][0].Split('|')[0] == "-1"){
                CityID_Unlock.Add(i);
            }
        }
    }
    //数据更新
    private void UpdateData(){
        // Rebuilds happen only while no panel is shown, either after one closes or when the king's
        // city unlock flag changes.
        if(!Mainload.isShowPanel){
            if(isUpdateShow || KingUnlockLast != Mainload.KingCityData_now[15]){
                isUpdateShow = false;
                KingUnlockLast = Mainload.KingCityData_now[15];
                
                FengdiIndex_Unlock = new List<int>();
                CityID_Unlock = new List<int>();

                //封地添加
                for(int i = 0;i < Mainload.Fengdi_now.Count;i++){
                    if(Mainload.Fengdi_now[i][0] == "1"){
                        FengdiIndex_Unlock.Add(i);
                    }
                }

                if(Mainload.KingCityData_now[15] == "1"){
                    CityID_Unlock.Add(-1);
                }

                //城市添加
                for(int i = 0;i < Mainload.CityData_now.Count;i++){
                    if(Mainload.CityData_now[i][0][0].Split('|')[0] == "-1"){
                        CityID_Unlock.Add(i);
                    }
                }
            }
        }
        else{
            isUpdateShow = true;
        }
    }

    //下接面板内容
    private void OptionsShow(){
        // The count also includes entries that get no option, such as residences named "null".
        // Example: 2 residences, 3 unlocked fiefs, king's city plus 2 cities and 1 farm give
        // 2+3+3+1 = 9; any change in that sum triggers a rebuild.
        if(SceneNum_Last != Mainload.NongzHaveData.Count + Mainload.Fudi_now.Count + FengdiIndex_Unlock.Count + CityID_Unlock.Count || Mainload.isKuaiToSceneInit){
            SceneData = new List<string>();

            // Clears the old options so each rebuild starts from an empty list in step with the
            // new SceneData.
            GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();  //重置
            //府邸
            for(int i = 0;i < Mainload.Fudi_now.Count;i++){
                // Residences whose field 1 is "null" get no option, so their index i is skipped in
                // SceneData too.
                if(Mainload.Fudi_now[i][1] != "null"){
                    Dropdown.OptionData option = new Dropdown.OptionData();
                    option.text = AllText.Text_UIA[1203][Mainload.SetData[4]].Replace("@",Mainload.Fudi_now[i][1]);
                    GetComponent<Dropdown>().options.Add(option);

                    SceneData.Add("M|" + i);
                }
            }

            //封地
            // Entry 0 of Fengdi_now is the land outside the fiefs, not a fief, so it gets no option.
            for(int i = 1;i < FengdiIndex_Unlock.Count;i++){
                Dropdown.OptionData option = new Dropdown.OptionData();
                option.text = AllText.Text_UIA[1204][Mainload.SetData[4]].Replace("@",AllText.Text_AllFengdi[FengdiIndex_Unlock[i]][Mainload.SetData[4]]);
                GetComponent<Dropdown>().options.Add(option);

                SceneData.Add("F|" + FengdiIndex_Unlock[i]);
            }

            //城市
            for(int i = 0;i < CityID_Unlock.Count;i++){
                // Non-negative ids are ordinary cities; the -1 marker becomes the single king's
                // city option with id "H|0".
                if(CityID_Unlock[i] >= 0){
                    Dropdown.OptionData option = new Dropdown.OptionData();
                    option.text = AllText.Text_City[CityID_Unlock[i]][Mainload.SetData[4]].Split('~')[0];
                    GetComponent<Dropdown>().options.Add(option);

                    SceneData.Add("S|" + CityID_Unlock[i]);
                }
                else{
                    Dropdown.OptionData option = new Dropdown.OptionData();
                    option.text = AllText.Text_UIA[1281][Mainload.SetData[4]];
                    GetComponent<Dropdown>().options.Add(option);

                    SceneData.Add("H|0");
                }
            }

             //农总
            for(int i = 0;i < Mainload.NongzHaveData.Count;i++){
                Dropdown.OptionData option = new Dropdown.OptionData();  
                // NongzHaveData entries are "a|b" pairs indexing NongZ_now[a][b]; field 6 of that
                // record is put into the label.
                option.text = AllText.Text_UIA[1205][Mainload.SetData[4]].Replace("@",Mainload.NongZ_now[int.Parse(Mainload.NongzHaveData[i].Split('|')[0])][int.Parse(Mainload.NongzHaveData[i].Split('|')[1])][6]); 
                GetComponent<Dropdown>().options.Add(option);

                SceneData.Add("Z|" + Mainload.NongzHaveData[i]);
            }

            //更新列表长度
            if(SceneNum_Last != Mainload.NongzHaveData.Count + Mainload.Fudi_now.Count + FengdiIndex_Unlock.Count + CityID_Unlock.Count){
                SceneNum_Last = Mainload.NongzHaveData.Count + Mainload.Fudi_now.Count + FengdiIndex_Unlock.Count + CityID_Unlock.Count;
            }
            //初始化加载
            if(Mainload.isKuaiToSceneInit){
                Mainload.isKuaiToSceneInit = false;
            }

            // Delayed so the selection is applied after the new option list is in place.
            Invoke("InitValue",0.05f);
        }

        // Catches scene changes made anywhere, including through ChangeID, and moves the selection
        // to match without a rebuild.
        if(SceneID_Last != Mainload.SceneID){
            SceneID_Last = Mainload.SceneID;
            InitValue();
        }
    }
    
    //初始化选项
    private void InitValue(){
        // Starts from a value past any option index. If no SceneData entry equals
        // Mainload.SceneID, the loop leaves this first setting in place.
        GetComponent<Dropdown>().SetValueWithoutNotify(1000000);
        for(int i = 0;i < SceneData.Count;i++){
            if(Mainload.SceneID == SceneData[i]){
                // SetValueWithoutNotify keeps this programmatic selection from raising the
                // dropdown's change event.
                GetComponent<Dropdown>().SetValueWithoutNotify(i);
                break;
            }
        }
    }

    //场景切换
    public void ChangeScene(){
        // Only acts when the selected index has a matching SceneData entry.
        if(SceneData.Count > GetComponent<Dropdown>().value){
            // Locks the dropdown during the switch. The scene id is written 0.05 s later and the
            // lock is lifted after 1 s by BackInter.
            GetComponent<Dropdown>().interactable = false;
            Invoke("ChangeID",0.05f);
            Invoke("BackInter",1f);
        }
    }
    private void ChangeID(){
        Mainload.SceneID = SceneData[GetComponent<Dropdown>().value];
    }

    //恢复可用
    private void BackInter(){
        if(!GetComponent<Dropdown>().interactable){
            GetComponent<Dropdown>().interactable = true;
        }
    }
}
