/*
 * Confirmation dialog for sub-panel C: cancel returns to panel A, and confirm returns to panel A
 * and passes LanTuID to its residence view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LanTuPanelC : MonoBehaviour
{
    /// <summary>
    /// Must be set before the confirm button is pressed, since SureBT passes it on unchanged.
    /// </summary>
    public string LanTuID;   
    private void Start() 
    {
        // The backdrop and the cancel button share one handler, so both dismiss without acting.
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        // Runs once in Start, so labels keep the language active at first start.
        initShow();
    }

    private void OnEnable() {
        // Each enable pops the dialog up from zero scale over 0.3 s.
        transform.localScale = new Vector3(0f,0f,0f);
        transform.DOScale(1,0.3f).SetEase(Ease.OutBack,1f);
    }

    private void initShow(){
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1457][Mainload.SetData[4]];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void CancelBT(){
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SureBT(){
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        // Panel A is activated before the call so its residence view is active while GuanTuBT
        // runs.
        transform.parent.Find("PanelA").Find("FudiShow").GetComponent<FudiLanTuPanelA>().GuanTuBT(LanTuID);
        gameObject.SetActive(false);
    }
}
