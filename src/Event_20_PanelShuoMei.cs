/*
 * Deducts a cost and lists candidate members each time the panel is enabled, then applies the
 * player's pick. OnEnable asks FormuAct.TuoMei_MemberEvent for entries built from MemberIndex_now,
 * ActID and Prop_Selected. It charges Cost_Num coins only if any entries came back, and lays out
 * one PerMemberBT button per entry in a five-column grid. SelectBT spends the selected props and
 * calls FormulaData with an argument order chosen by ActID and a flag in the current member's
 * record. It then either ends the whole event or hands control back to PanelA, while CloseBT hands
 * back without acting.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelShuoMei : MonoBehaviour
{
    public int MemberIndex_now;
    public int ActID;
    public int Cost_Num;
    public List<List<int>> Prop_Selected;
    /// <summary>
    /// Entries are '|'-separated strings: part 0 is parsed as a button's ShijiaIndex, and part 1
    /// becomes its object name.
    /// </summary>
    List<string> Member_Get;
    GameObject PerMemberA;
    #region 系统函数
    private void Awake()
    {
        // Loaded in Awake because OnEnable, which instantiates this prefab, runs before Start on
        // the first activation.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    #endregion
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1789][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1790][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        Member_Get = new List<string>();
        Member_Get = FormuAct.TuoMei_MemberEvent(MemberIndex_now, ActID, Prop_Selected);

        // Coins are charged only when at least one entry came back, so an empty result costs
        // nothing and shows TipB instead.
        if (Member_Get.Count > 0)
        {
            FormulaData.ChangeCoins(-Cost_Num);
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[255][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Cost_Num)) });
        }
    }
    void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop and every old button is removed.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        if (Member_Get.Count > 0)
        {
            transform.Find("TipB").gameObject.SetActive(false);
            for (int i = 0; i < Member_Get.Count; i++)
            {
                GameObject GO = Instantiate(PerMemberA);
                GO.name = Member_Get[i].Split('|')[1];
                GO.transform.GetComponent<PerMemberBT>().ShowId = 202;
                GO.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(Member_Get[i].Split('|')[0]);
                GO.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                GO.transform.localScale = new Vector3(1, 1, 1);
                // Buttons go five per row, 95 apart horizontally and 115 vertically, so entry 7
                // lands in column 2, row 1, at (245, -175).
                GO.transform.localPosition = new Vector3(55 + 95 * (i % 5), -60 - 115 * Mathf.FloorToInt(i / 5f), 0);
            }
            // The height fits the rows used: 7 entries give CeilToInt(1.4) = 2 rows, so 60 + 230 =
            // 290.
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(Member_Get.Count / 5f));
        }
        else
            transform.Find("TipB").gameObject.SetActive(true);
    }
    public void SelectBT(int ShijiaIndex, int MemberIndex)
    {
        bool isClose = false;
        int Shanghui = 0;
        // Each Prop_Selected entry is [prop id, quantity]. A prop not found in Prop_have is
        // skipped at no cost. For a held prop, its AllPropdata value times the quantity is added
        // to Shanghui (value 50 and quantity 3 give 150), and a row that drops to zero or below is
        // removed. The break stops the scan from using the shifted index.
        for (int i = 0; i < Prop_Selected.Count; i++)
        {
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (Mainload.Prop_have[j][0] == Prop_Selected[i][0].ToString())
                {
                    Shanghui += int.Parse(Mainload.AllPropdata[Prop_Selected[i][0]][0]) * Prop_Selected[i][1];
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + Prop_Selected[i][1]).ToString();
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - Prop_Selected[i][1]).ToString();
                    if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                        Mainload.Prop_have.RemoveAt(j);
                    break;
                }
            }
        }
        // Both branches switch on part 4 of the member's field 4. The case that sets isClose also
        // deletes the first Horse_Have row whose field 6 equals the member's field 0, and puts -1
        // in the third argument of MemberMarry_act rather than the first. Any other value skips
        // both calls but still queues the tip.
        if (ActID == 0)
        {
            int XianXun = TrueRandom.GetRanom(3) + 1;
            if (Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "0")
            {
                for (int i = 0; i < Mainload.Horse_Have.Count; i++)
                {
                    if (Mainload.Horse_Have[i][6] == Mainload.Member_now[MemberIndex_now][0])
                    {
                        Mainload.Horse_Have.RemoveAt(i);
                        break;
                    }
                }
                isClose = true;
                FormulaData.MemberMarry_act(ShijiaIndex, MemberIndex, -1, MemberIndex_now, 0, "null", Shanghui, false);
                FormulaData.RelaxChangeShiJia(MemberIndex, XianXun, ShijiaIndex);
            }
            else if (Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "1")
            {
                FormulaData.MemberMarry_act(-1, MemberIndex_now, ShijiaIndex, MemberIndex, 0, "null", Shanghui, false);
                FormulaData.RelaxChangeShiJia(-1, XianXun, ShijiaIndex);
            }
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[23][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", XianXun.ToString()) });
        }
        else if (ActID == 1)
        {
            int ShanYi = TrueRandom.GetRanom(3) + 1;
            if (Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "0")
            {
                FormulaData.MemberMarry_act(-1, MemberIndex_now, ShijiaIndex, MemberIndex, 0, "null", Shanghui, false);
                // Here the random value drawn above is replaced by a fixed 1, both in the call and
                // in the tip.
                ShanYi = 1;
                FormulaData.RelaxChangeShiJia(MemberIndex, ShanYi, ShijiaIndex);
            }
            else if (Mainload.Member_now[MemberIndex_now][4].Split('|')[4] == "1")
            {
                for (int i = 0; i < Mainload.Horse_Have.Count; i++)
                {
                    if (Mainload.Horse_Have[i][6] == Mainload.Member_now[MemberIndex_now][0])
                    {
                        Mainload.Horse_Have.RemoveAt(i);
                        break;
                    }
                }
                isClose = true;
                FormulaData.MemberMarry_act(ShijiaIndex, MemberIndex, -1, MemberIndex_now, 0, "null", Shanghui, false);
                FormulaData.RelaxChangeShiJia(-1, ShanYi, ShijiaIndex);
            }
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[23][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", ShanYi.ToString()) });
        }
        // Closing clears isShowPanel, hides Back and the parent, and drops the head of
        // Mainload.Event_now. Otherwise PanelA is restored and the event stays queued.
        if (isClose)
        {
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else
        {
            transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
            this.gameObject.SetActive(false);
        }

    }
    private void CloseBT()
    {
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        this.gameObject.SetActive(false);
    }
}
