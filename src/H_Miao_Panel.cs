/*
 * Shows child PanelA when enabled. When FastKey[0] is pressed or isClick_NullA is set, it clears
 * that flag, shows PanelA again and clears Mainload.isH_Miao_PanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class H_Miao_Panel : MonoBehaviour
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
    void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isH_Miao_PanelOpen = false;
        }
    }
}
