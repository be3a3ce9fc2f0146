/*
 * Each frame it checks for the first fast key or the Mainload.isClick_NullB flag; either one
 * returns the panel to PanelA and clears its open flag.
 */
using UnityEngine;

public class GetFudiPanel : MonoBehaviour
{
    private void OnEnable()
    {
        OnEnableShow();
    }

    // Update is called once per frame
    private void Update()
    {
        KeyAct();
    }

    private void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
    }

    //键盘和按钮事件
    private void KeyAct()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || (Mainload.isClick_NullB))
        {
            // The click flag is cleared here so that one click is acted on only once.
            Mainload.isClick_NullB = false;
            OnEnableShow();
            //界面状态
            Mainload.isGetFudiPanelOpen = false;
        }
    }
}
