/*
 * Lets the player choose two counts, Nuli_Num capped by Mainload.NuLiNum and Min_Num capped by
 * fengdiRen, using held +/- buttons or typed input. It then either calls FormuAct.StartYaoYi
 * directly or passes the counts to the sibling PanelC. Each enable resets both counts to zero and
 * recomputes SceneIndex and fengdiRen before redrawing the fields. FixedUpdate polls four
 * ButtonLongDown buttons, and while one is held it steps that count once every
 * Mainload.ButtonLongDownCD ticks, using CD_Now as the shared counter. Every change is clamped
 * first, and then an update*Show method redraws the field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class F_KongPanelB : MonoBehaviour
{

    /// <summary>
    /// Passed on to PanelC, or mapped to StartYaoYi's fourth argument (0 gives 4, 1 gives 5); in
    /// the direct path any other value starts nothing.
    /// </summary>
    public int ShowID;

    private int Nuli_Num;
    private int Min_Num;

    private int SceneIndex;

    /// <summary>
    /// One tick counter shared by all four held buttons; it is reset to 0 after each step and set
    /// to 10000 when no button is held.
    /// </summary>
    private int CD_Now;

    /// <summary>
    /// Upper bound for Min_Num, summed from the current scene's Cun_now and Zhen_now rows in
    /// OnEnableData.
    /// </summary>
    private int fengdiRen;

    /// <summary>
    /// On first activation Unity runs OnEnable before Start, so the counts are first drawn before
    /// the static labels here are set.
    /// </summary>
    void Start()
    {

        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });

        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void FixedUpdate()
    {
        AddRemoveBT();
    }

    private void initShow()
    {
        // Mainload.SetData[4] selects the column of each AllText table, here and throughout the
        // file.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[634][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[635][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("MinTip").GetComponent<Text>().text = AllText.Text_UIA[636][Mainload.SetData[4]];
        transform.Find("NuliTip").GetComponent<Text>().text = AllText.Text_UIA[637][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        Min_Num = 0;
        Nuli_Num = 0;
        // SceneIndex is the second '|'-separated field of Mainload.SceneID; a SceneID without '|'
        // or with a non-numeric second field throws here.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        fengdiRen = 0;
        // Field 2 of every Cun_now and Zhen_now row for the scene is added; for example, rows
        // holding "30" and "20" give fengdiRen = 50.
        for (int i = 0; i < Mainload.Cun_now[SceneIndex].Count; i++)
        {
            fengdiRen = fengdiRen + int.Parse(Mainload.Cun_now[SceneIndex][i][2]);
        }
        for (int i = 0; i < Mainload.Zhen_now[SceneIndex].Count; i++)
        {
            fengdiRen = fengdiRen + int.Parse(Mainload.Zhen_now[SceneIndex][i][2]);
        }
    }

    private void OnEnableShow()
    {
        updateMinNumShow();
        updateNuliNumShow();
    }

    private void updateMinNumShow()
    {
        // SetTextWithoutNotify writes the value back without raising the field's change events.
        transform.Find("MinRenNum").GetComponent<InputField>().SetTextWithoutNotify(Min_Num.ToString());
    }
    private void updateNuliNumShow()
    {
        transform.Find("NuliRenNum").GetComponent<InputField>().SetTextWithoutNotify(Nuli_Num.ToString());
        transform.Find("NuliMaxNum").GetComponent<Text>().text = "("+ Mainload.NuLiNum.ToString()+ ")";
        // Places the "(max)" label just right of the typed number, at 10 units per digit plus 5:
        // Nuli_Num = 250 has 3 digits, so the label sits 35 units right of NuliRenNum.
        transform.Find("NuliMaxNum").localPosition = new Vector3(transform.Find("NuliRenNum").localPosition.x + Nuli_Num.ToString().Length * 10 + 5, transform.Find("NuliRenNum").localPosition.y, 0);
    }


    private void AddRemoveBT()
    {
        // Because of the if/else chain, only the first held button in this order is serviced in a
        // tick.
        if (transform.Find("RemoveBT_A").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            // A step fires when CD_Now reaches ButtonLongDownCD; with a CD of 5, a continued hold
            // steps on every sixth tick after the first step.
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                RemoveBT_A();
            }
            else
            {
                CD_Now++;
            }
        }
        else if (transform.Find("AddBT_A").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                AddBT_A();
            }
            else
            {
                CD_Now++;
            }
        }
        else if (transform.Find("RemoveBT_B").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                RemoveBT_B();
            }
            else
            {
                CD_Now++;
            }
        }
        else if (transform.Find("AddBT_B").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                AddBT_B();
            }
            else
            {
                CD_Now++;
            }
        }
        else
        {
            // Keeping CD_Now high makes the next hold step on its first tick, provided
            // ButtonLongDownCD is at most 10000.
            CD_Now = 10000;
        }
    }

    private void RemoveBT_A()
    {
        if(Nuli_Num> 0)
        {
            // Steps down by RenNumYaoyiPerAdd and clamps at zero: 3 with a step of 5 becomes 0,
            // not -2.
            Nuli_Num = Nuli_Num - Mainload.RenNumYaoyiPerAdd;
            if(Nuli_Num< 0)
            {
                Nuli_Num = 0;
            }
            updateNuliNumShow();
        }
        else
        {
            // At zero, a press only queues a type "1" tip.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    private void AddBT_A()
    {
        // Adds a full step when it fits; otherwise it snaps to the cap once. With NuLiNum 12, a
        // step of 5 and Nuli_Num 10, one press sets 12 and the next press only queues a tip.
        if (Nuli_Num + Mainload.RenNumYaoyiPerAdd <= Mainload.NuLiNum)
        {
            Nuli_Num = Nuli_Num + Mainload.RenNumYaoyiPerAdd;
            updateNuliNumShow();
        }
        else
        {
            if(Nuli_Num < Mainload.NuLiNum)
            {
                Nuli_Num = Mainload.NuLiNum;
                updateNuliNumShow();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
    }

    private void RemoveBT_B()
    {
        // Same rule as RemoveBT_A, applied to Min_Num.
        if (Min_Num > 0)
        {
            Min_Num = Min_Num - Mainload.RenNumYaoyiPerAdd;
            if (Min_Num < 0)
            {
                Min_Num = 0;
            }
            updateMinNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    private void AddBT_B()
    {
        // Same rule as AddBT_A, capped by fengdiRen instead of Mainload.NuLiNum.
        if (Min_Num + Mainload.RenNumYaoyiPerAdd <= fengdiRen)
        {
            Min_Num = Min_Num + Mainload.RenNumYaoyiPerAdd;
            updateMinNumShow();
        }
        else
        {
            if(Min_Num < fengdiRen)
            {
                Min_Num = fengdiRen;
                updateMinNumShow();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
    }


    /// <summary>
    /// Reads the typed text through FormulaData.InputNum and clamps it into 0..Mainload.NuLiNum.
    /// Empty text or a negative result gives 0, and the clamped value is written back to the field.
    /// </summary>
    public void InputA()
    {
        if (transform.Find("NuliRenNum").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NuliRenNum").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= Mainload.NuLiNum)
                {
                    Nuli_Num = inputValue;
                }
                else
                {
                    Nuli_Num = Mainload.NuLiNum;
                }
            }
            else
            {
                Nuli_Num = 0;
            }
        }
        else
        {
            Nuli_Num = 0;
        }
        updateNuliNumShow();
    }

    /// <summary>
    /// Same clamping as InputA, with fengdiRen as the upper bound for Min_Num.
    /// </summary>
    public void InputB()
    {
        if (transform.Find("MinRenNum").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("MinRenNum").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= fengdiRen)
                {
                    Min_Num = inputValue;
                }
                else
                {
                    Min_Num = fengdiRen;
                }
            }
            else
            {
                Min_Num = 0;
            }
        }
        else
        {
            Min_Num = 0;
        }
        updateMinNumShow();
    }


    private void SureBT()
    {
        // If both counts are zero, a tip is queued and the panel stays open.
        if(Min_Num + Nuli_Num> 0)
        {
            // A nonzero Min_Num goes through PanelC, which works out the count actually obtained
            // before StartYaoYi runs. The three fields are set before PanelC is activated so that
            // its delayed ResultShow and SureBT use them.
            if(Min_Num> 0)
            {
                transform.parent.Find("PanelC").GetComponent<F_KongPanelC>().ShowID = ShowID;
                transform.parent.Find("PanelC").GetComponent<F_KongPanelC>().MinNumNeed = Min_Num;
                transform.parent.Find("PanelC").GetComponent<F_KongPanelC>().Nuli_Num = Nuli_Num;
                transform.parent.Find("PanelC").gameObject.SetActive(true);
                transform.parent.Find("PanelA").gameObject.SetActive(false);
            }
            else
            {
                if (ShowID == 0)
                {
                    FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 2, 4, Min_Num, Nuli_Num);
                }
                else if (ShowID == 1)
                {
                    FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 2, 5, Min_Num, Nuli_Num);
                }
                // Deactivating and then reactivating PanelA makes its enable handlers run again,
                // so it redraws after the start.
                transform.parent.Find("PanelA").gameObject.SetActive(false);
                transform.parent.Find("PanelA").gameObject.SetActive(true);
            }
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[64][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Returns to PanelA without starting anything; the counts are reset on the next enable.
    /// </summary>
    private void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
