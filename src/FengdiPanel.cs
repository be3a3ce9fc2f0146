/*
 * Resets the panel's children whenever it is enabled, showing PanelA and FD_LawInfoPanel and
 * hiding PanelB. The fast key or Mainload.isClick_NullA repeats that reset each frame and marks
 * the panel closed through Mainload.isFengdiPanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class FengdiPanel : MonoBehaviour {

    private void OnEnable() {
        OnEnableShow();
    }
    // Update is called once per frame
    void Update () {

        KeyAct();
    }

    
    private void OnEnableShow() {

        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("FD_LawInfoPanel").gameObject.SetActive(true);

        transform.Find("PanelB").gameObject.SetActive(false);
    }

    private void KeyAct() {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA) {
            // The flag is cleared first so the reset runs once per click rather than every frame.
            Mainload.isClick_NullA = false;

            OnEnableShow();

            
            Mainload.isFengdiPanelOpen = false;
        }
    }
}
