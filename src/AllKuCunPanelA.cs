/*
 * Shows the player's owned props as a five-column grid of tiles, filtered by one of eight category
 * tabs, with a header line for the held count and the storage total. Each time the panel is
 * enabled it recounts, rewrites the header, resets to tab A, and slides in from the right. Every
 * tab handler marks its own button as active, replaces ClassID_Select and calls PropShow, which
 * destroys the grid and rebuilds it from Mainload.Prop_have. ShowThrowProp passes a prop ID to the
 * sibling PanelB and restarts that panel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllKuCunPanelA : MonoBehaviour
{
    /// <summary>
    /// Result of FormulaData.ZhengLiProp(), recomputed on every enable and every UpdateShow; it
    /// replaces "@" in the header text.
    /// </summary>
    int propHaveNum;
    /// <summary>
    /// Held count plus the integer in Mainload.FamilyData[5]; it replaces "$" in the header text.
    /// </summary>
    int propCanCunNum;


    /// <summary>
    /// Number of tiles created in the current PropShow pass; it sets each tile's grid cell and the
    /// final content height.
    /// </summary>
    int AddNum;
    /// <summary>
    /// The first element chooses the filter mode: "-1" shows every prop, "-2" shows props whose
    /// category is not in the rest of the list, and any other value shows only props whose category
    /// is in the list. Categories are compared as strings.
    /// </summary>
    private List<string> ClassID_Select;
    /// <summary>
    /// Unity runs OnEnable before Start on the first activation, so the first tab refresh happens
    /// before these listeners and labels exist. Later re-enables reuse the listeners added here,
    /// because Start runs only once.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().onClick.AddListener(SelectDBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().onClick.AddListener(SelectEBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().onClick.AddListener(SelectFBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().onClick.AddListener(SelectGBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().onClick.AddListener(SelectHBT);
        initShow();
    }


    /// <summary>
    /// The data has to be refreshed before the view, because the header text and the grid both read
    /// the counts and the filter list.
    /// </summary>
    private void OnEnable()
    {
        // Starts 500 units to the right of the rest position; y stays at -460 because only X is
        // tweened.
        transform.localPosition = new Vector3(500, -460, 0);

        OnEnableData();
        OnEnableShow();


        // Slides to x = 0 over 0.3 seconds with OutBack easing (overshoot 1), so the panel goes
        // slightly past 0 and then settles.
        transform.DOLocalMoveX(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// Tab labels come from AllText.Text_UIA rows 1425 to 1432, in the same order as buttons A to
    /// H. The column is chosen by Mainload.SetData[4], as with every text this panel reads.
    /// </summary>
    void initShow()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1425][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1426][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1427][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1428][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1429][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1430][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1431][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1432][Mainload.SetData[4]];
    }
    void OnEnableData()
    {

        propHaveNum = FormulaData.ZhengLiProp();

        // int.Parse throws if FamilyData[5] is not an integer string. Example: FamilyData[5] =
        // "40" and 12 held gives 52.
        propCanCunNum = int.Parse(Mainload.FamilyData[5]) + propHaveNum;
        // Left empty here; OnEnableShow calls SelectABT, which replaces the list before PropShow
        // reads element 0, and that read would fail on an empty list.
        ClassID_Select = new List<string>();
    }

    void OnEnableShow()
    {


        // Row 193 is a template: "@" becomes the held count and "$" the total, both formatted by
        // FormulaData.NumShow.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[193][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(propHaveNum)).Replace("$", FormulaData.NumShow(propCanCunNum));


        // Every time the panel opens it goes back to tab A (all props), so the tab chosen last
        // time is not kept.
        SelectABT();
    }

    /// <summary>
    /// Public refresh: recomputes both counts and the header, then rebuilds the grid with the
    /// current filter, without changing the tab or replaying the slide-in. ClassID_Select must
    /// already be set, which OnEnable ensures.
    /// </summary>
    public void UpdateShow()
    {
        propHaveNum = FormulaData.ZhengLiProp();

        propCanCunNum = int.Parse(Mainload.FamilyData[5]) + propHaveNum;


        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[193][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(propHaveNum)).Replace("$", FormulaData.NumShow(propCanCunNum));


        PropShow();



    }


    /// <summary>
    /// Builds one tile per matching entry of Mainload.Prop_have. Entry [0] is the prop ID, used as
    /// the prefab name and as the index into Mainload.AllPropdata, whose element [1] is the
    /// category. Entry [1] is the count shown on the tile.
    /// </summary>
    void PropShow()
    {

        // Destroy is deferred until the end of the frame, so childCount does not shrink during
        // this loop and every old tile is reached. The old tiles are still under Content for the
        // rest of this frame while the new ones are added.
        for (int i = 0; i < transform.Find("AllProp").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllProp").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }


        AddNum = 0;
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            // Category-list mode: only props whose AllPropdata category appears in ClassID_Select
            // are shown.
            if (ClassID_Select[0] != "-1" && ClassID_Select[0] != "-2")
            {
                if (ClassID_Select.Contains(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1]))
                {
                    // The prefab path is "AllProp/" plus the prop ID; if no such resource exists,
                    // Resources.Load returns null and Instantiate throws.
                    GameObject @as = (GameObject)Instantiate(Resources.Load("AllProp/" + Mainload.Prop_have[i][0]));
                    @as.name = Mainload.Prop_have[i][0];
                    // All three branches give each tile the same ShowId and PriceInit values.
                    @as.transform.GetComponent<PerProp>().ShowId = 0;
                    @as.transform.GetComponent<PerProp>().PriceInit = "1";
                    @as.transform.Find("Num").GetComponent<Text>().text = Mainload.Prop_have[i][1];
                    // SetParent keeps world position by default, so the scale and local position
                    // are reset on the next lines.
                    @as.transform.SetParent(transform.Find("AllProp").Find("Viewport").Find("Content"));
                    @as.transform.localScale = new Vector3(1, 1, 1);
                    // Five-column grid, 72 units apart horizontally and 70 vertically. Example:
                    // AddNum 7 falls in column 7 % 5 = 2 and row floor(7/5) = 1, giving (45 + 144,
                    // -40 - 70) = (189, -110).
                    @as.transform.localPosition = new Vector3(45 + 72 * (AddNum % 5), -40 - 70 * Mathf.FloorToInt((float)AddNum / 5), 0);
                    AddNum += 1;

                }
            }
            else if (ClassID_Select[0] == "-1")
            {
                GameObject @as = (GameObject)Instantiate(Resources.Load("AllProp/" + Mainload.Prop_have[i][0]));
                @as.name = Mainload.Prop_have[i][0];
                @as.transform.GetComponent<PerProp>().ShowId = 0;
                @as.transform.GetComponent<PerProp>().PriceInit = "1";
                @as.transform.Find("Num").GetComponent<Text>().text = Mainload.Prop_have[i][1];
                @as.transform.SetParent(transform.Find("AllProp").Find("Viewport").Find("Content"));
                @as.transform.localScale = new Vector3(1, 1, 1);
                @as.transform.localPosition = new Vector3(45 + 72 * (AddNum % 5), -40 - 70 * Mathf.FloorToInt((float)AddNum / 5), 0);
                AddNum += 1;

            }
            else if (ClassID_Select[0] == "-2" && !ClassID_Select.Contains(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1]))
            {
                GameObject @as = (GameObject)Instantiate(Resources.Load("AllProp/" + Mainload.Prop_have[i][0]));
                @as.name = Mainload.Prop_have[i][0];
                @as.transform.GetComponent<PerProp>().ShowId = 0;
                @as.transform.GetComponent<PerProp>().PriceInit = "1";
                @as.transform.Find("Num").GetComponent<Text>().text = Mainload.Prop_have[i][1];
                @as.transform.SetParent(transform.Find("AllProp").Find("Viewport").Find("Content"));
                @as.transform.localScale = new Vector3(1, 1, 1);
                @as.transform.localPosition = new Vector3(45 + 72 * (AddNum % 5), -40 - 70 * Mathf.FloorToInt((float)AddNum / 5), 0);
                AddNum += 1;

            }
        }

        // Content height is 50 plus 70 per started row. Example: 7 tiles is ceil(7/5) = 2 rows,
        // giving 190; no tiles gives 50, so the scroll area stays non-zero.
        transform.Find("AllProp").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * (Mathf.CeilToInt((float)AddNum / 5)));
    }
    /// <summary>
    /// Every tab handler follows this pattern: its own button is made non-interactable to mark the
    /// active tab, the other seven are re-enabled, the filter is replaced, and the grid is rebuilt.
    /// </summary>
    void SelectABT()
    {
       
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().interactable = true;
        // The "-1" marker switches PropShow to show-all mode, so no category lookup is done for
        // this tab.
        ClassID_Select = new List<string>() { "-1" };

        PropShow();
    }
    void SelectBBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().interactable = true;
        // Tab B matches three category IDs; any ID changed here must also change in tab H's list.
        ClassID_Select = new List<string>() { "2", "3", "17" };

        PropShow();
    }
    void SelectCBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().interactable = true;
        // Each single-ID tab (C, D, F, G) shows only that one category, matched exactly as a
        // string.
        ClassID_Select = new List<string>() { "9" };

        PropShow();

    }
    void SelectDBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().interactable = true;
        ClassID_Select = new List<string>() { "13" };
        PropShow();

    }
    void SelectEBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().interactable = true;
        // Tab E shows two categories; both are also listed in tab H.
        ClassID_Select = new List<string>() { "7", "8" };
        PropShow();

    }
    void SelectFBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().interactable = true;
        ClassID_Select = new List<string>() { "20" };
        PropShow();

    }
    void SelectGBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().interactable = true;
        ClassID_Select = new List<string>() { "23" };
        PropShow();

    }
    void SelectHBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectF").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectG").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectH").GetComponent<Button>().interactable = false;
        // The "-2" marker plus the union of the category IDs of tabs B to G, so tab H shows
        // exactly the props that no other category tab shows. If a category is added to or removed
        // from B to G, this list must change too, or props will appear on two tabs or on none.
        ClassID_Select = new List<string>() { "-2", "2", "3", "17", "9", "13", "7", "8", "20", "23" };
        PropShow();

    }
    /// <summary>
    /// The ID is stored on PanelB's AllKuCunPanelB before the panel is toggled, so it is already
    /// set when PanelB's enable handlers run.
    /// </summary>
    public void ShowThrowProp(string PropID)
    {

        transform.parent.Find("PanelB").GetComponent<AllKuCunPanelB>().PropID_Throw = PropID;


        // Turning PanelB off and then on makes Unity run its OnDisable and OnEnable again even if
        // it was already open, so showing a second prop refreshes it.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Only clears Mainload.isKunAllCunPanelOpen; this method does not deactivate the panel object
    /// itself.
    /// </summary>
    void CloseBT()
    {
        Mainload.isKunAllCunPanelOpen = false;
    }
}
