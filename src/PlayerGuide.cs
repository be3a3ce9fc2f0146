/*
 * Shows the guide panels, which are children named "0", "1" and so on, one at a time to follow
 * Mainload.Guide_order; FixedUpdate polls that shared value and other code advances it. Awake
 * builds the display strings and reveals panel "0" unless the guide is already finished, and Start
 * takes the child count as the end point. When the order reaches that count, 10000 is stored as
 * the finished mark, PlayTimeRun[0] is set to 1 and the object destroys itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayerGuide : MonoBehaviour
{
    public string ShijiaLocal;
    public string ChengHu_My;
    public string ChengHu_Other;

    //私有变量
    int OlderMax;

    void Awake()
    {
        // The guide is a saved game's (after the first game's opening guide), as PreGameGuide is the first game's.
        gameObject.SetActive(!Mainload.isFirstGame);
        InitData();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Every child is counted, so the panels must be named "0" up to one less than this count;
        // a missing name makes Find return null and the access that follows throw.
        OlderMax = transform.childCount;
    }

    void FixedUpdate()
    {
        UpdateShow();
    }

    void InitData()
    {
        ShijiaLocal = "null";
        var shijiaPre = "[@] ";
        if (Mainload.SetData[4] == 0)
        {
            shijiaPre = "【@】";
        }
        // Joins one wrapped name per ShiJia_Now entry. With names A and B and SetData[4] equal to
        // 0 this gives "【A】【B】", otherwise "[A] [B] ". With no entries the literal "null" stays.
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            if (ShijiaLocal == "null")
            {
                ShijiaLocal = shijiaPre.Replace("@", FormulaData.GetShijiaName(i, false));
            }
            else
            {
                ShijiaLocal += shijiaPre.Replace("@", FormulaData.GetShijiaName(i, false));
            }
        }
        ChengHu_My = AllText.Text_UIA[327][Mainload.SetData[4]];
        ChengHu_Other = AllText.Text_UIA[328][Mainload.SetData[4]];
        // When Member_First[5] is "0" the two texts swap roles.
        if (Mainload.Member_First[5] == "0")
        {
            ChengHu_My = AllText.Text_UIA[328][Mainload.SetData[4]];
            ChengHu_Other = AllText.Text_UIA[327][Mainload.SetData[4]];
        }

        if (Mainload.Guide_order != 10000)
        {
            transform.Find("0").gameObject.SetActive(true);
        }



    }

    void UpdateShow()
    {
        if (Mainload.Guide_order == 0)
        {
            Mainload.PlayTimeRun[0] = 0;
            if (!transform.Find(Mainload.Guide_order.ToString()).gameObject.activeSelf)
            {
                transform.Find(Mainload.Guide_order.ToString()).gameObject.SetActive(true);
            }
        }
        else if (Mainload.Guide_order > 0 && Mainload.Guide_order < OlderMax)
        {
            // Only the step just before is hidden, so the order has to rise by one at a time for
            // earlier panels to disappear.
            if (transform.Find((Mainload.Guide_order - 1).ToString()).gameObject.activeSelf)
            {
                transform.Find((Mainload.Guide_order - 1).ToString()).gameObject.SetActive(false);
            }
            if (!transform.Find(Mainload.Guide_order.ToString()).gameObject.activeSelf)
            {
                transform.Find(Mainload.Guide_order.ToString()).gameObject.SetActive(true);
            }
        }
        else if (Mainload.Guide_order >= OlderMax)
        {
            if (Mainload.Guide_order != 10000)
            {
                Mainload.PlayTimeRun[0] = 1;
                Mainload.Guide_order = 10000;
            }
            Destroy(gameObject);
        }


    }



}
