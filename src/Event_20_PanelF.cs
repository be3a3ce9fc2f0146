/*
 * Drives a timed popup for the event at the head of Mainload.Event_now. Each time the object is
 * enabled, OnEnableData decodes the event record and member tables to find the participant's name,
 * two sex codes, an icon id and three tip strings, all chosen by ShiajiaEventID. OnEnableShow then
 * builds the matching prefab and uses Invoke to schedule the tips, the result and the confirm
 * button. ResultShow applies the event's effects through FormuAct and FormulaData and writes the
 * outcome line, and SureBT removes the event from the queue and hides the panels. The public
 * fields are read as soon as the object is enabled, so they must already hold the current event's
 * values before activation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

/// <summary>
/// Panel component re-entered once per queued event by toggling its active state; all work happens
/// from OnEnable, and the Start hook only wires the button and its label.
/// </summary>
public class Event_20_PanelF : MonoBehaviour
{


    /// <summary>
    /// Selects one branch in OnEnableData and one in ResultShow. Only the ids tested in those two
    /// chains get tips, an icon or a result.
    /// </summary>
    public int ShiajiaEventID;//这是与时假事件相对应的ID

    /// <summary>
    /// Table selector for the participant: -1 uses Member_now or Member_qu, -2 uses Member_King or
    /// Member_King_qu, and 0 or more indexes into Member_other or Member_Other_qu. It is only
    /// consulted when MemberClass is not -1.
    /// </summary>
    public int ShijiaIndex;
    /// <summary>
    /// -1 makes the participant a Doctor_now row keyed by PanelO's CityID. 0 picks the first table
    /// of the pair chosen by ShijiaIndex, and 1 picks the "_qu" table.
    /// </summary>
    public int MemberClass;
    /// <summary>
    /// Row of the participant in the chosen table. A negative value skips the participant lookup,
    /// and SexB is then taken from field 2 of the event record instead.
    /// </summary>
    public int memberIndex;
    /// <summary>
    /// Passed only to Zhi_Liao and Bao_Guan in ResultShow.
    /// </summary>
    public int EventIndex;
    public int GuoCeID;

    /// <summary>
    /// Three localized lines revealed in order into TipA, TipB and TipC. Each '@' in them is
    /// replaced with MemberName_CanYu.
    /// </summary>
    List<string> AllTipText;
    /// <summary>
    /// Counts TipTextShow calls so that each call fills the next tip label. It is reset both when
    /// data loads and after the result is shown.
    /// </summary>
    int TipShowIndex;
    /// <summary>
    /// Participant name used for the '@' placeholder in the tips; it is only set when memberIndex
    /// is 0 or more.
    /// </summary>
    string MemberName_CanYu;
    /// <summary>
    /// SexA, SexB and IconID together form the prefab path built in OnEnableShow, so any change to
    /// how they are derived changes which resource is loaded.
    /// </summary>
    string SexA;
    string SexB;
    string IconID;
    /// <summary>
    /// The A side of the event is decoded from field 1 of Mainload.Event_now[0][1], in the form
    /// "shijia@class@id".
    /// </summary>
    int ShijiaIndexA;
    int MemberClassA;
    string MemberIDA;
    /// <summary>
    /// Row index resolved from MemberIDA by FormulaData.GetMemberName_MemberIndex. Most ResultShow
    /// calls pass it as the A member.
    /// </summary>
    int MemberIndexA;
    string MembernameA;
    // Start is called before the first frame update
    void Start()
    {

        // In Unity, Start runs once after the first OnEnable, so the listener is added a single
        // time even though the panel is enabled repeatedly.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    /// <summary>
    /// Runs on every activation. Data must load before the show step, because the show step builds
    /// the prefab path from SexA, SexB and IconID.
    /// </summary>
    private void OnEnable()
    {
        // Starting at zero scale lets the tween below grow the panel to full size.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        // Scales to 1 over 0.3 seconds with an OutBack ease, which overshoots slightly before
        // settling.
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1);
    }
    void InitShow()
    {
        // Every text lookup in this class indexes the localized table by row, then by the language
        // column Mainload.SetData[4].
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // Reset so that the first scheduled TipTextShow fills TipA and not a later label.
        TipShowIndex = 0;
        // Resolves the participant's name and sex from whichever table ShijiaIndex and MemberClass
        // select. Combinations that match no branch leave both values unchanged.
        if (memberIndex >= 0)
        {
            if (MemberClass == -1)
            {
                // Doctor rows keep a '|' list in field 2, with the name in part 0 and the sex in
                // part 1. Member rows keep the sex in part 4 instead.
                MemberName_CanYu = Mainload.Doctor_now[transform.parent.Find("PanelO").GetComponent<Event_20_PanelO>().CityID][memberIndex][2].Split('|')[0];
                SexB = Mainload.Doctor_now[transform.parent.Find("PanelO").GetComponent<Event_20_PanelO>().CityID][memberIndex][2].Split('|')[1];
            }
            else if (ShijiaIndex == -1)
            {
                if (MemberClass == 0)
                {

                    // Member_now stores the '|' list in field 4, while every other member table
                    // shown here uses field 2.
                    MemberName_CanYu = Mainload.Member_now[memberIndex][4].Split('|')[0];
                    SexB = Mainload.Member_now[memberIndex][4].Split('|')[4];
                }
                else if (MemberClass == 1)
                {
                    // Same layout as the Member_other tables: the name is part 0 and the sex is
                    // part 4 of field 2.
                    MemberName_CanYu = Mainload.Member_qu[memberIndex][2].Split('|')[0];
                    SexB = Mainload.Member_qu[memberIndex][2].Split('|')[4];
                }
            }
            else if (ShijiaIndex == -2)
            {
                if (MemberClass == 0)
                {

                    MemberName_CanYu = Mainload.Member_King[memberIndex][2].Split('|')[0];
                    SexB = Mainload.Member_King[memberIndex][2].Split('|')[4];
                }
                else if (MemberClass == 1)
                {
                    MemberName_CanYu = Mainload.Member_King_qu[memberIndex][2].Split('|')[0];
                    SexB = Mainload.Member_King_qu[memberIndex][2].Split('|')[4];
                }
            }
            else if (ShijiaIndex >= 0)
            {
                if (MemberClass == 0)
                {
                    MemberName_CanYu = Mainload.Member_other[ShijiaIndex][memberIndex][2].Split('|')[0];
                    SexB = Mainload.Member_other[ShijiaIndex][memberIndex][2].Split('|')[4];
                }
                else if (MemberClass == 1)
                {
                    MemberName_CanYu = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][2].Split('|')[0];
                    SexB = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][2].Split('|')[4];
                }
            }
        }
        else
        {
            // With no participant row, the sex comes from field 2 of the event record, in the form
            // "x@y@z" (table, class, id), unless that field is the literal "null". For example
            // "3@0@K9" reads Member_other[3] at the row FormulaData.Get_Memberindex returns for id
            // "K9".
            if (Mainload.Event_now[0][1].Split('|')[2] != "null")
            {
                int x = int.Parse(Mainload.Event_now[0][1].Split('|')[2].Split('@')[0]);
                int y = int.Parse(Mainload.Event_now[0][1].Split('|')[2].Split('@')[1]);
                string z = Mainload.Event_now[0][1].Split('|')[2].Split('@')[2];
                // Turns the stored id into the current row index, so the row is found even if the
                // list order has changed since the event was queued.
                int _ChangeIndex = FormulaData.Get_Memberindex(x, y, z);
                // x and y follow the same -1, -2, 0-or-more and 0/1 convention as ShijiaIndex and
                // MemberClass.
                if (x == -1)
                {
                    if (y == 0)
                    {
                        SexB = Mainload.Member_now[_ChangeIndex][4].Split('|')[4];
                    }
                    else if (y == 1)
                    {
                        SexB = Mainload.Member_qu[_ChangeIndex][2].Split('|')[4];
                    }
                }
                else if (x == -2)
                {
                    if (y == 0)
                    {
                        SexB = Mainload.Member_King[_ChangeIndex][2].Split('|')[4];
                    }
                    else if (y == 1)
                    {
                        SexB = Mainload.Member_King_qu[_ChangeIndex][2].Split('|')[4];
                    }
                }
                else if (x >= 0)
                {
                    if (y == 0)
                    {
                        SexB = Mainload.Member_other[x][_ChangeIndex][2].Split('|')[4];
                    }
                    else if (y == 1)
                    {
                        SexB = Mainload.Member_Other_qu[x][_ChangeIndex][2].Split('|')[4];
                    }
                }
            }

        }


        // The A side is always decoded, whatever memberIndex is. A malformed field 1 makes
        // int.Parse throw here.
        ShijiaIndexA = int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[0]);
        MemberClassA = int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[1]);
        MemberIDA = Mainload.Event_now[0][1].Split('|')[1].Split('@')[2];
        // The returned list holds the name at position 0 and the row index as text at position 1.
        List<string> t = FormulaData.GetMemberName_MemberIndex(ShijiaIndexA, MemberIDA);
        MemberIndexA = int.Parse(t[1]);
        MembernameA = t[0];
        // Same table selection as the participant branch, applied to the A-side values, and
        // storing only the sex.
        if (ShijiaIndexA == -1)
        {
            if (MemberClassA == 0)
            {
                SexA = Mainload.Member_now[MemberIndexA][4].Split('|')[4];
            }
            else if (MemberClassA == 1)
            {
                SexA = Mainload.Member_qu[MemberIndexA][2].Split('|')[4];
            }
        }
        else if (ShijiaIndexA == -2)
        {
            if (MemberClassA == 0)
            {
                SexA = Mainload.Member_King[MemberIndexA][2].Split('|')[4];
            }
            else if (MemberClassA == 1)
            {
                SexA = Mainload.Member_King_qu[MemberIndexA][2].Split('|')[4];
            }
        }
        else if (ShijiaIndexA >= 0)
        {
            if (MemberClassA == 0)
            {
                SexA = Mainload.Member_other[ShijiaIndexA][MemberIndexA][2].Split('|')[4];
            }
            else if (MemberClassA == 1)
            {
                SexA = Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][2].Split('|')[4];
            }
        }



        // These branches run after the table lookups on purpose: where they assign "1" they
        // override the looked-up sex, so the prefab for that event uses a fixed sex regardless of
        // the members involved.
        if (ShiajiaEventID == 0 || ShiajiaEventID == 46)//大婚|皇后大婚
        {
            SexA = "1";
            SexB = "1";
            IconID = "0";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[21][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[22][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[23][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 3)//纳妃、纳夫、娶B
        {
            // Only SexA is forced here, so the prefab still varies with the participant's sex from
            // SexB.
            SexA = "1";
            IconID = "1";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[179][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[193][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[192][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 4)//召见予以册封（包括特殊事件）
        {
            // Neither sex is overridden, so both looked-up values reach the prefab path.
            IconID = "2";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[385][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[386][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[387][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 5 || ShiajiaEventID == 6)//年皇帝婚宴|正常婚宴
        {
            // Ids 5 and 6 share the icon and tips; they only diverge in ResultShow.
            SexA = "1";
            SexB = "1";
            IconID = "3";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[390][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[391][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[392][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 8)//默认婚姻状态
        {
            IconID = "19";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[466][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[467][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[468][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 10)//提高亲近度事件  提高宠幸
        {
            IconID = "4";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[395][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[396][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[397][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 11)//发脾气
        {
            IconID = "5";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[400][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[401][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[402][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 12)//社交活动
        {
            IconID = "6";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[404][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[405][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[406][Mainload.SetData[4]] };
        }
        else if ((ShiajiaEventID == 18))//招摇计
        {
            // Ids 18, 14, 15 and 16 all force both sexes. The 14, 15 and 16 branches share tip row
            // 35 as their middle line.
            SexA = "1";
            SexB = "1";
            IconID = "7";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[29][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[30][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[31][Mainload.SetData[4]] };
        }
        else if ((ShiajiaEventID == 14))//商登漪计
        {
            SexA = "1";
            SexB = "1";
            IconID = "8";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[32][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[35][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[36][Mainload.SetData[4]] };
        }
        else if ((ShiajiaEventID == 15))//商聚宴计
        {
            SexA = "1";
            SexB = "1";
            IconID = "9";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[33][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[35][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[37][Mainload.SetData[4]] };
        }
        else if ((ShiajiaEventID == 16))//侍荟计
        {
            SexA = "1";
            SexB = "1";
            IconID = "10";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[34][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[35][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[38][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 25)//  宣召侍寝
        {
            // Only SexB is forced, so the A side's sex still selects the prefab.
            SexB = "1";
            IconID = "11";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[41][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[43][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[45][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 27)//切磋武艺/文学/商战随机内容
        {
            // Sub-field 1 of field 3 of the event record picks the variant: "0", "1" and "2" give
            // icons "12_0", "12_1" and "12_2" and middle tips 412, 413 and 414. The first and last
            // tips are shared.
            string GJWriteWere = Mainload.Event_now[0][1].Split('|')[3].Split('@')[1];
            if (GJWriteWere == "0")
            {
                IconID = "12_0";
                AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[411][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[412][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[415][Mainload.SetData[4]] };
            }
            else if (GJWriteWere == "1")
            {
                IconID = "12_1";
                AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[411][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[413][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[415][Mainload.SetData[4]] };
            }
            else if (GJWriteWere == "2")
            {
                IconID = "12_2";
                AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[411][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[414][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[415][Mainload.SetData[4]] };
            }
        }
        else if (ShiajiaEventID == 35)//拟定谥
        {
            IconID = "13";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[418][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[419][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[420][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 36)//谈尚古词  
        {
            IconID = "14";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[423][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[424][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[425][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 37)//先意改 
        {
            IconID = "15";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[428][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[429][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[430][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 41)//医疗互动
        {
            IconID = "16";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[157][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[158][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[159][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 45)//包馆
        {
            IconID = "17";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[199][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[200][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[201][Mainload.SetData[4]] };

        }
        else if (ShiajiaEventID == 52)//任命太子
        {
            // Ids 52 and 54 take SexA from the first Member_King row whose field 9, part 0,
            // sub-field 1 equals "5". The break stops at that first match, and if no row matches,
            // SexA keeps the A-side value.
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5")
                {
                    SexA = Mainload.Member_King[i][2].Split('|')[4];
                    break;
                }
            }
            // Ids 52 and 54 share icon "18" and final tip 435; only their first two tips differ.
            IconID = "18";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[433][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[434][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[435][Mainload.SetData[4]] };
        }
        else if (ShiajiaEventID == 54)//迎长公主回朝
        {
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5")
                {
                    SexA = Mainload.Member_King[i][2].Split('|')[4];
                    break;
                }
            }
            IconID = "18";
            AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[438][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[439][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[435][Mainload.SetData[4]] };
        }
    }

    /// <summary>
    /// Rebuilds the visual for this enable and lays out the reveal timeline. OnEnableData must have
    /// run first.
    /// </summary>
    void OnEnableShow()
    {
        // Unity's Destroy is deferred to the end of the frame, so childCount stays fixed during
        // this loop and every previous icon is removed, even though the new one is parented
        // alongside them for the rest of the frame.
        for (int i = 0; i < transform.Find("ShowIcon").childCount; i++)
        {
            Destroy(transform.Find("ShowIcon").GetChild(i).gameObject);
        }
        // For example SexB "0", SexA "1" and IconID "3" load "AllActForShijiaEventAuto/0_1_3". A
        // prefab has to exist under Resources for every combination the data can produce.
        GameObject mm = Instantiate(Resources.Load("AllActForShijiaEventAuto/" + SexB + "_" + SexA + "_" + IconID)) as GameObject;
        // SetParent keeps the world transform by default, so scale and position are reset next to
        // sit the icon at ShowIcon's origin.
        mm.transform.SetParent(transform.Find("ShowIcon"));
        mm.transform.localScale = new Vector3(1, 1, 1);
        mm.transform.localPosition = new Vector3(0, 0, 0);

        // Hides every output before the timed reveal, so nothing left over from the previous event
        // is visible.
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // Timeline: TipA at 0 seconds, TipB at 0.5, TipC at 1, the result into TipD at 1.5 and the
        // confirm button at 2. The three TipTextShow calls rely on TipShowIndex to advance between
        // them.
        Invoke("TipTextShow", 0);
        Invoke("TipTextShow", 0.5f);
        Invoke("TipTextShow", 1);
        Invoke("ResultShow", 1.5f);
        Invoke("ShowBT", 2);
    }
    /// <summary>
    /// Each call fills the label chosen by TipShowIndex and then advances it. Calls past index 2
    /// only increment the counter.
    /// </summary>
    void TipTextShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            // The verbatim @"@" is just the single character '@', which is the name placeholder in
            // the tip text.
            transform.Find("TipA").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace(@"@", MemberName_CanYu);
        }
        else if (TipShowIndex == 1)
        {

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace(@"@", MemberName_CanYu);
        }
        else if (TipShowIndex == 2)
        {

            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace(@"@", MemberName_CanYu);
        }
        TipShowIndex++;
    }




    /// <summary>
    /// Runs once per enable, 1.5 seconds in, so every reward and stat change below is applied
    /// exactly once for each time the panel is shown.
    /// </summary>
    void ResultShow()
    {
        // TipD is always shown, even for an id with no branch below, in which case its text is
        // left from earlier.
        transform.Find("TipD").gameObject.SetActive(true);
        // Ids 0 and 46 are resolved by FormuAct.PingXi_Tanhe between the A member and the B member
        // from field 2 of the record.
        if (ShiajiaEventID == 0 || ShiajiaEventID == 46)//大婚||继续大婚
        {



            // Field 2 has the same "shijia@class@id" layout that OnEnableData reads.
            int ShiJiaIndexB = int.Parse(Mainload.Event_now[0][1].Split('|')[2].Split('@')[0]);
            int MemberClassB = int.Parse(Mainload.Event_now[0][1].Split('|')[2].Split('@')[1]);
            string MemberIDB = Mainload.Event_now[0][1].Split('|')[2].Split('@')[2];
            int MemberIndexB = FormulaData.Get_Memberindex(ShiJiaIndexB, MemberClassB, MemberIDB);
            // Only element 1 of the split field 3 is passed on.
            string[] cishuA = Mainload.Event_now[0][1].Split('|')[3].Split('@');

            // Result lists from FormuAct carry a success flag "1" at position 0 and the display
            // text at position 1.
            List<string> mm = FormuAct.PingXi_Tanhe(ShijiaIndexA, 0, MemberIndexA, ShiJiaIndexB, MemberIndexB, cishuA[1]);
            if (mm[0] == "1")//成功
            {
                // The status reward only applies when the A side is in a Member_other table, that
                // is, when its index is 0 or more.
                if (ShijiaIndexA >= 0)//嫔妃或者其他|通过大婚势力变化
                {
                    // The AllShiJiaEvent_Auto row for the id holds: [0], an integer family change
                    // for FamilyLvSW; [1], whose part 0 is the float passed to RelaxChangeShiJia;
                    // and [2], whose part 1 is the integer added to CGNum[1].
                    float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
                    FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
                    // The change returned by RelaxChangeShiJia is announced only when positive.
                    if (SWChnage > 0)
                    {
                        // Tip_Show takes pairs of "0" and a text. Text 221 takes the A member's
                        // name for '@' and the change for '$'.
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
                    }
                    // For example, if [0] is "5", FamilyLvSW(5) runs and tip 117 shows 5. If it is
                    // "-3", the family value still changes but no tip is queued.
                    if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
                    }
                }
            }
            transform.Find("TipD").GetComponent<Text>().text = mm[1];
        }

        else if (ShiajiaEventID == 3)//纳妃、纳夫、娶B
        {

            // Decodes the B side from field 2 of the event record for the two-sided call below.
            int id = int.Parse(Mainload.Event_now[0][1].Split('|')[2].Split('@')[0]);
            int idclass = int.Parse(Mainload.Event_now[0][1].Split('|')[2].Split('@')[1]);
            int index = FormulaData.Get_Memberindex(id, 0, Mainload.Event_now[0][1].Split('|')[2].Split('@')[2]);
            // Sub-field 1 of field 3 is passed through as the final option.
            int otherorC = int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[1]);
            // Unlike ids 0 and 46, this success reward is not gated on the value of ShijiaIndexA.
            List<string> mm = FormuAct.Tan_he_TwoShijia(ShijiaIndexA, MemberIndexA, memberIndex, id, idclass, index, otherorC);
            if (mm[0] == "1")//成功
            {
                float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
                if (SWChnage > 0)
                {
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
                }
                if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
                {
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
                }
            }
            transform.Find("TipD").GetComponent<Text>().text = mm[1];
        }

        else if (ShiajiaEventID == 4)//册封
        {
            // Calls FormuAct.HelpZhengShiForMemberOther with the participant's class and row and
            // the A member.
            List<string> mm = FormuAct.HelpZhengShiForMemberOther(MemberClass, memberIndex, ShijiaIndexA, MemberIndexA);
            if (mm[0] == "1")//成功
            {
                // CGNum is stored as strings, so the value is parsed, added to and written back.
                // For example "120" plus 15 becomes "135".
                int HFValue = int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][2].Split('|')[1]);
                Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + HFValue).ToString();
                float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
                // Tip 229 fills three placeholders: '@' with the family change, '$' with the
                // status value and '^' with the CGNum increase. The first tip is always queued,
                // even when values are zero.
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[229][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]).Replace(@"$", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]).Replace(@"^", HFValue.ToString()) });
            }
            transform.Find("TipD").GetComponent<Text>().text = mm[1];
        }
        else if (ShiajiaEventID == 8)//默认婚姻状态
        {
            // Id 8 applies no reward here; FormuAct.QiuZiHua_Event returns the result text
            // directly.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.QiuZiHua_Event(ShijiaIndexA, MemberClassA, MemberIndexA, memberIndex);

        }
        else if (ShiajiaEventID == 5 || ShiajiaEventID == 6)//年皇帝婚宴|正常婚宴
        {
            // For ids 5 and 6 the B index is always resolved with class 0, while MemberClassB is
            // passed to PingXi_AnJian separately.
            int ShiJiaIndexB = int.Parse(Mainload.Event_now[0][1].Split('|')[2].Split('@')[0]);
            int MemberClassB = int.Parse(Mainload.Event_now[0][1].Split('|')[2].Split('@')[1]);
            int MemberIndexB = FormulaData.Get_Memberindex(ShiJiaIndexB, 0, Mainload.Event_now[0][1].Split('|')[2].Split('@')[2]);
            // Sub-fields 1 and 4 of field 3 are the two values passed to the call below.
            string cishuA = Mainload.Event_now[0][1].Split('|')[3].Split('@')[1];
            string cishuB = Mainload.Event_now[0][1].Split('|')[3].Split('@')[4];


            List<string> mm = FormuAct.PingXi_AnJian(ShijiaIndexA, MemberClassA, MemberIndexA, ShiJiaIndexB, MemberClassB, MemberIndexB, cishuA, cishuB);
            if (mm[0] == "1")//成功
            {

                // Both ids run PingXi_AnJian, but only id 6 grants the reward on success.
                if (ShiajiaEventID == 6)
                {
                    int HFValue = int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][2].Split('|')[1]);
                    Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + HFValue).ToString();
                    float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
                    FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[229][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]).Replace(@"$", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]).Replace(@"^", HFValue.ToString()) });
                }
            }
            transform.Find("TipD").GetComponent<Text>().text = mm[1];



        }
        else if (ShiajiaEventID == 10)//吹枕头
        {
            // Ids 10, 11, 12, 18, 14, 15, 16, 25 and 27 apply the same reward block
            // unconditionally before producing their own text.
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            // Calls GetXingFu_ChaGuan with the participant and the argument 2 before the lookup
            // below.
            FormuAct.GetXingFu_ChaGuan(MemberClass, memberIndex, 2);
            // This value is read here but not used again in this branch.
            string selfname = Mainload.Member_now[memberIndex][4].Split('|')[0];//发言者
            // The local ShiJiaIndex, with a capital J, is distinct from the ShijiaIndex field. It
            // is field 5, part 0, of the ShiJia_Now row named by sub-field 0 of the record's field
            // 1.
            int ShiJiaIndex = int.Parse(Mainload.ShiJia_Now[int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[0])][5].Split('|')[0]);
            // Returns the literal "null" when there is nothing to report; otherwise it returns
            // "shijia|row|text".
            string __Info = FormuAct.KonwMember_ChaGuan(MemberClass, memberIndex, ShiJiaIndex);
            if (__Info != "null")
            {
                // Parts 0 and 1 of __Info index Member_other to get the member's name.
                string ShijiaName = FormulaData.GetShijiaName(int.Parse(__Info.Split('|')[0]), false);
                string MemberName = Mainload.Member_other[int.Parse(__Info.Split('|')[0])][int.Parse(__Info.Split('|')[1])][2].Split('|')[0];

                // Text 399 takes the shijia name for '@', the member name for '$' and part 2 of
                // __Info for '~'.
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[399][Mainload.SetData[4]].Replace("@", ShijiaName).Replace(@"$", MemberName).Replace(@"~", __Info.Split('|')[2]);
            }
            else
            {
                // Fallback line used when KonwMember_ChaGuan reports "null".
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[398][Mainload.SetData[4]];
            }

        }
        else if (ShiajiaEventID == 11)//发闹情绪
        {
            // Id 11 also applies a random change to field 11 of the participant's Member_now row.
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            string selfname = Mainload.Member_now[memberIndex][4].Split('|')[0];//发言者
            // The amount is 10 above whatever TrueRandom.GetRanom(20) returns.
            int dingzhi = TrueRandom.GetRanom(20) + 10;
            // The new value comes from FormulaData.YiBaiNumChange with the false flag, and the
            // amount is then announced through tip 73.
            Mainload.Member_now[memberIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[memberIndex][11], dingzhi.ToString(), false);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[73][Mainload.SetData[4]].Replace("@", selfname).Replace(@"$", dingzhi.ToString()) });
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[403][Mainload.SetData[4]];
            ;
        }
        else if (ShiajiaEventID == 12)//社交活动
        {
            // Same reward block; the result text for id 12 then comes from
            // FormuAct.Ting_Xi_ToShijia.
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            // Passes both the A side's and the participant's table and row to
            // FormuAct.Ting_Xi_ToShijia.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Ting_Xi_ToShijia(ShijiaIndexA, MemberClassA, MemberIndexA, MemberClass, memberIndex);



        }
        else if ((ShiajiaEventID == 18))//招摇计
        {
            // Ids 18, 14, 15, 16 and 25 differ from one another only in which FormuAct method
            // produces the text after the shared reward.
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Zhao_Zhui_Event(ShijiaIndexA, MemberClassA, MemberIndexA, memberIndex);
        }
        else if ((ShiajiaEventID == 14))//商登漪计
        {
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Shang_Deng_Yan_Event(ShijiaIndexA, MemberClassA, MemberIndexA, MemberClass, memberIndex);
        }
        else if ((ShiajiaEventID == 15))//商聚宴计
        {
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Shang_Ju_Yan_Event(ShijiaIndexA, MemberClassA, MemberIndexA, MemberClass, memberIndex);
        }
        else if ((ShiajiaEventID == 16))//商汇宴计
        {
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Shi_Hui_Event(ShijiaIndexA, MemberClassA, MemberIndexA, MemberClass, memberIndex);
        }
        else if ((ShiajiaEventID == 25))//召见侍寝
        {
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bai_Fang_Null_Event(ShijiaIndexA, MemberClassA, MemberIndexA);
        }
        else if (ShiajiaEventID == 27)//切磋武艺/文学/商战随机内容
        {
            // The reward is applied before the variant check, so it is granted even when the
            // sub-field is not "0", "1" or "2".
            float SWChnage = FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][1].Split('|')[0]), ShijiaIndexA, 0);
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]));//家族直接加减
            if (SWChnage > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MembernameA).Replace(@"$", SWChnage.ToString()) });
            }
            if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) > 0)
            {
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShiajiaEventID][0]) });
            }
            // Re-reads the same sub-field used in OnEnableData, so the result method matches the
            // icon and tips already shown.
            string GJWriteWere = Mainload.Event_now[0][1].Split('|')[3].Split('@')[1];
            if (GJWriteWere == "0")
            {
                transform.Find("TipD").GetComponent<Text>().text = FormuAct.QieCuo_Wen_BeiDong(ShijiaIndexA, MemberClassA, MemberIndexA, memberIndex);
            }
            else if (GJWriteWere == "1")
            {
                transform.Find("TipD").GetComponent<Text>().text = FormuAct.QieCuo_Wu_BeiDong(ShijiaIndexA, MemberClassA, MemberIndexA, memberIndex);
            }
            else if (GJWriteWere == "2")
            {
                transform.Find("TipD").GetComponent<Text>().text = FormuAct.QieCuo_Yi_BeiDong(ShijiaIndexA, MemberClassA, MemberIndexA, memberIndex);
            }

        }
        else if (ShiajiaEventID == 35)//拟定谥
        {
            // Ids 35, 36 and 37 grant no reward here; each FormuAct method returns the result
            // text.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Xie_Fu_Gu_Event(ShijiaIndexA, MemberClassA, MemberIndexA, memberIndex);
        }
        else if (ShiajiaEventID == 36)//谈尚古词
        {
            // Tan_Shang_Gu_Event receives a literal 0 in its fourth argument rather than
            // MemberClass.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tan_Shang_Gu_Event(ShijiaIndexA, MemberClassA, MemberIndexA, 0, memberIndex);
        }
        else if (ShiajiaEventID == 37)//先意改
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Xian_Yi_Gu_Event(ShijiaIndexA, MemberClassA, MemberIndexA, memberIndex);
        }
        else if (ShiajiaEventID == 41)//医疗互动
        {
            // The code passed to Zhi_Liao depends only on which table the A side comes from. A
            // combination that is not listed leaves it at 0.
            int sele = 0;
            // Every pair of ShijiaIndexA (0 or more, -1, -2) and MemberClassA (0 or 1) maps to its
            // own fixed code.
            if (ShijiaIndexA >= 0 && MemberClassA == 0)
            {
                sele = 59;
            }
            else if (ShijiaIndexA >= 0 && MemberClassA == 1)
            {
                sele = 77;
            }
            else if (ShijiaIndexA == -1 && MemberClassA == 0)
            {
                sele = 5;
            }
            else if (ShijiaIndexA == -1 && MemberClassA == 1)
            {
                sele = 6;
            }
            else if (ShijiaIndexA == -2 && MemberClassA == 0)
            {
                sele = 78;
            }
            else if (ShijiaIndexA == -2 && MemberClassA == 1)
            {
                sele = 99;
            }
            // The second argument joins the participant as "row|class|city", for example "4|-1|2"
            // for doctor row 4 in city 2.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Zhi_Liao(sele, memberIndex + "|" + MemberClass + "|" + transform.parent.Find("PanelO").GetComponent<Event_20_PanelO>().CityID, MemberIndexA, ShijiaIndexA, EventIndex);
        }
        else if (ShiajiaEventID == 45)//包馆
        {
            // Only the 0-or-more and -1 A sides are mapped; with an A side of -2, seke stays 0.
            int seke = 0;
            if (ShijiaIndexA >= 0 && MemberClassA == 0)
            {
                seke = 102;

            }
            else if (ShijiaIndexA >= 0 && MemberClassA == 1)
            {
                seke = 103;
            }
            else if (ShijiaIndexA == -1 && MemberClassA == 0)
            {
                seke = 100;
            }
            else if (ShijiaIndexA == -1 && MemberClassA == 1)
            {
                seke = 101;
            }
            // Same call shape as Zhi_Liao, but the participant string has no city part.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bao_Guan(seke, memberIndex + "|" + MemberClass, MemberIndexA, ShijiaIndexA, EventIndex);
        }
        else if (ShiajiaEventID == 52)//任命太子
        {
            // Id 52 passes only the participant row.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.TaiZi_King_TuiJian(memberIndex);
        }
        else if (ShiajiaEventID == 54)//迎长公主回朝
        {
            // Sub-fields 2 and 3 of field 3 are parsed as integers and passed with the ShijiaIndex
            // field.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.JingGuan_King_TuiJian(ShijiaIndex, memberIndex, int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[2]), int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[3]));
        }
        // Also reset in OnEnableData; zeroing it here leaves the counter clean once the timeline
        // is finished.
        TipShowIndex = 0;
    }
    /// <summary>
    /// Invoked 2 seconds in, so the panel cannot be dismissed until the result has been written.
    /// </summary>
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    /// <summary>
    /// Closes the current event. The effects were already applied in ResultShow, so this method
    /// only advances the queue and hides the panels.
    /// </summary>
    void SureBT()
    {
        // Advances Mainload.PreOrderIndex only when Mainload.isFirstGame is set.
        if (Mainload.isFirstGame)
        {
            Mainload.PreOrderIndex++;
        }
        // Clears the shared isShowPanel flag before the panels are hidden.
        Mainload.isShowPanel = false;
        // Hides the "Back" object under the grandparent, which sits next to the panel container.
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        // RemoveAt(0) would throw on an empty list, so the head is removed only if one exists.
        // Afterwards the next queued event becomes Event_now[0], which the next enable reads.
        if (Mainload.Event_now.Count > 0)
        {
            Mainload.Event_now.RemoveAt(0);
        }

        // The parent is hidden first, then this object is deactivated itself. As a result,
        // activating the parent alone does not show this panel, and the next SetActive(true) runs
        // OnEnable again with fresh data.
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
