/*
 * Shows one ShangHui task for the current city. The city id comes from the second '|' field of
 * Mainload.SceneID, and the row's name indexes that city's '|'-separated task list, whose '@'
 * fields fill a localized template. Clicking opens PanelD with this task index when isCanAct is
 * set, and otherwise queues a tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerTaskShangHui : MonoBehaviour
{
    public bool isCanAct;

    private int TaskIndex;
    private int CityID;
    private string[] TaskData;
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        InitData();
        InitShow();
    }

    private void InitData()
    {
        CityID = int.Parse((Mainload.SceneID).Split('|')[1]);
        TaskIndex = int.Parse(name);
        // Fields: [0] is the type that picks the template, [1] a shijia index, [2] a prop id, and
        // [3] and [4] are inserted as-is for '^' and '~'.
        TaskData = Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@');
    }

    private void InitShow()
    {
        // A type other than "0" or "1" leaves the text as it was.
        if(TaskData[0]=="0")
        {
            transform.GetComponent<Text>().text = AllText.Text_UIA[188][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(TaskData[1]),false)).Replace("$", AllText.Text_AllProp[int.Parse(TaskData[2])][Mainload.SetData[4]]).Replace("^",TaskData[3]).Replace("~", TaskData[4]);
        }
        else if(TaskData[0]=="1")
        {
            transform.GetComponent<Text>().text = AllText.Text_UIA[189][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(TaskData[1]),false)).Replace("$", AllText.Text_AllProp[int.Parse(TaskData[2])][Mainload.SetData[4]]).Replace("^", TaskData[3]).Replace("~", TaskData[4]);
        }
    }

    private void ClickBT()
    {
        if (isCanAct)
        {
            // PanelD is found five parents up, and its TaskIndex is set before activation so the
            // value is already in place when the panel becomes active.
            transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<CityShangHuiPanelD>().TaskIndex = TaskIndex;
            transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[153][Mainload.SetData[4]] });
        }
    }
}
