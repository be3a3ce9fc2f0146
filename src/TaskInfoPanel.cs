/*
 * Restores PanelA on each enable and clears isTaskInfoPanelOpen when FastKey[0] is pressed or
 * isClick_NullA is set.
 */
using UnityEngine;

public class TaskInfoPanel : MonoBehaviour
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
        transform.Find("PanelA").gameObject.SetActive(true);
    }
    void KeyAct()//快捷键功能
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA == true)
        {
            // The click flag is consumed so that one click acts once, and PanelA is reset for the
            // next opening.
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isTaskInfoPanelOpen = false;
        }
    }
}
