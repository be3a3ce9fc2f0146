/*
 * Runs a two-tab exchange panel for the clicked building. Tab "0" turns YuanBao from
 * Mainload.CGNum[1] into coins, and tab "1" turns coins into YuanBao, at Mainload.YuanbaoToCoins
 * coins per unit. Both tabs share one cap: the remaining quota,
 * FormulaData.YunBaoToCoinsNum(ShopLv) minus the running total kept in field 12 of the building's
 * Mainload.BuildInto_s record. Typed input, the hold-to-repeat +/- buttons and the Full button
 * only set YuanBaoA or YuanBaoB and refresh the display through ShowCGA or ShowCGB. Nothing is
 * spent until DuiBT commits the chosen amount, and each activation resets both amounts to zero and
 * reopens on tab "0".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ShopPanelBC : MonoBehaviour {
    /// <summary>
    /// ShowID picks which sibling panel CloseBT and DuiBT reopen: 0 for PanelL, 1 for PanelP; any
    /// other value reopens none.
    /// </summary>
    public int ShowID;
    private int ShopLv;
    /// <summary>
    /// CD_Now counts FixedUpdate steps between repeats of a held +/- button; AddRemoveBT shares
    /// this one counter across all four buttons.
    /// </summary>
    private int CD_Now;
    /// <summary>
    /// YuanBaoA and YuanBaoB hold the pending amounts of tab "0" and tab "1"; they only drive the
    /// display until DuiBT applies them.
    /// </summary>
    private int YuanBaoA;
    private int YuanBaoB;
    /// <summary>
    /// Unity calls OnEnable before Start on the first activation, so the first OnEnableShow runs
    /// before these listeners are added and before initShow sets the labels.
    /// </summary>
    void Start() {
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("DuiBT").GetComponent<Button>().onClick.AddListener(DuiBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("0").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT);
        transform.Find("1").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT);
        initShow();
    }
    void OnEnable(){
        transform.localPosition = new Vector3(-960,0,0);
        OnEnableData();
        OnEnableShow();
        // The panel was just placed at x -960, y 0 and now eases down to y -540 over 0.3 s with an
        // OutBack overshoot; data and display are already refreshed before the slide starts.
        transform.DOLocalMoveY(-540, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void FixedUpdate(){
        AddRemoveBT();
    }
    void initShow(){
        // Each label comes from AllText.Text_UIA by text id, in the column chosen by
        // Mainload.SetData[4].
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1177][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1178][Mainload.SetData[4]];
        transform.Find("DuiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[799][Mainload.SetData[4]];
        transform.Find("0").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[603][Mainload.SetData[4]];
        transform.Find("1").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[603][Mainload.SetData[4]];
    }
    void OnEnableData(){
        YuanBaoA = 0;
        YuanBaoB = 0;
        // ShopLv is read from field 2 of the clicked building's record and sizes the exchange
        // quota used by every limit below.
        ShopLv = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]);
    }
    void OnEnableShow(){
        YuEShow();
        SelectA();
    }
    void YuEShow(){
        // TipA shows the remaining quota in place of "@": with a quota of 50 and field 12 at 20 it
        // shows 30.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1401][Mainload.SetData[4]].Replace("@",(FormulaData.YunBaoToCoinsNum(ShopLv)-int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12])).ToString());
    }
    public void InputA_YB(){
        // An empty field is ignored. Text that is not an int counts as -1 when it starts with "-"
        // (a lone "-"), else as int.MaxValue (digits past int's range).
        if(transform.Find("0").Find("YuanBao").Find("Num").GetComponent<InputField>().text != "" && transform.Find("0").Find("YuanBao").Find("Num").GetComponent<InputField>().text != null){
            int inputValue = FormulaData.InputNum(transform.Find("0").Find("YuanBao").Find("Num").GetComponent<InputField>().text);
            // Tab "0" clamps against both the YuanBao held and the remaining quota. Inside both
            // limits only the coin preview changes and the field keeps what was typed; otherwise
            // the clamped amount is written back into the field.
            if(int.Parse(Mainload.CGNum[1]) >= inputValue){
                 if(inputValue < (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]))){
                    YuanBaoA = inputValue;
                    transform.Find("0").Find("Coins").Find("Num").GetComponent<Text>().text = (YuanBaoA * Mainload.YuanbaoToCoins).ToString();
                }else{
                    YuanBaoA = (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]));
                    ShowCGA();
                }
            }else{
                // Over the YuanBao held: the smaller of held and remaining quota wins, e.g. 12
                // held with 30 of quota left gives 12.
                if(int.Parse(Mainload.CGNum[1]) < (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]))){
                    YuanBaoA = int.Parse(Mainload.CGNum[1]);
                }else{
                    YuanBaoA = (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]));
                }
                ShowCGA();
            }
        }
    }
    public void InputB_YB(){
        if(transform.Find("1").Find("YuanBao").Find("Num").GetComponent<InputField>().text != "" && transform.Find("1").Find("YuanBao").Find("Num").GetComponent<InputField>().text != null){
            int inputValue = FormulaData.InputNum(transform.Find("1").Find("YuanBao").Find("Num").GetComponent<InputField>().text);
            // Tab "1" clamps to the quota first, then to what the coins can pay for, rounding
            // down: 1050 coins at 100 per unit caps the amount at 10.
            if(inputValue < (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]))){
                    YuanBaoB = inputValue;
            }else{
                    YuanBaoB = (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]));
                    ShowCGB();
            }
            if(YuanBaoB * Mainload.YuanbaoToCoins > FormulaData.GetCoinsNum()){
                YuanBaoB = Mathf.FloorToInt((float)FormulaData.GetCoinsNum() / (float)Mainload.YuanbaoToCoins);
            }
            // Written back every time, so the field always shows the amount after both clamps.
            ShowCGB();
        }   
    }

    void ShowCGA(){
        transform.Find("0").Find("YuanBao").Find("Num").GetComponent<InputField>().text = YuanBaoA.ToString();
        transform.Find("0").Find("Coins").Find("Num").GetComponent<Text>().text = (YuanBaoA * Mainload.YuanbaoToCoins).ToString();
    }
    void ShowCGB(){
        transform.Find("1").Find("YuanBao").Find("Num").GetComponent<InputField>().text = YuanBaoB.ToString();
        transform.Find("1").Find("Coins").Find("Num").GetComponent<Text>().text = (YuanBaoB * Mainload.YuanbaoToCoins).ToString();
    }
    /// <summary>
    /// Called each FixedUpdate. Only one held button is served per step, checked in the order
    /// A-reduce, A-add, B-reduce, B-add; the counter fires that action once it reaches
    /// Mainload.ButtonLongDownCD, then restarts from 0.
    /// </summary>
    void AddRemoveBT(){
        if(transform.Find("0").Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong){
            if(CD_Now < Mainload.ButtonLongDownCD){
                CD_Now ++;
            }else{
                CD_Now = 0;
                ReduceBTA();
            }
        }else if(transform.Find("0").Find("AddBT").GetComponent<ButtonLongDown>().isDownLong){
            if(CD_Now < Mainload.ButtonLongDownCD){
                CD_Now ++;
            }else{
                CD_Now = 0;
                AddBTA();
            }
        }else if(transform.Find("1").Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong){
            if(CD_Now < Mainload.ButtonLongDownCD){
                CD_Now ++;
            }else{
                CD_Now = 0;
                ReduceBTB();
            }
        }else if(transform.Find("1").Find("AddBT").GetComponent<ButtonLongDown>().isDownLong){
            if(CD_Now < Mainload.ButtonLongDownCD){
                CD_Now ++;
            }else{
                CD_Now = 0;
                AddBTB();
            }
        }else{
            // With nothing held the counter is parked at 10000, so a new hold fires on its first
            // step as long as ButtonLongDownCD is below that.
            CD_Now = 10000;            
        }
    }


    void ReduceBTA(){
        if(YuanBaoA > 0){
             YuanBaoA --;
             ShowCGA();   
        }else{
             // Tip_Show entries pair a flag with the message text; this panel uses "1" for
             // refusals and "0" for a completed exchange.
             Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[160][Mainload.SetData[4]]});
        }       
    }
    void AddBTA(){
        // Stops at whichever limit comes first, and the tip says which: 161 when the YuanBao held
        // is reached, otherwise 280 for the quota.
        if(YuanBaoA < int.Parse(Mainload.CGNum[1]) && YuanBaoA < (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]))){
             YuanBaoA ++;
             ShowCGA();
        }else{
            if(YuanBaoA >= int.Parse(Mainload.CGNum[1])){
                 Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[161][Mainload.SetData[4]]});
            }else{
                 Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[280][Mainload.SetData[4]]});       
            }
        }
    }
    void ReduceBTB(){
        if(YuanBaoB > 0){
             YuanBaoB --;
             ShowCGB();
        }else{
             Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[160][Mainload.SetData[4]]});
        }      
    }
    void AddBTB(){
        // Tests the amount after the step against coins with a strict less-than: at 100 per unit
        // and 500 coins, 3 steps to 4 (400 < 500) but 4 does not step to 5 (500 is not below 500),
        // so tip 281 shows.
        if((YuanBaoB + 1) * Mainload.YuanbaoToCoins < FormulaData.GetCoinsNum() && YuanBaoB < (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]))){
             YuanBaoB ++;
             ShowCGB();
        }else{
             if((YuanBaoB + 1) * Mainload.YuanbaoToCoins >= FormulaData.GetCoinsNum()){
                 Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[281][Mainload.SetData[4]]}); 
             }else{
                 Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[280][Mainload.SetData[4]]});                    
             }
        }
    }


    /// <summary>
    /// Fills the visible tab to its largest allowed amount, using the same limits as typed input.
    /// </summary>
    void FullBT(){
        if(transform.Find("0").gameObject.activeSelf){
            if(int.Parse(Mainload.CGNum[1]) < (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]))){
                    YuanBaoA = int.Parse(Mainload.CGNum[1]);
            }else{
                    YuanBaoA = (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]));
            }
            ShowCGA();
        }else if(transform.Find("1").gameObject.activeSelf){
            // Coins divided by the rate, rounded down, then capped by the quota: 1050 coins at 100
            // per unit gives 10, cut to 8 if only 8 of quota is left.
            YuanBaoB = Mathf.FloorToInt((float)FormulaData.GetCoinsNum() / (float)Mainload.YuanbaoToCoins);
            if(YuanBaoB > (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]))){
                YuanBaoB = (FormulaData.YunBaoToCoinsNum(ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]));
            }
            ShowCGB();
        }
    }
    void CloseBT(){
        if(ShowID == 0){
            transform.parent.Find("PanelL").gameObject.SetActive(true);
        }else if(ShowID == 1){
            transform.parent.Find("PanelP").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Commits the visible tab's amount. Both directions add the amount to field 12, so the quota
    /// shrinks whichever way the exchange goes.
    /// </summary>
    void DuiBT(){
        if(transform.Find("0").gameObject.activeSelf){
            if(YuanBaoA > 0){
                // Tab "0": the YuanBao leave CGNum[1], and amount × rate coins are credited
                // through FormulaData.ChangeCoins.
                Mainload.BuildInto_s[Mainload.BuildIndex_click][12] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]) + YuanBaoA).ToString();
                Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) - YuanBaoA).ToString();
                FormulaData.ChangeCoins(YuanBaoA * Mainload.YuanbaoToCoins);
                if(ShowID == 0){
                    transform.parent.Find("PanelL").gameObject.SetActive(true);
                }else if(ShowID == 1){
                    transform.parent.Find("PanelP").gameObject.SetActive(true);
                }
                Mainload.Tip_Show.Add(new List<string> { "0",AllText.Text_TipShow[254][Mainload.SetData[4]]});
                gameObject.SetActive(false);
            }else{
                // A zero amount is refused with tip 16 and the panel stays open.
                Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[16][Mainload.SetData[4]]});
            }
        }else if(transform.Find("1").gameObject.activeSelf){
             if(YuanBaoB > 0){
                Mainload.BuildInto_s[Mainload.BuildIndex_click][12] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]) + YuanBaoB).ToString();
                // Tab "1" is the reverse: the YuanBao are added to CGNum[1] and the coins are
                // debited with a negative ChangeCoins amount.
                Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + YuanBaoB).ToString();
                FormulaData.ChangeCoins(-YuanBaoB * Mainload.YuanbaoToCoins);
                if(ShowID == 0){
                    transform.parent.Find("PanelL").gameObject.SetActive(true);
                }else if(ShowID == 1){
                    transform.parent.Find("PanelP").gameObject.SetActive(true);
                }
                Mainload.Tip_Show.Add(new List<string> { "0",AllText.Text_TipShow[254][Mainload.SetData[4]]});
                gameObject.SetActive(false);
            }else{
                Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[16][Mainload.SetData[4]]});
            }            
        }
    }
    /// <summary>
    /// Only one content group is active at a time, which is how FullBT and DuiBT tell which tab to
    /// act on; the selected tab's button is disabled.
    /// </summary>
    void SelectA(){
        transform.Find("0").gameObject.SetActive(true);
        transform.Find("1").gameObject.SetActive(false);
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        ShowCGA();
    }
    void SelectB(){
        transform.Find("0").gameObject.SetActive(false);
        transform.Find("1").gameObject.SetActive(true);
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        ShowCGB();
    }
}
