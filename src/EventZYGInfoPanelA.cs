/*
 * Shows one king-city event record from Mainload.KingCityData_now[14] and sends the player on to a
 * sibling panel. On each enable, OnEnableData parses the record chosen by Mainload.GEventID_Click
 * and resolves its two members. OnEnableShow then either drops the event, when a member cannot be
 * resolved, or builds the two member cards, fills the info text and picks which buttons to show
 * from a class value in the BeTanHe member's record. SureBT hands member fields to PanelB,
 * PanJueBT hands a rebuilt event record to PanelC, CancelBT deletes the event and CloseBT only
 * hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class EventZYGInfoPanelA : MonoBehaviour
{
    /// <summary>
    /// Position of this event inside the '|'-separated list in KingCityData_now[14], taken from the
    /// third '|' field of GEventID_Click; also the index passed to RemoveEventG.
    /// </summary>
    int EventIndex_KingCity;

    int EventID;

    /// <summary>
    /// BeTanHe member, filled from EventData[3] and EventData[4]; the shijia index picks which
    /// member table and card style is used (-1, -2, -100 or 0 and up).
    /// </summary>
    int ShijiaIndex_BeTanHe;
    string MemberID_BeTanHe;
    int MemberIndex_BeTanHe;
    int MemberClass_BeTanHe;
    string MemberName_BeTanHe;

    /// <summary>
    /// TanHe member, filled from EventData[5] and EventData[6]; index, class and name come from
    /// FormulaData.GetMemberName_MemberIndex.
    /// </summary>
    int ShijiaIndex_TanHe;
    string MemberID_TanHe;
    int MemberIndex_TanHe;
    int MemberClass_TanHe;
    string MemberName_TanHe;

    /// <summary>
    /// Member index found from Guan_JingCheng when the judging buttons are offered; stays -1
    /// otherwise, and also for class 6. It is passed on to PanelC.
    /// </summary>
    int MemberIndex_Guan;

    string[] EventData;

    /// <summary>
    /// Set in OnEnableData when either member name resolves to the string "null"; OnEnableShow then
    /// removes the event and closes without drawing anything.
    /// </summary>
    bool isEnd;

    GameObject PerMemberBTA;
    void Awake()
    {
        // Prefab loaded once and cloned for every member card that OnEnableShow builds.
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");


    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(delegate { CancelBT(); });
        transform.Find("PanJueBT").GetComponent<Button>().onClick.AddListener(delegate { PanJueBT(); });

        initShow();
    }
    /// <summary>
    /// Unity calls OnEnable before Start on the first activation, so the data and cards are built
    /// before initShow sets the static labels.
    /// </summary>
    private void OnEnable()
    {
        // Starts above the screen at y 500; the tween below slides it to y 80 over 0.3 s with an
        // OutBack overshoot.
        transform.localPosition = new Vector3(0, 500, 0);

        OnEnableData();
        OnEnableShow();

        transform.DOLocalMoveY(80, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        // Mainload.SetData[4] is the column index into every AllText table, so all labels follow
        // the same text setting.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1302][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1286][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1303][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[305][Mainload.SetData[4]];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1372][Mainload.SetData[4]];
        transform.Find("PanJueBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1371][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        isEnd = false;
        // GEventID_Click holds at least three '|' fields; only the third is read here, as the
        // event's index.
        EventIndex_KingCity = int.Parse(Mainload.GEventID_Click.Split(new char[] { '|' })[2]);

        // Each event in KingCityData_now[14] is split by '|', and its fields by '^'. EventData[0]
        // itself is '~'-separated: a type tag, the event ID and, at part 3, the flag that PanJueBT
        // passes on.
        EventData = Mainload.KingCityData_now[14].Split(new char[] { '|' })[EventIndex_KingCity].Split(new char[] { '^' });
        // Member fields are filled only for records tagged "L".
        if (EventData[0].Split(new char[] { '~' })[0] == "L")
        {
            EventID = int.Parse(EventData[0].Split(new char[] { '~' })[1]);

            ShijiaIndex_BeTanHe = int.Parse(EventData[3]);
            MemberID_BeTanHe = EventData[4];
            // The returned list is read as [name, member index, class]; the index and class are
            // parsed as integers.
            List<string> AA = FormulaData.GetMemberName_MemberIndex(ShijiaIndex_BeTanHe, MemberID_BeTanHe);
            MemberIndex_BeTanHe = int.Parse(AA[1]);
            MemberClass_BeTanHe = int.Parse(AA[2]);
            MemberName_BeTanHe = AA[0];

            ShijiaIndex_TanHe = int.Parse(EventData[5]);
            MemberID_TanHe = EventData[6];
            List<string> BB = FormulaData.GetMemberName_MemberIndex(ShijiaIndex_TanHe, MemberID_TanHe);
            MemberIndex_TanHe = int.Parse(BB[1]);
            MemberClass_TanHe = int.Parse(BB[2]);
            MemberName_TanHe = BB[0];

            // A member that cannot be resolved comes back with the name "null"; the event is then
            // treated as finished.
            if (MemberName_BeTanHe == "null" || MemberName_TanHe == "null")
            {
                isEnd = true;
            }
        }
    }

    void OnEnableShow()
    {
        if (isEnd)
        {
            // Removes the event from the king-city list before closing, so it is not offered
            // again.
            FormulaData.RemoveEventG(-1, -1, EventIndex_KingCity);

            CloseBT();

            return;
        }

        // Destroy is deferred to the end of the frame, so childCount stays fixed and indexing by i
        // reaches every old card.
        for (int i = 0; i < transform.Find("MemberA").childCount; i++)
        {
            Destroy(transform.Find("MemberA").GetChild(i).gameObject);
        }
        for (int j = 0; j < transform.Find("MemberB").childCount; j++)
        {
            Destroy(transform.Find("MemberB").GetChild(j).gameObject);
        }

        // Card for the TanHe member under MemberA. ShowId by shijia index: -1 gives 15, -100 gives
        // 1, 0 and up gives 14 (with ShijiaIndex passed on), and -2 gives 58 for class 0 or 60 for
        // class 1. Any other combination builds no card. The card is named with the member index.
        if (ShijiaIndex_TanHe == -1)
        {
            GameObject PerMemberBut = Instantiate(PerMemberBTA);
            PerMemberBut.name = MemberIndex_TanHe.ToString();
            PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 15;
            PerMemberBut.transform.SetParent(transform.Find("MemberA"));
            PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
            PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (ShijiaIndex_TanHe == -100)
        {
            GameObject PerMemberBut = Instantiate(PerMemberBTA);
            PerMemberBut.name = MemberIndex_TanHe.ToString();
            PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 1;
            PerMemberBut.transform.SetParent(transform.Find("MemberA"));
            PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
            PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (ShijiaIndex_TanHe >= 0)
        {
            GameObject PerMemberBut = Instantiate(PerMemberBTA);
            PerMemberBut.name = MemberIndex_TanHe.ToString();
            PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 14;
            PerMemberBut.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_TanHe;
            PerMemberBut.transform.SetParent(transform.Find("MemberA"));
            PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
            PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (ShijiaIndex_TanHe == -2)
        {
            // Within -2, only classes 0 and 1 produce a card.
            if (MemberClass_TanHe == 0)
            {
                GameObject PerMemberBut = Instantiate(PerMemberBTA);
                PerMemberBut.name = MemberIndex_TanHe.ToString();
                PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 58;
                PerMemberBut.transform.SetParent(transform.Find("MemberA"));
                PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
                PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (MemberClass_TanHe == 1)
            {
                GameObject PerMemberBut = Instantiate(PerMemberBTA);
                PerMemberBut.name = MemberIndex_TanHe.ToString();
                PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 60;
                PerMemberBut.transform.SetParent(transform.Find("MemberA"));
                PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
                PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
            }
        }

        // Same mapping as above for the BeTanHe member, placed under MemberB.
        if (ShijiaIndex_BeTanHe == -1)
        {
            GameObject PerMemberBut = Instantiate(PerMemberBTA);
            PerMemberBut.name = MemberIndex_BeTanHe.ToString();
            PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 15;
            PerMemberBut.transform.SetParent(transform.Find("MemberB"));
            PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
            PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (ShijiaIndex_BeTanHe == -100)
        {
            GameObject PerMemberBut = Instantiate(PerMemberBTA);
            PerMemberBut.name = MemberIndex_BeTanHe.ToString();
            PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 1;
            PerMemberBut.transform.SetParent(transform.Find("MemberB"));
            PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
            PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (ShijiaIndex_BeTanHe >= 0)
        {
            GameObject PerMemberBut = Instantiate(PerMemberBTA);
            PerMemberBut.name = MemberIndex_BeTanHe.ToString();
            PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 14;
            PerMemberBut.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_BeTanHe;
            PerMemberBut.transform.SetParent(transform.Find("MemberB"));
            PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
            PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (ShijiaIndex_BeTanHe == -2)
        {
            if (MemberClass_BeTanHe == 0)
            {
                GameObject PerMemberBut = Instantiate(PerMemberBTA);
                PerMemberBut.name = MemberIndex_BeTanHe.ToString();
                PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 58;
                PerMemberBut.transform.SetParent(transform.Find("MemberB"));
                PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
                PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (MemberClass_BeTanHe == 1)
            {
                GameObject PerMemberBut = Instantiate(PerMemberBTA);
                PerMemberBut.name = MemberIndex_BeTanHe.ToString();
                PerMemberBut.transform.GetComponent<PerMemberBT>().ShowId = 60;
                PerMemberBut.transform.SetParent(transform.Find("MemberB"));
                PerMemberBut.transform.localScale = new Vector3(1, 1, 1);
                PerMemberBut.transform.localPosition = new Vector3(0, 0, 0);
            }
        }

        // Takes the third '|' part of the event's text and replaces its placeholders: @ TanHe
        // shijia name, $ TanHe name, ~ BeTanHe shijia name, ^ BeTanHe name, ￥ EventData[1].
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllMemberEvent[EventID][Mainload.SetData[4]].Split(new char[] { '|' })[2]
            .Replace("@", FormulaData.GetShijiaName(ShijiaIndex_TanHe, false))
            .Replace("$", MemberName_TanHe)
            .Replace("~", FormulaData.GetShijiaName(ShijiaIndex_BeTanHe, false))
            .Replace("^", MemberName_BeTanHe)
            .Replace("￥", EventData[1]);

        // Stays 0 if the BeTanHe shijia index matches no branch below, which then falls into the
        // class 4 and below test.
        int GuanJingCengClass = 0;
        MemberIndex_Guan = -1;

        // Reads the class from the BeTanHe member's own record: field 12 in Member_now, field 9 in
        // the other tables. It is the second '@' part of the first '|' segment, so "a@5|b" gives
        // 5.
        if (ShijiaIndex_BeTanHe == -1)
        {
            GuanJingCengClass = int.Parse(Mainload.Member_now[MemberIndex_BeTanHe][12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1]);
        }
        else if (ShijiaIndex_BeTanHe == -2)
        {
            GuanJingCengClass = int.Parse(Mainload.Member_King[MemberIndex_BeTanHe][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1]);
        }
        else if (ShijiaIndex_BeTanHe == -100)
        {
            GuanJingCengClass = int.Parse(Mainload.Member_Hanmen[MemberIndex_BeTanHe][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1]);
        }
        else if (ShijiaIndex_BeTanHe >= 0)
        {
            GuanJingCengClass = int.Parse(Mainload.Member_other[ShijiaIndex_BeTanHe][MemberIndex_BeTanHe][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1]);
        }

        // Judging is offered when class 6 meets FamilyData[9] == "1", class 5 meets a "-1" in the
        // first segment of Guan_JingCheng[2][1], or class 4 and below meets a "-1" in the first
        // segment of Guan_JingCheng[0][1].
        if ((GuanJingCengClass == 6 && Mainload.FamilyData[9] == "1") ||
            (GuanJingCengClass == 5 && Mainload.Guan_JingCheng[2][1].Split(new char[] { '|' })[0] == "-1") ||
            (GuanJingCengClass <= 4 && Mainload.Guan_JingCheng[0][1].Split(new char[] { '|' })[0] == "-1"))
        {

            // The second '|' segment of the matching Guan_JingCheng entry is resolved to a member
            // index; for class 6 neither branch runs and MemberIndex_Guan stays -1.
            if (GuanJingCengClass == 5)
            {
                MemberIndex_Guan = FormulaData.Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[2][1].Split(new char[] { '|' })[1]);
            }
            else if (GuanJingCengClass <= 4)
            {
                MemberIndex_Guan = FormulaData.Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][1].Split(new char[] { '|' })[1]);
            }

            // Judging path: Cancel and PanJue are shown and Sure is hidden; the else branch shows
            // the reverse.
            transform.Find("CancelBT").gameObject.SetActive(true);
            transform.Find("PanJueBT").gameObject.SetActive(true);
            transform.Find("SureBT").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("CancelBT").gameObject.SetActive(false);
            transform.Find("PanJueBT").gameObject.SetActive(false);
            transform.Find("SureBT").gameObject.SetActive(true);
        }


    }

    void CancelBT()
    {
        // Unlike CloseBT, cancelling deletes the event from the king-city list.
        FormulaData.RemoveEventG(-1, -1, EventIndex_KingCity);

        Mainload.isEventZYGInfoPanelOpen = false;
        gameObject.SetActive(false);
    }
    void PanJueBT()
    {
        // isTrue is part 3 of EventData[0]'s '~' split. The first element rebuilt below keeps the
        // event ID and this flag, with a fixed middle part: "L~12~x~1" becomes
        // "L~12~5@4@1@-1@-1~1".
        transform.parent.Find("PanelC").GetComponent<EventZYGInfoPanelC>().isTrue = int.Parse(EventData[0].Split(new char[] { '~' })[3]);

        transform.parent.Find("PanelC").GetComponent<EventZYGInfoPanelC>().EventG_Data = new string[] 
        {"L~"+ EventData[0].Split(new char[] { '~' })[1] + "~5@4@1@-1@-1~" + EventData[0].Split(new char[] { '~' })[3],
            EventIndex_KingCity.ToString(),
            "1",
            EventData[3],
            EventData[4],
            EventData[5],
            EventData[6] };

        // All PanelC fields are set before PanelC is activated, then this panel hides itself.
        transform.parent.Find("PanelC").GetComponent<EventZYGInfoPanelC>().MemberIndex_Guan = MemberIndex_Guan;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SureBT()
    {
        // Copies the members and EventID into PanelB before activating it; PanelB reads them in
        // its delayed ResultShow.
        transform.parent.Find("PanelB").GetComponent<EventZYGInfoPanelB>().ShijiaIndex_TanHe = ShijiaIndex_TanHe;
        transform.parent.Find("PanelB").GetComponent<EventZYGInfoPanelB>().MemberIndex_TanHe = MemberIndex_TanHe;

        transform.parent.Find("PanelB").GetComponent<EventZYGInfoPanelB>().ShijiaIndex_BeTanHe = ShijiaIndex_BeTanHe;
        transform.parent.Find("PanelB").GetComponent<EventZYGInfoPanelB>().MemberClass_BeTanHe = MemberClass_BeTanHe;
        transform.parent.Find("PanelB").GetComponent<EventZYGInfoPanelB>().MemberIndex_BeTanHe = MemberIndex_BeTanHe;

        transform.parent.Find("PanelB").GetComponent<EventZYGInfoPanelB>().EventID = EventID;

        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the panel and clears the open flag but leaves the event in KingCityData_now, so it can
    /// be opened again.
    /// </summary>
    void CloseBT()
    {
        Mainload.isEventZYGInfoPanelOpen = false;
        gameObject.SetActive(false);
    }
}
