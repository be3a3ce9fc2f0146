/*
 * Shows one task record, picked by TaskIndex from the current city's list, together with the
 * city's current price for the task's prop. The task's kind ("0" or "1") picks the info text and
 * turns on the matching child: Act0 (CityShangHuiPanelDActB, selling) or Act1
 * (CityShangHuiPanelDActC, buying). OnEnable reloads everything from Mainload each time the panel
 * opens. The open child reports its chosen count back through SelectNum, which redraws the GX
 * line.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityShangHuiPanelD : MonoBehaviour
{
    public int TaskIndex;

    int CityID;
    /// <summary>
    /// These are the task's '@' fields. [0] is the kind, [1] is the id passed to GetShijiaName, [2]
    /// is the prop id, [3] and [4] fill the info text, and [6] is the deadline as two '^'-separated
    /// numbers.
    /// </summary>
    string[] TaskData;
    string TimeLast;
    int NumCanYu;
    float PropPriceInit;
    string PropPrice;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        InitData();
    }
    void OnEnable()
    {
        OnEnableData();

        OnEnableShow();
    }

    void InitData()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[688][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);

        TaskData = Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@');

        // Months left: the deadline minus the current time, with one unit of the first part worth
        // 12 of the second. For example, deadline 5^3 at time 4^10 gives 1*12 + (3-10) = 5.
        TimeLast = ((int.Parse(TaskData[6].Split('^')[0]) - Mainload.Time_now[0]) * 12 + (int.Parse(TaskData[6].Split('^')[1]) - Mainload.Time_now[1])).ToString();

        // Each city price entry has the form "propId|percent". The first entry that matches the
        // task's prop sets PropPriceInit.
        for (int i = 0; i < Mainload.PropPrice_Now[CityID].Count; i++)
        {
            if (TaskData[2] == Mainload.PropPrice_Now[CityID][i].Split('|')[0])
            {
                PropPriceInit = float.Parse(Mainload.PropPrice_Now[CityID][i].Split('|')[1]);
                break;
            }
        }
        // The base price from AllPropdata is scaled by the percent and rounded up, so base 7 at
        // 110 gives 7.7, shown as 8.
        PropPrice = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[int.Parse(TaskData[2])][0]) * (PropPriceInit / 100f)).ToString();
    }
    void OnEnableShow()
    {
        if (TaskData[0] == "0")
        {
            transform.Find("TaskInfo").Find("Info").GetComponent<Text>().text =
            AllText.Text_UIA[689][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(TaskData[1]), false)).Replace("$", AllText.Text_AllProp[int.Parse(TaskData[2])][Mainload.SetData[4]])
            .Replace("^", TaskData[3]).Replace("~", TaskData[4]) +
            "，截止时间@月后。".Replace("@", TimeLast);
        }
        else if (TaskData[0] == "1")
        {
            transform.Find("TaskInfo").Find("Info").GetComponent<Text>().text =
            AllText.Text_UIA[690][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(TaskData[1]), false)).Replace("$", AllText.Text_AllProp[int.Parse(TaskData[2])][Mainload.SetData[4]])
            .Replace("^", TaskData[3]).Replace("~", TaskData[4]) +
            "，截止时间@月后。".Replace("@", TimeLast);
        }
        transform.Find("PriceNow").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[685][Mainload.SetData[4]].Replace("@", AllText.Text_AllProp[int.Parse(TaskData[2])][Mainload.SetData[4]])
        .Replace("$", PropPrice).Replace("^", PropPriceInit.ToString("f0"));
        AddGXShow();

        ActShow(TaskData[0]);
    }

    void AddGXShow()
    {
        transform.Find("TaskInfo").Find("GX").GetComponent<Text>().text = AllText.Text_UIA[691][Mainload.SetData[4]].Replace("@", FormulaData.AddGXSH_Task(int.Parse(Mainload.AllPropdata[int.Parse(TaskData[2])][0]) * NumCanYu).ToString());
    }
    void ActShow(string ActID)
    {
        if (ActID == "0")
        {
            // TaskIndex is set before SetActive because the child's OnEnable reads it as soon as
            // the child is activated.
            transform.Find("Act0").GetComponent<CityShangHuiPanelDActB>().TaskIndex = TaskIndex;
            transform.Find("Act0").gameObject.SetActive(true);
            transform.Find("Act1").gameObject.SetActive(false);
        }
        else if (ActID == "1")
        {
            transform.Find("Act1").GetComponent<CityShangHuiPanelDActC>().TaskIndex = TaskIndex;
            transform.Find("Act0").gameObject.SetActive(false);
            transform.Find("Act1").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The open child calls this after every change to its selection, which keeps the GX preview in
    /// step with the chosen count.
    /// </summary>
    public void SelectNum(int Num)
    {
        NumCanYu = Num;
        AddGXShow();
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
