/*
 * Unity panel with three buttons: one hides the panel, and the other two each show a sibling panel
 * and hide this one. Start wires the buttons, then fills the title and labels from
 * AllText.Text_UIA, indexed by Mainload.SetData[4].
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZupuPanelU : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Children are looked up by name, so renaming one in the hierarchy makes Find return null
        // and Start throw.
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        this.transform.Find("XingQinBT").GetComponent<Button>().onClick.AddListener(XingQinBT);
        this.transform.Find("TuiHunBT").GetComponent<Button>().onClick.AddListener(TuiHunBT);
        InitShow();
    }
    void InitShow()
    {
        this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1593][Mainload.SetData[4]];
        this.transform.Find("XingQinBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[767][Mainload.SetData[4]];
        this.transform.Find("TuiHunBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[772][Mainload.SetData[4]];

    }
    void XingQinBT()
    {
        // PanelE must be a sibling under the same parent.
        this.transform.parent.Find("PanelE").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    void TuiHunBT()
    {
        this.transform.parent.Find("PanelG").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
