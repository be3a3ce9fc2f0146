/*
 * Resets the group to show only PanelA. This happens on enable, when the first fast key is
 * pressed, or when Mainload.isClick_NullA is set; the key or flag path also clears the flag and
 * isFHuPanelOpen.
 */
using UnityEngine;

public class F_HuPanel : MonoBehaviour
{
    private void OnEnable()
    {
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        KeyAct();
    }

    void OnEnableShow() {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }

    void KeyAct() {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isFHuPanelOpen = false;
        }
    }
}
