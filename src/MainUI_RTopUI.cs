/*
 * Each FixedUpdate refreshes the top-right counters from Mainload: coins, golds, the MenKe_Now
 * count and NuLiNum, writing a text only when it changed. PropPriceList is shown only in scenes
 * whose SceneID prefix is "S", and that check runs just when SceneID changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainUI_RTopUI : MonoBehaviour
{
    private string ScenIDLast;
    private Text _Coins;
    private Text _Golds;
    private Text _Menke_Num;
    private Text _Nuli_Num;

    // Start is called before the first frame update
    void Start()
    {
        _Coins=transform.Find("Coins").Find("Num").GetComponent<Text>();
        _Golds=transform.Find("Golds").Find("Num").GetComponent<Text>();
        _Menke_Num=transform.Find("Menke_Num").Find("Num").GetComponent<Text>();
        _Nuli_Num=transform.Find("Nuli_Num").Find("Num").GetComponent<Text>();
    }

    void FixedUpdate()
    {
        UpdateShow();
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    private void UpdateShow(){
        // With a non-zero CGNum[2], coins combine CGNum[2] and CGNum[0]. Chinese uses CGNum[2]*10
        // + CGNum[0]/1e8 with 亿, and other languages use CGNum[2]*1000 + CGNum[0]/1e6 with M.
        // CGNum[2]=1 and CGNum[0]=50000000 give "10.50亿" or "1050.00M".
        if(int.Parse(Mainload.CGNum[2])!=0){
            if(Mainload.SetData[4]==0){
                if(_Coins.text!=(int.Parse(Mainload.CGNum[2])*10+float.Parse(Mainload.CGNum[0])/100000000f).ToString("f2")+"亿"){
                    _Coins.text=(int.Parse(Mainload.CGNum[2])*10+float.Parse(Mainload.CGNum[0])/100000000f).ToString("f2")+"亿";
                }
            }else{
                if(_Coins.text!=(int.Parse(Mainload.CGNum[2])*1000+float.Parse(Mainload.CGNum[0])/1000000f).ToString("f2")+"M"){
                    _Coins.text=(int.Parse(Mainload.CGNum[2])*1000+float.Parse(Mainload.CGNum[0])/1000000f).ToString("f2")+"M";
                }
            }
        }else{
            // With no CGNum[2] part, coins are formatted by NumShow the same way as golds.
            if(_Coins.text!=FormulaData.NumShow(int.Parse(Mainload.CGNum[0]))){
                _Coins.text=FormulaData.NumShow(int.Parse(Mainload.CGNum[0]));
            }
        }

        if(_Golds.text!=FormulaData.NumShow(int.Parse(Mainload.CGNum[1]))){
            _Golds.text=FormulaData.NumShow(int.Parse(Mainload.CGNum[1]));
        }
        if(_Menke_Num.text!=Mainload.MenKe_Now.Count.ToString()){
            _Menke_Num.text=Mainload.MenKe_Now.Count.ToString();
        }
        if(_Nuli_Num.text!=Mainload.NuLiNum.ToString()){
            _Nuli_Num.text=Mainload.NuLiNum.ToString();
        }

        // Toggling runs only on a scene change, not on every physics step.
        if(ScenIDLast!=Mainload.SceneID){
            ScenIDLast=Mainload.SceneID;
            if(Mainload.SceneID.Split('|')[0]=="S"){//是否属于市场
                transform.Find("PropPriceList").gameObject.SetActive(true);
            }else{
                transform.Find("PropPriceList").gameObject.SetActive(false);
            }
        }
    }
}
