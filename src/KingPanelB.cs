/*
 * Decides whether a proposed new ruler is accepted, by splitting the families (indices into
 * ShiJia_Now) into a support list and an oppose list each time the panel is enabled. Update then
 * reveals one family row at a time, alternating between the two columns with a short frame delay,
 * and adds each family's field 7 value to the running totals. Support starts from FamilyData[4]
 * and opposition from 0. Once both lists are fully shown, support wins only if its total is
 * strictly greater. On success the Sure button hands the candidate to sibling PanelC; on failure
 * it shows a cost from RelaxChangeShiJia and only closes the panel. Shijia_NewKing and
 * MemberIndex_NewKing must be set before the panel is enabled, since OnEnable reads them.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO.Compression;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

/*
    KingPanelB
    To ensure the new emperor

*/ 
public class KingPanelB : MonoBehaviour
{
    public int Shijia_NewKing;   // 0+ 士家  -1 正常玩家领主 -2 君主
    /// <summary>
    /// Indexes Member_King when Shijia_NewKing is -2, Member_now when it is -1, and
    /// Member_other[Shijia_NewKing] when it is 0 or more.
    /// </summary>
    public int MemberIndex_NewKing;
    //----------------------
    private List<int> ShijiaIndex_ZhiChi;
    /// <summary>
    /// Both lists hold ShiJia_Now indices, and every add checks that the index is in neither list
    /// (the -2 path instead moves it out of oppose), so no family appears in both.
    /// </summary>
    private List<int> ShijiaIndex_FanDui;
    /// <summary>
    /// Index in Member_King of the first member with code "5"; if none is found, the value from the
    /// previous enable is kept. It feeds RelaxChangeShiJia on failure.
    /// </summary>
    private int OldKing_MemberIndex;
    /// <summary>
    /// How many rows of each column have been revealed; these also set each row's vertical
    /// position.
    /// </summary>
    private int ZhiChiShowIndex;
    private int FanDuiShowIndex;
    /// <summary>
    /// Running totals shown in TipA and TipB with one decimal.
    /// </summary>
    private float ZhiChiNum;
    private float FanDuiNum;
    private int ShowCD_now;
    /// <summary>
    /// After a reveal ShowCD_now restarts at 0, so the next reveal comes about 21 frames later.
    /// </summary>
    private int ShowCD =20;
    /// <summary>
    /// 1 means the next reveal comes from support; any other value means oppose.
    /// </summary>
    private int ShowID;
    /// <summary>
    /// Once StateID is set to 1 or 2, the result block does its work only once per enable even
    /// though it is checked every frame.
    /// </summary>
    private int StateID;
    // 0(text) 1(sureBT可使用)  2(sure不可使用,放弃)
    //----------------------
    private string Sex_OldKing;
    private string Sex_NewKing;
    /// <summary>
    /// Horizontal offsets of the support and oppose columns, set by language in initSize.
    /// </summary>
    private float PosiZhichi;
    private float PosiFandui;
///////////////////////////////////////////
//////
//////             游戏初始化
//////
///////////////////////////////////////////
    private GameObject PershijiaZCFD_A;
    void Awake()
    {
        PershijiaZCFD_A = Resources.Load("PershijiaZCFD") as GameObject;
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
        initSize();
    }
    void OnEnable()
    {
        // Every enable rebuilds the data and clears old rows before the pop-in tween, so reopening
        // restarts the whole reveal.
        transform.localScale = new Vector3(0,0,0);
        OnEnableData();
        OnEnbaleShow();
        transform.DOScale(1,0.3f).SetEase(Ease.OutBack,1);
    }
    void Update()
    {
        UpdateShow();
    }
///////////////////////////////////////////
//////
//////             初始化
//////
///////////////////////////////////////////
    private void InitShow()
    {
        // SetData[4] selects the language column in every AllText lookup in this panel.
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]]; 
    }
    private void initSize()
    {
        // 汉化
        if(Mainload.SetData[4]==0)
        {
            // Language 0 uses these offsets with 18-point rows; other languages shift the columns
            // and use 15-point rows.
            PosiZhichi = -220;
            PosiFandui = 20;
        }
        else
        {
            PosiZhichi = -240;
            PosiFandui = 10;
        }
       
    }
    private void OnEnableData()
    {
        ZhiChiShowIndex =0;
        FanDuiShowIndex =0 ;
        ShowCD_now = 0;
        ShowID = 1;
        // The panel's own support starts from FamilyData[4], before any family is counted.
        ZhiChiNum = float.Parse(Mainload.FamilyData[4]);
        FanDuiNum = 0;
        StateID = 0;

        ShijiaIndex_ZhiChi = new List<int>();
        ShijiaIndex_FanDui = new List<int>();
        // 获取旧王结局
        for(int j=0;j<Mainload.Member_King.Count;j++)
        {
            // The first Member_King entry with code "5" supplies the old ruler's sex (fifth '|'
            // part of field 2), which selects the icon.
            if(Mainload.Member_King[j][9].Split('|')[0].Split('@')[1]=="5")
            {
                Sex_OldKing = Mainload.Member_King[j][2].Split('|')[4];
                OldKing_MemberIndex = j;
                break;
            }
        }
        // 获取领主结纳处理
        if(Shijia_NewKing==-2)
        {
            // For a Member_King candidate, every Member_King_qu entry linked to the candidate is
            // scanned without stopping, so every linked family counts.
            Sex_NewKing = Mainload.Member_King[MemberIndex_NewKing][2].Split('|')[4];
            for(int j=0;j<Mainload.Member_King_qu.Count;j++)
            {
                // An entry counts as linked when the tenth '|' part of field 2 equals the
                // candidate's ID and its family index (second part) is non-negative; that family
                // is moved into support even if an earlier entry put it in oppose.
                if(Mainload.Member_King_qu[j][2].Split('|')[9]==Mainload.Member_King[MemberIndex_NewKing][0] && int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])>=0)
                {
                    //临时士家  是支持的士家
                    if(ShijiaIndex_FanDui.Contains(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])))
                    {
                        ShijiaIndex_FanDui.Remove(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1]));
                    }
                    if(! ShijiaIndex_ZhiChi.Contains(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])))
                    {
                       ShijiaIndex_ZhiChi.Add(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1]));
                    }
                }
                // Entries whose field 18 code is "5" or "8" put their family into oppose, unless
                // the family is already in either list.
                if(Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1]=="5" ||Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1]=="8")
                {
                    if(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])>=0 && ! ShijiaIndex_ZhiChi.Contains(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1]))
                    && ! ShijiaIndex_FanDui.Contains(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])) )
                    {
                       ShijiaIndex_FanDui.Add(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1]));
                    }
                }
                
            }
            // Any family with ShiJia_Now[j][0] equal to "0" that is still unplaced goes to
            // whichever side IsZhiChiForNewKingShijia chooses.
            for(int j=0;j<Mainload.ShiJia_Now.Count;j++)
            {
                if(Mainload.ShiJia_Now[j][0]=="0" && ! ShijiaIndex_ZhiChi.Contains(j) && ! ShijiaIndex_FanDui.Contains(j))
                {
                    if(FormulaData.IsZhiChiForNewKingShijia(j))
                    {
                        ShijiaIndex_ZhiChi.Add(j);
                    }
                    else
                    {
                        ShijiaIndex_FanDui.Add(j);
                    }
                }
            }

        }
        else if(Shijia_NewKing==-1)
        {
            // For a Member_now candidate, sex comes from field 4 rather than field 2.
            Sex_NewKing = Mainload.Member_now[MemberIndex_NewKing][4].Split('|')[4];
            for(int j=0;j<Mainload.Member_qu.Count;j++)
            {
                // Only the first linked Member_qu entry is considered; the loop breaks after it,
                // even if its family index is negative.
                if(Mainload.Member_qu[j][2].Split('|')[9]==Mainload.Member_now[MemberIndex_NewKing][0])
                {
                    if(int.Parse(Mainload.Member_qu[j][2].Split('|')[1])>=0  && ! ShijiaIndex_ZhiChi.Contains(int.Parse(Mainload.Member_qu[j][2].Split('|')[1])))
                    { 
                       ShijiaIndex_ZhiChi.Add(int.Parse(Mainload.Member_qu[j][2].Split('|')[1]));
                    }
                     break;
                }
               
            }
            for(int j=0;j<Mainload.Member_King_qu.Count;j++)
            {
                if(Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1]=="5" ||Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1]=="8")
                {
                    if(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])>=0 && ! ShijiaIndex_ZhiChi.Contains(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1]))
                    && ! ShijiaIndex_FanDui.Contains(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])) )
                    {
                       ShijiaIndex_FanDui.Add(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1]));
                    }
                }
                
            }
            for(int j=0;j<Mainload.ShiJia_Now.Count;j++)
            {
                if(Mainload.ShiJia_Now[j][0]=="0" && ! ShijiaIndex_ZhiChi.Contains(j) && ! ShijiaIndex_FanDui.Contains(j))
                {
                    if(FormulaData.IsZhiChiForNewKingShijia(j))
                    {
                        ShijiaIndex_ZhiChi.Add(j);
                    }
                    else
                    {
                        ShijiaIndex_FanDui.Add(j);
                    }
                }
            }
        }
        else if(Shijia_NewKing>=0)
        {
            // The candidate's own family always starts the support list.
            Sex_NewKing = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][2].Split('|')[4];
            ShijiaIndex_ZhiChi.Add(Shijia_NewKing);
            for(int j=0;j<Mainload.Member_Other_qu[Shijia_NewKing].Count;j++)
            {
                // As on the Member_now path, only the first linked Member_Other_qu entry in the
                // candidate's family is taken.
                if(Mainload.Member_Other_qu[Shijia_NewKing][j][2].Split('|')[9]==Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][0])
                {
                    if(int.Parse(Mainload.Member_Other_qu[Shijia_NewKing][j][2].Split('|')[1])>=0  && ! ShijiaIndex_ZhiChi.Contains(int.Parse(Mainload.Member_Other_qu[Shijia_NewKing][j][2].Split('|')[1])))
                    { 
                       ShijiaIndex_ZhiChi.Add(int.Parse(Mainload.Member_Other_qu[Shijia_NewKing][j][2].Split('|')[1]));
                    }
                     break;
                }
               
            }
            for(int j=0;j<Mainload.Member_King_qu.Count;j++)
            {
                if(Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1]=="5" ||Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[1]=="8")
                {
                    if(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])>=0 && ! ShijiaIndex_ZhiChi.Contains(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1]))
                    && ! ShijiaIndex_FanDui.Contains(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1])) )
                    {
                       ShijiaIndex_FanDui.Add(int.Parse(Mainload.Member_King_qu[j][2].Split('|')[1]));
                    }
                }
                
            }
            for(int j=0;j<Mainload.ShiJia_Now.Count;j++)
            {
                if(Mainload.ShiJia_Now[j][0]=="0" && ! ShijiaIndex_ZhiChi.Contains(j) && ! ShijiaIndex_FanDui.Contains(j))
                {
                    if(FormulaData.IsZhiChiForNewKingShijia(j))
                    {
                        ShijiaIndex_ZhiChi.Add(j);
                    }
                    else
                    {
                        ShijiaIndex_FanDui.Add(j);
                    }
                }
            }
        }
    }
    private void OnEnbaleShow()
    {
        for(int i=0;i<transform.Find("IconShow").childCount;i++)
        {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        // The icon child named "<old sex>_<new sex>" is the only one left active.
        transform.Find("IconShow").Find(Sex_OldKing+"_"+Sex_NewKing).gameObject.SetActive(true);

        for(int i=0;i<transform.Find("AllShijia").Find("Viewport").Find("Content").childCount;i++)
        {
            Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        transform.Find("StateTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[877][Mainload.SetData[4]]; 
        // The button stays disabled until the result block sets a state.
        transform.Find("SureBT").GetComponent<Button>().interactable = false;
        transform.Find("TipA").GetComponent<Text>().text =AllText.Text_UIA[880][Mainload.SetData[4]].Replace("@",ZhiChiNum.ToString("f1"));
        transform.Find("TipB").GetComponent<Text>().text =AllText.Text_UIA[881][Mainload.SetData[4]].Replace("@",FanDuiNum.ToString("f1"));
    }

    private void UpdateShow()
    {
        if(ShowCD_now<ShowCD)
        {
            ShowCD_now++;
        }
        else
        {
            //ZhiChi
            if(ShowID==1)
            {
                // If support has no rows left, ShowCD_now is not reset, so oppose gets its turn on
                // the very next frame instead of waiting.
                if(ZhiChiShowIndex<ShijiaIndex_ZhiChi.Count)
                {
                    var A = GameObject.Instantiate(PershijiaZCFD_A);
                    // 汉化
                    if(Mainload.SetData[4]==0)
                    {
                        A.transform.GetComponent<Text>().fontSize = 18;
                    }
                    else
                    {
                        A.transform.GetComponent<Text>().fontSize = 15;
                    }
                    A.transform.GetComponent<Text>().text = AllText.Text_UIA[878][Mainload.SetData[4]].Replace("@",FormulaData.GetShijiaName(ShijiaIndex_ZhiChi[ZhiChiShowIndex],false));
                    A.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
                    A.transform.localScale = new Vector3(1,1,1);
                    // Row y is -20 - 30 × index, so the third support row (index 2) sits at -80.
                    A.transform.localPosition = new Vector3(PosiZhichi,-20-30*ZhiChiShowIndex,0);
                    // 更新数据
                    ZhiChiNum = ZhiChiNum + float.Parse(Mainload.ShiJia_Now[ShijiaIndex_ZhiChi[ZhiChiShowIndex]][7]);
                    transform.Find("TipA").GetComponent<Text>().text =AllText.Text_UIA[880][Mainload.SetData[4]].Replace("@",ZhiChiNum.ToString("f1"));
                    ZhiChiShowIndex++;
                    ShowCD_now = 0;
                }
               
                // The column alternates whether or not a row was shown, so the remaining side
                // keeps revealing once one side runs out.
                ShowID = -1;
            }
            else
            {
                if(FanDuiShowIndex<ShijiaIndex_FanDui.Count)
                {
                    var A = GameObject.Instantiate(PershijiaZCFD_A);
                    // 汉化
                    if(Mainload.SetData[4]==0)
                    {
                        A.transform.GetComponent<Text>().fontSize = 18;
                    }
                    else
                    {
                        A.transform.GetComponent<Text>().fontSize = 15;
                    }
                    A.transform.GetComponent<Text>().text = AllText.Text_UIA[879][Mainload.SetData[4]].Replace("@",FormulaData.GetShijiaName(ShijiaIndex_FanDui[FanDuiShowIndex],false));
                    A.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
                    A.transform.localScale = new Vector3(1,1,1);
                    A.transform.localPosition = new Vector3(PosiFandui,-20-30*FanDuiShowIndex,0);
                    // 更新数据
                    FanDuiNum = FanDuiNum + float.Parse(Mainload.ShiJia_Now[ShijiaIndex_FanDui[FanDuiShowIndex]][7]);
                    transform.Find("TipB").GetComponent<Text>().text =AllText.Text_UIA[881][Mainload.SetData[4]].Replace("@",FanDuiNum.ToString("f1"));
                    FanDuiShowIndex++;
                    ShowCD_now = 0;
                }
               
                ShowID = 1;
            }
        }
        // 执行结果
        if(ZhiChiShowIndex>=ShijiaIndex_ZhiChi.Count && FanDuiShowIndex>=ShijiaIndex_FanDui.Count)
        {
            // 请求可使用
            if(ZhiChiNum>FanDuiNum)
            {
                if(StateID!=1)
                {
                    StateID = 1;
                    transform.Find("StateTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[882][Mainload.SetData[4]]; 
                    transform.Find("SureBT").GetComponent<Button>().interactable = true;
                    //为皇帝诞生
                    Mainload.AchDataUpdate.Add(new List<int>{29,1});
                    // 坐标变更
                    if(ShijiaIndex_ZhiChi.Count>ShijiaIndex_FanDui.Count)
                    {
                         // Content height is 30 + 30 × the longer column, so 4 support rows and 2
                         // oppose rows give 150.
                         transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical,30+30*ShijiaIndex_ZhiChi.Count);
                    }
                    else
                    {
                         transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical,30+30*ShijiaIndex_FanDui.Count);
                    }
                }
               
            }
            // 请求不可使用
            else
            {
                if(StateID!=2)
                {
                    StateID = 2 ;
                    float RelaxCost = 0;
                    if(Shijia_NewKing==-2)
                    {
                        // The second argument is -3 for a Member_King candidate and -100 for the
                        // others; the result replaces "@" in text 883.
                        RelaxCost = FormulaData.RelaxChangeShiJia(OldKing_MemberIndex,-3,-2,0);
                    }
                    else
                    {
                        RelaxCost = FormulaData.RelaxChangeShiJia(OldKing_MemberIndex, -100, -2, 0);
                    }
                    transform.Find("StateTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[883][Mainload.SetData[4]].Replace("@",RelaxCost.ToString()); 
                    // The button is enabled on failure too, so the player can close the panel.
                    transform.Find("SureBT").GetComponent<Button>().interactable = true;
                    // 坐标变更
                    if(ShijiaIndex_ZhiChi.Count>ShijiaIndex_FanDui.Count)
                    {
                         transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical,30+30*ShijiaIndex_ZhiChi.Count);
                    }
                    else
                    {
                         transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical,30+30*ShijiaIndex_FanDui.Count);
                    }
                }
            }

        }
      
        
    }
    private void SureBT()
    {
        if(StateID==1)
        {
            // Both candidate fields are set before PanelC is activated, so they are in place when
            // it is enabled.
            transform.parent.Find("PanelC").GetComponent<KingPanelC>().Shijia_NewKing = Shijia_NewKing;
            transform.parent.Find("PanelC").GetComponent<KingPanelC>().MemberIndex_NewKing = MemberIndex_NewKing;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else if(StateID==2)
        {
            // In state 0 the button is not interactable, so neither branch is reached.
            this.gameObject.SetActive(false);
        }
    }

    

}
