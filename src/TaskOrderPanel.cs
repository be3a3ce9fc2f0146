/*
 * Shows one task order, picked by Mainload.TaskOderIndex_Click, and loads its text and rewards
 * each time the panel is enabled. The buttons shown depend on whether the progress has reached the
 * required count. Claiming or removing deletes the entry from Mainload.TaskOrderData_Now. Every
 * button and the shortcut only set Mainload.isTaskOrderPanelOpen to false, so closing is left to
 * whatever watches that flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TaskOrderPanel : MonoBehaviour
{

    /// <summary>
    /// Position of this order in Mainload.TaskOrderData_Now, read again on every enable; the
    /// removal buttons rely on it still pointing at the same entry.
    /// </summary>
    private int TaskIndex;
    private int TaskID;
    private string InfoShow;
    private int NeedNum;
    private int CoinsNum;
    private int YuanBaoNum;
    private int Exp;
    private string ActTip;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(GetBT);
        transform.Find("RemoveBT").GetComponent<Button>().onClick.AddListener(RemoveBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        // Start runs after the first OnEnable, so these fixed labels are set only once, after the
        // first data load.
        InitShow();
    }

    void OnEnable()
    {
        // The panel starts at zero scale and grows to full size over 0.3 seconds with an OutBack
        // overshoot.
        transform.localScale = new Vector3(0, 0, 0);
        // Data must load before display, because OnEnableShow reads NeedNum and the text fields.
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void Update()
    {
        KeyAct();
    }

    private void InitShow() //初始化显示
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[296][Mainload.SetData[4]];
        transform.Find("RemoveBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[297][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[298][Mainload.SetData[4]];
    }
    private void OnEnableData() //加载数据
    {
        TaskIndex = Mainload.TaskOderIndex_Click;
        TaskID = Mainload.TaskOrderData_Now[TaskIndex][0];
        // The order's text entry holds two '|'-separated parts: part 0 is the description with a
        // '^' placeholder for progress, and part 1 is the action tip.
        InfoShow = AllText.Text_AllTaskOrder[Mainload.TaskOrderData_Now[TaskIndex][0]][Mainload.SetData[4]].Split('|')[0];
        NeedNum = int.Parse(Mainload.AllTaskOrderData[Mainload.TaskOrderData_Now[TaskIndex][0]][1]);
        // Column 2 holds "coins|yuanbao", so "500|10" gives CoinsNum 500 and YuanBaoNum 10; column
        // 0 is Exp and column 1 is the required count.
        CoinsNum = int.Parse(Mainload.AllTaskOrderData[Mainload.TaskOrderData_Now[TaskIndex][0]][2].Split('|')[0]);
        YuanBaoNum = int.Parse(Mainload.AllTaskOrderData[Mainload.TaskOrderData_Now[TaskIndex][0]][2].Split('|')[1]);
        Exp = int.Parse(Mainload.AllTaskOrderData[Mainload.TaskOrderData_Now[TaskIndex][0]][0]);
        ActTip = AllText.Text_AllTaskOrder[Mainload.TaskOrderData_Now[TaskIndex][0]][Mainload.SetData[4]].Split('|')[1];
    }
    private void OnEnableShow() //加载UI显示
    {
        // Element 1 of the order is its progress; with 3 against a need of 5, the else branch
        // shows "(3/5)" in red.
        if (Mainload.TaskOrderData_Now[TaskIndex][1] >= NeedNum)
        {
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[299][Mainload.SetData[4]] + AllText.Text_UIA[300][Mainload.SetData[4]];
            transform.Find("Info").Find("Text").GetComponent<Text>().text = InfoShow.Replace("^", "(" + Mainload.TaskOrderData_Now[TaskIndex][1].ToString() + "/" + NeedNum.ToString() + ")");
            transform.Find("RemoveBT").gameObject.SetActive(false);
            transform.Find("SureBT").gameObject.SetActive(false);
            transform.Find("GetBT").gameObject.SetActive(true);
            // A finished order hides Close, Remove and Sure, so it can only be left by claiming
            // it.
            transform.Find("CloseBT").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[299][Mainload.SetData[4]] + AllText.Text_UIA[301][Mainload.SetData[4]];
            transform.Find("Info").Find("Text").GetComponent<Text>().text = InfoShow.Replace("^", "<color=#DD3129ff>(" + Mainload.TaskOrderData_Now[TaskIndex][1].ToString() + "/" + NeedNum.ToString() + ")</color>");
            transform.Find("RemoveBT").gameObject.SetActive(true);
            transform.Find("SureBT").gameObject.SetActive(true);
            transform.Find("GetBT").gameObject.SetActive(false);
            transform.Find("CloseBT").gameObject.SetActive(true);
        }
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = CoinsNum.ToString();
        transform.Find("Golds").Find("Num").GetComponent<Text>().text = YuanBaoNum.ToString();
        transform.Find("ShengW").GetComponent<Text>().text = AllText.Text_UIA[302][Mainload.SetData[4]].Replace("@", Exp.ToString());
        transform.Find("ActTip").Find("Text").GetComponent<Text>().text = ActTip;
    }

    private void GetBT() //领取按钮
    {
        FormulaData.ChangeCoins(CoinsNum);
        // This currency is kept as a string, so it is parsed, added to and written back as text.
        Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + YuanBaoNum).ToString();
        FormulaData.FamilyLvSW(Exp);
        if (CoinsNum > 0)
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[181][Mainload.SetData[4]].Replace("@", CoinsNum.ToString()).Replace("$", Exp.ToString()) });
        if (YuanBaoNum > 0)
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[182][Mainload.SetData[4]].Replace("@", YuanBaoNum.ToString()) });
        // Rewards are granted before removal; removing shifts later orders down by one index.
        Mainload.TaskOrderData_Now.RemoveAt(TaskIndex);
        Mainload.isTaskOrderPanelOpen = false;
    }
    private void RemoveBT() //移除按钮
    {
        Mainload.TaskOrderData_Now.RemoveAt(TaskIndex);
        Mainload.isTaskOrderPanelOpen = false;
    }

    private void SureBT() //确定按钮
    {
        Mainload.isTaskOrderPanelOpen = false;
    }

    private void CloseBT() //关闭按钮
    {
        Mainload.isTaskOrderPanelOpen = false;
    }

    private void KeyAct() //按键响应
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)
        {
            // The click flag is cleared so that one click is handled only once. Only an unfinished
            // order closes this way.
            Mainload.isClick_NullA = false;
            if (Mainload.TaskOrderData_Now[TaskIndex][1] < NeedNum)
            {
                Mainload.isTaskOrderPanelOpen = false;
            }                
        }
    }
}
