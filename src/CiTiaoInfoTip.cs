/*
 * Shows a tooltip for whichever entry Mainload.CiTiaoID_Enter names, and hides it while the id is
 * negative. Position, text and panel height update only when the id differs from CiTiaoID_last.
 */
using UnityEngine;
using UnityEngine.UI;


public class CiTiaoInfoTip : MonoBehaviour
{
    /// <summary>
    /// -1 means nothing is shown. Resetting it on hide makes re-entering the same entry refresh the
    /// tooltip.
    /// </summary>
    private int CiTiaoID_last = -1;
    // Start is called before the first frame update
    void Start()
    {
        Mainload.CiTiaoID_Enter = -1;
    }

    void FixedUpdate()
    {
        if(Mainload.CiTiaoID_Enter >= 0)
        {
            if (!this.transform.Find("Show").gameObject.activeSelf)
            {
                this.transform.Find("Show").gameObject.SetActive(true);
            }
            if(CiTiaoID_last != Mainload.CiTiaoID_Enter)
            {
                this.transform.position = Mainload.CiTiaoPosi_Enter;
                CiTiaoID_last = Mainload.CiTiaoID_Enter;
                this.transform.Find("Show").Find("Info").GetComponent<Text>().text = AllText.CiTiaoInfo[Mainload.CiTiaoID_Enter][Mainload.SetData[4]].Split('|')[1];
                // Rebuilding first makes Info's height current. The Panel then ends 18 units
                // taller than the text, which is the second '|' segment of the entry.
                LayoutRebuilder.ForceRebuildLayoutImmediate(this.transform.Find("Show").Find("Info").GetComponent<RectTransform>());
                this.transform.Find("Show").Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(this.transform.Find("Show").Find("Panel").GetComponent<RectTransform>().sizeDelta.x, this.transform.Find("Show").Find("Info").GetComponent<RectTransform>().sizeDelta.y + 18);
            }
        }
        else
        {
            if (this.transform.Find("Show").gameObject.activeSelf)
            {
                this.transform.Find("Show").gameObject.SetActive(false);
                CiTiaoID_last = -1;
            }
        }
    }
}
