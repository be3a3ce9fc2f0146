/*
 * Edits two integers kept as "MianJi_NoTax|TaxNum_Now" in Mainload.ZhengLing_Now[3]. On enable
 * both are parsed into fields and written to the NumA and NumB inputs. Typing through InputA or
 * InputB, or holding R0, A0, R1 or A1 (polled every FixedUpdate), changes a field within its cap
 * and rewrites its input. SureBT joins the two values back and, if the result differs from the
 * string captured at enable, hides the grandparent panel and shows PanelA. A tip is queued in both
 * cases.
 */
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHD_BL3 : MonoBehaviour
{
    /// <summary>
    /// Step per repeat: the first value moves by 10, the second by 1000.
    /// </summary>
    private int MianjiAdd_Per = 10;
    private int taxAdd_Per = 1000;

    /// <summary>
    /// Upper caps are enforced when typing and by the buttons; values loaded on enable are not
    /// clamped.
    /// </summary>
    int MianJi_NoTax_max = 10000;
    int TaxNum_Max = 1000000;

    string DataLast;
    int MianJi_NoTax;
    int TaxNum_Now;
    /// <summary>
    /// Hold-repeat counter. It is set to 10000 on enable and on release, so a hold steps on its
    /// first tick when Mainload.ButtonLongDownCD is at most 10000, then every ButtonLongDownCD+1
    /// ticks.
    /// </summary>
    int CD_Now;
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
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1663][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("InfoA").GetComponent<Text>().text = AllText.Text_UIA[1661][Mainload.SetData[4]];
        transform.Find("InfoB").GetComponent<Text>().text = AllText.Text_UIA[1662][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        CD_Now = 10000;
        DataLast = Mainload.ZhengLing_Now[3];
        // Needs at least two '|' fields of integer text; int.Parse throws otherwise, and any extra
        // fields are ignored.
        MianJi_NoTax = int.Parse(Mainload.ZhengLing_Now[3].Split('|')[0]);
        TaxNum_Now = int.Parse(Mainload.ZhengLing_Now[3].Split('|')[1]);
    }
    /// <summary>
    /// 每次显示界面的处理
    /// </summary>
    void OnEnableShow()
    {
        MianJiShow();
        TaxShow();
    }
    void MianJiShow()
    {
        transform.Find("NumA").GetComponent<InputField>().SetTextWithoutNotify(MianJi_NoTax.ToString());
    }
    void TaxShow()
    {
        transform.Find("NumB").GetComponent<InputField>().SetTextWithoutNotify(TaxNum_Now.ToString());
    }
    public void InputA()
    {
        // Empty text and a negative InputNum result both become 0, and anything over the cap is
        // clamped. If InputNum returns 25000, 10000 is kept. The box is rewritten each time, so it
        // shows the stored value.
        if (transform.Find("NumA").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumA").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                MianJi_NoTax = inputValue;
                if (MianJi_NoTax > MianJi_NoTax_max)
                {
                    MianJi_NoTax = MianJi_NoTax_max;
                }
            }
            else
            {
                MianJi_NoTax = 0;
            }
        }
        else
        {
            MianJi_NoTax = 0;
        }
        MianJiShow();
    }
    public void InputB()
    {
        if (transform.Find("NumB").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumB").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                TaxNum_Now = inputValue;
                if (TaxNum_Now > TaxNum_Max)
                {
                    TaxNum_Now = TaxNum_Max;
                }
            }
            else
            {
                TaxNum_Now = 0;
            }
        }
        else
        {
            TaxNum_Now = 0;
        }
        TaxShow();
    }
    void AddRemoveBT()
    {
        // Only one held button acts per tick, checked in the order R0, A0, R1, A1.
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
        else if (transform.Find("R1_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R1_BT();
            }
        }
        else if (transform.Find("A1_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A1_BT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }
    void R0_BT()
    {
        // At 0 the step and the refresh are skipped. A step can undershoot, so it is clamped: 5
        // minus 10 gives 0.
        if (MianJi_NoTax > 0)
        {
            MianJi_NoTax -= MianjiAdd_Per;
            if (MianJi_NoTax < 0)
            {
                MianJi_NoTax = 0;
            }
            MianJiShow();
        }
    }
    void A0_BT()
    {
        // Example: 9995 plus 10 is clamped to 10000; at the cap nothing happens.
        if (MianJi_NoTax < MianJi_NoTax_max)
        {
            MianJi_NoTax += MianjiAdd_Per;
            if (MianJi_NoTax > MianJi_NoTax_max)
            {
                MianJi_NoTax = MianJi_NoTax_max;
            }
            MianJiShow();
        }
    }
    void R1_BT()
    {
        if (TaxNum_Now > 0)
        {
            TaxNum_Now -= taxAdd_Per;
            if (TaxNum_Now < 0)
            {
                TaxNum_Now = 0;
            }
            TaxShow();
        }
    }
    void A1_BT()
    {
        if (TaxNum_Now < TaxNum_Max)
        {
            // Example: 999500 plus 1000 is clamped to 1000000.
            TaxNum_Now += taxAdd_Per;
            if (TaxNum_Now > TaxNum_Max)
            {
                TaxNum_Now = TaxNum_Max;
            }
            TaxShow();
        }
    }
    void SureBT()
    {
        // Only two fields are written, so a loaded string with extra fields comes back shorter and
        // counts as a change.
        Mainload.ZhengLing_Now[3] = MianJi_NoTax.ToString() + "|" + TaxNum_Now.ToString();
        if (DataLast != Mainload.ZhengLing_Now[3])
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
