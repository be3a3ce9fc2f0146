/*
 * Tooltip driven from outside: other code sets ZhengShiID and ShowPosi, and FixedUpdate shows the
 * matching SheZheng_king_Info text at that position once per ID change. It hides the tooltip when
 * the ID is negative.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheZhengInfoPanel : MonoBehaviour
{
    public int ZhengShiID;
    public Vector3 ShowPosi;
    private int ZhengShiID_last;

    void OnEnable()
    {
        // Both fields are reset to -1 on enable, so the tooltip starts hidden and the first valid
        // ID always redraws it.
        ZhengShiID = -1;
        ZhengShiID_last = -1;
    }

    void FixedUpdate()
    {
        if(ZhengShiID >= 0)
        {
            if(ZhengShiID_last != ZhengShiID)
            {
                ZhengShiID_last = ZhengShiID;
                transform.Find("Show").Find("Text").GetComponent<Text>().text = AllText.SheZheng_king_Info[ZhengShiID][Mainload.SetData[4]];
                transform.Find("Show").position = ShowPosi;
                transform.Find("Show").gameObject.SetActive(true);

                UpdateSize();

            }
        }
        else
        {
            ZhengShiID_last = -1;
            if(transform.Find("Show").gameObject.activeSelf)
            {
                transform.Find("Show").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Forces the text layout to update first so its height is current. The box is then 200 wide
    /// and 10 taller than the text; for example, text 90 high gives a 200x100 box.
    /// </summary>
    private void UpdateSize()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Show").Find("Text").GetComponent<RectTransform>());
        transform.Find("Show").GetComponent<RectTransform>().sizeDelta = new Vector2(200f,transform.Find("Show").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 10f);
    }
}
