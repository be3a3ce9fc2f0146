/*
 * Lists the members of the household at ShijiaIndex in two tabs so the player can pick one, then
 * hands that pick to PanelF. Tab A reads Mainload.Member_other and tab B reads
 * Mainload.Member_Other_qu. Each tab clears the scroll content and rebuilds one PerMemberBT button
 * per matching row in a four-column grid. Every time the panel is enabled it switches back to tab
 * A. Closing returns to PanelD.
 */
using UnityEngine;
using UnityEngine.UI;
public class WangGPanelE : MonoBehaviour
{
    public int ShijiaIndex;

    private GameObject PerMemberA;

    void Awake()
    {
        // Loaded once; the same prefab is cloned for every button in both tabs.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        initShow();
    }

    private void OnEnable()
    {
        // This runs on every activation, including the first one, which comes before Start. The
        // list is rebuilt from current data each time.
        OnEnableShow();
    }

    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1629][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[518][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[519][Mainload.SetData[4]];
    }
    private void OnEnableShow()
    {
        SelectABT();
    }


    /// <summary>
    /// Keeps rows whose column 3 is at least OldFenjie[0], whose column 9 has a first '|' then '@'
    /// segment other than "5", and whose column 16 is "0".
    /// </summary>
    private void MemberShowA()
    {
        // Destroy only takes effect at the end of the frame, so childCount does not shrink while
        // this forward loop runs. The new buttons are positioned explicitly, so the old ones
        // lingering for that frame do not shift them.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int Index = 0;
        for (int i = 0; i < Mainload.Member_other[ShijiaIndex].Count; i++)
        {
            if (int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[0] && Mainload.Member_other[ShijiaIndex][i][9].Split('|')[0].Split('@')[0] != "5" && Mainload.Member_other[ShijiaIndex][i][16] == "0")
            {
                GameObject Show = Instantiate(PerMemberA);
                // Each button is named after its row index in the source list, not its grid slot,
                // because filtered rows leave gaps.
                Show.name = i.ToString();
                Show.transform.GetComponent<PerMemberBT>().ShowId = 186;
                Show.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
                Show.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                Show.transform.localScale = new Vector3(1f, 1f, 1f);
                // There are four columns 92 apart and rows 115 apart. For example, Index 5 lands
                // in column 1 of row 1, at (144, -175).
                Show.transform.localPosition = new Vector3(52 + 92 * (Index % 4), -60 - 115 * Mathf.FloorToInt(Index / 4f), 0);
                Index++;
            }
        }
        // The content height covers every started row. Five buttons give ceil(5/4)=2 rows, so
        // 60+230=290, and an empty list gives 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(Index / 4f));
    }
    private void MemberShowB()
    {
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int Index = 0;
        for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex].Count; i++)
        {
            // Tab B keeps only rows whose column 9 is "0". Its buttons get ShowId 187 instead of
            // 186, and the grid maths is the same as tab A.
            if (Mainload.Member_Other_qu[ShijiaIndex][i][9] == "0")
            {
                GameObject Show = Instantiate(PerMemberA);
                Show.name = i.ToString();
                Show.transform.GetComponent<PerMemberBT>().ShowId = 187;
                Show.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
                Show.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                Show.transform.localScale = new Vector3(1f, 1f, 1f);
                Show.transform.localPosition = new Vector3(52 + 92 * (Index % 4), -60 - 115 * Mathf.FloorToInt(Index / 4f), 0);
                Index++;
            }
        }
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(Index / 4f));
    }

    /// <summary>
    /// PanelF's fields are set before it is activated, so its OnEnable already sees the chosen
    /// household, class and index. PanelA is hidden along with this panel.
    /// </summary>
    public void SelectMemberBT(int MemberClass, int MemberIndex)
    {
        transform.parent.Find("PanelF").GetComponent<WangGPaneF>().shijiaIndex = ShijiaIndex;
        transform.parent.Find("PanelF").GetComponent<WangGPaneF>().MemberClass = MemberClass;
        transform.parent.Find("PanelF").GetComponent<WangGPaneF>().MemberIndex = MemberIndex;
        transform.parent.Find("PanelF").gameObject.SetActive(true);
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void SelectABT()
    {
        // The button for the active tab is disabled, which marks it as selected and stops it being
        // rebuilt again on a second click.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        MemberShowA();
    }
    private void SelectBBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShowB();
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
