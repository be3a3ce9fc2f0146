/*
 * The dialog keeps a count between 0 and the building's servants, stepped by holding ReduceBT or
 * AddBT or typed into RenNum, and shows it with the bound beside it. Each opening starts again at
 * 0 and rereads the bound from the clicked row of BuildInto_m. SureBT commits a nonzero count: it
 * moves it between the estate's two servant fields in Fudi_now, lowers PLNQCanShowNow and the
 * building's own count, and has PanelA redraw before the dialog hides.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog for choosing how many servants to send away from the clicked building, from 0 up to
/// the servants it holds (field 3).
/// </summary>
public class H_PuRoom_PanelD : MonoBehaviour
{
    /// <summary>
    /// The count being chosen, reset to 0 at each opening.
    /// </summary>
    int SanNum_now;
    /// <summary>
    /// Upper bound, field 3 of the clicked building as read at opening; int.Parse throws if that
    /// field is not a whole number.
    /// </summary>
    int SanNum_Can;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });
        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[169][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        SanNum_now = 0;
        SanNum_Can = int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]);
    }
    void OnEnableShow()
    {
        NumShow();
    }
    void NumShow()
    {
        transform.Find("RenNum").GetComponent<InputField>().SetTextWithoutNotify(SanNum_now.ToString());
        transform.Find("MaxNum").GetComponent<Text>().text = "(" + SanNum_Can + ")";
        // MaxNum sits to the right of the field, 10 units per digit of the count plus 5: a count
        // of 12 puts it 25 to the right.
        transform.Find("MaxNum").localPosition = new Vector3(transform.Find("RenNum").localPosition.x + (SanNum_now.ToString().Length * 10) + 5, transform.Find("RenNum").localPosition.y, 0);
    }
    int CD_Now;
    void FixedUpdate()
    {
        AddRemoveBT();
    }
    void AddRemoveBT()
    {
        // A held button repeats once every ButtonLongDownCD fixed steps, as in ZhaoPuPanelA.
        if (transform.Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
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
            // With nothing held the counter is parked high, so the first fixed step of a new hold
            // acts at once; with ButtonLongDownCD at 10, the hold then acts again every 11th step.
            CD_Now = 10000;
        }
    }
    void ReduceBT()
    {
        if (SanNum_now > 0)
        {
            SanNum_now--;
            NumShow();
        }
        else
        {
            // At 0 the count stays and a tip is queued instead.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    void AddBT()
    {
        if (SanNum_now < SanNum_Can)
        {
            SanNum_now++;
            NumShow();
        }
        else
        {
            // At the bound the count stays and a tip is queued instead.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[90][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Public entry for the input field. It clamps the typed value into 0..SanNum_Can and treats
    /// empty text as 0.
    /// </summary>
    public void InputA()
    {
        if (transform.Find("RenNum").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("RenNum").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= SanNum_Can)
                {
                    SanNum_now = inputValue;
                }
                else
                {
                    SanNum_now = SanNum_Can;
                }
            }
            else
            {
                // Negative results from InputNum count as 0, as empty text does below.
                SanNum_now = 0;
            }
        }
        else
        {
            SanNum_now = 0;
        }
        NumShow();
    }
    void SureBT()
    {
        // A zero count is refused with a tip and the dialog stays open.
        if (SanNum_now <= 0)
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
        else
        {
            // The servants go back as FastSanPuPanel sends back a servants' room's: from field 2 of
            // the current estate to field 3, and out of the walkers' budget.
            int SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
            Mainload.Fudi_now[SceneIndex][2] = (int.Parse(Mainload.Fudi_now[SceneIndex][2]) - SanNum_now).ToString();
            Mainload.Fudi_now[SceneIndex][3] = (int.Parse(Mainload.Fudi_now[SceneIndex][3]) + SanNum_now).ToString();
            // Field 2 is floored at 0, while field 3 keeps the full count added above.
            if (int.Parse(Mainload.Fudi_now[SceneIndex][2]) < 0)
            {
                Mainload.Fudi_now[SceneIndex][2] = "0";
            }
            Mainload.PLNQCanShowNow -= SanNum_now;
            if (Mainload.PLNQCanShowNow < 0)
            {
                Mainload.PLNQCanShowNow = 0;
            }
            // Since the count is at most the bound read at opening, this stays at 0 or above if
            // the field is unchanged meanwhile.
            Mainload.BuildInto_m[Mainload.BuildIndex_click][3] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) - SanNum_now).ToString();
            transform.parent.Find("PanelA").GetComponent<H_PuRoom_PanelA>().PuRenNumShow();
            gameObject.SetActive(false);
        }
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
