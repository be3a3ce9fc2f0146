/*
 * One selectable FanWang entry for a king member; the row's name serves as both the FanWang id and
 * the city id for the range text. A click calls FormulaData.FanWang_Add for the member at
 * MemberKingIndex and refreshes the PerMemberKingPanel six parents up. It then queues a tip, hides
 * the picker five parents up and finally calls CostKing_FromGuoKu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerWangGKong : MonoBehaviour
{
    /// <summary>
    /// Set from outside; ClickBT uses it to choose the member entry in Mainload.Member_King.
    /// </summary>
    public int MemberKingIndex;
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        InitShow();
        initSize();
    }

    private void InitShow()
    {
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_FanWang[int.Parse(name)][Mainload.SetData[4]];
        // Only the part of the city text before the first '~' is inserted for '@'.
        transform.Find("FanWei").GetComponent<Text>().text = AllText.Text_UIA[1620][Mainload.SetData[4]].Replace("@", AllText.Text_City[int.Parse(name)][Mainload.SetData[4]].Split('~')[0]);
    }

    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("FanWei").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("FanWei").GetComponent<Text>().fontSize = 16;
        }
    }

    private void ClickBT()
    {
        FormulaData.FanWang_Add(int.Parse(name), MemberKingIndex, false);
        transform.parent.parent.parent.parent.parent.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
        // Tip type "0"; the member's name is the first '|' part of field 2 of the Member_King
        // entry.
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[356][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberKingIndex][2].Split('|')[0]).Replace("$", AllText.Text_FanWang[int.Parse(name)][Mainload.SetData[4]]) });
        transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);

        // Runs after the picker is hidden; deactivating the GameObject does not stop the rest of
        // this method.
        FormulaData.CostKing_FromGuoKu(3, 1000000);
    }
}
