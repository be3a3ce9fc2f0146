/*
 * Plays a timed two-step exchange between the family member at
 * Mainload.Member_now[MemberIndex_now] and the entry at
 * Mainload.Member_Qinglou[scene][MemberIndex_QingLou]. Each time the panel is enabled it scales in
 * from zero and reads the scene index and both sex fields. It then shows only the icon that
 * matches ShowID and the two sexes, shows the first text line at once, and shows the result half a
 * second later. A successful roll reveals SelectA, SelectB and SelectC; a failed one reveals
 * SureBT. SelectB pays Cost_Buy, appends a new record to Mainload.Member_qu built from both sides
 * and removes the Qinglou entry, while SelectC passes both indices to the sibling PanelQR. The
 * three public fields must be set before activation, because OnEnable reads them straight away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using UnityEngine.EventSystems;
 
public class ShopPanelHI:MonoBehaviour  {
      /// <summary>
      /// Picks which text pair is used (0 or 1) and is the first part of the icon child name; any
      /// other value leaves both text labels as they were.
      /// </summary>
      public int ShowID;
      public int MemberIndex_now;        
      /// <summary>
      /// Index into Mainload.Member_Qinglou[SceneIndex]; after a purchase that entry is removed, so
      /// the same index then points at the entry that followed it.
      /// </summary>
      public int MemberIndex_QingLou;
      //场景ID
      int SceneIndex;
      /// <summary>
      /// Set only in ShowBTAB, which is the only place SelectB is made visible, so SelectB always
      /// compares coins against a cost computed for the current entry.
      /// </summary>
      int Cost_Buy;
      /// <summary>
      /// Field 4 of the member's '|'-separated field 4, while the Qinglou side below uses field 4
      /// of its field 3.
      /// </summary>
      string SexID_Our;
      string SexID_QL;
      // Use this for initialization
      void Start (){  
       // Listeners are added once; on first activation Unity runs OnEnable before Start, so the
       // display sequence is already scheduled by the time these buttons are wired.
       transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
       transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
       transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
       transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
       initSize();
       InitShow();
    }
    void OnEnable(){
            // Starting from zero scale and tweening to 1 over 0.3 s with OutBack gives a small
            // overshoot pop every time the panel opens.
            transform.localScale = new Vector3(0,0,0);
            OnEnableData();
            OnEnableShow();
            transform.DOScale(1,0.3f).SetEase(Ease.OutBack,1f);
    }
    //改变字体大小
    void initSize()
    {
        // Mainload.SetData[4] is also the column index into every text table here; column 0 gets
        // size 18 and any other column gets 16.
        if(Mainload.SetData[4]==0)
        {
            transform.Find("0").GetComponent<Text>().fontSize=18;
            transform.Find("1").GetComponent<Text>().fontSize=18;
        }
        else
        {
            transform.Find("0").GetComponent<Text>().fontSize=16;
            transform.Find("1").GetComponent<Text>().fontSize=16;
        }
    }
    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[657][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[405][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[871][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1582][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // SceneID is '|'-separated and its second field is the scene index, e.g. "a|3" gives 3,
        // which selects the per-scene Qinglou list.
        SceneIndex=int.Parse(Mainload.SceneID.Split('|')[1]);
        SexID_Our=Mainload.Member_now[MemberIndex_now][4].Split('|')[4];
        SexID_QL=Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][3].Split('|')[4];
    }
    //打开这个界面的时候，算优先显示的NPC
     void OnEnableShow()
    {
        //初始化界面的显示
        transform.Find("0").gameObject.SetActive(false);
        // Everything starts hidden so a reopened panel replays the sequence from blank instead of
        // showing the previous result.
        transform.Find("1").gameObject.SetActive(false);
        transform.Find("SelectA").gameObject.SetActive(false);
        transform.Find("SelectB").gameObject.SetActive(false);
        transform.Find("SelectC").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        //Icon
        for(int i=0;i<transform.Find("ShowIcon").childCount;i++)
        {
            transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false);
        }
        // The child name is built as ShowID_ourSex_theirSex, e.g. ShowID 1 with sexes "0" and "1"
        // looks for "1_0_1"; a child with exactly that name must exist under ShowIcon.
        transform.Find("ShowIcon").Find(ShowID+"_"+SexID_Our+"_"+SexID_QL).gameObject.SetActive(true);
        // ShowText is scheduled with no delay and ResultText 0.5 s later, so the outcome line
        // always follows the opening line.
        Invoke("ShowText",0f);
        Invoke("ResultText",1f*0.5f);
    }
    //展示的字体
    void ShowText()
    {
        transform.Find("0").gameObject.SetActive(true);
        if(ShowID==0)
        {
            transform.Find("0").GetComponent<Text>().text=AllText.Text_UIA[872][Mainload.SetData[4]];
        }
        if(ShowID==1)
        {
            transform.Find("0").GetComponent<Text>().text=AllText.Text_UIA[873][Mainload.SetData[4]];
        }
    }
    //展示的字体
    void ResultText()
    {
        transform.Find("1").gameObject.SetActive(true);
        if(ShowID==0)
        {
            // Success needs both conditions: the roll from TrueRandom.GetRanom(100) must be below
            // the chance returned by FormuAct.RandMarryQingLou, and the clicked building's field 6
            // must not be "-1"; e.g. a chance of 30 succeeds for rolls under 30, and a building
            // with "-1" always fails.
            if(TrueRandom.GetRanom(100)<FormuAct.RandMarryQingLou(SceneIndex,MemberIndex_QingLou,MemberIndex_now,ShowID)&&Mainload.BuildInto_s[Mainload.BuildIndex_click][6]!="-1")
            {
                // "@" in the text is replaced with the first '|' field of the member's field 4.
                transform.Find("1").GetComponent<Text>().text=AllText.Text_UIA[874][Mainload.SetData[4]].Replace("@",Mainload.Member_now[MemberIndex_now][4].Split('|')[0]);
                // The choice buttons appear 0.25 s after the result text.
                Invoke("ShowBTAB",0.5f*0.5f);
            }
            else
            {
                transform.Find("1").GetComponent<Text>().text=AllText.Text_UIA[875][Mainload.SetData[4]];
                Invoke("ShowSureBT",0.5f*0.5f);
            }
        }

        // Same roll and condition as the ShowID 0 branch; only the failure text differs (876
        // instead of 875).
        if(ShowID==1)
        {
            if(TrueRandom.GetRanom(100)<FormuAct.RandMarryQingLou(SceneIndex,MemberIndex_QingLou,MemberIndex_now,ShowID)&&Mainload.BuildInto_s[Mainload.BuildIndex_click][6]!="-1")
            {
                transform.Find("1").GetComponent<Text>().text=AllText.Text_UIA[874][Mainload.SetData[4]].Replace("@",Mainload.Member_now[MemberIndex_now][4].Split('|')[0]);
                Invoke("ShowBTAB",0.5f*0.5f);
            }
            else
            {
                transform.Find("1").GetComponent<Text>().text=AllText.Text_UIA[876][Mainload.SetData[4]];
                Invoke("ShowSureBT",0.5f*0.5f);
            }
        }
        // Runs on every ResultText call, whatever the outcome or ShowID.
        FormulaData.TaskOrder_AddNum(45,1);
    }
    void ShowBTAB()
    {
        transform.Find("SelectA").gameObject.SetActive(true);
        transform.Find("SelectB").gameObject.SetActive(true);
        transform.Find("SelectC").gameObject.SetActive(true);
         // The cost is recomputed with mode 2 each time the buttons are shown and is written on
         // SelectB's coin label through NumShow.
         Cost_Buy=FormulaData.QingLouCost(SceneIndex,MemberIndex_QingLou,2);
        transform.Find("SelectB").Find("Coins").Find("Num").GetComponent<Text>().text=FormulaData.NumShow(Cost_Buy);
    }
    //显示结果,还有抢的按钮
    void ShowSureBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
        //娼馆搏命
        if(Mainload.BuildInto_s[Mainload.BuildIndex_click][6]!="-1")
        {
            transform.Find("SelectC").gameObject.SetActive(true);
        }
    }
    //放弃
    void SelectA()
    {
        // Giving up closes the sibling PanelQR too and clears Mainload.isShopPanelOpen before
        // hiding this panel.
        transform.parent.Find("PanelQR").gameObject.SetActive(false);
        Mainload.isShopPanelOpen=false;
        gameObject.SetActive(false);
    }
    void SelectB()
    {
        // PanelQR is closed whether or not the payment then succeeds.
        transform.parent.Find("PanelQR").gameObject.SetActive(false);
        //只要有钱，就要进行结算
        if(FormulaData.GetCoinsNum()>=Cost_Buy)
        {
            //扣钱
            FormulaData.ChangeCoins(-Cost_Buy);
            //花魁的关键数据
            string[] Qingtou=Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][3].Split('|');
            string[] Fudi=Mainload.Member_now[MemberIndex_now][3].Split('|');
            string Love="0";
            // Field 26 values "1" and "3" set Love to "1" and trigger RelaxFuqiEffect_ChiCu before
            // the record is built; the same values increment field 39 further down.
            if(Mainload.Member_now[MemberIndex_now][26]=="1"||Mainload.Member_now[MemberIndex_now][26]=="3")
            {
                Love="1";
                FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex_now);
            }
            //有没有喝了奇怪的东西
            bool isGetFruit=false;
            // Both buff fields are '|' lists of '@'-separated entries; isGetFruit becomes true if
            // any entry on either side has "0" or "1" as its first part, and the Qinglou list is
            // scanned only when the member's list had none.
            string[] buffZhu=Mainload.Member_now[MemberIndex_now][23].Split('|');
            string[] buffQingLou=Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][17].Split('|');
            for(int i=0;i<buffZhu.Length;i++)
            {
                if(buffZhu[i].Split('@')[0]=="0"||buffZhu[i].Split('@')[0]=="1")
                {
                    isGetFruit=true;
                    break;
                }
            }
            if(!isGetFruit)
            {
                for(int j=0;j<buffQingLou.Length;j++)
                {
                    if(buffQingLou[j].Split('@')[0]=="0"||buffQingLou[j].Split('@')[0]=="1")
                    {
                        isGetFruit=true;
                        break;
                    }
                }
            }
            //添加记录
            List<List<string>> WorldFamily_Member_new=Mainload.Member_qu;
            // Each record field is identified by its position, so the order of these Add calls
            // fixes the layout; inserting or moving one shifts every later field.
            List<string> Member_per=new List<string>();
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][1]);
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][2]);
            // Rebuilds the Qinglou field 3: field 1 becomes "-100", the member's field 0 is placed
            // at position 9, the old field 1 moves to position 10, and "null" is appended.
            Member_per.Add(Qingtou[0]+"|-100|"+Qingtou[2]+"|"+Qingtou[3]+"|"+Qingtou[4]+"|"+Qingtou[5]+"|"+Qingtou[6]+"|"+Qingtou[7]+"|"+Qingtou[8]+"|"+Mainload.Member_now[MemberIndex_now][0]+"|"+Qingtou[1]+"|null");
            Member_per.Add("null");
            // Keeps fields 0, 1 and 3 of the member's field 3 and writes "null" in position 2.
            Member_per.Add(Fudi[0]+"|"+Fudi[1]+"|null|"+Fudi[3]);
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][4]);
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][5]);
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][6]);
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][7]);
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][8]);
            Member_per.Add((TrueRandom.GetRanom(20)+80).ToString());
            Member_per.Add("0");
            Member_per.Add((TrueRandom.GetRanom(20)+20).ToString());
            Member_per.Add("0");
            Member_per.Add("null|null|null");
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][10]);
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][11]);
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][9]);
            Member_per.Add("-1");//这一行是显示年龄的，后面行是真实数据
            Member_per.Add((TrueRandom.GetRanom(70)+30).ToString());
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][12]);
            Member_per.Add("0|0|0|0|0|0|0");
            Member_per.Add(Mainload.Member_now[MemberIndex_now][32].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex_now][32].Split('|')[1]+"|0|0|0|0");
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][15]);
            // Qingtou[4] is the same sex value read into SexID_QL.
            Member_per.Add(FormulaData.NoChild(int.Parse(Qingtou[4])));
            Member_per.Add("0");
            Member_per.Add("null");
            Member_per.Add(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][17]);
            Member_per.Add("null");
            Member_per.Add(Love);
            Member_per.Add("0@0@0@-1@-1"+"|"+"0");
            Member_per.Add(FormulaData.MemberQu_Relaxinit(isGetFruit,Mainload.Member_now[MemberIndex_now][7],Mainload.Member_now[MemberIndex_now][8],Mainload.Member_now[MemberIndex_now][9],Mainload.Member_now[MemberIndex_now][10],Mainload.Member_now[MemberIndex_now][20],Mainload.Member_now[MemberIndex_now][5],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][5],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][6],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][7],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][8],Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][10],Qingtou[8],0,2));
            Member_per.Add("-1"+"|"+"0"+"|"+"0");
            WorldFamily_Member_new.Add(Member_per);
            // Qingtou[4] of "0" chooses story ids 80 and 82, any other value 79 and 81; the first
            // story goes on the member, the second on the new Member_qu entry, so this must follow
            // the Add.
            if(Qingtou[4]=="0")
            {
                FormulaData.AddMemberStory(0,-1,MemberIndex_now,"80",FormulaData.GetShijiaName(-100,false),Qingtou[0]);
                FormulaData.AddMemberStory(1,-1,Mainload.Member_qu.Count-1,"82",FormulaData.GetShijiaName(-1,false),Mainload.Member_now[MemberIndex_now][4].Split('|')[0]);
            }
            else
            {
                FormulaData.AddMemberStory(0,-1,MemberIndex_now,"79",FormulaData.GetShijiaName(-100,false),Qingtou[0]);
                FormulaData.AddMemberStory(1,-1,Mainload.Member_qu.Count-1,"81",FormulaData.GetShijiaName(-1,false),Mainload.Member_now[MemberIndex_now][4].Split('|')[0]);
            }

            //添加家庭成员的时候，要加上行为
            if(Mainload.Member_now[MemberIndex_now][26]=="0")
            {
                Mainload.Member_now[MemberIndex_now][26]="1";
            }
            else if(Mainload.Member_now[MemberIndex_now][26]=="2"||Mainload.Member_now[MemberIndex_now][26]=="4"||Mainload.Member_now[MemberIndex_now][26]=="5"||Mainload.Member_now[MemberIndex_now][26]=="6")
            {
                Mainload.Member_now[MemberIndex_now][26]="3";
            }
            else if(Mainload.Member_now[MemberIndex_now][26]=="1"||Mainload.Member_now[MemberIndex_now][26]=="3")
            {
                Mainload.Member_now[MemberIndex_now][39]=(int.Parse(Mainload.Member_now[MemberIndex_now][39])+1).ToString();
            }
            // A field 34 at or below zero is reset to TrueRandom.GetRanom(2)+1.
            if(int.Parse(Mainload.Member_now[MemberIndex_now][34])<=0)
            {
                Mainload.Member_now[MemberIndex_now][34]=(TrueRandom.GetRanom(2)+1).ToString();
            }
            //添加记录，方便小镜子获取
            if(Mainload.Member_now[MemberIndex_now][3].Split('|')[0]!="null")
            {
                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_now][3].Split('|')[0])][5]=(int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_now][3].Split('|')[0])][5])+1).ToString();
                FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex_now][3].Split('|')[0]),-1);
            }
            // Removal comes after every read through MemberIndex_QingLou, since RemoveAt shifts
            // later entries down one place.
            Mainload.Member_Qinglou[SceneIndex].RemoveAt(MemberIndex_QingLou);
            //Tip显示
            List<List<string>> Message_new=Mainload.Tip_Show;
            List<string>MessageA=new List<string>();
            MessageA.Add("0");
            MessageA.Add(AllText.Text_TipShow[167][Mainload.SetData[4]]);
            Message_new.Add(MessageA);
            // On success both the sibling PanelHI and this object are hidden and the shop-open
            // flag is cleared.
            transform.parent.Find("PanelHI").gameObject.SetActive(false);
            Mainload.isShopPanelOpen=false;
            gameObject.SetActive(false); 
        }
        //没钱无法结算
        else
        {
            List<List<string>> Message_new=Mainload.Tip_Show;
            List<string>MessageA=new List<string>();
            MessageA.Add("1");
            MessageA.Add(AllText.Text_TipShow[8][Mainload.SetData[4]]);
            Message_new.Add(MessageA);
        }
    }
    void SelectC()
    {
        // Both indices are copied onto ShopPanelQR before SetActive(true), so they are in place
        // when that panel becomes active.
        transform.parent.Find("PanelQR").GetComponent<ShopPanelQR>().MemberIndex_QingLou=MemberIndex_QingLou;
        transform.parent.Find("PanelQR").GetComponent<ShopPanelQR>().MemberIndex_now=MemberIndex_now;
        transform.parent.Find("PanelQR").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // Same closing steps as SelectA.
        transform.parent.Find("PanelQR").gameObject.SetActive(false);
        Mainload.isShopPanelOpen=false;
        gameObject.SetActive(false); 
    }
}
