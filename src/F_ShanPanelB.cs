/*
 * Lets the player set two counts before starting through FormuAct.StartYaoYi. Nuli_Num is capped
 * by Mainload.NuLiNum, and Min_Num is capped by fengdiRen, the total of field [2] over the scene's
 * Cun_now and Zhen_now entries. Counts change through four long-press buttons polled every
 * FixedUpdate, or through typed input, and every path clamps into 0..cap before redrawing.
 * Confirming starts at once when Min_Num is zero, or otherwise passes both counts to PanelC.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class F_ShanPanelB : MonoBehaviour
{
    int Nuli_Num;
    int Min_Num;
    int SceneIndex;
    int CD_Now;
    int fengdiRen;
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SureBT();
        });
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CloseBT();
        });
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
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[634][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[635][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("MinTip").GetComponent<Text>().text = AllText.Text_UIA[636][Mainload.SetData[4]];
        transform.Find("NuliTip").GetComponent<Text>().text = AllText.Text_UIA[637][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // Counts start at zero on every opening, not where the last visit left them.
        Min_Num = 0;
        Nuli_Num = 0;
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        fengdiRen = 0;
        // fengdiRen is recomputed at each opening from field [2] of every Cun_now and Zhen_now
        // entry; entries of 30 and 12 give 42.
        for (int i = 0; i < Mainload.Cun_now[SceneIndex].Count; i++)
        {
            fengdiRen += int.Parse(Mainload.Cun_now[SceneIndex][i][2]);
        }
        for (int i = 0; i < Mainload.Zhen_now[SceneIndex].Count; i++)
        {
            fengdiRen += int.Parse(Mainload.Zhen_now[SceneIndex][i][2]);
        }
    }
    private void OnEnableShow()
    {
        updateMinNumShow();
        updateNuliNumShow();
    }

    private void updateMinNumShow()
    {
        // SetTextWithoutNotify writes the field without raising its value-changed event, so
        // redrawing does not re-run input handlers.
        transform.Find("MinRenNum").GetComponent<InputField>().SetTextWithoutNotify(Min_Num.ToString());
    }
    private void updateNuliNumShow()
    {
        transform.Find("NuliRenNum").GetComponent<InputField>().SetTextWithoutNotify(Nuli_Num.ToString());
        transform.Find("NuliMaxNum").GetComponent<Text>().text = "(" + Mainload.NuLiNum.ToString() + ")";
        // Places the "(max)" label after the typed number at 10 units per digit plus a gap of 5,
        // so 150 puts it 35 to the right of NuliRenNum.
        transform.Find("NuliMaxNum").localPosition = new Vector3(transform.Find("NuliRenNum").localPosition.x + Nuli_Num.ToString().Length * 10 + 5, transform.Find("NuliRenNum").localPosition.y, 0);
    }
    private void AddRemoveBT()
    {
        // Buttons are checked in a fixed order, and only the first one held acts in a tick. CD_Now
        // is shared: after an action it counts FixedUpdate ticks up to Mainload.ButtonLongDownCD,
        // so with a value of 5 a held button acts again on the sixth tick.
        if (transform.Find("RemoveBT_A").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
                return;
            }
            else
            {
                CD_Now = 0;
                RemoveBT_A();
            }
        }
        else if (transform.Find("AddBT_A").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
                return;
            }
            else
            {
                CD_Now = 0;
                AddBT_A();
            }
        }
        else if (transform.Find("RemoveBT_B").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
                return;
            }
            else
            {
                CD_Now = 0;
                RemoveBT_B();
            }
        }
        else if (transform.Find("AddBT_B").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
                return;
            }
            else
            {
                CD_Now = 0;
                AddBT_B();
            }
        }
        else
        {
            // With nothing held, the counter is parked high, so the first tick of a new press acts
            // at once whenever ButtonLongDownCD is 10000 or less.
            CD_Now = 10000;
        }
    }

    private void RemoveBT_A()
    {
        if (Nuli_Num > 0)
        {
            // Steps down by RenNumYaoyiPerAdd and floors at zero, so with a step of 10, 7 becomes
            // 0.
            Nuli_Num -= Mainload.RenNumYaoyiPerAdd;
            if (Nuli_Num < 0)
            {
                Nuli_Num = 0;
            }
            updateNuliNumShow();
        }
        else
        {
            // Already at zero: a tip is queued instead of changing anything.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    private void AddBT_A()
    {
        // A full step is taken if it stays within Mainload.NuLiNum; otherwise the count snaps to
        // that cap, and a tip appears only when it is already at the cap. With a cap of 25 and a
        // step of 10, 20 goes to 25 and the next press shows the tip.
        if (Nuli_Num + Mainload.RenNumYaoyiPerAdd <= Mainload.NuLiNum)
        {
            Nuli_Num += Mainload.RenNumYaoyiPerAdd;
            updateNuliNumShow();
        }
        else
        {
            if (Nuli_Num < Mainload.NuLiNum)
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
        if (Min_Num > 0)
        {
            Min_Num -= Mainload.RenNumYaoyiPerAdd;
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
        // Same stepping as AddBT_A, capped by fengdiRen instead.
        if (Min_Num + Mainload.RenNumYaoyiPerAdd <= fengdiRen)
        {
            Min_Num += Mainload.RenNumYaoyiPerAdd;
            updateMinNumShow();
        }
        else
        {
            if (Min_Num < fengdiRen)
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
    public void InputA()
    {
        // Empty text and negative results of FormulaData.InputNum both become 0, and values over
        // Mainload.NuLiNum become the cap; the redraw then writes the clamped value back into the
        // field.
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
    public void InputB()
    {
        // Same clamping as InputA, against fengdiRen.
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

        // At least one count must be above zero; otherwise a tip is queued and the panel stays
        // open.
        if (Min_Num + Nuli_Num > 0)
        {
            if (Min_Num <= 0)//不调人，直接进入遥议
            {
                FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 0, 1, Min_Num, Nuli_Num);
                // Deactivating and then reactivating PanelA makes Unity call its components'
                // OnEnable again, so it redraws from the state as it stands after StartYaoYi.
                transform.parent.Find("PanelA").gameObject.SetActive(false);
                transform.parent.Find("PanelA").gameObject.SetActive(true);
            }
            else//有人手被调过来
            {
                transform.parent.Find("PanelA").gameObject.SetActive(false);
                // Both counts are set on PanelC before it is activated, so they are in place when
                // its OnEnable runs and later when its SureBT uses them.
                transform.parent.Find("PanelC").GetComponent<F_ShanPanelC>().MinNumNeed = Min_Num;
                transform.parent.Find("PanelC").GetComponent<F_ShanPanelC>().Nuli_Num = Nuli_Num;
                transform.parent.Find("PanelC").gameObject.SetActive(true);
            }
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[64][Mainload.SetData[4]] });
        }
    }
    private void CloseBT()
    {
        // Returns to PanelA without starting anything; the chosen counts are dropped because
        // OnEnableData resets them on the next opening.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
