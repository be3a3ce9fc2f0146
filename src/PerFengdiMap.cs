/*
 * Sets up a map button whose object name, parsed as an integer, selects the place name shown on
 * its label. The label's font size depends on the language index. After 0.1 seconds the label
 * layout is rebuilt and its frame resized to fit. A click stores "F|" plus the name as the scene
 * ID and clears the map-panel flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PerFengdiMap : MonoBehaviour {
    void Start() {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);

        initShow();
        initSize();
    }
    void initShow() {
        transform.Find("Name").Find("Text").GetComponent<Text>().text = AllText.Text_AllFengdi[int.Parse(name)][Mainload.SetData[4]];
    }
    void initSize() {
        if (Mainload.SetData[4] == 0) {
            transform.Find("Name").Find("Text").GetComponent<Text>().fontSize = 35;
        } else {
            transform.Find("Name").Find("Text").GetComponent<Text>().fontSize = 30;
        }
        // Invoke calls sizeChange after 0.1 seconds of scaled time.
        Invoke("sizeChange",0.1f);
    }
    void sizeChange() {
        if (Mainload.SetData[4] == 0) {
            // Forcing the rebuild first means the label's width is read after the new text and
            // font size have been laid out.
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Name").Find("Text").GetComponent<RectTransform>());
            // The frame is 30 pixels wider than the text; for example, text 120 wide gives 150 ×
            // 60, or 150 × 50 for other languages.
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Name").Find("Text").GetComponent<RectTransform>().sizeDelta.x + 30, 60);
        } else {
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Name").Find("Text").GetComponent<RectTransform>());
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Name").Find("Text").GetComponent<RectTransform>().sizeDelta.x + 30, 50);
        }
    }
    void ClickBT() {
        Mainload.SceneID = "F|" + name;
        Mainload.isMapPanelOpen = false;

    }
}
