/*
 * Shows one map entry as a clickable label whose GameObject name, parsed as an integer, indexes
 * Mainload.Fudi_now. If entry [1] is the string "null", it shows a sell tip. Otherwise it shows
 * that entry's name and resizes the label to the text height. Clicking either opens the buy panel
 * or selects the entry's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerFudiMap : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initSize();
        initShow();
    }

    private void OnEnable()
    {
        // Refreshes half a second after each enable, so the label follows changes made to Fudi_now
        // while the object was inactive.
        Invoke("UpdateName", 0.5f);
    }

    void initShow()
    {
        // Throws if the GameObject name is not an integer string.
        if (Mainload.Fudi_now[int.Parse(name)][1] == "null")
        {
            // Mainload.SetData[4] selects the column of the text table.
            transform.Find("SellTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[54][Mainload.SetData[4]];
            transform.Find("Name").gameObject.SetActive(false);
            transform.Find("SellTip").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Name").Find("Text").GetComponent<Text>().text = Mainload.Fudi_now[int.Parse(name)][1];
            transform.Find("Name").gameObject.SetActive(true);
            transform.Find("SellTip").gameObject.SetActive(false);
        }
    }

    void initSize()
    {
        // SetData[4] == 0 uses larger fonts and 15 padding; any other value uses smaller fonts and
        // 30 padding.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Name").Find("Text").GetComponent<Text>().fontSize = 40;
            transform.Find("SellTip").Find("Text").GetComponent<Text>().fontSize = 40;

            // Rebuilding first makes the Text's sizeDelta.y reflect the current font and content
            // before it is read.
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Name").Find("Text").GetComponent<RectTransform>());
            // For example, a 50-high text gives a 160x65 box here and 160x80 in the other branch.
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(160, transform.Find("Name").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 15);

        }
        else
        {
            transform.Find("Name").Find("Text").GetComponent<Text>().fontSize = 32;
            transform.Find("SellTip").Find("Text").GetComponent<Text>().fontSize = 30;

            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Name").Find("Text").GetComponent<RectTransform>());
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(160, transform.Find("Name").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 30);
        }
    }

    void UpdateName()
    {
        // Text is set before resizing, so the box is measured from the new name.
        initShow();
        if (Mainload.SetData[4] == 0)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Name").Find("Text").GetComponent<RectTransform>());
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(160, transform.Find("Name").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 15);
        }
        else
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Name").Find("Text").GetComponent<RectTransform>());
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(160, transform.Find("Name").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 30);
        }
    }

    void ClickBT()
    {
        if (Mainload.Fudi_now[int.Parse(name)][1] == "null")
        {
            // Stores which entry the buy panel should act on.
            Mainload.FudiIndex_ToBuy = int.Parse(name);
            Mainload.isGetFudiPanelOpen = true;
        }
        else
        {
            // Name "3" gives SceneID "M|3".
            Mainload.SceneID = "M|" + name;
            Mainload.isMapPanelOpen = false;
        }
    }
}
