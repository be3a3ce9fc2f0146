/*
 * Lets the player move item quantities out of the inventory into a selection that
 * FormulaData.RewardMenKe then applies to the clicked MenKe entry. Each enable rebuilds
 * PropCanSelect from Mainload.Prop_have, keeping only items of ten listed types, and empties
 * PropSelected. AddPropBT and RemovePropBT shift a quantity of one item between the two lists,
 * with the step size taken from SelectNumPerAct[9]. Every such change rebuilds both icon grids
 * through updatePropShow. SureBT hands PropSelected on and refreshes PerMenKePanel; closing
 * instead drops the selection, because the lists are rebuilt on the next enable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelS : MonoBehaviour {
    
    /// <summary>
    /// Both lists hold [item ID, count] pairs; this class never writes them back to Prop_have.
    /// </summary>
    List<List<int>> PropCanSelect, PropSelected;
    
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        InitShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1316][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1317][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[329][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        PropSelected = new List<List<int>>();
        PropCanSelect = new List<List<int>>();
        // Column 1 of an item's AllPropdata row is compared as a string against ten values, and
        // only matching items enter PropCanSelect, together with their owned count. A Prop_have ID
        // that does not parse as an int throws FormatException.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "4"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "6"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "7"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "8"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "12"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "14"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "15"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "16"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "17"
            || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "19")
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
        // Destroy is deferred to frame end, so both loops see a stable childCount and clear every
        // old icon.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Content height is 50 plus 70 per row of five, rounded up: 7 items need 2 rows and 190
        // units, and 0 items leave 50.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * (Mathf.CeilToInt(PropCanSelect.Count / 5f)));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * (Mathf.CeilToInt(PropSelected.Count / 5f)));
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            // ShowId 3 marks icons in the available grid and 11 those in the selected grid. Both
            // the prefab path and the object name are the item ID.
            GameObject propIcon = (GameObject)Instantiate(Resources.Load("AllProp/" + PropCanSelect[i][0].ToString()));
            propIcon.name = PropCanSelect[i][0].ToString();
            propIcon.transform.GetComponent<PerProp>().ShowId = 3;
            propIcon.transform.GetComponent<PerProp>().PriceInit = "1";
            propIcon.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            propIcon.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            propIcon.transform.localScale = new Vector3(1, 1, 1);
            // Icons lay out five per row, with x stepping 72 from 45 and y stepping -70 from -40,
            // so index 6 sits at (117, -110).
            propIcon.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0f);
        }
        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject propIcon = (GameObject)Instantiate(Resources.Load("AllProp/" + PropSelected[i][0].ToString()));
            propIcon.name = PropSelected[i][0].ToString();
            propIcon.transform.GetComponent<PerProp>().ShowId = 11;
            propIcon.transform.GetComponent<PerProp>().PriceInit = "1";
            propIcon.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            propIcon.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            propIcon.transform.localScale = new Vector3(1, 1, 1);
            propIcon.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0f);
        }
    }
    /// <summary>
    /// Takes an item ID as a string and hides PanelD first. The amount moved per call is
    /// SelectNumPerAct[9].
    /// </summary>
    public void AddPropBT(string propID)
    {
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        int moveAmount = Mainload.SelectNumPerAct[9];
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (propID == PropCanSelect[i][0].ToString())
            {
                // If the amount exceeds what is left, moveAmount is cut back by the overshoot so only the
                // remainder moves. For example, 3 left and moveAmount 5 gives -2, so moveAmount becomes 3 and
                // the entry is removed. The break right after RemoveAt keeps the loop index valid.
                PropCanSelect[i][1] = PropCanSelect[i][1] - moveAmount;
                if (PropCanSelect[i][1] <= 0)
                {
                    moveAmount = moveAmount + PropCanSelect[i][1];
                    PropCanSelect.RemoveAt(i);
                }
                break;
            }
        }
        // An ID already in PropSelected gets the moved amount added; otherwise a new pair is
        // appended, so each ID appears at most once there.
        bool isaddin = false;
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (propID == PropSelected[i][0].ToString())
            {
                isaddin = true;
                PropSelected[i][1] = PropSelected[i][1] + moveAmount;
                break;
            }
        }
        if (!isaddin) PropSelected.Add(new List<int>() { int.Parse(propID), moveAmount });
        updatePropShow();
    }
    /// <summary>
    /// Mirrors AddPropBT. It takes SelectNumPerAct[9] back out of PropSelected, trimmed to what
    /// remains there, and returns it to PropCanSelect, re-adding the pair if it had been removed.
    /// </summary>
    public void RemovePropBT(string propID)
    {
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        int returnAmount = Mainload.SelectNumPerAct[9];
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (propID == PropSelected[i][0].ToString())
            {
                PropSelected[i][1] = PropSelected[i][1] - returnAmount;
                if (PropSelected[i][1] <= 0)
                {
                    returnAmount = returnAmount + PropSelected[i][1];
                    PropSelected.RemoveAt(i);
                }
                break;
            }
        }
        bool isaddin = false;
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (propID == PropCanSelect[i][0].ToString())
            {
                isaddin = true;
                PropCanSelect[i][1] = PropCanSelect[i][1] + returnAmount;
                break;
            }
        }
        if (!isaddin) PropCanSelect.Add(new List<int>() { int.Parse(propID), returnAmount });
        updatePropShow();
    }
    void SelectNumBT()
    {
        // ActID 9 matches the SelectNumPerAct index that AddPropBT and RemovePropBT read.
        transform.parent.Find("PanelP").GetComponent<PropSelectNumSet>().ActID = 9;
        transform.parent.Find("PanelP").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // RewardMenKe receives the selected pairs and the clicked MenKe index. Turning
        // PerMenKePanel off and back on makes Unity call its OnEnable again, so it redraws even if
        // it was already active.
        FormulaData.RewardMenKe(PropSelected, Mainload.MenkeIndex_Click);
        transform.parent.Find("PanelP").gameObject.SetActive(false);
        transform.parent.Find("PerMenKePanel").gameObject.SetActive(false);
        transform.parent.Find("PerMenKePanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        // PanelP closes along with this panel. The selection is discarded, as OnEnableData
        // rebuilds both lists on the next open.
        transform.parent.Find("PanelP").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
