/*
 * Builds and refreshes the top-left player panel. On Start it caches four UI components, wires the
 * PlayerIcon button, stacks five appearance prefabs for Mainload.Member_First under
 * PlayerIcon/Show, fills the clan line and then sets that line's font size by language. Every
 * FixedUpdate, UpdateShow rebuilds the title, level and ShengWang texts and the ShengWang fill bar
 * from Mainload.FamilyData, assigning each only when it differs. Mainload.SetData[4] picks the
 * language and is the second index into every text table used here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainUI_L_TopUI : MonoBehaviour
{
    private Text _ChengHao;
    private Text _Lv;
    private Text _ShengWang;
    private Image _ShengWangT;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs before the first FixedUpdate, so these cached fields are set by the time
        // UpdateShow reads them.
        _ChengHao = transform.Find("ChengHao").GetComponent<Text>();
        _Lv = transform.Find("Lv").GetComponent<Text>();
        _ShengWang = transform.Find("ShengWang").Find("Num").GetComponent<Text>();
        _ShengWangT = transform.Find("ShengWang").Find("T").GetComponent<Image>();

        // The click only raises Mainload.isJiaZuDataPanelOpen; whatever reads that flag does the
        // opening.
        transform.Find("PlayerIcon").GetComponent<Button>().onClick.AddListener(() => { clickBT(); });

        InitShow();
        InitSize();
    }

    void FixedUpdate()
    {
        UpdateShow();
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    private void InitShow(){
        // Member_First[2] must hold at least four '|'-separated IDs, used below as indices 0 to 3
        // for houfa, shen, tou and qianfa; index 3 feeds PX, 5 is the appearance folder and 6 the
        // level.
        string TouFaID=Mainload.Member_First[3];//头发ID
        string MessageAll=Mainload.Member_First[5];//初始化的成员形象
        int MemberLv=int.Parse(Mainload.Member_First[6]);//成员等级
        string ClothingID=Mainload.Member_First[2];//成员衣服

        string JiaJu="null";//框架选择
        string Fa_Type="0";//衣服类型
        string Shen_Type="0";//裤子类型
        string TOU_Type="0";//头部类型
        string PX_Type="0";//配饰类型
        string QianFa_Type="0";//前发类型
        // Tier by level against OldFenjie: below [0] uses folder 0, below [1] uses 1, below [2]
        // uses 2, and anything above that keeps 2 for every part except qianfa, which uses 3. If
        // OldFenjie were 10, 20, 30, level 25 would pick folder 2 and level 35 would give qianfa
        // folder 3.
        if(MemberLv<Mainload.OldFenjie[0]){//0阶
            Fa_Type="0";
            Shen_Type="0";
            TOU_Type="0";
            PX_Type="0";
            QianFa_Type="0";
        }else if(MemberLv>=Mainload.OldFenjie[0]&&MemberLv<Mainload.OldFenjie[1]){//1阶
            Fa_Type="1";
            Shen_Type="1";
            TOU_Type="1";
            PX_Type="1";
            QianFa_Type="1";
        }else if(MemberLv>=Mainload.OldFenjie[1]&&MemberLv<Mainload.OldFenjie[2]){
            Fa_Type="2";
            Shen_Type="2";
            TOU_Type="2";
            PX_Type="2";
            QianFa_Type="2";
        }else{//3阶
            Fa_Type="2";
            Shen_Type="2";
            TOU_Type="2";
            PX_Type="2";
            QianFa_Type="3";
        }

        // Paths take the form AllLooks/Member_S/{MessageAll}/{tier}/{part}/{ID}; clothing
        // "3|1|4|2" at tier 1 gives back hair AllLooks/Member_S/{MessageAll}/1/houfa/3.
        string Houfaware="AllLooks/Member_S/"+MessageAll+"/"+Fa_Type+"/houfa/"+ClothingID.Split('|')[0];
        string Shenware="AllLooks/Member_S/"+MessageAll+"/"+Shen_Type+"/shen/"+ClothingID.Split('|')[1];
        if(JiaJu!="null"){
            Shenware="AllLooks/Member_S/"+MessageAll+"/5/"+JiaJu;
        }
        string Touware="AllLooks/Member_S/"+MessageAll+"/"+TOU_Type+"/tou/"+ClothingID.Split('|')[2];
        string PXware="AllLooks/Member_S/"+MessageAll+"/"+PX_Type+"/PX/"+TouFaID;
        string QianFaware="AllLooks/Member_S/"+MessageAll+"/"+QianFa_Type+"/qianfa/"+ClothingID.Split('|')[3];

        // SetParent keeps the world transform by default, so scale and local position are reset
        // afterwards to make every part sit at Show's origin; the parts become Show's children in
        // creation order.
        GameObject HF=Instantiate(Resources.Load(Houfaware)) as GameObject;
        HF.transform.SetParent(transform.Find("PlayerIcon").Find("Show"));
        HF.transform.localScale=new Vector3(1,1,1);
        HF.transform.localPosition=new Vector3(0,0,0);

        GameObject Shen=Instantiate(Resources.Load(Shenware)) as GameObject;
        Shen.transform.SetParent(transform.Find("PlayerIcon").Find("Show"));
        Shen.transform.localScale=new Vector3(1,1,1);
        Shen.transform.localPosition=new Vector3(0,0,0);

        GameObject Tou=Instantiate(Resources.Load(Touware)) as GameObject;
        Tou.transform.SetParent(transform.Find("PlayerIcon").Find("Show"));
        Tou.transform.localScale=new Vector3(1,1,1);
        Tou.transform.localPosition=new Vector3(0,0,0);

        GameObject PX=Instantiate(Resources.Load(PXware)) as GameObject;
        PX.transform.SetParent(transform.Find("PlayerIcon").Find("Show"));
        PX.transform.localScale=new Vector3(1,1,1);
        PX.transform.localPosition=new Vector3(0,0,0);

        GameObject QianFa=Instantiate(Resources.Load(QianFaware)) as GameObject;
        QianFa.transform.SetParent(transform.Find("PlayerIcon").Find("Show"));
        QianFa.transform.localScale=new Vector3(1,1,1);
        QianFa.transform.localPosition=new Vector3(0,0,0);
        // On a first game the clan text is a single space. Otherwise template 1383 gets "@"
        // replaced by a city name and "$" by FamilyData[1]. FamilyData[0] is "city|index": city
        // selects the Text_City entry, whose text after '~' is a '|' list read at index.
        if(Mainload.isFirstGame){
            transform.Find("Clan").Find("Text").GetComponent<Text>().text=" ";
        }else{
            transform.Find("Clan").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1383][Mainload.SetData[4]].Replace("@",AllText.Text_City[int.Parse(Mainload.FamilyData[0].Split('|')[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(Mainload.FamilyData[0].Split('|')[1])]).Replace("$",Mainload.FamilyData[1]);
        }
    }

    /// <summary>
    /// 类的初始化适配
    /// </summary>
    private void InitSize(){
        // Following the existing comments, 0 is Chinese and gets size 18; any other language value
        // gets 16.
        if(Mainload.SetData[4]==0){//中文
            transform.Find("Clan").Find("Text").GetComponent<Text>().fontSize=18;
        }else{//英文
            transform.Find("Clan").Find("Text").GetComponent<Text>().fontSize=16;
        }

    }

    /// <summary>
    /// 更新显示
    /// </summary>
    private void UpdateShow(){
        // A FamilyData[9] of "1" shows fixed text 55 in a yellow color tag. Otherwise the title
        // index is floor(FamilyData[2] / ChengHaoLvNum), clamped to the last entry; level 23 with
        // a divisor of 10 gives index 2.
        if(Mainload.FamilyData[9]=="1"){//修改后的显示
            string ChengHaoText="<color=#FFF300ff>"+AllText.Text_UIA[55][Mainload.SetData[4]]+"</color>";
            // Each text is compared before assignment, so identical values are not rewritten every
            // physics step.
            if(_ChengHao.text!=ChengHaoText){
                _ChengHao.text=ChengHaoText;
            }
        }else{
            int ChengHaoShow=Mathf.FloorToInt(float.Parse(Mainload.FamilyData[2])/Mainload.ChengHaoLvNum);
            if(ChengHaoShow>AllText.Text_AllChengHao.Count-1){//大于时的修正
                ChengHaoShow=AllText.Text_AllChengHao.Count-1;
            }
            if(_ChengHao.text!=AllText.Text_AllChengHao[ChengHaoShow][Mainload.SetData[4]]){//根据等级来的
                _ChengHao.text=AllText.Text_AllChengHao[ChengHaoShow][Mainload.SetData[4]];
            }
        }
        // "@" is replaced by the raw FamilyData[2] string, so the level appears exactly as stored.
        if(_Lv.text!=AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@",Mainload.FamilyData[2])){
            _Lv.text=AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@",Mainload.FamilyData[2]);
        }

        // A non-negative GetCoinsNum() shows FamilyData[3] for "@" and ShengWangForLv(level) for
        // "$". A negative value shows fixed text 951.
        if(FormulaData.GetCoinsNum()>=0){
            if(_ShengWang.text!=AllText.Text_UIA[950][Mainload.SetData[4]].Replace("@",Mainload.FamilyData[3]).Replace("$",FormulaData.ShengWangForLv(int.Parse(Mainload.FamilyData[2])).ToString())){
                _ShengWang.text=AllText.Text_UIA[950][Mainload.SetData[4]].Replace("@",Mainload.FamilyData[3]).Replace("$",FormulaData.ShengWangForLv(int.Parse(Mainload.FamilyData[2])).ToString());
            }
        }else{
            if(_ShengWang.text!=AllText.Text_UIA[951][Mainload.SetData[4]]){
                _ShengWang.text=AllText.Text_UIA[951][Mainload.SetData[4]];
            }
        }

        // Fill is current ShengWang over the amount needed for the level, using float division:
        // 150 of 600 gives 0.25.
        if(_ShengWangT.fillAmount!=float.Parse(Mainload.FamilyData[3])/FormulaData.ShengWangForLv(int.Parse(Mainload.FamilyData[2]))){
            _ShengWangT.fillAmount=float.Parse(Mainload.FamilyData[3])/FormulaData.ShengWangForLv(int.Parse(Mainload.FamilyData[2]));
        }
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    private void clickBT(){
        Mainload.isJiaZuDataPanelOpen=true;
    }
}
