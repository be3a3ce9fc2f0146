/*
 * Pointer hit area for one map tile: its parent holds the Tip label, and its grandparent carries
 * the tile's PerDFengdi and SpriteRenderer. Start sizes and fills the tip text from the tile's
 * kind. Entering tints the tile grey, shows the tip and sets Mainload.isCanMoveCamera; leaving
 * undoes all three. A click goes to PerDFengdi.clickBT unless the pointer was dragged first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PerDBTFengdi : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IDragHandler
{
    float alphaThreshold = 0.5f;

    /// <summary>
    /// Counts drag events since the pointer last entered; only OnPointerEnter resets it.
    /// </summary>
    int dragNum;
    void Start()
    {
        initSize();
        InitData();
    }
    void InitData()
    {
        // Most kinds take a fixed Text_DiXing entry; NongZ and JunYing read their label from the
        // tile's own row in the current fief's list, column 6 and column 7, chosen by the tile's
        // DiXingIndex.
        if (transform.parent.parent.GetComponent<PerDFengdi>().Dixing == PerDFengdi.DiXingClass.Hu)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_DiXing[0][Mainload.SetData[4]];
        }
        else if (transform.parent.parent.GetComponent<PerDFengdi>().Dixing == PerDFengdi.DiXingClass.Kong)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_DiXing[1][Mainload.SetData[4]];
        }
        else if (transform.parent.parent.GetComponent<PerDFengdi>().Dixing == PerDFengdi.DiXingClass.NongZ)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().text = Mainload.NongZ_now[int.Parse(Mainload.SceneID.Split('|')[1])][transform.parent.parent.GetComponent<PerDFengdi>().DiXingIndex][6];
        }
        else if (transform.parent.parent.GetComponent<PerDFengdi>().Dixing == PerDFengdi.DiXingClass.Sen)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_DiXing[2][Mainload.SetData[4]];
        }
        else if (transform.parent.parent.GetComponent<PerDFengdi>().Dixing == PerDFengdi.DiXingClass.Shan)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_DiXing[3][Mainload.SetData[4]];
        }
        else if (transform.parent.parent.GetComponent<PerDFengdi>().Dixing == PerDFengdi.DiXingClass.Cun)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_DiXing[4][Mainload.SetData[4]];
        }
        else if (transform.parent.parent.GetComponent<PerDFengdi>().Dixing == PerDFengdi.DiXingClass.Zhen)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_DiXing[5][Mainload.SetData[4]];
        }
        else if (transform.parent.parent.GetComponent<PerDFengdi>().Dixing == PerDFengdi.DiXingClass.JunYing)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().text = Mainload.JunYing_now[int.Parse(Mainload.SceneID.Split('|')[1])][transform.parent.parent.GetComponent<PerDFengdi>().DiXingIndex][7];
        }
        //透明区域检测
        transform.GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
    }

    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().fontSize = 30;
        }
        else
        {
            transform.parent.Find("Tip").Find("Text").GetComponent<Text>().fontSize = 25;
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        dragNum = 0;
        transform.parent.parent.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0.8f, 0.8f);
        transform.parent.Find("Tip").gameObject.SetActive(true);
        Mainload.isCanMoveCamera = true;
        // The tip is sized 0.05 seconds later rather than here, after it has just been activated.
        Invoke("ReSize", 0.05f);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.parent.parent.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        transform.parent.Find("Tip").gameObject.SetActive(false);
        Mainload.isCanMoveCamera = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Zero or one drag events still count as a click; two or more count as a drag. Because the
        // count resets only on enter, clicks after a drag are ignored until the pointer leaves and
        // comes back.
        if (dragNum < 2)
        {
            transform.parent.parent.GetComponent<PerDFengdi>().clickBT();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        dragNum++;
    }
    void ReSize()
    {
        // Tip width is the text's width plus 30, height fixed at 50: text 120 wide gives a 150 by
        // 50 tip.
        transform.parent.Find("Tip").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.parent.Find("Tip").Find("Text").GetComponent<RectTransform>().sizeDelta.x + 30, 50);
    }

}
