/*
 * Shows a tooltip at ShowPosi for the city entry whose id other code writes into ZhengLingID_City;
 * a negative id hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhengLingCityInfoPanel : MonoBehaviour
{
    public int ZhengLingID_City;
    public Vector3 ShowPosi;
    int ZhengLingID_City_last;
    void OnEnable()
    {
        ZhengLingID_City = -1;
    }
    void FixedUpdate()
    {
        if (ZhengLingID_City >= 0)
        {
            // Text, position and size refresh only when the id changes; resetting the last id to
            // -1 while hidden lets the same id show again.
            if (ZhengLingID_City_last!= ZhengLingID_City)
            {
                ZhengLingID_City_last = ZhengLingID_City;
                transform.Find("Show").Find("Text").GetComponent<Text>().text = AllText.ZhengLingInfo_City[ZhengLingID_City][Mainload.SetData[4]];
                transform.Find("Show").position = ShowPosi;
                transform.Find("Show").gameObject.SetActive(true);
                UpdateSize();
            }
        }
        else
        {
            ZhengLingID_City_last = -1;
            if (transform.Find("Show").gameObject.activeSelf)
            {
                transform.Find("Show").gameObject.SetActive(false);
            }
        }
    }
    void UpdateSize()
    {
        // Rebuilds layout first so the text height is current; a text 48 units high gives a box 58
        // high and 200 wide.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Show").Find("Text").GetComponent<RectTransform>());
        transform.Find("Show").GetComponent<RectTransform>().sizeDelta = new Vector2(200, transform.Find("Show").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 10);
    }
}
