/*
 * Represents one material requirement row in an event panel. CailiData[0] picks the kind: -1 is
 * coins, -2 is CGNum[1] priced through YuanbaoToCoins, and anything else is a prop class.
 * CailiData[1] holds the amount in coin-value units. On Start it checks whether the player can
 * afford it, reporting success to a MinJuEventPanelH five levels up. It then shows the state as
 * unmet, met or manually selected. Clicking a prop row opens Panel_1 with this row's data.
 * ReduceProp is called from outside to actually spend coins, CGNum[1] or props, and adds the
 * consumed prop count to FamilyData[5].
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerCailiShuoMei : MonoBehaviour
{
    public List<int> CailiData;
    /// <summary>
    /// Each entry is {propID, count}. A non-empty list switches the row to manual selection (state
    /// 2) and makes ReduceProp spend exactly these entries.
    /// </summary>
    public List<List<int>> Prop_Selected;
    /// <summary>
    /// 0 is not affordable, 1 is affordable, 2 means props were selected by hand.
    /// </summary>
    int StateNow;
    void Awake()
    {
        // Created in Awake because OnEnable, which reads Prop_Selected, runs before Start.
        Prop_Selected = new List<List<int>>();
    }
    void Start()
    {
        this.transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        // initData must run before initShow, which calls OnEnableShow to replace the state text
        // set during the first OnEnable, when StateNow was still 0.
        initData();
        initShow();
        initSize();
    }
    void OnEnable()
    {
        OnEnableShow();
    }
    void initData()
    {
        StateNow = 0;
        int needCaiLi = CailiData[1];
        if (CailiData[0] == -1)
        {
            if (FormulaData.GetCoinsNum() >= needCaiLi)
            {
                StateNow = 1;
                this.transform.parent.parent.parent.parent.parent.GetComponent<MinJuEventPanelH>().ChangeSucess();
            }
        }
        else if (CailiData[0] == -2)
        {
            // The coin amount is converted to CGNum units and rounded. For example, 1000 with
            // YuanbaoToCoins 100 needs 10.
            if (int.Parse(Mainload.CGNum[1]) >= Mathf.RoundToInt(needCaiLi / (float)Mainload.YuanbaoToCoins))
            {
                StateNow = 1;
                this.transform.parent.parent.parent.parent.parent.GetComponent<MinJuEventPanelH>().ChangeSucess();
            }
        }
        else
        {
            // Each Prop_have entry is {propID, count}. AllPropdata[propID] gives the value per
            // unit at [0] and the class at [1]. Classes 7 and 8 are pooled as one requirement.
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (CailiData[0] == 7 || CailiData[0] == 8)
                {
                    if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "7" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "8")
                    {
                        if (needCaiLi <= 0)
                        {
                            break;
                        }
                        // Subtracts the stack's total value. For example, need 100: a stack of 2
                        // at 30 leaves 40, and then a stack of 3 at 50 leaves -110, which passes.
                        needCaiLi -= int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]) * int.Parse(Mainload.Prop_have[i][1]);
                    }
                }
                else
                {
                    if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == CailiData[0].ToString())
                    {
                        if (needCaiLi <= 0)
                        {
                            break;
                        }
                        needCaiLi -= int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]) * int.Parse(Mainload.Prop_have[i][1]);
                    }
                }
            }
            // Ends at zero or below once the matching stacks cover the need. It also stays above
            // zero if no stack matches.
            if (needCaiLi <= 0)
            {
                StateNow = 1;
                this.transform.parent.parent.parent.parent.parent.GetComponent<MinJuEventPanelH>().ChangeSucess();
            }
        }
    }
    void initShow()
    {
        if (CailiData[0] == -1)
        {
            // Text_UIA[1247] takes the material name at "@" and the formatted amount at "$". Coins
            // and prop classes share this template, while CGNum uses 1376 with the converted
            // amount.
            this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1247][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[388][Mainload.SetData[4]]).Replace("$", FormulaData.NumShow(CailiData[1]));
        }
        else if (CailiData[0] == -2)
        {
            this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1376][Mainload.SetData[4]].Replace("@", AllText.Text_UIA[389][Mainload.SetData[4]]).Replace("$", FormulaData.NumShow(Mathf.RoundToInt(CailiData[1] / (float)Mainload.YuanbaoToCoins)));
        }
        else
        {
            this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1247][Mainload.SetData[4]].Replace("@", AllText.Text_AllPropClass[CailiData[0]][Mainload.SetData[4]]).Replace("$", FormulaData.NumShow(CailiData[1]));
        }  
        OnEnableShow();
    }
    void initSize()
    {
	    // SetData[4] selects the language column throughout; index 0 gets larger fonts.
	    if (Mainload.SetData[4] == 0)
	    {
	        this.transform.Find("Info").GetComponent<Text>().fontSize = 18;
	        this.transform.Find("State").GetComponent<Text>().fontSize = 18;
	    }
	    else
	    {
	        this.transform.Find("Info").GetComponent<Text>().fontSize = 16;
	        this.transform.Find("State").GetComponent<Text>().fontSize = 14;
	    }
    }
    void OnEnableShow()
    {
        // A manual selection overrides the computed state every time the row is enabled, including
        // on return from Panel_1.
        if (Prop_Selected.Count > 0)
        {
            this.StateNow = 2;
        }
        if (StateNow == 0)
        {
            this.transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1248][Mainload.SetData[4]];
        }
        else if (StateNow == 1)
        {
            this.transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1249][Mainload.SetData[4]];
        }
        else if (StateNow == 2)
        {
            this.transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1250][Mainload.SetData[4]];
        }
    }

    void ClickBT()
    {
            // Only prop kinds can be chosen item by item. Coin and CGNum rows just show tip 240.
            if (CailiData[0] >= 0)
            {
                // Panel_1 receives this row's requirement and selection list, then opens while the
                // four-level ancestor hides.
                this.transform.parent.parent.parent.parent.parent.Find("Panel_1").GetComponent<MinJuEventPanelHB>().CaliData = CailiData;
                this.transform.parent.parent.parent.parent.parent.Find("Panel_1").GetComponent<MinJuEventPanelHB>().PropSelected = Prop_Selected;
                this.transform.parent.parent.parent.parent.parent.Find("Panel_1").gameObject.SetActive(true);
                this.transform.parent.parent.parent.parent.gameObject.SetActive(false);
            }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[240][Mainload.SetData[4]] });
        }

    }

    public void ReduceProp()
    {
        // Does nothing for rows that were never affordable or selected.
        if(StateNow!=0)
        {
            int needCaiLi = CailiData[1];
            if (CailiData[0] == -1)
            {
                // Affordability is rechecked here because coins may have changed since initData.
                if (FormulaData.GetCoinsNum() >= needCaiLi)
                {
                    FormulaData.ChangeCoins(-needCaiLi);
                }
            }
            else if (CailiData[0] == -2)
            {
                if (int.Parse(Mainload.CGNum[1]) >= Mathf.RoundToInt(needCaiLi / (float)Mainload.YuanbaoToCoins))
                {
                    Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) - Mathf.RoundToInt(needCaiLi / (float)Mainload.YuanbaoToCoins)).ToString();
                }
            }
            else
            {
                if (Prop_Selected.Count > 0)
                {
                    // Spends exactly the hand-picked counts. Each selection subtracts from its
                    // first matching stack and adds the same count to FamilyData[5]. The stack is
                    // removed when it reaches zero.
                    for (int j = 0; j < Prop_Selected.Count; j++)
                    {
                        for (int i = 0; i < Mainload.Prop_have.Count; i++)
                        {
                            if (Prop_Selected[j][0].ToString() == Mainload.Prop_have[i][0])
                            {
                                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - Prop_Selected[j][1]).ToString();
                                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + Prop_Selected[j][1]).ToString();
                                if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                                {
                                    Mainload.Prop_have.RemoveAt(i);
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Automatic spending walks Prop_have in order with the same class matching as
                    // initData. Whole stacks are consumed while they fit within the remaining
                    // need.
                    for (int i = 0; i < Mainload.Prop_have.Count; i++)
                    {
                        if (CailiData[0] == 7 || CailiData[0] == 8)
                        {
                            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "7" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "8")
                            {
                                if (needCaiLi >= int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]) * int.Parse(Mainload.Prop_have[i][1]))
                                {
                                    needCaiLi -= int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]) * int.Parse(Mainload.Prop_have[i][1]);
                                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + int.Parse(Mainload.Prop_have[i][1])).ToString();
                                    // Removing shifts the next stack into index i, so i-- keeps it
                                    // from being skipped.
                                    Mainload.Prop_have.RemoveAt(i);
                                    i--;
                                }
                                else
                                {
                                    // The last stack gives up only ceil(need/value) units. For
                                    // example, need 100 at value 30 with 5 units takes 4 and
                                    // leaves 1. If need has already reached 0, this branch takes 0
                                    // units and ends the loop.
                                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - Mathf.CeilToInt(needCaiLi / float.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]))).ToString();
                                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + Mathf.CeilToInt(needCaiLi / float.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]))).ToString();
                                    if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                                    {
                                        Mainload.Prop_have.RemoveAt(i);
                                        i--;
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == CailiData[0].ToString())
                            {
                                if (needCaiLi >= int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]) * int.Parse(Mainload.Prop_have[i][1]))
                                {
                                    needCaiLi -= int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]) * int.Parse(Mainload.Prop_have[i][1]);
                                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + int.Parse(Mainload.Prop_have[i][1])).ToString();
                                    Mainload.Prop_have.RemoveAt(i);
                                    i--;
                                }
                                else
                                {
                                    // Same partial consumption as the 7/8 branch, for a single
                                    // prop class.
                                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - Mathf.CeilToInt(needCaiLi / float.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]))).ToString();
                                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + Mathf.CeilToInt(needCaiLi / float.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][0]))).ToString();
                                    if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                                    {
                                        Mainload.Prop_have.RemoveAt(i);
                                        i--;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }       
    }
}
