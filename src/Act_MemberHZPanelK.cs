/*
 * Lists the Mainload.ShiJia_Now entries whose field 0 is "0" as buttons, in a mode given by ShowID
 * 1 or 2, which PanelH sets together with both member indices before enabling. The mode picks the
 * tip text and the ShowID given to each button (12 or 13). Shijia_Select stores the chosen entry
 * and opens PanelQ with ShowID 8 + ShowID. Sucess_Qiu later uses the stored entry to open PanelO
 * with the same ShowID.
 */
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZPanelK : MonoBehaviour
{
    public int ShowID;
    public int MemberIndex_King;
    public int MemberIndex_KingQu;

    private GameObject PerShijiaBTA;

    /// <summary>
    /// Written by Shijia_Select and read by Sucess_Qiu. It keeps the last selection and is 0 before
    /// any selection.
    /// </summary>
    private int ShijiaIndex_Select;

    void Awake()
    {
        PerShijiaBTA = Resources.Load("PerShijiaBT") as GameObject;
    }

    void Start()
    {
        //创建监听
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    void OnEnable()
    {
        OnEnableShow();
    }

    void OnEnableShow()
    {
        // The deferred Destroy keeps the child indices valid during the loop; old buttons
        // disappear at the end of the frame.
        for (int i = 0; i < transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }


        int Num0;
        // Any ShowID other than 1 or 2 clears the list and leaves both the tip and the content
        // height unchanged.
        if (ShowID == 1)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1734][Mainload.SetData[4]];
            Num0 = 0;

            GameObject t;
            for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
            {
                if (Mainload.ShiJia_Now[i][0] == "0")
                {
                    t = GameObject.Instantiate(PerShijiaBTA);
                    // The button name is its ShiJia_Now row index, not its position in the list.
                    t.name = i.ToString();
                    t.transform.GetComponent<PerShijiaBT>().ShowID = 12;
                    t.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
                    t.transform.localScale = new Vector3(1, 1, 1);
                    // Single column with 55 units per row. For example, the third listed entry
                    // (Num0 = 2) sits at y = -140.
                    t.transform.localPosition = new Vector3(0, -30 - 55 * Num0, 0);

                    Num0 += 1;
                }
            }

            // Height is 50 plus 55 per button. For example, 3 buttons give 215.
            transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 55 * Num0);
        }
        else if (ShowID == 2)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1735][Mainload.SetData[4]];
            Num0 = 0;

            GameObject t;
            for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
            {
                if (Mainload.ShiJia_Now[i][0] == "0")
                {
                    t = GameObject.Instantiate(PerShijiaBTA);
                    t.name = i.ToString();
                    t.transform.GetComponent<PerShijiaBT>().ShowID = 13;
                    t.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
                    t.transform.localScale = new Vector3(1, 1, 1);
                    t.transform.localPosition = new Vector3(0, -30 - 55 * Num0, 0);

                    Num0 += 1;
                }
            }

            transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 55 * Num0);
        }
    }

    public void Sucess_Qiu()
    {
        // PanelO receives this panel's ShowID and the entry stored by the last Shijia_Select call.
        transform.parent.parent.Find("PanelO").GetComponent<KingMemberPanelO>().ShowID = ShowID;
        transform.parent.parent.Find("PanelO").GetComponent<KingMemberPanelO>().shijiaIndex = ShijiaIndex_Select;
        transform.parent.parent.Find("PanelO").gameObject.SetActive(true);

        // PanelA is re-activated under the parent before the parent is hidden, so it is the
        // visible child when the parent is shown again.
        transform.parent.Find("PanelA").gameObject.SetActive(true);

        transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        if (transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    public void Shijia_Select(int ShijiaIndex)
    {
        ShijiaIndex_Select = ShijiaIndex;
        // Maps mode 1 to PanelQ ShowID 9 and mode 2 to 10.
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 8 + ShowID;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = MemberIndex_King;
        transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = MemberIndex_KingQu;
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
        // Closing returns to PanelH, the menu that opened this panel.
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
