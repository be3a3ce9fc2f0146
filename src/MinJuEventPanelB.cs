/*
 * Lists candidates from Mainload in a four-column grid of PerMemberBT buttons and forwards the
 * chosen one to the sibling PanelC. Three tabs pick the list: SelectA shows members and quqilu
 * whose city matches ComeToCityID, SelectB shows those whose city differs, and SelectC shows the
 * MenKe_Now entries that pass the check in MemberShow. Each tab also sets Mainload.TiliCostIndex.
 * Enabling reads the city from Mainload.SceneID, sets the tip and opens tab A, and while tab C is
 * open Update rebuilds the list whenever the MenKe_Now count changes. SelectBT hands the selection
 * plus the public Zhuangjia fields to PanelC and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinJuEventPanelB : MonoBehaviour
{
    public int ShijiaIndex_ZhuangJia;
    public int MemberClass_Zhuangjia;
    public int MemberIndex_Zhuang;
    public int ShowID;
    /// <summary>
    /// MenKe_Now count seen on enable or at the last rebuild; Update compares against it.
    /// </summary>
    private int MenkeNumLast;
    private GameObject PerMemberBTA;
    /// <summary>
    /// True for tab A and false for tab B; it flips the city test in MemberShow between equal and
    /// not equal. SelectC leaves it unchanged.
    /// </summary>
    private bool is_CitySame;
    /// <summary>
    /// Second '|' field of Mainload.SceneID, taken on enable and compared with the first '|' field
    /// of column 0 in Fudi_now rows.
    /// </summary>
    private string ComeToCityID;
    void Awake()
    {
        // Loaded once and instantiated for every list entry.
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
        // Unity runs OnEnable before Start, so on first activation SelectA has already built the
        // list before these listeners and labels are set.
        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
        // Each enable resets to tab A.
        SelectA();
    }
    // Update is called once per frame
    void Update()
    {
        if (MenkeNumLast != Mainload.MenKe_Now.Count)
        {
            MenkeNumLast = Mainload.MenKe_Now.Count;
            // A non-interactable SelectC button is how the open tab is tracked. Only tab C's list
            // depends on MenKe_Now, and only a change in its count triggers the rebuild.
            if (!transform.Find("SelectC").GetComponent<Button>().interactable)
            {
                MemberShow(1);
            }
        }
    }
    private void initShow()
    {
        // Mainload.SetData[4] selects the column of the text table used for each label.
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // Throws if SceneID holds no '|'.
        ComeToCityID = Mainload.SceneID.Split('|')[1];
        MenkeNumLast = Mainload.MenKe_Now.Count;
    }
    private void OnEnableShow()
    {
        switch (ShowID)
        {
            case 0:
                // Only ShowID 0 sets a tip; other values leave TipA as it was.
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[533][Mainload.SetData[4]];
                break;
        }
    }
    private void MemberShow(int id)
    {
        int allindex = 0;
        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old child is removed.
        for (int t = 0; t < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; t++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(t).gameObject);
        }
        if (id == 0)//member
        {
            //members
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // A member qualifies in two ways. In the first, the city of the Fudi_now row named
                // by the first '|' field of column 3 matches ComeToCityID (or differs from it, for
                // tab B) and column 15 is "0". In the second, the first '|' segment of column 12,
                // split on '@', has field 0 "5", field 2 not "0" and field 3 as the city, and
                // column 15 is "16".
                if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") || (is_CitySame && ComeToCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") || (!is_CitySame && ComeToCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                {
                    // Column 6 must be at least OldFenjie[1]; with any ShowID other than 0 no
                    // member is added.
                    if (ShowID == 0 && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                    {
                        GameObject nowab = Instantiate(PerMemberBTA);
                        // The button name is the list index i, and ShowId 66 marks it as a
                        // Member_now entry; 67 and 100 below mark quqilu and MenKe entries.
                        nowab.name = i.ToString();
                        nowab.transform.GetComponent<PerMemberBT>().ShowId = 66;
                        nowab.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        nowab.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Four buttons per row: allindex 5 gives column 1 and row 1, so x = 52 +
                        // 92 = 144 and y = -60 - 115 = -175.
                        nowab.transform.localPosition = new Vector3(52 + 92 * (allindex % 4), -60 - 115 * Mathf.FloorToInt(allindex / 4f), 0);
                        allindex++;
                    }
                }
            }
            //memberquqilus
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                // && binds tighter than ||, so this reads (same-city tab and home city matches) or
                // (other tab and home city differs), with the city taken from the Fudi_now row
                // named in column 4.
                if (is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0] || !is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                {
                    // Column 5 must reach OldFenjie[1] and column 11 must be "0".
                    if (ShowID == 0 && int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0")
                    {
                        GameObject nowab = Instantiate(PerMemberBTA);
                        nowab.name = i.ToString();
                        nowab.transform.GetComponent<PerMemberBT>().ShowId = 67;
                        nowab.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        nowab.transform.localScale = new Vector3(1f, 1f, 1f);
                        nowab.transform.localPosition = new Vector3(52 + 92 * (allindex % 4), -60 - 115 * Mathf.FloorToInt(allindex / 4f), 0);
                        allindex++;
                    }
                }
            }
        }
        else if (id == 1)//menke
        {
            for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
            {
                // Fields 1 and 2 of column 9 must both be "null" and column 10 must be "0"; no
                // city test applies here.
                if (Mainload.MenKe_Now[i][9].Split('|')[1] == "null" && Mainload.MenKe_Now[i][9].Split('|')[2] == "null" && Mainload.MenKe_Now[i][10] == "0")
                {
                    GameObject nowab = Instantiate(PerMemberBTA);
                    nowab.name = i.ToString();
                    nowab.transform.GetComponent<PerMemberBT>().ShowId = 100;
                    nowab.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    nowab.transform.localScale = new Vector3(1f, 1f, 1f);
                    nowab.transform.localPosition = new Vector3(52 + 92 * (allindex % 4), -60 - 115 * Mathf.FloorToInt(allindex / 4f), 0);
                    allindex++;
                }
            }
        }
        // The height covers whole rows: 5 buttons give 60 + 115 * 2 = 290, and an empty list still
        // gets 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(allindex / 4f));
    }
    private void SelectA()
    {
        is_CitySame = true;
        // TiliCostIndex is 0 for the same-city tab and 1 for the other; SelectC picks it by city
        // instead.
        Mainload.TiliCostIndex = 0;
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        MemberShow(0);
    }
    private void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        MemberShow(0);
    }
    private void SelectC()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;
        // Checks whether any Fudi_now row lies in ComeToCityID; a hit sets TiliCostIndex to 0,
        // otherwise it is 1.
        bool isFound = false;
        for (int i = 0; i < Mainload.Fudi_now.Count; i++)
        {
            if (Mainload.Fudi_now[i][0].Split('|')[0] == ComeToCityID)
            {
                isFound = true;
                break;
            }
        }
        if (isFound == true)
        {
            Mainload.TiliCostIndex = 0;
        }
        else
        {
            Mainload.TiliCostIndex = 1;
        }
        MemberShow(1);
    }
    public void SelectBT(int MemberClass, int MemberIndex)
    {
        // All fields are set before PanelC is activated, so they are in place when its OnEnable
        // runs during SetActive(true).
        transform.parent.Find("PanelC").GetComponent<MinJuEventPanelC>().ShijiaIndex_ZhuangJia = ShijiaIndex_ZhuangJia;
        transform.parent.Find("PanelC").GetComponent<MinJuEventPanelC>().MemberClass_Zhuangjia = MemberClass_Zhuangjia;
        transform.parent.Find("PanelC").GetComponent<MinJuEventPanelC>().MemberIndex_Zhuang = MemberIndex_Zhuang;
        transform.parent.Find("PanelC").GetComponent<MinJuEventPanelC>().MemberClass = MemberClass;
        transform.parent.Find("PanelC").GetComponent<MinJuEventPanelC>().MemberIndex = MemberIndex;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        transform.gameObject.SetActive(false);
    }
    private void CloseBT()
    {
        // Closing only hides this panel; Mainload.TiliCostIndex keeps the value the last tab set.
        transform.gameObject.SetActive(false);
    }
}
