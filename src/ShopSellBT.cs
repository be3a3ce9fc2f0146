/*
 * Sets the child Text's font size and caption once at Start, picking the caption from Text_UIA row
 * 54 by SetData[4].
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopSellBT : MonoBehaviour
{
    void Start()
    {
        initSize();
        InitShow();
    }
    void initSize()
    {
        // A value of 0 gets the larger 50-point font, and any other value gets 30.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Text").GetComponent<Text>().fontSize = 50;
        }
        else
        {
            transform.Find("Text").GetComponent<Text>().fontSize = 30;
        }
    }
    void InitShow()
    {
        transform.Find("Text").GetComponent<Text>().text = AllText.Text_UIA[54][Mainload.SetData[4]];
    }
}
