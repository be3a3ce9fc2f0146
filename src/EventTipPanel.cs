/*
 * Feeds queued event tips from Mainload.Event_Tip into a scrolling list, one at a time. When
 * Mainload.isEventTipRemove is raised, it removes the tip whose data matches
 * Mainload.EventTipData_Click. After a removal, a coroutine restacks the remaining entries and
 * resizes the content.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventTipPanel : MonoBehaviour {
    GameObject PerEventTipA;
    /// <summary>
    /// Above this child count, the first child is destroyed during restacking.
    /// </summary>
    int ShowNumMax = 10;
    int ShoeCD;
    Transform _Content;
	// Use this for initialization
    void Awake()
    {
        PerEventTipA = (GameObject)Resources.Load("PerEventTip");
    }
    // Use this for initialization
	void Start () {
        InitData();
	}

    void FixedUpdate()
    {
        UpDateShow();
    }
    void InitData()
    {
        _Content = transform.Find("AllEventTip").Find("Viewport").Find("Content");
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[972][Mainload.SetData[4]];
        // The queue is replaced at Start, so anything queued before this panel starts is dropped.
        Mainload.Event_Tip = new List<List<string>>();
    }
    void UpDateShow()
    {
        // ShoeCD counts fixed steps, so one tip is spawned every 31 calls and the rest wait their
        // turn.
        if (ShoeCD < 30)
        {
            ShoeCD++;
        }
        else
        {
            ShoeCD = 0;
            if (Mainload.Event_Tip.Count > 0)
            {
                transform.Find("TipA").gameObject.SetActive(false);
                GameObject New = Instantiate(PerEventTipA);
                New.transform.GetComponent<PerEventTip>().EventTipData = Mainload.Event_Tip[0];
                New.transform.SetParent(_Content);
                New.transform.localScale = new Vector3(1, 1, 1);
                New.transform.localPosition = new Vector3(0, 100, 0);
                Mainload.Event_Tip.RemoveAt(0);
            }
        }
        //按条件删除任务
        if (Mainload.isEventTipRemove)
        {
            Mainload.isEventTipRemove = false;
            for (int i = 0; i < _Content.childCount; i++)
            {
                // This compares list references, so only the exact object handed to a PerEventTip
                // matches.
                if (_Content.GetChild(i).GetComponent<PerEventTip>().EventTipData == Mainload.EventTipData_Click)
                {
                    Destroy(_Content.GetChild(i).gameObject);
                    // Delayed so the destroyed child is gone before the layout counts children.
                    this.Invoke("UpdateSize", 0.1f);
                    break;
                }
            }
        }
    }
    public void UpdateSize()
    {
        StartCoroutine("SizeUpdateB");
    }
    IEnumerator SizeUpdateB()
    {
        float MoveY = -10;
        // Walks from the last child to the first, one child per frame, stacking each below the
        // previous with 10 units of gap. For example, two children of height 100 sit at -10 and
        // -120 and leave a content height of 230.
        for (int i = _Content.childCount - 1; i >= 0; i--)
        {
            _Content.GetChild(i).localPosition = new Vector3(0, MoveY, 0);
            MoveY = MoveY - _Content.GetChild(i).GetComponent<RectTransform>().sizeDelta.y - 10;
            if (i <= 0)
            {
                StopCoroutine("SizeUpdateB");
                if (_Content.childCount > ShowNumMax)
                {
                    Destroy(_Content.GetChild(0).gameObject);
                }
                if (_Content.childCount > 0)
                {
                    _Content.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, -MoveY);
                }
            }
            yield return null;
        }
    }
}
