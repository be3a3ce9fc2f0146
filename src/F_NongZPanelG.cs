/*
 * Shows and empties the item store in column 9 of the clicked NongZ_now entry. Items can be sold
 * partly with Click_Left, by whole stack with Click_Right, all at once with SellBT, or moved into
 * Mainload.Prop_have with GetBT when FamilyData[5] allows it. Every change writes the list back to
 * column 9 and redraws through PropShow, which also recomputes PropNum, the total that GetBT
 * checks. SellBT and a successful GetBT close the panel and clear Mainload.isFNongZPanelOpen.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class F_NongZPanelG : MonoBehaviour
{
    private int PropNum;
    private int FengdiIndex;
    private int NongZIndex;
    private string[] GetPropData;

    // Start is called before the first frame update
    private void Start()
    {
        transform.Find("SellBT").GetComponent<Button>().onClick.AddListener(SellBT);
        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(GetBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        InitShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();

        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[671][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[411][Mainload.SetData[4]];
        transform.Find("SellBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[412][Mainload.SetData[4]];
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[413][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // The indices are copied when the panel opens, so every later action edits the same
        // NongZ_now entry even if the Mainload click fields change meanwhile.
        FengdiIndex = Mainload.FengdiIndex_click;
        NongZIndex = Mainload.DiXingIndex_click;
    }

    private void OnEnableShow()
    {
        PropShow();
    }

    private void PropShow()
    {
        // Column 9 holds "id@count" entries joined by '|', or the literal "null" when empty;
        // "null" splits into a one-element array, which the check below keeps from being parsed.
        GetPropData = Mainload.NongZ_now[FengdiIndex][NongZIndex][9].Split('|');

        //先删除先前生成的东西
        for (int i = 0; i < transform.Find("AllProp").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllProp").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // PropNum is recomputed on every redraw, so GetBT's capacity check sees the counts left by
        // the last edit.
        PropNum = 0;
        if (Mainload.NongZ_now[FengdiIndex][NongZIndex][9] != "null")
        {
            for (int i = 0; i < GetPropData.Length; i++)
            {
                PropNum += int.Parse(GetPropData[i].Split('@')[1]);
                GameObject GProp =
                    Instantiate((GameObject)Resources.Load("AllProp/" + GetPropData[i].Split('@')[0]));
                GProp.name = GetPropData[i].Split('@')[0];
                GProp.transform.GetComponent<PerProp>().ShowId = 15;
                GProp.transform.GetComponent<PerProp>().PriceInit = "1";
                GProp.transform.Find("Num").GetComponent<Text>().text = GetPropData[i].Split('@')[1];
                GProp.transform.SetParent(transform.Find("AllProp").Find("Viewport").Find("Content"));
                GProp.transform.localScale = new Vector3(1, 1, 1);
                // Eight columns 70 apart from x 45, rows 70 apart from y -40: entry 9 sits in
                // column 1, row 1 at (115, -110).
                GProp.transform.localPosition =
                    new Vector3(45 + 70 * (i % 8), -40 - 70 * Mathf.FloorToInt(i / 8f), 0);
            }
        }

        // Height allows 80 per row: 9 entries give ceil(9/8) = 2 rows, so 50 + 160 = 210.
        transform.Find("AllProp").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, 50 + 80 * Mathf.CeilToInt(GetPropData.Length / 8f));

        // In text 414, "@" becomes the stored total and "$" the value of FamilyData[5], both
        // formatted by FormulaData.NumShow.
        transform.Find("NumData").GetComponent<Text>().text = AllText.Text_UIA[414][Mainload.SetData[4]]
            .Replace("@", FormulaData.NumShow(PropNum))
            .Replace("$", FormulaData.NumShow(int.Parse(Mainload.FamilyData[5])));
    }

    public void Click_Left(int PropID)
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        // If the requested amount exceeds the stack, the count goes negative and adding it back
        // caps dec_num at the stack: count 3, amount 5 gives -2, then 5 + (-2) = 3 sold.
        int dec_num = Mainload.SelectNumPerAct[3];
        for (int i = 0; i < GetPropData.Length; i++)
        {
            if (PropID.ToString() == GetPropData[i].Split('@')[0])
            {
                GetPropData[i] = GetPropData[i].Split('@')[0] + "@" +
                                 (int.Parse(GetPropData[i].Split('@')[1]) - dec_num);
                if (int.Parse(GetPropData[i].Split('@')[1]) < 0)
                {
                    dec_num += int.Parse(GetPropData[i].Split('@')[1]);
                }

                break;
            }
        }

        // The list is rebuilt from scratch keeping only entries with a positive count, so a stack
        // sold to zero or below disappears and an emptied list stays "null".
        Mainload.NongZ_now[FengdiIndex][NongZIndex][9] = "null";
        for (int i = 0; i < GetPropData.Length; i++)
        {
            if (int.Parse(GetPropData[i].Split('@')[1]) > 0)
            {
                if (Mainload.NongZ_now[FengdiIndex][NongZIndex][9] == "null")
                {
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][9] = GetPropData[i];
                }
                else
                {
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][9] =
                        Mainload.NongZ_now[FengdiIndex][NongZIndex][9] + "|" + GetPropData[i];
                }
            }
        }

        // Coins gained are column 0 of the item's AllPropdata row times the amount actually
        // removed; the tip uses text 13 with "@" replaced by that sum.
        FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropID][0]) * dec_num);
        Mainload.Tip_Show.Add(new List<string>
        {
            "0",
            AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@",
                (int.Parse(Mainload.AllPropdata[PropID][0]) * dec_num).ToString())
        });

        PropShow();
    }

    public void Click_Right(int PropID)
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        for (int i = 0; i < GetPropData.Length; i++)
        {
            if (PropID.ToString() == GetPropData[i].Split('@')[0])
            {
                // The whole stack is sold: its count goes into the payment and the entry is set to
                // 0, so the rebuild below drops it.
                int is_sell = int.Parse(GetPropData[i].Split('@')[1]);
                FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropID][0]) * is_sell);
                Mainload.Tip_Show.Add(new List<string>
                {
                    "0",
                    AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@",
                        (int.Parse(Mainload.AllPropdata[PropID][0]) * is_sell).ToString())
                });

                GetPropData[i] = GetPropData[i].Split('@')[0] + "@0";
                break;
            }
        }

        Mainload.NongZ_now[FengdiIndex][NongZIndex][9] = "null";
        for (int i = 0; i < GetPropData.Length; i++)
        {
            if (int.Parse(GetPropData[i].Split('@')[1]) > 0)
            {
                if (Mainload.NongZ_now[FengdiIndex][NongZIndex][9] == "null")
                {
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][9] = GetPropData[i];
                }
                else
                {
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][9] =
                        Mainload.NongZ_now[FengdiIndex][NongZIndex][9] + "|" + GetPropData[i];
                }
            }
        }

        PropShow();
    }

    private void SellBT()
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        int sell_num = 0;
        // Only entries with a positive count add price times count; an empty store gives 0, in
        // which case no tip is queued, though ChangeCoins is still called.
        if (Mainload.NongZ_now[FengdiIndex][NongZIndex][9] != "null")
        {
            for (int i = 0; i < GetPropData.Length; i++)
            {
                if (int.Parse(GetPropData[i].Split('@')[1]) > 0)
                {
                    sell_num += int.Parse(Mainload.AllPropdata[int.Parse(GetPropData[i].Split('@')[0])][0]) *
                                int.Parse(GetPropData[i].Split('@')[1]);
                }
            }
        }

        Mainload.NongZ_now[FengdiIndex][NongZIndex][9] = "null";
        FormulaData.ChangeCoins(sell_num);
        if (sell_num > 0)
        {
            Mainload.Tip_Show.Add(new List<string>
            {
                "0",
                AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(sell_num))
            });
        }

        // The store is cleared and redrawn before the panel closes and Mainload.isFNongZPanelOpen
        // is reset.
        PropShow();

        //离开系统
        gameObject.SetActive(false);
        Mainload.isFNongZPanelOpen = false;
    }

    private void GetBT()
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        // FamilyData[5] is treated as available capacity: items move only if PropNum fits, e.g.
        // capacity 50 and 12 items leave 38; otherwise tip 21 is queued and the panel stays open
        // unchanged.
        if (PropNum <= int.Parse(Mainload.FamilyData[5]))
        {
            if (Mainload.NongZ_now[FengdiIndex][NongZIndex][9] != "null")
            {
                for (int i = 0; i < GetPropData.Length; i++)
                {
                    if (int.Parse(GetPropData[i].Split('@')[1]) > 0)
                    {
                        bool is_have = false;
                        for (int k = 0; k < Mainload.Prop_have.Count; k++)
                        {
                            // Prop_have rows are [id, count] strings; a matching id gets its count
                            // increased, otherwise a new row is appended, so no second row is made
                            // for an id already present.
                            if (GetPropData[i].Split('@')[0] == Mainload.Prop_have[k][0])
                            {
                                is_have = true;
                                Mainload.Prop_have[k][1] =
                                    (int.Parse(Mainload.Prop_have[k][1]) + int.Parse(GetPropData[i].Split('@')[1]))
                                    .ToString();
                                break;
                            }
                        }

                        if (!is_have)
                        {
                            Mainload.Prop_have.Add(new List<string>
                            {
                                GetPropData[i].Split('@')[0],
                                GetPropData[i].Split('@')[1]
                            });
                        }
                    }
                }
            }

            Mainload.NongZ_now[FengdiIndex][NongZIndex][9] = "null";
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - PropNum).ToString();
            if (PropNum > 0)
            {
                Mainload.Tip_Show.Add(new List<string>
                    { "1", AllText.Text_TipShow[53][Mainload.SetData[4]] });
            }

            PropShow();

            //离开系统
            gameObject.SetActive(false);
            Mainload.isFNongZPanelOpen = false;
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
        }
    }

    private void SelectNumBT()
    {
        // Every other action in this panel closes PanelH again before making its change.
        transform.parent.Find("PanelH").gameObject.SetActive(true);
    }
}
