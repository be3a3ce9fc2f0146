/*
 * Shows only PanelA among this object's child panels and hides the rest, both when the object is
 * enabled and whenever the first fast key is pressed or Mainload.isClick_NullA is set. On that key
 * or flag it also clears the flag and sets Mainload.IsManageFudiPanelOpen to false, though this
 * object itself stays active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageFudiPanel : MonoBehaviour
{
    void OnEnable()
    {
        OnEnableShow();
    }

    void Update()
    {
        KeyAct();
    }

    void OnEnableShow()
    {
        this.transform.Find("PanelA").gameObject.SetActive(true);
        this.transform.Find("PanelB").gameObject.SetActive(false);
        this.transform.Find("PanelC").gameObject.SetActive(false);
        this.transform.Find("PanelD").gameObject.SetActive(false);

        this.transform.Find("UpBuildPanel").gameObject.SetActive(false);
        this.transform.Find("DelBuildPanel").gameObject.SetActive(false);

        this.transform.Find("ReLuPanel").gameObject.SetActive(false);
        this.transform.Find("FastZhaoPuPanel").gameObject.SetActive(false);
        this.transform.Find("FastSanPuPanel").gameObject.SetActive(false);
        this.transform.Find("FastAnPaiPuPanel").gameObject.SetActive(false);
        this.transform.Find("FastUpYueLiPanel").gameObject.SetActive(false);
    }
    void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            // Cleared before the reset so one click triggers a single reset rather than one every
            // frame.
            Mainload.isClick_NullA = false;

            OnEnableShow();
            Mainload.IsManageFudiPanelOpen = false;
        }
    }

}
