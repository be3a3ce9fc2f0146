/*
 * Lets the player pick one of thirteen option buttons (ids 0 to 11 and 14) and apply it to one
 * member, who is chosen by ShijiaIndex, MemberClass and MemberIndex. Start runs once: it wires the
 * buttons, sizes them from Mainload.SetData[4] and sets their labels. OnEnable runs on every
 * activation, including the first one, which comes before Start. It reads the member's current
 * state id and time from one of four Mainload tables and clears any earlier choice. XingFaSelect
 * records the clicked option, and SureBT compares it with the stored state. SureBT then calls
 * FormulaData to change the state or kill the member, adjusts the relation when ShijiaIndex is 0
 * or more, queues tips, adds a story entry, refreshes the sibling PanelX and hides this panel.
 * Callers must set the three public fields before activating the panel, because OnEnableData reads
 * them at that moment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KingCityDataPanelY : MonoBehaviour
{
    /// <summary>
    /// -1 selects the Member_now or Member_qu tables, and 0 or more indexes Member_other or
    /// Member_Other_qu. Only values of 0 or more trigger RelaxChangeShiJia calls and the tips that
    /// name a Shijia. Any other negative value leaves the stored state untouched in OnEnableData.
    /// </summary>
    public int ShijiaIndex;
    /// <summary>
    /// 0 selects the first table of each pair, and any other value selects the qu tables. SureBT
    /// also adds this value into LvIndex for the story entry.
    /// </summary>
    public int MemberClass;      // 0:当前   1：曲域
    /// <summary>
    /// Row index into whichever member table ShijiaIndex and MemberClass select.
    /// </summary>
    public int MemberIndex;
    /// <summary>
    /// Kept as a string: SureBT compares it with "4" and otherwise parses it as an int, so a
    /// non-numeric value throws when the lighter or heavier branches are reached.
    /// </summary>
    string StateID_Last;    //原状态值
    /// <summary>
    /// Only read by the FenQi calculation in the state "4" branch.
    /// </summary>
    int StateTime_Last;
    /// <summary>
    /// Uses the literal string "null" as the no-selection sentinel, not a C# null. It is reset on
    /// every enable.
    /// </summary>
    string XingFaID_New;    //判罚状态值
    /// <summary>
    /// Filled from column 1 of Mainload.AllXingFaData for the chosen id.
    /// </summary>
    int XingFaTime_New;

    private void Start()
    {
        // Transform.Find returns null for a missing child, so each child name must exist or this
        // throws. There are no buttons for ids 12 and 13, so those options can never be chosen
        // here.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);      //关闭
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);        //确认
        // Each lambda passes the child's own name as the id. XingFaSelect parses that name as an
        // int index into AllXingFaData, so the child names must stay numeric.
        transform.Find("AllXingFa").Find("0").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("0"); });       //斩立决
        transform.Find("AllXingFa").Find("1").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("1"); });
        transform.Find("AllXingFa").Find("2").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("2"); });
        transform.Find("AllXingFa").Find("3").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("3"); });
        transform.Find("AllXingFa").Find("4").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("4"); });
        transform.Find("AllXingFa").Find("5").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("5"); });       //除名
        transform.Find("AllXingFa").Find("6").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("6"); });
        transform.Find("AllXingFa").Find("7").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("7"); });
        transform.Find("AllXingFa").Find("8").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("8"); });
        transform.Find("AllXingFa").Find("9").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("9"); });
        transform.Find("AllXingFa").Find("10").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("10"); });
        transform.Find("AllXingFa").Find("11").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("11"); });     //闲置
        transform.Find("AllXingFa").Find("14").GetComponent<Button>().onClick.AddListener(() => { XingFaSelect("14"); });     //特赦


        // Both of these run only once per instance, because Start is called once. Later
        // activations go through OnEnable alone.
        initSize();
        InitShow();
    }
    /// <summary>
    /// Reloads the member state and clears the choice each time the panel is shown. This keeps a
    /// choice made during an earlier opening from being confirmed against a different member.
    /// </summary>
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// Sets the same button size and font size on all thirteen options.
    /// </summary>
    void initSize()
    {



        // SetData[4] is also the column index used for every text table in this class. A value of
        // 0 gives 140x30 buttons with font size 18, and any other value gives 150x30 with font
        // size 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("AllXingFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("6").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("7").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("8").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("9").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("10").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("11").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);

            transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("AllXingFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("6").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("7").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("8").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("9").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("10").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("11").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);

            transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }


    /// <summary>
    /// Each text table is indexed as [row][SetData[4]]. Row 34 supplies the confirm label.
    /// </summary>
    void InitShow()
    {
        //1693	刑罚人员列表 
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1693][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];

        // Only the part before the first '|' is shown, so an entry "A|B" displays "A". The story
        // text in SureBT uses the same cut.
        transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[0][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[1][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[2][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[3][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[4][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[5][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[6][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[7][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[8][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[9][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[10][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[11][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[14][Mainload.SetData[4]].Split('|')[0];
    }

    /// <summary>
    /// The state and time columns differ per table: Member_now uses 15 and 18, Member_qu 11 and 13,
    /// Member_other 16 and 18, and Member_Other_qu 9 and 11. The time is parsed with int.Parse, so
    /// a non-numeric cell throws here.
    /// </summary>
    void OnEnableData()
    {
        // Clears the choice so that SureBT shows the no-selection tip until a button is clicked.
        XingFaID_New = "null";
        if (ShijiaIndex == -1)
        {
            if (MemberClass == 0)
            {
                StateID_Last = Mainload.Member_now[MemberIndex][15];
                StateTime_Last = int.Parse(Mainload.Member_now[MemberIndex][18]);
            }
            else
            {
                StateID_Last = Mainload.Member_qu[MemberIndex][11];
                StateTime_Last = int.Parse(Mainload.Member_qu[MemberIndex][13]);
            }
        }
        else if (ShijiaIndex >= 0)
        {
            if (MemberClass == 0)
            {
                StateID_Last = Mainload.Member_other[ShijiaIndex][MemberIndex][16];
                StateTime_Last = int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][18]);
            }
            else
            {
                StateID_Last = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][9];
                StateTime_Last = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][11]);
            }
        }
    }

    /// <summary>
    /// Called from OnEnable after OnEnableData, so the buttons reflect the freshly cleared choice.
    /// </summary>
    void OnEnableShow()
    {
        SelectTipShow();
    }

    /// <summary>
    /// Re-enables all thirteen buttons, then disables only the chosen one, so the current choice
    /// shows as the single non-interactable button.
    /// </summary>
    void SelectTipShow()
    {
        transform.Find("AllXingFa").Find("0").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("1").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("2").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("3").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("4").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("5").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("6").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("7").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("8").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("9").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("10").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("11").GetComponent<Button>().interactable = true;
        transform.Find("AllXingFa").Find("14").GetComponent<Button>().interactable = true;
        // Skipped when nothing is chosen. Otherwise the id doubles as the child name to find.
        if (XingFaID_New != "null")
        {
            transform.Find("AllXingFa").Find(XingFaID_New).GetComponent<Button>().interactable = false;
        }

    }


    /// <summary>
    /// 刑法选择
    /// </summary>
    void XingFaSelect(string id)
    {
        // int.Parse(id) indexes AllXingFaData, and column 1 of that row must parse as an int. The
        // button states are refreshed straight away.
        XingFaID_New = id;
        XingFaTime_New = int.Parse(Mainload.AllXingFaData[int.Parse(id)][1]);
        SelectTipShow();
    }

    /// <summary>
    /// 关闭
    /// </summary>
    void CloseBT()
    {
        // Hides the panel without applying anything. The next OnEnable discards the choice.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 确认
    /// </summary>
    void SureBT()
    {
        // Set to true by each branch that applies a change. If no branch applies one, it stays
        // false, and the ending else queues tip 370, the same tip shown when nothing is selected.
        bool cc = false;
        // Tip entries are two-item lists: a type flag ("1" here, "0" for results) and the
        // localized text.
        if (XingFaID_New == "null")
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[370][Mainload.SetData[4]] });
            return;
        }
        // When the previous state is "4", options 5 to 11 keep state 4 with a new time. Options 1
        // to 4 move to state id+4, 14 sets state 0, and 0 kills the member.
        if (StateID_Last == "4")
        {
            // Keeps state 4 but replaces its time with XingFaTime_New, then scales the time
            // difference by 40.
            if (int.Parse(XingFaID_New) >= 5 && int.Parse(XingFaID_New) <= 11)//新为除名及以下
            {
                FormulaData.MemberDataChangeForState(4, XingFaTime_New, ShijiaIndex, MemberClass, MemberIndex);
                // Example: old time 120 and new time 40 give 80/40 = 2, so the relation rises by 2
                // and tip 103 shows "2". Old 40 and new 120 give -2, so the relation falls by 2
                // and tip 144 shows the negated value "2". Old 30 and new 0 give 0.75, and the tip
                // shows "0.75".
                float FenQi = ((StateTime_Last - XingFaTime_New) / 40f);
                if (FenQi > 0)
                {
                    cc = true;
                    if (ShijiaIndex >= 0)
                    {
                        FormulaData.RelaxChangeShiJia(MemberIndex, FenQi, ShijiaIndex, MemberClass);
                        // In both tips "@" is replaced by the Shijia name from GetShijiaName and
                        // "$" by the amount.
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", FenQi.ToString()) });
                    }
                }
                else if (FenQi < 0)
                {
                    cc = true;
                    if (ShijiaIndex >= 0)
                    {
                        FormulaData.RelaxChangeShiJia(MemberIndex, FenQi, ShijiaIndex, MemberClass);
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", (-FenQi).ToString()) });
                    }
                }
            }
            else if (int.Parse(XingFaID_New) >= 1 && int.Parse(XingFaID_New) <= 4)
            {
                // Maps option 1 to state 5 through option 4 to state 8, each with time 1.
                FormulaData.MemberDataChangeForState(int.Parse(XingFaID_New) + 4, 1, ShijiaIndex, MemberClass, MemberIndex);
                cc = true;
                if (ShijiaIndex >= 0)
                {
                    // Example: option 1 gives 5-1 = 4 and option 4 gives 1. The relation is
                    // lowered by that amount.
                    int BianHua = 5 - int.Parse(XingFaID_New);
                    FormulaData.RelaxChangeShiJia(MemberIndex, -BianHua, ShijiaIndex, MemberClass);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", BianHua.ToString()) });
                }
            }
            else if (XingFaID_New == "14")//特赦
            {
                // State 0 with time 1. This is the same call as the option "14" branch below,
                // which handles a previous state other than "4".
                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, MemberClass, MemberIndex);
                cc = true;
                if (ShijiaIndex >= 0)
                {
                    // Adds 2 to TrueRandom.GetRanom(4). Here the result raises the relation, and
                    // for option "0" the same value lowers it.
                    int BianHua = TrueRandom.GetRanom(4) + 2;
                    FormulaData.RelaxChangeShiJia(MemberIndex, BianHua, ShijiaIndex, MemberClass);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", BianHua.ToString()) });
                }
            }
            else if (XingFaID_New == "0")//死刑
            {
                // Chooses the death routine with the same ShijiaIndex and MemberClass split that
                // OnEnableData uses. Only the own-house routines get the extra "4", 0, "null"
                // arguments.
                if (ShijiaIndex == -1)
                {
                    if (MemberClass == 0)
                    {
                        FormulaData.Member_now_Dead(MemberIndex, "4", 0, "null");
                    }
                    else
                    {
                        FormulaData.Member_qu_Dead(MemberIndex, "4", 0, "null");
                    }
                }
                else if (ShijiaIndex >= 0)
                {
                    if (MemberClass == 0)
                    {
                        FormulaData.Member_Other_Dead(ShijiaIndex, MemberIndex);
                    }
                    else
                    {
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, MemberIndex);
                    }
                }
                cc = true;
                // The relation change is made after the death call and still passes the same
                // MemberIndex.
                if (ShijiaIndex >= 0)
                {
                    int BianHua = TrueRandom.GetRanom(4) + 2;
                    FormulaData.RelaxChangeShiJia(MemberIndex, -BianHua, ShijiaIndex, MemberClass);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", BianHua.ToString()) });
                }
            }
        }
        else if (XingFaID_New == "14")//特赦  
        {
            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, MemberClass, MemberIndex);
            cc = true;
            if (ShijiaIndex >= 0)
            {
                int BianHua = TrueRandom.GetRanom(4) + 2;
                FormulaData.RelaxChangeShiJia(MemberIndex, BianHua, ShijiaIndex, MemberClass);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", BianHua.ToString()) });
            }
        }
        else if (XingFaID_New == "0")//死刑
        {
            if (ShijiaIndex == -1)
            {
                if (MemberClass == 0)
                {
                    FormulaData.Member_now_Dead(MemberIndex, "4", 0, "null");
                }
                else
                {
                    FormulaData.Member_qu_Dead(MemberIndex, "4", 0, "null");
                }
            }
            else if (ShijiaIndex >= 0)
            {
                if (MemberClass == 0)
                {
                    FormulaData.Member_Other_Dead(ShijiaIndex, MemberIndex);
                }
                else
                {
                    FormulaData.Member_OtherQu_Dead(ShijiaIndex, MemberIndex);
                }
            }
            cc = true;
            if (ShijiaIndex >= 0)
            {
                int BianHua = TrueRandom.GetRanom(4) + 2;
                FormulaData.RelaxChangeShiJia(MemberIndex, -BianHua, ShijiaIndex, MemberClass);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", BianHua.ToString()) });
            }
        }
        else if (int.Parse(XingFaID_New) >= 5 && int.Parse(XingFaID_New) <= 11)
        {
            FormulaData.MemberDataChangeForState(4, XingFaTime_New, ShijiaIndex, MemberClass, MemberIndex);
            cc = true;
            if (ShijiaIndex >= 0)
            {
                int BianHua = int.Parse(XingFaID_New) - 4;
                FormulaData.RelaxChangeShiJia(MemberIndex, BianHua, ShijiaIndex, MemberClass);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", BianHua.ToString()) });
            }
        }
        else if (int.Parse(XingFaID_New) < int.Parse(StateID_Last) - 4)//判刑减轻
        {
            FormulaData.MemberDataChangeForState(int.Parse(XingFaID_New) + 4, 1, ShijiaIndex, MemberClass, MemberIndex);
            cc = true;
            if (ShijiaIndex >= 0)
            {
                int BianHua = int.Parse(StateID_Last) - 4 - int.Parse(XingFaID_New);
                FormulaData.RelaxChangeShiJia(MemberIndex, -BianHua, ShijiaIndex, MemberClass);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", BianHua.ToString()) });

            }
        }
        else if (int.Parse(XingFaID_New) > int.Parse(StateID_Last) - 4)//判刑增重
        {
            FormulaData.MemberDataChangeForState(int.Parse(XingFaID_New) + 4, 1, ShijiaIndex, MemberClass, MemberIndex);
            cc = true;
            if (ShijiaIndex >= 0)
            {
                int BianHua = int.Parse(XingFaID_New) - int.Parse(StateID_Last) + 4;
                FormulaData.RelaxChangeShiJia(MemberIndex, BianHua, ShijiaIndex, MemberClass);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", BianHua.ToString()) });
            }
        }
        // Nothing below runs unless a branch applied a change. A failed case keeps the panel open
        // for another choice.
        if (cc)
        {
            // Option "14" adds no story entry. Every other applied option records story code "97"
            // labelled with the option's display text.
            if (XingFaID_New != "14")
            {
                // LvIndex is 0 or 1 for the own house (MemberClass) and 2 or 3 for another Shijia
                // (MemberClass + 2). A ShijiaIndex below -1 leaves it at 0.
                int LvIndex = 0;
                if (ShijiaIndex == -1)
                {
                    LvIndex = MemberClass;
                }
                else if (ShijiaIndex >= 0)
                {
                    LvIndex = MemberClass + 2;
                }
                FormulaData.AddMemberStory(LvIndex, ShijiaIndex, MemberIndex, "97", AllText.Text_AllXingFa[int.Parse(XingFaID_New)][Mainload.SetData[4]].Split('|')[0], "null");
            }

            // PanelX must be a sibling under the same parent and carry KingCityDataPanelX. It is
            // refreshed before this panel hides, so it shows the updated member.
            transform.parent.Find("PanelX").GetComponent<KingCityDataPanelX>().OnEnableShow();
            gameObject.SetActive(false);
        }
        else
        {
            // Reached when no branch applied a change, for example when the option matches the
            // current state.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[370][Mainload.SetData[4]] });
        }

    }
}
