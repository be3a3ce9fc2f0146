/*
 * Shows one of five data panels on the left, chosen by the part of Mainload.SceneID before '|': M,
 * F, Z, S or H. Any other prefix leaves all five hidden. The choice is refreshed on OnEnable and
 * whenever FixedUpdate sees SceneID differ from the last value it handled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainUI_LeftUI : MonoBehaviour
{
    /// <summary>
    /// Last SceneID acted on, so FixedUpdate refreshes only on a change.
    /// </summary>
    private string SceneID_Last;

    // Start is called before the first frame update
    void Start()
    {
        initData();
    }

    // 在切换到这一场景的时候更新显示
    void OnEnable(){
        updateShow();
    }

    void FixedUpdate()
    {
        if(SceneID_Last!=Mainload.SceneID){
            SceneID_Last=Mainload.SceneID;
            updateShow();
        }
    }

    /// <summary>
    /// 数据的初始化
    /// </summary>
    private void initData(){
        // Because of this seed, the first FixedUpdate refreshes again unless SceneID is literally
        // "null|0"; OnEnable has already run once before Start.
        SceneID_Last="null|0";
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    private void updateShow(){
        // Every panel is hidden first, so the previous scene's panel cannot stay visible alongside
        // the new one.
        transform.Find("Fudi_Data").gameObject.SetActive(false);
        transform.Find("Fengdi_Data").gameObject.SetActive(false);
        transform.Find("NongZ_Data").gameObject.SetActive(false);
        transform.Find("ShopS_Data").gameObject.SetActive(false);
        transform.Find("KingCity_Data").gameObject.SetActive(false);
        if(Mainload.SceneID.Split('|')[0]=="M"){
            transform.Find("Fudi_Data").gameObject.SetActive(true);
        }else if(Mainload.SceneID.Split('|')[0]=="F"){
            transform.Find("Fengdi_Data").gameObject.SetActive(true);
        }else if(Mainload.SceneID.Split('|')[0]=="Z"){
            transform.Find("NongZ_Data").gameObject.SetActive(true);
        }else if(Mainload.SceneID.Split('|')[0]=="S"){
            transform.Find("ShopS_Data").gameObject.SetActive(true);
        }else if(Mainload.SceneID.Split('|')[0]=="H"){//王城的情况
            transform.Find("KingCity_Data").gameObject.SetActive(true);
        }
    }
}
