/*
 * Builds a scroll list whose rows depend on ShowID and handles the pick made from it. Each enable
 * destroys the old rows and instantiates new ones. When ShowID is 0, each city whose field [0][15]
 * is "2" gets a PerCityXunKing row. When ShowID is 1 or 2, each Mainload.ShiJia_Now entry whose
 * first field is "0" gets a PerShijiaBT row. Each row is named by its source index. City_Select
 * calls FormulaData.CostKing_FromGuoKu and sets Mainload.XunXing_King, while Shijia_Select hands
 * the chosen index to PanelO.
 */
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHD_BN : MonoBehaviour
{
    /// <summary>
    /// Any other value leaves the list empty and TipA unchanged.
    /// </summary>
    public int ShowID;//0-巡行 1-任命 2-替换

    GameObject PerCityXunXingA;
    GameObject PerShijiaBTA;
    private void Awake()
    {
        // Loaded once in Awake, before the first OnEnable builds rows. Resources.Load returns null
        // for a missing asset, and Instantiate then throws.
        PerCityXunXingA = Resources.Load("PerCityXunKing") as GameObject;
        PerShijiaBTA = Resources.Load("PerShijiaBT") as GameObject;
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }
    private void OnEnable()
    {
        OnEnableShow();
    }
    void OnEnableShow()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
        // and each old row is reached.
        for (int i = 0; i < transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        //创建
        int j = 0;
        if (ShowID == 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1733][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.CityData_now.Count; i++)
            {
                if (Mainload.CityData_now[i][0][15] == "2")
                {
                    GameObject perObj = GameObject.Instantiate(PerCityXunXingA);
                    perObj.name = i.ToString();
                    perObj.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
                    perObj.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Rows are spaced 63 units apart, starting at y = -35. The third row (j = 2)
                    // sits at -161, and three rows make the content 50 + 189 = 239 tall.
                    perObj.transform.localPosition = new Vector3(0, -35 - 63f * j, 0);
                    j++;
                }
            }
            transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 63f * j);
        }
        else if (ShowID == 1)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1734][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
            {
                if (Mainload.ShiJia_Now[i][0] == "0")
                {
                    GameObject perObj = GameObject.Instantiate(PerShijiaBTA);
                    perObj.name = i.ToString();
                    // The two ShiJia lists differ only in this value (10 here, 11 below) and in
                    // the prompt text. Rows are spaced 55 units apart from y = -30, so two rows
                    // make a height of 160.
                    perObj.transform.GetComponent<PerShijiaBT>().ShowID = 10;
                    perObj.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
                    perObj.transform.localScale = new Vector3(1f, 1f, 1f);
                    perObj.transform.localPosition = new Vector3(0, -30 - 55f * j, 0);
                    j++;
                }
            }
            transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 55f * j);
        }
        else if (ShowID == 2)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1735][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
            {
                if (Mainload.ShiJia_Now[i][0] == "0")
                {
                    GameObject perObj = GameObject.Instantiate(PerShijiaBTA);
                    perObj.name = i.ToString();
                    perObj.transform.GetComponent<PerShijiaBT>().ShowID = 11;
                    perObj.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
                    perObj.transform.localScale = new Vector3(1f, 1f, 1f);
                    perObj.transform.localPosition = new Vector3(0, -30 - 55f * j, 0);
                    j++;
                }
            }
            transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 55f * j);
        }
    }
    public void City_Select(int CityID,int CostNum)
    {
        // The cost is checked against Mainload.KingCityData_now[13] parsed as a long, and
        // long.Parse throws on non-numeric text. The cost call runs before any other state
        // changes.
        if (long.Parse(Mainload.KingCityData_now[13])>= CostNum)
        {
            FormulaData.CostKing_FromGuoKu(8, CostNum);
            string IDA = "null";
            // Takes the first Member_King entry whose field 9, up to the first '|', equals this
            // exact string. IDA stays "null" if no entry matches.
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (Mainload.Member_King[i][9].Split('|')[0]== "6@5@0@-1@-1")
                {
                    IDA = Mainload.Member_King[i][0];
                    break;
                }
            }
            // Replaces, rather than appends to, XunXing_King, storing the city index, "-1" and the
            // member id found above.
            Mainload.XunXing_King = new System.Collections.Generic.List<string>() { CityID.ToString(), "-1", IDA };
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>() { "0", AllText.Text_TipShow[382][Mainload.SetData[4]] });
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>() { "1", AllText.Text_TipShow[258][Mainload.SetData[4]] });
        }
    }
    public void Shijia_Select(int ShijiaIndex)
    {
        // Both values are set on KingMemberPanelO before PanelO is activated.
        transform.parent.parent.Find("PanelO").GetComponent<KingMemberPanelO>().ShowID = ShowID;
        transform.parent.parent.Find("PanelO").GetComponent<KingMemberPanelO>().shijiaIndex = ShijiaIndex;
        transform.parent.parent.Find("PanelO").gameObject.SetActive(true);
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        if (transform.parent.GetComponent<Act_MemberHD_B>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        // Closing shows PanelA and hides only this object; the parent panel is left active, unlike
        // in the two select handlers.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
