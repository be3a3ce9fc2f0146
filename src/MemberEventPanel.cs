using UnityEngine;

/// <summary>
/// Events of one member. ShowID picks the member's list: 0 Member_other, 1 Member_Other_qu (both
/// with ShijiaIndex), 2 Member_now, 3 Member_qu, 4 Member_King, 5 Member_King_qu. ShowPosi is the
/// screen that opened it (0 family tree, 1 member screen, 2 a met member's pop-up
/// PerMemberShijiaPanelB, 3 none, 4 family screen, 5 royal members); PanelB and PanelC hide that
/// screen's panels when an event is acted on. EventIndex is the event being acted on, set by the
/// event rows.
/// </summary>
public class MemberEventPanel : MonoBehaviour
{
    public int ShowID;
    public int ShowPosi;
    public int ShijiaIndex;
    public int MemberIndex;
    public int EventIndex;

    void OnEnable()
    {
        OnEnableShow();
    }

    /// <summary>
    /// Public so the screens can reset it before hiding it: the event list is shown and the two
    /// follow-up panels are hidden.
    /// </summary>
    public void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }
}
