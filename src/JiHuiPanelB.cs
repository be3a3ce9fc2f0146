/*
 * Lets the player move props whose IDs are in Mainload.PropID_JiHui from a can-select grid into a
 * selected grid. Each enable copies the matching Mainload.Prop_have rows into PropCanSelect as
 * [id, count] pairs and empties PropSelected. AddBT and RemoveBT then shift amounts between the
 * two lists by the step in Mainload.SelectNumPerAct[6] and redraw both grids through PropShow.
 * Mainload.Prop_have itself is not changed here. SureBT hands the selected list to PanelC and
 * switches to it; PanelF, opened by SelectNumBT, is hidden by each of these actions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JiHuiPanelB : MonoBehaviour
{
    public int JiHuiID;
    /// <summary>
    /// Local working copy of [prop id, count] pairs; counts drop here without touching storage.
    /// </summary>
    private List<List<int>> PropCanSelect;
    private List<List<int>> PropSelected;
    /// <summary>
    /// Running total of units selected, shown in TipB in place of "@".
    /// </summary>
    private int Num_Select;
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        InitShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[567][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        Num_Select = 0;
        PropCanSelect = new List<List<int>>();
        PropSelected = new List<List<int>>();
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            // Prop_have rows hold strings: column 0 is parsed as the id and column 1 as the count.
            // A non-numeric entry throws FormatException.
            if (Mainload.PropID_JiHui.Contains(int.Parse(Mainload.Prop_have[i][0])))
            {
                PropCanSelect.Add(new List<int> {
                    int.Parse(Mainload.Prop_have[i][0]),
                    int.Parse(Mainload.Prop_have[i][1])
                });
            }
        }
    }
    private void OnEnableShow()
    {
        PropShow();
    }
    private void PropShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[568][Mainload.SetData[4]].Replace("@", Num_Select.ToString());
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Five props per row, 70 units per row plus a 50 margin: 7 props need ceil(7/5)=2 rows, so
        // the height is 190.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropCanSelect.Count / 5.0f));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropSelected.Count / 5.0f));
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            GameObject PerB = Instantiate((GameObject)Resources.Load("AllProp/" + PropCanSelect[i][0].ToString()));
            PerB.name = PropCanSelect[i][0].ToString();
            // The two grids differ only in ShowId, 31 here and 32 below, and in their parent.
            PerB.transform.GetComponent<PerProp>().ShowId = 31;
            PerB.transform.GetComponent<PerProp>().PriceInit = "1";
            PerB.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            PerB.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            PerB.transform.localScale = new Vector3(1, 1, 1);
            // Column i%5 steps 72 from x 45 and row i/5 steps 70 down from y -40, so prop 6 lands
            // at (117, -110).
            PerB.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5.0f), 0);
        }
        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject PerB = Instantiate((GameObject)Resources.Load("AllProp/" + PropSelected[i][0].ToString()));
            PerB.name = PropSelected[i][0].ToString();
            PerB.transform.GetComponent<PerProp>().ShowId = 32;
            PerB.transform.GetComponent<PerProp>().PriceInit = "1";
            PerB.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            PerB.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            PerB.transform.localScale = new Vector3(1, 1, 1);
            PerB.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5.0f), 0);
        }
    }
    private void SelectNumBT()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(true);
    }
    public void AddBT(int PropID)
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        // Step size chosen through PanelF. When the stack holds less than the step, the count goes
        // negative and the amount moved is cut back: with 3 left and a step of 5, 3-5=-2, NumNow
        // becomes 5-2=3, and the row is removed.
        int NumNow = Mainload.SelectNumPerAct[6];
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropID == PropCanSelect[i][0])
            {
                PropCanSelect[i][1] = PropCanSelect[i][1] - NumNow;
                if(PropCanSelect[i][1] <= 0)
                {
                    NumNow += PropCanSelect[i][1];
                    // The loop breaks straight after the removal, so the shifted index is never
                    // visited.
                    PropCanSelect.RemoveAt(i);
                }
                break;
            }
        }
        // Adds to an existing selected row for the same id, or else appends a new pair, so each id
        // appears once.
        bool ISAdd = false;
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropID == PropSelected[i][0])
            {
                ISAdd = true;
                PropSelected[i][1] = PropSelected[i][1] + NumNow;
                break;
            }
        }
        if (!ISAdd)
        {
            PropSelected.Add(new List<int> {
                    PropID,
                    NumNow
                });
        }
        Num_Select += NumNow;
        PropShow();
    }
    public void RemoveBT(int PropID)
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        // Mirror of AddBT: the same cut-back applies, so no more is returned than was selected.
        int NumNow = Mainload.SelectNumPerAct[6];
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropID == PropSelected[i][0])
            {
                PropSelected[i][1] = PropSelected[i][1] - NumNow;
                if (PropSelected[i][1] <= 0)
                {
                    NumNow += PropSelected[i][1];
                    PropSelected.RemoveAt(i);
                }
                break;
            }
        }
        bool ISAdd = false;
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropID == PropCanSelect[i][0])
            {
                ISAdd = true;
                PropCanSelect[i][1] = PropCanSelect[i][1] + NumNow;
                break;
            }
        }
        if (!ISAdd)
        {
            PropCanSelect.Add(new List<int> {
                    PropID,
                    NumNow
                });
        }
        Num_Select -= NumNow;
        PropShow();
    }

    private void SureBT()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelC").GetComponent<JiHuiPanelC>().JiHuiID = JiHuiID;
        // PanelC gets the same list object, not a copy, and later passes it on in turn.
        transform.parent.Find("PanelC").GetComponent<JiHuiPanelC>().PropSelected = PropSelected;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void CloseBT()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
