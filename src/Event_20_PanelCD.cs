/*
 * Lists the household members who pass a filter as buttons, and sends the one picked to the newest
 * entry of Mainload.WarEvent_Now. OnEnable rebuilds the list each time. Every button is named by
 * its Member_now index and given ShowId 74. SelectMember receives that index in MemberData[1]. It
 * changes the member's state, records a story entry naming the destination and adds the member to
 * the event's participants. It then counts a task, closes the panels and removes the front entry
 * of Mainload.Event_now.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelCD : MonoBehaviour
{
    private GameObject PerMemberA;
    private int AddNum;
    void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    private void OnEnable()
    {
        OnEnableShow();
    }

    private void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            // Unity's Destroy takes effect after the current frame, so childCount stays fixed
            // while this loop runs.
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[380][Mainload.SetData[4]];

        AddNum = 0;

        for(int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Keeps members whose field 6 is at least OldFenjie[1] and whose field 15 is "0". The
            // first '@' token of field 12's first segment must not be "5", unless is_WuGuan
            // accepts that segment.
            if(int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] != "5" || FormulaData.is_WuGuan(Mainload.Member_now[i][12].Split('|')[0])) && Mainload.Member_now[i][15] == "0")
            {
                GameObject NewPerMemberA = Instantiate(PerMemberA);

                NewPerMemberA.name = i.ToString();

                NewPerMemberA.transform.GetComponent<PerMemberBT>().ShowId = 74;

                NewPerMemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                
                NewPerMemberA.transform.localScale = new Vector3(1, 1, 1);
                // Five columns 95 apart and rows 115 apart. The eighth match (AddNum 7) lands in
                // column 2, row 1, at (245, -180).
                NewPerMemberA.transform.localPosition = new Vector3(55 + 95 * (AddNum % 5), -65 - 115 * Mathf.FloorToInt(AddNum / 5f), 0);

                AddNum++;
            }
        }

        // Height is 70 plus 120 per started row, so 7 members give 2 rows and 310.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 120 * Mathf.CeilToInt(AddNum / 5f));
    }

    public void SelectMember(List<int> MemberData)
    {
        FormulaData.MemberDataChangeForState(10, 1, -1, 0, MemberData[1]);

        //事件目标地
        int SelectC = int.Parse(Mainload.WarEvent_Now[Mainload.WarEvent_Now.Count - 1][3].Split('|')[0]);
        int SelectD = int.Parse(Mainload.WarEvent_Now[Mainload.WarEvent_Now.Count - 1][3].Split('|')[1]);
        string MapWz = AllText.Text_City[SelectC][Mainload.SetData[4]].Split('~')[0];

        // A SelectD of -1 keeps only the city name. Otherwise the sub-place at that index, from
        // the '|' list after '~', is appended.
        if(SelectD != -1)
        {
            MapWz = MapWz + AllText.Text_City[SelectC][Mainload.SetData[4]].Split('~')[1].Split('|')[SelectD];
        }

        FormulaData.AddMemberStory(0, -1, MemberData[1], "92", MapWz, "null");

        //参与人员显示
        if (Mainload.WarEvent_Now[Mainload.WarEvent_Now.Count - 1][11] == "null")
        {
            // "null" marks an empty participant list. Otherwise member ids (field 0) are joined
            // with '|'.
            Mainload.WarEvent_Now[Mainload.WarEvent_Now.Count - 1][11] = Mainload.Member_now[MemberData[1]][0];
        }
        else
        {
            Mainload.WarEvent_Now[Mainload.WarEvent_Now.Count - 1][11] = Mainload.WarEvent_Now[Mainload.WarEvent_Now.Count - 1][11] + "|" + Mainload.Member_now[MemberData[1]][0];
        }

        // The '@' in the tip text becomes the first '|' part of the member's field 4.
        Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[188][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberData[1]][4].Split('|')[0]) });

        if (Mainload.Member_now[MemberData[1]][12].Split('|')[0].Split('@')[0] == "2")
        {
            // When the member's first field 12 token is "2", its fourth token is passed on as the
            // first argument.
            FormulaData.ChangeMemberSHEndGX(int.Parse(Mainload.Member_now[MemberData[1]][12].Split('|')[0].Split('@')[3]), -1, 0, MemberData[1]);
        }

        FormulaData.TaskOrder_AddNum(36, 1);

        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);

        Mainload.Event_now.RemoveAt(0);

        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        // Leaves the event queued and shows PanelA's choice buttons again.
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();

        gameObject.SetActive(false);
    }
}
