/*
 * Shows every member not flagged as leader in a button grid, rebuilt on each enable. SelectBT
 * moves the leader flag in column 22 to the chosen member, refreshes the leader slot in PanelA and
 * hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JiazuDataPanelB : MonoBehaviour
{
    private GameObject perMemberBTA;

    private void Awake()
    {
        perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        //Event.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        InitData();
    }

    private void OnEnable()
    {
        OnEnableShow();
    }

    #region Init Color or LangText.
    /// <summary>
    /// Init Data.
    /// </summary>
    private void InitData()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[674][Mainload.SetData[4]];
    }

    /// <summary>
    /// Show.
    /// </summary>
    private void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Counts only the listed members, so skipping the leader leaves no gap in the grid.
        int MemberTotalOK = 0;
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if(Mainload.Member_now[i][22] != "1")
            {
                GameObject PerA = Instantiate(perMemberBTA);
                // The name is the member's index in Member_now, not its grid position.
                PerA.name = i.ToString();
                PerA.transform.GetComponent<PerMemberBT>().ShowId = 44;
                PerA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                PerA.transform.localScale = new Vector3(1, 1, 1);
                // Members are laid out four per row. For example, the sixth listed member (count
                // 5) sits at x 47 + 87 = 134 and y -60 - 115 = -175.
                PerA.transform.localPosition = new Vector3(47 + 87 * (MemberTotalOK % 4), -60 - 115 * Mathf.FloorToInt(MemberTotalOK / 4), 0);
                MemberTotalOK++;
            }
        }
        // The row count rounds up, so 5 listed members give 2 rows and a height of 290.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(MemberTotalOK / 4f));
    }
    #endregion

    #region BT Even.
    /// <summary>
    /// ZuZhang Change Even.
    /// </summary>
    public void SelectBT(int MemberIndex)
    {
        //Set Old ZuZhang.
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Only the first flagged member is cleared before the chosen one is set, so one leader
            // is replaced by exactly one.
            if(Mainload.Member_now[i][22] == "1")
            {
                Mainload.Member_now[i][22] = "0";
                break;
            }
        }

        Mainload.Member_now[MemberIndex][22] = "1";

        transform.parent.Find("PanelA").GetComponent<JiazuDataPanelA>().ZuZhangShow();

        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
