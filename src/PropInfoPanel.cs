using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Item tip of the panels that list items (each keeps its PropInfoPanel child shown). Polls
/// Mainload.PropData_Enter, "itemID|price factor" from the hovered PerProp, and shows the item's
/// name and price at Mainload.PropInfoPanelPosi, or hides InfoShow when the value is "null".
/// </summary>
public class PropInfoPanel : MonoBehaviour
{
    private string PropData_Enter_last;

    void OnEnable()
    {
        // A hover left from an earlier opening is not shown again.
        Mainload.PropData_Enter = "null";
    }

    void Update()
    {
        if (PropData_Enter_last != Mainload.PropData_Enter)//只有物品变化才更新
        {
            PropData_Enter_last = Mainload.PropData_Enter;
            if (Mainload.PropData_Enter != "null")
            {
                string[] PropData = Mainload.PropData_Enter.Split('|');
                int propID = int.Parse(PropData[0]);
                // A slot with no price factor (the trade rows) shows the base price.
                float PriceBili = PropData[1] == "" ? 1f : float.Parse(PropData[1]);
                transform.Find("InfoShow").Find("Name").GetComponent<Text>().text = AllText.Text_AllProp[propID][Mainload.SetData[4]];
                transform.Find("InfoShow").Find("Price").GetComponent<Text>().text = FormulaData.NumShow(Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[propID][0]) * PriceBili));
                transform.Find("InfoShow").position = Mainload.PropInfoPanelPosi;
                transform.Find("InfoShow").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("InfoShow").gameObject.SetActive(false);
            }
        }
    }
}
