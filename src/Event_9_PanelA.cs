using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// First step of the palace event: the throne is empty. Event_now[0][1] holds the ID of the ruler
/// whose death queued it (FormulaData.Member_King_Dead keeps his row in Member_King for this
/// step), or "nullABC" when the month's pass found no ruler (MainUpdate). SureBT removes the dead
/// ruler's row and leads on: the crown prince takes the throne and PanelF announces him; else the
/// royal members are handed to PanelC, whom the player may back in PanelB first; with none left,
/// the families contend for the throne (PanelD).
/// </summary>
public class Event_9_PanelA : MonoBehaviour
{
    int MemberIndex_Dead;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[494][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableShow()
    {
        MemberIndex_Dead = Mainload.Member_King.FindIndex(m => m[0] == Mainload.Event_now[0][1]);
        if (MemberIndex_Dead >= 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[495][Mainload.SetData[4]];
            transform.Find("KingName").GetComponent<Text>().text = Mainload.Member_King[MemberIndex_Dead][2].Split('|')[0];
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[496][Mainload.SetData[4]];
            transform.Find("KingName").GetComponent<Text>().text = "";
        }
    }

    void SureBT()
    {
        if (MemberIndex_Dead >= 0)
        {
            Mainload.Member_King.RemoveAt(MemberIndex_Dead);
        }
        // PanelC's ranks, as FormulaData.New_MemberKing and NewMemberKingChangeShenfen give them:
        // the ruler's sons (6@4; 6@4@1 is the crown prince) and daughters (6@3), his brothers
        // (6@2) and their sons (6@1) and daughters (6@0).
        Event_9_PanelC PanelC = transform.parent.Find("PanelC").GetComponent<Event_9_PanelC>();
        PanelC.MemberIndex_HuangZi = new List<int>();
        PanelC.MemberIndex_QinWang = new List<int>();
        PanelC.MemberIndex_Shizi = new List<int>();
        PanelC.MemberIndexGongZhu = new List<int>();
        PanelC.MemberIndexJunZhu = new List<int>();
        int MemberIndex_TaiZi = -1;
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            string ShenFen = Mainload.Member_King[i][9].Split('|')[0];
            if (ShenFen == "6@4@1@-1@-1")
            {
                MemberIndex_TaiZi = i;
            }
            else if (ShenFen == "6@4@0@-1@-1")
            {
                PanelC.MemberIndex_HuangZi.Add(i);
            }
            else if (ShenFen == "6@2@0@-1@-1")
            {
                PanelC.MemberIndex_QinWang.Add(i);
            }
            else if (ShenFen == "6@1@0@-1@-1")
            {
                PanelC.MemberIndex_Shizi.Add(i);
            }
            else if (ShenFen == "6@3@0@-1@-1")
            {
                PanelC.MemberIndexGongZhu.Add(i);
            }
            else if (ShenFen == "6@0@0@-1@-1")
            {
                PanelC.MemberIndexJunZhu.Add(i);
            }
        }
        if (MemberIndex_TaiZi >= 0)
        {
            // The crown prince succeeds as at an abdication (Act_MemberHD_BA).
            FormulaData.NewMemberKingChangeShenfen(MemberIndex_TaiZi);
            transform.parent.Find("PanelF").GetComponent<Event_9_PanelF>().Newking_MemberIndex = MemberIndex_TaiZi;
            transform.parent.Find("PanelF").gameObject.SetActive(true);
        }
        else if (PanelC.MemberIndex_HuangZi.Count + PanelC.MemberIndex_QinWang.Count + PanelC.MemberIndex_Shizi.Count + PanelC.MemberIndexGongZhu.Count + PanelC.MemberIndexJunZhu.Count > 0)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
        }
        else
        {
            transform.parent.Find("PanelD").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
}
