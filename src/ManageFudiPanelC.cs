/*
 * A confirmation dialog that pops in by scaling from zero with an overshoot ease each time it is
 * enabled, and labels its message and buttons from the shared text table. Back and CancelBT only
 * hide it; SureBT shows the sibling DelBuildPanel and then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ManageFudiPanelC : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        this.transform.Find("Back").GetComponent<Button>().onClick.AddListener(CancelBT);
        this.transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    void OnEnable()
    {
        // Zero scale is set on every enable so the tween replays each time the dialog opens.
        this.transform.localScale = new Vector3(0, 0, 0);
        this.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        // Each label is read from a Text_UIA row at the column Mainload.SetData[4].
        this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1452][Mainload.SetData[4]];
        this.transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void CancelBT()
    {
        this.gameObject.SetActive(false);
    }
    void SureBT()
    {
        this.transform.parent.Find("DelBuildPanel").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
