/*
 * Polls the shared hover state each physics tick and shows an office info tooltip while
 * Mainload.GuanID_Enter is 0 or more; a value of -1 hides it. The text, position and panel height
 * are rebuilt only when the hovered ID or the anchor point changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuanInfoTip : MonoBehaviour
{
    int GuanID_last;
    Vector3 Posi_Last;
    void Start()
    {
        // The tooltip starts hidden. Hover points set this value on enter and reset it to -1 on
        // exit.
        Mainload.GuanID_Enter = -1;
    }

    void FixedUpdate()
    {
        if (Mainload.GuanID_Enter >= 0)
        {
            if (!transform.Find("Show").gameObject.activeSelf)
            {
                transform.Find("Show").gameObject.SetActive(true);
            }
            if (GuanID_last != Mainload.GuanID_Enter || Posi_Last != Mainload.GuanTipPointPosi_Enter)
            {
                transform.position = Mainload.GuanTipPointPosi_Enter;
                GuanID_last = Mainload.GuanID_Enter;
                Posi_Last = Mainload.GuanTipPointPosi_Enter;
                transform.Find("Show/Info").GetComponent<Text>().text = AllText.GuanInfo[Mainload.GuanID_Enter][Mainload.SetData[4]];
                LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Show/Info").GetComponent<RectTransform>());
                // The background keeps its width and takes the text height plus 18, so a text 100
                // high gives a panel 118 high.
                transform.Find("Show/Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Show/Panel").GetComponent<RectTransform>().sizeDelta.x, transform.Find("Show/Info").GetComponent<RectTransform>().sizeDelta.y + 18);
            }
        }
        else
        {
            if (transform.Find("Show").gameObject.activeSelf)
            {
                transform.Find("Show").gameObject.SetActive(false);
            }
        }
    }
}
