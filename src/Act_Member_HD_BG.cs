/*
 * A panel that lists, as a grid of buttons, the members whose status field holds a string from "3"
 * to "9", drawn from one of two pairs of global tables in Mainload. A non-negative ShijiaIndex
 * picks that entry's Member_other and Member_Other_qu lists, and -1 picks Member_now and
 * Member_qu. The grid is rebuilt each time the panel is enabled. Choosing a member calls SelectBT,
 * which applies changes through FormulaData, queues a tip and swaps to PanelA, while closing swaps
 * to PanelF.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class Act_Member_HD_BG : MonoBehaviour
{
    /// <summary>
    /// Selects which tables OnEnableShow reads: 0 or more indexes Member_other and Member_Other_qu,
    /// -1 uses Member_now and Member_qu, and any other negative value lists nothing.
    /// </summary>
    public int ShijiaIndex;
    GameObject PerMemberA;
    /// <summary>
    /// Awake runs before the first OnEnable, so the prefab is loaded before the first grid build
    /// needs it.
    /// </summary>
    void Awake()
    {
        PerMemberA = Resources.Load("PerMemberBT") as GameObject;
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        InitShow();
    }
    /// <summary>
    /// Rebuilds on every activation so the list reflects the tables' current contents.
    /// </summary>
    void OnEnable()
    {
        OnEnableShow();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text= AllText.Text_UIA[1531][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays the same during the
        // loop and every old child is reached by index.
        for (int x = 0; x < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; x++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(x).gameObject);
        }
        // Running count of buttons placed across all lists; it fixes each button's grid cell and
        // the final content height.
        int ii = 0;
        if (ShijiaIndex >= 0)
        {
            for (int u = 0; u < Mainload.Member_other[ShijiaIndex].Count; u++)
            {
                if (Mainload.Member_other[ShijiaIndex][u][16] == "3" || Mainload.Member_other[ShijiaIndex][u][16] == "4" || Mainload.Member_other[ShijiaIndex][u][16] == "5" || Mainload.Member_other[ShijiaIndex][u][16] == "6" || Mainload.Member_other[ShijiaIndex][u][16] == "7" || Mainload.Member_other[ShijiaIndex][u][16] == "8" || Mainload.Member_other[ShijiaIndex][u][16] == "9")
                {
                    GameObject PerTip = Instantiate(PerMemberA);
                    // The name records the row index u in its source list, and ShowId (163 to 166)
                    // records which of the four lists that row came from.
                    PerTip.name = u.ToString();
                    PerTip.transform.GetComponent<PerMemberBT>().ShowId = 163;
                    PerTip.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
                    PerTip.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerTip.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Four columns, 92 wide and 115 tall; for example, ii = 5 gives column 1 and
                    // row 1, so x = 52 + 92 = 144 and y = -60 - 115 = -175.
                    PerTip.transform.localPosition = new Vector3(52 + 92 * (ii % 4), -60 - 115 * Mathf.FloorToInt((float)ii / 4), 0);
                    ii++;
                }
            }
            // Continues ii from the first loop, so these members fill the cells after the first
            // list's members.
            for (int u = 0; u < Mainload.Member_Other_qu[ShijiaIndex].Count; u++)
            {
                if (Mainload.Member_Other_qu[ShijiaIndex][u][9]== "3" || Mainload.Member_Other_qu[ShijiaIndex][u][9] == "4" || Mainload.Member_Other_qu[ShijiaIndex][u][9] == "5" || Mainload.Member_Other_qu[ShijiaIndex][u][9] == "6" || Mainload.Member_Other_qu[ShijiaIndex][u][9] == "7" || Mainload.Member_Other_qu[ShijiaIndex][u][9] == "8" || Mainload.Member_Other_qu[ShijiaIndex][u][9] == "9")
                {
                    GameObject PerTip = Instantiate(PerMemberA);
                    PerTip.name = u.ToString();
                    PerTip.transform.GetComponent<PerMemberBT>().ShowId = 164;
                    PerTip.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
                    PerTip.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerTip.transform.localScale = new Vector3(1f, 1f, 1f);
                    PerTip.transform.localPosition = new Vector3(52 + 92 * (ii % 4), -60 - 115 * Mathf.FloorToInt((float)ii / 4), 0);
                    ii++;
                }
            }
        }
        else if (ShijiaIndex == -1)
        {
            // Unlike the branch above, these buttons get no ShijiaIndex, leaving the prefab's own
            // value.
            for (int u = 0; u < Mainload.Member_now.Count; u++)
            {
                if (Mainload.Member_now[u][15]== "3" || Mainload.Member_now[u][15] == "4" || Mainload.Member_now[u][15] == "5" || Mainload.Member_now[u][15] == "6" || Mainload.Member_now[u][15] == "7" || Mainload.Member_now[u][15] == "8" || Mainload.Member_now[u][15] == "9")
                {
                    GameObject PerTip = Instantiate(PerMemberA);
                    PerTip.name = u.ToString();
                    PerTip.transform.GetComponent<PerMemberBT>().ShowId = 165;
                    PerTip.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerTip.transform.localScale = new Vector3(1f, 1f, 1f);
                    PerTip.transform.localPosition = new Vector3(52 + 92 * (ii % 4), -60 - 115 * Mathf.FloorToInt((float)ii / 4), 0);
                    ii++;
                }
            }
            for (int u=0;u< Mainload.Member_qu.Count; u++)
            {
                if (Mainload.Member_qu[u][11]== "3" || Mainload.Member_qu[u][11] == "4" || Mainload.Member_qu[u][11] == "5" || Mainload.Member_qu[u][11] == "6" || Mainload.Member_qu[u][11] == "7" || Mainload.Member_qu[u][11] == "8" || Mainload.Member_qu[u][11] == "9")
                {
                    GameObject PerTip = Instantiate(PerMemberA);
                    PerTip.name = u.ToString();
                    PerTip.transform.GetComponent<PerMemberBT>().ShowId = 166;
                    PerTip.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerTip.transform.localScale = new Vector3(1f, 1f, 1f);
                    PerTip.transform.localPosition = new Vector3(52 + 92 * (ii % 4), -60 - 115 * Mathf.FloorToInt((float)ii / 4), 0);
                    ii++;
                }
            }
        }
        // Height covers the rows used, e.g. ii = 5 gives CeilToInt(1.25) = 2 rows, so 60 + 230 =
        // 290; with no matches it is 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt((float)ii / 4));
    }
    public void SelectBT(int ShijiaIndex, int MemebrClass, int MemberIndex)
    {
        // The amount passed on is GetRanom(4) offset by 2.
        float linshicost_1 = TrueRandom.GetRanom(4) + 2;
        FormulaData.RelaxChange_OnLyShiJia(-2, ShijiaIndex, linshicost_1);
        // MemebrClass and MemberIndex are passed through unchanged to pick the member whose state
        // changes.
        FormulaData.MemberDataChangeForState(0,1, ShijiaIndex, MemebrClass, MemberIndex);
        Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[327][Mainload.SetData[4]] });
        // Enabling PanelA before deactivating this object keeps the swap in one call.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Returns to PanelF, not PanelA, without changing any data.
    /// </summary>
    void CloseBT()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
