/*
 * Shows every entry of AllText.LoadTip as one numbered, scrollable text, for example
 * "1.first\n2.second\n". The text is built once, in Start. Half a second later the scroll content
 * is resized to the text's height. Closing reactivates the sibling PanelA.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GamePausePanelC : MonoBehaviour
{
    private string AllBaike = "";

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initData();
        initShow();
    }

    void initData()
    {
        for (int i = 0; i < AllText.LoadTip.Count; i++) {
            // Numbering starts at 1, and each entry ends with a newline.
            AllBaike += ((i + 1).ToString() + "." + AllText.LoadTip[i][Mainload.SetData[4]] + "\n");
        }
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1807][Mainload.SetData[4]];
        transform.Find("AllText").Find("Viewport").Find("Content").Find("TextBK").GetComponent<Text>().text = AllBaike;
        Invoke("ChangeSize",.5f);
    }

    void ChangeSize()
    {
        // Sets the content height to the text height plus 50. For example, a text 800 high gives
        // content 850.
        transform.Find("AllText").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
        50 + transform.Find("AllText").Find("Viewport").Find("Content").Find("TextBK").GetComponent<RectTransform>().sizeDelta.y);
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
