/*
 * Map marker for farm NongZIndex in fief 0; the index is parsed from the GameObject's name. Each
 * time it is enabled, it waits 0.1 s and then picks what to show. If field 0 is "-1", the name
 * label and button appear. Otherwise the name is hidden, and the button and sell tip appear only
 * when field 8 is "1". A click on a farm with field 0 "-1" sets SceneID for that farm; on a farm
 * with field 8 "1" it sets the click indexes and opens the other panel; on any other farm it
 * queues a tip. Font sizes and label height depend on SetData[4].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PerNongZMap : MonoBehaviour
{
    private int NongZIndex;


    // Use this for initialization
    void Start()
    {
        //按钮监听

        transform.Find("Show").GetComponent<Button>().onClick.AddListener(ClickBT);

        initData();
        initShow();
        initSize();
    }

    private void OnEnable()
    {
        // On first activation OnEnable runs before Start. The 0.1 s delay lets Start set
        // NongZIndex from the name before it is used.
        Invoke("OnEnableShow", 0.1f);
    }

    private void initData()
    {
        // The name must be an integer string such as "3", or int.Parse throws.
        NongZIndex = int.Parse(this.name);
    }

    private void initShow()
    {
        transform.Find("SellTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[54][Mainload.SetData[4]];
    }

    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Name").Find("Text").GetComponent<Text>().fontSize = 35;
            transform.Find("SellTip").Find("Text").GetComponent<Text>().fontSize = 40;
        }
        else
        {
            transform.Find("Name").Find("Text").GetComponent<Text>().fontSize = 30;
            transform.Find("SellTip").Find("Text").GetComponent<Text>().fontSize = 30;
        }

        // SizeChange also runs again from OnEnableShow, after the name text has been set.
        Invoke("SizeChange", 0.1f);
    }

    private void OnEnableShow()
    {
        if (Mainload.NongZ_now[0][NongZIndex][0] == "-1")
        {
            transform.Find("Name").Find("Text").GetComponent<Text>().text = Mainload.NongZ_now[0][NongZIndex][6];

            transform.Find("Name").gameObject.SetActive(true);
            transform.Find("Show").gameObject.SetActive(true);
            transform.Find("SellTip").gameObject.SetActive(false);

            Invoke("SizeChange", 0.1f);
        }
        else
        {
            transform.Find("Name").gameObject.SetActive(false);

            if (Mainload.NongZ_now[0][NongZIndex][8] == "1")
            {
                transform.Find("Show").gameObject.SetActive(true);
                transform.Find("SellTip").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Show").gameObject.SetActive(false);
                transform.Find("SellTip").gameObject.SetActive(false);
            }
        }
    }

    private void SizeChange()
    {
        // The label becomes the text width plus 25, with a height of 60 when SetData[4] is 0 and
        // 50 otherwise. For example, text 120 wide gives 145 by 60.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Name").Find("Text").GetComponent<RectTransform>());
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Name").Find("Text").GetComponent<RectTransform>().sizeDelta.x + 25, 60);
        }
        else
        {
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Name").Find("Text").GetComponent<RectTransform>().sizeDelta.x + 25, 50);
        }
    }

    //按钮――――――――――――――――――――――――――――――――――

    private void ClickBT()
    {
        if (Mainload.NongZ_now[0][NongZIndex][0] == "-1")
        {
            // For index 3, "Z|0|$" becomes "Z|0|3".
            Mainload.SceneID = "Z|0|$".Replace("$", NongZIndex.ToString());
            Mainload.isMapPanelOpen = false;
        }
        else
        {
            if (Mainload.NongZ_now[0][NongZIndex][8] == "1")
            {
                if (Mainload.isFirstGame == true)
                {
                    // PreOrderIndex goes up only while isFirstGame is true.
                    Mainload.PreOrderIndex++;
                }

                // The fief index is always 0, the same fief every lookup in this class uses.
                Mainload.FengdiIndex_click = 0;
                Mainload.DiXingIndex_click = NongZIndex;
                Mainload.isFNongZOtherPanelOpen = true;
            }
            else
            {
                // Each tip entry is a two-item list: "1" followed by the localized text.
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[134][Mainload.SetData[4]] });
            }
        }
    }
}
