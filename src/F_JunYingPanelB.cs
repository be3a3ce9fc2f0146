/*
 * Lets the player change the soldier count of the camp record
 * Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click] in three ways: recruit, release
 * soldiers back to villages and towns, or move people from the Mainload.NuLiNum pool into the
 * camp. Each way keeps its own pending amount. That amount is set by a typed field, a max button
 * or a pair of long-press step buttons polled in FixedUpdate, and is shown again by its DataXShow
 * method. OnEnable reloads the camp figures and zeroes all three amounts each time the panel
 * opens. The Act buttons commit an amount: recruiting is handed on to PanelE, while the other two
 * write the shared Mainload lists directly and refresh PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class F_JunYingPanelB : MonoBehaviour {

    /// <summary>
    /// Frame counter for long-press repeat, shared by all six step buttons; 10000 is the idle value
    /// it takes whenever nothing is held.
    /// </summary>
    private int CD_Now;//维持间隔

    /// <summary>
    /// Step size of every plus and minus button in this panel; the cap branches in the A buttons
    /// handle the last partial step.
    /// </summary>
    private int PerChangeJun = 100;//每次加或减100点

    /// <summary>
    /// Pending recruit amount, kept between 0 and CanZhaoNumMax_Now by the input, step and max
    /// handlers.
    /// </summary>
    private int ZhaoNum_Now;//招募士兵

    /// <summary>
    /// Pending release amount, bounded above by JunNum_Have.
    /// </summary>
    private int JianNum_Now;//减少士兵

    /// <summary>
    /// Pending amount moved from Mainload.NuLiNum into the camp, bounded by that pool and by the
    /// room left under the camp cap.
    /// </summary>
    private int Nuli_Now;//士兵熬炼

    /// <summary>
    /// Room left in the camp when the panel opened: the cap from FormulaData.JunNumMax_JY minus
    /// field [2]. It is not recomputed until the next OnEnable.
    /// </summary>
    private int CanZhaoNumMax_Now;//可以招募兵最大值

    /// <summary>
    /// Soldiers in the camp (field [2]) when the panel opened; upper bound for the release amount.
    /// </summary>
    private int JunNum_Have;

    /// <summary>
    /// Second '|'-separated part of Mainload.SceneID, used as the first index into every per-scene
    /// Mainload list here.
    /// </summary>
    private int SceneIndex;//场景编号

    //初始化
    void Start()
    {
        // Only these buttons get click listeners; the step buttons R1..A3 are read through
        // ButtonLongDown.isDownLong in UpdateAddRemoveBT instead.
        transform.Find("Act1_BT").GetComponent<Button>().onClick.AddListener(Act1_BT);
        transform.Find("Act2_BT").GetComponent<Button>().onClick.AddListener(Act2_BT);
        transform.Find("Act3_BT").GetComponent<Button>().onClick.AddListener(Act3_BT);
        transform.Find("MaxA_BT").GetComponent<Button>().onClick.AddListener(MaxA_BT);
        transform.Find("MaxB_BT").GetComponent<Button>().onClick.AddListener(MaxB_BT);
        transform.Find("MaxC_BT").GetComponent<Button>().onClick.AddListener(MaxC_BT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        // The labels never change, so they are set once; on the first activation OnEnable has
        // already run before Start, so the numbers are filled in by then.
        initShow();
    }
    private void OnEnable()
    {
        // Data is loaded before it is shown, because the show methods read the fields that
        // OnEnableData sets.
        OnEnableData();
        OnEnableShow();
    }
    void FixedUpdate()
    {
        // Polled at the fixed timestep, so the repeat speed of a held button follows the physics
        // step rather than the frame rate.
        UpdateAddRemoveBT();

    }

    //物体静态变化信息展示
    private void initShow()
    {
        // Each label is AllText.Text_UIA[id][column], with the column taken from
        // Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1544][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1545][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1546][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1575][Mainload.SetData[4]];
        transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[1592][Mainload.SetData[4]];
        transform.Find("Act1_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1547][Mainload.SetData[4]];
        transform.Find("Act2_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1548][Mainload.SetData[4]];
        transform.Find("Act3_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1591][Mainload.SetData[4]];

        // All three max buttons share the same label entry, 158.
        transform.Find("MaxA_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];
        transform.Find("MaxB_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];
        transform.Find("MaxC_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // The second part of Mainload.SceneID must exist and parse as an int, or this throws.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        //物体动态变化数据
        CD_Now = 10000;
        ZhaoNum_Now = 0;//招募士兵数值=0
        JianNum_Now = 0;//减少士兵数值=0
        Nuli_Now = 0;//熬炼士兵数值=0
        // Example: a cap of 1000 from JunNumMax_JY and 700 soldiers present give 300. If the camp
        // already holds more than its cap, this is negative, and A1_BT then only queues its tip.
        CanZhaoNumMax_Now = FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])) - int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);//最大显示值=可以招募兵最大值
        JunNum_Have = int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);
    }
    private void OnEnableShow()
    {
        DataAShow();
        DataBShow();
        DataCShow();

    }

    public void inputA()
    {
        // The empty check comes first, so int.TryParse only sees text that is not empty. Text it
        // cannot read (a lone "-", too many digits) counts as below 0 when it starts with "-",
        // else as above the cap.
        if (transform.Find("NumA").GetComponent<InputField>().text != "")
        {
            // A negative result from FormulaData.InputNum goes to the else branch below and
            // becomes 0.
            int inputValue = FormulaData.InputNum(transform.Find("NumA").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= CanZhaoNumMax_Now)
                {
                    ZhaoNum_Now = inputValue;//玩家输入有效数字，直接赋值
                }
                else
                {
                    ZhaoNum_Now = CanZhaoNumMax_Now;//超过上限，取最大值
                    // Only a clipped value is written back to the field; a value within range is
                    // left as typed.
                    transform.Find("NumA").GetComponent<InputField>().text = ZhaoNum_Now.ToString();
                }
            }
            else
            {
                ZhaoNum_Now = 0;//玩家输入无效数字，面板显示0
                DataAShow();
            }
        }
        else
        {
            ZhaoNum_Now = 0;//玩家无输入，面板显示0
            DataAShow();
        }
    }
    /// <summary>
    /// Same flow as inputA, but the amount is checked against JunNum_Have.
    /// </summary>
    public void inputB()
    {
        if (transform.Find("NumB").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumB").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= JunNum_Have)
                {
                    JianNum_Now = inputValue;//玩家输入有效数字，直接赋值
                }
                else
                {
                    JianNum_Now = JunNum_Have;//超过上限，取最大值
                    transform.Find("NumB").GetComponent<InputField>().text = JianNum_Now.ToString();
                }
            }
            else
            {
                JianNum_Now = 0;//玩家输入无效数字，面板显示0
                DataBShow();
            }
        }
        else
        {
            JianNum_Now = 0;//玩家无输入，面板显示0
            DataBShow();
        }
    }
    /// <summary>
    /// Works like inputA, then adds a second clamp: Nuli_Now plus the camp's current soldiers may
    /// not exceed the cap, read live from the record. Example: pool 500, camp holding 900 of a 1000
    /// cap, typing 400 gives 100 and queues tip 343. DataCShow runs on every path, so the field
    /// always ends up showing Nuli_Now.
    /// </summary>
    public void inputC()
    {
        if (transform.Find("NumC").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumC").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= Mainload.NuLiNum)
                {
                    Nuli_Now = inputValue;//玩家输入有效数字，直接赋值
                    if (Nuli_Now + int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) > FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])))
                    {
                        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[343][Mainload.SetData[4]] });
                        Nuli_Now = FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])) - int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);//最大显示值=可以增加最大值
                    }
                }
                else
                {

                    Nuli_Now = Mainload.NuLiNum;//超过上限，取最大值
                    if (Nuli_Now + int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) > FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])))
                    {
                        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[343][Mainload.SetData[4]] });
                        Nuli_Now = FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])) - int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);//最大显示值=可以增加最大值
                    }
                    transform.Find("NumC").GetComponent<InputField>().text = Nuli_Now.ToString();
                }
            }
            else
            {
                Nuli_Now = 0;//玩家输入无效数字，面板显示0
            }
        }
        else
        {
            Nuli_Now = 0;//玩家无输入，面板显示0
        }
        DataCShow();
    }
    //物体功能按钮判断
    private void UpdateAddRemoveBT()
    {
        // Only the first held button in the order R1, A1, R2, A2, R3, A3 is served each step.
        // While it is held, CD_Now climbs by one per step until it reaches
        // Mainload.ButtonLongDownCD, then resets to 0 and fires. After the first fire the action
        // repeats every ButtonLongDownCD + 1 steps; with a limit of 9 that is every 10th step.
        if (transform.Find("R1_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else if (transform.Find("R2_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R2_BT();
            }
        }
        else if (transform.Find("A2_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A2_BT();
            }
        }
        else if (transform.Find("R3_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R3_BT();
            }
        }
        else if (transform.Find("A3_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A3_BT();
            }
        }
        else
        {
            // A step with no button held restores the idle value, so the next hold fires at once
            // again.
            CD_Now = 10000;
        }
    }

    //数据展示（公式）
    private void DataAShow()
    {
        // Negatives are clamped to 0 before display; MaxA_BT relies on this when the room left is
        // negative.
        if (ZhaoNum_Now < 0)
        {
            ZhaoNum_Now = 0;
        }
        transform.Find("NumA").GetComponent<InputField>().text = ZhaoNum_Now.ToString();
    }
    private void DataBShow()
    {
        if (JianNum_Now < 0)
        {
            JianNum_Now = 0;
        }
        transform.Find("NumB").GetComponent<InputField>().text = JianNum_Now.ToString();
    }
    private void DataCShow()
    {
        if (Nuli_Now < 0)
        {
            Nuli_Now = 0;
        }
        transform.Find("NumC").GetComponent<InputField>().text = Nuli_Now.ToString();
        // NumCB shows the whole Mainload.NuLiNum pool in brackets, formatted by
        // FormulaData.NumShow.
        transform.Find("NumCB").GetComponent<Text>().text = "(" + FormulaData.NumShow(Mainload.NuLiNum) + ")";
        // NumCB is placed to the right of NumC, shifted 10 units per digit of Nuli_Now; for
        // example, 250 has 3 digits and gives an offset of 30.
        transform.Find("NumCB").localPosition = transform.Find("NumC").localPosition + new Vector3(Nuli_Now.ToString().Length * 10, 0, 0);
    }

    //物体功能按钮（分功能写）//增加|减少 的功能性操作
    private void R1_BT()
    {
        // Example: 150 becomes 50, and the next press gives -50, which is clamped to 0. At 0, tip
        // 4 is queued instead of stepping.
        if (ZhaoNum_Now > 0)
        {
            ZhaoNum_Now = ZhaoNum_Now - PerChangeJun;//减
            if (ZhaoNum_Now < 0)
            {
                ZhaoNum_Now = 0;
                DataAShow();
            }
            else
            {
                DataAShow();
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    private void A1_BT()
    {
        // Adds full steps while a whole step still fits, then snaps to the cap for the last
        // partial step. Example with a room of 250: 0, 100, 200, then 250, and a further press
        // queues tip 343.
        if (ZhaoNum_Now < CanZhaoNumMax_Now - PerChangeJun)
        {
            ZhaoNum_Now = ZhaoNum_Now + PerChangeJun;//加
            DataAShow();
        }
        else
        {
            if (ZhaoNum_Now >= CanZhaoNumMax_Now - PerChangeJun && ZhaoNum_Now < CanZhaoNumMax_Now)
            {
                ZhaoNum_Now = CanZhaoNumMax_Now;
                DataAShow();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[343][Mainload.SetData[4]] });
            }
        }
    }
    /// <summary>
    /// Same stepping as R1_BT, applied to the release amount.
    /// </summary>
    private void R2_BT()
    {
        if (JianNum_Now > 0)
        {
            JianNum_Now = JianNum_Now - PerChangeJun;//减
            if (JianNum_Now < 0)
            {
                JianNum_Now = 0;
                DataBShow();
            }
            else
            {
                DataBShow();
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    private void A2_BT()
    {
        // Same stepping as A1_BT with JunNum_Have as the cap; at the cap, tip 15 is queued.
        if (JianNum_Now < JunNum_Have - PerChangeJun)
        {
            JianNum_Now = JianNum_Now + PerChangeJun;//加
            DataBShow();
        }
        else
        {
            if (JianNum_Now >= JunNum_Have - PerChangeJun && JianNum_Now < JunNum_Have)
            {
                JianNum_Now = JunNum_Have;
                DataBShow();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
    }
    private void R3_BT()
    {
        if (Nuli_Now > 0)
        {
            Nuli_Now = Nuli_Now - PerChangeJun;//减
            if (Nuli_Now < 0)
            {
                Nuli_Now = 0;
                DataCShow();
            }
            else
            {
                DataCShow();
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    private void A3_BT()
    {
        // Steps are first bounded by the pool Mainload.NuLiNum; each result is then checked
        // against the camp's free room, read live from the record. Example: pool 1000, camp at 950
        // of 1000, Nuli_Now 0: adding 100 gives 100 + 950 > 1000, so tip 343 is queued and
        // Nuli_Now becomes 50.
        if (Nuli_Now < Mainload.NuLiNum - PerChangeJun)
        {
            Nuli_Now = Nuli_Now + PerChangeJun;//加
            if (Nuli_Now + int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) > FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])))
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[343][Mainload.SetData[4]] });
                Nuli_Now = FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])) - int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);//最大显示值=可以增加最大值
            }
            DataCShow();
        }
        else
        {
            if (Nuli_Now >= Mainload.NuLiNum - PerChangeJun && Nuli_Now < Mainload.NuLiNum)
            {
                Nuli_Now = Mainload.NuLiNum;
                if (Nuli_Now + int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) > FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])))
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[343][Mainload.SetData[4]] });
                    Nuli_Now = FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])) - int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);//最大显示值=可以增加最大值
                }
                DataCShow();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
    }
    private void MaxA_BT()
    {
        // Takes the full room left; DataAShow turns it into 0 if the camp is over its cap.
        ZhaoNum_Now = CanZhaoNumMax_Now;//最大显示值=可以招募兵最大值
        DataAShow();
    }
    private void MaxB_BT()
    {
        JianNum_Now = JunNum_Have;//最大显示值=驻扎士兵
        DataBShow();
    }
    private void MaxC_BT()
    {
        // The whole pool is taken first, then cut down to the camp's free room, as in A3_BT.
        Nuli_Now = Mainload.NuLiNum;//全部熬炼
        if (Nuli_Now + int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) > FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])))
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[343][Mainload.SetData[4]] });
            Nuli_Now = FormulaData.JunNumMax_JY(int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1])) - int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);//最大显示值=可以增加最大值
        }
        DataCShow();
    }

    //物体确认操作
    private void Act1_BT()
    {
        // A zero amount is refused with tip 16; a positive amount is not applied here but handed
        // on to PanelE.
        if (ZhaoNum_Now > 0)
        {
            // The amount is assigned before PanelE is activated, so it is already set when that
            // panel is enabled.
            transform.parent.Find("PanelE").GetComponent<F_JunYingPanelE>().JunNum_Add = ZhaoNum_Now;
            transform.parent.Find("PanelE").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }
    private void Act2_BT()
    {
        if (JianNum_Now > 0)
        {
            //数量计算
            //计算总数
            //计算每个村镇分配的个数
            //减去驻扎士兵
            int AllWeaponNum = 0;
            // AllWeaponNum is the sum of field [2] over every village (Cun_now) and town
            // (Zhen_now) in this scene. It weights each entry's share of the released soldiers.
            for (int a = 0; a < Mainload.Cun_now[SceneIndex].Count; a++)
            {
                AllWeaponNum = AllWeaponNum + int.Parse(Mainload.Cun_now[SceneIndex][a][2]);
            }
            for (int a = 0; a < Mainload.Zhen_now[SceneIndex].Count; a++)
            {
                AllWeaponNum = AllWeaponNum + int.Parse(Mainload.Zhen_now[SceneIndex][a][2]);
            }
            for (int a = 0; a < Mainload.Cun_now[SceneIndex].Count; a++)
            {
                // Each share is rounded on its own with Mathf.RoundToInt. Example: villages at 300
                // and 100 and one town at 100 give a sum of 500, so releasing 200 adds 120, 40 and
                // 40. If the sum is 0, each entry gets JianNum_Now divided by the total number of
                // villages and towns.
                int SendNum = AllWeaponNum > 0 ? Mathf.RoundToInt(float.Parse(Mainload.Cun_now[SceneIndex][a][2]) / AllWeaponNum * JianNum_Now) : Mathf.RoundToInt((float)JianNum_Now / (Mainload.Cun_now[SceneIndex].Count + Mainload.Zhen_now[SceneIndex].Count));
                Mainload.Cun_now[SceneIndex][a][2] = (int.Parse(Mainload.Cun_now[SceneIndex][a][2]) + SendNum).ToString();
                // Field [3] goes through FormulaData.YiBaiNumChange with ReduceXingFu_ForSiBing of
                // the share and the count already raised on the line above. Swapping the two lines
                // would feed it the old count.
                Mainload.Cun_now[SceneIndex][a][3] = FormulaData.YiBaiNumChange(Mainload.Cun_now[SceneIndex][a][3], FormulaData.ReduceXingFu_ForSiBing(SendNum, int.Parse(Mainload.Cun_now[SceneIndex][a][2])).ToString(),true);
            }
            // Towns use the same AllWeaponNum, which was summed before any village was raised.
            for (int a = 0; a < Mainload.Zhen_now[SceneIndex].Count; a++)
            {
                int SendNum = AllWeaponNum > 0 ? Mathf.RoundToInt(float.Parse(Mainload.Zhen_now[SceneIndex][a][2]) / AllWeaponNum * JianNum_Now) : Mathf.RoundToInt((float)JianNum_Now / (Mainload.Cun_now[SceneIndex].Count + Mainload.Zhen_now[SceneIndex].Count));
                Mainload.Zhen_now[SceneIndex][a][2] = (int.Parse(Mainload.Zhen_now[SceneIndex][a][2]) + SendNum).ToString();
                Mainload.Zhen_now[SceneIndex][a][3] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[SceneIndex][a][3], FormulaData.ReduceXingFu_ForSiBing(SendNum, int.Parse(Mainload.Zhen_now[SceneIndex][a][2])).ToString(), true);
            }
            // The camp side is lowered only after the hand-out: WeaponChange_SiBingNum gets the
            // negative amount, then field [2] drops by the same amount.
            FormulaData.WeaponChange_SiBingNum(-JianNum_Now, SceneIndex, Mainload.DiXingIndex_click);
            Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2] = (int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) - JianNum_Now).ToString();

            // PanelA is redrawn from the updated record before this panel closes.
            transform.parent.Find("PanelA").GetComponent<F_JunYingPanelA>().UpdateShow();
            // Completed actions queue a tip whose first element is "0"; refusals in this file use
            // "1".
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[337][Mainload.SetData[4]] });
            Mainload.isFengdiDataChange = true;//返回原界面，前端数据刷新
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }
    private void Act3_BT()
    {
        if (Nuli_Now > 0)
        {
            // The pool shrinks, and the camp grows further down, by the same Nuli_Now.
            Mainload.NuLiNum = Mainload.NuLiNum - Nuli_Now;
            FormulaData.WeaponChange_SiBingNum(Nuli_Now, SceneIndex, Mainload.DiXingIndex_click);
            // Fields [3] and [4] become head-count-weighted averages: old value times old count,
            // plus the new soldiers at a single random draw for the whole batch, divided by the
            // new total. Example: 100 soldiers at 8, adding 100 with a draw giving 6, yields (800
            // + 600) / 200 = 7. Both lines use the old count, so they run before field [2] is
            // raised.
            Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][3] = ((float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][3]) * float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) + Nuli_Now * (TrueRandom.GetRanom(5) + 5)) / (int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) + Nuli_Now)).ToString();//攻
            Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][4] = ((float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][4]) * float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) + Nuli_Now * (TrueRandom.GetRanom(21) + 20)) / (int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) + Nuli_Now)).ToString();//防
            Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2] = (int.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) + Nuli_Now).ToString();

            transform.parent.Find("PanelA").GetComponent<F_JunYingPanelA>().UpdateShow();
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[349][Mainload.SetData[4]] });
            Mainload.isFengdiDataChange = true;//返回原界面，前端数据刷新
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }
    private void CloseBT()
    {
        // Closing only hides the panel; the pending amounts are dropped because OnEnable resets
        // them on the next opening.
        gameObject.SetActive(false);
    }
}
