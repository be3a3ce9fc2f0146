/*
 * Shows PanelA and hides PanelB on enable, and again whenever Mainload.FastKey[0] is pressed or
 * isClick_NullA is set. In that case it also clears that flag and isFKuangOtherPanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class F_KuangOtherPanel : MonoBehaviour
{
    private void OnEnable()
    {
        OnEanbleShow();
    }
    void Update()
    {
        KeyAct();
    }
    private void OnEanbleShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
    }


    private void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA == true)
        {
            Mainload.isClick_NullA = false;
            OnEanbleShow();
            Mainload.isFKuangOtherPanelOpen = false;
        }
    }

}
