/*
 * Drives a Unity panel for one city that lets the user choose three amounts and apply them to
 * Mainload.CityData_now. Each time the panel is enabled, it reads the city index from
 * Mainload.City_XianIndex_Click and zeroes the amounts. Each amount can be typed (inputA/B/C),
 * stepped with the R/A buttons, or repeated while a ButtonLongDown is held, and every path clamps
 * it to a limit read from the city's row. Act1_BT and Act3_BT write the changes back and close the
 * panel, while Act2A_BT and Act2B_BT hand over to sibling panels. Results and refusals are
 * reported by appending to Mainload.Tip_Show.
 */
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using System.Security.Cryptography;

public class CityDataPanelB : MonoBehaviour {
    /// <summary>
    /// Unity runs OnEnable before Start on the first activation, so the amounts are already zeroed
    /// when listeners, sizes and labels are set up here once.
    /// </summary>
    void Start(){
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("Act1_BT").GetComponent<Button>().onClick.AddListener(Act1_BT);
        transform.Find("Act2A_BT").GetComponent<Button>().onClick.AddListener(Act2A_BT);
        transform.Find("Act2B_BT").GetComponent<Button>().onClick.AddListener(Act2B_BT);
        transform.Find("Act3_BT").GetComponent<Button>().onClick.AddListener(Act3_BT);
        initSize();
        initShow();
    }
    void OnEnable(){
        OnEnableData();
        OnEnableShow();
    }
    void FixedUpdate(){
        UpdateAddRemoveBT();
    }
    /// <summary>
    /// Mainload.SetData[4] also selects the column of every AllText table below; value 0 gets 18pt
    /// text and a different JunDataC offset, and any other value gets 16pt.
    /// </summary>
    void initSize(){
        if(Mainload.SetData[4]==0){
            transform.Find("TipAA").GetComponent<Text>().fontSize=18;
            transform.Find("JunDataA").GetComponent<Text>().fontSize=18;
            transform.Find("JunDataB").GetComponent<Text>().fontSize=18;
            transform.Find("JunDataC").Find("TipA").GetComponent<Text>().fontSize=18;
            transform.Find("JunDataC").localPosition=new Vector3(-312, -46, 0);
        }else{
            transform.Find("TipAA").GetComponent<Text>().fontSize=16;
            transform.Find("JunDataA").GetComponent<Text>().fontSize=16;
            transform.Find("JunDataB").GetComponent<Text>().fontSize=16;
            transform.Find("JunDataC").Find("TipA").GetComponent<Text>().fontSize=16;
            transform.Find("JunDataC").localPosition=new Vector3(-288, -46, 0);
        }
    }
    void initShow(){
        transform.Find("Title").GetComponent<Text>().text=AllText.Text_UIA[900][Mainload.SetData[4]];
        transform.Find("Act1_BT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[901][Mainload.SetData[4]];
        transform.Find("Act2A_BT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[902][Mainload.SetData[4]];
        transform.Find("Act2B_BT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[903][Mainload.SetData[4]];
        transform.Find("Act3_BT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[904][Mainload.SetData[4]];
        transform.Find("JunDataC").Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[473][Mainload.SetData[4]];
        transform.Find("JunDataA").GetComponent<Text>().text=AllText.Text_UIA[905][Mainload.SetData[4]];
        transform.Find("JunDataB").GetComponent<Text>().text=AllText.Text_UIA[906][Mainload.SetData[4]];
        transform.Find("TipAA").GetComponent<Text>().text=AllText.Text_UIA[1387][Mainload.SetData[4]];
    }
    /// <summary>
    /// The amounts reset on every activation, so a reopened panel never carries over a previous
    /// choice. CD_Now starts high so the first held tick can fire at once.
    /// </summary>
    void OnEnableData(){
        CD_Now=10000;
        JunNum_Reduce=0;
        JunNum_Add=0;
        JunMoney_Add=0;
        // Only the first '|' field of the clicked index is used; it selects the row in
        // Mainload.CityData_now for every later read and write.
        CityID=int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
    }
    void OnEnableShow(){
        DataAShow();
        DataBShow();
        DataCShow();
    }
    void DataAShow(){
        transform.Find("JunDataA_Num").GetComponent<InputField>().text=JunNum_Reduce.ToString();
    }
    void DataBShow(){
        transform.Find("JunDataB_Num").GetComponent<InputField>().text=JunNum_Add.ToString();
    }
    void DataCShow(){
        transform.Find("JunDataC").Find("Num").GetComponent<InputField>().text=JunMoney_Add.ToString();
    }
    /// <summary>
    /// Validates the typed JunDataA value against field 1 of row [0][0]. A parse failure becomes -1
    /// if the text starts with "-" and int.MaxValue otherwise. For example, "99999999999"
    /// overflows, so it becomes int.MaxValue and is clamped to the limit, while "-5" resets the
    /// amount to 0.
    /// </summary>
    public void inputA(){
        if(transform.Find("JunDataA_Num").GetComponent<InputField>().text!=""){
            string inputText=transform.Find("JunDataA_Num").GetComponent<InputField>().text;
            int inputValue;
            if(!int.TryParse(inputText,out inputValue)){inputValue=inputText.StartsWith("-")?-1:int.MaxValue;}
            if(inputValue>=0){
                if(inputValue<=int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1])){
                    JunNum_Reduce=inputValue;
                }else{
                    JunNum_Reduce=int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
                    // If the stored limit is itself negative, the amount is floored at 0 rather
                    // than written back negative.
                    if(JunNum_Reduce<0){JunNum_Reduce=0;}
                    transform.Find("JunDataA_Num").GetComponent<InputField>().text=JunNum_Reduce.ToString();
                }
            }else{
                JunNum_Reduce=0;
                DataAShow();
            }
        }else{
            JunNum_Reduce=0;
            DataAShow();
        }
    }
    /// <summary>
    /// Same scheme as inputA, but the limit is [0][7], the value that Act1_BT increases.
    /// </summary>
    public void inputB(){
        if(transform.Find("JunDataB_Num").GetComponent<InputField>().text!=""){
            string inputText=transform.Find("JunDataB_Num").GetComponent<InputField>().text;
            int inputValue;
            if(!int.TryParse(inputText,out inputValue)){inputValue=inputText.StartsWith("-")?-1:int.MaxValue;}
            if(inputValue>=0){
                if(inputValue<=int.Parse(Mainload.CityData_now[CityID][0][7])){
                    JunNum_Add=inputValue;
                }else{
                    JunNum_Add=int.Parse(Mainload.CityData_now[CityID][0][7]);
                    transform.Find("JunDataB_Num").GetComponent<InputField>().text=JunNum_Add.ToString();
                }
            }else{
                JunNum_Add=0;
                DataBShow();
            }
        }else{
            JunNum_Add=0;
            DataBShow();
        }
    }
    /// <summary>
    /// Same scheme again, with the limit taken from [0][9], the value that Act3_BT spends.
    /// </summary>
    public void inputC(){
        if(transform.Find("JunDataC").Find("Num").GetComponent<InputField>().text!=""){
            string inputText=transform.Find("JunDataC").Find("Num").GetComponent<InputField>().text;
            int inputValue;
            if(!int.TryParse(inputText,out inputValue)){inputValue=inputText.StartsWith("-")?-1:int.MaxValue;}
            if(inputValue>=0){
                if(inputValue<=int.Parse(Mainload.CityData_now[CityID][0][9])){
                    JunMoney_Add=inputValue;
                }else{
                    JunMoney_Add=int.Parse(Mainload.CityData_now[CityID][0][9]);
                    if(JunMoney_Add<0){JunMoney_Add=0;}
                    transform.Find("JunDataC").Find("Num").GetComponent<InputField>().text=JunMoney_Add.ToString();
                }
            }else{
                JunMoney_Add=0;
                DataCShow();
            }
        }else{
            JunMoney_Add=0;
            DataCShow();
        }
    }
    /// <summary>
    /// Called every FixedUpdate. Only the first held button in the order R1, A1, R2, A2, R3, A3 is
    /// served on a tick. After each fire, CD_Now counts up from 0, so with a ButtonLongDownCD of 3
    /// the action repeats every fourth tick.
    /// </summary>
    void UpdateAddRemoveBT(){
        if(transform.Find("R1_BT").GetComponent<ButtonLongDown>().isDownLong==true){
            if(CD_Now>=Mainload.ButtonLongDownCD)
            {CD_Now=0;R1_BT();}else{CD_Now=CD_Now+1;}
        }else if(transform.Find("A1_BT").GetComponent<ButtonLongDown>().isDownLong==true){
            if(CD_Now>=Mainload.ButtonLongDownCD)
            {CD_Now=0;A1_BT();}else{CD_Now=CD_Now+1;}
        }else if(transform.Find("R2_BT").GetComponent<ButtonLongDown>().isDownLong==true){
            if(CD_Now>=Mainload.ButtonLongDownCD)
            {CD_Now=0;R2_BT();}else{CD_Now=CD_Now+1;}
        }else if(transform.Find("A2_BT").GetComponent<ButtonLongDown>().isDownLong==true){
            if(CD_Now>=Mainload.ButtonLongDownCD)
            {CD_Now=0;A2_BT();}else{CD_Now=CD_Now+1;}
        }else if(transform.Find("R3_BT").GetComponent<ButtonLongDown>().isDownLong==true){
            if(CD_Now>=Mainload.ButtonLongDownCD)
            {CD_Now=0;R3_BT();}else{CD_Now=CD_Now+1;}
        }else if(transform.Find("A3_BT").GetComponent<ButtonLongDown>().isDownLong==true){
            if(CD_Now>=Mainload.ButtonLongDownCD)
            {CD_Now=0;A3_BT();}else{CD_Now=CD_Now+1;}
        }else{CD_Now=10000;}
        
    }
    /// <summary>
    /// Steps JunNum_Reduce down by PerChangeJun with a floor of 0. If it is already 0, it queues
    /// tip 4 instead.
    /// </summary>
    void R1_BT(){
        if(JunNum_Reduce>0){
            JunNum_Reduce=JunNum_Reduce-PerChangeJun;
            if(JunNum_Reduce<0){JunNum_Reduce=0;}
            DataAShow();
        }else{Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[4][Mainload.SetData[4]]});}
    }
    /// <summary>
    /// With a limit of 1200 and a step of 500, repeated presses give 0, 500, 1000, then snap to
    /// 1200. After that, tip 15 is shown instead.
    /// </summary>
    void A1_BT(){
        if(JunNum_Reduce<(int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1])-PerChangeJun)){
            JunNum_Reduce=JunNum_Reduce+PerChangeJun;
            DataAShow();
        }else if(JunNum_Reduce>=(int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1])-PerChangeJun)&&JunNum_Reduce<int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1])){
            JunNum_Reduce=int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            DataAShow();
        }else{Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[15][Mainload.SetData[4]]});}
    }
    /// <summary>
    /// Moves JunNum_Reduce out of field 1 of [0][0] and adds it to [0][7], which raises the cap
    /// used by inputB and A2_BT. The other three '|' fields are rebuilt unchanged.
    /// </summary>
    void Act1_BT(){
        if(JunNum_Reduce>0){
            Mainload.CityData_now[CityID][0][0]=Mainload.CityData_now[CityID][0][0].Split('|')[0]+"|"+(int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1])-JunNum_Reduce).ToString()+"|"+Mainload.CityData_now[CityID][0][0].Split('|')[2]+"|"+Mainload.CityData_now[CityID][0][0].Split('|')[3];
            // The formula result is subtracted from [0][8] after field 1 has already been lowered,
            // and any negative result is then floored to "0".
            Mainload.CityData_now[CityID][0][8]=(int.Parse(Mainload.CityData_now[CityID][0][8])-FormulaData.MinYuanChangeForJunAdd(JunNum_Reduce,CityID,-1)).ToString();
            Mainload.CityData_now[CityID][0][7]=(int.Parse(Mainload.CityData_now[CityID][0][7])+JunNum_Reduce).ToString();
            if(int.Parse(Mainload.CityData_now[CityID][0][8])<0){Mainload.CityData_now[CityID][0][8]="0";}
            // In this file, a "0" entry accompanies a completed action and a "1" entry a refusal;
            // "@" in the tip text is replaced by the amount moved.
            Mainload.Tip_Show.Add(new List<string>{"0",AllText.Text_TipShow[17][Mainload.SetData[4]].Replace("@",JunNum_Reduce.ToString())});
            CloseBT();
        }else{Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[16][Mainload.SetData[4]]});}
    }
    /// <summary>
    /// Mirrors R1_BT for JunNum_Add.
    /// </summary>
    void R2_BT(){
        if(JunNum_Add>0){
            JunNum_Add=JunNum_Add-PerChangeJun;
            if(JunNum_Add<0){JunNum_Add=0;}
            DataBShow();
        }else{Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[4][Mainload.SetData[4]]});}
    }
    /// <summary>
    /// Mirrors A1_BT, with [0][7] as the limit.
    /// </summary>
    void A2_BT(){
        if(JunNum_Add<(int.Parse(Mainload.CityData_now[CityID][0][7])-PerChangeJun)){
            JunNum_Add=JunNum_Add+PerChangeJun;
            DataBShow();
        }else if(JunNum_Add>=(int.Parse(Mainload.CityData_now[CityID][0][7])-PerChangeJun)&&JunNum_Add<int.Parse(Mainload.CityData_now[CityID][0][7])){
            JunNum_Add=int.Parse(Mainload.CityData_now[CityID][0][7]);
            DataBShow();
        }else{Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[15][Mainload.SetData[4]]});}
    }
    /// <summary>
    /// Switches to sibling PanelG without passing any amount, leaving [0] untouched.
    /// </summary>
    void Act2A_BT(){
        transform.parent.Find("PanelG").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// JunNum_Add is assigned before PanelD is activated, so the value is in place when PanelD's
    /// enable callbacks run. Nothing in CityData_now is changed here.
    /// </summary>
    void Act2B_BT(){
        transform.parent.Find("PanelD").GetComponent<CityDataPanelD>().JunNum_Add=JunNum_Add;
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        CloseBT();
    }
    /// <summary>
    /// Mirrors R1_BT for JunMoney_Add, stepping by PerChangeMoney.
    /// </summary>
    void R3_BT(){
        if(JunMoney_Add>0){
            JunMoney_Add=JunMoney_Add-PerChangeMoney;
            if(JunMoney_Add<0){JunMoney_Add=0;}
            DataCShow();
        }else{Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[4][Mainload.SetData[4]]});}
    }
    /// <summary>
    /// Mirrors A1_BT, with [0][9] as the limit and PerChangeMoney as the step.
    /// </summary>
    void A3_BT(){
        if(JunMoney_Add<(int.Parse(Mainload.CityData_now[CityID][0][9])-PerChangeMoney)){
            JunMoney_Add=JunMoney_Add+PerChangeMoney;
            DataCShow();
        }else if(JunMoney_Add>=(int.Parse(Mainload.CityData_now[CityID][0][9])-PerChangeMoney)&&JunMoney_Add<int.Parse(Mainload.CityData_now[CityID][0][9])){
            JunMoney_Add=int.Parse(Mainload.CityData_now[CityID][0][9]);
            DataCShow();
        }else{Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[15][Mainload.SetData[4]]});}
    }
    /// <summary>
    /// Spends JunMoney_Add from [0][9]. Field 2 of [0][0] is then rewritten by YiBaiNumChange_Zheng
    /// with the AddShiQiForMoney result, computed from the spent amount and field 1.
    /// </summary>
    void Act3_BT(){
        if(JunMoney_Add>0){
            Mainload.CityData_now[CityID][0][9]=(int.Parse(Mainload.CityData_now[CityID][0][9])-JunMoney_Add).ToString();
            Mainload.CityData_now[CityID][0][0]=Mainload.CityData_now[CityID][0][0].Split('|')[0]+"|"+Mainload.CityData_now[CityID][0][0].Split('|')[1]+"|"+FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[CityID][0][0].Split('|')[2],(FormulaData.AddShiQiForMoney(JunMoney_Add,int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]))).ToString(),false)+"|"+Mainload.CityData_now[CityID][0][0].Split('|')[3];
            // AddShiQiForMoney is called again for the message. Field 1 was not changed above, so
            // it receives the same arguments as the update.
            Mainload.Tip_Show.Add(new List<string>{"0",AllText.Text_TipShow[18][Mainload.SetData[4]].Replace("@",(FormulaData.AddShiQiForMoney(JunMoney_Add,int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]))).ToString())});
            CloseBT();
        }else{Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[16][Mainload.SetData[4]]});}
    }
    /// <summary>
    /// Only hides the panel; the chosen amounts are discarded because OnEnableData resets them on
    /// the next activation.
    /// </summary>
    void CloseBT(){
        gameObject.SetActive(false);
    }
    int CityID;
    int JunNum_Reduce;
    int JunNum_Add;
    int JunMoney_Add;
    /// <summary>
    /// Step sizes for one press or one long-press repeat; the A buttons snap to the limit when less
    /// than one step remains.
    /// </summary>
    int PerChangeJun=500;
    int PerChangeMoney=10000;
    /// <summary>
    /// Counts FixedUpdate ticks since the last long-press repeat; it is set to 10000 whenever no
    /// button is held.
    /// </summary>
    int CD_Now=0;
}
