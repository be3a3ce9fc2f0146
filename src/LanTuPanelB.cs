/*
 * Sets the icon and tip text of sub-panel B from ShowID each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LanTuPanelB : MonoBehaviour
{
    /// <summary>
    /// Read in OnEnable, so it must be set before the object is activated. Values other than 0 and
    /// 1 change nothing.
    /// </summary>
    public int ShowID;   //0：君权；1：删除领地
    private void OnEnable() 
    {
        OnEnableShow();
    }

    //用户界面
    private void OnEnableShow(){
        if(ShowID == 0){
            transform.Find("IconShow").Find("0").gameObject.SetActive(true);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[320][Mainload.SetData[4]];
        }
        else if(ShowID == 1){
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(true);
            transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1324][Mainload.SetData[4]];
        }
    }
}
