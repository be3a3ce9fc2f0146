/*
 * Shows a grid of members from Mainload.Member_now and passes a chosen index to
 * FormulaData.MemberMarry_act. The entry at MemberKingIndex_Marry in Mainload.Member_King or
 * Mainload.Member_King_qu gives the value that listed members must not share. Enabling the panel
 * opens the SelectA tab, and each tab button rebuilds the grid with its own filter. SelectMemberBT
 * then refreshes the sibling PanelC and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class KingPanelD : MonoBehaviour
{
    /// <summary>
    /// 0 reads Mainload.Member_King and 1 reads Mainload.Member_King_qu; any other value leaves the
    /// comparison value at "0". Set this and MemberKingIndex_Marry before activating, because
    /// OnEnable builds the grid from them.
    /// </summary>
    public int MemberClass_Maryy = 0;
    public int MemberKingIndex_Marry = 0;
    private GameObject PerMemberBTA;
    private void Awake()
    {
        // Loaded in Awake because OnEnable already instantiates this prefab, and on first
        // activation it runs before Start.
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);

        InitShow();
    }
    private void OnEnable()
    {
        OnEnableShow();
    }
    void OnEnableShow()
    {
        SelectA();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[886][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[887][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[888][Mainload.SetData[4]];
    }
    void MemberShow(int id)
    {
        int MemberPosi_i1 = 0;
        // Destroy is deferred to the end of the frame, so childCount does not shrink in this loop
        // and every old child is visited. New buttons get explicit positions, so old children
        // awaiting removal do not shift them.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        MemberPosi_i1 = 0;

        string MemberHaoData = "0";
        if (MemberClass_Maryy == 0)
        {
            // Part 4 of field 2 split on '|' is kept; a row with fewer than five parts throws
            // IndexOutOfRangeException.
            MemberHaoData = Mainload.Member_King[MemberKingIndex_Marry][2].Split('|')[4];
        }
        else if (MemberClass_Maryy == 1)
        {
            MemberHaoData = Mainload.Member_King_qu[MemberKingIndex_Marry][2].Split('|')[4];
        }
        if (id == 0)
        {
            //显示相宜
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Tab 0 needs field 6 to parse to at least Mainload.OldFenjie[1], field 26 to be
                // neither "1" nor "3", and field 15 to be "0" or "16". Tab 1 requires field 26 to
                // be "1" or "3", so no row appears in both tabs. A non-numeric field 6 makes
                // int.Parse throw.
                if ((Mainload.Member_now[i][4].Split('|')[4] != MemberHaoData) && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][26]!="1" && Mainload.Member_now[i][26] != "3")
                {
                    if (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")
                    {
                        GameObject g = Instantiate(PerMemberBTA);
                        g.name = i.ToString();
                        g.transform.GetComponent<PerMemberBT>().ShowId = 109;
                        g.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        g.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        // Four columns 92 apart and rows 115 apart: slot 5 is column 1, row 1, so
                        // x = 52 + 92 = 144 and y = -65 - 115 = -180.
                        g.transform.localPosition = new Vector3(52 + 92 * (MemberPosi_i1 % 4), -65 - 115 * Mathf.FloorToInt(MemberPosi_i1 / 4.0f), 0);
                        MemberPosi_i1++;
                    }

                }
            }
        }
        else if (id == 1)
        {
            //显示门客
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if ((Mainload.Member_now[i][4].Split('|')[4] != MemberHaoData) && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                {
                    if (Mainload.Member_now[i][26] == "1" || Mainload.Member_now[i][26] == "3")
                    {
                        if (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")
                        {
                            GameObject g = Instantiate(PerMemberBTA);
                            g.name = i.ToString();
                            g.transform.GetComponent<PerMemberBT>().ShowId = 109;
                            g.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            g.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                            g.transform.localPosition = new Vector3(52 + 92 * (MemberPosi_i1 % 4), -65 - 115 * Mathf.FloorToInt(MemberPosi_i1 / 4.0f), 0);
                            MemberPosi_i1++;
                        }
                    }
                }
            }

        }

        // 5 buttons need ceil(5/4) = 2 rows, giving 65 + 230 = 295; an empty grid gets 65.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(MemberPosi_i1 / 4.0f));
    }
    public void SelectMemberBT(int MemberIndex)
    {
        // PanelC is refreshed only after this call, so it shows the changed data.
        FormulaData.MemberMarry_act(-1, MemberIndex, -2, MemberKingIndex_Marry, MemberClass_Maryy, "null", 0, true);
        transform.parent.Find("PanelC").GetComponent<KingPanelC>().UpdateShow();
        gameObject.SetActive(false);
    }
    void SelectA()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;

        MemberShow(0);
    }
    void SelectB()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;

        MemberShow(1);
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
