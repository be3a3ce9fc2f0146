/*
 * Runs a wager panel with three groups of choices: a two-way pick under DuA, an on/off pick under
 * DuB, and a face from 1 to 6 on each of three buttons under DuC. The panel also holds two coin
 * amounts and passes everything to a sibling PanelD. OnEnable resets every choice and amount each
 * time the panel is shown. Start runs once, after the first OnEnable, and wires the buttons, sets
 * the layout and fills the labels. Each choice handler writes its slot in DuData and its rate
 * field, then redraws the summed rate. FixedUpdate repeats the add and reduce buttons while they
 * are held, and SureBT checks the choices and amounts before copying them across.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;
using Steamworks;

public class MinJuEventPanelC : MonoBehaviour
{
    //外部传值
    //时间-庄id索引
    public int ShijiaIndex_ZhuangJia;
    public int MemberClass_Zhuangjia;
    /// <summary>
    /// Also used as the argument to FormulaData.CoinsJieNumMax, and as a guard: the second amount's
    /// buttons do nothing but show tip 127 while it is negative.
    /// </summary>
    public int MemberIndex_Zhuang;
    public int MemberClass;
    public int MemberIndex;

    //内部
    private int PeiLvNumA;
    /// <summary>
    /// Rate part from the DuB toggle: 10 when on and 0 when off.
    /// </summary>
    private int PeiLvNumB;
    /// <summary>
    /// Rate parts from the three DuC buttons: each is 6 while its button is selected and 0
    /// otherwise, so all three add 18.
    /// </summary>
    private int PeiLvNumC_A;
    private int PeiLvNumC_B;
    private int PeiLvNumC_C;
    /// <summary>
    /// First amount, kept between 0 and both CoinsMax and FormulaData.GetCoinsNum() by InputA and
    /// AddBT_A.
    /// </summary>
    private int Coins_Our;
    /// <summary>
    /// Second amount, kept between 0 and FormulaData.CoinsJieNumMax(MemberIndex_Zhuang) by InputB
    /// and AddBT_B.
    /// </summary>
    private int Coins_Jie;
    /// <summary>
    /// Tick counter shared by all four add and reduce buttons; only one held button is served per
    /// tick, in the order AddRemoveBT checks them.
    /// </summary>
    private int CD_Now;
    /// <summary>
    /// Five slots. Slot 0 holds 0 for no pick, 1 for SelectA or 2 for SelectB. Slot 1 holds 0 or 1
    /// for the DuB toggle. Slots 2 to 4 hold 0 for unselected, or the face 1 to 6 shown on TouA,
    /// TouB and TouC.
    /// </summary>
    private List<int> DuData;
    /// <summary>
    /// Step applied by each repeat of an add or reduce button.
    /// </summary>
    private int PerAddCoins = 1000;
    private int CoinsMax = 100000;
    
    private void Start()
    {
        // Listeners are added once here rather than in OnEnable, so showing the panel again does
        // not stack duplicate handlers.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        transform.Find("DuA").Find("SelectA").GetComponent<Button>().onClick.AddListener(Select_Xiao);
        transform.Find("DuA").Find("SelectB").GetComponent<Button>().onClick.AddListener(Select_Da);
        transform.Find("DuB").Find("SelectA").GetComponent<Button>().onClick.AddListener(Select_Wei);

        transform.Find("DuC").Find("TouA").GetComponent<Button>().onClick.AddListener(Cai_TouA);
        transform.Find("DuC").Find("TouB").GetComponent<Button>().onClick.AddListener(Cai_TouB);
        transform.Find("DuC").Find("TouC").GetComponent<Button>().onClick.AddListener(Cai_TouC);

        // Layout and labels do not depend on per-opening state, so they are set once. Unity has
        // already run OnEnable by this point on the first activation.
        initSize();
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void FixedUpdate()
    {
        AddRemoveBT();
    }

    private void initSize()
    {
        // Picks one of two fixed layouts from Mainload.SetData[4], the same value that selects the
        // column of every AllText lookup in this class.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("DuA").Find("SelectA").GetComponent<RectTransform>().sizeDelta = new Vector2(35, 35);
            transform.Find("DuA").Find("SelectB").GetComponent<RectTransform>().sizeDelta = new Vector2(35, 35);
            transform.Find("DuB").Find("SelectA").GetComponent<RectTransform>().sizeDelta = new Vector2(80, 35);

            transform.Find("DuA").Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 25;
            transform.Find("DuA").Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 25;
            transform.Find("DuB").Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 25;

            // The tweens have zero duration, so these set the local X of the amount field and
            // reduce button without animating.
            transform.Find("XiaZhuA").Find("Coins").DOLocalMoveX(-217f, 0f);
            transform.Find("XiaZhuB").Find("Coins").DOLocalMoveX(-217f, 0f);

            transform.Find("XiaZhuA").Find("ReduceBT").DOLocalMoveX(-50f, 0f);
            transform.Find("XiaZhuB").Find("ReduceBT").DOLocalMoveX(-50f, 0f);
        }
        else
        {
            transform.Find("DuA").Find("SelectA").GetComponent<RectTransform>().sizeDelta = new Vector2(50, 35);
            transform.Find("DuA").Find("SelectB").GetComponent<RectTransform>().sizeDelta = new Vector2(50, 35);
            transform.Find("DuB").Find("SelectA").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 35);

            transform.Find("DuA").Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 20;
            transform.Find("DuA").Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 20;
            transform.Find("DuB").Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 20; 

            transform.Find("XiaZhuA").Find("Coins").DOLocalMoveX(-135, 0f);
            transform.Find("XiaZhuB").Find("Coins").DOLocalMoveX(-155, 0f);

            transform.Find("XiaZhuA").Find("ReduceBT").DOLocalMoveX(-45, 0f);
            transform.Find("XiaZhuB").Find("ReduceBT").DOLocalMoveX(-45, 0f);
        }
    }

    //初始化显示
    private void InitShow()
    {
        // Every label takes column Mainload.SetData[4] of its AllText.Text_UIA row.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[534][Mainload.SetData[4]];//下注中心
        transform.Find("DuA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[535][Mainload.SetData[4]];//独赌
        transform.Find("DuA").Find("Info").GetComponent<Text>().text = AllText.Text_UIA[536][Mainload.SetData[4]];//赢的一方获得本金和注额,出单或通吃无效
        transform.Find("DuA").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[537][Mainload.SetData[4]];//押小1倍
        transform.Find("DuA").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[538][Mainload.SetData[4]];//押大1倍
        transform.Find("DuB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[539][Mainload.SetData[4]];//和阵
        transform.Find("DuB").Find("Info").GetComponent<Text>().text = AllText.Text_UIA[540][Mainload.SetData[4]];//赢和局的一方获得本金和注额,没人押和局则本金和注额退回
        transform.Find("DuB").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[541][Mainload.SetData[4]];//押和局10倍
        transform.Find("DuC").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[542][Mainload.SetData[4]];//摇色
        transform.Find("DuC").Find("Info").GetComponent<Text>().text = AllText.Text_UIA[543][Mainload.SetData[4]];//当色子出现对应的颜色(相同的颜色换面)，赢的一方获得本金和注额
        transform.Find("XiaZhuA").Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[544][Mainload.SetData[4]];//下注中心
        transform.Find("XiaZhuB").Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[545][Mainload.SetData[4]];//下注闲家
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[546][Mainload.SetData[4]];//确认
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[547][Mainload.SetData[4]];//注意:赔率不含本金和注额
    }

    //数据
    private void OnEnableData()
    {
        // Starting high means a held button fires on its first tick, provided
        // Mainload.ButtonLongDownCD is below 10000, instead of waiting a full interval.
        CD_Now = 10000;
        PeiLvNumA = 0;
        PeiLvNumB = 0;
        PeiLvNumC_A = 0;
        PeiLvNumC_B = 0;
        PeiLvNumC_C = 0;
        Coins_Our = 0;
        Coins_Jie = 0;
        // A new list is made on each opening rather than clearing the old one. The list handed to
        // PanelD on a previous confirm is therefore not touched.
        DuData = new List<int> { 0, 0, 0, 0, 0 };

        // These colors are the unselected look. Select_Wei compares against the first color, and
        // the Cai_Tou handlers compare against the selected color, so these literals must stay in
        // step with those checks.
        transform.Find("DuA").Find("SelectA").GetComponent<Image>().color = new Color(0.76f, 0.29f, 0.19f);
        transform.Find("DuA").Find("SelectB").GetComponent<Image>().color = new Color(0.76f, 0.29f, 0.19f);
        transform.Find("DuB").Find("SelectA").GetComponent<Image>().color = new Color(0.76f, 0.29f, 0.19f);
        // The DuC buttons use a nearly transparent white as their unselected look, which leaves
        // only the face child visible.
        transform.Find("DuC").Find("TouA").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.004f);
        transform.Find("DuC").Find("TouB").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.004f);
        transform.Find("DuC").Find("TouC").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.004f);
        // Every face child of each DuC button is hidden, then only child "1" is shown, so each DuC
        // button starts unselected with face 1 showing.
        for (int i = 0; i < transform.Find("DuC").Find("TouA").childCount; i++)
        {
            transform.Find("DuC").Find("TouA").GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < transform.Find("DuC").Find("TouB").childCount; i++)
        {
            transform.Find("DuC").Find("TouB").GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < transform.Find("DuC").Find("TouC").childCount; i++)
        {
            transform.Find("DuC").Find("TouC").GetChild(i).gameObject.SetActive(false);
        }
        transform.Find("DuC").Find("TouA").Find("1").gameObject.SetActive(true);
        transform.Find("DuC").Find("TouB").Find("1").gameObject.SetActive(true);
        transform.Find("DuC").Find("TouC").Find("1").gameObject.SetActive(true);
    }

    //亮灯
    private void OnEnableShow()
    {
        // Called after OnEnableData so the text shows the freshly zeroed rate and amounts.
        PeiLvShow();
        CoinsShow();
    }

    private void PeiLvShow()
    {
        // The five rate parts are summed and put in place of "@" in text 548. For example, a DuA
        // pick (2), DuB on (10) and two DuC buttons selected (6 + 6) display 24.
        transform.Find("PeiLv").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[548][Mainload.SetData[4]].Replace("@", (PeiLvNumA + PeiLvNumB + PeiLvNumC_A + PeiLvNumC_B + PeiLvNumC_C).ToString());
    }

    private void CoinsShow()
    {
        // Writing the field text may also fire the field's own change events, depending on how
        // they are wired in the scene.
        transform.Find("XiaZhuA").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Our.ToString();
        transform.Find("XiaZhuB").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Jie.ToString();
    }

    //玩法选择
    private void Select_Xiao()
    {
        // SelectA and SelectB are exclusive: choosing one recolors it as selected and resets the
        // other, and both give the same rate of 2.
        DuData[0] = 1;
        transform.Find("DuA").Find("SelectA").GetComponent<Image>().color = new Color(0.41f, 0.43f, 0.6f);
        transform.Find("DuA").Find("SelectB").GetComponent<Image>().color = new Color(0.76f, 0.29f, 0.19f);
        PeiLvNumA = 2;
        PeiLvShow();
    }

    private void Select_Da()
    {
        DuData[0] = 2;
        transform.Find("DuA").Find("SelectA").GetComponent<Image>().color = new Color(0.76f, 0.29f, 0.19f);
        transform.Find("DuA").Find("SelectB").GetComponent<Image>().color = new Color(0.41f, 0.43f, 0.6f);
        PeiLvNumA = 2;
        PeiLvShow();
    }

    private void Select_Wei()
    {
        // The button's current color is the toggle state itself. Matching the unselected color
        // turns the choice on, and any other color turns it off.
        if (transform.Find("DuB").Find("SelectA").GetComponent<Image>().color == new Color(0.76f, 0.29f, 0.19f))
        {
            transform.Find("DuB").Find("SelectA").GetComponent<Image>().color = new Color(0.41f, 0.43f, 0.6f);
            PeiLvNumB = 10;
            DuData[1] = 1;
        }
        else
        {
            transform.Find("DuB").Find("SelectA").GetComponent<Image>().color = new Color(0.76f, 0.29f, 0.19f);
            PeiLvNumB = 0;
            DuData[1] = 0;
        }
        PeiLvShow();
    }

    private void Cai_TouA()
    {
        // A press unselects the button only when it is already selected and showing face 1, which
        // is the end of its cycle. Every other press selects it and advances the face.
        if(transform.Find("DuC").Find("TouA").GetComponent<Image>().color == new Color(0.41f, 0.43f, 0.6f, 1f) &&
            transform.Find("DuC").Find("TouA").Find("1").gameObject.activeSelf)
        {
            transform.Find("DuC").Find("TouA").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.004f);
            PeiLvNumC_A = 0;
            DuData[2] = 0;
        }
        else
        {
            // The face children work as a ring: the visible one is hidden and the next is shown,
            // and slot 2 records the new face. Pressing from a fresh state gives 2, 3, 4, 5, 6, 1
            // and then off, because face 1 with the selected color unselects on the next press.
            transform.Find("DuC").Find("TouA").GetComponent<Image>().color = new Color(0.41f, 0.43f, 0.6f, 1f);
            if (transform.Find("DuC").Find("TouA").Find("1").gameObject.activeSelf)
            {
                DuData[2] = 2;
                transform.Find("DuC").Find("TouA").Find("1").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouA").Find("2").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouA").Find("2").gameObject.activeSelf)
            {
                DuData[2] = 3;
                transform.Find("DuC").Find("TouA").Find("2").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouA").Find("3").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouA").Find("3").gameObject.activeSelf)
            {
                DuData[2] = 4;
                transform.Find("DuC").Find("TouA").Find("3").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouA").Find("4").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouA").Find("4").gameObject.activeSelf)
            {
                DuData[2] = 5;
                transform.Find("DuC").Find("TouA").Find("4").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouA").Find("5").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouA").Find("5").gameObject.activeSelf)
            {
                DuData[2] = 6;
                transform.Find("DuC").Find("TouA").Find("5").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouA").Find("6").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouA").Find("6").gameObject.activeSelf)
            {
                DuData[2] = 1;
                transform.Find("DuC").Find("TouA").Find("6").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouA").Find("1").gameObject.SetActive(true);
            }
            // Any selected face gives the same rate part of 6; the face number only reaches
            // DuData.
            PeiLvNumC_A = 6;
        }
        PeiLvShow();
    }

    private void Cai_TouB()
    {
        // Same cycle as Cai_TouA, applied to TouB and DuData slot 3.
        if (transform.Find("DuC").Find("TouB").GetComponent<Image>().color == new Color(0.41f, 0.43f, 0.6f, 1f) &&
            transform.Find("DuC").Find("TouB").Find("1").gameObject.activeSelf)
        {
            transform.Find("DuC").Find("TouB").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.004f);
            PeiLvNumC_B = 0;
            DuData[3] = 0;
        }
        else
        {
            transform.Find("DuC").Find("TouB").GetComponent<Image>().color = new Color(0.41f, 0.43f, 0.6f, 1f);
            if (transform.Find("DuC").Find("TouB").Find("1").gameObject.activeSelf)
            {
                DuData[3] = 2;
                transform.Find("DuC").Find("TouB").Find("1").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouB").Find("2").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouB").Find("2").gameObject.activeSelf)
            {
                DuData[3] = 3;
                transform.Find("DuC").Find("TouB").Find("2").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouB").Find("3").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouB").Find("3").gameObject.activeSelf)
            {
                DuData[3] = 4;
                transform.Find("DuC").Find("TouB").Find("3").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouB").Find("4").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouB").Find("4").gameObject.activeSelf)
            {
                DuData[3] = 5;
                transform.Find("DuC").Find("TouB").Find("4").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouB").Find("5").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouB").Find("5").gameObject.activeSelf)
            {
                DuData[3] = 6;
                transform.Find("DuC").Find("TouB").Find("5").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouB").Find("6").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouB").Find("6").gameObject.activeSelf)
            {
                DuData[3] = 1;
                transform.Find("DuC").Find("TouB").Find("6").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouB").Find("1").gameObject.SetActive(true);
            }
            PeiLvNumC_B = 6;
        }
        PeiLvShow();
    }

    private void Cai_TouC()
    {
        // Same cycle as Cai_TouA, applied to TouC and DuData slot 4.
        if (transform.Find("DuC").Find("TouC").GetComponent<Image>().color == new Color(0.41f, 0.43f, 0.6f, 1f) &&
            transform.Find("DuC").Find("TouC").Find("1").gameObject.activeSelf)
        {
            transform.Find("DuC").Find("TouC").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.004f);
            PeiLvNumC_C = 0;
            DuData[4] = 0;
        }
        else
        {
            transform.Find("DuC").Find("TouC").GetComponent<Image>().color = new Color(0.41f, 0.43f, 0.6f, 1f);
            if (transform.Find("DuC").Find("TouC").Find("1").gameObject.activeSelf)
            {
                DuData[4] = 2;
                transform.Find("DuC").Find("TouC").Find("1").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouC").Find("2").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouC").Find("2").gameObject.activeSelf)
            {
                DuData[4] = 3;
                transform.Find("DuC").Find("TouC").Find("2").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouC").Find("3").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouC").Find("3").gameObject.activeSelf)
            {
                DuData[4] = 4;
                transform.Find("DuC").Find("TouC").Find("3").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouC").Find("4").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouC").Find("4").gameObject.activeSelf)
            {
                DuData[4] = 5;
                transform.Find("DuC").Find("TouC").Find("4").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouC").Find("5").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouC").Find("5").gameObject.activeSelf)
            {
                DuData[4] = 6;
                transform.Find("DuC").Find("TouC").Find("5").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouC").Find("6").gameObject.SetActive(true);
            }
            else if (transform.Find("DuC").Find("TouC").Find("6").gameObject.activeSelf)
            {
                DuData[4] = 1;
                transform.Find("DuC").Find("TouC").Find("6").gameObject.SetActive(false);
                transform.Find("DuC").Find("TouC").Find("1").gameObject.SetActive(true);
            }
            PeiLvNumC_C = 6;
        }
        PeiLvShow();
    }

    //加减
    private void AddRemoveBT()
    {
        #region 玩家
        // The branches form one if/else chain, so if several buttons report isDownLong, only the
        // first in this order acts this tick.
        if (transform.Find("XiaZhuA").Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            // Counts fixed ticks between repeats. If Mainload.ButtonLongDownCD were 5, the counter
            // climbs from 0 to 5 over five ticks and the action runs on the sixth tick, so a held
            // button repeats every six ticks.
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                ReduceBT_A();
            }
        }
        else if (transform.Find("XiaZhuA").Find("AddBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                AddBT_A();
            }
        }
        #endregion
        #region 闲家
        else if (transform.Find("XiaZhuB").Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                ReduceBT_B();
            }
        }
        else if (transform.Find("XiaZhuB").Find("AddBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                AddBT_B();
            }
        }
        #endregion
        else
        {
            // Releasing every button resets the counter high, so the next press acts on its first
            // tick again.
            CD_Now = 10000;
        }
    }

    //玩家
    public void InputA()
    {
        // An empty field is treated as 0 and written back as "0".
        if (transform.Find("XiaZhuA").Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            // The parsed value is used only if it is 0 or more. It is first capped at CoinsMax,
            // then at FormulaData.GetCoinsNum(), and the field is rewritten only when a cap
            // changed it. For example, typing 150000 with 80000 held gives 100000 and then 80000.
            int inputValue = FormulaData.InputNum(transform.Find("XiaZhuA").Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= CoinsMax)
                {
                    Coins_Our = inputValue;
                }
                else
                {
                    Coins_Our = CoinsMax;
                    transform.Find("XiaZhuA").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Our.ToString();
                }
                if (Coins_Our > FormulaData.GetCoinsNum())
                {
                    Coins_Our = FormulaData.GetCoinsNum();
                    transform.Find("XiaZhuA").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Our.ToString();
                }
            }
            else
            {
                Coins_Our = 0;
                transform.Find("XiaZhuA").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Our.ToString();
            }
        }
        else
        {
            Coins_Our = 0;
            transform.Find("XiaZhuA").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Our.ToString();
        }
    }

    private void ReduceBT_A()
    {
        // The amount floors at 0: 1500 becomes 500, and 500 becomes 0.
        if (Coins_Our > PerAddCoins)
        {
            Coins_Our -= PerAddCoins;
        }
        else
        {
            Coins_Our = 0;
        }
        CoinsShow();
    }

    private void AddBT_A()
    {
        // The amount rises by 1000 while staying within both CoinsMax and
        // FormulaData.GetCoinsNum(). For example, at 3000 with 3500 held, the next value 4000 is
        // within CoinsMax but above the holding, so the amount snaps to 3500, and the press after
        // that shows tip 8.
        if (Coins_Our + PerAddCoins <= CoinsMax)
        {
            if (Coins_Our + PerAddCoins <= FormulaData.GetCoinsNum())
            {
                Coins_Our += PerAddCoins;
            }
            else
            {
                if (Coins_Our < FormulaData.GetCoinsNum())
                {
                    Coins_Our = FormulaData.GetCoinsNum();
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                }
            }
        }
        else
        {
            // Near the cap: at 99500 with 200000 held, the remaining 500 is under the holding, so
            // the amount becomes CoinsMax. At 99500 with only 400 held, the amount is already
            // above the holding, so tip 8 is shown instead. Tip 15 is shown when the amount
            // already sits at CoinsMax.
            if (Coins_Our < CoinsMax)
            {
                if (CoinsMax - Coins_Our < FormulaData.GetCoinsNum())
                {
                    Coins_Our = CoinsMax;
                }
                else
                {
                    if (Coins_Our < FormulaData.GetCoinsNum())
                    {
                        Coins_Our = FormulaData.GetCoinsNum();
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                    }
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
        CoinsShow();
    }

    //闲家
    public void InputB()
    {
        // Mirrors InputA but has a single cap, FormulaData.CoinsJieNumMax(MemberIndex_Zhuang), and
        // no check against FormulaData.GetCoinsNum().
        if (transform.Find("XiaZhuB").Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("XiaZhuB").Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= FormulaData.CoinsJieNumMax(MemberIndex_Zhuang))
                {
                    Coins_Jie = inputValue;
                }
                else
                {
                    Coins_Jie = FormulaData.CoinsJieNumMax(MemberIndex_Zhuang);
                    transform.Find("XiaZhuB").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Jie.ToString();
                }
            }
            else
            {
                Coins_Jie = 0;
                transform.Find("XiaZhuB").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Jie.ToString();
            }
        }
        else
        {
            Coins_Jie = 0;
            transform.Find("XiaZhuB").Find("Coins").Find("Num").GetComponent<InputField>().text = Coins_Jie.ToString();
        }
    }

    private void ReduceBT_B()
    {
        // Changes are allowed only while MemberIndex_Zhuang is 0 or more; otherwise tip 127 is
        // queued and the amount stays as it is.
        if (MemberIndex_Zhuang >= 0)
        {
            if (Coins_Jie > PerAddCoins)
            {
                Coins_Jie -= PerAddCoins;
            }
            else
            {
                Coins_Jie = 0;
            }
            CoinsShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[127][Mainload.SetData[4]] });
        }
    }

    private void AddBT_B()
    {
        if (MemberIndex_Zhuang >= 0)
        {
            // Steps by 1000 up to CoinsJieNumMax. For example, with a cap of 2500 and an amount of
            // 2000, the next step would reach 3000, so the amount snaps to 2500; at 2500 the next
            // press queues tip 128.
            if (Coins_Jie + PerAddCoins <= FormulaData.CoinsJieNumMax(MemberIndex_Zhuang))
            {
                Coins_Jie += PerAddCoins;
            }
            else
            {
                if (Coins_Jie < FormulaData.CoinsJieNumMax(MemberIndex_Zhuang))
                {
                    Coins_Jie = FormulaData.CoinsJieNumMax(MemberIndex_Zhuang);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[128][Mainload.SetData[4]] });
                }
            }
            CoinsShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[127][Mainload.SetData[4]] });
        }
    }

    //确认
    private void SureBT()
    {
        // At least one DuData slot must be nonzero, otherwise tip 130 is shown. The two amounts
        // together must also be above 0, otherwise tip 129 is shown. One amount may stay 0.
        if (DuData[0] != 0 || DuData[1] != 0 || DuData[2] != 0 || DuData[3] != 0 || DuData[4] != 0)
        {
            if (Coins_Our + Coins_Jie > 0)
            {
                // PanelD is found as a sibling under the same parent. Every field is assigned
                // before it is activated, so its OnEnable, if it has one, already sees the values.
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().ShijiaIndex_ZhuangJia = ShijiaIndex_ZhuangJia;
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().MemberClass_Zhuangjia = MemberClass_Zhuangjia;
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().MemberIndex_Zhuang = MemberIndex_Zhuang;
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().MemberClass = MemberClass;
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().MemberIndex = MemberIndex;
                // The same sum shown by PeiLvShow is passed as a single number; PanelD does not
                // receive the separate rate parts.
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().PeiLv = PeiLvNumA + PeiLvNumB + PeiLvNumC_A + PeiLvNumC_B + PeiLvNumC_C;
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().Coins_Our = Coins_Our;
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().Coins_Jie = Coins_Jie;
                // The list is passed by reference. This panel creates a new list on its next
                // OnEnable, so the handed-over choices stay as they were.
                transform.parent.Find("PanelD").GetComponent<MinJuEventPanelD>().DuData = DuData;
                transform.parent.Find("PanelD").gameObject.SetActive(true);
                // Hiding this panel means the next time it is shown, OnEnable clears all choices
                // and amounts.
                this.gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[129][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[130][Mainload.SetData[4]] });
        }
    }

    //关闭
    private void CloseBT()
    {
        // Closing only hides the panel, and nothing is passed to PanelD. The next OnEnable
        // discards the current choices and amounts.
        this.gameObject.SetActive(false);
    }
}
