/*
 * Lets the player choose a count between 0 and a cap for the building at
 * Mainload.BuildIndex_click, then hands that count to the ZhaoPuPanelB on the sibling PanelC. On
 * each enable the count resets to 0 and the cap is recomputed. The add and reduce buttons step the
 * count on each press or repeatedly while held, the All button jumps to the cap, and typed input
 * is clamped into range. Every change goes through NumShow, which rewrites the input field and the
 * cap label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhaoPuPanelA : MonoBehaviour
{
    int ZhaoNum_now;
    int ZhaoNum_Can;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });
        transform.Find("AllBT").GetComponent<Button>().onClick.AddListener(delegate { AllBT(); });
        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text= AllText.Text_UIA[168][Mainload.SetData[4]];
        transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[603][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text= AllText.Text_UIA[219][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text= AllText.Text_UIA[826][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        ZhaoNum_now = 0;
        // The cap is PuNum_PuFang of fields 1 and 2 of the clicked building's row, minus field 3;
        // int.Parse throws if any of these fields is not an integer.
        ZhaoNum_Can = FormulaData.PuNum_PuFang(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])) - int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]);
    }
    void OnEnableShow()
    {
        NumShow();
    }
    void NumShow()
    {
        // SetTextWithoutNotify keeps this rewrite from firing the field's change listeners again.
        transform.Find("RenNum").GetComponent<InputField>().SetTextWithoutNotify(ZhaoNum_now.ToString());
        transform.Find("MaxNum").GetComponent<Text>().text = "("+ZhaoNum_Can+")";
        // Places the cap label 10 units per digit, plus 5, to the right of the input field; a
        // count of 12 shifts it by 25.
        transform.Find("MaxNum").localPosition = new Vector3(transform.Find("RenNum").localPosition.x + (ZhaoNum_now.ToString().Length * 10) + 5, transform.Find("RenNum").localPosition.y,0);
    }
    /// <summary>
    /// Counts fixed steps between repeats while a button is held.
    /// </summary>
    int CD_Now;
    void FixedUpdate()
    {
        AddRemoveBT();
    }
    void AddRemoveBT()
    {
        // Held repeat runs on fixed steps: with ButtonLongDownCD at 5, CD_Now climbs from 0 to 4
        // after each firing, so every sixth step fires. Reduce takes priority if both buttons are
        // held.
        if (transform.Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now< Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                ReduceBT();
            }
        }
        else if (transform.Find("AddBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                AddBT();
            }
        }
        else
        {
            // 10000 makes the first fixed step of a new hold fire at once, provided
            // ButtonLongDownCD is at most 10000.
            CD_Now = 10000;
        }
    }
    void ReduceBT()
    {
        if (ZhaoNum_now>0)
        {
            ZhaoNum_now--;
            NumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    void AllBT()
    {
        ZhaoNum_now=ZhaoNum_Can;
        NumShow();
    }
    void AddBT()
    {
        if (ZhaoNum_now< ZhaoNum_Can)
        {
            ZhaoNum_now++;
            NumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[168][Mainload.SetData[4]] });
        }
    }
    public void InputA()
    {
        // Empty text and negative results from FormulaData.InputNum both give 0; values above the
        // cap give the cap.
        if (transform.Find("RenNum").GetComponent<InputField>().text!="")
        {
            int inputValue = FormulaData.InputNum(transform.Find("RenNum").GetComponent<InputField>().text);
            if(inputValue >= 0)
            {
                if (inputValue <= ZhaoNum_Can)
                {
                    ZhaoNum_now  = inputValue;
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
            ZhaoNum_now=0;
        }
        NumShow();
    }
    void SureBT()
    {
        if (ZhaoNum_now<=0)
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
        else
        {
            // RenNum is set before PanelC is activated, so the value is in place when that panel's
            // delayed result is shown.
            transform.parent.Find("PanelC").GetComponent<ZhaoPuPanelB>().RenNum = ZhaoNum_now;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
