/*
 * Lets the player move items between a pool of owned items and a pool of chosen items, then hands
 * the chosen set to a sibling panel. On every enable, OnEnableData rebuilds both pools from
 * Mainload.Prop_have, keeping only items of certain type codes, and updatePropShow redraws both
 * scroll grids. AddPropBT and RemovePropBT move a quantity read from Mainload.SelectNumPerAct[5]
 * from one pool to the other and redraw. SureBT passes the chosen list to PanelC and CloseBT
 * returns to PanelA; sibling panels are found by name under the same parent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Each pool entry is a two-element list with the item ID at index 0 and the count at index 1, and
/// every method here relies on that shape.
/// </summary>
public class MemberHanMenPanelB : MonoBehaviour
{
    //父界面传来
    public int ShowID;        //从父界面传来的数据，传给下一个界面
    /// <summary>
    /// Not used for anything here except being forwarded unchanged to PanelC in SureBT.
    /// </summary>
    public int MemberIndex;   //从父界面传来的数据，用于区别4个干员
    //Me
    private List<List<int>> PropCanSelect;//该界面能选择的物品
    /// <summary>
    /// Both lists are replaced on every enable, so a selection is not kept after the panel is
    /// closed and reopened.
    /// </summary>
    private List<List<int>> PropSelected;//该界面已经选择的物品

    // Use this for initialization
    void Start()
    {
        // Start runs once, after the first OnEnable, so listeners are added a single time even
        // though the panel is shown repeatedly.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);//返回    
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);//确定    
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);//选择数量

        initSize();
        InitShow();

    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// 初始化size
    /// </summary>
    void initSize()
    {

        // Any SetData[4] value other than 0 gets the wider confirm button.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("SureBT").GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
        }
        else
        {
            transform.Find("SureBT").GetComponent<RectTransform>().sizeDelta = new Vector2(180, 30);
        }
    }
    void InitShow()
    {
            // SetData[4] picks which string of each Text_UIA row is shown.
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[626][Mainload.SetData[4]];
            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[627][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[628][Mainload.SetData[4]];
            transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        //清空新建的初始数据
        PropSelected = new List<List<int>>();
        PropCanSelect = new List<List<int>>();

        // Only the type code in column 1 of the item's AllPropdata row decides whether it is
        // offered; its count is column 1 of the Prop_have entry, parsed to int.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "4" ||      //礼物道具
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "6" ||       //菜谱背景
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "7" ||       //菜谱齿轮
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "8" ||       //菜谱装饰
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "12" ||      //菜谱食材
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "14" ||      //菜谱特殊食材
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "15" ||      //战斗菜谱
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "16" ||      //战斗菜谱产出
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "17" ||      //菜谱传说食材
               Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "19"         //法杖
            )
            {
                //放入可选取数据
                PropCanSelect.Add(new List<int>() {int.Parse( Mainload.Prop_have[i][0]),
                                              int.Parse(Mainload.Prop_have[i][1]),                         
                                 });
            }
        }
    }
    void OnEnableShow()
    {
        updatePropShow();
    }


    /// <summary>
    /// Rebuilds both grids from scratch after every change, so the two lists are the only state and
    /// the grid cells carry none.
    /// </summary>
    void updatePropShow()
    {
        //清空底下的
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so the child count does not shrink
            // during this loop and every old cell is removed.
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        //底下能滑动的范围
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropCanSelect.Count / 5f));                                //能选择数量的显示
        // Height is 50 plus 70 per row of five: 7 items give 50 + 70 * 2 = 190, an empty list
        // gives 50.
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropSelected.Count / 5f));                            //已选择数量的显示

        //创建prop
        //总体可以选择的
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            // Needs a prefab named by the item ID under Resources/AllProp for every entry.
            GameObject blank1 = GameObject.Instantiate((GameObject)Resources.Load("AllProp/" + PropCanSelect[i][0].ToString()));
            blank1.name = PropCanSelect[i][0].ToString();
            blank1.transform.GetComponent<PerProp>().ShowId = 3;
            blank1.transform.GetComponent<PerProp>().PriceInit = "1";
            blank1.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            blank1.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            blank1.transform.localScale = new Vector3(1, 1, 1);
            // Five cells per row, 72 apart across and 70 apart down; index 7 lands at x = 45 + 72
            // * 2 = 189, y = -40 - 70 * 1 = -110.
            blank1.transform.localPosition = new Vector3(45f + 72f * (i % 5), -40f - 70 * Mathf.FloorToInt(i / 5f), 0f);
        }
        //选择了的
        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject blank1 = GameObject.Instantiate((GameObject)Resources.Load("AllProp/" + PropSelected[i][0].ToString()));
            blank1.name = PropSelected[i][0].ToString();
            // The two grids differ only in the PerProp ShowId: 3 for owned cells, 11 for chosen
            // ones.
            blank1.transform.GetComponent<PerProp>().ShowId = 11;
            blank1.transform.GetComponent<PerProp>().PriceInit = "1";
            blank1.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            blank1.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            blank1.transform.localScale = new Vector3(1, 1, 1);
            blank1.transform.localPosition = new Vector3(45f + 72f * (i % 5), -40f - 70 * Mathf.FloorToInt(i / 5f), 0f);
        }
    }

    //物品选了放到选择的池里
    public void AddPropBT(string propID)
    {
        //打开了选择物品数量界面，这不用需要了
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        //初始化选取数量
        int NumFinal = Mainload.SelectNumPerAct[5];
         
        // Lowers the matching owned entry by the requested amount and trims that amount to what
        // was actually there.
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (propID == PropCanSelect[i][0].ToString())      //当可选择里面包含选框里面的东西
            {
                PropCanSelect[i][1] = PropCanSelect[i][1] - NumFinal; //判断选择的东西他的总数是不是够
                if (PropCanSelect[i][1] > 0)
                {
                    break;                         //如果够，就不用做任何操作
                }
                else                               //如果不够，只取剩下的
                {
                    // The count is now zero or negative, so adding it back gives exactly what was
                    // owned: owning 3 and asking for 5 gives 3 - 5 = -2, then 5 + (-2) = 3 moved
                    // and the entry removed.
                    NumFinal = NumFinal + PropCanSelect[i][1];  //防止超出你拥有的部分的数量
                    PropCanSelect.RemoveAt(i);                  //如果能选择的列表没得了，把这个下标的数据删除
                    break;                                 //当执行完了，跳出循环
                }
            }
        }

        // The moved amount is merged into an existing chosen entry with the same ID or appended as
        // a new one, so repeated picks of one item add to a single entry.
        bool haveProp = false;
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (propID == PropSelected[i][0].ToString())      //当已选择里面包含选框里面的东西
            {
                haveProp = true;
                PropSelected[i][1] = PropSelected[i][1] + NumFinal;//那么就是将两个列表相加
                break;
            }
        }
        if (haveProp == false)                           //当已选择的没有选框里面的东西
        {
            //放入已选取数据
            PropSelected.Add(new List<int>() {int.Parse( propID),
                                    NumFinal });
        }

        //最后刷新活动和可选性
        updatePropShow();
    }
    //物品没选了放回可选择的池里
    public void RemovePropBT(string propID)
    {
        //打开了选择物品数量界面，这不用需要了
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        //初始化选取数量
        int NumFinal = Mainload.SelectNumPerAct[5];

        // Same steps as AddPropBT with the pools swapped: the chosen count is lowered and trimmed,
        // and the amount goes back to the owned pool.
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (propID == PropSelected[i][0].ToString())      //当已选择里面包含选框里面的东西
            {
                PropSelected[i][1] = PropSelected[i][1] - NumFinal; //判断选择的东西他的总数是不是够
                if (PropSelected[i][1] > 0)
                {
                    break;                         //如果够，就不用做任何操作
                }
                else                               //如果不够，只取剩下的
                {
                    NumFinal = NumFinal + PropSelected[i][1];  //防止超出你拥有的部分的数量
                    PropSelected.RemoveAt(i);                  //如果已选择的列表没得了，把这个下标的数据删除
                    break;                                 //当执行完了，跳出循环
                }
            }
        }

        bool haveProp = false;
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (propID == PropCanSelect[i][0].ToString())      //当可选择里面包含选框里面的东西
            {
                haveProp = true;
                PropCanSelect[i][1] = PropCanSelect[i][1] + NumFinal;//那么就是将两个列表相加
                break;
            }
        }
        if (haveProp == false)                           //当可选择的没有选框里面的东西
        {
            //放入可选取数据
            PropCanSelect.Add(new List<int>() {int.Parse( propID),
                                    NumFinal });
        }

        //最后刷新活动和可选性
        updatePropShow();
    }

    //打开选择数量
    void SelectNumBT()
    {
        // AddPropBT, RemovePropBT, SureBT and CloseBT each hide PanelD again, so it stays open
        // only until the next action on this panel.
        transform.parent.Find("PanelD").gameObject.SetActive(true);
    }

    //确定，并将选择的内容放入下一个界面中
    void SureBT()
    {
        //关闭子界面的子界面
        transform.parent.Find("PanelD").gameObject.SetActive(false);

        //下一个界面书写数据
        transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().ShowID = ShowID;
        // The list object itself is handed over; because OnEnableData assigns new lists the next
        // time this panel opens, PanelC keeps the one built here.
        transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().PropSelected = PropSelected;

        // MemberClass is set to 0 whenever PanelC is opened from this panel.
        transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().MemberClass = 0;
        transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().MemberIndex = MemberIndex;

        //跳到下一个界面
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        //关闭子界面
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        //关闭子界面的子界面
        transform.parent.Find("PanelD").gameObject.SetActive(false);

        // Leaving drops the chosen pool, since the next enable rebuilds both lists from Prop_have.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
