/*
 * Lists the members who may be sent to the clicked king figure and passes the chosen one to the
 * sibling PanelF. Each enable resets the stamina cost index and rebuilds the button grid. A
 * selection deducts that cost, stores the member's list and index in Mainload for PanelF, and
 * swaps the panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class KingPostMeetPanelE : MonoBehaviour//未接受官员列表
{
    GameObject PerMemberBTA;

    // Use this for initialization
    void Awake()
    {
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        InitShow();
    }

    void OnEnable()
    {
        // Runs before the rebuild so SelectBT later reads the cost entry chosen here.
        OnEanbleData();
        OnEnableShow();
    }

    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1186][Mainload.SetData[4]];
    }
    void OnEanbleData()
    {
        Mainload.TiliCostIndex = 1;
    }



    void OnEnableShow()
    {
        // Slot counter shared by both loops, so the second list continues the same grid.
        int t = 0;

        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop and every old button is removed.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
            {
                // Accepts field 15 equal to "0", or "16" when the number after the first '@' in
                // field 12's first '|' group is at least 4.
                if (Mainload.Member_now[i][15] == "0" || (Mainload.Member_now[i][15] == "16" && int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) >= 4))
                {
                    GameObject go = Instantiate(PerMemberBTA) as GameObject;
                    // The name carries the member's list index, and ShowId marks which loop made
                    // the button.
                    go.name = i.ToString();
                    go.transform.GetComponent<PerMemberBT>().ShowId = 123;
                    go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    go.transform.localScale = new Vector3(1, 1, 1);
                    // Four columns 92 apart and rows 115 apart: for t = 5, column 1 gives x = 144
                    // and row 1 gives y = -175.
                    go.transform.localPosition = new Vector3(52 + 92 * (t % 4), -60 - 115 * Mathf.FloorToInt(t / 4f), 0);

                    t++;
                }
            }
        }
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            if (Mainload.Member_qu[i][11] == "0")
            {
                GameObject go = Instantiate(PerMemberBTA) as GameObject;
                go.name = i.ToString();
                go.transform.GetComponent<PerMemberBT>().ShowId = 124;
                go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                go.transform.localScale = new Vector3(1, 1, 1);
                go.transform.localPosition = new Vector3(52 + 92 * (t % 4), -60 - 115 * Mathf.FloorToInt(t / 4f), 0);

                t++;
            }
        }
        // Height fits the rows used plus margin: 5 buttons take 2 rows, so 100 + 230 = 330.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(t / 4f));     
    }

    /// <summary>
    /// Class 0 reads Member_now and 1 reads Member_qu; any other value skips the deduction but
    /// still records the choice and opens PanelF.
    /// </summary>
    public void SelectBT(int MemberIndexB, int MemberClassID)
    {
        if (MemberClassID == 0)
        {
            Mainload.Member_now[MemberIndexB][30] = (int.Parse(Mainload.Member_now[MemberIndexB][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }
        else if (MemberClassID == 1)
        {
            Mainload.Member_qu[MemberIndexB][20] = (int.Parse(Mainload.Member_qu[MemberIndexB][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }

        Mainload.MemberClass_BaifangKing = MemberClassID;
        Mainload.MemberIndex_BaifangKing = MemberIndexB;

        transform.parent.Find("PanelF").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
