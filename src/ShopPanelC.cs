/*
 * Runs the offer screen for buying the clicked building: it reveals its lines one by one on
 * timers, prices the building with FormulaData.Price_BuyShop, and lets the player buy, ask for a
 * lower price, or leave. ReduceNum starts at 100 on each opening and drops by 10 per reduction
 * request. Every price is recomputed from ReduceNum together with ShijiaIndex, read from field 6
 * of the building's record. When the price comes out zero or less, the buy buttons are replaced by
 * GiveupBT. Buying, giving up and cancelling all close this panel; the last two reopen PanelA.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ShopPanelC : MonoBehaviour {
    /// <summary>
    /// SceneIndex is the second '|'-separated part of Mainload.SceneID and selects the city row in
    /// Mainload.CityData_now.
    /// </summary>
    private int SceneIndex;
    private int ShijiaIndex;
    private int PriceNum;
    private float ReduceNum;
    void Start() {
        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(() => { BuyBT(); });
        transform.Find("ReduceBT").GetComponent<Button>().onClick.AddListener(() => { ReduceBT(); });
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(() => { CancelBT(); });
        transform.Find("GiveupBT").GetComponent<Button>().onClick.AddListener(() => { GiveupBT(); });
        InitShow();
    }
    void OnEnable(){
        transform.localPosition = new Vector3(-960,0,0);
        OnEnableData();
        OnEnableShow();
        // Same slide-in as the exchange panel: it starts at x -960, y 0 and eases down to y -540
        // in 0.3 s.
        transform.DOLocalMoveY(-540, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void InitShow(){
         transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[648][Mainload.SetData[4]];
         transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[779][Mainload.SetData[4]];
         transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[650][Mainload.SetData[4]];
         transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[651][Mainload.SetData[4]];
         transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[652][Mainload.SetData[4]];
         transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[653][Mainload.SetData[4]];


         transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[654][Mainload.SetData[4]];
         transform.Find("ReduceBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[655][Mainload.SetData[4]];
         transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[656][Mainload.SetData[4]];
         transform.Find("GiveupBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[657][Mainload.SetData[4]];
    }
    void OnEnableData(){
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        ReduceNum = 100;
        ShijiaIndex = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][6]);
    }
    void OnEnableShow(){
        // Everything is hidden first, then shown in steps half a second apart; Invoke calls by
        // method name, so renaming ShowA, ShowB, ShowC or ShowE silently drops that step.
        HideShow();
        Invoke("ShowA",0.5f);
        Invoke("ShowB",1f);
        Invoke("ShowC",1.5f);
        Invoke("ShowE",2f);
    }
    void HideShow(){
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("TipE").gameObject.SetActive(false);
        transform.Find("Coins").gameObject.SetActive(false);
        transform.Find("BuyBT").gameObject.SetActive(false);
        transform.Find("ReduceBT").gameObject.SetActive(false);
        transform.Find("CancelBT").gameObject.SetActive(false);
        transform.Find("GiveupBT").gameObject.SetActive(false);
        
    }
    void ShowA(){
        transform.Find("TipA").gameObject.SetActive(true);
    }
    void ShowB(){
        transform.Find("TipB").gameObject.SetActive(true);
    }
    /// <summary>
    /// Sets PriceNum, which ShowE reads half a second later to choose the buttons; a positive price
    /// shows the amount, and anything else shows TipC instead.
    /// </summary>
    void ShowC(){
        PriceNum = FormulaData.Price_BuyShop(Mainload.BuildIndex_click,ShijiaIndex,ReduceNum);
        if(PriceNum > 0){
            transform.Find("TipC").gameObject.SetActive(false);
            transform.Find("TipD").gameObject.SetActive(false);
            transform.Find("TipE").gameObject.SetActive(false);
            transform.Find("Coins").gameObject.SetActive(true);
            transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(PriceNum);
        }else{
            transform.Find("TipC").gameObject.SetActive(true);            
            transform.Find("Coins").gameObject.SetActive(false);
            transform.Find("TipD").gameObject.SetActive(false);
            transform.Find("TipE").gameObject.SetActive(false); 
        }
    }
    /// <summary>
    /// Runs after a reduction request: a still-positive price is shown as the new amount, otherwise
    /// TipE appears with a negative value.
    /// </summary>
    void ShowD(){
        if(PriceNum > 0){
            transform.Find("TipC").gameObject.SetActive(false);
            transform.Find("TipD").gameObject.SetActive(false);
            transform.Find("TipE").gameObject.SetActive(false);
            transform.Find("Coins").gameObject.SetActive(true);
            transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(PriceNum);
        }else{
            // If TrueRandom.GetRanom(5) returns 2, num is -(2+1)/10 = -0.3; that value is written
            // into TipE in place of "@" and passed to FormulaData.RelaxChangeShiJia with
            // ShijiaIndex.
            float num = - (TrueRandom.GetRanom(5)+1) / 10f;
            transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[652][Mainload.SetData[4]].Replace("@",num.ToString());
            transform.Find("TipE").gameObject.SetActive(true); 
            FormulaData.RelaxChangeShiJia(-1,num,ShijiaIndex,0);
            transform.Find("TipC").gameObject.SetActive(false);
            transform.Find("TipD").gameObject.SetActive(false);
            transform.Find("Coins").gameObject.SetActive(false);
        }    
    }
    void ShowE(){
        if(PriceNum > 0){
            transform.Find("BuyBT").gameObject.SetActive(true);
            transform.Find("ReduceBT").gameObject.SetActive(true);
            transform.Find("CancelBT").gameObject.SetActive(true);
        }else{
            transform.Find("GiveupBT").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Hides the offer and its buttons while TipD is shown, then lowers ReduceNum by 10 and
    /// reprices: the first request prices at 90, the second at 80.
    /// </summary>
    void ShowReduce(){
            transform.Find("TipC").gameObject.SetActive(false);
            transform.Find("TipE").gameObject.SetActive(false);
            transform.Find("Coins").gameObject.SetActive(false);
            transform.Find("BuyBT").gameObject.SetActive(false);
            transform.Find("ReduceBT").gameObject.SetActive(false);
            transform.Find("CancelBT").gameObject.SetActive(false);

            transform.Find("TipD").gameObject.SetActive(true);
            ReduceNum -= 10;
            PriceNum = FormulaData.Price_BuyShop(Mainload.BuildIndex_click,ShijiaIndex,ReduceNum);
    }


    void BuyBT(){
        // Two checks in order: the city's shop count in CityData_now[SceneIndex][0][5] must be
        // below FormulaData.ShopNumMaxPerCity() (else tip 10), and the coins must cover PriceNum
        // (else tip 8).
        if(int.Parse(Mainload.CityData_now[SceneIndex][0][5]) < FormulaData.ShopNumMaxPerCity()){
            if(FormulaData.GetCoinsNum() >= PriceNum){
                // On success the building id from field 0 goes into Mainload.ShopIDIsSellChange,
                // the price is paid, field 6 becomes "-1" and field 7 "0", and field 10 gets the
                // current time as two '|'-joined parts.
                Mainload.ShopIDIsSellChange = Mainload.BuildInto_s[Mainload.BuildIndex_click][0];
                FormulaData.ChangeCoins(-PriceNum);
                Mainload.BuildInto_s[Mainload.BuildIndex_click][6] = "-1";
                Mainload.BuildInto_s[Mainload.BuildIndex_click][7] = "0";
                Mainload.BuildInto_s[Mainload.BuildIndex_click][10] = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
                // City profit is updated and the city's shop count rises by one, so later
                // purchases in this city reach the cap one sooner.
                FormulaData.CityShopLiRunUpdate(SceneIndex);
                Mainload.CityData_now[SceneIndex][0][5] = (int.Parse(Mainload.CityData_now[SceneIndex][0][5]) + 1).ToString();
                // Clears Mainload.isShopPanelOpen before hiding; unlike the other exits, no
                // sibling panel is reopened.
                Mainload.isShopPanelOpen = false;
                gameObject.SetActive(false);
            }else{
                Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[8][Mainload.SetData[4]]});
            }
        }else{
             Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[10][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// Give up and Cancel do the same thing: reopen PanelA and hide this panel.
    /// </summary>
    void GiveupBT(){
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
    }
    void ReduceBT(){
        ShowReduce();
        // ShowD fires a second before ShowE; both read the price ShowReduce already set.
        Invoke("ShowD",1f);
        Invoke("ShowE",2f);
    }
    void CancelBT(){
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
    }
}
