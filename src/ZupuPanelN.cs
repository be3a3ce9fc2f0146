/*
 * Lets the player move items from the inventory into a selection before the next step is run, then
 * passes that selection on to PanelO. Each time the panel is enabled, OnEnableData rebuilds
 * PropCanSelect from Mainload.Prop_have, keeping only items whose category is in a fixed set, and
 * clears PropSelected. AddPropBT and RemovePropBT move a quantity between the two lists and then
 * call updatePropShow, which redraws both grids. SureBT hands the selection, ShowID and
 * MemberIndex to PanelO before activating it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZupuPanelN : MonoBehaviour
{
    public int ShowID;
    public int MemberIndex;

    /// <summary>
    /// Each entry is { item id, count }; an id appears at most once in either list because both
    /// move methods merge by id.
    /// </summary>
    private List<List<int>> PropCanSelect;
    private List<List<int>> PropSelected;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        // Unity runs OnEnable before Start, so the first grid is built before the button labels
        // are set here.
        initSize();
        InitShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initSize()
    {
        // SetData[4] is also the column index into the AllText tables, so the button width follows
        // the same setting as the text; value 0 gets the narrower 140 button.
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
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[626][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[627][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[628][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // Rebuilt on every enable, so selections made during an earlier opening are dropped.
        PropSelected = new List<List<int>>();
        PropCanSelect = new List<List<int>>();
        //整理道具
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            // Prop_have rows hold the item id in [0] and the count in [1]; the id indexes
            // AllPropdata, whose column [1] must match one of these strings for the item to be
            // offered.
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "4" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "6" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "7" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "8" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "12" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "14" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "15" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "16" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "17" ||Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "19")
            {
                PropCanSelect.Add(new List<int>() { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
            }
        }
    }
    void OnEnableShow()
    {
        updatePropShow();
    }
    void updatePropShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays constant while this
        // loop runs and every old child is removed.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int a = 0; a < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }


        // Five items per row, 70 units per row plus 50 of padding; for example 7 items give
        // ceil(1.4) = 2 rows and a height of 190.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropCanSelect.Count/5f));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropSelected.Count / 5f));

        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            GameObject A = Instantiate((GameObject)Resources.Load("AllProp/" + PropCanSelect[i][0].ToString()));
            A.name = PropCanSelect[i][0].ToString();
            // ShowId 3 marks items in the selectable grid and 11 marks those in the selected grid,
            // so PerProp can tell which list an item belongs to.
            A.transform.GetComponent<PerProp>().ShowId = 3;
            A.transform.GetComponent<PerProp>().PriceInit = "1";
            A.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            A.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1, 1, 1);
            // Column is i % 5 and row is i / 5; for example i = 7 gives x = 45 + 144 = 189 and y =
            // -40 - 70 = -110.
            A.transform.localPosition = new Vector3(45 + 72 * (i % 5),-40-70*Mathf.FloorToInt(i/5),0);
        }
        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject A = Instantiate((GameObject)Resources.Load("AllProp/" + PropSelected[i][0].ToString()));
            A.name = PropSelected[i][0].ToString();
            A.transform.GetComponent<PerProp>().ShowId = 11;
            A.transform.GetComponent<PerProp>().PriceInit = "1";
            A.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            A.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1, 1, 1);
            A.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5), 0);
        }
    }
    public void AddPropBT(string propID)
    {
        // PanelD is hidden before the lists change.
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        //选中数量调整
        int SelectNum = Mainload.SelectNumPerAct[5];

        {
            //移除选中道具
            for (int i = 0; i < PropCanSelect.Count; i++)
            {
                if (propID == PropCanSelect[i][0].ToString())
                {
                    PropCanSelect[i][1] -= SelectNum;
                    if(PropCanSelect[i][1]<=0)
                    {
                        // If fewer are available than requested, the count goes to zero or below
                        // and SelectNum shrinks to what was there; for example 3 held and 5
                        // requested gives -2, SelectNum 5 + (-2) = 3, and the entry is removed.
                        SelectNum += PropCanSelect[i][1];
                        PropCanSelect.RemoveAt(i);
                    }
                    // Stops at the first match, so RemoveAt never shifts the loop onto another
                    // entry.
                    break;
                }
            }
        }

        {
            //添加选中道具
            bool haveAdd = false;//是否已收录
            for (int j = 0; j < PropSelected.Count; j++)
            {
                if (propID == PropSelected[j][0].ToString())
                {
                    haveAdd = true;
                    // Adds the amount actually taken, which is already clamped by the step above,
                    // to an existing entry.
                    PropSelected[j][1] += SelectNum;
                    break;
                }
            }
            if (!haveAdd)
            {
                PropSelected.Add(new List<int>() { int.Parse(propID), SelectNum });
            }
        }


        //重新显示道具界面
        updatePropShow();
    }

    /// <summary>
    /// Mirrors AddPropBT with the two lists swapped and uses the same clamping, so the total count
    /// of an id across both lists stays the same when the item is found.
    /// </summary>
    public void RemovePropBT(string propID)
    {
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        //选中数量调整
        int SelectNum = Mainload.SelectNumPerAct[5];

        {
            //移除选中道具
            for (int i = 0; i < PropSelected.Count; i++)
            {
                if (propID == PropSelected[i][0].ToString())
                {
                    PropSelected[i][1] -= SelectNum;
                    if (PropSelected[i][1] <=0)
                    {
                        SelectNum += PropSelected[i][1];
                        PropSelected.RemoveAt(i);
                    }
                    break;
                }
            }
        }

        {
            //添加选中道具
            bool haveAdd = false;//是否已收录
            for (int j = 0; j < PropCanSelect.Count; j++)
            {
                if (propID == PropCanSelect[j][0].ToString())
                {
                    haveAdd = true;
                    PropCanSelect[j][1] += SelectNum;
                    break;
                }
            }
            if(!haveAdd)
            {
                PropCanSelect.Add(new List<int>() { int.Parse(propID), SelectNum });
            }
        }

        //重新显示道具界面
        updatePropShow();
    }

    void SelectNumBT()
    {
        // Tells PanelP which slot of SelectNumPerAct it should set.
        transform.parent.Find("PanelP").GetComponent<PropSelectNumSet>().ActID = 5;
        transform.parent.Find("PanelP").gameObject.SetActive(true);
    }
    void SureBT()
    {
        transform.parent.Find("PanelP").gameObject.SetActive(false);
        // Every field is set before SetActive(true), because PanelO's OnEnable reads ShowID and
        // MemberIndex at once.
        transform.parent.Find("PanelO").GetComponent<ZupuPanelO>().ShowID = ShowID;
        // Passes the list reference itself, so PanelO works on this same list object.
        transform.parent.Find("PanelO").GetComponent<ZupuPanelO>().PropSelected = PropSelected;
        transform.parent.Find("PanelO").GetComponent<ZupuPanelO>().MemberIndex = MemberIndex;
        transform.parent.Find("PanelO").gameObject.SetActive(true);
        transform.parent.Find("PerMenKePanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        transform.parent.Find("PanelP").gameObject.SetActive(false);
        transform.parent.Find("PanelM").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
