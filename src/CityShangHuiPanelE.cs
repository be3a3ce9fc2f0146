/*
 * Shows the staged outcome of a city trade round, then either settles it or lets the player make
 * up a shortfall. When the panel is enabled, it walks the ranking list to find the entries placed
 * before the player's own entry. It asks FormulaData how much of the prop each of those entries
 * takes and queues one tip line per step with Invoke, half a second apart. After the last tip,
 * ResultShow reports whether any quantity is left, settles through ResultForm when none is, and
 * then reveals the buttons. Coins, the Prop_have stock rows and FamilyData[5] are shared state in
 * Mainload, and every finishing path returns to the sibling PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CityShangHuiPanelE : MonoBehaviour
{
    /// <summary>
    /// Each entry is '@'-separated: field 0 is an id, or "-1" for the player's own entry; field 1
    /// starts with a code "0", "1" or "2" before '^' that picks the member list; field 3 is an
    /// index, and entries with a negative index are skipped.
    /// </summary>
    public List<string> AllMemberSH_Rank;
    /// <summary>
    /// Selects the flow: in BuqiBT, 1 and 4 take from the stock for coins while 2 and 3 add to it
    /// for coins, and only 1 and 2 call EffectPriceForProp.
    /// </summary>
    public int ActID;
    public int PropID;
    /// <summary>
    /// Percentage applied to the base price in Mainload.AllPropdata[PropID][0]; the unit price is
    /// rounded up before being multiplied by PropNum, e.g. base 33 at 110 gives 36.3, so 37 per
    /// unit and 148 for 4.
    /// </summary>
    public int PriceBili;
    /// <summary>
    /// Quantity the round is about; it is never reduced here, and PropNum_last tracks the part
    /// still unassigned.
    /// </summary>
    public int PropNum;
    /// <summary>
    /// Ids of the ranking entries placed before the player's entry, in list order; rebuilt on every
    /// enable.
    /// </summary>
    private List<int> CanAddShiJia;
    /// <summary>
    /// Next tip slot for InfoShow to fill; it advances by one on each call.
    /// </summary>
    private int TipShowIndex;
    private List<string> TipShowText;
    /// <summary>
    /// Quantity still unassigned after each listed entry takes its share; 0 means the whole
    /// quantity was absorbed.
    /// </summary>
    private int PropNum_last;
    /// <summary>
    /// Delay of the last queued tip, so ResultShow can follow it half a second later.
    /// </summary>
    private float TimeInvok;
    /// <summary>
    /// Taken from the second '|' field of Mainload.SceneID and passed to EffectPriceForProp.
    /// </summary>
    private int CityID;
    /// <summary>
    /// Field 4 of the player's member record, used to pick the icon named "ActID_value".
    /// </summary>
    private string Sex_MemberYours;

    /// <summary>
    /// Listeners are added once here; Unity calls OnEnable before Start, so the first reveal is
    /// queued before the labels and font sizes below are set.
    /// </summary>
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("BuqiBT").GetComponent<Button>().onClick.AddListener(BuqiBT);
        initSize();
        InitData();
    }

    /// <summary>
    /// Data must be rebuilt before the display step, which reads CanAddShiJia, PropNum_last and
    /// Sex_MemberYours.
    /// </summary>
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// Mainload.SetData[4] is the same index that picks the text column everywhere in this class; 0
    /// gives the four tips size 18, any other value gives 16.
    /// </summary>
    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }

    private void InitData()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[698][Mainload.SetData[4]];
        transform.Find("BuqiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[699][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // int.Parse throws if SceneID has no integer in its second '|' field.
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        TipShowIndex = 0;
        TimeInvok = 0;
        PropNum_last = PropNum;
        TipShowText = new List<string>();
        CanAddShiJia = new List<int>();
        // Scans in rank order and stops at the player's entry, so only entries ranked above it can
        // take a share; with no "-1" entry, every entry with a non-negative field 3 is collected
        // and Sex_MemberYours keeps its previous value.
        for (int i = 0; i < AllMemberSH_Rank.Count; i++)
        {
            if (AllMemberSH_Rank[i].Split('@')[0] == "-1")
            {
                // The code before '^' picks the source: 0 reads column 4 of Member_now, 1 column 2
                // of Member_qu, 2 column 2 of MenKe_Now; any other code leaves the sex unchanged
                // but still ends the scan.
                if (AllMemberSH_Rank[i].Split('@')[1].Split('^')[0] == "0")
                {
                    Sex_MemberYours = Mainload.Member_now[int.Parse(AllMemberSH_Rank[i].Split('@')[3])][4].Split('|')[4];
                }
                else if (AllMemberSH_Rank[i].Split('@')[1].Split('^')[0] == "1")
                {
                    Sex_MemberYours = Mainload.Member_qu[int.Parse(AllMemberSH_Rank[i].Split('@')[3])][2].Split('|')[4];
                }
                else if (AllMemberSH_Rank[i].Split('@')[1].Split('^')[0] == "2")
                {
                    Sex_MemberYours = Mainload.MenKe_Now[int.Parse(AllMemberSH_Rank[i].Split('@')[3])][2].Split('|')[4];
                }
                break;
            }
            else
            {
                if (int.Parse(AllMemberSH_Rank[i].Split('@')[3]) >= 0)
                {
                    CanAddShiJia.Add(int.Parse(AllMemberSH_Rank[i].Split('@')[0]));
                }
            }
        }
    }

    private void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("ShowIcon").childCount; i++)
        {
            transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false);
        }
        // Only the icon for this ActID and sex stays visible; if no child has that name, Find
        // returns null and this line throws.
        transform.Find("ShowIcon").Find(ActID.ToString() + "_" + Sex_MemberYours).gameObject.SetActive(true);

        // Tips and buttons start hidden and are revealed later by the queued Invoke calls.
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        transform.Find("CancelBT").gameObject.SetActive(false);
        transform.Find("BuqiBT").gameObject.SetActive(false);

        // Each entry reached while quantity is left queues one tip at i*0.5 s; once the remainder
        // hits 0, later entries queue nothing, so queued tips run contiguously from slot 0 and in
        // TipShowText order.
        for (int i = 0; i < CanAddShiJia.Count; i++)
        {
            if (PropNum_last > 0)
            {
                // N is how much this entry takes; a positive N consumes min(N, remainder), e.g.
                // remainder 10 with N of 4 then 3 shows 4 and 3 and leaves 3, while an N of 0 or
                // less adds text 695 and consumes nothing.
                int N = FormulaData.PropNumForTaskSH_CanYu(CanAddShiJia[i], PropID);
                if (N > 0)
                {
                    if (PropNum_last >= N)
                    {
                        TipShowText.Add(AllText.Text_UIA[694][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(CanAddShiJia[i], false)).Replace("$", N.ToString()));
                        PropNum_last = PropNum_last - N;
                    }
                    else
                    {
                        TipShowText.Add(AllText.Text_UIA[694][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(CanAddShiJia[i], false)).Replace("$", PropNum_last.ToString()));
                        PropNum_last = 0;
                    }
                }
                else
                {
                    TipShowText.Add(AllText.Text_UIA[695][Mainload.SetData[4]]);
                }

                Invoke("InfoShow", i * 0.5f);
                TimeInvok = i * 0.5f;
            }
        }
        
        // Any leftover pads the list with text 695 up to three slots on the same half-second
        // schedule, e.g. no listed entries and PropNum 5 queue three pads at 0, 0.5 and 1.0 s;
        // with three or more listed entries nothing is padded.
        if (PropNum_last > 0)
        {
            for (int i = CanAddShiJia.Count; i < 3; i++)
            {
                TipShowText.Add(AllText.Text_UIA[695][Mainload.SetData[4]]);
                Invoke("InfoShow", i * 0.5f);
                TimeInvok = i * 0.5f;
            }
        }
        
        // With nothing queued, TimeInvok stays 0 and the result appears after 0.5 s; with PropNum
        // 0 that result settles at once.
        Invoke("ResultShow", TimeInvok + 0.5f);
    }

    /// <summary>
    /// Only slots 0 to 2 map to TipA, TipB and TipC; later calls just advance the index, so a
    /// fourth tip never appears.
    /// </summary>
    private void InfoShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = TipShowText[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = TipShowText[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = TipShowText[TipShowIndex];
        }

        TipShowIndex++;
    }

    /// <summary>
    /// A remainder above 0 shows text 696 and leaves the next step to the buttons; otherwise text
    /// 697 is shown and ResultForm settles immediately.
    /// </summary>
    private void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        if (PropNum_last > 0)
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[696][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[697][Mainload.SetData[4]];
            ResultForm();
        }

        Invoke("ShowBT", 0.5f);
    }

    /// <summary>
    /// ActID 1 and 2 offer Cancel and Buqi when quantity is left and Sure otherwise; 3 and 4 offer
    /// only Sure, and any other ActID shows no button.
    /// </summary>
    private void ShowBT()
    {
        if (ActID == 1 || ActID == 2)
        {
            if (PropNum_last > 0)
            {
                transform.Find("CancelBT").gameObject.SetActive(true);
                transform.Find("BuqiBT").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("SureBT").gameObject.SetActive(true);
            }
        }
        else if (ActID == 3 || ActID == 4)
        {
            transform.Find("SureBT").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reached only when the whole quantity was absorbed; for 1 and 2 the trade just goes to
    /// EffectPriceForProp with the city, with no change to coins or stock.
    /// </summary>
    private void ResultForm()
    {
        if (ActID == 1 || ActID == 2)
        {
            FormulaData.EffectPriceForProp(PropID.ToString(), PropNum, PriceBili, CityID);
        }
        else if (ActID == 3)
        {
            // Buying: the rounded-up unit price times PropNum is taken from coins before the stock
            // is raised.
            FormulaData.ChangeCoins(-(Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceBili / 100f)) * PropNum));

            // Adds to the existing Prop_have row for PropID, or appends a new [id, count] row if
            // none matches.
            bool isInfo = false;
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == PropID.ToString())
                {
                    isInfo = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + PropNum).ToString();
                    break;
                }
            }
            if (!isInfo)
            {
                Mainload.Prop_have.Add(new List<string>() { PropID.ToString(), PropNum.ToString() });
            }

            // FamilyData[5] moves opposite to the prop stock: down by PropNum on a purchase, up on
            // a sale.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - PropNum).ToString();

            // Settling 3 or 4 returns to PanelA straight away and hides this panel.
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (ActID == 4)
        {
            // Selling: coins rise by the same rounded-up total, and the stock row is reduced and
            // removed once it reaches 0 or below.
            FormulaData.ChangeCoins(Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceBili / 100f)) * PropNum);

            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == PropID.ToString())
                {
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - PropNum).ToString();
                    if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                    {
                        Mainload.Prop_have.RemoveAt(i);
                    }
                    break;
                }
            }

            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + PropNum).ToString();

            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sure and Cancel both only return to PanelA and change no data.
    /// </summary>
    private void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void CancelBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Makes up a shortfall by trading the full PropNum against the player's own stock; each path
    /// checks the coins or stock it needs first and, if short, adds a [“1”, text] tip to
    /// Mainload.Tip_Show instead.
    /// </summary>
    private void BuqiBT()
    {
        if (ActID == 1 || ActID == 2)
        {
            if (ActID == 1)
            {
                // 1 sells from the stock; PropNumIs stays 0 when PropID has no row.
                int PropNumIs = 0;
                int PropIndex = 0;
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == PropID.ToString())
                    {
                        PropNumIs = int.Parse(Mainload.Prop_have[i][1]);
                        PropIndex = i;
                        break;
                    }
                }
                if (PropNumIs >= PropNum)
                {
                    // Coins, stock and FamilyData[5] change as in the ActID 4 sale, and then the
                    // price effect is applied with the city.
                    FormulaData.ChangeCoins(Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceBili / 100f)) * PropNum);
                    Mainload.Prop_have[PropIndex][1] = (int.Parse(Mainload.Prop_have[PropIndex][1]) - PropNum).ToString();
                    if (int.Parse(Mainload.Prop_have[PropIndex][1]) <= 0)
                    {
                        Mainload.Prop_have.RemoveAt(PropIndex);
                    }

                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + PropNum).ToString();

                    FormulaData.EffectPriceForProp(PropID.ToString(), PropNum, PriceBili, CityID);

                    transform.parent.Find("PanelA").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
                }
            }
            else if (ActID == 2)
            {
                // 2 buys: the coin check comes first (tip 8 when short), and then FamilyData[5]
                // must cover PropNum (tip 21 when short).
                if (FormulaData.GetCoinsNum() >= Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceBili / 100f)) * PropNum)
                {
                    if (int.Parse(Mainload.FamilyData[5]) >= PropNum)
                    {
                        FormulaData.ChangeCoins(-(Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceBili / 100f)) * PropNum));

                        bool isInfo = false;
                        for (int i = 0; i < Mainload.Prop_have.Count; i++)
                        {
                            if (Mainload.Prop_have[i][0] == PropID.ToString())
                            {
                                isInfo = true;
                                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + PropNum).ToString();
                                break;
                            }
                        }
                        if (!isInfo)
                        {
                            Mainload.Prop_have.Add(new List<string>() { PropID.ToString(), PropNum.ToString() });
                        }

                        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - PropNum).ToString();

                        // Unlike ActID 3, this purchase is also passed to EffectPriceForProp.
                        FormulaData.EffectPriceForProp(PropID.ToString(), PropNum, PriceBili, CityID);

                        transform.parent.Find("PanelA").gameObject.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
                    }
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                }
            }
        }
        else if (ActID == 3 || ActID == 4)
        {
            // 3 repeats the ActID 2 purchase without EffectPriceForProp.
            if (ActID == 3)
            {
                if (FormulaData.GetCoinsNum() >= Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceBili / 100f)) * PropNum)
                {
                    if (int.Parse(Mainload.FamilyData[5]) >= PropNum)
                    {
                        FormulaData.ChangeCoins(-(Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceBili / 100f)) * PropNum));

                        bool isInfo = false;
                        for (int i = 0; i < Mainload.Prop_have.Count; i++)
                        {
                            if (Mainload.Prop_have[i][0] == PropID.ToString())
                            {
                                isInfo = true;
                                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + PropNum).ToString();
                                break;
                            }
                        }
                        if (!isInfo)
                        {
                            Mainload.Prop_have.Add(new List<string>() { PropID.ToString(), PropNum.ToString() });
                        }

                        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - PropNum).ToString();

                        transform.parent.Find("PanelA").gameObject.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
                    }
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                }
            }
            else if (ActID == 4)
            {
                // 4 repeats the ActID 1 sale without EffectPriceForProp; tip 22 when the stock is
                // short.
                int PropNumIs = 0;
                int PropIndex = 0;
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == PropID.ToString())
                    {
                        PropNumIs = int.Parse(Mainload.Prop_have[i][1]);
                        PropIndex = i;
                        break;
                    }
                }
                if (PropNumIs >= PropNum)
                {
                    FormulaData.ChangeCoins(Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceBili / 100f)) * PropNum);
                    Mainload.Prop_have[PropIndex][1] = (int.Parse(Mainload.Prop_have[PropIndex][1]) - PropNum).ToString();
                    if (int.Parse(Mainload.Prop_have[PropIndex][1]) <= 0)
                    {
                        Mainload.Prop_have.RemoveAt(PropIndex);
                    }

                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + PropNum).ToString();

                    transform.parent.Find("PanelA").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
                }
            }
        }
    }
}
