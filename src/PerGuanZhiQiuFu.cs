/*
 * Shows one official post in a list row and lets the player apply for it for the member held by
 * PanelA. Start wires the button and then fills the labels. InitShow picks the holder's
 * "class|index" record from the city, county, king-city or capital table, depending on which of
 * CityID, XianID and Lv_Guan are set. It then shows either the holder's name and family or a
 * vacancy text. QiuBT reaches sibling panels through fixed chains of parents and checks the
 * member's event record against the post. On success it copies the post and member values into
 * PanelL and switches panels; otherwise it queues a tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerGuanZhiQiuFu : MonoBehaviour
{
    /// <summary>
    /// -1 means no city; InitShow reads the county table only when both IDs are set, and a capital
    /// table when CityID is -1.
    /// </summary>
    public int CityID;
    public int XianID;

    /// <summary>
    /// Lv_Guan picks the table and the title list, Index_Guan the slot inside them; both must be
    /// set before Start.
    /// </summary>
    public int Lv_Guan;
    public int Index_Guan;



    void Start()
    {
        transform.Find("QiuBT").GetComponent<Button>().onClick.AddListener(QiuBT);
        InitShow();
    }

    void InitShow()
    {
        // "null" and -2 mark that no holder record was read; the Info label tests both before
        // formatting.
        string CityOrXianName="null";
        string MemberIndex = "null";
        int MemberClass=-2;
        if(XianID == -1 && CityID != -1)
        {
            // City names are the part before '~' in the localized city entry, chosen by the
            // language setting SetData[4].
            CityOrXianName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
            if(Lv_Guan == 3)
            {
                MemberIndex = Mainload.CityData_now[CityID][0][1].Split('|')[1];
                MemberClass = int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]);
            }
            else if(Lv_Guan == 2)
            {
                // Slots in row 0 hold "class|index" strings; this level reads one slot past
                // Index_Guan.
                MemberIndex = Mainload.CityData_now[CityID][0][Index_Guan + 1].Split('|')[1];
                MemberClass = int.Parse(Mainload.CityData_now[CityID][0][Index_Guan + 1].Split('|')[0]);
            }
        }
        else if(XianID != -1 && CityID != -1)
        {
            // County names follow the '~' as a '|' list, indexed by XianID.
            CityOrXianName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
            if (Lv_Guan == 1)
            {
                // Row 0 of a city is the city itself, so county XianID lives in row XianID + 1.
                MemberIndex = Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1];
                MemberClass = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]);
            }
            else if (Lv_Guan == 0)
            {
                MemberIndex = Mainload.CityData_now[CityID][XianID + 1][Index_Guan].Split('|')[1];
                MemberClass = int.Parse(Mainload.CityData_now[CityID][XianID + 1][Index_Guan].Split('|')[0]);
            }
        }
        else if(Lv_Guan == 3)
        {
            // Entries here start at Index_Guan 2, e.g. Index_Guan 2 reads entry 0.
            MemberIndex = Mainload.KingCityData_now[Index_Guan-2].Split('|')[1];
            MemberClass = int.Parse(Mainload.KingCityData_now[Index_Guan - 2].Split('|')[0]);
        }
        else
        {
            // Capital tables start at level 4, so Lv_Guan 4 reads table 0 and Lv_Guan 5 reads
            // table 1.
            MemberIndex = Mainload.Guan_JingCheng[Lv_Guan-4][Index_Guan].Split('|')[1];
            MemberClass = int.Parse(Mainload.Guan_JingCheng[Lv_Guan - 4][Index_Guan].Split('|')[0]);
        }


        // The title template for this level and slot has '@' replaced by the city or county name.
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_AllShenFen[5][Lv_Guan][Mainload.SetData[4]].
            Split('|')[Index_Guan].Replace("@",CityOrXianName);

        if (MemberClass != -2 && MemberIndex != "null")
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1613][Mainload.SetData[4]]
            .Replace("@", FormulaData.GetMemberName_MemberIndex(MemberClass, MemberIndex)[0])//"<color=#2474CAFF>今为@</color>\n负责@事务";
            .Replace("$", FormulaData.GetShijiaName(MemberClass, false));
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1614][Mainload.SetData[4]];//"<color=#2474CAFF>无</color>\n负责此事务";
        }

        transform.Find("QiuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1615][Mainload.SetData[4]];//"求职";
    }

    void QiuBT()
    {
        // Only a member whose MemberB_ClassID is 0 can apply; any other value shows tip 351.
        if(transform.parent
            .parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQu>().MemberB_ClassID == 0)
        {
            int MemberClassBaifang = transform.parent.parent.parent.parent.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang;
            int MemberIndexBaifang = transform.parent.parent.parent.parent.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberIndex_Baifang;

            int ShijiaIndexA = transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA;
            int MemberIndexA = transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA;

            // The first '|' part of the member's field 12 is split on '@' into event fields
            // compared below.
            string[] EventData = Mainload.Member_now[MemberIndexBaifang][12].Split('|')[0].Split('@');
            Boolean isOkQiu = false;
            // Level-3 slots 3 to 14 accept only the exact event record 5@3@2.
            if(Lv_Guan == 3 && Index_Guan >= 3 && Index_Guan <= 14)//五岳
            {
                if (EventData[0] == "5" && EventData[1] == "3" && EventData[2] == "2")
                {
                    isOkQiu = true;
                }
            }
            else if (EventData[0] == "5")
            {
                // For other posts, event type 5 passes when its level equals Lv_Guan, or is lower
                // and the slot is not 0. For example, event level 2 passes for a level-3 post at
                // slot 1 but not at slot 0.
                if(int.Parse(EventData[1]) == Lv_Guan)
                {
                    isOkQiu = true;
                }
                else if(int.Parse(EventData[1]) < Lv_Guan && Index_Guan != 0)
                {
                    isOkQiu = true;
                }
                
            }


            if (isOkQiu)
            {
                // Every value PanelL needs is written before it is activated, so the values are in
                // place when it becomes active.
                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().Show_ID = 0;

                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().CityID = CityID;

                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().XianID = XianID;

                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().Lv_Guan = Lv_Guan;

                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().Index_Guan = Index_Guan;

                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().MemberClassBaifang = MemberClassBaifang;

                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().MemberIndexBaifang = MemberIndexBaifang;

                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().ShijiaIndexA = ShijiaIndexA;

                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL")
.GetComponent<ShiJiaPanelL>().MemberiNdexA = MemberIndexA;

                // PanelL is shown and PanelA, this list's panel and PerMemberShijiaQuPanel are
                // hidden, leaving PanelL as the visible step.
                transform.parent.parent.parent.parent.parent.parent
.Find("PanelL").gameObject.SetActive(true);
                transform.parent.parent.parent.parent.parent.parent
.Find("PanelA").gameObject.SetActive(false);
                transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);
                transform.parent.parent.parent.parent.parent.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[351][Mainload.SetData[4]] });
            }

        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[351][Mainload.SetData[4]] });
        }
    }





}
