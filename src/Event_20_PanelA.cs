using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public partial class Event_20_PanelA : MonoBehaviour {
    int ShijiaEventID = 0;
    string[] Member_ZhuDong = null;
    string[] Member_BeiDong = null;
    string Event_Data = null;
    string ShijiaName_ZhuDong;
    string MemberName_ZhuDong;
    int MemberIndex_ZhuDong = 0;
    int liHuiBigShowID = 0;
    string ShijiaName_BeiDong;
    string MemberName_BeiDong;
    int MemberIndex_BeiDong = 0;
    string Event_InfoA;
    string Event_InfoB;
    string EventState;

    List<string> HanMenData = null;

    string LiHuiID_CreatNow;
    GameObject PerLiHuiA;
	
    void Awake () {
        // The prefab is loaded once per instance here, before any OnEnable can use it.
        PerLiHuiA = (GameObject)Resources.Load ("PerLiHuiBig");
    }
	
	void Start () {
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
    }

    /// <summary>
    /// Each enable resets the panel 500 units below its rest spot, loads data before drawing it,
    /// then slides up. Without the reset, a reopened panel would start at 0 and skip the slide.
    /// </summary>
    void OnEnable () {
        transform.localPosition = new Vector3 (0,-500, 0);
        OnEnableData ();
        // An event dropped in OnEnableData has closed the panel: nothing is drawn.
        if (!gameObject.activeInHierarchy) return;
        OnEnableShow ();
        // OutBack with overshoot 1 lets the panel pass 0 slightly before settling, over 0.3
        // seconds.
        transform.DOLocalMoveY (0, 0.3f, false).SetEase (Ease.OutBack, 1);
    }

    /// <summary>
    /// Reads the event at the head of Event_now, "id|active|passive|data|state". A side is
    /// "clan@class@memberId", found in its list, or "null" for no one; an active side that is a
    /// single code k shows stock figure -k, where 0 is the emperor and 4 a newcomer whose portrait
    /// and name are rolled here (data "17@sex@age@character"). Event_InfoA and Event_InfoB are the
    /// data's fields 1 and 2.
    /// </summary>
    void OnEnableData () {
        string[] eventData = Mainload.Event_now[0][1].Split('|');
        ShijiaEventID = int.Parse(eventData[0]);
        Member_ZhuDong = eventData[1].Split('@');
        Member_BeiDong = eventData[2].Split('@');
        Event_Data = eventData[3];
        EventState = eventData[4];
        Event_InfoA = Event_Data.Split('@').Length > 1 ? Event_Data.Split('@')[1] : "null";
        Event_InfoB = Event_Data.Split('@').Length > 2 ? Event_Data.Split('@')[2] : "null";
        HanMenData = null;
        MemberIndex_BeiDong = -1;
        ShijiaName_BeiDong = "null";
        MemberName_BeiDong = "null";
        if (Member_BeiDong.Length >= 3)
        {
            MemberIndex_BeiDong = FormulaData.Get_Memberindex(int.Parse(Member_BeiDong[0]), int.Parse(Member_BeiDong[1]), Member_BeiDong[2]);
            ShijiaName_BeiDong = FormulaData.GetShijiaName(int.Parse(Member_BeiDong[0]));
            MemberName_BeiDong = MemberName(int.Parse(Member_BeiDong[0]), int.Parse(Member_BeiDong[1]), MemberIndex_BeiDong);
        }
        MemberIndex_ZhuDong = -1;
        ShijiaName_ZhuDong = "null";
        MemberName_ZhuDong = string.Empty;
        if (Member_ZhuDong.Length >= 3)
        {
            int shijiaIndex = int.Parse(Member_ZhuDong[0]);
            int memberClass = int.Parse(Member_ZhuDong[1]);
            MemberIndex_ZhuDong = FormulaData.Get_Memberindex(shijiaIndex, memberClass, Member_ZhuDong[2]);
            ShijiaName_ZhuDong = FormulaData.GetShijiaName(shijiaIndex);
            MemberName_ZhuDong = MemberName(shijiaIndex, memberClass, MemberIndex_ZhuDong);
            // PerLiHuiBig's list for the side: 0 Member_now, 3 Member_qu, 12 Member_King, 1
            // Member_King_qu, 5 Member_other, 11 Member_Other_qu, 15 Member_Hanmen.
            if (shijiaIndex == -1)
            {
                liHuiBigShowID = memberClass == 0 ? 0 : 3;
            }
            else if (shijiaIndex == -2)
            {
                liHuiBigShowID = memberClass == 0 ? 12 : 1;
            }
            else if (shijiaIndex == -100)
            {
                liHuiBigShowID = 15;
            }
            else
            {
                liHuiBigShowID = memberClass == 0 ? 5 : 11;
            }
        }
        else if (Member_ZhuDong[0] == "0")
        {
            liHuiBigShowID = 12;
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (Mainload.Member_King[i][9].Split('|')[0] == "6@5@0@-1@-1")
                {
                    MemberIndex_ZhuDong = i;
                    MemberName_ZhuDong = Mainload.Member_King[i][2].Split('|')[0];
                    break;
                }
            }
        }
        else
        {
            liHuiBigShowID = -int.Parse(Member_ZhuDong[0]);
            if (liHuiBigShowID == -4)
            {
                // The newcomer is one generation below the passive member, or generation 1.
                int daiNum = 1;
                if (MemberIndex_BeiDong >= 0 && Member_BeiDong[0] == "-1" && Member_BeiDong[1] == "0")
                {
                    daiNum = int.Parse(Mainload.Member_now[MemberIndex_BeiDong][4].Split('|')[1]) + 1;
                }
                LiHuiID_CreatNow = FormulaData.Create_LiHuiID(0);
                ShijiaName_ZhuDong = FormulaData.GetShijiaName(-1);
                MemberName_ZhuDong = RandName.GetMemberNameShijia(Event_Data.Split('@')[1], -1, daiNum);
            }
        }
        // A side's member who has gone (died, left the clan) since the event was queued is not
        // found: the event is dropped (EndEvent) as a choice drops it, and the next one follows. A
        // side that names no member ("null", the clan itself) is kept.
        if ((Member_BeiDong.Length >= 3 && Member_BeiDong[2] != "null" && MemberIndex_BeiDong < 0) || (Member_ZhuDong.Length >= 3 && Member_ZhuDong[2] != "null" && MemberIndex_ZhuDong < 0))
        {
            EndEvent();
        }
    }

    /// <summary>
    /// The name of the member at MemberIndex in the list that the clan and class pick, or "null".
    /// </summary>
    string MemberName (int shijiaIndex, int memberClass, int MemberIndex) {
        if (MemberIndex < 0)
        {
            return "null";
        }
        if (shijiaIndex == -1)
        {
            return memberClass == 0 ? Mainload.Member_now[MemberIndex][4].Split('|')[0] : Mainload.Member_qu[MemberIndex][2].Split('|')[0];
        }
        if (shijiaIndex == -2)
        {
            return memberClass == 0 ? Mainload.Member_King[MemberIndex][2].Split('|')[0] : Mainload.Member_King_qu[MemberIndex][2].Split('|')[0];
        }
        if (shijiaIndex == -100)
        {
            return Mainload.Member_Hanmen[MemberIndex][2].Split('|')[0];
        }
        return memberClass == 0 ? Mainload.Member_other[shijiaIndex][MemberIndex][2].Split('|')[0] : Mainload.Member_Other_qu[shijiaIndex][MemberIndex][2].Split('|')[0];
    }
}
