/*
 * Offers a two-choice prompt for the war event keyed by PosiEvent and applies the outcome of the
 * first choice. On enable it finds the Mainload.WarEvent_Now entry whose field 3 equals PosiEvent
 * and reads the enemy class, ID, count and EnemyShiQi from fields 6 to 8 for display. SelectA
 * finishes task "86", updates the linked members, adds EnemyNum to Mainload.NuLiNum, posts a tip,
 * and opens PanelJ with the event's field 4 and PosiEvent before removing the event. Both choices
 * then call ActABT on the report row named ZhanbaoName and hide this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelH : MonoBehaviour
{
    [HideInInspector]
    public string PosiEvent;
    [HideInInspector]
    public string ZhanbaoName;
    private int WarEventIndex;
    private string EnemyClass;
    private int EnemyID;
    private int EnemyNum;
    private int EnemyShiQi;
    void Start()
    {
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        initSize();
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[475][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[476][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[477][Mainload.SetData[4]];
    }
    private void initSize()
    {
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("Title").GetComponent<Text>().fontSize = 22;
        }
        else
        {
            transform.Find("Title").GetComponent<Text>().fontSize = 20;
        }
    }
    private void OnEnableData()
    {
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if(Mainload.WarEvent_Now[i][3] == PosiEvent)
            {
                WarEventIndex = i;
                // Field 6 has the form "class|id", so "0|3" gives EnemyClass "0" and EnemyID 3.
                EnemyClass = Mainload.WarEvent_Now[i][6].Split('|')[0];
                EnemyID = int.Parse(Mainload.WarEvent_Now[i][6].Split('|')[1]);
                EnemyNum = int.Parse(Mainload.WarEvent_Now[i][7]);
                EnemyShiQi = int.Parse(Mainload.WarEvent_Now[i][8]);
                break;
            }
        }
    }
    private void OnEnableShow()
    {
        // Class "0" shows a name taken from Text_PanJun[EnemyID], and class "1" clears JunName.
        // Any other value leaves the previous text in place.
        if (EnemyClass == "0")
        {
            transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[97][Mainload.SetData[4]].Replace("@", AllText.Text_PanJun[EnemyID][Mainload.SetData[4]]);
        }
        else if (EnemyClass == "1")
        {
            transform.Find("JunName").GetComponent<Text>().text = "";
        }
        transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[58][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(EnemyNum));
        transform.Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[59][Mainload.SetData[4]].Replace("@", EnemyShiQi.ToString());
    }
   
    void SelectA()
    {
        CreateMemberEvent.FinishTask_HD("86", PosiEvent);
        // PosiEvent has the form "city|xian". NewShijiaData runs only when the second part is not
        // "-1".
        if (PosiEvent.Split('|')[1] != "-1")
        {
            FormulaData.NewShijiaData(int.Parse(PosiEvent.Split('|')[0]), int.Parse(PosiEvent.Split('|')[1]), false);
        }
        // Field 1 is either "null" or "a|b". Part a is passed as a state argument and, together
        // with b, to Get_Memberindex to find the member to update.
        if (Mainload.WarEvent_Now[WarEventIndex][1] != "null")
        {
            FormulaData.MemberDataChangeForState(0, 1, int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]), 0, FormulaData.Get_Memberindex(int.Parse(Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[0]), 0, Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1]));
        }
        // Field 11 is a '|'-separated list of member IDs. Each ID found in Member_now gets
        // AddWuForCongjun and a state change with -1. IDs with no match are skipped.
        if (Mainload.WarEvent_Now[WarEventIndex][11] != "null")
        {
            string[] ChongID_All = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
            for (int i = 0; i < ChongID_All.Length; i++)
            {
                for (int j = 0; j < Mainload.Member_now.Count; j++)
                {
                    if (Mainload.Member_now[j][0] == ChongID_All[i])
                    {
                        FormulaData.AddWuForCongjun(j);
                        FormulaData.MemberDataChangeForState(0, 1, -1, 0, j);
                        break;
                    }
                }
            }
        }
        Mainload.NuLiNum += EnemyNum;
        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[46][Mainload.SetData[4]].Replace("@", EnemyNum.ToString()) });

        // PanelJ is activated while the event is still in WarEvent_Now, so its OnEnable can still
        // find the event by PosiEvent. The removal comes afterwards.
        transform.parent.Find("PanelJ").GetComponent<Event_10_PanelJ>().AllJunNum_Last = int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]);
        transform.parent.Find("PanelJ").GetComponent<Event_10_PanelJ>().PosiEvent = PosiEvent;
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        // Later events shift down one index after this removal, and WarEventIndex no longer refers
        // to this event.
        Mainload.WarEvent_Now.RemoveAt(WarEventIndex);


        transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
        gameObject.SetActive(false);
    }
    void SelectB()
    {
        transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
        gameObject.SetActive(false);
    }
}
