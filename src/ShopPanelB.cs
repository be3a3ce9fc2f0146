/*
 * Rebuilds, on every enable, a list of PerShijia_Buy rows for randomly chosen entries of
 * Mainload.ShiJia_Now. Awake caches the row prefab once. Closing returns to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;

public class ShopPanelB : MonoBehaviour
{
    GameObject PerShijiaBuyA;
    void Awake()
    {
        PerShijiaBuyA = (GameObject)Resources.Load("PerShijia_Buy");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        InitShow();
    }

    /// <summary>
    /// Starts at (-960, 0) and tweens Y to -540 in 0.3 s.
    /// </summary>
    void OnEnable()
    {
        transform.localPosition = new Vector3(-960, 0, 0);
        OnEnableShow();
        transform.DOLocalMoveY(-540, 0.3f).SetEase(Ease.OutBack);
    }

    void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[658][Mainload.SetData[4]];
        transform.Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[659][Mainload.SetData[4]];
    }

    /// <summary>
    /// Makes TrueRandom.GetRanom(5) draws. Each draw keeps an index only if it is new and that
    /// entry's field 0 is "0", so repeats and misses leave fewer rows than draws. A draw count of 0
    /// shows Tip; otherwise Tip hides even if no row survives.
    /// </summary>
    void OnEnableShow()
    {
        int mynum = TrueRandom.GetRanom(5);
        List<int> MyRandomNum = new List<int> { };
        if (mynum == 0)
        {
            transform.Find("Tip").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Tip").gameObject.SetActive(false);
            for (int a = 0; a < mynum; a++)
            {
                int getnum = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                if (!MyRandomNum.Contains(getnum) && Mainload.ShiJia_Now[getnum][0] == "0")
                {
                    MyRandomNum.Add(getnum);
                }
            }
        }
        // Destroy is deferred, so the index loop reaches every old row.
        for (int a = 0; a < transform.Find("AllShijia_Buy").childCount; a++)
        {
            Destroy(transform.Find("AllShijia_Buy").GetChild(a).gameObject);
        }
        for (int a = 0; a < MyRandomNum.Count; a++)
        {
            GameObject myobject = GameObject.Instantiate(PerShijiaBuyA);
            myobject.name = MyRandomNum[a].ToString();
            myobject.transform.GetComponent<PerShijia_Buy>().ShowID = 0;
            myobject.transform.SetParent(transform.Find("AllShijia_Buy"));
            myobject.transform.localScale = new Vector3(1, 1, 1);
            // Rows stack downward 60 apart from y = -35, giving -35, -95 and -155 for the first
            // three.
            myobject.transform.localPosition = new Vector3(0, -35 - 60 * (float)a, 0);
        }
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
