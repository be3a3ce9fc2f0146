/*
 * Edits a whole number kept as text in Mainload.ZhengLing_Now[2] with a slider. On enable, the
 * stored text fills the "@" placeholder of the label and sets the slider without firing its
 * events. The public InputA refreshes the label with the rounded slider value. SureBT saves that
 * rounded value and switches panels only if it differs from the text captured at enable.
 */
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHD_BL2 : MonoBehaviour
{
    string DataLast;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        DataLast = Mainload.ZhengLing_Now[2];
    }
    /// <summary>
    /// 每次显示界面的处理
    /// </summary>
    void OnEnableShow()
    {
        transform.Find("InfoA").GetComponent<Text>().text = AllText.Text_UIA[1660][Mainload.SetData[4]].Replace("@", DataLast);
        // float.Parse throws on non-numeric text, and the slider clamps the parsed value to its
        // own range.
        transform.Find("Slider").GetComponent<Slider>().SetValueWithoutNotify(float.Parse(DataLast));
    }
    public void InputA()
    {
        transform.Find("InfoA").GetComponent<Text>().text = AllText.Text_UIA[1660][Mainload.SetData[4]].Replace("@", Mathf.RoundToInt(transform.Find("Slider").GetComponent<Slider>().value).ToString());
    }
    void SureBT()
    {
        // Mathf.RoundToInt rounds halves to even, so 3.5 is saved as "4" and 2.5 as "2". An
        // untouched "7" is saved as "7" and counts as no change.
        Mainload.ZhengLing_Now[2] = Mathf.RoundToInt(transform.Find("Slider").GetComponent<Slider>().value).ToString();
        if (DataLast != Mainload.ZhengLing_Now[2])
        {
            transform.parent.parent.parent.Find("PanelA").gameObject.SetActive(true);
            transform.parent.parent.gameObject.SetActive(false);
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>() { "0", AllText.Text_TipShow[364][Mainload.SetData[4]] });
        }
        else
        {
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>() { "1", AllText.Text_TipShow[365][Mainload.SetData[4]] });
        }
    }
}
