/*
 * Lets the player move item counts from a filtered pool into a selection until the selection's
 * combined value reaches a required amount. On each enable, OnEnableData copies the entries of the
 * parent MinJuEventPanelH.Prop_CanSelect whose category matches CaliData[0] into PropCanSelect.
 * PropShow then rebuilds both scroll lists and recomputes Coins_Selected. AddBT and RemoveBT shift
 * Mainload.SelectNumPerAct[5] units of one item between PropCanSelect and PropSelected and redraw.
 * SureBT writes the selection back to the parent pool and to the matching PerCailiShuoMei under
 * Panel_0, but only once Coins_Selected reaches CaliData[1]. Each button handler first hides the
 * PanelJ child of the grandparent, which SelectNumBT opens.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class MinJuEventPanelHB : MonoBehaviour
{
    /// <summary>
    /// CaliData[0] is the required item category and CaliData[1] the value threshold; SureBT also
    /// finds the matching PerCailiShuoMei by this list's reference.
    /// </summary>
    public List<int> CaliData;
    /// <summary>
    /// Pairs of [item id, count] chosen so far; OnEnableData does not reset it, and SureBT hands
    /// this same list object to the PerCailiShuoMei.
    /// </summary>
    public List<List<int>> PropSelected;
    /// <summary>
    /// Pairs of [item id, count] still offered, rebuilt as fresh two-element lists on each enable,
    /// so edits here reach the parent pool only through SureBT.
    /// </summary>
    public List<List<int>> PropCanSelect;
    /// <summary>
    /// Sum of unit value times count over PropSelected, recomputed by PropShow and compared against
    /// CaliData[1].
    /// </summary>
    int Coins_Selected;


    void Start()
    {
        // Unity runs OnEnable before Start, so on first activation the lists are filled and drawn
        // before these listeners and the static texts are set up.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        initShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[626][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        Coins_Selected = 0;
        PropCanSelect = new List<List<int>>();
        List<List<int>> All_Can_Select = transform.parent.GetComponent<MinJuEventPanelH>().Prop_CanSelect;

        for (int i = 0; i < All_Can_Select.Count; i++)
        {
            // Categories 7 and 8 form one group, so a requirement of either accepts items of both;
            // any other requirement needs the item's category string AllPropdata[id][1] to equal
            // CaliData[0] exactly.
            if (CaliData[0] == 7 || CaliData[0] == 8)
            {
                if (Mainload.AllPropdata[All_Can_Select[i][0]][1] == "7" || Mainload.AllPropdata[All_Can_Select[i][0]][1] == "8")
                {
                    PropCanSelect.Add(new List<int>()
                {
                    All_Can_Select[i][0],
                    All_Can_Select[i][1],
                });
                }
            }
            else
            {
                if (Mainload.AllPropdata[All_Can_Select[i][0]][1] == CaliData[0].ToString())
                {
                    PropCanSelect.Add(new List<int>()
                    {
                    All_Can_Select[i][0],
                    All_Can_Select[i][1],
                    });
                }
            }
        }
    }

    void OnEnableShow()
    {
        PropShow();
    }

    void PropShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays constant while this
        // loop runs and every old tile is reached.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Content height grows by 70 per full row of five, using integer division: 7 items give 50
        // + 70 * 1 = 120, while 4 items give 50.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.FloorToInt(PropCanSelect.Count / 5));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.FloorToInt(PropSelected.Count / 5));


        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            GameObject NewTip1 = (GameObject)Instantiate(Resources.Load("AllProp/" + PropCanSelect[i][0].ToString()));
            NewTip1.name = PropCanSelect[i][0].ToString();
            NewTip1.transform.GetComponent<PerProp>().ShowId = 52; //打开类型
            NewTip1.transform.GetComponent<PerProp>().PriceInit = "1"; //初始价格
            NewTip1.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            NewTip1.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            NewTip1.transform.localScale = new Vector3(1, 1, 1);
            // Tiles are laid out five per row, 72 apart horizontally and 70 vertically; index 6
            // lands at (45 + 72, -40 - 70) = (117, -110).
            NewTip1.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5), 0);
        }
        Coins_Selected = 0;
        for (int i = 0; i < PropSelected.Count; i++)
        {
            // AllPropdata[id][0] is parsed as the item's unit value; for example, 3 of an item
            // worth 40 add 120.
            Coins_Selected += int.Parse(Mainload.AllPropdata[PropSelected[i][0]][0]) * PropSelected[i][1];

            GameObject NewTip1 = (GameObject)Instantiate(Resources.Load("AllProp/" + PropSelected[i][0].ToString()));
            NewTip1.name = PropSelected[i][0].ToString();
            NewTip1.transform.GetComponent<PerProp>().ShowId = 53; //打开类型
            NewTip1.transform.GetComponent<PerProp>().PriceInit = "1"; //初始价格
            NewTip1.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            NewTip1.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            NewTip1.transform.localScale = new Vector3(1, 1, 1);
            NewTip1.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5), 0);
        }

        // The same threshold test that SureBT applies picks TipB's text, so the tip shows whether
        // confirming would succeed.
        if (Coins_Selected >= CaliData[1])
        {
            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1246][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[627][Mainload.SetData[4]];
        }
    }

    /// <summary>
    /// Called with an item id to move one step of Mainload.SelectNumPerAct[5] units from
    /// PropCanSelect to PropSelected, then redraw.
    /// </summary>
    public void AddBT(int PropID)
    {
        transform.parent.parent.Find("PanelJ").gameObject.SetActive(false);
        int AddNum = Mainload.SelectNumPerAct[5];

        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropCanSelect[i][0] == PropID)
            {
                PropCanSelect[i][1] = PropCanSelect[i][1] - AddNum;
                // When the step exceeds what is left, the negative remainder trims AddNum to the
                // amount actually available: 3 left and a step of 5 give 3 - 5 = -2, so AddNum
                // becomes 3 and the entry is removed.
                if (PropCanSelect[i][1] <= 0)
                {
                    AddNum += PropCanSelect[i][1];
                    PropCanSelect.RemoveAt(i);
                }

                break;
            }
        }

        // Counts for the same id merge into one entry; a new pair is appended only when the id is
        // not yet selected.
        bool havesame = false;
        for (int q = 0; q < PropSelected.Count; q++)
        {
            if (PropSelected[q][0] == PropID)
            {
                havesame = true;
                PropSelected[q][1] = PropSelected[q][1] + AddNum;
                break;
            }
        }
        if (!havesame)
        {
            PropSelected.Add(new List<int>()
            {
                PropID,
                AddNum
            });
        }

        PropShow();
    }
    /// <summary>
    /// Mirror of AddBT: moves up to one step from PropSelected back to PropCanSelect, with the same
    /// trimming of AddNum and merging by id.
    /// </summary>
    public void RemoveBT(int PropID)
    {
        transform.parent.parent.Find("PanelJ").gameObject.SetActive(false);
        int AddNum = Mainload.SelectNumPerAct[5];

        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropSelected[i][0] == PropID)
            {
                PropSelected[i][1] = PropSelected[i][1] - AddNum;
                if (PropSelected[i][1] <= 0)
                {
                    AddNum += PropSelected[i][1];
                    PropSelected.RemoveAt(i);
                }

                break;
            }
        }

        bool havesame = false;
        for (int q = 0; q < PropCanSelect.Count; q++)
        {
            if (PropCanSelect[q][0] == PropID)
            {
                havesame = true;
                PropCanSelect[q][1] = PropCanSelect[q][1] + AddNum;
                break;
            }
        }
        if (!havesame)
        {
            PropCanSelect.Add(new List<int>()
            {
                PropID,
                AddNum
            });
        }

        PropShow();
    }

    void SureBT()
    {
        transform.parent.parent.Find("PanelJ").gameObject.SetActive(false);
        if(Coins_Selected >= CaliData[1])
        {
            // Each selected count is subtracted from the parent's Prop_CanSelect, and an entry is
            // removed once it reaches zero or below, so the consumed items leave the shared pool.
            for (int i = 0; i < PropSelected.Count; i++)
            {
                for (int q = 0; q < transform.parent.GetComponent<MinJuEventPanelH>().Prop_CanSelect.Count; q++)
                {
                    if (transform.parent.GetComponent<MinJuEventPanelH>().Prop_CanSelect[q][0] == PropSelected[i][0])
                    {
                        transform.parent.GetComponent<MinJuEventPanelH>().Prop_CanSelect[q][1] = transform.parent.GetComponent<MinJuEventPanelH>().Prop_CanSelect[q][1] - PropSelected[i][1];
                        if (transform.parent.GetComponent<MinJuEventPanelH>().Prop_CanSelect[q][1] <= 0)
                        {
                            transform.parent.GetComponent<MinJuEventPanelH>().Prop_CanSelect.RemoveAt(q);
                        }

                        break;

                    }
                }
            }

            for (int i = 0; i < transform.parent.Find("Panel_0").Find("AllCaiLi").Find("Viewport").Find("Content").childCount; i++)
            {
                // List does not overload ==, so this compares references and matches only the
                // entry that holds this very CaliData list object.
                if(transform.parent.Find("Panel_0").Find("AllCaiLi").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerCailiShuoMei>().CailiData == CaliData)
                {
                    transform.parent.Find("Panel_0").Find("AllCaiLi").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerCailiShuoMei>().Prop_Selected = PropSelected;
                    break;
                }
            }



            transform.parent.Find("Panel_0").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            // Below the threshold the panel stays open and a tip message is queued in
            // Mainload.Tip_Show instead.
            Mainload.Tip_Show.Add(new List<string>()
            {
                "1",
                AllText.Text_TipShow[239][Mainload.SetData[4]],
            });
        }
    }
    void CloseBT()
    {
        transform.parent.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("Panel_0").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SelectNumBT()
    {
        transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
    }
}
