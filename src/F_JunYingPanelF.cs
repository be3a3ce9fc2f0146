/*
 * Lists selectable entries in a scrolling four-column grid of PerMemberBT buttons, with two tabs:
 * SelectA gathers matching entries from Mainload.Member_now and Mainload.Member_qu, and SelectB
 * from Mainload.MenKe_Now. Awake loads the button prefab, which has to happen before OnEnable
 * because every enable rebuilds the list through SelectABT. Each button gets a ShowId marking its
 * source list and is named by its index there. SelectMember passes the chosen class and ID to the
 * sibling PanelD and switches to it, while CloseBT switches back without a choice.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class F_JunYingPanelF : MonoBehaviour
{
    private GameObject PerMemberA;

    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableShow();
    }

    private void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1603][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1566][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
    }

    private void OnEnableShow()
    {
        // Resets to the SelectA tab on every enable; on first activation this runs before Start,
        // so the tab labels are filled afterwards.
        SelectABT();
    }

    private void SelectABT()
    {
        // The active tab's button is made non-interactable, and the other one interactable, so
        // exactly one tab can be clicked.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        int Index_B = 0;
        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // walks every old child; the new buttons are added alongside them in the same frame.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++) Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        Index_B = 0;
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Keeps entries whose field 4 has "6" as its seventh '|' field and whose field 6
            // parses to at least Mainload.OldFenjie[0].
            if (Mainload.Member_now[i][4].Split('|')[6] == "6" && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[0])
            {
                GameObject NewPerMemberA = Instantiate(PerMemberA);
                // The name is the index in Member_now, and the Member_qu loop below names by its
                // own index, so names can repeat; ShowId 181 or 182 tells the two sources apart.
                NewPerMemberA.name = i.ToString();
                NewPerMemberA.transform.GetComponent<PerMemberBT>().ShowId = 181;
                NewPerMemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                NewPerMemberA.transform.localScale = new Vector3(1, 1, 1);
                // Four columns, 95 apart, and rows 120 apart: Index_B 5 gives column 1, row 1, so
                // position (145, -180).
                NewPerMemberA.transform.localPosition = new Vector3(50 + 95 * (Index_B % 4), -60 - 120 * Mathf.FloorToInt(Index_B / 4f), 0);
                Index_B++;
            }
        }
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            // Member_qu entries are tested on field 2 only; there is no field 6 check here.
            if (Mainload.Member_qu[i][2].Split('|')[6] == "6")
            {
                GameObject NewPerMemberA = Instantiate(PerMemberA);
                NewPerMemberA.name = i.ToString();
                NewPerMemberA.transform.GetComponent<PerMemberBT>().ShowId = 182;
                NewPerMemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                NewPerMemberA.transform.localScale = new Vector3(1, 1, 1);
                NewPerMemberA.transform.localPosition = new Vector3(50 + 95 * (Index_B % 4), -60 - 120 * Mathf.FloorToInt(Index_B / 4f), 0);
                Index_B++;
            }
        }

        // The height covers every row: 5 buttons give ceil(5/4) = 2 rows, so 70 + 240 = 310, and
        // an empty list leaves 70.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 120 * Mathf.CeilToInt(Index_B / 4f));
    }

    private void SelectBBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        int Index_B = 0;
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++) Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        Index_B = 0;
        for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
        {
            // Same filter on the seventh '|' field and same layout as the SelectA tab, applied to
            // field 2 of Mainload.MenKe_Now, with ShowId 183.
            if (Mainload.MenKe_Now[i][2].Split('|')[6] == "6")
            {
                GameObject NewPerMemberA = Instantiate(PerMemberA);
                NewPerMemberA.name = i.ToString();
                NewPerMemberA.transform.GetComponent<PerMemberBT>().ShowId = 183;
                NewPerMemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                NewPerMemberA.transform.localScale = new Vector3(1, 1, 1);
                NewPerMemberA.transform.localPosition = new Vector3(50 + 95 * (Index_B % 4), -60 - 120 * Mathf.FloorToInt(Index_B / 4f), 0);
                Index_B++;
            }
        }

        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 120 * Mathf.CeilToInt(Index_B / 4f));
    }

    public void SelectMember(int MemberClass, string memberID)
    {
        // Both values are written into PanelD before it is activated, so they are already in place
        // when PanelD's OnEnable runs.
        transform.parent.Find("PanelD").GetComponent<F_JunYingPanelD>().MemberClass_GJ = MemberClass;
        transform.parent.Find("PanelD").GetComponent<F_JunYingPanelD>().MemberID_GJ = memberID;
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
