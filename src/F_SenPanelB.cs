/*
 * Lets the player pick two counts: Nuli_Num, capped at Mainload.NuLiNum, and Min_Num, capped at
 * fengdiRen. fengdiRen is the sum of field [2] over every Cun_now and Zhen_now entry of the
 * current scene. Both counts restart at 0 on each enable. They change through held buttons polled
 * in FixedUpdate, or through the input fields, whose InputA and InputB clamp typed values. SureBT
 * hands both counts to sibling PanelC when Min_Num is above 0; otherwise it calls
 * FormuAct.StartYaoYi directly and refreshes PanelA.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class F_SenPanelB : MonoBehaviour
{
    private int Nuli_Num;
    private int Min_Num;

    int SceneIndex;     //存储当前SceneID的编码序号
    /// <summary>
    /// Counts fixed ticks since the last repeat of a held button; all four buttons share it.
    /// </summary>
    int CD_Now;
    int fengdiRen;      //缓存当前封地内的居民人数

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
    void OnEnable()
    {
        OnEnableData();     //初始化变量值
        OnEnableShow();

    }

    /// <summary>
    /// Held buttons are polled at the fixed timestep, so the repeat rate follows that step rather
    /// than the frame rate.
    /// </summary>
    private void FixedUpdate()
    {
        AddRemoveBT();
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[634][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[635][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];

        transform.Find("MinTip").GetComponent<Text>().text = AllText.Text_UIA[636][Mainload.SetData[4]];
        transform.Find("NuliTip").GetComponent<Text>().text = AllText.Text_UIA[637][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        Min_Num = 0;
        Nuli_Num = 0;
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        fengdiRen = 0;
        for (int e = 0;e< Mainload.Cun_now[SceneIndex].Count;e++)
        {
            fengdiRen += int.Parse(Mainload.Cun_now[SceneIndex][e][2]);
        }
        for (int e = 0; e < Mainload.Zhen_now[SceneIndex].Count; e++)
        {
            fengdiRen += int.Parse(Mainload.Zhen_now[SceneIndex][e][2]);
        }
    }

    void OnEnableShow()
    {
        updateMinNumShow();
        updateNuliNumShow();
    }
    void updateMinNumShow()
    {
        // SetTextWithoutNotify writes the value back without raising the field's change events.
        transform.Find("MinRenNum").GetComponent<InputField>().SetTextWithoutNotify(Min_Num.ToString());
    }
    void updateNuliNumShow()
    {
        transform.Find("NuliRenNum").GetComponent<InputField>().SetTextWithoutNotify(Nuli_Num.ToString());
        transform.Find("NuliMaxNum").GetComponent<Text>().text = "("+Mainload.NuLiNum.ToString()+")";
        // Places the "(max)" label after the typed digits, 10 units per character plus 5. For
        // Nuli_Num = 120, x is the field's x + 35.
        transform.Find("NuliMaxNum").localPosition = new Vector3(transform.Find("NuliRenNum").localPosition.x + (Nuli_Num.ToString().Length * 10) + 5, transform.Find("NuliRenNum").localPosition.y, 0);
    }
    //添加和移除BT,
    void AddRemoveBT()
    {
        // Each tick handles only the first held button, in the order RemoveBT_A, AddBT_A,
        // RemoveBT_B, AddBT_B. Once CD_Now reaches Mainload.ButtonLongDownCD, the action runs and
        // the counter restarts at 0. With a CD of 5, a held button acts once every 6 ticks.
        if (transform.Find("RemoveBT_A").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                RemoveBT_A();
            }
            else
            {
                CD_Now += 1;
            }
        }
        else if (transform.Find("AddBT_A").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                AddBT_A();
            }
            else
            {
                CD_Now += 1;
            }
        }
        else if (transform.Find("RemoveBT_B").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                RemoveBT_B();
            }
            else
            {
                CD_Now += 1;
            }
        }
        else if (transform.Find("AddBT_B").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                AddBT_B();
            }
            else
            {
                CD_Now += 1;
            }
        }
        else
        {
            // With no button held the counter is parked high, so a new long press acts on its
            // first tick as long as ButtonLongDownCD is 10000 or less.
            CD_Now = 10000;
        }
    }
    void RemoveBT_A()
    {//减少
        if (Nuli_Num > 0)
        {
            // Steps down by Mainload.RenNumYaoyiPerAdd and clamps at 0, e.g. 7 minus a step of 10
            // gives 0.
            Nuli_Num -= Mainload.RenNumYaoyiPerAdd;
            if (Nuli_Num < 0)
            {
                Nuli_Num = 0;
            }
            updateNuliNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    void AddBT_A()
    {//增加
        // If a full step would pass the cap, the count jumps to the cap. With cap 23 and step 10,
        // 20 becomes 23, and the next press shows tip 15 instead.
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
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
    }
    void RemoveBT_B()
    {//减少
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
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    void AddBT_B()
    {//增加
        // Same rule as AddBT_A, but capped by fengdiRen.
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
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
    }
    //输入时只能取小于或者等于最大值
    public void InputA()
    {
        // An empty field or a negative parsed value gives 0, and values above Mainload.NuLiNum are
        // cut to it. The result is then written back to the field.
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
        // Same clamping as InputA, with fengdiRen as the upper bound.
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

    void SureBT()
    {

        // At least one count must be above 0; otherwise tip 64 is shown and the panel stays open.
        if(Min_Num + Nuli_Num>0)
        {
            if(Min_Num>0)
            {
                // Both values are set on PanelC before it is activated, since its later steps read
                // them.
                transform.parent.Find("PanelC").GetComponent<F_SenPanelC>().MinNumNeed = Min_Num;
                transform.parent.Find("PanelC").GetComponent<F_SenPanelC>().Nuli_Num = Nuli_Num;
                transform.parent.Find("PanelC").gameObject.SetActive(true);
                transform.parent.Find("PanelA").gameObject.SetActive(false);
            }
            else
            {
                // With Min_Num at 0 this passes 0 for it; the constants 3 and 6 match those PanelC
                // passes.
                FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 3, 6,Min_Num, Nuli_Num);

                // Turning PanelA off and on again reruns its OnEnable, which reloads its page and
                // replays its slide-in.
                transform.parent.Find("PanelA").gameObject.SetActive(false);
                transform.parent.Find("PanelA").gameObject.SetActive(true);
            }
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[64][Mainload.SetData[4]] });
        }
    }
    void CloseBT()
    {//关闭本图层
        // Returns to PanelA without starting anything; OnEnableData resets both counts on the next
        // enable.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
