/*
 * A pop-up panel lets the player pick one of 15 XingFa buttons and one of 6 ZeFa buttons for one
 * of two members named by an event record, then applies that choice to game state. On each
 * activation, OnEnableData reads a default ID pair from Mainload.AllMemberEventData, finds members
 * A and B in the Mainload member lists, and records whether each passes the status test that
 * unlocks XingFa buttons 12 and 13. XingFaID and ZeFaID are the only selection state: the select
 * handlers change them, and SelectTipShow redraws by disabling the chosen buttons. SureBT sends
 * the choice to FormulaData, with deltas measured against list counts or against the defaults
 * depending on ResultData, and then removes the event. CancelBT only returns to PanelA, and the
 * public fields must be filled before activation because OnEnable reads them immediately.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Every control is found by child name under this transform. If a child is renamed in the
/// hierarchy, Transform.Find returns null and the following GetComponent call throws at run time.
/// </summary>
public class EventGInfoPanelB : MonoBehaviour
{
    //父节点数据

    public int ZhiChi_SelectID;//议题选择项ID
    /// <summary>
    /// A value of 0 measures deltas against the list counts and passes true as the sixth
    /// Member_ChuFa argument. A value of 1 measures deltas against the default IDs and passes
    /// false. Any other value goes straight to removing the event.
    /// </summary>
    public int ResultData;//议题结果值

    /// <summary>
    /// The record is read by position. [0] holds a string whose part after '~' indexes
    /// AllMemberEventData. [3] and [4] give member A's family index ('-1' for the Member_now side)
    /// and ID, and [5] and [6] give the same for member B.
    /// </summary>
    public string[] EventG_Data;
    /// <summary>
    /// This is a row index into Mainload.Member_now. SureBT rewrites field 16 of that row and may
    /// add a member event for it.
    /// </summary>
    public int MemberIndex_Guan;//事件主角

    //原始刑罚、责罚
    private string XingFaID_Best;
    private string ZeFaID_Best;

    //选择后刑罚、责罚
    private string XingFaID;
    private string ZeFaID;

    //A成员信息
    private int MemberClass_A;
    private int ShiJiaIndex_A;
    private int memberIndex_A;
    /// <summary>
    /// This is set only when A is found in Member_now or Member_other and passes the status test.
    /// When ZhiChi_SelectID is 1 it gates XingFa buttons 12 and 13, and it stays false for members
    /// found only in a qu list.
    /// </summary>
    private bool isGuan_Dangshi;
    //B成员信息
    private int MemberClass_B;
    private int ShiJiaIndex_B;
    private int memberIndex_B;
    /// <summary>
    /// This is the same flag for member B. It gates buttons 12 and 13 when ZhiChi_SelectID is 2.
    /// </summary>
    private bool isGuan_GuanLian;

    // Use this for initialization
    void Start()
    {
        // Unity runs Start once, after the first OnEnable. That means listeners, sizes and labels
        // are set up after the first OnEnableData and SelectTipShow have already run. Later
        // activations run only OnEnable.
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);


        // Each closure passes a literal equal to the button's own child name, which becomes
        // XingFaID and is later given to Find and int.Parse. Adding a button needs a child, a line
        // here, and matching lines in initSize and InitShow.
        transform.Find("AllXingFa").Find("0").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("0"); });
        transform.Find("AllXingFa").Find("1").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("1"); });
        transform.Find("AllXingFa").Find("2").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("2"); });
        transform.Find("AllXingFa").Find("3").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("3"); });
        transform.Find("AllXingFa").Find("4").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("4"); });
        transform.Find("AllXingFa").Find("5").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("5"); });
        transform.Find("AllXingFa").Find("6").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("6"); });
        transform.Find("AllXingFa").Find("7").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("7"); });
        transform.Find("AllXingFa").Find("8").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("8"); });
        transform.Find("AllXingFa").Find("9").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("9"); });
        transform.Find("AllXingFa").Find("10").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("10"); });
        transform.Find("AllXingFa").Find("11").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("11"); });
        transform.Find("AllXingFa").Find("12").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("12"); });
        transform.Find("AllXingFa").Find("13").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("13"); });
        transform.Find("AllXingFa").Find("14").GetComponent<Button>().onClick.AddListener(delegate { XingFaSelect("14"); });

        // The six ZeFa buttons follow the same pattern, so ZeFaID stays within '0' to '5'.
        transform.Find("AllZeFa").Find("0").GetComponent<Button>().onClick.AddListener(delegate { ZeFaSelect("0"); });
        transform.Find("AllZeFa").Find("1").GetComponent<Button>().onClick.AddListener(delegate { ZeFaSelect("1"); });
        transform.Find("AllZeFa").Find("2").GetComponent<Button>().onClick.AddListener(delegate { ZeFaSelect("2"); });
        transform.Find("AllZeFa").Find("3").GetComponent<Button>().onClick.AddListener(delegate { ZeFaSelect("3"); });
        transform.Find("AllZeFa").Find("4").GetComponent<Button>().onClick.AddListener(delegate { ZeFaSelect("4"); });
        transform.Find("AllZeFa").Find("5").GetComponent<Button>().onClick.AddListener(delegate { ZeFaSelect("5"); });

        // Layout is set before labels, and both read Mainload.SetData[4] only here. A later change
        // of that value is not picked up when the panel is re-enabled.
        initSize();
        InitShow();
    }


    /// <summary>
    /// This runs on every activation, including the first one, which comes before Start.
    /// </summary>
    void OnEnable()
    {
        //弹窗动效
        transform.localScale = new Vector3(0,0,0);
        // Data must come before display, because SelectTipShow reads XingFaID, ZeFaID and the
        // status flags that OnEnableData sets.
        OnEnableData();
        OnEnableShow();
        // The panel grows from scale zero to 1 over 0.3 seconds. OutBack with overshoot 1 passes
        // slightly beyond full size before settling.
        transform.DOScale(1,0.3f).SetEase(Ease.OutBack, 1f);
    }


    void initSize()
    {

        // SetData[4] is the same value that selects the text column in InitShow. A value of 0
        // gives 140x30 buttons with size-18 text, and any other value gives 150x30 with size-16
        // text, applied alike to all 21 buttons.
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
            transform.Find("AllXingFa").Find("12").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("13").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
            transform.Find("AllZeFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);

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
            transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 18;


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
            transform.Find("AllXingFa").Find("12").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("13").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
            transform.Find("AllZeFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);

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
            transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 16;


        }




    }

    void InitShow()
    {
        // Labels come from AllText tables indexed by entry and then by SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[608][Mainload.SetData[4]];

        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[609][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[610][Mainload.SetData[4]];

        // Entries 34 and 33 label the confirm and cancel buttons.
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        // For option buttons only the text before the first '|' is shown, so 'Name|rest' displays
        // 'Name'.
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
        transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[12][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[13][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[14][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[0][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[1][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[2][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[3][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[4][Mainload.SetData[4]].Split('|')[0];
        transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[5][Mainload.SetData[4]].Split('|')[0];



    }


    void OnEnableData()
    {
        // The default pair comes from one '|'-joined string. For example, EventG_Data[0] 'a~7'
        // with ZhiChi_SelectID 2 reads AllMemberEventData[7][2], and a value '3|1' yields XingFa
        // '3' and ZeFa '1'.
        XingFaID_Best = Mainload.AllMemberEventData[int.Parse(EventG_Data[0].Split('~')[1])][ZhiChi_SelectID].Split('|')[0];
        // The same cell is split again for the part after the first '|'. A cell with no '|' throws
        // an index error here.
        ZeFaID_Best = Mainload.AllMemberEventData[int.Parse(EventG_Data[0].Split('~')[1])][ZhiChi_SelectID].Split('|')[1];

        // A default of -1 maps to the last button of its group, XingFa 14 or ZeFa 5, so the
        // strings remain valid child names and integers. For example, '-1|-1' becomes '14' and
        // '5'.
        if (XingFaID_Best == "-1")
        {
            XingFaID_Best = "14";
        }
        if (ZeFaID_Best == "-1")
        {
            ZeFaID_Best = "5";
        }

        // The selection starts at the defaults. Confirming without changes in ResultData 1
        // therefore gives zero deltas to both members.
        XingFaID = XingFaID_Best;
        ZeFaID = ZeFaID_Best;

        // Both flags are cleared on each enable because the searches below only ever set them to
        // true.
        isGuan_Dangshi = false;
        isGuan_GuanLian = false;
        //======计算A信息
        if (EventG_Data[3] == "-1")
        {
            //事家
            bool isOtherA = false;
            // When EventG_Data[3] is '-1', Member_now is searched first by comparing element 0 of
            // each row with EventG_Data[4]. The first match wins and the loop breaks.
            for (int m = 0; m < Mainload.Member_now.Count; m++)
            {
                if (EventG_Data[4] == Mainload.Member_now[m][0])
                {
                    isOtherA = true;
                    MemberClass_A = 0;
                    memberIndex_A = m;
                    ShiJiaIndex_A = -1;
                    // The status test works on field 12. It takes the text before the first '|',
                    // splits it on '@', and passes if part 0 is '5' or part 2 is not '0'. For
                    // example, '5@1@0' passes, '2@0@3' passes and '2@0@0' fails. Fewer than three
                    // parts throws, unless part 0 is '5', which short-circuits the check.
                    if (Mainload.Member_now[m][12].Split('|')[0].Split('@')[0] == "5" || Mainload.Member_now[m][12].Split('|')[0].Split('@')[2] != "0")
                    {
                        isGuan_Dangshi = true;
                    }
                    break;

                }
            }
            // Member_qu is searched only when Member_now has no match. A match there sets class 1
            // and leaves the flag false. This loop has no break, so if IDs are duplicated the last
            // matching row is kept.
            if (!isOtherA)
            {
                for (int m = 0; m < Mainload.Member_qu.Count; m++)
                {
                    if (EventG_Data[4] == Mainload.Member_qu[m][0])
                    {
                        MemberClass_A = 1;
                        memberIndex_A = m;
                        ShiJiaIndex_A = -1;

                    }
                }

            }
        }
        else
        {

            bool isOtherB = false;
            // Otherwise EventG_Data[3] is parsed as an index into Member_other and
            // Member_Other_qu, which hold one list per index. Rows there keep the status string in
            // field 9 instead of field 12 and are tested the same way.
            for (int m = 0; m < Mainload.Member_other[int.Parse(EventG_Data[3])].Count; m++)
            {
                if (EventG_Data[4] == Mainload.Member_other[int.Parse(EventG_Data[3])][m][0])
                {
                    isOtherB = true;
                    MemberClass_A = 0;
                    memberIndex_A = m;
                    ShiJiaIndex_A = int.Parse(EventG_Data[3]);
                    if (Mainload.Member_other[ShiJiaIndex_A][m][9].Split('|')[0].Split('@')[0] == "5" || Mainload.Member_other[ShiJiaIndex_A][m][9].Split('|')[0].Split('@')[2] != "0")
                    {
                        isGuan_Dangshi = true;
                    }
                    break;
                }
            }
            // The fallback is Member_Other_qu at the same family index, which gives class 1 and
            // leaves the flag unchanged.
            if (!isOtherB)
            {
                for (int m = 0; m < Mainload.Member_Other_qu[int.Parse(EventG_Data[3])].Count; m++)
                {
                    if (EventG_Data[4] == Mainload.Member_Other_qu[int.Parse(EventG_Data[3])][m][0])
                    {
                        MemberClass_A = 1;
                        memberIndex_A = m;
                        ShiJiaIndex_A = int.Parse(EventG_Data[3]);

                    }
                }
            }


        }
        //======计算B信息
        if (EventG_Data[5] == "-1")
        {
            //事家
            bool isOtherA = false;
            // Member B is located exactly like A, from EventG_Data[5] and [6]. The results are
            // written to the _B fields and isGuan_GuanLian.
            for (int m = 0; m < Mainload.Member_now.Count; m++)
            {
                if (EventG_Data[6] == Mainload.Member_now[m][0])
                {
                    isOtherA = true;
                    MemberClass_B = 0;
                    memberIndex_B = m;
                    ShiJiaIndex_B = -1;
                    if (Mainload.Member_now[m][12].Split('|')[0].Split('@')[0] == "5" || Mainload.Member_now[m][12].Split('|')[0].Split('@')[2] != "0")
                    {
                        isGuan_GuanLian = true;
                    }
                    break;
                }
            }
            if (!isOtherA)
            {
                for (int m = 0; m < Mainload.Member_qu.Count; m++)
                {
                    if (EventG_Data[6] == Mainload.Member_qu[m][0])
                    {
                        MemberClass_B = 1;
                        memberIndex_B = m;
                        ShiJiaIndex_B = -1;

                    }
                }

            }
        }
        else
        {

            bool isOtherB = false;
            for (int m = 0; m < Mainload.Member_other[int.Parse(EventG_Data[5])].Count; m++)
            {
                if (EventG_Data[6] == Mainload.Member_other[int.Parse(EventG_Data[5])][m][0])
                {
                    isOtherB = true;
                    MemberClass_B = 0;
                    memberIndex_B = m;
                    ShiJiaIndex_B = int.Parse(EventG_Data[5]);
                    if (Mainload.Member_other[ShiJiaIndex_B][m][9].Split('|')[0].Split('@')[0] == "5" || Mainload.Member_other[ShiJiaIndex_B][m][9].Split('|')[0].Split('@')[2] != "0")
                    {
                        isGuan_GuanLian = true;
                    }
                    break;
                }
            }
            if (!isOtherB)
            {
                for (int m = 0; m < Mainload.Member_Other_qu[int.Parse(EventG_Data[5])].Count; m++)
                {
                    if (EventG_Data[6] == Mainload.Member_Other_qu[int.Parse(EventG_Data[5])][m][0])
                    {
                        MemberClass_B = 1;
                        memberIndex_B = m;
                        ShiJiaIndex_B = int.Parse(EventG_Data[5]);

                    }
                }
            }


        }

        // Buttons 12 and 13 are gated on the status of whichever member is punished. OnEnable then
        // calls SelectTipShow, which applies the same rule again. Any other ZhiChi_SelectID leaves
        // them as they were.
        if (ZhiChi_SelectID == 1)
        {
            if (isGuan_Dangshi)
            {
                transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = true;
                transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = false;
                transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = false;
            }
        }
        else if (ZhiChi_SelectID == 2)
        {
            if (isGuan_GuanLian)
            {
                transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = true;
                transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = false;
                transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = false;
            }
        }


    }

    

    void OnEnableShow()
    {

        // This is the only display step on enable, because labels and sizes are set once in Start.
        SelectTipShow();

    }



    /// <summary>
    /// The current choice is shown by disabling its button, so all 21 buttons are re-enabled first
    /// on every call, except 12 and 13 when the punished party's flag is false.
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
        // ZhiChi_SelectID 1 with isGuan_Dangshi false leaves 12 and 13 disabled, and ID 2 checks
        // isGuan_GuanLian instead. Any other ID enables both buttons.
        transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = !((ZhiChi_SelectID == 1 && !isGuan_Dangshi) || (ZhiChi_SelectID == 2 && !isGuan_GuanLian));
        transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = !((ZhiChi_SelectID == 1 && !isGuan_Dangshi) || (ZhiChi_SelectID == 2 && !isGuan_GuanLian));
        transform.Find("AllXingFa").Find("14").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("0").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("1").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("2").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("3").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("4").GetComponent<Button>().interactable = true;
        transform.Find("AllZeFa").Find("5").GetComponent<Button>().interactable = true;


        // This runs after the reset, so the chosen buttons end up disabled. If a default from
        // AllMemberEventData names no child (anything outside 0–14 or 0–5 other than -1), Find
        // returns null and this line throws.
        transform.Find("AllXingFa").Find(XingFaID).GetComponent<Button>().interactable = false;
        transform.Find("AllZeFa").Find(ZeFaID).GetComponent<Button>().interactable = false;

    }


    //选择刑罚
    void XingFaSelect(string id)
    {
        // This stores the clicked child name. A disabled button cannot be clicked, so the UI never
        // re-selects the current choice or picks a locked 12 or 13.
        XingFaID = id;

        SelectTipShow();
    }


    //选择责罚
    void ZeFaSelect(string id)
    {
        // This mirrors XingFaSelect for the ZeFa group. Only ZeFaID changes, but the redraw covers
        // all 21 buttons.
        ZeFaID = id;

        SelectTipShow();
    }




    //返回父节点
    void CancelBT()
    {
        // Cancel changes no game data. It shows the sibling PanelA under the same parent and hides
        // this panel, and the next OnEnable resets the choice to the defaults.
        // Mainload.isEventGInfoPanelOpen and the event are left untouched.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }


    //确定
    void SureBT()
    {
        // ResultData 0 measures deltas against the list counts. The punished member gets the
        // choice minus the count, and the other member gets the negation. For example, if
        // AllXingFaData.Count were 15 and XingFa 3 were chosen, A would get -12 and B +12.
        if (ResultData == 0)
        {
            //更改中枢为修改后
            if (ZhiChi_SelectID == 1)
            {
                // Member_ChuFa receives A's class, family index and row together with both parsed
                // choices. Its sixth argument is true here and false in the ResultData 1 branch.
                FormulaData.Member_ChuFa(MemberClass_A, ShiJiaIndex_A, memberIndex_A, int.Parse(XingFaID), int.Parse(ZeFaID), true, true);

                // Each RelaxEventG_Shijia call takes one member's three locators plus a XingFa
                // delta and a ZeFa delta. The deltas passed for the other member are always the
                // exact negation.
                FormulaData.RelaxEventG_Shijia(ShiJiaIndex_A, memberIndex_A, MemberClass_A, int.Parse(XingFaID) - Mainload.AllXingFaData.Count, int.Parse(ZeFaID) - Mainload.AllZeFaData.Count);
                FormulaData.RelaxEventG_Shijia(ShiJiaIndex_B, memberIndex_B, MemberClass_B, Mainload.AllXingFaData.Count - int.Parse(XingFaID), Mainload.AllZeFaData.Count - int.Parse(ZeFaID));


            }
            else if (ZhiChi_SelectID == 2)
            {
                // Branch 2 punishes B instead and swaps the signs, so A receives the
                // count-minus-choice deltas.
                FormulaData.Member_ChuFa(MemberClass_B, ShiJiaIndex_B, memberIndex_B, int.Parse(XingFaID), int.Parse(ZeFaID), true, true);

                FormulaData.RelaxEventG_Shijia(ShiJiaIndex_A, memberIndex_A, MemberClass_A, Mainload.AllXingFaData.Count - int.Parse(XingFaID), Mainload.AllZeFaData.Count - int.Parse(ZeFaID));
                FormulaData.RelaxEventG_Shijia(ShiJiaIndex_B, memberIndex_B, MemberClass_B, int.Parse(XingFaID) - Mainload.AllXingFaData.Count, int.Parse(ZeFaID) - Mainload.AllZeFaData.Count);



            }
            //有概率影响事主心情
            if (TrueRandom.GetRanom(100) < 50)
            {
                // This runs when TrueRandom.GetRanom(100) returns a value below 50. It adds a
                // fixed event string for the Member_now row at MemberIndex_Guan.
                CreateMemberEvent.AddMemberEvent("6@0@null@0@1", -1, 0, MemberIndex_Guan, 0, "null", false,true);
            }
            // Field 16 of that row is rewritten by YiBaiNumChange. The change comes from
            // ShengYuChange_EventG, which here receives each choice paired with its list count,
            // and is passed as a string.
            Mainload.Member_now[MemberIndex_Guan][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_Guan][16], FormulaData.ShengYuChange_EventG(int.Parse(XingFaID), Mainload.AllXingFaData.Count, int.Parse(ZeFaID), Mainload.AllZeFaData.Count).ToString(), true);

        }

        else if (ResultData == 1)
        {
            // ResultData 1 measures deltas from the defaults instead. With default XingFa 5 and
            // choice 8, the punished member gets +3 and the other -3, and confirming the defaults
            // gives 0 to both.
            if (ZhiChi_SelectID == 1)
            {
                FormulaData.Member_ChuFa(MemberClass_A, ShiJiaIndex_A, memberIndex_A, int.Parse(XingFaID), int.Parse(ZeFaID), false, true);

                FormulaData.RelaxEventG_Shijia(ShiJiaIndex_A, memberIndex_A, MemberClass_A, int.Parse(XingFaID) - int.Parse(XingFaID_Best), int.Parse(ZeFaID) - int.Parse(ZeFaID_Best));
                FormulaData.RelaxEventG_Shijia(ShiJiaIndex_B, memberIndex_B, MemberClass_B, int.Parse(XingFaID_Best) - int.Parse(XingFaID), int.Parse(ZeFaID_Best) - int.Parse(ZeFaID));

            }

            else if (ZhiChi_SelectID == 2)
            {
                // With ZhiChi_SelectID 2 the roles swap: B is punished and takes choice minus
                // default, while A takes the negation.
                FormulaData.Member_ChuFa(MemberClass_B, ShiJiaIndex_B, memberIndex_B, int.Parse(XingFaID), int.Parse(ZeFaID), false, true);

                FormulaData.RelaxEventG_Shijia(ShiJiaIndex_A, memberIndex_A, MemberClass_A, int.Parse(XingFaID_Best) - int.Parse(XingFaID), int.Parse(ZeFaID_Best) - int.Parse(ZeFaID));
                FormulaData.RelaxEventG_Shijia(ShiJiaIndex_B, memberIndex_B, MemberClass_B, int.Parse(XingFaID) - int.Parse(XingFaID_Best), int.Parse(ZeFaID) - int.Parse(ZeFaID_Best));

            }
            // This is the same field-16 update, but ShengYuChange_EventG receives each choice
            // paired with its default. This branch adds no random member event.
            Mainload.Member_now[MemberIndex_Guan][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_Guan][16], FormulaData.ShengYuChange_EventG(int.Parse(XingFaID), int.Parse(XingFaID_Best), int.Parse(ZeFaID), int.Parse(ZeFaID_Best)).ToString(), true);

        }

        // Mainload.GEventID_Click must hold at least three '|'-separated integers, for example
        // '2|0|5', which are passed in order to RemoveEventG. This runs for every ResultData
        // value, including values other than 0 and 1.
        FormulaData.RemoveEventG(int.Parse(Mainload.GEventID_Click.Split('|')[0]), int.Parse(Mainload.GEventID_Click.Split('|')[1]), int.Parse(Mainload.GEventID_Click.Split('|')[2]));
        // This clears the open flag and hides the panel without reactivating PanelA, unlike
        // CancelBT.
        Mainload.isEventGInfoPanelOpen = false;
        gameObject.SetActive(false);

    }


}
