/*
 * On each enable, shows the residence or the farm view from the current scene id's prefix, then
 * slides the panel down into place.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LanTuPanelA : MonoBehaviour
{
    private string SceneID;
    private void OnEnable() 
    {
        OnEnableData();
        OnEnableShow();
    }

    //数据
    private void OnEnableData(){
        // Keeps only the part before the first '|', e.g. "M|2" becomes "M".
        SceneID = Mainload.SceneID.Split('|')[0];
    }

    //用户界面
    private void OnEnableShow(){
        // Prefixes other than "M" and "Z" leave both views as they were.
        if(SceneID == "M"){
            transform.Find("FudiShow").gameObject.SetActive(true);
            transform.Find("NongZShow").gameObject.SetActive(false);
        }
        else if(SceneID == "Z"){
            transform.Find("FudiShow").gameObject.SetActive(false);
            transform.Find("NongZShow").gameObject.SetActive(true);
        }

        transform.localPosition = new Vector3(0,500,0);
        // Moves from y 500 to 0 over 0.3 s with a slight overshoot.
        transform.DOLocalMoveY(0,0.3f).SetEase(Ease.OutBack,1f);
    }
    
    private void CloseBT(){
        // Closing only clears the shared flag; hiding the panel is left to whatever code watches
        // Mainload.isLanTuPanelOpen.
        Mainload.isLanTuPanelOpen = false;
    }
}
