/*
 * A UI row for one task order. Start hooks the click and reads the row index from the GameObject
 * name, along with the task's text template and required count. Update then redraws the
 * "(have/need)" progress about every 21 frames. Progress, hover and click all write to shared
 * static fields on Mainload for other panels to read. The first refresh also rebuilds the layout
 * and asks the BigEventPanel four parents up to resize.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerTaskOrder : MonoBehaviour ,IPointerExitHandler ,IPointerEnterHandler
{
    private int TaskIndex;
    private string InfoShow;
    private int NeedNum;
    private int updateCD;
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        InitData();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }

    private void InitData()
    {
        // Starting at 1000 makes the first Update skip the wait, and because the value is still
        // 1000 at the later check, it also triggers the one-time layout rebuild.
        updateCD = 1000;
        // The GameObject name must parse as an integer index into Mainload.TaskOrderData_Now.
        TaskIndex = int.Parse(name);
        // Only the part before the first '|' is kept; its '^' is later replaced by the coloured
        // progress text.
        InfoShow = AllText.Text_AllTaskOrder[Mainload.TaskOrderData_Now[TaskIndex][0]][Mainload.SetData[4]].Split('|')[0];
        NeedNum = int.Parse(Mainload.AllTaskOrderData[Mainload.TaskOrderData_Now[TaskIndex][0]][1]);
    }

    private void UpdateShow()
    {
        // After each refresh the counter resets to 0 and counts up to 20 across frames, so a
        // redraw happens on about every 21st frame.
        if (updateCD < 20)
        {
            updateCD += 1;
            return;
        }
        // Skips the redraw if the list has become shorter than this row's index.
        if (TaskIndex < Mainload.TaskOrderData_Now.Count)
        {
            // When progress reaches the required count, the text turns green and the same flags as
            // a click are set, on every refresh while this holds.
            if(Mainload.TaskOrderData_Now[TaskIndex][1]>=NeedNum)
            {
                transform.GetComponent<Text>().text = InfoShow.Replace("^", "<color=#387E3Aff>(" + Mainload.TaskOrderData_Now[TaskIndex][1].ToString() + "/" + NeedNum.ToString() + ")</color>");
                Mainload.TaskOderIndex_Click = TaskIndex;
                Mainload.isTaskOrderPanelOpen = true;

            }
            else
            {
                transform.GetComponent<Text>().text = InfoShow.Replace("^", "<color=#A15050ff>(" + Mainload.TaskOrderData_Now[TaskIndex][1].ToString() + "/" + NeedNum.ToString() + ")</color>");
            }
        }
        // Only true on the first refresh, since updateCD is reset to 0 right after.
        if(updateCD==1000)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.GetComponent<RectTransform>());
            transform.parent.parent.parent.parent.GetComponent<BigEventPanel>().updateSize();
        }
        updateCD = 0;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Stores the task order's id from element 0, not the row index; exit resets it to -1.
        Mainload.TaskOderIndex_Enter = Mainload.TaskOrderData_Now[TaskIndex][0];
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.TaskOderIndex_Enter = -1;
    }

    private void ClickBT()
    {
        Mainload.TaskOderIndex_Click = TaskIndex;
        Mainload.isTaskOrderPanelOpen = true;
    }
}
