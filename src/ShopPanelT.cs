/*
 * Lets the player choose a count from 0 to ZhaoNum_Can using reduce and add buttons, a fill-to-max
 * button or typed input, then hands it to PanelU. ZhaoNum_now resets to 0 on every enable. Each
 * change goes through NumShow to refresh the input field and the max label. Holding reduce or add
 * repeats the step from FixedUpdate, and close returns to PanelA.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.Button;

public class ShopPanelT : MonoBehaviour
{
    /// <summary>
    /// Upper bound for ZhaoNum_now, shown by NumShow as soon as the panel is enabled.
    /// </summary>
    public int ZhaoNum_Can;
    private int ZhaoNum_now;

    /// <summary>
    /// FixedUpdate ticks since the last repeated step while a button is held.
    /// </summary>
    private int CD_Now;

    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        this.transform.Find("AllBT").GetComponent<Button>().onClick.AddListener(() => { AllBT(); });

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

    private void initShow()
    {
        this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[825][Mainload.SetData[4]];
        this.transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[219][Mainload.SetData[4]];

        this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[826][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        ZhaoNum_now = 0;
    }

    private void OnEnableShow()
    {
        NumShow();
    }

    private void NumShow()
    {
        // SetTextWithoutNotify writes the value back without raising the field's change events.
        this.transform.Find("RenNum").GetComponent<InputField>().SetTextWithoutNotify(ZhaoNum_now.ToString());
        this.transform.Find("MaxNum").GetComponent<Text>().text = "(" + ZhaoNum_Can.ToString() + ")";
        // Places the max label to the right of the input by 10 units per digit plus 5. For
        // example, a count of 12 puts it 25 units to the right.
        this.transform.Find("MaxNum").localPosition = new Vector3(this.transform.Find("RenNum").localPosition.x + ZhaoNum_now.ToString().Length * 10 + 5, this.transform.Find("RenNum").localPosition.y, 0);
    }


    private void AddRemoveBT()
    {
        // Reduce takes priority when both buttons report a long press. A step fires once CD_Now
        // reaches Mainload.ButtonLongDownCD, and the counter then restarts at 0.
        if (this.transform.Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                ReduceBT();
            }
        }
        else if (this.transform.Find("AddBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                AddBT();
            }
        }
        else
        {
            // Set high on release so the next long press steps on its first tick, provided
            // ButtonLongDownCD is below 10000.
            CD_Now = 10000;
        }
    }

    private void ReduceBT()
    {
        // At 0 it posts a tip instead of going below zero.
        if (ZhaoNum_now > 0)
        {
            ZhaoNum_now -= 1;
            NumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    private void AddBT()
    {
        // At ZhaoNum_Can it posts a tip instead of going past the bound.
        if (ZhaoNum_now < ZhaoNum_Can)
        {
            ZhaoNum_now += 1;
            NumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[168][Mainload.SetData[4]] });
        }
    }

    private void AllBT()
    {
        ZhaoNum_now = ZhaoNum_Can;
        NumShow();
    }

    public void InputA()
    {
        // Empty input or a lone "-" gives 0. Text that long.TryParse rejects is treated as
        // long.MinValue if it starts with '-' and long.MaxValue otherwise. So
        // "99999999999999999999" or "5a" clamp to ZhaoNum_Can, and "-99999999999999999999" becomes
        // 0.
        string typedText = this.transform.Find("RenNum").GetComponent<InputField>().text;
        if (typedText != "" && typedText != "-")
        {
            long typed;
            if (!long.TryParse(typedText, out typed))
            {
                typed = typedText[0] == '-' ? long.MinValue : long.MaxValue;
            }
            if (typed >= 0)
            {
                if (typed <= ZhaoNum_Can)
                {
                    // The cast cannot overflow because typed is at most ZhaoNum_Can, which is an
                    // int.
                    ZhaoNum_now = (int)typed;
                }
                else
                {
                    ZhaoNum_now = ZhaoNum_Can;
                }
            }
            else
            {
                ZhaoNum_now = 0;
            }
        }
        else
        {
            ZhaoNum_now = 0;
        }
        NumShow();
    }

    private void SureBT()
    {
        // A count of 0 posts a tip and keeps the panel open.
        if (ZhaoNum_now > 0)
        {
            // RenNum is set before activation because PanelU's OnEnable schedules ResultShow,
            // which reads it.
            this.transform.parent.Find("PanelU").GetComponent<ShopPanelU>().RenNum = ZhaoNum_now;
            this.transform.parent.Find("PanelU").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    private void CloseBT()
    {
        this.transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
