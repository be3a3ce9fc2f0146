/*
 * Edits one integer, Years_NoTax, kept as text in Mainload.ZhengLing_Now[4]. Typing and the
 * buttons keep it between 0 and 100. It is parsed on enable and shown in NumA. Typing through
 * InputA, or holding R0_BT or A0_BT (polled every FixedUpdate), changes it by 1 and refreshes the
 * box. SureBT saves it; if it differs from the text captured at enable, SureBT hides the
 * grandparent panel and shows PanelA, and in both cases it queues a tip.
 */
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHD_BL4 : MonoBehaviour
{
    /// <summary>
    /// Hold-repeat counter. A value of 10000 on enable and on release makes a hold step on its
    /// first tick when Mainload.ButtonLongDownCD is at most 10000; after that it steps every
    /// ButtonLongDownCD+1 ticks.
    /// </summary>
    int CD_Now;
    private int YearAdd_Per = 1;
    int Year_max = 100;

    string DataLast;
    int Years_NoTax;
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
    private void FixedUpdate()
    {
        AddRemoveBT();
    }
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1664][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("InfoA").GetComponent<Text>().text = AllText.Text_UIA[1665][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        CD_Now = 10000;
        DataLast = Mainload.ZhengLing_Now[4];
        // int.Parse throws on non-numeric text, and the loaded value is not clamped to 0..100.
        Years_NoTax = int.Parse(Mainload.ZhengLing_Now[4]);
    }
    /// <summary>
    /// 每次显示界面的处理
    /// </summary>
    void OnEnableShow()
    {
        TaxShow();
    }
    void TaxShow()
    {
        transform.Find("NumA").GetComponent<InputField>().SetTextWithoutNotify(Years_NoTax.ToString());
    }
    public void InputA()
    {
        // Empty input or a negative InputNum result becomes 0, and anything over 100 becomes 100.
        // The box is then rewritten, so it never keeps text that was not accepted.
        if (transform.Find("NumA").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumA").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                Years_NoTax = inputValue;
                if (Years_NoTax > Year_max)
                {
                    Years_NoTax = Year_max;
                }
            }
            else
            {
                Years_NoTax = 0;
            }
        }
        else
        {
            Years_NoTax = 0;
        }
        TaxShow();
    }
    void AddRemoveBT()
    {
        // If both buttons report a long press, only R0 acts.
        if (transform.Find("R0_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R0_BT();
            }
        }
        else if (transform.Find("A0_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A0_BT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }
    void R0_BT()
    {
        if (Years_NoTax > 0)
        {
            Years_NoTax -= YearAdd_Per;
            if (Years_NoTax < 0)
            {
                Years_NoTax = 0;
            }
            TaxShow();
        }
    }
    void A0_BT()
    {
        if (Years_NoTax < Year_max)
        {
            Years_NoTax += YearAdd_Per;
            if (Years_NoTax > Year_max)
            {
                Years_NoTax = Year_max;
            }
            TaxShow();
        }
    }
    void SureBT()
    {
        // The comparison is on text, so a stored "05" saved back as "5" counts as a change.
        Mainload.ZhengLing_Now[4] = Years_NoTax.ToString();
        if (DataLast != Mainload.ZhengLing_Now[4])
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
