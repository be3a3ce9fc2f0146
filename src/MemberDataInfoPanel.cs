/*
 * Polls a shared static index every fixed step and shows or hides a text box for that member data
 * entry, sized to fit its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemberDataInfoPanel : MonoBehaviour
{
    private int ID_Last = -1;

    void OnEnable()
    {
        // Clears any selection left from before, so enabling starts hidden.
        Mainload.MemberDataInfoShowID = -1;
    }

    void FixedUpdate()
    {
        if (Mainload.MemberDataInfoShowID >= 0)
        {
            // Rebuilds only when the index changes, not on every tick.
            if (ID_Last != Mainload.MemberDataInfoShowID)
            {
                ID_Last = Mainload.MemberDataInfoShowID;
                transform.Find("Show").Find("Text").GetComponent<Text>().text = AllText.Text_MemberDataInfo[Mainload.MemberDataInfoShowID][Mainload.SetData[4]];
                transform.Find("Show").position = Mainload.MemberDataInfoPanelPosi;
                transform.Find("Show").gameObject.SetActive(true);
                UpdateSize();
            }
        }
        else
        {
            // Resetting lets the same index show again later.
            ID_Last = -1;
            transform.Find("Show").gameObject.SetActive(false);
        }
    }

    private void UpdateSize()
    {
        // Forces layout first, so the text height is current before sizing.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Show").Find("Text").GetComponent<RectTransform>());
        // Width stays 200; height is text height plus 10.
        transform.Find("Show").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, transform.Find("Show").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 10f);
    }
}
