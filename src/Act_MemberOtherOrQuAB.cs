/*
 * Drives a five-button option panel for one member of another family, opened under a parent
 * Act_MemberOtherOrQu. Each time it is enabled it reads the family and member indexes from that
 * parent, looks up the member's linked "Fu" row in Mainload.Member_other, and takes the visiting
 * member's stamina value from the sibling PanelA's ShiJiaPanelA selection. Those values decide
 * which buttons are interactable. Buttons B0–B2 configure and open the sibling PanelJ, B3 hands
 * the indexes to the grandparent's PanelL, and B4 applies FormuAct.Member_BeiXiu and closes
 * everything. Unity calls OnEnable before Start, so the first data refresh runs before the buttons
 * are wired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Act_MemberOtherOrQuAB : MonoBehaviour  //周围交游-选项面板A
{
    /// <summary>
    /// Row of the linked member in Member_other[shijiaIndexA], or -1 when none matched; -1 disables
    /// B0–B3.
    /// </summary>
    private int MemberIndex_Fu = 0;
    /// <summary>
    /// The linked member's identity string, or the literal "null" when no row matched; it is parsed
    /// only when MemberIndex_Fu is at least 0.
    /// </summary>
    private string ShenFenData_Fu = "";
    private int shijiaIndexA = 0;
    private int MemberIndexA = 0;
    /// <summary>
    /// Stamina of the visiting member, captured on enable and not re-read when a button is clicked.
    /// </summary>
    private int Tili_BaiFang = 0;
    /// <summary>
    /// Runs once, so listeners are added and labels set a single time, however often the panel is
    /// re-enabled.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectB0").GetComponent<Button>().onClick.AddListener(SelectB0BT);
        transform.Find("SelectB1").GetComponent<Button>().onClick.AddListener(SelectB1BT);
        transform.Find("SelectB2").GetComponent<Button>().onClick.AddListener(SelectB2BT);
        transform.Find("SelectB3").GetComponent<Button>().onClick.AddListener(SelectB3BT);
        transform.Find("SelectB4").GetComponent<Button>().onClick.AddListener(SelectB4BT);
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void InitShow()
    {
        // Each label's second index is Mainload.SetData[4], so all five buttons use the same text
        // column.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1029][Mainload.SetData[4]];
        transform.Find("SelectB0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1605][Mainload.SetData[4]];
        transform.Find("SelectB1").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1606][Mainload.SetData[4]];
        transform.Find("SelectB2").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1607][Mainload.SetData[4]];
        transform.Find("SelectB3").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1608][Mainload.SetData[4]];
        transform.Find("SelectB4").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1609][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // Re-read on every enable so the panel follows whichever member the parent currently
        // points at.
        shijiaIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA;
        MemberIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA;
        MemberIndex_Fu = -1;
        ShenFenData_Fu = "null";
        // Linear search that stops at the first row whose column 0 equals field 9 of the member's
        // '|'-separated entry; with duplicates the earliest row wins, and an empty list leaves the
        // -1 and "null" defaults.
        for (int i = 0; i < Mainload.Member_other[shijiaIndexA].Count; i++)
        {
            if (Mainload.Member_Other_qu[shijiaIndexA][MemberIndexA][2].Split('|')[9] == Mainload.Member_other[shijiaIndexA][i][0])
            {
                MemberIndex_Fu = i;
                ShenFenData_Fu = Mainload.Member_other[shijiaIndexA][i][9].Split('|')[0];
                break;
            }
        }
        // Class 0 reads column 30 of Member_now and class 1 reads column 20 of Member_qu; any
        // other class keeps the stamina from the previous enable.
        if (transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang == 0)
        {
            Tili_BaiFang = int.Parse(Mainload.Member_now[transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberIndex_Baifang][30]);
        }
        else if (transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang == 1)
        {
            Tili_BaiFang = int.Parse(Mainload.Member_qu[transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberIndex_Baifang][20]);
        }
    }

    private void OnEnableShow()
    {
        // Without a linked member only B4 stays usable; with one, B2 and B3 open and B0/B1 also
        // depend on IsCanRenBaGuan.
        if (MemberIndex_Fu >= 0)
        {
            if (IsCanRenBaGuan(ShenFenData_Fu))
            {
                transform.Find("SelectB0").GetComponent<Button>().interactable=true;
                transform.Find("SelectB1").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("SelectB0").GetComponent<Button>().interactable = false;
                transform.Find("SelectB1").GetComponent<Button>().interactable = false;
            }
            transform.Find("SelectB2").GetComponent<Button>().interactable = true;
            transform.Find("SelectB3").GetComponent<Button>().interactable = true;
        }
        else
        {
            transform.Find("SelectB0").GetComponent<Button>().interactable = false;
            transform.Find("SelectB1").GetComponent<Button>().interactable = false;
            transform.Find("SelectB2").GetComponent<Button>().interactable = false;
            transform.Find("SelectB3").GetComponent<Button>().interactable = false;
        }
        transform.Find("SelectB4").GetComponent<Button>().interactable = true;
    }

    private void SelectB0BT()//任八關
    {
        // Example: with a stamina of 5 and a current cost of 10, no panel opens and a "1"-type tip
        // is queued instead.
        if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
        {
            // PanelJ picks its content from ShowID, which is 0 here, 1 for B1 and 2 for B2.
            transform.parent.Find("PanelJ").GetComponent<Act_MemberOtherOrQuJ>().ShowID = 0;
            transform.parent.Find("PanelJ").GetComponent<Act_MemberOtherOrQuJ>().ShenFenData_Fu = ShenFenData_Fu;
            transform.parent.Find("PanelJ").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[163][Mainload.SetData[4]] });//墨水不足
        }
    }
    private void SelectB1BT()//隨軍
    {
        if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
        {
            transform.parent.Find("PanelJ").GetComponent<Act_MemberOtherOrQuJ>().ShowID = 1;
            transform.parent.Find("PanelJ").GetComponent<Act_MemberOtherOrQuJ>().ShenFenData_Fu = ShenFenData_Fu;
            transform.parent.Find("PanelJ").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[163][Mainload.SetData[4]] });//墨水不足
        }
    }

    private void SelectB2BT()//邀請
    {
        if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
        {
            // Only ShowID is set here, so PanelJ's ShenFenData_Fu keeps whatever value it was
            // given last.
            transform.parent.Find("PanelJ").GetComponent<Act_MemberOtherOrQuJ>().ShowID = 2;
            transform.parent.Find("PanelJ").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[163][Mainload.SetData[4]] });//墨水不足
        }
    }

    private void SelectB3BT()
    {
        if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
        {
            // PanelL sits under the grandparent and gets the other family's indexes and the
            // visiting member's class and index before it is shown; PanelA and
            // PerMemberShijiaQuPanel are then hidden.
            transform.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().Show_ID = 3;
            transform.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberiNdexA = transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA;
            transform.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA;
            transform.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberClassBaifang = transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang;
            transform.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberIndexBaifang = transform.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberIndex_Baifang;
            transform.parent.parent.Find("PanelL").gameObject.SetActive(true);
            transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[163][Mainload.SetData[4]] });//墨水不足
        }
    }

    private void SelectB4BT()
    {
        // Unlike B0–B3, this action has no stamina check; it queues a "0"-type tip and clears
        // Mainload.isShijiaPanelOpen.
        FormuAct.Member_BeiXiu(shijiaIndexA, MemberIndexA, false,false);
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[330][Mainload.SetData[4]] });
        Mainload.isShijiaPanelOpen = false;
        transform.parent.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 關閉面板
    /// </summary>
    private void CloseBT()
    {
        // Hiding the parent leaves this object's own active flag set, so reactivating the parent
        // runs OnEnable here again and refreshes the data.
        transform.parent.gameObject.SetActive(false);
    }
    private bool IsCanRenBaGuan(string ShenfenData)
    {
        bool IsCan = false;
        // The string must have at least three '@'-separated parts with numeric second and third
        // parts; otherwise the index or int.Parse throws.
        int ShenfenClass = int.Parse(ShenfenData.Split('@')[1]);
        int ShenfenLevel = int.Parse(ShenfenData.Split('@')[2]);
        // Example: "x@4@8" gives class 4 and level 8, which falls in the 7–10 range and returns
        // true, while "x@4@3" returns false.
        if (
            (ShenfenClass == 3 && ShenfenLevel == 1) ||
            (ShenfenClass == 1 && ShenfenLevel == 1) ||
            (ShenfenClass == 4 && ShenfenLevel == 2) ||
            (ShenfenClass == 4 && ShenfenLevel == 6) ||
            (ShenfenClass == 4 && (ShenfenLevel >= 7 && ShenfenLevel <= 10)) ||
            (ShenfenClass == 5 && ShenfenLevel == 1) ||
            (ShenfenClass == 5 && ShenfenLevel == 2) ||
            (ShenfenClass == 6 && ShenfenLevel == 1))
        {
            IsCan = true;
        }
        return IsCan;
    }
}
