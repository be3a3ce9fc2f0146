/*
 * Lets the player move counts of owned props of one class from an available grid to a selected
 * grid, then give them to the clicked member. Each OnEnable rebuilds both lists from
 * Mainload.Prop_have, filtered to the class tied to the member, and redraws both grids. AddBT and
 * RemoveBT shift a step of Mainload.SelectNumPerAct[2] units between the lists and redraw. The
 * shared inventory is untouched until SureBT, which subtracts the selected counts, adds their
 * total to Mainload.FamilyData[5], passes the list to FormulaData.PropGiveToMember and closes the
 * parent panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ZupuPanelCShowA : MonoBehaviour
{
    /// <summary>
    /// Each entry is {prop id, count}. These are working lists that leave Mainload.Prop_have
    /// unchanged until SureBT.
    /// </summary>
    List<List<int>> PropCanSelect;
    List<List<int>> PropSelected;
    /// <summary>
    /// Class value taken from Mainload.AllLikeData for the clicked member. It is compared as a
    /// string with column 1 of Mainload.AllPropdata and also parsed to index the class name text.
    /// </summary>
    string PropClassCan;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Transform>().Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        GetComponent<Transform>().Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        initShow();
    }

    /// <summary>
    /// In Unity, OnEnable runs before Start on the first activation and again each time the tab is
    /// shown. Any unconfirmed selection from an earlier visit is therefore discarded when both
    /// lists are rebuilt here.
    /// </summary>
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        GetComponent<Transform>().Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[752][Mainload.SetData[4]];
        GetComponent<Transform>().Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[754][Mainload.SetData[4]];
        GetComponent<Transform>().Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        PropCanSelect = new List<List<int>>();
        PropSelected = new List<List<int>>();

        // ShowID 0 reads piece 9 of the packed field 4 of Member_now. Any other value reads piece
        // 10 of field 2 of Member_qu.
        if (GetComponent<Transform>().parent.GetComponent<ZupuPanelC>().ShowID == 0)
        {
            PropClassCan = Mainload.AllLikeData[int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[9])][0];
        }
        else
        {
            PropClassCan = Mainload.AllLikeData[int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[10])][0];
        }
        for (int j = 0; j < Mainload.Prop_have.Count; j++)
        {
            // Only props whose AllPropdata class equals PropClassCan are offered. The id in
            // Prop_have is a string and is parsed to index AllPropdata.
            if (PropClassCan == Mainload.AllPropdata[int.Parse(Mainload.Prop_have[j][0])][1])
            {
                PropCanSelect.Add(new List<int>() { int.Parse(Mainload.Prop_have[j][0]), int.Parse(Mainload.Prop_have[j][1]) });
            }
        }
    }

    void OnEnableShow()
    {
        // The "@" placeholder in the tip text is replaced with the localized name of the allowed
        // class.
        GetComponent<Transform>().Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[753][Mainload.SetData[4]].Replace("@", AllText.Text_AllPropClass[int.Parse(PropClassCan)][Mainload.SetData[4]]);

        PropShow();
    }



    void PropShow()
    {
        // Destroy takes effect at the end of the frame, so childCount stays constant during this
        // loop and every old item is removed.
        for (int i = 0; i < GetComponent<Transform>().Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(GetComponent<Transform>().Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < GetComponent<Transform>().Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(GetComponent<Transform>().Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Content height is 40 plus 65 per row of five items. For example, 7 items need ceil(7/5)
        // = 2 rows, which gives 170.
        GetComponent<Transform>().Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40 + 65 * Mathf.CeilToInt(PropCanSelect.Count / 5f));
        GetComponent<Transform>().Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40 + 65 * Mathf.CeilToInt(PropSelected.Count / 5f));

        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            GameObject go = Instantiate((GameObject)Resources.Load("AllProp/" + PropCanSelect[i][0].ToString()));
            go.name = PropCanSelect[i][0].ToString();
            go.transform.GetComponent<PerProp>().ShowId = 19;
            go.transform.GetComponent<PerProp>().PriceInit = "1";
            go.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            go.transform.SetParent(GetComponent<Transform>().Find("AllCanSelect").Find("Viewport").Find("Content"));
            go.transform.localScale = new Vector3(1, 1, 1);
            // Places items on a five-column grid. Item 6 lands in column 1 of row 1, so x = 42 +
            // 70 = 112 and y = -40 - 65 = -105.
            go.transform.localPosition = new Vector3(42 + 70 * (i % 5), (-40 - 65 * Mathf.FloorToInt(i / 5f)), 0);
        }
        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject go = Instantiate((GameObject)Resources.Load("AllProp/" + PropSelected[i][0].ToString()));
            go.name = PropSelected[i][0].ToString();
            go.transform.GetComponent<PerProp>().ShowId = 20;
            go.transform.GetComponent<PerProp>().PriceInit = "1";
            go.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            go.transform.SetParent(GetComponent<Transform>().Find("AllSelected").Find("Viewport").Find("Content"));
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(42 + 70 * (i % 5), (-40 - 65 * Mathf.FloorToInt(i / 5f)), 0);
        }
    }


    /// <summary>
    /// Moves up to one step of propID into the selection, and adds back any overshoot when fewer
    /// remain. With 3 left and a step of 5, the count becomes -2, maxAdd becomes 5 - 2 = 3, the
    /// entry is removed, and 3 are added to the selected list.
    /// </summary>
    public void AddBT(int propID)
    {
        int maxAdd = Mainload.SelectNumPerAct[2];
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropCanSelect[i][0] == propID)
            {
                PropCanSelect[i][1] -= maxAdd;
                if (PropCanSelect[i][1] <= 0)
                {
                    maxAdd += PropCanSelect[i][1];
                    PropCanSelect.RemoveAt(i);
                }
                break;
            }
        }
        bool nowExist = false;
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropSelected[i][0] == propID)
            {
                nowExist = true;
                PropSelected[i][1] += maxAdd;
                break;
            }
        }
        // A new selected entry is created only when the id is not already there, so an id appears
        // at most once in the list.
        if (!nowExist)
        {
            PropSelected.Add(new List<int>() { propID, maxAdd });
        }
        PropShow();
    }
    /// <summary>
    /// Mirror of AddBT in the other direction. With 2 selected and a step of 5, rmNum becomes 2,
    /// the selected entry is removed, and 2 go back to the available list.
    /// </summary>
    public void RemoveBT(int propID)
    {
        int rmNum = Mainload.SelectNumPerAct[2];
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropSelected[i][0] == propID)
            {
                PropSelected[i][1] -= rmNum;
                if (PropSelected[i][1] <= 0)
                {
                    rmNum += PropSelected[i][1];
                    PropSelected.RemoveAt(i);
                }
                break;
            }
        }
        bool nowExist = false;
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropCanSelect[i][0] == propID)
            {
                nowExist = true;
                PropCanSelect[i][1] += rmNum;
                break;
            }
        }
        if (!nowExist)
        {
            PropCanSelect.Add(new List<int>() { propID, rmNum });
        }
        PropShow();
    }

    /// <summary>
    /// Shows PanelK, which sits two levels up beside the tab panel. The step used by AddBT and
    /// RemoveBT is read from Mainload.SelectNumPerAct[2] at each click.
    /// </summary>
    void SelectNumBT()
    {
        GetComponent<Transform>().parent.parent.Find("PanelK").gameObject.SetActive(true);
    }
    void SureBT()
    {
        GetComponent<Transform>().parent.parent.Find("PanelK").gameObject.SetActive(false);
        if (PropSelected.Count > 0)
        {
            //传出
            int count = 0;
            // Each selected entry reduces its matching owned stack and drops the stack once it
            // reaches zero. Breaking right after the match means the RemoveAt never shifts an
            // index that this loop still visits.
            for (int i = 0; i < PropSelected.Count; i++)
            {
                for (int j = 0; j < Mainload.Prop_have.Count; j++)
                {
                    if (PropSelected[i][0].ToString() == Mainload.Prop_have[j][0])
                    {
                        count += PropSelected[i][1];
                        Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - PropSelected[i][1]).ToString();
                        if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(j);

                        }
                        break;
                    }
                }
            }
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + count).ToString(); //耗费损失
            // Called after the inventory change with the same {id, count} list, the ShowID and the
            // clicked member index.
            FormulaData.PropGiveToMember(PropSelected, GetComponent<Transform>().parent.GetComponent<ZupuPanelC>().ShowID, Mainload.MemberIndex_click);

            // Turning the member panel off and on fires its OnDisable and OnEnable, so its
            // enable-time code runs again with the updated data.
            if (GetComponent<Transform>().parent.GetComponent<ZupuPanelC>().ShowID == 0)
            {
                GetComponent<Transform>().parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
                GetComponent<Transform>().parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(true);
            }
            else if (GetComponent<Transform>().parent.GetComponent<ZupuPanelC>().ShowID == 1)
            {
                GetComponent<Transform>().parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
                GetComponent<Transform>().parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(true);
            }

            GetComponent<Transform>().parent.gameObject.SetActive(false);
        }
        else
        {
            // With nothing selected the inventory is unchanged. A tip entry pairing "1" with
            // Text_TipShow[1] is queued instead, and this panel stays open.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[1][Mainload.SetData[4]] });
        }

    }
}
