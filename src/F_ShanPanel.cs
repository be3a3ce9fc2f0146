/*
 * Returns the child panels to PanelA with PanelB through PanelE hidden, on every enable and
 * whenever FastKey[0] is pressed or Mainload.isClick_NullA is set.
 */
using UnityEngine;

public class F_ShanPanel : MonoBehaviour
{
    private void OnEnable()
    {
        OnEnableShow();
    }

    private void Update()
    {
        KeyAct();
    }


    private void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);


        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
    }

    private void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            // The flag is cleared first so that one click resets the panels only once.
            Mainload.isClick_NullA = false;
            OnEnableShow();
            Mainload.isFShanPanelOpen = false;
        }
    }
}
