/*
 * Renders one entry of Mainload.TaskYanShi_Now, chosen by the GameObject name. Member A is parsed
 * from field 1 as "shijia@class@id". Depending on the task id, field 2 holds a second member or a
 * prop id. The event template is filled, or a fixed fallback text is shown when a needed member
 * name comes back as "null". The layout is rebuilt once and the parent BigEventPanel resized; a
 * click publishes "0|index" for the task info panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerTaskYanShi : MonoBehaviour
{
    private int TaskIndex;
    private int TaskID;
    private int ShijiaIndex_A;
    private string MemberClass_A;
    private string MemberID_A;
    private string ShijiaName_A;
    private string MemberName_A;

    private int ShijiaIndex_B;
    private string MemberClass_B;
    private string MemberID_B;
    private string ShijiaName_B;
    private string MemberName_B;

    private int PropID;

    private bool isEnd;
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        InitShow();
    }

    private void InitShow()
    {
        isEnd = false;
        TaskIndex = int.Parse(name);
        TaskID = int.Parse(Mainload.TaskYanShi_Now[TaskIndex][0]);

        // "null" marks a member that could not be named and is compared against after the lookups.
        MemberName_A = "null";
        MemberName_B = "null";

        ShijiaIndex_A = int.Parse(Mainload.TaskYanShi_Now[TaskIndex][1].Split('@')[0]);
        MemberClass_A = Mainload.TaskYanShi_Now[TaskIndex][1].Split('@')[1];
        MemberID_A = Mainload.TaskYanShi_Now[TaskIndex][1].Split('@')[2];
        ShijiaName_A = FormulaData.GetShijiaName(ShijiaIndex_A,false);
        MemberName_A = FormulaData.GetMemberName_MemberIndex(ShijiaIndex_A, MemberID_A)[0];
        // Only these ids read a second member from field 2, and only here are the _B fields
        // assigned.
        if (TaskID==47|| TaskID == 48|| TaskID == 49 || TaskID == 50 || TaskID == 51 || TaskID == 75)
        {
            ShijiaIndex_B = int.Parse(Mainload.TaskYanShi_Now[TaskIndex][2].Split('@')[0]);
            MemberClass_B = Mainload.TaskYanShi_Now[TaskIndex][2].Split('@')[1];
            MemberID_B = Mainload.TaskYanShi_Now[TaskIndex][2].Split('@')[2];
            ShijiaName_B = FormulaData.GetShijiaName(ShijiaIndex_B,false);
            MemberName_B = FormulaData.GetMemberName_MemberIndex(ShijiaIndex_B, MemberID_B)[0];
            // If either member is missing, the fallback text is shown instead of the template.
            if(MemberName_A=="null"|| MemberName_B =="null")
            {
                isEnd = true;
            }
        }
        else if(TaskID==60)
        {
            // Task 60 carries a prop id in field 2 instead of a member.
            PropID = int.Parse(Mainload.TaskYanShi_Now[TaskIndex][2].Split('@')[0]);
            if (MemberName_A == "null")
            {
                isEnd = true;
            }
        }


        if (!isEnd)
        {
            // Only the first '|' part of the template is used. '@' and '$' take member B's values
            // and '^' the prop name; PropID keeps its default 0 unless the task is 60.
            transform.GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[TaskID][Mainload.SetData[4]].Split('|')[0].Replace("@",ShijiaName_B).Replace("$", MemberName_B).Replace("^", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
        }
        else
        {
            transform.GetComponent<Text>().text = AllText.Text_UIA[970][Mainload.SetData[4]];
        }

        // Rebuilding now gives the text its new height before the panel four levels up recomputes
        // its size.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.GetComponent<RectTransform>());
        transform.parent.parent.parent.parent.GetComponent<BigEventPanel>().updateSize();
    }

    private void ClickBT()
    {
        // The value is "0|" followed by the row index.
        Mainload.TaskData_Click = "0|" + TaskIndex;
        Mainload.isTaskInfoPanelOpen = true;
    }
}
