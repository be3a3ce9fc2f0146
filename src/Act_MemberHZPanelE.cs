/*
 * Builds a two-list picker over the owned props whose AllPropdata column 1 is "21", moves single
 * units between an available list and a selected list, and spends the selected units on confirm.
 * Each activation rebuilds both lists from Mainload.Prop_have. AddPropBT and RemovePropBT edit the
 * lists only in memory and redraw through PropShow, and only SureBT writes back to Mainload.
 * Confirming hands the selected list to the sibling ActShowPanelA, takes its ShowID from the
 * parent Act_MemberHZ, and closes this panel chain.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZPanelE  : MonoBehaviour
{
    /// <summary>
    /// Rows are two-element lists of prop id and the count still available to pick.
    /// </summary>
    List<List<int>> PropCanSelect;
    /// <summary>
    /// Rows have the same id/count shape for units already picked. The list starts empty on each
    /// enable and is handed by reference to ActShowPanelA on confirm.
    /// </summary>
    List<List<int>> PropSelected;

    /// <summary>
    /// Listeners are added once here. On first activation Unity runs OnEnable before Start, so the
    /// lists and grids already exist when the static labels are set.
    /// </summary>
    void Start ()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1026][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1027][Mainload.SetData[4]];

        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1028][Mainload.SetData[4]];
    }

    //--------------------------------Data-------------------------------------
    void OnEnableData()
    {
        // New list objects are made rather than clearing the old ones, so a list passed to
        // ActShowPanelA by an earlier confirm is left untouched.
        PropCanSelect = new List<List<int>>();
        PropSelected = new List<List<int>>();

        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            // Prop_have rows hold the id and count as strings. The id indexes AllPropdata, and
            // only rows whose column 1 equals "21" are offered.
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "21")
            {
                List<int> prop_t=new List<int>();
                    prop_t.Add(int.Parse(Mainload.Prop_have[i][0]));
                    prop_t.Add(int.Parse(Mainload.Prop_have[i][1]));

                    PropCanSelect.Add(prop_t);
            }
        }
    }

    void OnEnableShow()
    {
        PropShow();
    }

    //--------------------------------Show-------------------------------------
    void PropShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays constant during this
        // loop and every old item is reached by index.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Content height is 50 plus 70 per row of five. For example, 7 items give ceil(1.4) = 2
        // rows and 50 + 140 = 190, and an empty list gives 50.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt((float)PropCanSelect.Count / 5f));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt((float)PropSelected.Count / 5f));

        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            GameObject A = (GameObject)Instantiate(Resources.Load("AllProp/" + PropCanSelect[i][0].ToString()));
            A.name = PropCanSelect[i][0].ToString();

            // ShowId is 26 in the available grid and 27 in the selected grid. The count goes into
            // the child Num text.
            A.transform.GetComponent<PerProp>().ShowId = 26;
            A.transform.GetComponent<PerProp>().PriceInit = "1";
            A.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();

            A.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1, 1, 1);

            // Items form five columns 72 apart from x = 45 and rows 70 apart from y = -40. For
            // example, index 6 sits at (117, -110).
            A.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt((float)i / 5f), 0f);

        }

        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject A = (GameObject)Instantiate(Resources.Load("AllProp/" + PropSelected[i][0].ToString()));
            A.name = PropSelected[i][0].ToString();

            A.transform.GetComponent<PerProp>().ShowId = 27;
            A.transform.GetComponent<PerProp>().PriceInit = "1";
            A.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();

            A.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1, 1, 1);
            
            A.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt((float)i / 5f), 0f);
        } 
    }

    //--------------------------------Fuc-------------------------------------
    public void AddPropBT(int propID)
    {
        //需操作数据
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            // One unit of the first matching id is taken from the available list. A row reaching
            // zero is removed, and the break right after RemoveAt keeps the loop from running on
            // shifted indices.
            if (PropCanSelect[i][0] == propID)
            {
                PropCanSelect[i][1] = PropCanSelect[i][1] - 1;
                if (PropCanSelect[i][1] <= 0)
                {
                    PropCanSelect.RemoveAt(i);
                }

                break;
            }
        }
        // The selected side gains the unit, either on an existing row or as a new {propID, 1} row,
        // and then both grids are rebuilt.
        bool havehave = false;
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropSelected[i][0] == propID)
            {
                havehave = true;
                PropSelected[i][1] = PropSelected[i][1] + 1;

                break;
            }
        }

        if (havehave == false)
        {
            PropSelected.Add(new List<int>() { propID, 1 });
        }

        PropShow();
    }

    public void RemovePropBT(int propID)
    {
        //需操作数据
        for (int i = 0; i < PropSelected.Count; i++)
        {
            // This mirrors AddPropBT: one unit leaves the selected list, its row is dropped at
            // zero, and the unit returns to the available list as an existing or new row.
            if (PropSelected[i][0] == propID)
            {
                PropSelected[i][1] = PropSelected[i][1] - 1;
                if (PropSelected[i][1] <= 0)
                {
                    PropSelected.RemoveAt(i);
                }

                break;
            }
        }
        bool havehave = false;
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropCanSelect[i][0] == propID)
            {
                havehave = true;
                PropCanSelect[i][1] = PropCanSelect[i][1] + 1;

                break;
            }
        }

        if (havehave == false)
        {
            PropCanSelect.Add(new List<int>() { propID, 1 });
        }

        PropShow();
    }

    void SureBT()
    {
        // With nothing selected, only a tip is queued. Otherwise each selected row is subtracted
        // from the Prop_have row whose id matches as a string.
        if (PropSelected.Count > 0)
        {
            int num = 0;
            for (int i = 0; i < PropSelected.Count; i++)
            {
                for (int j = 0; j < Mainload.Prop_have.Count; j++)
                {
                    if (Mainload.Prop_have[j][0] == PropSelected[i][0].ToString())
                    {
                        // num totals the units deducted; for example, selections {5: 2, 8: 1} give
                        // 3. A selected id with no Prop_have row adds nothing.
                        num = num + PropSelected[i][1];
                        Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - PropSelected[i][1]).ToString();
                        if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                        {
                            // Rows at zero or below are removed, and the break leaves the inner
                            // loop before the shifted indices are used.
                            Mainload.Prop_have.RemoveAt(j);
                        }
                        break;
                    }
                }
            }

            // FamilyData[5] is stored as text, so it is parsed, raised by num and written back as
            // a string.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5])+num).ToString();

            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().PropSelected = PropSelected;
            // MemberA_ClassID 0 sets ShowID 109 and 1 sets 110. Any other value leaves ShowID as
            // it was.
            if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 109;
            }
            else if (transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 1)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 110;
            }
            
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);

            // SendMessage calls CloseMemberPanel on the grandparent's components. PanelA is then
            // reactivated before this panel and its parent are hidden, so PanelA stays active
            // under the hidden parent.
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            // Tip_Show rows are string pairs, here "1" and a localized message chosen by
            // SetData[4].
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[5][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        // The picks are not kept, because the lists are rebuilt on the next enable.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
