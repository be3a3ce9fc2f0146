/*
 * Lists, in a four-column grid, the members and "qu" entries of the shijia at
 * Mainload.ShijiaIndex_click that FormulaData.Bai_OutMemberShijiaOrQu accepts for
 * MemberClass_Baifang and MemberIndex_Baifang. Each enable rebuilds the filtered index lists,
 * slides the panel in and calls SelectA_BT. The four select buttons clear the grid and set ShowID,
 * and Update then adds cells from the PerMemberBT prefab step by step, growing the Content height
 * as rows fill. SelectBT opens one of two detail panels on the parent for a chosen entry. CloseBT
 * hides those panels and clears Mainload.isShijiaPanelOpen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;//Dotween动画插件

public class ShiJiaPanelA : MonoBehaviour
{
    /// <summary>
    /// Both Baifang values are read only by the filter in OnEnableData, so new values take effect
    /// on the next enable.
    /// </summary>
    public int MemberClass_Baifang;
    public int MemberIndex_Baifang;
    /// <summary>
    /// The prefab is loaded once in Awake, and every member or qu cell is instantiated from it.
    /// </summary>
    private GameObject PerMemberA;
    /// <summary>
    /// This is the cursor into the list that the current ShowID walks. Update advances it by one
    /// per frame, so cells appear gradually instead of all at once.
    /// </summary>
    private int MemberShowIndex;
    /// <summary>
    /// This counts the cells placed in the current view. It picks the next grid slot and the
    /// Content height, and each select button resets it to 0.
    /// </summary>
    private int AddNum;
    /// <summary>
    /// These are the qu indices already placed under a member in mode 0, which the closing pass
    /// checks so that those qu are not placed twice.
    /// </summary>
    private List<int> MemberQuIndex_ShowLast;
    /// <summary>
    /// This is set when mode 0 runs its closing pass, so the leftover qu cells are added in one
    /// frame and not again later.
    /// </summary>
    private bool isShowEnd;
    /// <summary>
    /// This holds the display mode 0 to 3, set by SelectA_BT through SelectD_BT and read on every
    /// Update.
    /// </summary>
    private int ShowID;
    /// <summary>
    /// These hold indices into Mainload.Member_other and Mainload.Member_Other_qu for the clicked
    /// shijia that passed the filter, in ascending order.
    /// </summary>
    private List<int> MemberOtherIndex_Out;
    private List<int> MemberOtherQuIndex_Out;
    void Awake()
    {
        // Awake runs before OnEnable and Start, so the prefab is loaded before any Update builds
        // cells.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        // The listeners are added in Start, which runs after the first OnEnable has already called
        // SelectA_BT directly.
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SelectA_BT();
        });
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SelectB_BT();
        });
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SelectC_BT();
        });
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SelectD_BT();
        });
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            CloseBT();
        });

        initShow();
        initSize();

    }
    private void OnEnable()
    {
        // Each enable puts the panel at local x 500. The tween then moves it to x 0 over 0.3 s
        // with an OutBack ease, so it slides in from the right with a small overshoot.
        transform.localPosition = new Vector3(500f, -460f, 0f);
        // The lists must be rebuilt before OnEnableShow, because its reset makes Update start
        // reading them on the next frame.
        OnEnableData();
        OnEnableShow();

        //DoTween动画
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }
    void initShow()
    {
        // Every label reads row n of Text_UIA at the column Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1182][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[517][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[518][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[519][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1467][Mainload.SetData[4]];


        return;
    }
    void initSize()
    {
        // The font size is 16 for any nonzero SetData[4], the same value that picks the text
        // column, and 18 when it is 0.
        if (Mainload.SetData[4] != 0)
        {
            transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").Find("Text").GetComponent<Text>().fontSize = 16;
        }
        else
        {
            transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").Find("Text").GetComponent<Text>().fontSize = 18;
        }

        return;
    }
    void OnEnableData()
    {
        // The cursors reset here too. SelectA_BT, called right after, resets them again along with
        // ShowID.
        MemberShowIndex = 0;
        AddNum = 0;
        isShowEnd = false;

        // New lists are made on each enable, so results for an earlier shijia or Baifang member do
        // not carry over.
        MemberQuIndex_ShowLast = new List<int>();
        MemberOtherIndex_Out = new List<int>();
        MemberOtherQuIndex_Out = new List<int>();

        //筛选应该显示的人物
        for (int t1 = 0; t1 < Mainload.Member_other[Mainload.ShijiaIndex_click].Count; t1++)
        {
            // The fourth argument picks what the filter checks: 0 tests member t1 here, and 1
            // tests qu t2 in the next loop.
            if (FormulaData.Bai_OutMemberShijiaOrQu(MemberClass_Baifang, MemberIndex_Baifang, Mainload.ShijiaIndex_click, 0, t1))
            {
                MemberOtherIndex_Out.Add(t1);
            }
        }
        //筛选应该显示的起事
        for (int t2 = 0; t2 < Mainload.Member_Other_qu[Mainload.ShijiaIndex_click].Count; t2++)
        {
            if (FormulaData.Bai_OutMemberShijiaOrQu(MemberClass_Baifang, MemberIndex_Baifang, Mainload.ShijiaIndex_click, 1, t2))
            {
                MemberOtherQuIndex_Out.Add(t2);
            }

        }
        return;
    }
    void OnEnableShow()
    {
        SelectA_BT();
        return;
    }
    void UpdateShow()
    {
        // Mode 0 places one filtered member per frame, then right after it every filtered qu
        // linked to that member. When the members run out, it places the remaining qu once.
        if (ShowID == 0)
        {//世家按关联程度排序
            if (MemberShowIndex < MemberOtherIndex_Out.Count)
            {
                //先生成人物

                GameObject item = GameObject.Instantiate(PerMemberA) as GameObject;
                // The cell's name is set to the member's index in Mainload.Member_other, and
                // ShowId 13 marks it as a member cell.
                item.name = MemberOtherIndex_Out[MemberShowIndex].ToString();
                item.transform.GetComponent<PerMemberBT>().ShowId = 13;
                item.transform.GetComponent<PerMemberBT>().ShijiaIndex = Mainload.ShijiaIndex_click;
                item.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                item.transform.localScale = new Vector3(1f, 1f, 1f);
                // Slot AddNum goes to column AddNum % 4 and row floor(AddNum / 4). For example,
                // AddNum 5 gives x = 52 + 92 = 144 and y = -60 - 115 = -175.
                item.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0f);
                AddNum = AddNum + 1;
                // The height covers every started row. For example, after the sixth cell AddNum is
                // 6, ceil(6 / 4) is 2, and the height is 60 + 230 = 290.
                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));

                //在生成跟这个人物相关的起事
                for (int t1 = 0; t1 < MemberOtherQuIndex_Out.Count; t1++)
                {
                    // Field 2 of the qu is split on '|', and element 9 is compared with field 0 of
                    // the member. A match places the qu directly after that member.
                    if (Mainload.Member_Other_qu[Mainload.ShijiaIndex_click][MemberOtherQuIndex_Out[t1]][2].Split('|')[9] == Mainload.Member_other[Mainload.ShijiaIndex_click][MemberOtherIndex_Out[MemberShowIndex]][0])
                    {


                        GameObject subItem = GameObject.Instantiate(PerMemberA) as GameObject;
                        subItem.name = MemberOtherQuIndex_Out[t1].ToString();
                        // Qu cells use ShowId 59 and are named by their index in
                        // Mainload.Member_Other_qu.
                        subItem.transform.GetComponent<PerMemberBT>().ShowId = 59;
                        subItem.transform.GetComponent<PerMemberBT>().ShijiaIndex = Mainload.ShijiaIndex_click;
                        subItem.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        subItem.transform.localScale = new Vector3(1f, 1f, 1f);
                        subItem.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0f);
                        // The qu is recorded so the closing pass skips it.
                        MemberQuIndex_ShowLast.Add(MemberOtherQuIndex_Out[t1]);
                        AddNum = AddNum + 1;
                        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));

                    }

                }
                // The cursor advances only after the member and all its linked qu are placed.
                MemberShowIndex = MemberShowIndex + 1;
            }
            else
            {
                if (isShowEnd == false)
                {
                    // The flag is set first, so later frames skip this pass while ShowID stays 0.
                    isShowEnd = true;
                    //把所有没有显示全部的起事显示出来
                    for (int t1 = 0; t1 < MemberOtherQuIndex_Out.Count; t1++)
                    {
                        // Only filtered qu that were not placed under any member are added here.
                        // All of them are added in this single frame.
                        if (MemberQuIndex_ShowLast.Contains(MemberOtherQuIndex_Out[t1]) == false)
                        {

                            GameObject item = GameObject.Instantiate(PerMemberA) as GameObject;
                            item.name = MemberOtherQuIndex_Out[t1].ToString();
                            item.transform.GetComponent<PerMemberBT>().ShowId = 59;
                            item.transform.GetComponent<PerMemberBT>().ShijiaIndex = Mainload.ShijiaIndex_click;
                            item.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            item.transform.localScale = new Vector3(1f, 1f, 1f);
                            item.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0f);
                            AddNum = AddNum + 1;
                            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));

                        }

                    }
                }
            }
        }
        else if (ShowID == 1)
        {
            // Mode 1 places one filtered member per frame, with no qu cells.
            if (MemberShowIndex < MemberOtherIndex_Out.Count)
            {
                //先生成人物

                GameObject item = GameObject.Instantiate(PerMemberA) as GameObject;
                item.name = MemberOtherIndex_Out[MemberShowIndex].ToString();
                item.transform.GetComponent<PerMemberBT>().ShowId = 13;
                item.transform.GetComponent<PerMemberBT>().ShijiaIndex = Mainload.ShijiaIndex_click;
                item.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                item.transform.localScale = new Vector3(1f, 1f, 1f);
                item.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0f);
                AddNum = AddNum + 1;
                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));

                MemberShowIndex = MemberShowIndex + 1;
            }
        }
        else if (ShowID == 2)
        {
            // Mode 2 places one filtered qu per frame, with no member cells.
            if (MemberShowIndex < MemberOtherQuIndex_Out.Count)
            {
                GameObject item = GameObject.Instantiate(PerMemberA) as GameObject;
                item.name = MemberOtherQuIndex_Out[MemberShowIndex].ToString();
                item.transform.GetComponent<PerMemberBT>().ShowId = 59;
                item.transform.GetComponent<PerMemberBT>().ShijiaIndex = Mainload.ShijiaIndex_click;
                item.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                item.transform.localScale = new Vector3(1f, 1f, 1f);
                item.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0f);
                AddNum = AddNum + 1;
                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
                MemberShowIndex = MemberShowIndex + 1;

            }
        }
        else if (ShowID == 3)
        {
            // Mode 3 goes through the filtered qu one per frame. A qu that gets a cell is followed
            // by the cells of the members its field 23 lists.
            if (MemberShowIndex < MemberOtherQuIndex_Out.Count)
            {
                // Only qu whose field 2, split on '|', has "-1" at element 1 are shown. The others
                // are skipped but still move the cursor, so a frame may add nothing.
                if (Mainload.Member_Other_qu[Mainload.ShijiaIndex_click][MemberOtherQuIndex_Out[MemberShowIndex]][2].Split('|')[1] == "-1")
                {
                    GameObject item = GameObject.Instantiate(PerMemberA) as GameObject;
                    item.name = MemberOtherQuIndex_Out[MemberShowIndex].ToString();
                    item.transform.GetComponent<PerMemberBT>().ShowId = 59;
                    item.transform.GetComponent<PerMemberBT>().ShijiaIndex = Mainload.ShijiaIndex_click;
                    item.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    item.transform.localScale = new Vector3(1f, 1f, 1f);
                    item.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0f);
                    AddNum = AddNum + 1;

                    // Field 23 is either the literal "null" or '|'-separated ids, and each id is
                    // matched against field 0 of the members.
                    if (Mainload.Member_Other_qu[Mainload.ShijiaIndex_click][MemberOtherQuIndex_Out[MemberShowIndex]][23] != "null")
                    {
                        string[] SplitA = Mainload.Member_Other_qu[Mainload.ShijiaIndex_click][MemberOtherQuIndex_Out[MemberShowIndex]][23].Split('|');
                        for (int t1 = 0; t1 < SplitA.Length; t1++)
                        {
                            for (int t2 = 0; t2 < Mainload.Member_other[Mainload.ShijiaIndex_click].Count; t2++)
                            {
                                // The loop stops at the first member whose field 0 equals the id,
                                // so each id adds at most one member cell.
                                if (Mainload.Member_other[Mainload.ShijiaIndex_click][t2][0] == SplitA[t1])
                                {
                                    GameObject subItem = GameObject.Instantiate(PerMemberA) as GameObject;
                                    subItem.name = t2.ToString();
                                    subItem.transform.GetComponent<PerMemberBT>().ShowId = 13;
                                    subItem.transform.GetComponent<PerMemberBT>().ShijiaIndex = Mainload.ShijiaIndex_click;
                                    subItem.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                                    subItem.transform.localScale = new Vector3(1f, 1f, 1f);
                                    subItem.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0f);
                                    AddNum = AddNum + 1;
                                    break;
                                }
                            }
                        }
                    }

                    // In this mode the height is updated once, after the qu and all its member
                    // cells are placed.
                    transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));


                }
                // The cursor advances whether or not this qu was shown.
                MemberShowIndex = MemberShowIndex + 1;

            }
        }

        return;
    }

    /// <summary>
    /// MemberClass 0 opens the member detail panel and MemberClass 1 opens the qu detail panel.
    /// Both use MemberIndex together with the current Mainload.ShijiaIndex_click, and any other
    /// class does nothing.
    /// </summary>
    public void SelectBT(int MemberClass, int MemberIndex)
    {
        if (MemberClass == 0)
        {
            // The target is set before the panel is reactivated, so the panel reads the new
            // values.
            transform.parent.Find("PerMemberShijiaPanel").GetComponent<PerMemberShijiaPanel>().ShijiaIndex = Mainload.ShijiaIndex_click;
            transform.parent.Find("PerMemberShijiaPanel").GetComponent<PerMemberShijiaPanel>().MemberIndex = MemberIndex;
            // Deactivating and then activating the panel makes its OnEnable run again even if it
            // is already open.
            transform.parent.Find("PerMemberShijiaPanel").gameObject.SetActive(false);
            transform.parent.Find("PerMemberShijiaPanel").gameObject.SetActive(true);
            // The other detail panel is hidden, so only one detail panel is shown at a time.
            transform.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);

            // OnEnableShow is called on MemberEventPanel and on Act_MemberOtherOrQu before each is
            // deactivated.
            transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().OnEnableShow();
            transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);

            transform.parent.Find("Act_MemberOtherOrQu").GetComponent<Act_MemberOtherOrQu>().OnEnableShow();
            transform.parent.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);
        }
        else if (MemberClass == 1)
        {
            // The qu branch mirrors the member branch: it sets the target, restarts the panel, and
            // then hides the member detail panel.
            transform.parent.Find("PerMemberShijiaQuPanel").GetComponent<PerMemberShijiaQuPanel>().ShijiaIndex = Mainload.ShijiaIndex_click;
            transform.parent.Find("PerMemberShijiaQuPanel").GetComponent<PerMemberShijiaQuPanel>().MemberIndex = MemberIndex;
            transform.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
            transform.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(true);
            transform.parent.Find("PerMemberShijiaPanel").gameObject.SetActive(false);

            transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().OnEnableShow();
            transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);

            transform.parent.Find("Act_MemberOtherOrQu").GetComponent<Act_MemberOtherOrQu>().OnEnableShow();
            transform.parent.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);

        }


    }

    void CloseBT()
    {
        // The side panels are closed in the same order SelectBT uses: OnEnableShow, then
        // deactivation.
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().OnEnableShow();
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.parent.Find("Act_MemberOtherOrQu").GetComponent<Act_MemberOtherOrQu>().OnEnableShow();
        transform.parent.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);

        transform.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
        transform.parent.Find("PerMemberShijiaPanel").gameObject.SetActive(false);

        // This panel's own active state is not changed here. Only the shared flag is cleared.
        Mainload.isShijiaPanelOpen = false;

        return;
    }

    void SelectA_BT()
    {
        // The chosen mode's button is made non-interactable to mark it as current, and the other
        // three are enabled again.
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;


        //清空显示，再次更新显示数据
        ShowID = 0;
        MemberShowIndex = 0;
        AddNum = 0;
        // isShowEnd is reset only here, because only mode 0 reads it.
        isShowEnd = false;
        // Destroy removes objects at the end of the frame, so childCount stays the same during the
        // loop and GetChild(t1) reaches every old cell.
        for (int t1 = 0; t1 < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; t1++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(t1).gameObject);
        }
        return;
    }
    void SelectB_BT()
    {
        // The resets match SelectA_BT, with ShowID set to 1 for the members-only view.
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;


        //清空显示，再次更新显示数据
        ShowID = 1;
        MemberShowIndex = 0;
        AddNum = 0;
        for (int t1 = 0; t1 < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; t1++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(t1).gameObject);
        }
        return;
    }
    void SelectC_BT()
    {
        // The resets match SelectA_BT, with ShowID set to 2 for the qu-only view.
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;


        //清空显示，再次更新显示数据
        ShowID = 2;
        MemberShowIndex = 0;
        AddNum = 0;
        for (int t1 = 0; t1 < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; t1++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(t1).gameObject);
        }
        return;

    }
    void SelectD_BT()
    {
        // The resets match SelectA_BT, with ShowID set to 3 for the filtered qu view, where each
        // qu is followed by its listed members.
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = false;


        //清空显示，再次更新显示数据
        ShowID = 3;
        MemberShowIndex = 0;
        AddNum = 0;
        // Old cells are cleared with the same deferred Destroy loop, so Update rebuilds the grid
        // from slot 0 on the next frame.
        for (int t1 = 0; t1 < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; t1++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(t1).gameObject);
        }
        return;


    }


}
