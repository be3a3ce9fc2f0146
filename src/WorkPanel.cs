/*
 * Keeps up to five floating info panels in step with hover state held in Mainload. Each frame, an
 * index of -1, or the literal string "null" for the two string keys, hides its panel; any other
 * value shows the panel at the matching Mainload position. Cached last values detect a switch to
 * another entry, and then the panel is toggled off and on so its own enable handlers run again.
 * Enabling this object, pressing the first fast key or raising isClick_NullA resets every index,
 * returns to PanelA and hides all info panels; the last two also clear isWorkPanelOpen.
 */
using UnityEngine;

public class WorkPanel : MonoBehaviour
{
  /// <summary>
  /// Last-seen copies of the Mainload enter values; updateShow compares against them to notice a
  /// new entry even when the panel position has not changed.
  /// </summary>
  private int MemberNowIndex_Enter_Last;
  private int MemberQuIndex_Enter_Last;
  private int MenkeIndex_Enter_Last;
  private string MemberShijiaIndex_Enter_Last;
  private string MemberShijiaQuIndex_Enter_Last;


  private void OnEnable()
  {
    OnEnableShow();
  }
  /// <summary>
  /// Input runs before the refresh, so a reset made by KeyAct is already applied when updateShow
  /// runs in the same frame.
  /// </summary>
  private void Update()
  {
    KeyAct();
    updateShow();
  }
    /// <summary>
    /// Clears every hover value to its empty marker, then copies the cleared values into the
    /// caches.
    /// </summary>
    void OnEnableShow()
  {
    Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";

        // With cache and index both at -1 or "null", updateShow takes the hide branch and never
        // the refresh branch until a real value arrives.
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;

        // Reopening always starts on the first page, with the other two pages and all info panels
        // hidden.
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);

        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);

  }
  void updateShow()
  {
    if (Mainload.MemberNowIndex_Enter != -1) {
      // Example: the index goes from 3 to 5 at the same position, so the cache differs; the panel
      // is placed, toggled, and the cache becomes 5, so nothing repeats on the next frame.
      if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter) {
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
        // The off/on toggle makes the panel's OnDisable and OnEnable run, even if it was already
        // visible.
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
      }
      // The hide branch leaves the cache untouched, so re-entering the same index at the same
      // position skips the block above; this line shows the panel again.
      if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf) {
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
      }
    } else{
      if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf) {
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
      }
    }

    if (Mainload.MemberQuIndex_Enter != -1) {
      if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter) {
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
      }
      if (!transform.Find("MemberQuInfoPanel").gameObject.activeSelf) {
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
      }
    } else{
      if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf) {
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
      }
    }

    // The string keys are compared by value against the literal "null", not against a null
    // reference.
    if (Mainload.MemberShijiaIndex_Enter != "null") {
      if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter) {
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
      }
      if (!transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf) {
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
      }
    } else{
      if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf) {
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
      }
    }

    if (Mainload.MemberShijiaQuIndex_Enter != "null") {
      if (transform.Find("MemberShijiaQuInfoPanel").position != Mainload.MemberShijiaQuInfoPanelPosi || MemberShijiaQuIndex_Enter_Last != Mainload.MemberShijiaQuIndex_Enter) {
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
        transform.Find("MemberShijiaQuInfoPanel").position = Mainload.MemberShijiaQuInfoPanelPosi;
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
      }
      if (!transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf) {
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
      }
    } else{
      if (transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf) {
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
      }
    }

    // This block pairs MenkeIndex_Enter with the panel named MenKeNowInfoPanel and with
    // MenkeInfoPanelPosi.
    if (Mainload.MenkeIndex_Enter != -1) {
      if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter) {
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
      }
      if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf) {
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
      }
    } else{
      if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf) {
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
      }
    }
  }

  private void KeyAct()
  {
    // The click flag is cleared first, so one click triggers only one reset.
    if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
    {
        Mainload.isClick_NullA=false;
        OnEnableShow();
        Mainload.isWorkPanelOpen=false;
    }
  }
}
