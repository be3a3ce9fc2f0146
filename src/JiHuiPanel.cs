/*
 * Runs a stack of child panels, PanelA to PanelF, plus two floating info panels, all driven by
 * shared state in Mainload. Every frame, updateShow copies Mainload.MemberShijiaIndex_Enter and
 * MemberShijiaQuIndex_Enter onto the two info panels, and KeyAct watches for the close key or
 * Mainload.isClick_NullA. Enabling or closing sets both indices to the string "null" and shows
 * PanelA alone. The two last-seen fields let updateShow notice when an index changes.
 */
using UnityEngine;

public class JiHuiPanel : MonoBehaviour
{
    /// <summary>
    /// Last index seen by updateShow; when it differs from Mainload, the info panel is repositioned
    /// and re-enabled even if its position has not moved.
    /// </summary>
    private string MemberShijiaIndex_Enter_Last;
    private string MemberShijiaQuIndex_Enter_Last;
    private void OnEnable()
    {//被开启
        OnEnableShow();
    }//被开启时
    private void Update()
    {
        updateShow();
        KeyAct();
    }
    private void OnEnableShow()
    {
        // The literal string "null", not a null reference, means no entry; updateShow compares
        // against the same text, so the two must match.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
    }
    private void KeyAct()
    {
        // Either the first configured fast key or a click flagged through Mainload.isClick_NullA
        // closes the panel; the flag is cleared first so one click acts only once.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isJiHuiPanelOpen = false;
        }
    }
    private void updateShow()
    {
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                // Switching off and on makes Unity run the info panel's OnDisable and OnEnable
                // again, so it rebuilds for the new index rather than only moving.
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            // Covers an index that is set while the panel was hidden by other code, with no change
            // in position.
            if (!transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
        }
        else if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
        {
            // The index is back to "null", so the panel is hidden; activeSelf is checked first so
            // it is not switched every frame.
            transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        }
        if (Mainload.MemberShijiaQuIndex_Enter != "null")
        {
            if (transform.Find("MemberShijiaQuInfoPanel").position != Mainload.MemberShijiaQuInfoPanelPosi || MemberShijiaQuIndex_Enter_Last != Mainload.MemberShijiaQuIndex_Enter)
            {
                MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
                transform.Find("MemberShijiaQuInfoPanel").position = Mainload.MemberShijiaQuInfoPanelPosi;
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
            }
        }
        else if (transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
        {
            transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
        }
    }
}
