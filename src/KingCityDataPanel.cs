/*
 * Controls a panel that owns a set of sub-panels and eight detail popups, each tied to a selection
 * value in Mainload. Other code sets those values and the matching positions. Each frame,
 * UpdateShow shows, moves or hides each popup to match them. OnEnable, and a close request handled
 * by KeyAct, reset all eight selections to their empty sentinels ("null" for the two strings, -1
 * for the six ints). They also show only PanelA among the sub-panels. KeyAct runs before
 * UpdateShow in Update, so a reset made in a frame is applied before the popups are checked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KingCityDataPanel : MonoBehaviour
{
    /// <summary>
    /// Each *_Last field holds the selection that its popup was last refreshed for. A mismatch with
    /// the Mainload value means a new selection that needs a refresh.
    /// </summary>
    string MemberShijiaIndex_Enter_Last;
    string MemberShijiaQuIndex_Enter_Last;
    int MemberNowIndex_Enter_Last;
    int MemberHanMenIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;
    int MemberKingIndex_Enter_Last;
    int MemberKingQuIndex_Enter_Last;
    int MenkeIndex_Enter_Last;

    /// <summary>
    /// Each time this panel becomes active, it starts with no selection and only PanelA shown.
    /// </summary>
    void OnEnable()
    {
        OnEnableShow();
    }

    void Update()
    {
        KeyAct();
        UpdateShow();
    }

    /// <summary>
    /// Shared by OnEnable and the close path in KeyAct, so both leave the panel in the same
    /// starting state.
    /// </summary>
    private void OnEnableShow()
    {
        // The sentinels must match the comparisons in UpdateShow exactly: "null" for the string
        // selections and -1 for the int ones.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberHanMenIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MemberKingIndex_Enter = -1;
        Mainload.MemberKingQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;

        // Syncing the cache to the sentinels means that any later real selection is seen as a
        // change.
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
        MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;

        // Of the sub-panels PanelA to PanelZA, only PanelA stays visible after a reset.
        // Transform.Find returns null for a missing child name, which would throw here.
        transform.Find("PanelA").gameObject.SetActive(true);

        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelI").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelK").gameObject.SetActive(false);
        transform.Find("PanelL").gameObject.SetActive(false);
        transform.Find("PanelM").gameObject.SetActive(false);
        transform.Find("PanelN").gameObject.SetActive(false);
        transform.Find("PanelO").gameObject.SetActive(false);
        transform.Find("PanelP").gameObject.SetActive(false);
        transform.Find("PanelQ").gameObject.SetActive(false);
        transform.Find("PanelR").gameObject.SetActive(false);
        transform.Find("PanelS").gameObject.SetActive(false);
        transform.Find("PanelT").gameObject.SetActive(false);
        transform.Find("PanelU").gameObject.SetActive(false);
        transform.Find("PanelV").gameObject.SetActive(false);
        transform.Find("PanelW").gameObject.SetActive(false);
        transform.Find("PanelX").gameObject.SetActive(false);
        transform.Find("PanelY").gameObject.SetActive(false);
        transform.Find("PanelZ").gameObject.SetActive(false);
        transform.Find("PanelZA").gameObject.SetActive(false);

        // All eight popups start hidden. UpdateShow reopens any whose selection becomes
        // non-sentinel.
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }
    //--更新
    private void UpdateShow()
    {
        // Each popup block follows one pattern. If the selection is set, the popup is shown. When
        // its position differs from the stored Mainload position, or the selection differs from
        // the cached one, the cache is updated, the popup is moved, and it is deactivated and
        // reactivated.
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;

                // Turning it off and on makes Unity run OnDisable and OnEnable on the popup's
                // components, so they react to the new selection even while already visible.
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            // Covers a popup that is hidden but whose selection and position have not changed,
            // such as after a reset followed by reselecting the same index.
            if (!transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf) { transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            // Checking activeSelf first avoids a SetActive call every frame while the popup is
            // already hidden.
            if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf) { transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false); }
        }

        // The second string-keyed popup, using "null" as its empty value like the one above.
        if (Mainload.MemberShijiaQuIndex_Enter != "null")
        {
            if (transform.Find("MemberShijiaQuInfoPanel").position != Mainload.MemberShijiaQuInfoPanelPosi || MemberShijiaQuIndex_Enter_Last != Mainload.MemberShijiaQuIndex_Enter)
            {
                MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
                transform.Find("MemberShijiaQuInfoPanel").position = Mainload.MemberShijiaQuInfoPanelPosi;

                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf) { transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf) { transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false); }
        }

        // Int-keyed popups from here on treat -1 as "nothing selected". Any other value, including
        // other negatives, counts as a selection.
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;

                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf) { transform.Find("MemberNowInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf) { transform.Find("MemberNowInfoPanel").gameObject.SetActive(false); }
        }

        // Same show, move and refresh handling for the popup tied to MemberQuIndex_Enter and
        // MemberQuInfoPanelPosi.
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
            {
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;

                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberQuInfoPanel").gameObject.activeSelf) { transform.Find("MemberQuInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf) { transform.Find("MemberQuInfoPanel").gameObject.SetActive(false); }
        }

        // Same handling for the popup tied to MemberKingIndex_Enter and MemberKingInfoPanelPosi.
        if (Mainload.MemberKingIndex_Enter != -1)
        {
            if (transform.Find("MemberKingInfoPanel").position != Mainload.MemberKingInfoPanelPosi || MemberKingIndex_Enter_Last != Mainload.MemberKingIndex_Enter)
            {
                MemberKingIndex_Enter_Last = Mainload.MemberKingIndex_Enter;
                transform.Find("MemberKingInfoPanel").position = Mainload.MemberKingInfoPanelPosi;

                transform.Find("MemberKingInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberKingInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberKingInfoPanel").gameObject.activeSelf) { transform.Find("MemberKingInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MemberKingInfoPanel").gameObject.activeSelf) { transform.Find("MemberKingInfoPanel").gameObject.SetActive(false); }
        }

        // Same handling for the popup tied to MemberKingQuIndex_Enter and
        // MemberKingQuInfoPanelPosi.
        if (Mainload.MemberKingQuIndex_Enter != -1)
        {
            if (transform.Find("MemberKingQuInfoPanel").position != Mainload.MemberKingQuInfoPanelPosi || MemberKingQuIndex_Enter_Last != Mainload.MemberKingQuIndex_Enter)
            {
                MemberKingQuIndex_Enter_Last = Mainload.MemberKingQuIndex_Enter;
                transform.Find("MemberKingQuInfoPanel").position = Mainload.MemberKingQuInfoPanelPosi;

                transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberKingQuInfoPanel").gameObject.activeSelf) { transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MemberKingQuInfoPanel").gameObject.activeSelf) { transform.Find("MemberKingQuInfoPanel").gameObject.SetActive(false); }
        }

        // Same handling for MemberHanMenIndex_Enter. It is checked after the King popups, although
        // OnEnableShow lists it earlier. The order does not matter because each block is
        // independent.
        if (Mainload.MemberHanMenIndex_Enter != -1)
        {
            if (transform.Find("MemberHanMenInfoPanel").position != Mainload.MemberHanMenInfoPanelPosi || MemberHanMenIndex_Enter_Last != Mainload.MemberHanMenIndex_Enter)
            {
                MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
                transform.Find("MemberHanMenInfoPanel").position = Mainload.MemberHanMenInfoPanelPosi;

                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf) { transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf) { transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false); }
        }

        // The child is named MenKeNowInfoPanel, while the Mainload fields use Menke. Both
        // spellings must stay as they are to match the hierarchy and the data.
        if (Mainload.MenkeIndex_Enter != -1)
        {
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;

                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf) { transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true); }
        }
        else
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf) { transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false); }
        }
    }
    //--Esc退出界面
    private void KeyAct()
    {
        // A close request comes either from the first key in Mainload.FastKey or from the
        // isClick_NullB flag raised elsewhere.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB)
        {
            // The flag is cleared before the close check, so a click is consumed even when the
            // panel does not close.
            Mainload.isClick_NullB = false;
            // Closing needs Guide_order above 100 and PanelM hidden. It resets the selections and
            // sub-panels and clears isKingCityDataPanelOpen, but it does not deactivate this
            // object itself.
            if (Mainload.Guide_order > 100 && !transform.Find("PanelM").gameObject.activeSelf) { OnEnableShow(); Mainload.isKingCityDataPanelOpen = false; }
        }
    }

}
