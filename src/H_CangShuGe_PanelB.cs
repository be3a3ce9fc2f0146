/*
 * Lists owned props whose type field in Mainload.AllPropdata is "9" as a five-column grid of icons
 * and hands them to the sibling PanelA, either one at a time through RemoveBT or all at once
 * through AllBT. BooksShow rebuilds PropCanSelected and the grid from Mainload.Prop_have on every
 * enable and after each hand-over, and AllBT works from that last snapshot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class H_CangShuGe_PanelB : MonoBehaviour
{
    /// <summary>
    /// Each entry is [prop id, owned count] as strings, copied from Mainload.Prop_have during
    /// BooksShow.
    /// </summary>
    private List<List<string>> PropCanSelected;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("AllBT").GetComponent<Button>().onClick.AddListener(AllBT);
        initShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }

    void BooksShow()
    {
        PropCanSelected = new List<List<string>> { };
        // Destroy is deferred to the end of the frame, so childCount does not shrink while this
        // loop runs and every old icon is reached.
        for (int i = 0; i < transform.Find("AllBooks").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllBooks").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int TheNum = 0;
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "9")
            {
                PropCanSelected.Add(new List<string> { Mainload.Prop_have[i][0], Mainload.Prop_have[i][1] });
                GameObject go = UnityEngine.Object.Instantiate((GameObject)Resources.Load("AllProp/" + Mainload.Prop_have[i][0]));
                go.name = Mainload.Prop_have[i][0];
                go.transform.GetComponent<PerProp>().ShowId = 33;
                go.transform.GetComponent<PerProp>().PriceInit = "1";
                go.transform.Find("Num").GetComponent<Text>().text = Mainload.Prop_have[i][1];

                go.transform.SetParent(transform.Find("AllBooks").Find("Viewport").Find("Content"));
                go.transform.localScale = new Vector3(1f, 1f, 1f);
                // Five columns 72 apart, rows 70 apart; TheNum / 5 is already integer division.
                // The seventh item (TheNum 6) lands at x = 45 + 72 = 117, y = -40 - 70 = -110.
                go.transform.localPosition = new Vector3(45 + 72 * (TheNum % 5), -40 - 70 * Mathf.FloorToInt(TheNum / 5), 0f);
                TheNum++;
            }
        }
        // Height grows by one row only every five items: with 7 items it is 50 + 70 * 1 = 120.
        transform.Find("AllBooks").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.FloorToInt(TheNum / 5));
    }

    public void AddBT()
    {
        BooksShow();
    }

    public void RemoveBT(string PropID)
    {
        transform.parent.Find("PanelA").GetComponent<H_CangShuGe_PanelA>().AddProp(PropID);
        BooksShow();
        FormulaData.TaskOrder_AddNum(56, 1);
    }

    void AllBT()
    {
        for (int i = 0; i < PropCanSelected.Count; i++)
        {
            if (Mainload.AllPropdata[int.Parse(PropCanSelected[i][0])][1] == "9")
            {
                // A true return from AddProp sets i past any count and breaks, ending both loops
                // so no further copies are handed over.
                for (int j = 0; j < int.Parse(PropCanSelected[i][1]); j++)
                {
                    if (transform.parent.Find("PanelA").GetComponent<H_CangShuGe_PanelA>().AddProp(PropCanSelected[i][0]))
                    {
                        i = 1000000;
                        break;
                    }
                }
            }
        }
        BooksShow();
        FormulaData.TaskOrder_AddNum(56, 1);
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1310][Mainload.SetData[4]];
        transform.Find("AllBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1446][Mainload.SetData[4]];
    }

    void OnEnableShow()
    {
        BooksShow();
    }
}
