/*
 * Activates PanelA on every enable and again when the close key or an outside click is seen, which
 * also clears Mainload.isH_CityXueYuanPanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class H_CityXueYuanPanel : MonoBehaviour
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
            Mainload.isH_CityXueYuanPanelOpen = false;
        }
    }
}
