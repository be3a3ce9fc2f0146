/*
 * Shows one raid event. Start first reads a member's first '|' field from Member_other (ShowID 0)
 * or Member_Other_qu (ShowID 1) and picks the event text by EventID. It then spawns that member's
 * icon button and writes the tip line. initData must run before initShow, which reads both
 * strings.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerEventSaoRao : MonoBehaviour
{
    /// <summary>
    /// 事件显示ID：0士家掠夺事件 1驱士家掠夺事件
    /// </summary>
    public int ShowID;
    public int ShijiaIndex;
    public int MemberIndex;
    public int EventID;//事件ID

    private string EventInfo;
    private string MemberInfo;

    // Start is called before the first frame update
    void Start()
    {
        initData();
        initShow();
    }

    void initData()
    {
        // ShijiaIndex selects the family and MemberIndex the member; any other ShowID leaves
        // MemberInfo unset.
        if(ShowID == 0)
        {
            //士家
            MemberInfo = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0];
        }
        else if(ShowID == 1)
        {
            //驱士家
            MemberInfo = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[0];
        }

        // Only EventIDs 0 to 2 set EventInfo; any other value leaves it null.
        if(EventID == 0)
        {
            //土司掠夺事件
            EventInfo = AllText.Text_UIA[1157][Mainload.SetData[4]];
        }
        else if(EventID == 1)
        {
            //驱土司掠夺事件
            EventInfo = AllText.Text_UIA[1158][Mainload.SetData[4]];
        }
        else if(EventID == 2)
        {
            //驱士家掠夺事件
            EventInfo = AllText.Text_UIA[1159][Mainload.SetData[4]];
        }
    }

    void initShow()
    {
        if(ShowID == 0)
        {
            GameObject BT;
            BT = Instantiate((GameObject)Resources.Load("PerMemberBT"));
            // The button's name carries the member index, and ShijiaIndex is passed alongside it.
            BT.name = MemberIndex.ToString();
            BT.transform.GetComponent<PerMemberBT>().ShowId = 71;
            BT.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            BT.transform.SetParent(this.transform.Find("IconShow"));
            BT.transform.localScale = new Vector3(1f, 1f, 1f);
            BT.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else if(ShowID == 1)
        {
            GameObject BT;
            BT = Instantiate((GameObject)Resources.Load("PerMemberBT"));
            BT.name = MemberIndex.ToString();
            BT.transform.GetComponent<PerMemberBT>().ShowId = 72;
            BT.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            BT.transform.SetParent(this.transform.Find("IconShow"));
            BT.transform.localScale = new Vector3(1f, 1f, 1f);
            BT.transform.localPosition = new Vector3(0f, 0f, 0f);
        }

        // For text index 0 the member text is put before the event text, e.g. member 'A' and event
        // 'B' give 'AB'; other indexes show the event text alone.
        if (Mainload.SetData[4] == 0)
        {
            //中文
            this.transform.Find("Tip").GetComponent<Text>().text = "@$".Replace("@", MemberInfo).Replace("$", EventInfo);
        }
        else
        {
            this.transform.Find("Tip").GetComponent<Text>().text = EventInfo;
        }
    }
}
