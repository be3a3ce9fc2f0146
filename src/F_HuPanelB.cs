/*
 * Lets the player pick two counts for the clicked record through input fields and four
 * hold-to-repeat step buttons. Min_Num is capped by fengdiRen and Nuli_Num by Mainload.NuLiNum.
 * Each enable resets both counts to zero and recomputes fengdiRen from the scene's Cun_now and
 * Zhen_now rows. On confirm, a nonzero Min_Num hands both counts to PanelC; with Min_Num zero and
 * Nuli_Num positive, FormuAct.StartYaoYi is called directly and PanelA is re-enabled to refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class F_HuPanelB : MonoBehaviour
{
    /// <summary>
    /// Data//
    /// </summary>
    int Nuli_Num;
    /// <summary>
    /// Count chosen against fengdiRen, while Nuli_Num is chosen against Mainload.NuLiNum.
    /// </summary>
    int Min_Num;

    int SceneIndex;
    /// <summary>
    /// Counts fixed ticks during a long press; it is set to 10000 while no step button is held.
    /// </summary>
    int CD_Now;
    /// <summary>
    /// Sum of field 2 over every Cun_now and Zhen_now entry of the scene, recomputed on each
    /// enable.
    /// </summary>
    int fengdiRen;

    // Start is called before the first frame update
    void Start()
    {
        //button/
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(
            ()=> {
                SureBT();
            });
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => {
            CloseBT();
        });
        //start//
        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void FixedUpdate()
    {
        // Runs on the fixed timestep, so the repeat rate follows fixed ticks rather than frame
        // rate.
        AddRemoveBT();
    }

    //h1+/
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[634][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[635][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("MinTip").GetComponent<Text>().text = AllText.Text_UIA[636][Mainload.SetData[4]];
        transform.Find("NuliTip").GetComponent<Text>().text = AllText.Text_UIA[637][Mainload.SetData[4]];
    }

    //h++ DataMake
    private void OnEnableData()
    {
        Min_Num = 0;
        Nuli_Num = 0;

        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        //计算总施工力//
        fengdiRen = 0;
        //村庄计算施工力//
        for (int i = 0; i < Mainload.Cun_now[SceneIndex].Count; i++) {
            fengdiRen += int.Parse(Mainload.Cun_now[SceneIndex][i][2]);
        }
        //镇计算施工力//
        for (int i = 0; i < Mainload.Zhen_now[SceneIndex].Count; i++)
        {
            fengdiRen += int.Parse(Mainload.Zhen_now[SceneIndex][i][2]);
        }
    }

    //h++
    private void  OnEnableShow()
    {
        updateMinNumShow();
        updateNuliNumShow();
    }

    //h2+ b1+/
    private void updateMinNumShow()
    {
        // SetTextWithoutNotify rewrites the field without invoking its onValueChanged listeners,
        // so showing a clamped value raises no change event.
        transform.Find("MinRenNum").GetComponent<InputField>().SetTextWithoutNotify(Min_Num.ToString());
    }

    //h2+
    private void updateNuliNumShow()
    {
        transform.Find("NuliRenNum").GetComponent<InputField>().SetTextWithoutNotify(Nuli_Num.ToString());
        transform.Find("NuliMaxNum").GetComponent<Text>().text = "("+Mainload.NuLiNum.ToString()+")";
        // Places the '(max)' label right of the digits, at 10 units per digit plus 5; Nuli_Num 120
        // has 3 digits, so the label sits 35 right of NuliRenNum.
        transform.Find("NuliMaxNum").localPosition = new Vector3(transform.Find("NuliRenNum").localPosition.x + Nuli_Num.ToString().Length * (10) + 5, 
            transform.Find("NuliRenNum").localPosition.y, 
            0
            );
    }

    //h++
    private void AddRemoveBT()
    {
        // Only one button acts per tick, checked in this order. After a step fires, CD_Now counts
        // up to ButtonLongDownCD and the next tick fires again, so a cooldown of 5 repeats every 6
        // ticks.
        if (transform.Find("RemoveBT_A").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                RemoveBT_A();
            }
        }
        else if(transform.Find("AddBT_A").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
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
                CD_Now++;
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
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                AddBT_B();
            }
        }
        else {
            // A high value makes the next press fire on its first tick, as long as
            // ButtonLongDownCD is below 10000.
            CD_Now = 10000;
        }
    }

    //bt++
    private void RemoveBT_A() {
        // At zero no step is taken and a tip is queued; otherwise one step is removed and the
        // result is clamped at 0.
        if (Nuli_Num > 0)
        {
            //临时变量//
            Nuli_Num -= Mainload.RenNumYaoyiPerAdd;
            if (Nuli_Num < 0)
            {
                Nuli_Num = 0;
            }
            updateNuliNumShow();
        }
        else {
                    Mainload.Tip_Show.Add(new List<string>() {
                "1", 
                AllText.Text_TipShow[4][Mainload.SetData[4]]
            });
        }
    }

    //bt++
    private void AddBT_A()
    {
        // Adds a full step if it fits, else fills up to the cap, else queues a tip. With NuLiNum
        // 25 and a step of 10, 20 goes to 25, and a press at 25 shows the tip.
        if (Nuli_Num+ Mainload.RenNumYaoyiPerAdd<= Mainload.NuLiNum)
        {
            //临时变量//
            Nuli_Num += Mainload.RenNumYaoyiPerAdd;
            updateNuliNumShow();
        }
        else if(Nuli_Num < Mainload.NuLiNum) {
            Nuli_Num = Mainload.NuLiNum;
            updateNuliNumShow();
        }
        else
        {
                    Mainload.Tip_Show.Add(new List<string>() {
                "1", 
                AllText.Text_TipShow[15][Mainload.SetData[4]]
            });
        }
    }

    private void RemoveBT_B()
    {
        if (Min_Num > 0)
        {
            //临时变量//
            Min_Num -= Mainload.RenNumYaoyiPerAdd;
            if (Min_Num < 0)
            {
                Min_Num = 0;
            }
        
            updateMinNumShow();
        }
        else
        {
                    Mainload.Tip_Show.Add(new List<string>() {
                "1", 
                AllText.Text_TipShow[4][Mainload.SetData[4]]
            });
        }
    }

    //bt//
    private void AddBT_B()
    {
        // Same three cases as AddBT_A, with fengdiRen as the cap.
        if (Min_Num+ Mainload.RenNumYaoyiPerAdd <= fengdiRen)
        {
            //临时变量//
            Min_Num +=Mainload.RenNumYaoyiPerAdd;
        
            updateMinNumShow();
        }
        else if(Min_Num < fengdiRen) {
            Min_Num = fengdiRen;
            updateMinNumShow();
        }
        else
        {
                    Mainload.Tip_Show.Add(new List<string>() {
                "1", 
                AllText.Text_TipShow[15][Mainload.SetData[4]]
            });
        }
    }


    //Input//
    public void InputA() {
        // Empty text or a negative parse result gives 0, and values above NuLiNum are cut to it;
        // the field is then rewritten with the result.
        if (transform.Find("NuliRenNum").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NuliRenNum").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= Mainload.NuLiNum)
                {
                    Nuli_Num = inputValue;
                }
                else {
                    Nuli_Num = Mainload.NuLiNum;
                }
            }
            else
            {
                Nuli_Num = 0;
            }
        } else {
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

    //bt//
    private void SureBT() {
        // When both counts are zero, a tip is queued and the panel stays open.
        if (Min_Num + Nuli_Num > 0)
        {
            if (Min_Num > 0)
            {
                transform.parent.Find("PanelC").GetComponent<F_HuPanelC>().MinNumNeed = Min_Num;
                transform.parent.Find("PanelC").GetComponent<F_HuPanelC>().Nuli_Num = Nuli_Num;
                transform.parent.Find("PanelC").gameObject.SetActive(true);

                transform.parent.Find("PanelA").gameObject.SetActive(false);
            }
            else
            {
                FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 1, 2,Min_Num,Nuli_Num);

                // Turning PanelA off then on reruns F_HuPanelA's OnEnable, so it rereads the
                // record and slides in with the new state.
                transform.parent.Find("PanelA").gameObject.SetActive(false);
                transform.parent.Find("PanelA").gameObject.SetActive(true);
            }
            //close///
            gameObject.SetActive(false);

        }
        else {
                       Mainload.Tip_Show.Add(new List<string>() {
                "1", 
                AllText.Text_TipShow[64][Mainload.SetData[4]]
            });
        }
    }

    private void CloseBT() {
        // If PanelA was left active under this panel, SetActive(true) does not rerun its OnEnable.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
