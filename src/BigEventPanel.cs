/*
 * Fills a scroll list under AllEvent/Viewport/Content with one row per entry in four shared
 * Mainload lists: war events, delayed tasks, king tasks and order tasks. Start first caches the
 * Content transform and loads the four row prefabs from Resources, then sets the title text;
 * FixedUpdate then calls UpdateShow on every tick. UpdateShow rebuilds all rows only when one of
 * the four list counts differs from the counts cached at the last rebuild, stacking rows 50 units
 * apart, and it also shows or hides the TaskOrderTip child from Mainload.TaskOderIndex_Enter.
 * Resize is a separate coroutine, started through updateSize, that restacks rows by their real
 * heights.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BigEventPanel : MonoBehaviour
{
    void Start()
    {
        InitData();
        InitShow();
    }

    void FixedUpdate()
    {
        UpdateShow();
    }


    void InitData()
    {
        _Content = transform.Find("AllEvent").Find("Viewport").Find("Content");

        // Reset to -1 here so the TaskOrderTip starts hidden on the first UpdateShow unless other
        // code sets an index.
        Mainload.TaskOderIndex_Enter = -1;
        PerWarEventA = (GameObject)Resources.Load("PerWarEvent");
        PerTaskOrderA = (GameObject)Resources.Load("PerTaskOrder");
        PerTaskYanshiA = (GameObject)Resources.Load("PerTaskYanshi");
        PerTaskKingA = (GameObject)Resources.Load("PerTaskKing");
    }

    void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[966][Mainload.SetData[4]];
    }

    void UpdateShow()
    {
        // Only counts are compared, so a change that leaves all four counts the same does not
        // redraw the list. The cached counts start at 0, so if all lists are empty the first tick
        // builds nothing and leaves the Content height as it was.
        if (BigEventNum_Last != Mainload.WarEvent_Now.Count || TaskOrderNum_last != Mainload.TaskOrderData_Now.Count || TaskYanShiNum_Last != Mainload.TaskYanShi_Now.Count || TaskKingNum_Last != Mainload.TaskHD_Now.Count)
        {
            BigEventNum_Last = Mainload.WarEvent_Now.Count;
            TaskYanShiNum_Last = Mainload.TaskYanShi_Now.Count;
            TaskKingNum_Last = Mainload.TaskHD_Now.Count;
            TaskOrderNum_last = Mainload.TaskOrderData_Now.Count;
            AddNum = 0;
            // Destroy takes effect at the end of the frame, so childCount stays fixed while this
            // loop walks the old rows.
            for (var i = 0; i < _Content.childCount; i++)
            {
                Destroy(_Content.GetChild(i).gameObject);
            }

            var OrderNum = 0;
            // Order rows are capped at Mainload.TaskOrderShowNum: 12 orders with a cap of 5 give 5
            // rows, while 3 orders give 3.
            if (Mainload.TaskOrderData_Now.Count > Mainload.TaskOrderShowNum)
            {
                OrderNum = Mainload.TaskOrderShowNum;
            }
            else
            {
                OrderNum = Mainload.TaskOrderData_Now.Count;
            }

            //战事
            for (var i = 0; i < Mainload.WarEvent_Now.Count; i++)
            {
                GameObject QingShiAObj = Instantiate(PerWarEventA) as GameObject;
                QingShiAObj.name = i.ToString();
                QingShiAObj.transform.SetParent(_Content);
                QingShiAObj.transform.localScale = new Vector3(1f, 1f, 1f);
                // Row n (AddNum before the increment) sits at y = -10 - 50n, so the first row is
                // at -10 and the fourth at -160. AddNum runs on across all four loops, so the
                // groups stack in this order.
                QingShiAObj.transform.localPosition = new Vector3(0f, (-10 - (50 * AddNum)), 0f);
                AddNum = AddNum + 1;
            }

            //延时任务
            for (var i = 0; i < Mainload.TaskYanShi_Now.Count; i++)
            {
                // Entries whose first field is "60" get no row, yet they still count toward
                // TaskYanShiNum_Last, and the remaining rows keep their list index as name: with
                // three entries and the middle one skipped, the rows are named "0" and "2".
                if (Mainload.TaskYanShi_Now[i][0] != "60")
                {
                    GameObject QingShiAObj = Instantiate(PerTaskYanshiA) as GameObject;
                    QingShiAObj.name = i.ToString();
                    QingShiAObj.transform.SetParent(_Content);
                    QingShiAObj.transform.localScale = new Vector3(1f, 1f, 1f);
                    QingShiAObj.transform.localPosition = new Vector3(0f, (-10 - (50 * AddNum)), 0f);
                    AddNum = AddNum + 1;
                }
            }

            //国王赏赐任务
            for (var i = 0; i < Mainload.TaskHD_Now.Count; i++)
            {
                GameObject QingShiAObj = Instantiate(PerTaskKingA) as GameObject;
                QingShiAObj.name = i.ToString();
                QingShiAObj.transform.SetParent(_Content);
                QingShiAObj.transform.localScale = new Vector3(1f, 1f, 1f);
                QingShiAObj.transform.localPosition = new Vector3(0f, (-10 - (50 * AddNum)), 0f);
                AddNum = AddNum + 1;
            }

            //军机处考核任务
            for (var i = 0; i < OrderNum; i++)
            {
                GameObject QingShiAObj = Instantiate(PerTaskOrderA) as GameObject;
                QingShiAObj.name = i.ToString();
                QingShiAObj.transform.SetParent(_Content);
                QingShiAObj.transform.localScale = new Vector3(1f, 1f, 1f);
                QingShiAObj.transform.localPosition = new Vector3(0f, (-10 - (50 * AddNum)), 0f);
                AddNum = AddNum + 1;
            }

            // Height matches the stacking: 4 rows give 10 + 200 = 210, which keeps a 10-unit top
            // margin.
            _Content.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (10 + 50 * AddNum));
        }

        //TaskOrder新加提示
        if (Mainload.TaskOderIndex_Enter != -1)
        {
            if (!transform.Find("TaskOrderTip").gameObject.activeSelf)
            {
                transform.Find("TaskOrderTip").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("TaskOrderTip").gameObject.activeSelf)
            {
                transform.Find("TaskOrderTip").gameObject.SetActive(false);
            }
        }
    }

    public void updateSize()
    {
        StartCoroutine("Resize");
    }

    /// <summary>
    /// Lays rows out top-down by each row's RectTransform height plus a 15-unit gap, one row per
    /// frame because of the yield. With heights 40 and 60 the rows go to y -10 and -65, SizeY ends
    /// at 140 and the Content height becomes 150. With no children the loop never runs and the
    /// height is left unchanged.
    /// </summary>
    IEnumerator Resize()
    {
        float SizeY = 10;
        for (var a = 0; a < _Content.childCount; a++)
        {
            _Content.GetChild(a).localPosition = new Vector3(0, -SizeY, 0);
            SizeY = SizeY + _Content.GetChild(a).GetComponent<RectTransform>().sizeDelta.y + 15;
            // The height is set only on the last pass, after every row has been placed.
            if (a >= _Content.childCount - 1) //循环最后一次制定新的Content大小
            {
                StopCoroutine("Resize");
                _Content.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 10 + SizeY);
            }
            yield return null;
        }
    }

    private int AddNum;
    private int BigEventNum_Last;
    private int TaskYanShiNum_Last;
    private int TaskOrderNum_last;
    private int TaskKingNum_Last;
    private GameObject PerWarEventA;
    private GameObject PerTaskOrderA;
    private GameObject PerTaskYanshiA;
    private GameObject PerTaskKingA;
    private Transform _Content;
}
