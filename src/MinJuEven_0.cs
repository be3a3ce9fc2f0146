/*
 * Fills an event panel with a person picked at random and sends the player's two choices to
 * sibling panels. On each enable, OnEnableData may pick a family whose field 5 names the current
 * city, then one of its members from Member_other or, if that list is empty, from Member_Other_qu.
 * A member it accepts gets a '37' event entry. OnEnableShow then draws that member through the
 * PerLiHuiBig prefab, or, while MemberIndex_ZhuangJia stays -1, a newly generated person built
 * from five layered sprites. Both buttons copy the family index, member list and member index into
 * PanelE or PanelB, found under this panel's great-grandparent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MinJuEven_0 : MonoBehaviour
{
    /// <summary>
    /// City id taken from the second '|' part of Mainload.SceneID; SelectABT parses it as an int
    /// index into CityData_now.
    /// </summary>
    private string CityID;
    /// <summary>
    /// Family index into Mainload.ShiJia_Now; -100 means none was picked and is passed on as is to
    /// GetShijiaName and the next panels.
    /// </summary>
    private int ShijiaIndex_ZhuangJia;
    /// <summary>
    /// Selects the member list: 0 for Member_other, 1 for Member_Other_qu. It is only written when
    /// a family has members, so it can keep an earlier enable's value while MemberIndex_ZhuangJia
    /// is -1.
    /// </summary>
    private int MemberClass_ZhuangJia;
    /// <summary>
    /// Index into the list chosen by MemberClass_ZhuangJia; -1 makes OnEnableShow generate a new
    /// person instead.
    /// </summary>
    private int MemberIndex_ZhuangJia;
    /// <summary>
    /// Tip text for an accepted member, built in OnEnableData and shown by OnEnableShow.
    /// </summary>
    private string ZhuangJia_ShijiaName;
    private GameObject PerMemberA;
    //------------UnityFunction------------//
    private void Awake()
    {
        // Prefab loaded once and cloned on each enable that shows an existing member.
        PerMemberA = (GameObject)Resources.Load("PerLiHuiBig");
    }

    /// <summary>
    /// On first activation Unity calls OnEnable before Start, so data and figure are set up before
    /// the buttons are wired and the static labels filled.
    /// </summary>
    void Start()
    {
        //UIEven
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        //UIInit
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    //------------InitShow------------//
    private void InitShow()
    {
        // Each label takes a row of Text_UIA and the column given by Mainload.SetData[4], the
        // language index used throughout.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[274][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[275][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[276][Mainload.SetData[4]];
    }
    //------------OnEnableData------------//
    private void OnEnableData()
    {
        // Expects SceneID to have at least two '|' parts, e.g. "x|3" gives "3".
        CityID = Mainload.SceneID.Split('|')[1];
        //default
        ShijiaIndex_ZhuangJia = -100;
        MemberIndex_ZhuangJia = -1;
        // Only a roll below 10 from GetRanom(100) tries an existing member; every other opening
        // keeps the index at -1 and shows a generated person.
        if (TrueRandom.GetRanom(100) < 10)
        {
            List<int> IntTemp = new List<int>();
            // Collect indices of families whose field 5, first '|' part, equals the current city
            // id.
            for (int N = 0; N < Mainload.ShiJia_Now.Count; N++)
            {
                if (Mainload.ShiJia_Now[N][5].Split('|')[0] == CityID)
                {
                    IntTemp.Add(N);
                }
            }
            // With no match ShijiaIndex stays -100 and MemberIndex stays -1.
            if (IntTemp.Count > 0)
            {
                ShijiaIndex_ZhuangJia = IntTemp[TrueRandom.GetRanom(IntTemp.Count)];
                // Member_other is indexed by the same family index as ShiJia_Now.
                if (Mainload.Member_other[ShijiaIndex_ZhuangJia].Count > 0)
                {
                    MemberClass_ZhuangJia = 0;
                    MemberIndex_ZhuangJia = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_ZhuangJia].Count);
                    // A drawn member is rejected, not re-drawn: if field 3 as a number is below
                    // OldFenjie[1] or field 16 is not "0", the index goes back to -1. E.g. with
                    // OldFenjie[1] = 20, a member whose field 3 is "15" is dropped.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][3]) < Mainload.OldFenjie[1] || Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][16] != "0")
                    {
                        MemberIndex_ZhuangJia = -1;
                    }
                    else
                    {
                        // Row 1202 is a template in which '@' becomes the family name and '$' the
                        // first '|' part of member field 2.
                        ZhuangJia_ShijiaName = AllText.Text_UIA[1202][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_ZhuangJia,false)).Replace("$", Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][2].Split('|')[0]);
                        string EventText = "37@0@null@0@1";
                        // Field 13 holds '|'-separated event entries, each '@'-separated with the
                        // event number first, or "null" when empty.
                        if (Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][13] == "null")
                        {
                            Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][13] = EventText;
                        }
                        else
                        {
                            // Append the '37' entry only if no entry already starts with 37, so
                            // reopening on the same member never duplicates it; e.g.
                            // "5@1@null@0@1" becomes "5@1@null@0@1|37@0@null@0@1".
                            bool EventIs37 = false;
                            foreach (string IndexText in Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][13].Split('|'))
                            {
                                if (IndexText.Split('@')[0] == "37")
                                {
                                    EventIs37 = true;
                                    break;
                                }
                            }
                            if (!EventIs37)
                            {
                                Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][13] = Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][13] + "|" + EventText;
                            }
                        }
                    }
                            
                }
                else if (Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia].Count > 0)
                {
                    // Fallback list, used only when the family has no Member_other entries; here
                    // only field 9 must be "0", with no field 3 limit.
                    MemberClass_ZhuangJia = 1;
                    MemberIndex_ZhuangJia = TrueRandom.GetRanom(Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia].Count);
                    if (Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][9] != "0")
                    {
                        MemberIndex_ZhuangJia = -1;
                    }
                    else
                    {
                        ZhuangJia_ShijiaName = AllText.Text_UIA[1202][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_ZhuangJia, false)).Replace("$", Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][2].Split('|')[0]);
                        string EventText = "37@0@null@0@1";

                        // Same tagging as above, but this list keeps its event entries in field
                        // 14.
                        if (Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][14] == "null")
                        {
                            Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][14] = EventText;
                        }
                        else
                        {
                            bool EventIs37 = false;
                            foreach (string IndexText in Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][14].Split('|'))
                            {
                                if (IndexText.Split('@')[0] == "37")
                                {
                                    EventIs37 = true;
                                    break;
                                }
                            }
                            if (!EventIs37)
                            {
                                Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][14] = Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_ZhuangJia][14] + "|" + EventText;
                            }
                        }
                    }
                }
            }
        }
    }
    //------------OnEnableShow------------//
    private void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed while the loop
        // clears the figure from the last opening.
        for (int i = 0; i < transform.Find("ZhuangJia").childCount; i++)
        {
            Destroy(transform.Find("ZhuangJia").GetChild(i).gameObject);
        }
        if (MemberIndex_ZhuangJia == -1)
        {
            string AttackState = "1";
            // PowerIndex is a random value below AllLookNum[4][1], passed with state "1" and count
            // 1 to CreatHanMenMemberData.
            int PowerIndex = TrueRandom.GetRanom(Mainload.AllLookNum[4][1]);
            string PowerID_half = PowerIndex.ToString();
            List<string> PeopleData = FormulaData.CreatHanMenMemberData(AttackState, PowerID_half, 1);

            //TipSet
            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1202][Mainload.SetData[4]]
                .Replace("@", FormulaData.GetShijiaName(-100, false))
                .Replace("$", PeopleData[2].Split('|')[0]);
            // PeopleData[2] holds the name at part 0, JingeId at part 4 and the icon id at part 8;
            // [1] has four '|' parts for the houfa, shen, tou and qianfa paths; [3] is compared
            // with the OldFenjie limits.
            string IconId = PeopleData[2].Split('|')[8];
            string JingeId = PeopleData[2].Split('|')[4];
            int Jifen = int.Parse(PeopleData[3]);
            string ColorState = PeopleData[1];
            //UI
            string Color_Hou = "0";
            string Color_Shen = "0";
            string Color_Tou = "0";
            string Color_Px = "0";
            string Color_Qian = "0";
            // OldFenjie is read as three ascending limits: below [0] every layer uses folder 0,
            // then 1, then 2; at or above [2], houfa and qianfa use 3 and the rest stay 2. E.g.
            // limits 15, 30, 50 and Jifen 35 give "2" for all.
            if (Jifen < Mainload.OldFenjie[0])
            {
                Color_Hou = "0";
                Color_Shen = "0";
                Color_Tou = "0";
                Color_Px = "0";
                Color_Qian = "0";
            }
            else if (Jifen >= Mainload.OldFenjie[0] && Jifen < Mainload.OldFenjie[1])
            {
                Color_Hou = "1";
                Color_Shen = "1";
                Color_Tou = "1";
                Color_Px = "1";
                Color_Qian = "1";
            }
            else if (Jifen >= Mainload.OldFenjie[1] && Jifen < Mainload.OldFenjie[2])
            {
                Color_Hou = "2";
                Color_Shen = "2";
                Color_Tou = "2";
                Color_Px = "2";
                Color_Qian = "2";
            }
            else
            {
                Color_Hou = "3";
                Color_Shen = "2";
                Color_Tou = "2";
                Color_Px = "2";
                Color_Qian = "3";
            }
            // Paths follow AllLooks/Member_B/{JingeId}/{tier}/{part}/{style}; PX takes the icon id
            // from PeopleData[2] instead of a ColorState part.
            string ConHou = "AllLooks/Member_B/" + JingeId + "/" + Color_Hou + "/houfa/" + ColorState.Split('|')[0];
            string ConShen = "AllLooks/Member_B/" + JingeId + "/" + Color_Shen + "/shen/" + ColorState.Split('|')[1];
            string ConTou = "AllLooks/Member_B/" + JingeId + "/" + Color_Tou + "/tou/" + ColorState.Split('|')[2];
            string ConPx = "AllLooks/Member_B/" + JingeId + "/" + Color_Px + "/PX/" + IconId;
            string ConQian = "AllLooks/Member_B/" + JingeId + "/" + Color_Qian + "/qianfa/" + ColorState.Split('|')[3];

            // Layers are parented in this order, and later UI siblings draw over earlier ones, so
            // qianfa ends on top and houfa at the back.
            GameObject MiniHou = Instantiate((GameObject)Resources.Load(ConHou));
            MiniHou.transform.SetParent(transform.Find("ZhuangJia"));
            MiniHou.transform.localScale = new Vector3(1f, 1f, 1f);
            MiniHou.transform.localPosition = new Vector3(0f, 0f, 0f);

            GameObject MiniShen = Instantiate((GameObject)Resources.Load(ConShen));
            MiniShen.transform.SetParent(transform.Find("ZhuangJia"));
            MiniShen.transform.localScale = new Vector3(1f, 1f, 1f);
            MiniShen.transform.localPosition = new Vector3(0f, 0f, 0f);

            GameObject MiniTou = Instantiate((GameObject)Resources.Load(ConTou));
            MiniTou.transform.SetParent(transform.Find("ZhuangJia"));
            MiniTou.transform.localScale = new Vector3(1f, 1f, 1f);
            MiniTou.transform.localPosition = new Vector3(0f, 0f, 0f);

            GameObject MiniPx = Instantiate((GameObject)Resources.Load(ConPx));
            MiniPx.transform.SetParent(transform.Find("ZhuangJia"));
            MiniPx.transform.localScale = new Vector3(1f, 1f, 1f);
            MiniPx.transform.localPosition = new Vector3(0f, 0f, 0f);

            GameObject MiniQian = Instantiate((GameObject)Resources.Load(ConQian));
            MiniQian.transform.SetParent(transform.Find("ZhuangJia"));
            MiniQian.transform.localScale = new Vector3(1f, 1f, 1f);
            MiniQian.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {

            //TipSet
            transform.Find("TipB").GetComponent<Text>().text = ZhuangJia_ShijiaName;
            // The clone's name carries the member index; ShowID is 5 for Member_other and 11 for
            // Member_Other_qu, and ShijiaIndex names the family.
            GameObject GetCreatObj = Instantiate(PerMemberA);
            GetCreatObj.name = (MemberIndex_ZhuangJia).ToString();
            if (MemberClass_ZhuangJia == 0)
            {
                GetCreatObj.transform.GetComponent<PerLiHuiBig>().ShowID = 5;
            }
            else if (MemberClass_ZhuangJia == 1)
            {
                GetCreatObj.transform.GetComponent<PerLiHuiBig>().ShowID = 11;
            }
            GetCreatObj.transform.GetComponent<PerLiHuiBig>().ShijiaIndex = ShijiaIndex_ZhuangJia;
            GetCreatObj.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
            GetCreatObj.transform.SetParent(transform.Find("ZhuangJia"));
            GetCreatObj.transform.localScale = new Vector3(1f, 1f, 1f);
            GetCreatObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }
    //------------UIEven------------//
    private void SelectABT()
    {
        // PanelE opens only if the city's CityData_now[0][1] first part is "-1" or FamilyData[9]
        // is "1"; otherwise a list of "1" and tip row 121 is queued on Mainload.Tip_Show.
        if (Mainload.CityData_now[int.Parse(CityID)][0][1].Split('|')[0]=="-1" || Mainload.FamilyData[9] == "1")
        {
            // Fields are set before SetActive(true), so they are in place when PanelE's enable
            // callbacks run; the grandparent holding this panel is hidden afterwards.
            transform.parent.parent.parent.Find("PanelE").GetComponent<MinJuEventPanelE>().ShijiaIndex_ZhuangJia = ShijiaIndex_ZhuangJia;
            transform.parent.parent.parent.Find("PanelE").GetComponent<MinJuEventPanelE>().MemberClass_Zhuangjia = MemberClass_ZhuangJia;
            transform.parent.parent.parent.Find("PanelE").GetComponent<MinJuEventPanelE>().MemberIndex_Zhuang = MemberIndex_ZhuangJia;
            transform.parent.parent.parent.Find("PanelE").gameObject.SetActive(true);
            transform.parent.parent.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>
            {
                "1",
                AllText.Text_TipShow[121][Mainload.SetData[4]]
            });
        }

    }

    private void SelectBBT()
    {
        // Unlike SelectABT, this opens PanelB with ShowID 0 and no condition, and leaves this
        // panel's grandparent active.
        transform.parent.parent.parent.Find("PanelB").GetComponent<MinJuEventPanelB>().ShowID = 0;
        transform.parent.parent.parent.Find("PanelB").GetComponent<MinJuEventPanelB>().ShijiaIndex_ZhuangJia = ShijiaIndex_ZhuangJia;
        transform.parent.parent.parent.Find("PanelB").GetComponent<MinJuEventPanelB>().MemberClass_Zhuangjia = MemberClass_ZhuangJia;
        transform.parent.parent.parent.Find("PanelB").GetComponent<MinJuEventPanelB>().MemberIndex_Zhuang = MemberIndex_ZhuangJia;
        transform.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
    }
}
