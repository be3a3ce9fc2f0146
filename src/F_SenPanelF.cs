/*
 * Settles the hunt's catch. OnEnableData groups the results passed in from the previous panel into
 * PropGet rows of [prop ID, count], and the player moves amounts between that list and PropToCang,
 * the list bound for storage. AddBT, RemoveBT and ToCangBT shift counts between the two lists and
 * redraw through PropShow, which also recomputes propNum_ToCang against the free space in
 * Mainload.FamilyData[5]. SureBT sells whatever remains in PropGet for coins, adds PropToCang to
 * Mainload.Prop_have, reduces the free space and returns to PanelA.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class F_SenPanelF : MonoBehaviour
{
    public List<List<int>> ShoulieData;
    /// <summary>
    /// Each row is [prop ID, count]; every add merges into an existing row, so a prop ID appears in
    /// at most one row of each list.
    /// </summary>
    private List<List<int>> PropGet;

    private List<List<int>> PropToCang;
    /// <summary>
    /// Sum of the PropToCang counts. It is refreshed only in PropShow, and AddBT and ToCangBT
    /// subtract it from FamilyData[5] to get the free space.
    /// </summary>
    private int propNum_ToCang;


    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SureBT();
        });

        transform.Find("ToCangBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            ToCangBT();
        });

        // SelectNumBT only shows PanelG; each move action hides PanelG again and reads its step
        // from Mainload.SelectNumPerAct[4].
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);

        initShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0f, 0f, 0f);


        OnEnableData();
        OnEnableShow();

        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[643][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[644][Mainload.SetData[4]];
        transform.Find("ToCangBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[645][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[647][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        PropGet = new List<List<int>>();
        PropToCang = new List<List<int>>();
        for (int i = 0; i < ShoulieData.Count; i++)
        {
            bool isHave = false;
            for (int j = 0; j < PropGet.Count; j++)
            {
                // Results are grouped by the prop ID in field 0 of the animal's
                // AnimalForShouLieData row: results whose props are 12, 12 and 30 give [[12, 2],
                // [30, 1]].
                if (Mainload.AnimalForShouLieData[ShoulieData[i][1]][0] == PropGet[j][0].ToString())
                {
                    isHave = true;
                    PropGet[j][1]++;
                    break;
                }
            }
            if (!isHave)
            {
                PropGet.Add(new List<int>() { int.Parse(Mainload.AnimalForShouLieData[ShoulieData[i][1]][0]), 1 });
            }
        }
    }

    private void OnEnableShow()
    {
        PropShow();
    }

    private void PropShow()
    {
        propNum_ToCang = 0;
        for (int i = 0; i < PropToCang.Count; i++)
        {
            propNum_ToCang += PropToCang[i][1];
        }
        // @ becomes the amount picked for storage and $ the free space in FamilyData[5], both
        // formatted through FormulaData.NumShow.
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[646][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(propNum_ToCang)).Replace("$", FormulaData.NumShow(int.Parse(Mainload.FamilyData[5])));

        // Destroy is deferred to the end of the frame, so the child indices stay valid during
        // these loops.
        for (int i = 0; i < transform.Find("AllPropGet").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllPropGet").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllPropCang").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllPropCang").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Eight props per row: 9 props give a height of 50 + 70 * 2 = 190.
        transform.Find("AllPropGet").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt((float)PropGet.Count / 8));
        transform.Find("AllPropCang").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt((float)PropToCang.Count / 8));

        for (int i = 0; i < PropGet.Count; i++)
        {
            // Each icon is the prefab at Resources path AllProp/ followed by the prop ID; ShowId
            // 23 marks the sale grid and 24 the storage grid.
            GameObject p = Instantiate((GameObject)Resources.Load("AllProp/" + PropGet[i][0].ToString()));
            p.name = PropGet[i][0].ToString();
            p.transform.GetComponent<PerProp>().ShowId = 23;
            p.transform.GetComponent<PerProp>().PriceInit = "1";
            p.transform.Find("Num").GetComponent<Text>().text = PropGet[i][1].ToString();
            p.transform.SetParent(transform.Find("AllPropGet").Find("Viewport").Find("Content"));
            p.transform.localScale = new Vector3(1f, 1f, 1f);
            // The tenth prop (i 9) sits in column 1, row 1, at (115, -110).
            p.transform.localPosition = new Vector3(45 + 70 * (i % 8), -40 - 70 * Mathf.FloorToInt((float)i / 8), 0f);
        }
        for (int i = 0; i < PropToCang.Count; i++)
        {
            GameObject p = Instantiate((GameObject)Resources.Load("AllProp/" + PropToCang[i][0].ToString()));
            p.name = PropToCang[i][0].ToString();
            p.transform.GetComponent<PerProp>().ShowId = 24;
            p.transform.GetComponent<PerProp>().PriceInit = "1";
            p.transform.Find("Num").GetComponent<Text>().text = PropToCang[i][1].ToString();
            p.transform.SetParent(transform.Find("AllPropCang").Find("Viewport").Find("Content"));
            p.transform.localScale = new Vector3(1f, 1f, 1f);
            p.transform.localPosition = new Vector3(45 + 70 * (i % 8), -40 - 70 * Mathf.FloorToInt((float)i / 8), 0f);
        }
    }

    public void AddBT(int propID)
    {
        transform.parent.Find("PanelG").gameObject.SetActive(false);

        // moveCount starts as the step the player chose and ends as the amount actually moved.
        int moveCount = Mainload.SelectNumPerAct[4];
        // The move goes ahead whenever any free space is left; otherwise tip 21 is queued and
        // nothing changes.
        if ((int.Parse(Mainload.FamilyData[5]) - propNum_ToCang) > 0)
        {
            for (int i = 0; i < PropGet.Count; i++)
            {
                if (propID == PropGet[i][0])
                {
                    PropGet[i][1] -= moveCount;
                    if (PropGet[i][1] <= 0)
                    {
                        // Clamps to what was there: holding 3 with a step of 5 gives -2, so moveCount
                        // becomes 3 and the row is removed.
                        moveCount += PropGet[i][1];
                        PropGet.RemoveAt(i);
                    }
                    break;
                }
            }


            bool isHave = false;
            // The moved amount merges into an existing storage row or starts a new row at the end.
            for (int i = 0; i < PropToCang.Count; i++)
            {
                if (propID == PropToCang[i][0])
                {
                    isHave = true;
                    PropToCang[i][1] += moveCount;
                    break;
                }
            }
            if (!isHave)
            {
                PropToCang.Add(new List<int>() { propID, moveCount });
            }

            PropShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
        }
    }

    public void RemoveBT(int propID)
    {
        transform.parent.Find("PanelG").gameObject.SetActive(false);

        // Mirrors AddBT without a space check: the count is clamped the same way and goes back to
        // PropGet, appended at the end if its row was removed earlier.
        int moveCount = Mainload.SelectNumPerAct[4];
        for (int i = 0; i < PropToCang.Count; i++)
        {
            if (propID == PropToCang[i][0])
            {
                PropToCang[i][1] -= moveCount;
                if (PropToCang[i][1] <= 0)
                {
                    moveCount += PropToCang[i][1];
                    PropToCang.RemoveAt(i);
                }
                break;
            }
        }


        bool isHave = false;
        for (int i = 0; i < PropGet.Count; i++)
        {
            if (propID == PropGet[i][0])
            {
                isHave = true;
                PropGet[i][1] += moveCount;
                break;
            }
        }
        if (!isHave)
        {
            PropGet.Add(new List<int>() { propID, moveCount });
        }

        PropShow();
    }

    private void ToCangBT()
    {
        transform.parent.Find("PanelG").gameObject.SetActive(false);

        // Merges unsold stacks into storage up to the free space and drops emptied rows from the sale list.
        int free = int.Parse(Mainload.FamilyData[5]) - propNum_ToCang;
        for (int i = 0; i < PropGet.Count; i++)
        {
            int move = Mathf.Min(PropGet[i][1], free);
            if (move <= 0) break;
            free -= move;
            bool isHave = false;
            for (int j = 0; j < PropToCang.Count; j++)
            {
                if (PropGet[i][0] == PropToCang[j][0])
                {
                    isHave = true;
                    PropToCang[j][1] += move;
                    break;
                }
            }
            if (!isHave)
            {
                PropToCang.Add(new List<int>() { PropGet[i][0], move });
            }
            PropGet[i][1] -= move;
        }

        // Emptied rows are removed after the loop so that removal does not shift indices during
        // it.
        PropGet.RemoveAll(x => x[1] <= 0);
        PropShow();
    }

    private void SureBT()
    {
        transform.parent.Find("PanelG").gameObject.SetActive(false);

        for (int i = 0; i < PropGet.Count; i++)
        {
            // The unit price is field 0 of the prop's AllPropdata row: 3 props priced at 20 add 60
            // coins.
            FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropGet[i][0]][0]) * PropGet[i][1]);
        }

        for (int i = 0; i < PropToCang.Count; i++)
        {
            bool isHave = false;
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (PropToCang[i][0].ToString() == Mainload.Prop_have[j][0])
                {
                    isHave = true;
                    // Prop_have stores ID and count as strings, so counts are parsed, summed and
                    // written back as text.
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) + PropToCang[i][1]).ToString();
                    break;
                }
            }
            if (!isHave)
            {
                Mainload.Prop_have.Add(new List<string>() { PropToCang[i][0].ToString(), PropToCang[i][1].ToString() });
            }

            // Free space drops by each stored amount, keeping FamilyData[5] in step with what
            // storage now holds.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - PropToCang[i][1]).ToString();
        }


        // Task counter 73 goes up by one each time a catch is settled.
        FormulaData.TaskOrder_AddNum(73, 1);

        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void SelectNumBT()
    {
        transform.parent.Find("PanelG").gameObject.SetActive(true);
    }
}
