using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// List of the member's events, one PerMemberEvent row per '|' entry of the event column of the
/// list MemberEventPanel.ShowID picks. A row is named by its position in that column; "null"
/// means no events.
/// </summary>
public class MemberEventPanelA : MonoBehaviour
{
    private GameObject PerMemberEventA;

    void Awake()
    {
        PerMemberEventA = (GameObject)Resources.Load("PerMemberEvent");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    void OnEnable()
    {
        UpdateEventShow();
    }

    /// <summary>
    /// Rebuilds the rows; the rows call it after an event is settled and removed.
    /// </summary>
    public void UpdateEventShow()
    {
        for (int i = 0; i < transform.Find("AllEvent").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int ShowID = transform.parent.GetComponent<MemberEventPanel>().ShowID;
        int ShijiaIndex = transform.parent.GetComponent<MemberEventPanel>().ShijiaIndex;
        int MemberIndex = transform.parent.GetComponent<MemberEventPanel>().MemberIndex;
        // The event columns are those PerMemberEvent reads: 13, 14, 24, 17, 12 and 14.
        string EventAll = "null";
        if (ShowID == 0)
        {
            EventAll = Mainload.Member_other[ShijiaIndex][MemberIndex][13];
        }
        else if (ShowID == 1)
        {
            EventAll = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14];
        }
        else if (ShowID == 2)
        {
            EventAll = Mainload.Member_now[MemberIndex][24];
        }
        else if (ShowID == 3)
        {
            EventAll = Mainload.Member_qu[MemberIndex][17];
        }
        else if (ShowID == 4)
        {
            EventAll = Mainload.Member_King[MemberIndex][12];
        }
        else if (ShowID == 5)
        {
            EventAll = Mainload.Member_King_qu[MemberIndex][14];
        }

        int Num = 0;
        if (EventAll != "null")
        {
            Num = EventAll.Split('|').Length;
            for (int i = 0; i < Num; i++)
            {
                GameObject PerEvent = Instantiate(PerMemberEventA);
                PerEvent.name = i.ToString();
                PerEvent.transform.SetParent(transform.Find("AllEvent").Find("Viewport").Find("Content"));
                PerEvent.transform.localScale = new Vector3(1, 1, 1);
                PerEvent.transform.localPosition = new Vector3(0, -50 - 100 * i, 0);
            }
        }
        transform.Find("AllEvent").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 * Num);
    }

    void CloseBT()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
