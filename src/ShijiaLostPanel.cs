/*
 * Each time the panel is enabled, it fills the message from a text template with "@" replaced by
 * the clicked shijia's name and pops in with a scale tween. The button only clears
 * Mainload.isShijiaPanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShijiaLostPanel : MonoBehaviour
{
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }
    private void OnEnable()
    {
        // Starting at zero scale lets the tween grow the panel from nothing.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        // The name is refreshed on every enable, while the button label is set once in Start.
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1308][Mainload.SetData[4]].Replace("@",FormulaData.GetShijiaName(Mainload.ShijiaIndex_click,false));
    }
    void SureBT()
    {
        Mainload.isShijiaPanelOpen = false;
    }
}
