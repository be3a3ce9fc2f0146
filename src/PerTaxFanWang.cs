/*
 * One tax row in a FanWang tax panel. The GameObject name "taxId@amount" supplies the id and
 * current amount, shown as text and as a slider percentage of the maximum in
 * Mainload.TaxData_FanWang[id][1]. The slider can only be moved when Mainload.FamilyData[9] is
 * "1". ChangeNum writes the new amount into field 7 of the selected WangG entry and recomputes
 * fields 11 and 12 from it. Hovering places, fills and sizes a shared ShowTip five parents up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerTaxFanWang : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    private int TaxID;
    private int TaxNum;
    // Start is called before the first frame update
    void Start()
    {
        InitData();
        InitShow();
        NumShow();
    }

    private void InitData()
    {
        TaxID = int.Parse(name.Split('@')[0]);
        TaxNum = int.Parse(name.Split('@')[1]);
    }

    private void InitShow()
    {
        if (Mainload.FamilyData[9] == "1")
        {
            transform.Find("Slider").GetComponent<Slider>().interactable = true;
        }
        else
        {
            transform.Find("Slider").GetComponent<Slider>().interactable = false;
        }
    }

    private void NumShow()
    {
        transform.Find("Data").GetComponent<Text>().text = AllText.Text_TaxFanWang[TaxID][Mainload.SetData[4]].Split('|')[0].Replace("@", TaxNum.ToString());
        // Slider range is 0–100; for example, amount 30 of maximum 120 gives 25.
        // SetValueWithoutNotify sets the slider without raising its value-changed event.
        transform.Find("Slider").GetComponent<Slider>().SetValueWithoutNotify((float)(TaxNum * 100) / (float)Mainload.TaxData_FanWang[TaxID][1]);
    }

    public void ChangeNum()
    {
        // Reverses NumShow by turning the percentage back into a rounded amount; for example,
        // slider 25 with maximum 120 gives 30.
        TaxNum = Mathf.RoundToInt(Mainload.TaxData_FanWang[TaxID][1] * (transform.Find("Slider").GetComponent<Slider>().value / 100f));

        string showS = "null";
        // Field 7 is a '|' list of "taxId@amount". The loop rebuilds it, replacing only the amount
        // of entries whose id matches and keeping the others in order.
        string[] TaxInfo = Mainload.WangGData_now[Mainload.WangGIndex_click][7].Split('|');
        for (int i = 0; i < TaxInfo.Length; i++)
        {
            string newS = TaxInfo[i];
            if (TaxInfo[i].Split('@')[0] == TaxID.ToString())
            {
                newS = TaxInfo[i].Split('@')[0] + "@" + TaxNum.ToString();
            }
            // "null" marks an empty result so the first entry gets no leading '|'.
            if (showS == "null")
            {
                showS = newS;
            }
            else
            {
                showS = showS + "|" + newS;
            }
        }
        Mainload.WangGData_now[Mainload.WangGIndex_click][7] = showS;
        // Fields 11 and 12 are derived from the updated string, so they must be computed after
        // field 7 is assigned.
        Mainload.WangGData_now[Mainload.WangGIndex_click][11] = FormulaData.TaxPerRen_FanWang(Mainload.WangGData_now[Mainload.WangGIndex_click][7]).ToString();
        Mainload.WangGData_now[Mainload.WangGIndex_click][12] = FormulaData.TaxShijia_FanWang(Mainload.WangGData_now[Mainload.WangGIndex_click][7]).ToString();
        NumShow();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.parent.parent.parent.parent.parent.Find("ShowTip").position = transform.position;
        transform.parent.parent.parent.parent.parent.Find("ShowTip").Find("Text").GetComponent<Text>().text = AllText.Text_TaxFanWang[TaxID][Mainload.SetData[4]].Split('|')[1];
        transform.parent.parent.parent.parent.parent.Find("ShowTip").gameObject.SetActive(true);
        UpdateSize();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.parent.parent.parent.parent.parent.Find("ShowTip").gameObject.SetActive(false);
    }

    private void UpdateSize()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.parent.parent.parent.parent.parent.Find("ShowTip").Find("Text").GetComponent<RectTransform>());
        // Width is fixed at 200, and height follows the text's height plus 10, read after the
        // rebuild above.
        transform.parent.parent.parent.parent.parent.Find("ShowTip").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, transform.parent.parent.parent.parent.parent.Find("ShowTip").Find("Text").GetComponent<RectTransform>().sizeDelta.y + 10f);
    }
}
