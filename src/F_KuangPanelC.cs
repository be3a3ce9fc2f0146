/*
 * Pops this panel in with a 0.3-second scale tween whenever it is enabled, then after two seconds
 * opens sibling PanelD and hides itself.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class F_KuangPanelC : MonoBehaviour
{
    void Start()
    {
        InitShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[132][Mainload.SetData[4]];
    }

    void OnEnableShow()
    {
        // Invoke finds EndShow by name, so renaming that method would silently stop the hand-off.
        Invoke("EndShow", 2f);
    }

    void EndShow()
    {
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
