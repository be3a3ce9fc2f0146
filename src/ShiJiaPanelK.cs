/*
 * Shows a grid of selectable people in two tabs and forwards the chosen one to the sibling PanelD.
 * One tab is built from Mainload.Member_now and Member_qu, the other from MenKe_Now. Start wires
 * the close and tab buttons, sizes the tab labels by the language setting and fills in the texts.
 * Opening the panel runs SelectA, so the first tab is rebuilt on every opening. Each tab handler
 * sets Mainload.TiliCostIndex, swaps which tab button is interactable and rebuilds the grid.
 * SelectMember hands the pick to PanelD, while CloseBT returns to PanelC instead.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class ShiJiaPanelK : MonoBehaviour
{
    /// <summary>
    /// ShowID is not read here; SelectMember copies it into PanelD unchanged.
    /// </summary>
    public int ShowID;//用于区分是用谁跳转的

    private GameObject PerMemberA;

    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Start is called before the first frame update
    void Start()
    {
        //关闭按钮
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        //选择宗族
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        //选择门客
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);

        initSize();
        InitShow();
    }

    //打开面板执行
    private void OnEnable()
    {
        OnEnableShow();

        SelectA();
    }

    //初始化设置文字大小
    private void initSize()
    {
        // SetData[4] also selects the text column in InitShow. A value of 0 gives 18-point tab
        // labels and any other value gives 16-point labels.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }

    //初始化显示
    private void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1565][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1566][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
    }

    //打开时执行
    private void OnEnableShow()
    {
        SelectA();
    }

    //宗族人员显示
    private void ClanMemberShow()
    {
        // Destroy is deferred until the end of the frame, so every current child is queued even
        // though the loop reads childCount each pass.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int hang = 0;
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // A Member_now entry needs field 6 parsed to at least OldFenjie[1] and field 15 equal
            // to exactly "0".
            if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][15] == "0")
            {
                GameObject b = Instantiate(PerMemberA);
                b.name = i.ToString();
                // Both loops name their buttons by their own list index, so the same name can
                // occur twice. ShowId is set to 169 for Member_now and 170 for Member_qu, so the
                // two sources carry different values.
                b.transform.GetComponent<PerMemberBT>().ShowId = 169;
                b.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                b.transform.localScale = new Vector3(1, 1, 1);
                // The grid has four columns. For example, hang = 3 gives x = 52 + 92 * 3 = 328 and
                // y = -60.
                b.transform.localPosition = new Vector3((float)(52 + 92 * (hang % 4)), (float)(-60 - 115 * Mathf.FloorToInt(hang / 4f)), 0);
                hang++;
            }
        }
        // hang is not reset here, so Member_qu buttons continue the same grid straight after the
        // Member_now ones.
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            // A Member_qu entry needs only field 11 equal to "0"; no age-style threshold is
            // checked.
            if (Mainload.Member_qu[i][11] == "0")
            {
                GameObject b = Instantiate(PerMemberA);
                b.name = i.ToString();
                b.transform.GetComponent<PerMemberBT>().ShowId = 170;
                b.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                b.transform.localScale = new Vector3(1, 1, 1);
                b.transform.localPosition = new Vector3((float)(52 + 92 * (hang % 4)), (float)(-60 - 115 * Mathf.FloorToInt(hang / 4f)), 0);
                hang++;
            }
        }
        // The height is 60 + 115 * rows. For example, 9 buttons give CeilToInt(2.25) = 3 rows and
        // a height of 405.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(hang / 4f));
    }

    //门客显示
    private void MenkeShow()
    {
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int hang = 0;
        for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
        {
            // A MenKe_Now entry is listed only when its field 10 is "0", and its buttons get
            // ShowId 171.
            if (Mainload.MenKe_Now[i][10] == "0"){
                GameObject b = Instantiate(PerMemberA);
                b.name = i.ToString();
                b.transform.GetComponent<PerMemberBT>().ShowId = 171;
                b.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                b.transform.localScale = new Vector3(1, 1, 1);
                b.transform.localPosition = new Vector3((float)(52 + 92 * (hang % 4)), (float)(-60 - 115 * Mathf.FloorToInt(hang / 4f)), 0);
                hang++;
            }
        }
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(hang / 4f));

    }
    //某个成员按钮执行
    public void SelectMember(int MemberClass,int MemberIndex)
    {
        // PanelD's fields are written before it is activated, because Unity runs a component's
        // OnEnable inside SetActive(true).
        transform.parent.Find("PanelD").GetComponent<ShiJiaPanelD>().ShowID = ShowID;
        transform.parent.Find("PanelD").GetComponent<ShiJiaPanelD>().MemberClass_ZhuShuai = MemberClass;
        transform.parent.Find("PanelD").GetComponent<ShiJiaPanelD>().MemberIndex_ZhuShuai = MemberIndex;
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    //选择宗族
    private void SelectA()
    {
        // Both tabs set TiliCostIndex to the same value 1, so switching tabs does not change it.
        Mainload.TiliCostIndex = 1;

        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        ClanMemberShow();
    }

    //选择门客
    private void SelectB()
    {
        Mainload.TiliCostIndex = 1;

        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MenkeShow();

    }


    //关闭按钮
    private void CloseBT()
    {
        // Closing goes back to PanelC, whereas picking a member goes on to PanelD.
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    
    
}
