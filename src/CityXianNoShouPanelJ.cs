/*
 * Lists the entries of Mainload.ShiJia_Now that can be chosen for a request, with one
 * PerShijiaQiuZhuB item each, rebuilt every time the panel is enabled. ShowID sets the threshold
 * on column 3 (30 for 0, 60 for 1) and picks the panel CloseBT returns to. The owner must call
 * InitShijiaUseData before the first enable, and UseShijia for each index already taken so that
 * its item is marked unusable. ShowID, JunNum_Start and WuZiNow are copied into every item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CityXianNoShouPanelJ : MonoBehaviour
{
    void Awake()
    {
        //设置预制体
        this.PerShijiaQiuZhuB = (GameObject)Resources.Load("PerShijiaQiuZhuB");
    }
    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }
    void OnEnable()
    {
        OnEnableShow();
    }
    public void InitShijiaUseData()
    {
        ShijiaIndex_Used = new List<int>();
    }
    public void UseShijia(int ShijiaIndex)
    {
        ShijiaIndex_Used.Add(ShijiaIndex);
    }
    void OnEnableShow()
    {
        //显示
        int LimitJunShu = 0;
        if (ShowID == 0)
        {
            LimitJunShu = 30;
            this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[899][Mainload.SetData[4]].Replace("@", "30");
        }
        else if (ShowID == 1)
        {
            LimitJunShu = 60;
            this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[899][Mainload.SetData[4]].Replace("@", "60");
        }
        //销毁原先子物体
        for (int i = 0; i < this.transform.Find("AllShiJia").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(this.transform.Find("AllShiJia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        AddNum = 0;
        //创建士绅
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            // A row qualifies when column 0 is "0" and column 3 reaches the limit; the item's name
            // keeps the row index i, not its position in the list.
            if (Mainload.ShiJia_Now[i][0] == "0" && float.Parse(Mainload.ShiJia_Now[i][3]) >= LimitJunShu)
            {
                GameObject CreatedItem = Instantiate(this.PerShijiaQiuZhuB);
                CreatedItem.name = i.ToString();
                if (ShijiaIndex_Used.Contains(i))
                {
                    CreatedItem.transform.GetComponent<PerShijiaQiuZhuB>().isCanUse = false;
                }
                else
                {
                    CreatedItem.transform.GetComponent<PerShijiaQiuZhuB>().isCanUse = true;
                }
                CreatedItem.transform.GetComponent<PerShijiaQiuZhuB>().ShowID = ShowID;
                CreatedItem.transform.GetComponent<PerShijiaQiuZhuB>().JunNum_Start = JunNum_Start;
                CreatedItem.transform.GetComponent<PerShijiaQiuZhuB>().WuZiNow = WuZiNow;
                CreatedItem.transform.SetParent(this.transform.Find("AllShiJia").Find("Viewport").Find("Content"));
                CreatedItem.transform.localScale = new Vector3(1f, 1f, 1f);
                // Items stack 75 units apart starting at -40: the third one (AddNum 2) sits at
                // -190, and three items give the content a height of 50 + 75*3 = 275 so the scroll
                // area covers them.
                CreatedItem.transform.localPosition = new Vector3(0, -40 - (75 * AddNum), 0);
                AddNum++;
            }
        }
        this.transform.Find("AllShiJia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 75 * AddNum);
    }
    void CloseBT()
    {
        if (ShowID == 0)
        {
            this.transform.parent.Find("PanelF").gameObject.SetActive(true);
        }
        else if (ShowID == 1)
        {
            this.transform.parent.Find("PanelE").gameObject.SetActive(true);
        }
        this.gameObject.SetActive(false);
    }
    public int ShowID;
    public int JunNum_Start;
    public List<int> WuZiNow;
    /// <summary>
    /// Not read in this class; PanelK reads it as the cap on the soldier amount it grants.
    /// </summary>
    public int CanJieBingMax;
    private int AddNum;
    private List<int> ShijiaIndex_Used;
    private GameObject PerShijiaQiuZhuB;
}
