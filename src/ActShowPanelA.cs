/*
 * Runs a timed three-line interaction between a member A and a member B, chosen by ShowID, then
 * shows the outcome and lets the player continue. Each enable snapshots two list counts, reads B's
 * record and usually A's from the Mainload lists, and loads a matching illustration. It then
 * schedules AddText three times half a second apart and ResultShow after them. ResultShow writes
 * the line returned by a FormuAct method and schedules BTShow, which shows either a single confirm
 * button or a pair of choices. SelectBBT can re-enable the panel under a new ShowID, which
 * restarts the sequence, so callers must set the public fields before activating it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The sequence is driven by Invoke with method names as strings, so renaming AddText, ResultShow,
/// BTShow or QiangQin stops it without a compile error. Public fields are inputs set by whoever
/// opens the panel. Private fields are rebuilt on each enable, except MemberNameB and MemberNameC,
/// which can carry over from an earlier show.
/// </summary>
public class ActShowPanelA : MonoBehaviour
{
    /// <summary>
    /// Selects the whole scenario: the record SexA comes from, the three text rows, the
    /// illustration prefab, the FormuAct method that computes the result, and which buttons follow.
    /// QiangQin overwrites it (44 becomes 30, 0 and 32 become 34), so after a SelectBBT click this
    /// field no longer holds the value the caller set.
    /// </summary>
    public int ShowID;
    /// <summary>
    /// First index into Member_other and Member_Other_qu for the ShowIDs that read A from those
    /// lists. MeetNewMember_Rand treats any value of 0 or more as a family index and -2 as the king
    /// lists.
    /// </summary>
    public int ShijiaIndexA;
    /// <summary>
    /// Index of A's record in whichever list ShowID picks: Member_now, Member_qu, Member_other,
    /// Member_Other_qu, Member_King or Member_King_qu. It is also passed to most FormuAct calls.
    /// </summary>
    public int MemberIndexA;
    /// <summary>
    /// Passed unchanged to Ti_Qin, Tou_Qi_Suo_Hao and Tou_Du_An_Hai; nothing else in this class
    /// reads it.
    /// </summary>
    public List<List<int>> PropSelected;
    public int PuRenNum;
    /// <summary>
    /// Together with MemberB_ClassID, selects B's source list: -1 means the player's own lists, 0
    /// or more is a family index into Member_other or Member_Other_qu, and -2 means the king lists.
    /// OnEnableShow only matches -1 exactly, while AddText sends every negative value except -2 to
    /// the own lists. So a value such as -3 leaves SexB at "0" but still reads a name from
    /// Member_now or Member_qu.
    /// </summary>
    public int ShijiaIndexB;
    public int MemberIndexB;
    /// <summary>
    /// Selects which lists B is read from. 0 uses the main lists (Member_now, Member_other,
    /// Member_King), 1 the matching qu lists, -1 Doctor_now for CityID, and 2 MenKe_Now. Any other
    /// value leaves SexB at "0" and MemberNameB at whatever an earlier show left. It is also packed
    /// into the string key passed to several FormuAct calls.
    /// </summary>
    public int MemberB_ClassID;
    /// <summary>
    /// C's member index is used only for ShowIDs 150, 151, 152 and 45, where AddText fills the '$'
    /// marker from Member_King, Member_King_qu, Member_other or Member_Hanmen. ShijiaIndexC indexes
    /// Member_other for 152 and is also passed to Tiao_Bo and CiHun_QiuHD.
    /// </summary>
    public int MemberIndexC;
    public int ShijiaIndexC;
    /// <summary>
    /// Passed only to Ti_Qin.
    /// </summary>
    public List<int> MemberTempIndex;
    /// <summary>
    /// Passed as the last argument to Jie_Fa, Tan_he_Event, Zhi_Liao and Bao_Guan.
    /// </summary>
    public int MemberEventIndex;
    /// <summary>
    /// Decides where the panel returns when it closes. -1 is resolved in OnEnableData from the
    /// scene id. 0 is the only value for which MeetNewMember_Rand can open a meeting. 2 and 3 clear
    /// two open flags. 4 reopens a king member panel. Any other value reopens PanelA, or clears map
    /// flags for ShowID 67. It is also passed to most FormuAct calls.
    /// </summary>
    public int ActPosi;
    /// <summary>
    /// First index into Doctor_now when MemberB_ClassID is -1; it is also appended to the key
    /// passed to Zhi_Liao.
    /// </summary>
    public int CityID;
    /// <summary>
    /// D's pair of indices reaches only CiHun_QiuHD, which is called for ShowID 129.
    /// </summary>
    public int ShijiaIndexD;
    public int MemberIndexD;
    /// <summary>
    /// Counts AddText calls since the last enable: 0, 1 and 2 write TipA, TipB and TipC.
    /// OnEnableShow resets it, so a re-enabled panel starts again at TipA.
    /// </summary>
    private int showIndex;
    /// <summary>
    /// Names substituted for '@' (B) and '$' (C) in ShowText. MemberNameC is assigned only for four
    /// ShowIDs and otherwise keeps what an earlier show left, or null if none ever set it.
    /// </summary>
    private string MemberNameB;
    private string MemberNameC;
    /// <summary>
    /// The three lines for the current ShowID, each already taken from the SetData[4] column of its
    /// table. If no ShowID block matches, the previous list stays, but no AddText call is scheduled
    /// to show it.
    /// </summary>
    private List<string> ShowText;
    /// <summary>
    /// Both values are strings taken from part 4 of a '|'-split record (part 1 for Doctor_now), or
    /// assigned directly as "0", "1", "2" or "3". Both are part of the illustration prefab path,
    /// and SexA also decides the buttons in BTShow.
    /// </summary>
    private string SexA;
    private string SexB;
    /// <summary>
    /// Counts of Member_qu and Member_now taken when the panel is enabled. BTShow compares them
    /// with the live counts, and any difference forces the single confirm button for the choice
    /// ShowIDs.
    /// </summary>
    private int MemberQuNum_last;
    private int MemberNowNum_last;
    /// <summary>
    /// Runs once per component, after its first OnEnable. So on the first activation, the sequence
    /// is already scheduled and the buttons hidden before any listener is attached. Listeners are
    /// added only here, so re-enabling never adds duplicates.
    /// </summary>
    private void Start()
    {
        base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SureBT));
        base.transform.Find("SelectABT").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SelectABT));
        base.transform.Find("SelectBBT").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SelectBBT));
        // These two set only values that do not depend on ShowID, so running them once is enough.
        // A later change to SetData[4] is not applied to the font sizes or confirm label, although
        // the texts picked in OnEnableShow and BTShow do follow it.
        this.initSize();
        this.initShow();
    }
    /// <summary>
    /// Every activation restarts the show from scratch. The panel's scale is collapsed, data and
    /// texts are rebuilt, and a 0.3 s DOTween scale to 1 with OutBack easing (overshoot 1) pops the
    /// panel in.
    /// </summary>
    private void OnEnable()
    {
        // Without this reset, a panel left at scale 1 by the previous tween would animate from 1
        // to 1 and not visibly pop in.
        base.transform.localScale = new Vector3(0f, 0f, 0f);
        // OnEnableData runs first so ActPosi is resolved and the count snapshot is taken before
        // anything is scheduled, and well before ResultShow runs at 1.5 s.
        this.OnEnableData();
        this.OnEnableShow();
        base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    /// <summary>
    /// All four tips use font size 18 when SetData[4] is 0, and 16 for any other value.
    /// </summary>
    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            base.transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            base.transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            base.transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            base.transform.Find("TipD").GetComponent<Text>().fontSize = 18;
            return;
        }
        base.transform.Find("TipA").GetComponent<Text>().fontSize = 16;
        base.transform.Find("TipB").GetComponent<Text>().fontSize = 16;
        base.transform.Find("TipC").GetComponent<Text>().fontSize = 16;
        base.transform.Find("TipD").GetComponent<Text>().fontSize = 16;
    }
    private void initShow()
    {
        // Confirm button label, row 34 of Text_UIA at column SetData[4]; the two choice labels are
        // set later, in BTShow.
        base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    /// <summary>
    /// Resolves ActPosi if the caller left it open, then records the list counts BTShow will
    /// compare against.
    /// </summary>
    private void OnEnableData()
    {
        // -1 is resolved from the text before the first '|' in SceneID: "M" gives 3, "S" gives 2,
        // and any other prefix leaves -1. Example: a SceneID starting "S|" gives 2. The field is
        // overwritten, so a later enable where the caller did not reset it keeps 3 or 2 without
        // re-reading the scene.
        if (this.ActPosi == -1)
        {
            if (Mainload.SceneID.Split(new char[]
            {
                '|'
            })[0] == "M")
            {
                this.ActPosi = 3;
            }
            else if (Mainload.SceneID.Split(new char[]
            {
                '|'
            })[0] == "S")
            {
                this.ActPosi = 2;
            }
        }
        // Both counts are taken on every enable, including the one triggered by QiangQin, so each
        // show compares only against its own start.
        this.MemberQuNum_last = Mainload.Member_qu.Count;
        this.MemberNowNum_last = Mainload.Member_now.Count;
    }
    /// <summary>
    /// Builds the sequence for the current ShowID. It first resets the visible state, then reads
    /// SexB from B's record. Then one ShowID block sets SexA and ShowText and schedules the timed
    /// calls; the blocks test disjoint values, so at most one runs. Finally, the illustration for
    /// ShowID, SexA and SexB replaces whatever is under IconShow.
    /// </summary>
    private void OnEnableShow()
    {
        // A single space is written to each tip rather than an empty string. TipD keeps it until
        // ResultShow fills it.
        base.transform.Find("TipA").GetComponent<Text>().text = " ";
        base.transform.Find("TipB").GetComponent<Text>().text = " ";
        base.transform.Find("TipC").GetComponent<Text>().text = " ";
        base.transform.Find("TipD").GetComponent<Text>().text = " ";
        this.showIndex = 0;
        // The buttons stay hidden until BTShow, 2 s after enabling (ResultShow at 1.5 s plus 0.5
        // s), so the panel cannot be left or branched before the result appears.
        base.transform.Find("SureBT").gameObject.SetActive(false);
        base.transform.Find("SelectABT").gameObject.SetActive(false);
        base.transform.Find("SelectBBT").gameObject.SetActive(false);
        // Default when no branch below matches B's class and family index. It then flows unchanged
        // into the prefab name.
        this.SexB = "0";
        // Member_now stores the '|'-joined data in slot 4, while every other list here uses slot
        // 2. Part 4 of that string is read, except for Doctor_now, which uses part 1.
        if (this.MemberB_ClassID == 0)
        {
            if (this.ShijiaIndexB == -1)
            {
                this.SexB = Mainload.Member_now[this.MemberIndexB][4].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShijiaIndexB >= 0)
            {
                this.SexB = Mainload.Member_other[this.ShijiaIndexB][this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShijiaIndexB == -2)
            {
                this.SexB = Mainload.Member_King[this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[4];
            }
        }
        else if (this.MemberB_ClassID == 1)
        {
            if (this.ShijiaIndexB == -1)
            {
                this.SexB = Mainload.Member_qu[this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShijiaIndexB >= 0)
            {
                this.SexB = Mainload.Member_Other_qu[this.ShijiaIndexB][this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShijiaIndexB == -2)
            {
                this.SexB = Mainload.Member_King_qu[this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[4];
            }
        }
        else if (this.MemberB_ClassID == -1)
        {
            // Doctor_now is indexed by CityID first, so CityID must be a valid index whenever
            // MemberB_ClassID is -1.
            this.SexB = Mainload.Doctor_now[this.CityID][this.MemberIndexB][2].Split(new char[]
            {
                '|'
            })[1];
        }
        else if (this.MemberB_ClassID == 2)
        {
            this.SexB = Mainload.MenKe_Now[this.MemberIndexB][2].Split(new char[]
            {
                '|'
            })[4];
        }
        // For ShowID 0, SexA is the opposite of SexB and is not read from A's record: "0" gives
        // "1", and any other value gives "0". Example: SexB "1" gives SexA "0", and the prefab
        // becomes AllAct/0_0_1.
        if (this.ShowID == 0)
        {
            if (this.SexB == "0")
            {
                this.SexA = "1";
            }
            else
            {
                this.SexA = "0";
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[91][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[148][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
            };
            // The three AddText calls run at 0, 0.5 and 1 s and fill TipA, TipB and TipC through
            // showIndex; ResultShow follows at 1.5 s. Every block below uses the same four calls
            // and timing.
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // Same opposite-of-SexB rule as ShowID 0, but the first line also depends on it: row 94
        // when SexB is "0", row 149 otherwise.
        if (this.ShowID == 32)
        {
            if (this.SexB == "0")
            {
                this.SexA = "1";
                this.ShowText = new List<string>
                {
                    AllText.Text_JiaoHuJinDu[94][Mainload.SetData[4]],
                    AllText.Text_JiaoHuJinDu[148][Mainload.SetData[4]],
                    AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
                };
            }
            else
            {
                this.SexA = "0";
                this.ShowText = new List<string>
                {
                    AllText.Text_JiaoHuJinDu[149][Mainload.SetData[4]],
                    AllText.Text_JiaoHuJinDu[148][Mainload.SetData[4]],
                    AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
                };
            }
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // Like 32, but the first line is row 91 when SexB is "0" and row 94 otherwise; the second
        // and third lines are the same as for 0 and 32.
        if (this.ShowID == 44)
        {
            if (this.SexB == "0")
            {
                this.SexA = "1";
                this.ShowText = new List<string>
                {
                    AllText.Text_JiaoHuJinDu[91][Mainload.SetData[4]],
                    AllText.Text_JiaoHuJinDu[148][Mainload.SetData[4]],
                    AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
                };
            }
            else
            {
                this.SexA = "0";
                this.ShowText = new List<string>
                {
                    AllText.Text_JiaoHuJinDu[94][Mainload.SetData[4]],
                    AllText.Text_JiaoHuJinDu[148][Mainload.SetData[4]],
                    AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
                };
            }
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // 30 and 34 are also the IDs QiangQin switches to. Here SexA comes from A's own record, in
        // Member_Other_qu for 30 and Member_other for 34, so ShijiaIndexA and MemberIndexA must
        // point at a valid record.
        if (this.ShowID == 30)
        {
            this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
            {
                '|'
            })[4];
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[104][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[105][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[106][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 34)
        {
            this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
            {
                '|'
            })[4];
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[104][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[105][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[106][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // 130 and 131 share the opposite-of-SexB rule and all three text rows. 132 below uses the
        // same rule with row 149 as its first line.
        if (this.ShowID == 131 || this.ShowID == 130)
        {
            if (this.SexB == "0")
            {
                this.SexA = "1";
            }
            else
            {
                this.SexA = "0";
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[91][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[150][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 132)
        {
            if (this.SexB == "0")
            {
                this.SexA = "1";
            }
            else
            {
                this.SexA = "0";
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[149][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[150][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // In paired IDs like these, the lower ID reads A from Member_other and the higher from
        // Member_Other_qu, both indexed by ShijiaIndexA then MemberIndexA at slot 2. The same
        // pattern repeats for most pairs below.
        if (this.ShowID == 1 || this.ShowID == 2)
        {
            if (this.ShowID == 1)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 2)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[151][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[152][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[153][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 3 || this.ShowID == 4)
        {
            if (this.ShowID == 3)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 4)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            // The first line here comes from Text_UIA rather than Text_JiaoHuJinDu.
            this.ShowText = new List<string>
            {
                AllText.Text_UIA[648][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[155][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // 127 reads A from Member_King, possibly remapped as below; 128 reads Member_King_qu
        // directly.
        if (this.ShowID == 127 || this.ShowID == 128)
        {
            if (this.ShowID == 127)
            {
                // When the second '@' part of the first '|' part of the king record's slot 9
                // equals "5", SexA becomes "3" if slot 2 part 4 is "0", and "2" otherwise.
                // Example: with SexB "1" the prefab is AllAct/127_3_1. In all other cases SexA is
                // slot 2 part 4 unchanged.
                if (Mainload.Member_King[this.MemberIndexA][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1] == "5")
                {
                    if (Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                    {
                        '|'
                    })[4] == "0")
                    {
                        this.SexA = "3";
                    }
                    else
                    {
                        this.SexA = "2";
                    }
                }
                else
                {
                    this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                    {
                        '|'
                    })[4];
                }
            }
            else if (this.ShowID == 128)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[156][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[155][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // Six IDs share one text set and differ only in A's source: 5 Member_now (slot 4), 6
        // Member_qu, 59 Member_other, 77 Member_Other_qu, 78 Member_King and 99 Member_King_qu.
        if (this.ShowID == 5 || this.ShowID == 6 || this.ShowID == 59 || this.ShowID == 77 || this.ShowID == 78 || this.ShowID == 99)
        {
            if (this.ShowID == 5)
            {
                this.SexA = Mainload.Member_now[this.MemberIndexA][4].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 6)
            {
                this.SexA = Mainload.Member_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 59)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 77)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 78)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 99)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[157][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[158][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[159][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 7 || this.ShowID == 8)
        {
            if (this.ShowID == 7)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 8)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[160][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[161][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 9 || this.ShowID == 10)
        {
            if (this.ShowID == 9)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 10)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[162][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[163][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 11 || this.ShowID == 12)
        {
            if (this.ShowID == 11)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 12)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[164][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[165][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[166][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 13 || this.ShowID == 14)
        {
            if (this.ShowID == 13)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 14)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[167][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[165][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[166][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 15 || this.ShowID == 16)
        {
            if (this.ShowID == 15)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 16)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[168][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[165][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[166][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 17 || this.ShowID == 18)
        {
            if (this.ShowID == 17)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 18)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[169][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[545][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[546][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 19 || this.ShowID == 20)
        {
            if (this.ShowID == 19)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 20)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[171][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[170][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 21 || this.ShowID == 22)
        {
            if (this.ShowID == 21)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 22)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[172][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[173][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 23 || this.ShowID == 24)
        {
            if (this.ShowID == 23)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 24)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[174][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[173][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 25 || this.ShowID == 26)
        {
            if (this.ShowID == 25)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 26)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[175][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[176][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[177][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 27 || this.ShowID == 28)
        {
            if (this.ShowID == 27)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 28)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[178][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[176][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[177][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 36 || this.ShowID == 37)
        {
            if (this.ShowID == 36)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 37)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[181][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[180][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[177][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 38 || this.ShowID == 39)
        {
            if (this.ShowID == 38)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 39)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[183][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[180][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[177][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // 40 and 41 read the family lists through ShijiaIndexA; 109 and 110 read the king lists,
        // which ignore it. The 42, 43, 111, 112 group below splits the same way.
        if (this.ShowID == 40 || this.ShowID == 41 || this.ShowID == 109 || this.ShowID == 110)
        {
            if (this.ShowID == 40)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 41)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 109)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 110)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[184][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[185][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[186][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 42 || this.ShowID == 43 || this.ShowID == 111 || this.ShowID == 112)
        {
            if (this.ShowID == 42)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 43)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 111)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 112)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[187][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[188][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[189][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 113 || this.ShowID == 114)
        {
            if (this.ShowID == 113)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 114)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[589][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[590][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[591][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // Four sources share one text set: 33 reads Member_other, 35 Member_King, 29 Member_now at
        // slot 4, and 58 Member_King_qu.
        if (this.ShowID == 33 || this.ShowID == 35 || this.ShowID == 29 || this.ShowID == 58)
        {
            if (this.ShowID == 33)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 35)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 29)
            {
                this.SexA = Mainload.Member_now[this.MemberIndexA][4].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 58)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[190][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[191][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[192][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 60 || this.ShowID == 61)
        {
            if (this.ShowID == 60)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 61)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[196][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[197][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[198][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // These IDs, and 66, 67 and 69 below, set SexA to "0" without reading A, so their prefab
        // name depends only on ShowID and SexB.
        if (this.ShowID == 100 || this.ShowID == 101 || this.ShowID == 102 || this.ShowID == 103)
        {
            this.SexA = "0";
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[199][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[200][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[201][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 66)
        {
            this.SexA = "0";
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[202][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[203][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[204][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 67)
        {
            this.SexA = "0";
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[205][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[203][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[204][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 68 || this.ShowID == 70)
        {
            if (this.ShowID == 68)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 70)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[196][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[206][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[207][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 69)
        {
            this.SexA = "0";
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[208][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[209][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[210][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 71 || this.ShowID == 72)
        {
            if (this.ShowID == 71)
            {
                this.SexA = Mainload.Member_now[this.MemberIndexA][4].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 72)
            {
                this.SexA = Mainload.Member_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[211][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[197][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[212][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 129)
        {
            this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
            {
                '|'
            })[4];
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[596][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[597][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[598][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // In this group and the next two, the middle line is Text_UIA row 648, the same row
        // ShowIDs 3 and 4 use as their first line.
        if (this.ShowID == 134 || this.ShowID == 135 || this.ShowID == 136 || this.ShowID == 137)
        {
            if (this.ShowID == 134)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 135)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 136)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 137)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[98][Mainload.SetData[4]],
                AllText.Text_UIA[648][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[99][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 138 || this.ShowID == 139 || this.ShowID == 140 || this.ShowID == 141)
        {
            if (this.ShowID == 138)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 139)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 140)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 141)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[100][Mainload.SetData[4]],
                AllText.Text_UIA[648][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[101][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 142 || this.ShowID == 143 || this.ShowID == 144 || this.ShowID == 145)
        {
            if (this.ShowID == 142)
            {
                this.SexA = Mainload.Member_other[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 143)
            {
                this.SexA = Mainload.Member_Other_qu[this.ShijiaIndexA][this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 144)
            {
                this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            else if (this.ShowID == 145)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[102][Mainload.SetData[4]],
                AllText.Text_UIA[648][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[103][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        if (this.ShowID == 146)
        {
            this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
            {
                '|'
            })[4];
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[213][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[214][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[215][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // Like 127, except that under the "5" condition a part 4 value other than "0" or "1"
        // assigns nothing. In that case SexA keeps the value from an earlier show or stays null.
        if (this.ShowID == 147 || this.ShowID == 126)
        {
            if (this.ShowID == 147)
            {
                if (Mainload.Member_King[this.MemberIndexA][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1] == "5")
                {
                    if (Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                    {
                        '|'
                    })[4] == "0")
                    {
                        this.SexA = "3";
                    }
                    else if (Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                    {
                        '|'
                    })[4] == "1")
                    {
                        this.SexA = "2";
                    }
                }
                else
                {
                    this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                    {
                        '|'
                    })[4];
                }
            }
            else if (this.ShowID == 126)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[216][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[217][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[218][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // 149 tests the other way round from 147: "1" gives "2", and any other value gives "3".
        if (this.ShowID == 149 || this.ShowID == 125)
        {
            if (this.ShowID == 149)
            {
                if (Mainload.Member_King[this.MemberIndexA][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1] == "5")
                {
                    if (Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                    {
                        '|'
                    })[4] == "1")
                    {
                        this.SexA = "2";
                    }
                    else
                    {
                        this.SexA = "3";
                    }
                }
                else
                {
                    this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
                    {
                        '|'
                    })[4];
                }
            }
            else if (this.ShowID == 125)
            {
                this.SexA = Mainload.Member_King_qu[this.MemberIndexA][2].Split(new char[]
                {
                    '|'
                })[4];
            }
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[219][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[220][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[221][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // All four IDs read A from Member_King whatever the ShowID. What differs between them is
        // where AddText finds C's name.
        if (this.ShowID == 150 || this.ShowID == 151 || this.ShowID == 152 || this.ShowID == 45)
        {
            this.SexA = Mainload.Member_King[this.MemberIndexA][2].Split(new char[]
            {
                '|'
            })[4];
            this.ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[222][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[223][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[224][Mainload.SetData[4]]
            };
            base.Invoke("AddText", 0f);
            base.Invoke("AddText", 0.5f);
            base.Invoke("AddText", 1f);
            base.Invoke("ResultShow", 1.5f);
        }
        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and every old illustration is removed. The new one is added only after the loop, so
        // it is not touched.
        for (int i = 0; i < base.transform.Find("IconShow").childCount; i++)
        {
            UnityEngine.Object.Destroy(base.transform.Find("IconShow").GetChild(i).gameObject);
        }
        // The path is AllAct/ShowID_SexA_SexB. A resource must exist for every combination that
        // can arise; otherwise Resources.Load returns null and Instantiate throws.
        GameObject actIllustration = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>(string.Concat(new string[]
        {
            "AllAct/",
            this.ShowID.ToString(),
            "_",
            this.SexA,
            "_",
            this.SexB
        })));
        // SetParent keeps the world transform by default, so local scale and position are reset
        // afterwards to seat the illustration at IconShow's origin.
        actIllustration.transform.SetParent(base.transform.Find("IconShow"));
        actIllustration.transform.localScale = new Vector3(1f, 1f, 1f);
        actIllustration.transform.localPosition = new Vector3(0f, 0f, 0f);
    }
    /// <summary>
    /// Called three times per show by Invoke. Each call re-reads B's name as part 0 of the same
    /// record slot used for SexB, fills C's name for four ShowIDs, and writes the current line into
    /// the next tip. Because the names are read on every call, later lines reflect list changes
    /// made while the sequence runs.
    /// </summary>
    private void AddText()
    {
        if (this.MemberB_ClassID == 0)
        {
            // Unlike OnEnableShow, which needs ShijiaIndexB to be exactly -1 for the own lists,
            // here any negative value except -2 falls through to Member_now or Member_qu.
            if (this.ShijiaIndexB >= 0)
            {
                this.MemberNameB = Mainload.Member_other[this.ShijiaIndexB][this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[0];
            }
            else if (this.ShijiaIndexB == -2)
            {
                this.MemberNameB = Mainload.Member_King[this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[0];
            }
            else
            {
                this.MemberNameB = Mainload.Member_now[this.MemberIndexB][4].Split(new char[]
                {
                    '|'
                })[0];
            }
        }
        else if (this.MemberB_ClassID == 1)
        {
            if (this.ShijiaIndexB >= 0)
            {
                this.MemberNameB = Mainload.Member_Other_qu[this.ShijiaIndexB][this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[0];
            }
            else if (this.ShijiaIndexB == -2)
            {
                this.MemberNameB = Mainload.Member_King_qu[this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[0];
            }
            else
            {
                this.MemberNameB = Mainload.Member_qu[this.MemberIndexB][2].Split(new char[]
                {
                    '|'
                })[0];
            }
        }
        else if (this.MemberB_ClassID == -1)
        {
            this.MemberNameB = Mainload.Doctor_now[this.CityID][this.MemberIndexB][2].Split(new char[]
            {
                '|'
            })[0];
        }
        else if (this.MemberB_ClassID == 2)
        {
            this.MemberNameB = Mainload.MenKe_Now[this.MemberIndexB][2].Split(new char[]
            {
                '|'
            })[0];
        }
        // Only these four ShowIDs have a C. C's list follows ShowID, and ShijiaIndexC is used only
        // for 152, as the family index into Member_other.
        if (this.ShowID == 150)
        {
            this.MemberNameC = Mainload.Member_King[this.MemberIndexC][2].Split(new char[]
            {
                '|'
            })[0];
        }
        else if (this.ShowID == 151)
        {
            this.MemberNameC = Mainload.Member_King_qu[this.MemberIndexC][2].Split(new char[]
            {
                '|'
            })[0];
        }
        else if (this.ShowID == 152)
        {
            this.MemberNameC = Mainload.Member_other[this.ShijiaIndexC][this.MemberIndexC][2].Split(new char[]
            {
                '|'
            })[0];
        }
        else if (this.ShowID == 45)
        {
            this.MemberNameC = Mainload.Member_Hanmen[this.MemberIndexC][2].Split(new char[]
            {
                '|'
            })[0];
        }
        // '@' becomes B's name and '$' becomes C's name. If a name is still null, String.Replace
        // with a null replacement removes the marker instead of inserting text.
        if (this.showIndex == 0)
        {
            base.transform.Find("TipA").GetComponent<Text>().text = this.ShowText[this.showIndex].Replace("@", this.MemberNameB).Replace("$", this.MemberNameC);
        }
        else if (this.showIndex == 1)
        {
            base.transform.Find("TipB").GetComponent<Text>().text = this.ShowText[this.showIndex].Replace("@", this.MemberNameB).Replace("$", this.MemberNameC);
        }
        else if (this.showIndex == 2)
        {
            base.transform.Find("TipC").GetComponent<Text>().text = this.ShowText[this.showIndex].Replace("@", this.MemberNameB).Replace("$", this.MemberNameC);
        }
        // It increases on every call, so after the three scheduled calls it is 3 until the next
        // enable resets it.
        this.showIndex++;
    }
    /// <summary>
    /// Runs once per show, at 1.5 s. It routes the ShowID to the FormuAct method for its group,
    /// puts the returned string in TipD, and schedules BTShow. The groups match those in
    /// OnEnableShow, so every ShowID that gets texts also gets a result. After a QiangQin restart
    /// it runs again for the new ID.
    /// </summary>
    private void ResultShow()
    {
        // 130 uses Ti_Qin like the choice IDs, but BTShow does not treat it as one, so 130 always
        // ends with the confirm button.
        if (this.ShowID == 0 || this.ShowID == 131 || this.ShowID == 132 || this.ShowID == 32 || this.ShowID == 44 || this.ShowID == 130)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Ti_Qin(this.ShowID, this.PropSelected, this.MemberIndexB, this.MemberIndexA, this.ShijiaIndexA, this.MemberTempIndex);
        }
        else if (this.ShowID == 30 || this.ShowID == 34)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Qiang_Xing_Ying_Qu(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 1 || this.ShowID == 2)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Liao_Tian(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 3 || this.ShowID == 4 || this.ShowID == 127 || this.ShowID == 128)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tou_Qi_Suo_Hao(this.ShowID, this.ActPosi, this.PropSelected, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 7 || this.ShowID == 8)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Li_Jian(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 9 || this.ShowID == 10)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tiao_Bo(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA, this.ShijiaIndexC);
        }
        else if (this.ShowID == 11 || this.ShowID == 12)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bi_Wen(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 13 || this.ShowID == 14)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bi_Wu(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 15 || this.ShowID == 16)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bi_Yi(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 17 || this.ShowID == 18)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Mei_Shu_Gu_Huo(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 19 || this.ShowID == 20)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Pian_Qu_Qian_Cai(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 21 || this.ShowID == 22)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tiao_Xi_Tiao_Dou(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 23 || this.ShowID == 24)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.You_Hui_Tou_Qing(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 25 || this.ShowID == 26)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bai_Ban_Xiu_Ru(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 27 || this.ShowID == 28)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Kong_He_Qu_Cai(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 36 || this.ShowID == 37)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Che_Ma_Shang_Zhi(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 38 || this.ShowID == 39)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Chi_Shou_Shang_Zhi(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 40 || this.ShowID == 41 || this.ShowID == 109 || this.ShowID == 110)
        {
            // Tou_Du_An_Hai is the only call in this chain that also receives ShijiaIndexB
            // together with PropSelected.
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tou_Du_An_Hai(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.ShijiaIndexB, this.MemberIndexA, this.ShijiaIndexA, this.PropSelected);
        }
        else if (this.ShowID == 42 || this.ShowID == 43 || this.ShowID == 111 || this.ShowID == 112)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Wu_Shu_Zhou_Zhi(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 113 || this.ShowID == 114)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.An_Li_Jiu_He(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 60 || this.ShowID == 61 || this.ShowID == 68 || this.ShowID == 70 || this.ShowID == 71 || this.ShowID == 72)
        {
            // This call and the next three take B as one packed string: MemberIndexB and
            // MemberB_ClassID joined by '|'. Example: index 4 with class 1 gives "4|1". Zhi_Liao
            // also appends CityID, so index 4, class -1 and city 2 give "4|-1|2".
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Jie_Fa(this.ShowID, this.MemberIndexB.ToString() + "|" + this.MemberB_ClassID.ToString(), this.MemberIndexA, this.ShijiaIndexA, this.MemberEventIndex);
        }
        else if (this.ShowID == 33 || this.ShowID == 35 || this.ShowID == 29 || this.ShowID == 58)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tan_he_Event(this.ShowID, this.MemberIndexB.ToString() + "|" + this.MemberB_ClassID.ToString(), this.MemberIndexA, this.ShijiaIndexA, this.MemberEventIndex);
        }
        else if (this.ShowID == 5 || this.ShowID == 6 || this.ShowID == 59 || this.ShowID == 77 || this.ShowID == 78 || this.ShowID == 99)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Zhi_Liao(this.ShowID, this.MemberIndexB.ToString() + "|" + this.MemberB_ClassID.ToString() + "|" + this.CityID.ToString(), this.MemberIndexA, this.ShijiaIndexA, this.MemberEventIndex);
        }
        else if (this.ShowID == 100 || this.ShowID == 101 || this.ShowID == 102 || this.ShowID == 103)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bao_Guan(this.ShowID, this.MemberIndexB.ToString() + "|" + this.MemberB_ClassID.ToString(), this.MemberIndexA, this.ShijiaIndexA, this.MemberEventIndex);
        }
        else if (this.ShowID == 66)
        {
            // 66, 67 and 69 pass the global Mainload.City_XianIndex_Click instead of this panel's
            // CityID.
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.LiJian_PanJun(this.MemberB_ClassID, this.MemberIndexB, Mainload.City_XianIndex_Click);
        }
        else if (this.ShowID == 67)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.QuanXiang_PanJun(this.MemberB_ClassID, this.MemberIndexB, Mainload.City_XianIndex_Click);
        }
        else if (this.ShowID == 69)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.SaoRao_Shijia(this.ShijiaIndexA, this.MemberB_ClassID, this.MemberIndexB, Mainload.City_XianIndex_Click);
        }
        else if (this.ShowID == 129)
        {
            // The only call that uses all four member pairs, A to D.
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.CiHun_QiuHD(this.ShijiaIndexA, this.MemberIndexA, this.ShijiaIndexB, this.MemberB_ClassID, this.MemberIndexB, this.ShijiaIndexC, this.MemberIndexC, this.ShijiaIndexD, this.MemberIndexD);
        }
        else if (this.ShowID == 134 || this.ShowID == 135 || this.ShowID == 136 || this.ShowID == 137)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Yin_Shi_Zuo_Fu(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 138 || this.ShowID == 139 || this.ShowID == 140 || this.ShowID == 141)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tan_Tao_Wu_Yi(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 142 || this.ShowID == 143 || this.ShowID == 144 || this.ShowID == 145)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Jiao_Liu_Cai_Yi(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 146)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Jin_Xian_Nv_Zi(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 147 || this.ShowID == 126)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Pai_Ren_Ci_Sha(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.ShijiaIndexB, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 149 || this.ShowID == 125)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.E_Yu_Xian_Mei(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexA, this.ShijiaIndexA);
        }
        else if (this.ShowID == 150 || this.ShowID == 151 || this.ShowID == 152 || this.ShowID == 45)
        {
            base.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Jin_Xian_Chan_Yan(this.ShowID, this.ActPosi, this.MemberIndexB, this.MemberB_ClassID, this.MemberIndexC, this.ShijiaIndexC, this.MemberIndexA, this.ShijiaIndexA);
        }
        // BTShow runs 0.5 s after TipD is filled. TaskOrder_AddNum is called once per completed
        // show whatever the ShowID, so a QiangQin restart calls it a second time.
        base.Invoke("BTShow", 0.5f);
        FormulaData.TaskOrder_AddNum(30, 1);
    }
    /// <summary>
    /// Decides how the panel can be left. Only ShowIDs 0, 32, 44, 131 and 132 can offer the pair of
    /// choices. Even these fall back to the confirm button if the counts changed since enabling or
    /// SexA rules it out. Example: ShowID 0 with SexB "0" gives SexA "1" and the confirm button;
    /// with SexB "1" it gives SexA "0" and, if counts are unchanged, the pair. 44 and 132 always
    /// reach the pair when counts are unchanged.
    /// </summary>
    private void BTShow()
    {
        // On a first game, PreOrderIndex advances here once per show, and SureBT advances it again
        // when clicked.
        if (Mainload.isFirstGame)
        {
            Mainload.PreOrderIndex++;
        }
        if (this.ShowID != 0 && this.ShowID != 32 && this.ShowID != 44 && this.ShowID != 131 && this.ShowID != 132)
        {
            base.transform.Find("SureBT").gameObject.SetActive(true);
            base.transform.Find("SelectABT").gameObject.SetActive(false);
            base.transform.Find("SelectBBT").gameObject.SetActive(false);
            return;
        }
        // Compared against the snapshot from OnEnableData. Any difference in either list, up or
        // down, selects the confirm button.
        if (this.MemberQuNum_last != Mainload.Member_qu.Count || this.MemberNowNum_last != Mainload.Member_now.Count)
        {
            base.transform.Find("SureBT").gameObject.SetActive(true);
            base.transform.Find("SelectABT").gameObject.SetActive(false);
            base.transform.Find("SelectBBT").gameObject.SetActive(false);
            return;
        }
        if (this.SexA == "1" && (this.ShowID == 0 || this.ShowID == 131))
        {
            base.transform.Find("SureBT").gameObject.SetActive(true);
            base.transform.Find("SelectABT").gameObject.SetActive(false);
            base.transform.Find("SelectBBT").gameObject.SetActive(false);
            return;
        }
        if (this.SexA == "0" && this.ShowID == 32)
        {
            base.transform.Find("SureBT").gameObject.SetActive(true);
            base.transform.Find("SelectABT").gameObject.SetActive(false);
            base.transform.Find("SelectBBT").gameObject.SetActive(false);
            return;
        }
        base.transform.Find("SureBT").gameObject.SetActive(false);
        base.transform.Find("SelectABT").gameObject.SetActive(true);
        base.transform.Find("SelectBBT").gameObject.SetActive(true);
        // The choice labels are set each time the pair appears, from Text_UIA rows 629 and 630 at
        // the SetData[4] column.
        base.transform.Find("SelectABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[629][Mainload.SetData[4]];
        base.transform.Find("SelectBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[630][Mainload.SetData[4]];
    }
    /// <summary>
    /// First choice: closes the panel and returns to the place ActPosi names. Unlike SureBT, it
    /// never tries MeetNewMember_Rand. For ActPosi 4 it only activates the king panel, without
    /// setting isCanVisit or calling updateAll.
    /// </summary>
    private void SelectABT()
    {
        if (this.ActPosi == 2 || this.ActPosi == 3)
        {
            Mainload.isQMemberNowQuPanelOpen = false;
            Mainload.isMemberMeetPanelOpen = false;
        }
        else if (this.ActPosi == 4)
        {
            // The part of KingClick before the first '|' picks the panel: "0" opens
            // PerMemberKingPanel and "1" opens PerMemberKingQuPanel. With any other value neither
            // opens, but this panel still closes.
            if (Mainload.KingClick.Split(new char[]
            {
                '|'
            })[0] == "0")
            {
                base.transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(true);
            }
            else if (Mainload.KingClick.Split(new char[]
            {
                '|'
            })[0] == "1")
            {
                base.transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            base.transform.parent.Find("PanelA").gameObject.SetActive(true);
        }
        base.gameObject.SetActive(false);
    }
    /// <summary>
    /// Second choice: for 0, 32 and 44 it schedules QiangQin in 0.1 s and deactivates the panel, so
    /// QiangQin's SetActive(true) triggers a fresh OnEnable. 131 and 132 can also show this button,
    /// but for them the click does nothing and the panel stays open.
    /// </summary>
    private void SelectBBT()
    {
        if (this.ShowID == 0 || this.ShowID == 32 || this.ShowID == 44)
        {
            base.Invoke("QiangQin", 0.1f);
            base.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 44 becomes 30, and both 0 and 32 become 34. Reactivation reruns OnEnable with the new ID:
    /// SexA is read from A's own record, the counts are re-snapshotted, and Qiang_Xing_Ying_Qu
    /// provides the result. Since 30 and 34 are not choice IDs, BTShow then offers only the confirm
    /// button. ActPosi is not reset, so the return path is unchanged.
    /// </summary>
    private void QiangQin()
    {
        if (this.ShowID == 44)
        {
            this.ShowID = 30;
        }
        else
        {
            this.ShowID = 34;
        }
        base.gameObject.SetActive(true);
    }
    /// <summary>
    /// Confirm: advances PreOrderIndex on a first game, then decides where to return. ActPosi 2 and
    /// 3 clear two open flags and skip the random meeting. For every other position,
    /// MeetNewMember_Rand is tried first; if it opens the meeting panel, none of the return
    /// navigation below runs. This panel deactivates in every case.
    /// </summary>
    private void SureBT()
    {
        if (Mainload.isFirstGame)
        {
            Mainload.PreOrderIndex++;
        }
        if (this.ActPosi == 2 || this.ActPosi == 3)
        {
            Mainload.isQMemberNowQuPanelOpen = false;
            Mainload.isMemberMeetPanelOpen = false;
        }
        else
        {
            // MeetNewMember_Rand returns false straight away unless ActPosi is 0, so for ActPosi 4
            // and other values only the return path below runs.
            if (!this.MeetNewMember_Rand())
            {
                if (this.ActPosi == 4)
                {
                    // For 130, 147 and 126, the two king flags are cleared instead of reopening a
                    // king panel.
                    if (this.ShowID == 130 || this.ShowID == 147 || this.ShowID == 126)
                    {
                        Mainload.isKingPostMeetPanelOpen = false;
                        Mainload.isKingMemberPanelOpen = false;
                    }
                    else
                    {
                        // PanelH is reactivated and refreshed only when isKingMemberPanelOpen is
                        // set. The per-member panel below is handled separately, so both can end
                        // up open.
                        if (Mainload.isKingMemberPanelOpen)
                        {
                            base.transform.parent.Find("PanelH").gameObject.SetActive(true);
                            base.transform.parent.Find("PanelH").GetComponent<KingMemberPanelH>().KingMemberQuChildShow();
                        }
                        if (Mainload.KingClick.Split(new char[]
                        {
                            '|'
                        })[0] == "0")
                        {
                            // isCanVisit is set and updateAll is called before the panel is
                            // activated; the same order is used for the qu panel below.
                            base.transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = true;
                            base.transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
                            base.transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(true);
                        }
                        else if (Mainload.KingClick.Split(new char[]
                        {
                            '|'
                        })[0] == "1")
                        {
                            base.transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = true;
                            base.transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().updateAll();
                            base.transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(true);
                        }
                    }
                }
                else if (this.ShowID == 67)
                {
                    // Reached only when ActPosi is not 2, 3 or 4 and no meeting opened. For ShowID
                    // 67 the two map flags are cleared instead of reopening PanelA.
                    Mainload.isCityXianNoShouPanelOpen = false;
                    Mainload.isMapPanelOpen = false;
                }
                else
                {
                    base.transform.parent.Find("PanelA").gameObject.SetActive(true);
                }
            }
        }
        base.gameObject.SetActive(false);
    }
    /// <summary>
    /// May open the MeetNewMemberRand panel for a member of A's family after the show. It only
    /// tries when ActPosi is 0 and GetRanom(100) is below 15. Then GetRanom(2) picks the main list
    /// on 0 and the qu list otherwise, and one random index is drawn. That single candidate must
    /// pass the numeric checks; if it fails, the method returns false without retrying.
    /// </summary>
    private bool MeetNewMember_Rand()
    {
        bool result = false;
        // The && short-circuits, so no random number is drawn when ActPosi is not 0.
        if (this.ActPosi == 0 && TrueRandom.GetRanom(100) < 15)
        {
            // ShijiaIndexA of 0 or more uses that family's two lists, and -2 uses the king lists.
            // Any other value makes no attempt and returns false.
            if (this.ShijiaIndexA >= 0)
            {
                if (TrueRandom.GetRanom(2) == 0)
                {
                    // The Count check stops GetRanom being asked for an index into an empty list;
                    // an empty list simply gives false.
                    if (Mainload.Member_other[this.ShijiaIndexA].Count > 0)
                    {
                        int candidateIndex = TrueRandom.GetRanom(Mainload.Member_other[this.ShijiaIndexA].Count);
                        // Slot 3, parsed as int, must be at least OldFenjie[0], and slot 15,
                        // parsed as float, must be exactly 0. int.Parse and float.Parse throw on
                        // non-numeric text, so both slots must hold numbers.
                        if (int.Parse(Mainload.Member_other[this.ShijiaIndexA][candidateIndex][3]) >= Mainload.OldFenjie[0] && float.Parse(Mainload.Member_other[this.ShijiaIndexA][candidateIndex][15]) == 0f)
                        {
                            result = true;
                            // The three meeting fields are set before the panel is activated.
                            // MemberClass_Meet is 0 for a main-list candidate and 1 for a qu-list
                            // candidate below.
                            base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().ShijiaIndex_Meet = this.ShijiaIndexA;
                            base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().MemberIndex_Meet = candidateIndex;
                            base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().MemberClass_Meet = 0;
                            base.transform.parent.Find("MeetNewMemberRand").gameObject.SetActive(true);
                        }
                    }
                }
                else if (Mainload.Member_Other_qu[this.ShijiaIndexA].Count > 0)
                {
                    int quCandidateIndex = TrueRandom.GetRanom(Mainload.Member_Other_qu[this.ShijiaIndexA].Count);
                    // qu candidates only need slot 12 to equal 0; there is no slot 3 threshold.
                    if (float.Parse(Mainload.Member_Other_qu[this.ShijiaIndexA][quCandidateIndex][12]) == 0f)
                    {
                        result = true;
                        base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().ShijiaIndex_Meet = this.ShijiaIndexA;
                        base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().MemberIndex_Meet = quCandidateIndex;
                        base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().MemberClass_Meet = 1;
                        base.transform.parent.Find("MeetNewMemberRand").gameObject.SetActive(true);
                    }
                }
            }
            else if (this.ShijiaIndexA == -2)
            {
                if (TrueRandom.GetRanom(2) == 0)
                {
                    if (Mainload.Member_King.Count > 0)
                    {
                        int kingCandidateIndex = TrueRandom.GetRanom(Mainload.Member_King.Count);
                        // King records use the same slot 3 threshold but test slot 14, not slot
                        // 15, for zero.
                        if (int.Parse(Mainload.Member_King[kingCandidateIndex][3]) >= Mainload.OldFenjie[0] && float.Parse(Mainload.Member_King[kingCandidateIndex][14]) == 0f)
                        {
                            result = true;
                            // For the king lists, ShijiaIndex_Meet receives -2, the same marker
                            // ShijiaIndexA carried.
                            base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().ShijiaIndex_Meet = this.ShijiaIndexA;
                            base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().MemberIndex_Meet = kingCandidateIndex;
                            base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().MemberClass_Meet = 0;
                            base.transform.parent.Find("MeetNewMemberRand").gameObject.SetActive(true);
                        }
                    }
                }
                else if (Mainload.Member_King_qu.Count > 0)
                {
                    int kingQuCandidateIndex = TrueRandom.GetRanom(Mainload.Member_King_qu.Count);
                    if (float.Parse(Mainload.Member_King_qu[kingQuCandidateIndex][12]) == 0f)
                    {
                        result = true;
                        base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().ShijiaIndex_Meet = this.ShijiaIndexA;
                        base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().MemberIndex_Meet = kingQuCandidateIndex;
                        base.transform.parent.Find("MeetNewMemberRand").GetComponent<MeetNewMemberRand>().MemberClass_Meet = 1;
                        base.transform.parent.Find("MeetNewMemberRand").gameObject.SetActive(true);
                    }
                }
            }
        }
        // True only when a candidate passed and the meeting panel was activated; SureBT then skips
        // its own navigation.
        return result;
    }
}
