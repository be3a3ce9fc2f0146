/*
 * Lists members as a grid of PerMemberBT buttons under three tabs and passes the one picked to the
 * sibling PanelF. Each enable derives ComeToCityID from Mainload.FengdiIndex_click and
 * DiXingIndex_click, then opens tab A. Tabs A and B show Member_now and Member_qu entries whose
 * city equals or differs from that ID, tab C shows MenKe_Now entries, and each tab also sets
 * Mainload.TiliCostIndex. The active tab is the one whose button is disabled. SelectBT hands the
 * chosen class and index to PanelF and hides this panel and PanelA.
 */
using UnityEngine;
using UnityEngine.UI;

public class F_NongZPanelE : MonoBehaviour
{
    private int MenkeNumLast;
    private int AddNum;
    private bool is_CitySame;
    private string ComeToCityID;
    private GameObject PerMemberBTA;

    private void Awake()
    {
        // Loaded in Awake because Unity runs Awake before the first OnEnable, and that OnEnable
        // already calls SelectA, which instantiates this prefab for every listed member.
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Start is called before the first frame update
    private void Start()
    {
        // Start runs after the first OnEnable, so the first list is built before these listeners
        // and labels are set up; this wiring happens once, while OnEnable repeats on every
        // reopening.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        SelectA();
    }

    /// <summary>
    /// Polls the retainer count each frame. While the retainer tab is shown, any change rebuilds
    /// the list with id 1, the retainer view.
    /// </summary>
    private void Update()
    {
        if (MenkeNumLast != Mainload.MenKe_Now.Count)
        {
            MenkeNumLast = Mainload.MenKe_Now.Count;
            // Only SelectC leaves the SelectC button non-interactable, so this flag is how the
            // code knows tab C is shown; the count is still recorded on the other tabs.
            if (!transform.Find("SelectC").GetComponent<Button>().interactable)
            {
                MemberShow(1);
            }
        }
    }

    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[666][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        MenkeNumLast = Mainload.MenKe_Now.Count;
        // With FengdiIndex_click 0 the ID is the first '|' field of column 4 of the clicked
        // NongZ_now entry; otherwise it is column 0 of the AllFengDiData row at that index.
        if (Mainload.FengdiIndex_click == 0)
        {
            ComeToCityID = Mainload.NongZ_now[Mainload.FengdiIndex_click][Mainload.DiXingIndex_click][4].Split('|')[0];
        }
        else
        {
            ComeToCityID = Mainload.AllFengDiData[Mainload.FengdiIndex_click][0];
        }
    }

    private void MemberShow(int id)
    {
        AddNum = 0;
        // Destroy is deferred to the end of the frame, so childCount stays the same during this
        // loop and every old child is reached by index.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        //본성내는
        if (id == 0)
        {
            //주요성원
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // && binds tighter than ||, giving four alternatives: is_CitySame picks equal or
                // different from ComeToCityID, and the city is either the first '|' field of the
                // Fudi_now row named by column 3 when column 15 is "0", or '@' field 3 of column
                // 12's first '|' segment when column 15 is "16", field 0 is "5" and field 2 is not
                // "0".
                if (is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] &&
                    Mainload.Member_now[i][15] == "0" ||
                    is_CitySame && ComeToCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] &&
                    Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" &&
                    Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16" ||
                    !is_CitySame && ComeToCityID !=
                    Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] &&
                    Mainload.Member_now[i][15] == "0" ||
                    !is_CitySame && ComeToCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] &&
                    Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" &&
                    Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16")
                {
                    // Column 6 must reach at least OldFenjie[1]; the Member_qu loop below instead
                    // needs column 5 strictly above it and column 11 equal to "0".
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                    {
                        GameObject GFish = Instantiate(PerMemberBTA);
                        // The name keeps the index i into the source list, while AddNum counts
                        // only placed buttons, so the two differ once any entry is skipped.
                        GFish.name = i.ToString();
                        GFish.transform.GetComponent<PerMemberBT>().ShowId = 93;
                        GFish.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        GFish.transform.localScale = new Vector3(1, 1, 1);
                        // Four columns 87 apart from x 47, rows 115 apart from y -60: the sixth
                        // button, AddNum 5, lands in column 1, row 1 at (134, -175).
                        GFish.transform.localPosition = new Vector3(47 + 87 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                        AddNum++;
                    }
                }
            }

            //일반성원
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0] ||
                    !is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                {
                    if (int.Parse(Mainload.Member_qu[i][5]) > Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0")
                    {
                        GameObject GFish = Instantiate(PerMemberBTA);
                        GFish.name = i.ToString();
                        GFish.transform.GetComponent<PerMemberBT>().ShowId = 94;
                        GFish.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        GFish.transform.localScale = new Vector3(1, 1, 1);
                        GFish.transform.localPosition = new Vector3(47 + 87 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                        AddNum++;
                    }
                }
            }
        }
        //마객
        else if (id == 1)
        {
            for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
            {
                // Tab C ignores is_CitySame: an entry is listed when '|' fields 1 and 2 of column
                // 9 are both the literal "null" and column 10 is "0".
                if (Mainload.MenKe_Now[i][9].Split('|')[1] == "null" && Mainload.MenKe_Now[i][9].Split('|')[2] == "null" &&
                    Mainload.MenKe_Now[i][10] == "0")
                {
                    GameObject GFish = Instantiate(PerMemberBTA);
                    GFish.name = i.ToString();
                    GFish.transform.GetComponent<PerMemberBT>().ShowId = 97;
                    GFish.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    GFish.transform.localScale = new Vector3(1, 1, 1);
                    GFish.transform.localPosition = new Vector3(47 + 87 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                    AddNum++;
                }
            }
        }

        // Height covers whole rows: 5 buttons give ceil(5/4) = 2 rows, so 60 + 230 = 290; an empty
        // list still gets 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * (Mathf.CeilToInt(AddNum / 4f)));
    }

    private void SelectA()
    {
        // Tab A keeps same-city members and sets TiliCostIndex 0; SelectB mirrors it with the
        // inequality filter and index 1. is_CitySame must be set before MemberShow(0) reads it.
        is_CitySame = true;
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
        // SelectC leaves is_CitySame as it was; TiliCostIndex is 0 when some Fudi_now row's first
        // '|' field equals ComeToCityID and 1 otherwise.
        bool is_city = false;
        for (int i = 0; i < Mainload.Fudi_now.Count; i++)
        {
            if (Mainload.Fudi_now[i][0].Split('|')[0] == ComeToCityID)
            {
                is_city = true;
                break;
            }
        }

        if (is_city)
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
        // Both fields are written before PanelF is activated because its OnEnable runs during
        // SetActive(true) and reads them at once.
        transform.parent.Find("PanelF").GetComponent<F_NongZPanelF>().MemberClassID = MemberClass;
        transform.parent.Find("PanelF").GetComponent<F_NongZPanelF>().MemberIndex = MemberIndex;
        transform.parent.Find("PanelF").gameObject.SetActive(true);
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
