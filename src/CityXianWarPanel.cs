/*
 * Reactivates child PanelA on enable, and also on FastKey[0] or the isClick_NullB flag, which then
 * clears that flag and isCityXianWarPanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityXianWarPanel : MonoBehaviour
{
	void OnEnable ()
    {
        OnEnableShow();
    }

    void Update()
    {
        KeyAct();
    } 

    private void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
    }

    private void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB)
        {
            Mainload.isClick_NullB = false;

            OnEnableShow();
            Mainload.isCityXianWarPanelOpen = false;
        }
    }
}
