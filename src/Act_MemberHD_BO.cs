/*
 * Lets the player pick items from the inventory that match a member's liked category, preview the
 * resulting gain, and then spend them on that member. OnEnable re-reads which member is targeted,
 * then builds a fresh list of eligible items and an empty selection, and draws both as grids.
 * AddBT and RemoveBT move counts between the two lists and redraw. SureBT applies the estimate,
 * subtracts the selected counts from Mainload.Prop_have and closes the panel. MemberClass and
 * MemberIndex must be set before the object is enabled, because OnEanbleData reads them straight
 * away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHD_BO : MonoBehaviour {
    public int MemberClass;
    public int MemberIndex;
    int LikeID;
    /// <summary>
    /// Each entry is {item id, count}. PropSelected is rebuilt empty on every enable, so nothing
    /// chosen survives closing and reopening the panel.
    /// </summary>
    List<List<int>> PropCanSelect;
    List<List<int>> PropSelected;

    /// <summary>
    /// Unity calls OnEnable before the first Start, so the first OnEnableShow runs before the
    /// button labels and font sizes here are set.
    /// </summary>
    void Start () {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        initShow();
        initSize();
    }
    
    void OnEnable(){
        OnEanbleData();
        OnEnableShow();
    }

    void initShow(){
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[754][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }
    
    void initSize(){
        // Mainload.SetData[4] is also the column index into every AllText table, so font size
        // follows the same setting as the displayed text.
        if(Mainload.SetData[4]==0){
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
        }else{
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
        }
    }

    void OnEanbleData(){
        // LikeID comes from the member's field 2 split on '|': part 1 when MemberClass is 0, part
        // 10 when it is 1. For any other class, LikeID keeps its value from the previous enable.
        if(MemberClass==0){
            LikeID = int.Parse(Mainload.Member_King[MemberIndex][2].Split('|')[1]);
        }else if(MemberClass==1){
            LikeID = int.Parse(Mainload.Member_King_qu[MemberIndex][2].Split('|')[10]);
        }
        
        PropCanSelect = new List<List<int>>();
        PropSelected = new List<List<int>>();
        for(int i=0 ; i<Mainload.Prop_have.Count ; i++){
            // An owned item is eligible only when its category in AllPropdata equals the category
            // of the member's liked entry. Its full owned count is copied, and Mainload.Prop_have
            // is not changed until SureBT.
            if(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1]==Mainload.AllLikeData[LikeID][0]){
                PropCanSelect.Add(new List<int>{int.Parse(Mainload.Prop_have[i][0]),int.Parse(Mainload.Prop_have[i][1])});
            }
        }
    }

    void OnEnableShow(){
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1021][Mainload.SetData[4]].Replace("@",AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1022][Mainload.SetData[4]].Replace("@",AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1023][Mainload.SetData[4]].Replace("@",AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
        PropShow();
    }

    void PropShow(){
        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs and every old icon is removed.
        for(int i=0 ; i<transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount ; i++){
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for(int i=0 ; i<transform.Find("AllSelected").Find("Viewport").Find("Content").childCount ; i++){
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Rows hold five icons, 70 units tall, plus a 50-unit margin. For example, 7 items give
        // ceil(1.4)=2 rows, so the height is 50+140=190.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+70*Mathf.CeilToInt(PropCanSelect.Count/5f));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+70*Mathf.CeilToInt(PropSelected.Count/5f));
        for(int i=0 ; i<PropCanSelect.Count ; i++){
            GameObject propIcon = Instantiate(Resources.Load("AllProp/"+PropCanSelect[i][0].ToString())) as GameObject;
            propIcon.name = PropCanSelect[i][0].ToString();
            propIcon.transform.GetComponent<PerProp>().ShowId = 57;
            propIcon.transform.GetComponent<PerProp>().PriceInit = "1";
            propIcon.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            propIcon.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            propIcon.transform.localScale = new Vector3(1f,1f,1);
            // Icon i goes to column i%5 and row i/5. For example, i=7 is placed at x=45+72*2=189
            // and y=-40-70*1=-110.
            propIcon.transform.localPosition = new Vector3(45+72*(i%5),-40-70*(Mathf.FloorToInt(i/5f)),0);
        }
        for(int i=0 ; i<PropSelected.Count ; i++){
            GameObject propIcon = Instantiate(Resources.Load("AllProp/"+PropSelected[i][0].ToString())) as GameObject;
            propIcon.name = PropSelected[i][0].ToString();
            propIcon.transform.GetComponent<PerProp>().ShowId = 58;
            propIcon.transform.GetComponent<PerProp>().PriceInit = "1";
            propIcon.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            propIcon.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            propIcon.transform.localScale = new Vector3(1f,1f,1);
            propIcon.transform.localPosition = new Vector3(42+72*(i%5),-40-70*(Mathf.FloorToInt(i/5f)),0);
        }
        HaoGanShow();
    }

    void HaoGanShow(){
        // The estimate is computed from the current selection and multiplied by 10, the same
        // scaling SureBT uses, so the preview matches what is applied.
        float HaoGan = FormuAct.Tou_Qi_Suo_Hao_HaoGanYuGu(-2,MemberClass,MemberIndex,PropSelected)*10;
        // When the estimate is not positive, TipC falls back to its plain text, which also removes
        // any figure left by an earlier selection.
        if(HaoGan>0){
            transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1023][Mainload.SetData[4]].Replace("@",AllText.Text_AllLike[LikeID][Mainload.SetData[4]])+AllText.Text_UIA[1445][Mainload.SetData[4]].Replace("@",HaoGan.ToString("f3"));
        }else{
            transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1023][Mainload.SetData[4]].Replace("@",AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
        }
        
    }

    public void AddBT(string PropID){
        transform.parent.Find("PanelP").gameObject.SetActive(false);
        // The step size comes from Mainload.SelectNumPerAct[0], which is set through the PanelP
        // count picker that SelectNumBT opens.
        int change = Mainload.SelectNumPerAct[0];
        for(int a=0 ; a<PropCanSelect.Count ; a++){
            if(PropID==PropCanSelect[a][0].ToString()){
                PropCanSelect[a][1] = PropCanSelect[a][1]-change;
                // If the step is larger than the remaining count, only what was left is moved. For
                // example, with step 3 and count 2, the count becomes -1, so change becomes
                // 3+(-1)=2 and the entry is removed.
                if(PropCanSelect[a][1]<=0){
                    change = change + PropCanSelect[a][1];
                    PropCanSelect.RemoveAt(a);
                }
                break;
            }
        }
        bool HaveFind = false;
        // An item already in the selection has its count increased. Otherwise a new {id, change}
        // entry is added.
        for(int b=0 ; b<PropSelected.Count ; b++){
            if(PropID==PropSelected[b][0].ToString()){
                HaveFind = true;
                PropSelected[b][1] = PropSelected[b][1]+change;
                break;
            }
        }
        if(!HaveFind){
            PropSelected.Add(new List<int>{int.Parse(PropID),change});
        }
        PropShow();
    }

    /// <summary>
    /// Mirrors AddBT in the other direction, with the same clamping, so the total of an item across
    /// both lists stays constant.
    /// </summary>
    public void RemoveBT(string PropID){
        transform.parent.Find("PanelP").gameObject.SetActive(false);
        int change = Mainload.SelectNumPerAct[0];
        for(int a=0 ; a<PropSelected.Count ; a++){
            if(PropID==PropSelected[a][0].ToString()){
                PropSelected[a][1] = PropSelected[a][1]-change;
                if(PropSelected[a][1]<=0){
                    change = change + PropSelected[a][1];
                    PropSelected.RemoveAt(a);
                }
                break;
            }
        }
        bool HaveFind = false;
        for(int b=0 ; b<PropCanSelect.Count ; b++){
            if(PropID==PropCanSelect[b][0].ToString()){
                HaveFind = true;
                PropCanSelect[b][1] = PropCanSelect[b][1]+change;
                break;
            }
        }
        if(!HaveFind){
            PropCanSelect.Add(new List<int>{int.Parse(PropID),change});
        }
        PropShow();
    }

    void CloseBT(){
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        transform.parent.Find("PanelP").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    void SureBT(){
        transform.parent.Find("PanelP").gameObject.SetActive(false);
        // With nothing selected, no member or inventory data is touched, and a tip is queued while
        // the panel stays open.
        if(PropSelected.Count>0){
            float HaoGan = FormuAct.Tou_Qi_Suo_Hao_HaoGanYuGu(-2,MemberClass,MemberIndex,PropSelected)*10;
            if(MemberClass==0){
                // Field 8 of the member receives ceil(estimate*1.5). For example, an estimate of
                // 2.5 adds 4. The value passed to RelaxChangeShiJia is estimate/40 for class 0 and
                // estimate/80 for class 1.
                Mainload.Member_King[MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndex][8],Mathf.CeilToInt(HaoGan*1.5f).ToString(),false);
                FormulaData.RelaxChangeShiJia(MemberIndex,HaoGan/40f,-2,MemberClass);
                transform.parent.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
            }else if(MemberClass==1){
                Mainload.Member_King_qu[MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndex][8],Mathf.CeilToInt(HaoGan*1.5f).ToString(),false);
                FormulaData.RelaxChangeShiJia(MemberIndex,HaoGan/80f,-2,MemberClass);
                transform.parent.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().updateAll();
            }
            for(int a=0 ; a<PropSelected.Count ; a++){
                // The matching inventory entry is reduced by the selected count and deleted when
                // it reaches zero or below. The break stops the scan right after a removal, so
                // shifted indices are never visited. Mainload.FamilyData[5] accumulates the number
                // of items spent.
                for(int i=0 ; i<Mainload.Prop_have.Count ; i++){
                    if(Mainload.Prop_have[i][0]==PropSelected[a][0].ToString()){
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1])-PropSelected[a][1]).ToString();
                        if(int.Parse(Mainload.Prop_have[i][1])<=0){
                            Mainload.Prop_have.RemoveAt(i);
                        }
                        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5])+PropSelected[a][1]).ToString();
                        break;
                    }
                }
            }    
            

            // The tip is formatted with the estimate to two decimals for '@' and the rounded-up
            // field-8 gain for '$'.
            Mainload.Tip_Show.Add(new List<string>{"0",AllText.Text_TipShow[383][Mainload.SetData[4]].Replace("@",HaoGan.ToString("f2")).Replace("$",Mathf.CeilToInt(HaoGan*1.5f).ToString())});            
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }else{
            Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[1][Mainload.SetData[4]]});
        }
    }

    void SelectNumBT(){
        // ActID 0 tells the count picker which panel it is serving before it is shown.
        transform.parent.Find("PanelP").GetComponent<PropSelectNumSet>().ActID = 0;
        transform.parent.Find("PanelP").gameObject.SetActive(true);    
    }
}
