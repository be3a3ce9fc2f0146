/*
 * Container for panels A, B and D. It keeps two info popups for a member and a Menke shown at
 * positions held in Mainload. FixedUpdate polls Mainload.MemberNowIndex_Enter and
 * Mainload.MenkeIndex_Enter: -1 hides the matching popup. Any other value shows the popup, and
 * moves and re-enables it whenever the index or the stored position changes.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class Event_1_Panel : MonoBehaviour {

    private int MemberNowIndex_Enter_Last;
    private int MenkeIndex_Enter_Last;
    private void OnEnable()
    {

        // Resetting both indexes to -1, and the last-seen copies with them, means no popup appears
        // until something sets an index again.
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }
    void FixedUpdate()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // Turning the popup off and on again runs its OnDisable/OnEnable. A new index or
            // position therefore refreshes the popup, not only moves it.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }
        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }
    }
}
