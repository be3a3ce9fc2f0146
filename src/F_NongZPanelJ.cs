/*
 * Confirmation popup that pops in by scaling each time it is enabled and fills its labels once on
 * start; confirming opens the sibling DelBuildPanel and hides this panel, while Back or Cancel
 * only hide it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;//顺序遍历

public class F_NongZPanelJ : MonoBehaviour
{
    void Start()
    {
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    void OnEnable()
    {
        // Resetting to zero makes the tween replay on every enable, and OutBack overshoots
        // slightly before settling at full size.
        transform.localScale = new Vector3(0, 0, 0);
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1400][Mainload.SetData[4]];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void CancelBT()
    {
        gameObject.SetActive(false);
    }
    void SureBT()
    {
        // DelBuildPanel must sit under the same parent; otherwise Find returns null and this line
        // throws.
        transform.parent.Find("DelBuildPanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
