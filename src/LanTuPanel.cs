/*
 * Opens the blueprint panel on sub-panel A, and closes it from A through the first shortcut key or
 * the Mainload.isClick_NullA flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LanTuPanel : MonoBehaviour
{
    private void OnEnable() 
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }
    
    //每帧
    private void Update() 
    {
        KeyAct();
    }
    //快捷键
    private void KeyAct(){
        // The click flag is cleared even when panel A is not active, so the request is dropped
        // rather than kept for later.
        if(Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA){
            Mainload.isClick_NullA = false;
            if(transform.Find("PanelA").gameObject.activeSelf){
                Mainload.isLanTuPanelOpen = false;
            }
        }
    }
}
