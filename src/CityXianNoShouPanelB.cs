/*
 * Lets the player pick qualifying items from inventory and hand them over to the record shown by
 * CityXianNoShouPanelA. On enable it copies qualifying Mainload.Prop_have entries into
 * PropCanSelect and starts with an empty PropSelected. AddPropBT and RemovePropBT, called with an
 * item id, move counts between the two lists in steps of Mainload.SelectNumPerAct[1] and redraw
 * both grids. SureBT deducts the chosen counts from inventory, adds their total to
 * Mainload.FamilyData[5], recomputes the fourth field of the record, refreshes PanelA and closes.
 * PanelM, opened by SelectNumBT, is hidden by each of the other actions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// 城里面的郡没收到界面
/// </summary>
public class CityXianNoShouPanelB : MonoBehaviour
{
    /// <summary>
    /// Each entry is {item id, count}; the real inventory is not changed until SureBT.
    /// </summary>
    List<List<int>> PropCanSelect;
    List<List<int>> PropSelected;

    void Start()
    {
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[889][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[890][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // Both lists are rebuilt on every enable, so closing without confirming discards the
        // selection.
        PropCanSelect = new List<List<int>>();
        PropSelected = new List<List<int>>();

        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            // Only items whose AllPropdata column 1 equals one of these eight values are offered,
            // with their owned count parsed from the inventory string.
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "2" ||
                Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "3" ||
                Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "4" ||
                Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "5" ||
                Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "13" ||
                Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "17" ||
                Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "19" ||
                Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "22")
            {
                PropCanSelect.Add(new List<int> { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
            }
        }
    }
    private void OnEnableShow()
    {
        PropShow();
    }
    private void PropShow()
    {
        // Destroy is deferred, so iterating childCount while destroying removes every old tile
        // before the new ones are added.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Height is 50 plus 70 per row of five; for example, 7 items give ceil(1.4) = 2 rows, so
        // 190.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>()
                    .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropCanSelect.Count / 5f));

        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>()
                    .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropSelected.Count / 5f));

        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            // The prefab is loaded by item id; ShowId 17 marks tiles in the available grid and 18
            // marks tiles in the selected grid.
            GameObject Do = Instantiate(Resources.Load("AllProp/" + PropCanSelect[i][0].ToString())) as GameObject;
            Do.name = PropCanSelect[i][0].ToString();
            Do.transform.GetComponent<PerProp>().ShowId = 17;
            Do.transform.GetComponent<PerProp>().PriceInit = "1";
            Do.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            Do.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            Do.transform.localScale = new Vector3(1, 1, 1);
            // A grid of five columns 75 apart from x 42, with rows 70 apart from y -40; index 6
            // lands at (117, -110).
            Do.transform.localPosition = new Vector3(42 + 75 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0);
        }

        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject Do = Instantiate(Resources.Load("AllProp/" + PropSelected[i][0].ToString())) as GameObject;
            Do.name = PropSelected[i][0].ToString();
            Do.transform.GetComponent<PerProp>().ShowId = 18;
            Do.transform.GetComponent<PerProp>().PriceInit = "1";
            Do.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            Do.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            Do.transform.localScale = new Vector3(1, 1, 1);
            Do.transform.localPosition = new Vector3(42 + 75 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0);
        }
    }
    public void AddPropBT(int PropID)
    {
        transform.parent.Find("PanelM").gameObject.SetActive(false);
        int AddNum = 0;
        // Takes at most one step from the available list: with 12 owned and a step of 5, 7 remain
        // and 5 move; with 3 owned, all 3 move and the entry is removed.
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropID == PropCanSelect[i][0])
            {
                if (PropCanSelect[i][1] >= Mainload.SelectNumPerAct[1])
                {
                    PropCanSelect[i][1] = PropCanSelect[i][1] - Mainload.SelectNumPerAct[1];
                    AddNum = Mainload.SelectNumPerAct[1];
                }
                else
                {
                    AddNum = PropCanSelect[i][1];
                    PropCanSelect[i][1] = 0;
                }
                // The loop breaks right after RemoveAt, so the index shift cannot skip an entry.
                if (PropCanSelect[i][1] <= 0)
                {
                    PropCanSelect.RemoveAt(i);
                }
                break;
            }
        }

        bool have = false;
        // The moved amount is merged into an existing selected entry for the same id, or appended
        // as a new one.
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropID == PropSelected[i][0])
            {
                have = true;
                PropSelected[i][1] = PropSelected[i][1] + AddNum;
                break;
            }
        }
        if (!have)
        {
            PropSelected.Add(new List<int> { PropID, AddNum });
        }

        PropShow();
    }
    public void RemovePropBT(int PropID)
    {
        transform.parent.Find("PanelM").gameObject.SetActive(false);
        int RemoveNum = 0;
        // Mirror of AddPropBT, moving up to one step back from selected to available.
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropID == PropSelected[i][0])
            {
                if (PropSelected[i][1] >= Mainload.SelectNumPerAct[1])
                {
                    PropSelected[i][1] = PropSelected[i][1] - Mainload.SelectNumPerAct[1];
                    RemoveNum = Mainload.SelectNumPerAct[1];
                }
                else
                {
                    RemoveNum = PropSelected[i][1];
                    PropSelected[i][1] = 0;
                }

                if (PropSelected[i][1] <= 0)
                {
                    PropSelected.RemoveAt(i);
                }

                break;
            }
        }

        bool have = false;
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropID == PropCanSelect[i][0])
            {
                have = true;
                PropCanSelect[i][1] = PropCanSelect[i][1] + RemoveNum;
                break;
            }
        }
        if (!have)
        {
            PropCanSelect.Add(new List<int> { PropID, RemoveNum });
        }
        PropShow();
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelM").gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
    private void SureBT()
    {
        transform.parent.Find("PanelM").gameObject.SetActive(false);
        // Confirming with nothing selected only queues a tip message and keeps the panel open.
        if (PropSelected.Count > 0)
        {
            int AddMaterial = 0;
            for (int i = 0; i < PropSelected.Count; i++)
            {
                // Inventory counts are strings; each is reduced by the selected amount, and the
                // entry is dropped once it reaches 0 or below.
                for (int j = 0; j < Mainload.Prop_have.Count; j++)
                {
                    if (PropSelected[i][0].ToString() == Mainload.Prop_have[j][0])
                    {
                        AddMaterial += PropSelected[i][1];
                        Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - PropSelected[i][1]).ToString();
                        if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(j);
                        }
                        break;
                    }
                }
            }
            // FamilyData[5] grows by the total units handed over, summed across all item kinds.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AddMaterial).ToString();

            // Parsed the same way as in CityXianNoShouPanelA: a county index of "-1" selects the
            // city-level record.
            string[] CXID = Mainload.City_XianIndex_Click.Split('|');
            if (CXID[1] != "-1")
            {
                // The record is rebuilt from fields 0 to 2 plus a new field 3, so nothing past
                // index 3 is written back. The new value comes from FormulaData.YiBaiNumChange
                // applied to the old field 3 and GetRelax_ZiZhuPanJun, which receives the
                // selection and field 1.
                Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5] =
                Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[0] + "|"
                + Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[1] + "|"
                + Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[2] + "|"
                + FormulaData.YiBaiNumChange(Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[3], FormulaData.GetRelax_ZiZhuPanJun(PropSelected,
                int.Parse(Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[1])).ToString(), true);
            }
            else
            {
                // The same four-field rebuild, applied to the city-level record at row 0, column
                // 0.
                Mainload.CityData_now[int.Parse(CXID[0])][0][0] =
                Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[0] + "|" +
                Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[1] + "|" +
                Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[2] + "|" +
                FormulaData.YiBaiNumChange(Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[3], FormulaData.GetRelax_ZiZhuPanJun(PropSelected,
                int.Parse(Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[1])).ToString(), true);
            }

            //加载界面
            transform.parent.Find("PanelA").GetComponent<CityXianNoShouPanelA>().UpdateData();

            // Counted once per confirmation, however many items were handed over.
            FormulaData.TaskOrder_AddNum(52, 1);

            // Closes this panel and PanelM only after PanelA has been refreshed from the updated
            // record.
            CloseBT();
        }
        else
        {
            // Queues entry 2 of Text_TipShow in the current text column, tagged "1".
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[2][Mainload.SetData[4]] });
        }
    }
    private void SelectNumBT()
    {
        // PanelM stays open until an add, remove, close or confirm action hides it.
        transform.parent.Find("PanelM").gameObject.SetActive(true);
    }
}
