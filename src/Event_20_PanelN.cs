/*
 * Builds a grid of member buttons for the current Persia event and passes the chosen member to the
 * sibling PanelF. On each enable, OnEnableShow clears the scroll view's Content and sets the TipA
 * prompt. It then instantiates the PerMemberBT prefab loaded in Awake for every record that passes
 * the filter for EventID, placing each copy by a running counter t. SelectBT copies EventID and
 * the chosen member's identifiers into PanelF, shows PanelF and hides PanelA and this panel.
 * CloseBT instead sends control back to PanelA's selection buttons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
// 波斯事件界面

public class Event_20_PanelN : MonoBehaviour
{
    /// <summary>
    /// Selects the branch in OnEnableShow: 3, 4, 52 and 54 have filters, and any other value leaves
    /// the grid empty, TipA unchanged and the Content height at 70. SelectBT also forwards it to
    /// PanelF.
    /// </summary>
    public int EventID;

    GameObject PerMemberA;// 成员资料UI


    void Awake()
    {
        // 加载预制
        PerMemberA = (GameObject) Resources.Load("PerMemberBT");
    }

    // Start is called before the first frame update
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
        // 清空
        for (var i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed while this
            // loop runs and every old button gets removed. The new buttons are placed by absolute
            // position, so old ones still present this frame do not shift them.
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // 生成
        var t = 0;
        // t counts the buttons created so far across all loops of the chosen branch; it decides
        // each button's grid cell and the final Content height.
        if (EventID == 3)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[384][Mainload.SetData[4]];
            for (var i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Takes the first '|' segment of field 12 and splits it on '@'. The test below
                // reads three parts, and it parses the third as an integer when the second is "4".
                var tData = Mainload.Member_now[i][12].Split('|')[0].Split('@');
                if (tData[0] == "5")
                {
                    // Three accepted pairs of second and third parts: 2 with 3, 4 with 7 or more,
                    // and 5 with 2.
                    if ((tData[1] == "2" && tData[2] == "3") || (tData[1] == "4" && int.Parse((tData[2])) >= 7) ||
                        (tData[1] == "5" && tData[2] == "2"))
                    {
                        if (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16") // 白身
                        {
                            var a = Instantiate(PerMemberA);
                            a.name = i.ToString();
                            a.transform.GetComponent<PerMemberBT>().ShijiaIndex = -1;
                            // ShowId varies by source: 128 and 129 in event 4, 131 in event 52,
                            // and 127 or 132 in event 54.
                            a.transform.GetComponent<PerMemberBT>().ShowId = 127;
                            a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            a.transform.localScale = new Vector3(1f, 1f, 1f);
                            // Five columns 95 units apart starting at x 55, and rows 120 units
                            // apart starting at y -65; for t = 7 the button lands in column 2, row
                            // 1, at (245, -185).
                            a.transform.localPosition = new Vector3(55 + 95 * (t % 5), -65 - 120 * Mathf.FloorToInt(t / 5f), 0);
                            t++;
                        }
                    }
                }
            }
        }
        else if (EventID == 4)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
            // 浪人
            for (var i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (Mainload.Member_now[i][15] == "0") // 浪人
                {
                    // Field 6 is parsed as an integer and compared with OldFenjie[1]; a
                    // non-numeric value throws a FormatException.
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                    {
                        var a = Instantiate(PerMemberA);
                        a.name = i.ToString();
                        a.transform.GetComponent<PerMemberBT>().ShijiaIndex = -1;
                        a.transform.GetComponent<PerMemberBT>().ShowId = 128;
                        a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        a.transform.localScale = new Vector3(1f, 1f, 1f);
                        a.transform.localPosition = new Vector3(55 + 95 * (t % 5), -65 - 120 * Mathf.FloorToInt(t / 5f),
                            0);
                        t++;
                    }
                }
            }

            // 囚犯
            for (var i = 0; i < Mainload.Member_qu.Count; i++)
            {
                // Prisoners continue the same counter t, so they fill the grid right after the
                // Member_now buttons. Their names are indices into Member_qu, which can repeat
                // numbers used above, so they carry ShowId 129 rather than 128.
                if (Mainload.Member_qu[i][11] == "0") // 白身
                {
                    var a = Instantiate(PerMemberA);
                    a.name = i.ToString();
                    a.transform.GetComponent<PerMemberBT>().ShijiaIndex = -1;
                    a.transform.GetComponent<PerMemberBT>().ShowId = 129;
                    a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    a.transform.localScale = new Vector3(1f, 1f, 1f);
                    a.transform.localPosition = new Vector3(55 + 95 * (t % 5), -65 - 120 * Mathf.FloorToInt(t / 5f),
                        0);
                    t++;
                }
            }
        }
        else if (EventID == 52)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[403][Mainload.SetData[4]];
            // 全部国王
            for (var i = 0; i < Mainload.Member_King.Count; i++)
            {
                // A king is skipped when the second '@' part of field 9's first segment is "5".
                // These buttons use ShijiaIndex -2 rather than -1.
                if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "5")
                {
                    var a = Instantiate(PerMemberA);
                    a.name = i.ToString();
                    a.transform.GetComponent<PerMemberBT>().ShijiaIndex = -2;
                    a.transform.GetComponent<PerMemberBT>().ShowId = 131;
                    a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    a.transform.localScale = new Vector3(1f, 1f, 1f);
                    a.transform.localPosition = new Vector3(55 + 95 * (t % 5), -65 - 120 * Mathf.FloorToInt(t / 5f),
                        0);
                    t++;
                }
            }
        }
        else if (EventID == 54)
        {
            // The fourth '|' segment of Event_now[0][1] is split on '@'. Part 2 gives Guanlist,
            // and part 3 indexes the '|'-separated title list that replaces the '@' placeholder in
            // the prompt.
            var Guanlist = int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[2]);
            transform.Find("TipA").GetComponent<Text>().text= AllText.Text_UIA[1707][Mainload.SetData[4]].Replace("@",AllText.Text_AllShenFen[5][Guanlist][Mainload.SetData[4]].Split('|')[int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[3])]);
            // Guanlist 4 walks every city; any other value reads Guan_JingCheng[Guanlist - 5], so
            // Guanlist 5 maps to list 0.
            if (Guanlist == 4)
            {
                //郡（全部）；
                for (var i = 0; i < Mainload.CityData_now.Count; i++)
                {
                    // A city's [0][1] field holds ZhengQuan and an id separated by '|'.
                    // Get_Memberindex turns them into the member index used as the button name.
                    var ZhengQuan =int.Parse(Mainload.CityData_now[i][0][1].Split('|')[0]);
                    var memberIndex = FormulaData.Get_Memberindex(ZhengQuan, 0 , Mainload.CityData_now[i][0][1].Split('|')[1]);
                    // -1 gives ShowId 127, and zero or above gives 132 with ZhengQuan as
                    // ShijiaIndex. Any other negative value adds no button and leaves t unchanged.
                    if (ZhengQuan == -1)
                    {
                        var a = Instantiate(PerMemberA);
                        a.name = memberIndex.ToString();
                        a.transform.GetComponent<PerMemberBT>().ShijiaIndex = ZhengQuan;
                        a.transform.GetComponent<PerMemberBT>().ShowId = 127;
                        a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        a.transform.localScale = new Vector3(1f, 1f, 1f);
                        a.transform.localPosition = new Vector3(55 + 95 * (t % 5), -65 - 120 * Mathf.FloorToInt(t / 5f),
                            0);
                        t++;
                    }else if(ZhengQuan >=0)
                    {
                        var a = Instantiate(PerMemberA);
                        a.name = memberIndex.ToString();
                        a.transform.GetComponent<PerMemberBT>().ShijiaIndex = ZhengQuan;
                        a.transform.GetComponent<PerMemberBT>().ShowId = 132;
                        a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        a.transform.localScale = new Vector3(1f, 1f, 1f);
                        a.transform.localPosition = new Vector3(55 + 95 * (t % 5), -65 - 120 * Mathf.FloorToInt(t / 5f),
                            0);
                        t++;
                    }
                }
            }
            else
            {
                //京城；
                for (var i = 1; i < Mainload.Guan_JingCheng[Guanlist-5].Count; i++)
                {
                    // The loop starts at 1, so entry 0 of the list never becomes a button.
                    var ZhengQuan =int.Parse(Mainload.Guan_JingCheng[Guanlist-5][i].Split('|')[0]);
                    var memberIndex = FormulaData.Get_Memberindex(ZhengQuan, 0 , Mainload.Guan_JingCheng[Guanlist-5][i].Split('|')[1]);
                    if (ZhengQuan == -1)
                    {
                        var a = Instantiate(PerMemberA);
                        a.name = memberIndex.ToString();
                        a.transform.GetComponent<PerMemberBT>().ShijiaIndex = ZhengQuan;
                        a.transform.GetComponent<PerMemberBT>().ShowId =127;
                        a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        a.transform.localScale = new Vector3(1f, 1f, 1f);
                        a.transform.localPosition = new Vector3(55 + 95 * (t % 5), -65 - 120 * Mathf.FloorToInt(t / 5f),
                            0);
                        t++;
                    }else if(ZhengQuan >=0)
                    {
                        var a = Instantiate(PerMemberA);
                        a.name = memberIndex.ToString();
                        a.transform.GetComponent<PerMemberBT>().ShijiaIndex = ZhengQuan;
                        a.transform.GetComponent<PerMemberBT>().ShowId =132;
                        a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        a.transform.localScale = new Vector3(1f, 1f, 1f);
                        a.transform.localPosition = new Vector3(55 + 95 * (t % 5), -65 - 120 * Mathf.FloorToInt(t / 5f),
                            0);
                        t++;
                    }
                }
            }
        }

        // The height covers every started row, at 70 plus 120 per row; for example, t = 7 gives 2
        // rows and 310, and t = 0 gives 70.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 120 * Mathf.CeilToInt(t/5f)); // 70 + 120 * 第几行
        
    }

    /// <summary>
    /// The four PanelF fields are set before SetActive(true), so they already hold this choice when
    /// PanelF becomes active. PanelA and this panel are then hidden.
    /// </summary>
    public void SelectBT(int ShijiaIndex, int MemberClass, int MemberIndex)
    {
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = EventID;
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShijiaIndex = ShijiaIndex;
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().MemberClass = MemberClass;
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = MemberIndex;
        transform.parent.Find("PanelF").gameObject.SetActive(true);
        
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    
    
    /// <summary>
    /// Asks PanelA to show its selection buttons again, then hides this panel without passing
    /// anything to PanelF.
    /// </summary>
    void CloseBT()
    {
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
