/*
 * Edits one value, field [8] of the selected camp record in Mainload.JunYing_now, within 0 to 500
 * in steps of 50. The value is reloaded from the record each time the panel is enabled. It can be
 * changed through the input field or through two long-press step buttons polled in FixedUpdate. It
 * is written back as a string only when Act_BT is pressed with a value above 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class F_JunYingPanelC : MonoBehaviour {

    private int CoinsNum_Now;
    private int SceneIndex;//场景编号
    /// <summary>
    /// Step size used by R_BT and A_BT; the upper bound of 500 is written out as a literal in each
    /// check.
    /// </summary>
    private int PerAdd = 50;//每次加或减50点
    /// <summary>
    /// Long-press counter with the same timing as in F_JunYingPanelB: 10000 when idle, reset to 0
    /// on each fire.
    /// </summary>
    private int CD_Now;//维持间隔

    //初始化
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("Act_BT").GetComponent<Button>().onClick.AddListener(Act_BT);
        InitShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void FixedUpdate()
    {
        UpdateAddRemoveBT();

    }

    //信息展示
    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1572][Mainload.SetData[4]];
        transform.Find("NumA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1572][Mainload.SetData[4]];
        transform.Find("Act_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1577][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        CD_Now = 10000;
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // A field [8] that is not an integer string makes int.Parse throw here.
        CoinsNum_Now = int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][8]);
    }
    private void OnEnableShow()
    {
        DataShow();
    }
    private void DataShow()
    {
        transform.Find("NumA").Find("Num").GetComponent<InputField>().text = CoinsNum_Now.ToString();
    }

    //玩家输入信息限制
    public void InputA()
    {
        // Values over 500 are cut to 500 and written back. In-range values are left as typed.
        // Empty input or a negative InputNum result becomes 0.
        if (transform.Find("NumA").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumA").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                CoinsNum_Now = inputValue;
                if (CoinsNum_Now > 500)
                {
                    CoinsNum_Now = 500;
                    DataShow();
                }
            }
            else
            {
                CoinsNum_Now = 0;
                DataShow();
            }
        }
        else
        {
            CoinsNum_Now = 0;
            DataShow();
        }
    }

    //物体功能按钮判断
    private void UpdateAddRemoveBT()
    {
        // Only one of the two buttons is served per step, and R_BT is checked first.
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

    //物体功能按钮（分功能写）//增加|减少 的功能性操作
    private void R_BT()
    {
        // Example: 30 - 50 = -20 is clamped to 0. At 0, tip 4 is queued instead.
        if (CoinsNum_Now > 0)
        {
            CoinsNum_Now = CoinsNum_Now - PerAdd;//减
            if (CoinsNum_Now < 0)
            {
                CoinsNum_Now = 0;
                DataShow();
            }
            else
            {
                DataShow();
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    private void A_BT()
    {
        // Example: 480 + 50 = 530 is clamped to 500. At 500, tip 185 is queued instead.
        if (CoinsNum_Now < 500)
        {
            CoinsNum_Now = CoinsNum_Now + PerAdd;//加
            if (CoinsNum_Now > 500)
            {
                CoinsNum_Now = 500;
                DataShow();
            }
            else
            {
                DataShow();
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[185][Mainload.SetData[4]] });
        }
    }

    //操作
    private void Act_BT()
    {
        // 0 cannot be saved: it is refused with tip 338, and field [8] keeps its old value.
        if (CoinsNum_Now > 0)
        {
            Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][8] = CoinsNum_Now.ToString();
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[339][Mainload.SetData[4]] });
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[338][Mainload.SetData[4]] });
        }
    }
    private void CloseBT()
    {
        // Hides the panel without writing anything; the edited value is reloaded from the record
        // on the next opening.
        gameObject.SetActive(false);
    }
}
