/*
 * Runs a succession vote for a new ruler. When enabled, the panel slides into view and sorts clan
 * indexes into a support list and an opposition list. It then reveals one clan row at a time over
 * later frames, adding each clan's weight to the matching tally. Once both lists are shown, a
 * strictly larger support tally shows a success message and unlocks the confirm button. A tie or
 * loss computes a penalty through FormulaData and shows that instead. Confirming either hands the
 * chosen ruler to the sibling PanelM, or closes the whole event and drops it from
 * Mainload.Event_now.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelL : MonoBehaviour
{
    /// <summary>
    /// OnEnableData reads both public fields, so they must hold values before the panel is enabled;
    /// a value of -1 or below -2 matches neither branch and leaves both clan lists empty.
    /// </summary>
    public int Shijia_NewKing;//新王所属氏族，为-2则为子嗣
    public int MemberIndex_NewKing;//新王成员的MemberIndex
    /// <summary>
    /// The heir branch adds parents' clans without a Contains check, so one clan can appear more
    /// than once here; each entry gets its own row and its own addition to the tally.
    /// </summary>
    private List<int> ShijiaIndex_ZhiChi;//支持的氏族index
    private List<int> ShijiaIndex_FanDui;//反对的氏族index
    private int OldKing_MemberIndex;//退下来的老王

    /// <summary>
    /// The two show indexes count rows already revealed on each side, and ShowCD_now counts frames
    /// up to ShowCD between reveals.
    /// </summary>
    private int ZhiChiShowIndex, FanDuiShowIndex, ShowCD = 20, ShowCD_now;
    private float ZhiChiNum, FanDuiNum;
    /// <summary>
    /// 1 means the next reveal is a support row; any other value means an opposition row.
    /// </summary>
    private int ShowID;
    /// <summary>
    /// 0 while tallying, 1 after a support win, 2 after a tie or loss; SureBT acts only on 1 or 2.
    /// </summary>
    private int StateID;
    private string Sex_OldKing, Sex_NewKing;
    private GameObject PershijiaZCFD_A;
    private void Awake()
    {
        // The row prefab is loaded once and then instantiated for every clan row.
        PershijiaZCFD_A = (GameObject)Resources.Load("PershijiaZCFD");
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start runs after the first OnEnable, so the listener is added only once, even though the
        // tally is rebuilt on every enable.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }
    void OnEnable()
    {

        // The panel starts 500 units above its rest position and tweens down to 0 over 0.3
        // seconds, overshooting slightly because of OutBack.
        transform.localPosition = new Vector3(0, 500, 0);


        // The data step must run first, because the show step reads both sexes and the starting
        // tallies.
        OnEnableData();
        OnEnbaleShow();


        transform.DOLocalMoveY(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }
    private void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        ZhiChiShowIndex = 0;
        FanDuiShowIndex = 0;
        ShowCD_now = 0;
        ShowID = 1;
        // The support tally starts from FamilyData[4] rather than zero, so the family's own weight
        // is counted before any clan row appears.
        ZhiChiNum = float.Parse(Mainload.FamilyData[4]);
        FanDuiNum = 0;


        StateID = 0;
        ShijiaIndex_ZhiChi = new List<int>();
        ShijiaIndex_FanDui = new List<int>();
        //首先获取原国王
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            // The old ruler is the first Member_King entry whose field 9 has "5" after the '@' in
            // its first '|' segment; if none matches, OldKing_MemberIndex and Sex_OldKing keep
            // their values from an earlier enable.
            if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5")
            {
                Sex_OldKing = Mainload.Member_King[i][2].Split('|')[4];
                OldKing_MemberIndex = i;
                break;
            }
        }



        if (Shijia_NewKing == -2)
        {
            //如果是子嗣
            Sex_NewKing = Mainload.Member_King[MemberIndex_NewKing][2].Split('|')[4];
            //先吧子嗣的父母归为支持
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                // A spouse entry whose field 2, segment 9 equals the heir's field 0 is a parent;
                // its clan is pulled out of opposition first, so a parent's clan ends up
                // supporting even if an earlier entry had opposed it.
                if (Mainload.Member_King_qu[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex_NewKing][0] && int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]) >= 0)
                {
                    if (ShijiaIndex_FanDui.Contains(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1])))
                    {
                        ShijiaIndex_FanDui.RemoveAll(x => x == int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]));
                    }
                    ShijiaIndex_ZhiChi.Add(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]));
                }
                // Entries with status "5" or "8" push their clan into opposition only if it is not
                // placed yet, so a clan already supporting stays supporting.
                if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "5" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "8")
                {
                    if (!ShijiaIndex_ZhiChi.Contains(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1])) && !ShijiaIndex_FanDui.Contains(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1])))
                    {
                        ShijiaIndex_FanDui.Add(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]));
                    }
                }
            }
            //最后吧剩下的对王室态度和老王一样的归为支持，反之则归为反对
            for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
            {
                // Every clan index still unplaced is sorted by FormulaData, so after this loop
                // each index from 0 to ShiJia_Now.Count-1 is in at least one list.
                if (!ShijiaIndex_ZhiChi.Contains(i) && !ShijiaIndex_FanDui.Contains(i))
                {
                    if (FormulaData.IsZhiChiForNewKingShijia(i))
                    {
                        ShijiaIndex_ZhiChi.Add(i);
                    }
                    else
                    {
                        ShijiaIndex_FanDui.Add(i);
                    }
                }
            }
        }
        else if (Shijia_NewKing >= 0)
        {
            //如果是策士
            Sex_NewKing = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][2].Split('|')[4];
            //先吧新统领的氏族归为支持
            ShijiaIndex_ZhiChi.Add(Shijia_NewKing);
            //先吧他的父母归为支持
            for (int i = 0; i < Mainload.Member_Other_qu[Shijia_NewKing].Count; i++)
            {
                // Only the first matching spouse entry counts, and both paths break; a negative
                // clan index adds nothing.
                if (Mainload.Member_Other_qu[Shijia_NewKing][i][2].Split('|')[9] == Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][0])
                {
                    if (int.Parse(Mainload.Member_Other_qu[Shijia_NewKing][i][2].Split('|')[1]) < 0)
                    {
                        break;
                    }
                    ShijiaIndex_ZhiChi.Add(int.Parse(Mainload.Member_Other_qu[Shijia_NewKing][i][2].Split('|')[1]));
                    break;
                }
            }
            // Unlike the heir branch, there is no removal step here, so clans already supporting,
            // including the ruler's own clan, keep supporting.
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "5" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "8")
                {
                    if (!ShijiaIndex_ZhiChi.Contains(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1])) && !ShijiaIndex_FanDui.Contains(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1])))
                    {
                        ShijiaIndex_FanDui.Add(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]));
                    }
                }
            }
            for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
            {
                if (!ShijiaIndex_ZhiChi.Contains(i) && !ShijiaIndex_FanDui.Contains(i))
                {
                    if (FormulaData.IsZhiChiForNewKingShijia(i))
                    {
                        ShijiaIndex_ZhiChi.Add(i);
                    }
                    else
                    {
                        ShijiaIndex_FanDui.Add(i);
                    }
                }
            }
        }
    }
    private void OnEnbaleShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[880][Mainload.SetData[4]].Replace("@", ZhiChiNum.ToString());
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[881][Mainload.SetData[4]].Replace("@", FanDuiNum.ToString());

        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        // The icon child name joins both sexes with '_'; all children are hidden first, so only
        // that combination shows.
        transform.Find("IconShow").Find(Sex_OldKing + "_" + Sex_NewKing).gameObject.SetActive(true);

        for (int i = 0; i < transform.Find("AllShijia").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during the
            // loop and every old row is removed.
            Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        transform.Find("StateTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[877][Mainload.SetData[4]];

        // The button stays locked until UpdateShow reaches a verdict.
        transform.Find("SureBT").GetComponent<Button>().interactable = false;
    }
    private void UpdateShow()
    {
        // ShowCD_now climbs from 0 to 20 and resets on the next call, so one reveal happens every
        // 21 frames; with 3 support and 2 opposition clans, the five turns (S, O, S, O, S) take
        // 105 frames.
        if (ShowCD_now < ShowCD)
        {
            ShowCD_now++;
        }
        else
        {
            ShowCD_now = 0;
            //缓慢增加数值
            if (ShowID == 1)
            {
                if (ZhiChiShowIndex < ShijiaIndex_ZhiChi.Count)
                {
                    GameObject clanRow = Instantiate(PershijiaZCFD_A);
                    clanRow.transform.GetComponent<Text>().text = AllText.Text_UIA[878][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_ZhiChi[ZhiChiShowIndex], false));
                    clanRow.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
                    clanRow.transform.localScale = new Vector3(1, 1, 1);
                    // Support rows sit at x -200, 30 units apart from y -20; the third row (index
                    // 2) lands at y -80.
                    clanRow.transform.localPosition = new Vector3(-200, -20 - 30 * ZhiChiShowIndex, 0);
                    if (ShijiaIndex_ZhiChi[ZhiChiShowIndex] >= 0)
                    {
                        // The tally adds field 7 of that clan's ShiJia_Now entry.
                        ZhiChiNum += float.Parse(Mainload.ShiJia_Now[ShijiaIndex_ZhiChi[ZhiChiShowIndex]][7]);
                    }
                    transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[880][Mainload.SetData[4]].Replace("@", ZhiChiNum.ToString());
                    ZhiChiShowIndex++;
                }
                // ShowID flips even when one side has run out, so the longer list reveals only on
                // every other turn.
                ShowID = -1;
            }
            else
            {
                if (FanDuiShowIndex < ShijiaIndex_FanDui.Count)
                {
                    GameObject clanRow = Instantiate(PershijiaZCFD_A);
                    clanRow.transform.GetComponent<Text>().text = AllText.Text_UIA[879][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_FanDui[FanDuiShowIndex], false));
                    clanRow.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
                    clanRow.transform.localScale = new Vector3(1, 1, 1);
                    // Opposition rows use the same vertical spacing in a second column at x 20.
                    clanRow.transform.localPosition = new Vector3(20, -20 - 30 * FanDuiShowIndex, 0);
                    if (ShijiaIndex_FanDui[FanDuiShowIndex] >= 0)
                    {
                        FanDuiNum += float.Parse(Mainload.ShiJia_Now[ShijiaIndex_FanDui[FanDuiShowIndex]][7]);
                    }
                    transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[881][Mainload.SetData[4]].Replace("@", FanDuiNum.ToString());
                    FanDuiShowIndex++;
                }
                ShowID = 1;
            }
        }
        // This check runs every frame, so when both lists are empty the verdict appears on the
        // first Update.
        if (ZhiChiShowIndex >= ShijiaIndex_ZhiChi.Count && FanDuiShowIndex >= ShijiaIndex_FanDui.Count)
        {
            //开始启动下一个界面
            if (ZhiChiNum > FanDuiNum)
            {
                // Without the guard, the text and button would be set again on every frame.
                if (StateID != 1)
                {
                    StateID = 1;
                    transform.Find("StateTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[382][Mainload.SetData[4]];
                    transform.Find("SureBT").GetComponent<Button>().interactable = true;
                }
            }
            else
            {
                if (StateID != 2)
                {
                    StateID = 2;
                    // The StateID guard keeps RelaxChangeShiJia from being called again each
                    // frame; its result replaces the '@' in the failure message.
                    float ChangeNum = FormulaData.RelaxChangeShiJia(OldKing_MemberIndex, float.Parse(Mainload.AllShiJiaEvent_Auto[2][3]), -2, 0);
                    transform.Find("StateTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[383][Mainload.SetData[4]].Replace("@", ChangeNum.ToString());
                    transform.Find("SureBT").GetComponent<Button>().interactable = true;
                }
            }
        }
    }
    private void SureBT()
    {
        // While StateID is 0, pressing the button does nothing.
        if (StateID == 1)
        {
            // The ruler's clan and index are copied to PanelM before PanelM is activated.
            transform.parent.Find("PanelM").GetComponent<Event_20_PanelM>().Shijia_NewKing = Shijia_NewKing;
            transform.parent.Find("PanelM").GetComponent<Event_20_PanelM>().MemberIndex_NewKing = MemberIndex_NewKing;
            transform.parent.Find("PanelM").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (StateID == 2)
        {
            // The failure path restores PanelA, clears isShowPanel, hides Back, removes the first
            // entry of Event_now and closes the parent panel along with this one.
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
