/*
 * Lists the members stored in one Mainload.WangGData_now record as a grid of buttons and passes a
 * chosen member on to PanelQ. King_Index (and KingQu_Index for forwarding) must be set before the
 * panel is enabled. On each enable, OnEnableData first derives FanWangIndex from
 * Member_King[King_Index]. OnEnableShow then clears the scroll content and builds buttons from
 * field 9 of that record. SelectBT sends the member's class and index, together with both king
 * indices and FanWangIndex, to PanelQ with ShowID 1, then hides the surrounding panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZPanelJ : MonoBehaviour
{
    public int KingQu_Index;
    public int King_Index;

    private int FanWangIndex;

    private GameObject perMemberBTA;

    void Awake()
    {
        // Awake runs before the first OnEnable, so the prefab is loaded by the time OnEnableShow
        // instantiates it.
        perMemberBTA = Resources.Load("PerMemberBT") as GameObject;
    }

    void Start()
    {
        //创建监听
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1815][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        // Takes the second '|' segment of field 10 as an integer. For example, "x|3" gives 3, and
        // text that is not numeric makes int.Parse throw.
        FanWangIndex = int.Parse(Mainload.Member_King[King_Index][10].Split('|')[1]);
    }

    void OnEnableShow()
    {
        //清空
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // The literal string "null" marks an empty list. In that case no buttons are built and the
        // content height is left unchanged.
        if (Mainload.WangGData_now[FanWangIndex][9] != "null")
        {
            int Num0 = 0;

            string[] MemberL = Mainload.WangGData_now[FanWangIndex][9].Split('|');
            for (int q = 0; q < MemberL.Length; q++)
            {
                // Entries are split by '|' and then by '@'. Only entries whose first token is "-1"
                // are used, and tokens 1 and 2 are passed to FormulaData.Get_Memberindex. A
                // negative result skips the entry without taking a grid slot.
                if (MemberL[q].Split('@')[0] == "-1")
                {
                    int MemberIndex = FormulaData.Get_Memberindex(-1, int.Parse(MemberL[q].Split('@')[1]), MemberL[q].Split('@')[2]);
                    if (MemberIndex >= 0)
                    {
                        GameObject t = GameObject.Instantiate(perMemberBTA);
                        t.name = MemberIndex.ToString();
                        // Token 1 "0" gives button ShowId 203 and "1" gives 204. Any other value
                        // keeps the prefab's own ShowId.
                        if (MemberL[q].Split('@')[1] == "0")
                        {
                            t.transform.GetComponent<PerMemberBT>().ShowId = 203;
                        }
                        else if (MemberL[q].Split('@')[1] == "1")
                        {
                            t.transform.GetComponent<PerMemberBT>().ShowId = 204;
                        }
                        t.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        t.transform.localScale = new Vector3(1, 1, 1);
                        // Four columns: the column is Num0 % 4 and the row is Num0 / 4. For
                        // example, Num0 = 5 gives x = 52 + 92 = 144 and y = -65 - 115 = -180.
                        t.transform.localPosition = new Vector3(52 + 92 * (Num0 % 4), -65 - 115 * Mathf.FloorToInt(Num0 / 4), 0);

                        Num0 += 1;
                    }
                }
            }

            // Height is 100 plus 115 per started row of four. For example, 5 buttons give
            // ceil(1.25) = 2 rows and a height of 330.
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(Num0 / 4f));
        }
    }

    public void SelectBT(int MemberClass, int MemberIndex)
    {
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 1;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = King_Index;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = KingQu_Index;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().MemberClass_SiYu = MemberClass;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().MemberIndex_SiYu = MemberIndex;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().FanWangIndex = FanWangIndex;
        transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);

        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        if (transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        transform.parent.Find("PanelG").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
