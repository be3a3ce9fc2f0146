/*
 * Builds a two-choice panel: Start wires its buttons, then fills labels from AllText.Text_UIA rows
 * 1721–1723, picking the column with Mainload.SetData[4].
 */
using UnityEngine;
using UnityEngine.UI;
public class F_NongZPanelN : MonoBehaviour
{
    void Start() {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        // Back and CloseBT share one handler, so both just deactivate this panel.
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);

        InitShow();
    }

    void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text= AllText.Text_UIA[1721][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text= AllText.Text_UIA[1722][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text= AllText.Text_UIA[1723][Mainload.SetData[4]];
    }

    void SelectABT() {

        // Siblings are found by name under the parent, so renaming them breaks this switch.
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        transform.parent.Find("ShiFeiAllPanel").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void SelectBBT()
    {
        // Unlike the other handlers, this leaves the panel active and only sets two static flags.
        Mainload.isShiFeiMode = true;
        Mainload.isFNongZPanelOpen = false;
    }


    void CloseBT()
    {
        this.gameObject.SetActive(false);

    }
}
