/*
 * Lets the player choose JunNum_Add in the range 0 to JunNum_Max through the input field,
 * hold-to-repeat buttons or FullBT. SureBT then hands the value to PanelC, activates PanelC, and
 * hides both PanelA and this panel. OnEnable resets the amount, cap and timer each time the panel
 * opens. FixedUpdate polls the two ButtonLongDown components every physics tick.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WangGPanelB : MonoBehaviour
{
    /// <summary>
    /// Amount added or removed by each repeat step.
    /// </summary>
    int PerChangeJun = 1000;
    /// <summary>
    /// Counts FixedUpdate ticks while a button is held. Starting at 10000 makes the first held tick
    /// fire at once whenever Mainload.ButtonLongDownCD is below that value.
    /// </summary>
    int CD_Now;
    int JunNum_Add;
    int JunNum_Max;
    //Main
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void FixedUpdate()
    {
        UpdateAddRemoveBT();
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1626][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[906][Mainload.SetData[4]];
        transform.Find("FullBT/Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];
        transform.Find("SureBT/Text").GetComponent<Text>().text = AllText.Text_UIA[903][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        CD_Now = 10000;
        JunNum_Add = 0;
        // Remaining room is JunNumMax_FanWang minus the current column 5, clamped to 0..10000. For
        // example, a maximum of 25000 with 18000 present gives 7000.
        JunNum_Max = Mainload.JunNumMax_FanWang - int.Parse(Mainload.WangGData_now[Mainload.WangGIndex_click][5]);
        if (JunNum_Max > 10000) { JunNum_Max = 10000; }
        if (JunNum_Max < 0) { JunNum_Max = 0; }
    }
    void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1627][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Max));
        JunNumShow();
    }
    void JunNumShow()
    {
        transform.Find("JunNum").GetComponent<InputField>().text = JunNum_Add.ToString();
    }
    public void inputA()
    {
        // An empty field or a negative InputNum result resets the amount to 0. A value above
        // JunNum_Max is clamped, and the field is rewritten to match.
        if (transform.Find("JunNum").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("JunNum").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= JunNum_Max)
                {
                    JunNum_Add = inputValue;
                }
                else
                {
                    JunNum_Add = JunNum_Max;
                    transform.Find("JunNum").GetComponent<InputField>().text = JunNum_Add.ToString();
                }
            }
            else
            {
                JunNum_Add = 0;
                JunNumShow();
            }
        }
        else
        {
            JunNum_Add = 0;
            JunNumShow();
        }
    }
    void UpdateAddRemoveBT()
    {
        // R_BT is checked first, so if both buttons are held only the remove action repeats.
        if (transform.Find("R_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R_BT();
            }
        }
        else if (transform.Find("A_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A_BT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }
    void R_BT()
    {
        if (JunNum_Add > 0)
        {
            // Subtracts one step and floors the result at 0. For example, 500 becomes 0.
            JunNum_Add = JunNum_Add - PerChangeJun;
            if (JunNum_Add < 0) { JunNum_Add = 0; }
            JunNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    void A_BT()
    {
        // Adds a full step while the amount is more than one step below the cap, and otherwise
        // snaps to the cap. For example, with a cap of 7000 the amount goes 6500 → 7000. At the
        // cap a tip is queued.
        if (JunNum_Add < JunNum_Max - PerChangeJun)
        {
            JunNum_Add = JunNum_Add + PerChangeJun;
            JunNumShow();
        }
        else if (JunNum_Add >= JunNum_Max - PerChangeJun && JunNum_Add < JunNum_Max)
        {
            JunNum_Add = JunNum_Max;
            JunNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }
    void FullBT()
    {
        JunNum_Add = JunNum_Max;
        JunNumShow();
    }
    void SureBT()
    {
        // The amount is written before PanelC is activated, so it is ready when PanelC starts its
        // sequence.
        transform.parent.Find("PanelC").GetComponent<WangGPanelC>().JunAddNum = JunNum_Add;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
