/*
 * Builds and shows a scrollable tree of Mainload.Member_King and Mainload.Member_King_qu rows
 * inside a Viewport/Content hierarchy. Each enable clears the old nodes and lines and queues the
 * row indices of both lists. Update then calls UpdateData, which on each frame takes the first
 * unplaced Member_King row and collects up to eight levels of linked rows into one group of
 * Member_Zu. When no Member_King rows remain, leftover Member_King_qu rows are attached to groups,
 * merged into them or given groups of their own, and UpdateShow instantiates one node per entry,
 * shifts nodes apart through ChangePosi, draws connectors through CreatLine and sizes the content.
 * Mouse-wheel zoom applies only while the pointer is over the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



/// <summary>
/// The pointer enter and exit handlers only gate wheel zoom; all tree state lives in the private
/// fields below and is rebuilt on each enable.
/// </summary>
public class KingZuPuShow : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    private bool isCanScaleZupu;  //是否可以缩放族谱界面的大小

    /// <summary>
    /// Node prefab loaded in Awake. Each copy is parented under Content/Member and named
    /// "type|row", and later code finds a node with Find by that name.
    /// </summary>
    private GameObject PerMemberZuPuA;
    /// <summary>
    /// Groups, each a list of levels, each level a list of entry strings "row|type|parentPos|gen".
    /// row indexes Member_King when type is 0 and Member_King_qu when type is 1. parentPos is the
    /// position of the linked entry in the level above, and gen sets the node's vertical row. For
    /// example, "4|0|2|3" is Member_King row 4 under the third entry of the level above, drawn on
    /// the third row.
    /// </summary>
    private List<List<List<string>>> Member_Zu;

    /// <summary>
    /// Member_King row indices not yet placed in any group. UpdateData takes them from the front
    /// and by lookup, and grouping ends when the list is empty.
    /// </summary>
    private List<int> MemberIndex_King_Last;
    /// <summary>
    /// Member_King_qu row indices not yet placed. Rows still here after the final pass in
    /// UpdateData are drawn by UpdateShow as loose nodes on the top row.
    /// </summary>
    private List<int> MemberIndex_Kingqu_Last;
    /// <summary>
    /// Set when the final pass starts, so the pass and UpdateShow run once per enable even though
    /// Update keeps calling UpdateData.
    /// </summary>
    private bool isFenZuFinish;
    /// <summary>
    /// Running maximum node x used for layout. Each group's levels start from it, and its final
    /// value sets the content width. It is reset to -35 on enable, so the first node lands at -35 +
    /// 91 = 56.
    /// </summary>
    private float PosiXInit;
    /// <summary>
    /// Running minimum node y, which sets the content height. It only decreases, and it is not
    /// reset on enable, so it keeps the lowest y seen so far.
    /// </summary>
    private float PosiYInit;
    /// <summary>
    /// Connector prefab loaded in Awake; copies go under Content/Line.
    /// </summary>
    private GameObject lineA;

    /// <summary>
    /// Current zoom of Content, kept across enables. OnEnableShow sets the scale to 1 for the
    /// build, and UpdateShow re-applies this value at the end.
    /// </summary>
    private float ShowScale;

    private List<List<string>> MenkeIndex_Order;

    void Awake()
    {
        PerMemberZuPuA = Resources.Load("PerMemberZuPu") as GameObject;
        lineA = Resources.Load("ZuPuLine") as GameObject;

        ShowScale = 1f;

        // The label text comes from AllText.Text_UIA, with Mainload.SetData[4] as the second
        // index. The label is shown on enable and hidden when UpdateShow finishes.
        transform.parent.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[1379][Mainload.SetData[4]];
    }

    void OnEnable()
    {
        // Every enable starts a fresh build, which then runs over the following frames through
        // Update.
        OnEnableShow();
    }
    void OnDisable()
    {
        // Clears the zoom flag so zoom does not stay armed after the object is hidden while the
        // pointer was over it.
        isCanScaleZupu =false;
    }

    void OnGUI()
    {
        // Zooms Content by 0.03 per wheel movement. OnGUI can run several times per frame, once
        // per GUI event, and each run that sees a nonzero wheel axis applies a step.
        if (isCanScaleZupu)
        {
            if (Input.GetAxis("Mouse ScrollWheel") < 0) //获取鼠标滚轮滚动
            {
                // The test comes before the step, so shrinking from 1 goes 0.97, 0.94 … 0.31, 0.28
                // and then stops, because 0.28 is not above 0.3.
                if (transform.Find("Viewport").Find("Content").localScale.x > 0.3f)
                {
                    transform.Find("Viewport").Find("Content").localScale =
                        transform.Find("Viewport").Find("Content").localScale - new Vector3(0.03f, 0.03f, 0);
                    // ShowScale keeps the chosen zoom so the next rebuild in UpdateShow re-applies
                    // it.
                    ShowScale = transform.Find("Viewport").Find("Content").localScale.x;
                }
            }
            else if (Input.GetAxis("Mouse ScrollWheel") > 0) //获取鼠标滚轮滚动
            {
                // Growing is allowed only below 1. A value just under 1 from accumulated float
                // steps can therefore step slightly past 1.
                if (transform.Find("Viewport").Find("Content").localScale.x < 1)
                {
                    transform.Find("Viewport").Find("Content").localScale =
                        transform.Find("Viewport").Find("Content").localScale + new Vector3(0.03f, 0.03f, 0);
                    ShowScale = transform.Find("Viewport").Find("Content").localScale.x; 
                }
            }
        }
    }

    /********************事件接口部分***************/
    //移上
    public void OnPointerEnter(PointerEventData eventData)
    {
        isCanScaleZupu =true;  
    }

    //移出
    public void OnPointerExit(PointerEventData eventData)
    {
        isCanScaleZupu =false; 
    }

    // Update is called once per frame
    void Update()
    {
        // Runs one grouping step per frame. After the final pass it does nothing until the next
        // enable.
        UpdateData();
    }

    /// <summary>
    /// Resets the view and creates the lists UpdateData works on; it must run before UpdateData
    /// uses them.
    /// </summary>
    void OnEnableShow()
    {
        // TipA stays visible while the build runs until UpdateShow hides it.
        transform.parent.Find("TipA").gameObject.SetActive(true);
        // Destroy is deferred to the end of the frame, so the children stay in place while this
        // loop walks them by index, and every one is removed.
        for (int i = 0; i < transform.Find("Viewport").Find("Content").Find("Member").childCount; i++)
        {
            Destroy(transform.Find("Viewport").Find("Content").Find("Member").GetChild(i).gameObject);
        }

        for (int i = 0; i < transform.Find("Viewport").Find("Content").Find("Line").childCount; i++)
        {
            Destroy(transform.Find("Viewport").Find("Content").Find("Line").GetChild(i).gameObject);
        }

        // The build runs at scale 1; UpdateShow later re-applies ShowScale.
        transform.Find("Viewport").Find("Content").localScale = new Vector3(1, 1, 1);

        Member_Zu = new List<List<List<string>>>();
        MemberIndex_King_Last = new List<int>();

        MemberIndex_Kingqu_Last = new List<int>();
        // Every Member_King row starts out unplaced in index order, so each group is seeded from
        // the lowest remaining index.
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            MemberIndex_King_Last.Add(i);
        }
        for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
        {
            // Rows whose field 18 is the string "null" get a fixed default written back into
            // Mainload.Member_King_qu itself before being queued.
            if (Mainload.Member_King_qu[i][18] == "null")
            {
                Mainload.Member_King_qu[i][18] = "1@4@1@-1@-1|0";
            }
            MemberIndex_Kingqu_Last.Add(i);
        }

        isFenZuFinish = false;

        PosiXInit = -35f;
    }

    /// <summary>
    /// Builds at most one group per call. While unplaced Member_King rows remain, it seeds a group
    /// from the first of them and follows field 13 links level by level. Each linked row is taken
    /// out of the unplaced list, so no row lands in two groups. Once none remain, it runs a single
    /// final pass for Member_King_qu rows and calls UpdateShow.
    /// </summary>
    void UpdateData()
    {
        //分族的分侧室和核心体
        if (MemberIndex_King_Last.Count > 0)
        {
            // The seed row becomes level 0 with type 0, parentPos 0 and gen 1.
            int Index = MemberIndex_King_Last[0];
            List<string> FenZu_0 = new List<string>();
            FenZu_0.Add(Index + "|0|0|1");

            MemberIndex_King_Last.Remove(Index);

            // Member_King_qu rows are attached only when field 3 of this row, parsed as an
            // integer, is at least Mainload.OldFenjie[1]. A non-numeric field 3 makes int.Parse
            // throw here.
            if (int.Parse(Mainload.Member_King[Index][3]) >= Mainload.OldFenjie[1])
            {
                //有对应的侧室，加入族谱
                for (int i = 0; i < MemberIndex_Kingqu_Last.Count; i++)
                {
                    // A Member_King_qu row belongs to this row when the tenth '|' part of its
                    // field 2 equals this row's field 0. Matches are removed from the unplaced
                    // list, and i is stepped back so the element that slid into position i is
                    // still checked.
                    if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[i]][2].Split('|')[9] == Mainload.Member_King[Index][0])
                    {
                        FenZu_0.Add(MemberIndex_Kingqu_Last[i] + "|1|0|1");

                        MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[i]);
                        i--;
                    }
                }
            }

            List<string> FenZu_1 = new List<string>();
            // Field 13 holds '|'-separated ids, each matched against field 0 of the rows still
            // unplaced; the string "null" means no links.
            if (Mainload.Member_King[Index][13] != "null")
            {
                //有配偶
                string[] PeiOuA = Mainload.Member_King[Index][13].Split('|');
                for (int i = 0; i < PeiOuA.Length; i++)
                {
                    for (int k = 0; k < MemberIndex_King_Last.Count; k++)
                    {
                        // Only the first unplaced row with a matching id is taken before the loop
                        // breaks. A row already placed in this or an earlier group is never found
                        // again, so linked cycles end.
                        if (Mainload.Member_King[MemberIndex_King_Last[k]][0] == PeiOuA[i])
                        {
                            // Every level 1 entry points at parentPos 0, the seed, even when level
                            // 0 also holds Member_King_qu entries.
                            FenZu_1.Add(MemberIndex_King_Last[k] + "|0|0|2");

                            if (int.Parse(Mainload.Member_King[MemberIndex_King_Last[k]][3]) >= Mainload.OldFenjie[1])
                            {
                                //有对应的侧室，加入族谱
                                for (int j = 0; j < MemberIndex_Kingqu_Last.Count; j++)
                                {
                                    if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[j]][2].Split('|')[9] == Mainload.Member_King[MemberIndex_King_Last[k]][0])
                                    {
                                        FenZu_1.Add(MemberIndex_Kingqu_Last[j] + "|1|0|2");

                                        MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[j]);
                                        j--;
                                    }
                                }
                            }

                            // The removal comes after the inner loop, so index k stays valid while
                            // it is still being read.
                            MemberIndex_King_Last.Remove(MemberIndex_King_Last[k]);
                            break;
                        }
                    }
                }
            }

            //剩下的分族
            List<string> FenZu_2 = new List<string>();
            if (FenZu_1.Count > 0)
            {
                for (int i = 0; i < FenZu_1.Count; i++)
                {
                    // Each further level repeats the same lookup for the type 0 entries of the
                    // level above, recording their position i as parentPos. Type 1 entries are
                    // skipped because their row index refers to Member_King_qu.
                    if (FenZu_1[i].Split('|')[1] == "0" &&Mainload.Member_King[int.Parse(FenZu_1[i].Split('|')[0])][13] != "null")
                    {
                        string[] PeiOuA = Mainload.Member_King[int.Parse(FenZu_1[i].Split('|')[0])][13].Split('|');
                        for (int k = 0; k < PeiOuA.Length; k++)
                        {
                            for (int j = 0; j < MemberIndex_King_Last.Count; j++)
                            {
                                if (Mainload.Member_King[MemberIndex_King_Last[j]][0] == PeiOuA[k])
                                {
                                    // gen is 3 here and rises by one per block, up to 8 in
                                    // FenZu_7.
                                    FenZu_2.Add(MemberIndex_King_Last[j] + "|0|" + i + "|3");

                                    if (int.Parse(Mainload.Member_King[MemberIndex_King_Last[j]][3]) >= Mainload.OldFenjie[1])
                                    {
                                        //有对应的侧室，加入族谱
                                        for (int l = 0; l < MemberIndex_Kingqu_Last.Count; l++)
                                        {
                                            if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[l]][2].Split('|')[9] == Mainload.Member_King[MemberIndex_King_Last[j]][0])
                                            {
                                                FenZu_2.Add(MemberIndex_Kingqu_Last[l] + "|1|" + i + "|3");

                                                MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[l]);
                                                l--;
                                            }
                                        }
                                    }

                                    MemberIndex_King_Last.Remove(MemberIndex_King_Last[j]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //剩下的分族
            List<string> FenZu_3 = new List<string>();
            // An empty previous level leaves this level and all deeper ones empty.
            if (FenZu_2.Count > 0)
            {
                for (int i = 0; i < FenZu_2.Count; i++)
                {
                    if (FenZu_2[i].Split('|')[1] == "0" && Mainload.Member_King[int.Parse(FenZu_2[i].Split('|')[0])][13] != "null")
                    {
                        string[] PeiOuA = Mainload.Member_King[int.Parse(FenZu_2[i].Split('|')[0])][13].Split('|');
                        for (int k = 0; k < PeiOuA.Length; k++)
                        {
                            for (int j = 0; j < MemberIndex_King_Last.Count; j++)
                            {
                                if (Mainload.Member_King[MemberIndex_King_Last[j]][0] == PeiOuA[k])
                                {
                                    FenZu_3.Add(MemberIndex_King_Last[j] + "|0|" + i + "|4");

                                    if (int.Parse(Mainload.Member_King[MemberIndex_King_Last[j]][3]) >= Mainload.OldFenjie[1])
                                    {
                                        //有对应的侧室，加入族谱
                                        for (int l = 0; l < MemberIndex_Kingqu_Last.Count; l++)
                                        {
                                            if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[l]][2].Split('|')[9] == Mainload.Member_King[MemberIndex_King_Last[j]][0])
                                            {
                                                FenZu_3.Add(MemberIndex_Kingqu_Last[l] + "|1|" + i + "|4");

                                                MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[l]);
                                                l--;
                                            }
                                        }
                                    }

                                    MemberIndex_King_Last.Remove(MemberIndex_King_Last[j]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //剩下的分族
            List<string> FenZu_4 = new List<string>();
            if (FenZu_3.Count > 0)
            {
                for (int i = 0; i < FenZu_3.Count; i++)
                {
                    if (FenZu_3[i].Split('|')[1] == "0" && Mainload.Member_King[int.Parse(FenZu_3[i].Split('|')[0])][13] != "null")
                    {
                        string[] PeiOuA = Mainload.Member_King[int.Parse(FenZu_3[i].Split('|')[0])][13].Split('|');
                        for (int k = 0; k < PeiOuA.Length; k++)
                        {
                            for (int j = 0; j < MemberIndex_King_Last.Count; j++)
                            {
                                if (Mainload.Member_King[MemberIndex_King_Last[j]][0] == PeiOuA[k])
                                {
                                    FenZu_4.Add(MemberIndex_King_Last[j] + "|0|" + i + "|5");

                                    if (int.Parse(Mainload.Member_King[MemberIndex_King_Last[j]][3]) >= Mainload.OldFenjie[1])
                                    {
                                        //有对应的侧室，加入族谱
                                        for (int l = 0; l < MemberIndex_Kingqu_Last.Count; l++)
                                        {
                                            if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[l]][2].Split('|')[9] == Mainload.Member_King[MemberIndex_King_Last[j]][0])
                                            {
                                                FenZu_4.Add(MemberIndex_Kingqu_Last[l] + "|1|" + i + "|5");

                                                MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[l]);
                                                l--;
                                            }
                                        }
                                    }

                                    MemberIndex_King_Last.Remove(MemberIndex_King_Last[j]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //剩下的分族
            List<string> FenZu_5 = new List<string>();
            if (FenZu_4.Count > 0)
            {
                for (int i = 0; i < FenZu_4.Count; i++)
                {
                    if (FenZu_4[i].Split('|')[1] == "0" && Mainload.Member_King[int.Parse(FenZu_4[i].Split('|')[0])][13] != "null")
                    {
                        string[] PeiOuA = Mainload.Member_King[int.Parse(FenZu_4[i].Split('|')[0])][13].Split('|');
                        for (int k = 0; k < PeiOuA.Length; k++)
                        {
                            for (int j = 0; j < MemberIndex_King_Last.Count; j++)
                            {
                                if (Mainload.Member_King[MemberIndex_King_Last[j]][0] == PeiOuA[k])
                                {
                                    FenZu_5.Add(MemberIndex_King_Last[j] + "|0|" + i + "|6");

                                    if (int.Parse(Mainload.Member_King[MemberIndex_King_Last[j]][3]) >= Mainload.OldFenjie[1])  
                                    {
                                        //有对应的侧室，加入族谱
                                        for (int l = 0; l < MemberIndex_Kingqu_Last.Count; l++)
                                        {
                                            if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[l]][2].Split('|')[9] == Mainload.Member_King[MemberIndex_King_Last[j]][0])
                                            {
                                                FenZu_5.Add(MemberIndex_Kingqu_Last[l] + "|1|" + i + "|6");

                                                MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[l]);
                                                l--;
                                            }
                                        }
                                    }

                                    MemberIndex_King_Last.Remove(MemberIndex_King_Last[j]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //剩下的分族
            List<string> FenZu_6 = new List<string>();
            if (FenZu_5.Count > 0)
            {
                for (int i = 0; i < FenZu_5.Count; i++)
                {
                    if (FenZu_5[i].Split('|')[1] == "0" && Mainload.Member_King[int.Parse(FenZu_5[i].Split('|')[0])][13] != "null")
                    {
                        string[] PeiOuA = Mainload.Member_King[int.Parse(FenZu_5[i].Split('|')[0])][13].Split('|');
                        for (int k = 0; k < PeiOuA.Length; k++)
                        {
                            for (int j = 0; j < MemberIndex_King_Last.Count; j++)
                            {
                                if (Mainload.Member_King[MemberIndex_King_Last[j]][0] == PeiOuA[k])
                                {
                                    FenZu_6.Add(MemberIndex_King_Last[j] + "|0|" + i + "|7");

                                    if (int.Parse(Mainload.Member_King[MemberIndex_King_Last[j]][3]) >= Mainload.OldFenjie[1])
                                    {
                                        //有对应的侧室，加入族谱
                                        for (int l = 0; l < MemberIndex_Kingqu_Last.Count; l++)
                                        {
                                            if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[l]][2].Split('|')[9] == Mainload.Member_King[MemberIndex_King_Last[j]][0])
                                            {
                                                FenZu_6.Add(MemberIndex_Kingqu_Last[l] + "|1|" + i + "|7");

                                                MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[l]);
                                                l--;
                                            }
                                        }
                                    }

                                    MemberIndex_King_Last.Remove(MemberIndex_King_Last[j]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //剩下的分族
            List<string> FenZu_7 = new List<string>();
            // This is the last level. Rows linked from FenZu_7 entries are not followed and stay
            // unplaced, so they seed a new group on a later frame.
            if (FenZu_6.Count > 0)
            {
                for (int i = 0; i < FenZu_6.Count; i++)
                {
                    if (FenZu_6[i].Split('|')[1] == "0" && Mainload.Member_King[int.Parse(FenZu_6[i].Split('|')[0])][13] != "null")
                    {
                        string[] PeiOuA = Mainload.Member_King[int.Parse(FenZu_6[i].Split('|')[0])][13].Split('|');
                        for (int k = 0; k < PeiOuA.Length; k++)
                        {
                            for (int j = 0; j < MemberIndex_King_Last.Count; j++)
                            {
                                if (Mainload.Member_King[MemberIndex_King_Last[j]][0] == PeiOuA[k])
                                {
                                    FenZu_7.Add(MemberIndex_King_Last[j] + "|0|" + i + "|8");

                                    if (int.Parse(Mainload.Member_King[MemberIndex_King_Last[j]][3]) >= Mainload.OldFenjie[1])
                                    {
                                        //有对应的侧室，加入族谱
                                        for (int l = 0; l < MemberIndex_Kingqu_Last.Count; l++)
                                        {
                                            if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[l]][2].Split('|')[9] == Mainload.Member_King[MemberIndex_King_Last[j]][0])
                                            {
                                                FenZu_7.Add(MemberIndex_Kingqu_Last[l] + "|1|" + i + "|8");

                                                MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[l]);
                                                l--;
                                            }
                                        }
                                    }

                                    MemberIndex_King_Last.Remove(MemberIndex_King_Last[j]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // TemporyA refers to the same list as Member_Zu, so the new group, with all eight
            // levels including empty ones, is appended to Member_Zu.
            List<List<List<string>>> TemporyA = Member_Zu;

            List<List<string>> Gou_Temp = new List<List<string>>();
            Gou_Temp.Add(FenZu_0);
            Gou_Temp.Add(FenZu_1);
            Gou_Temp.Add(FenZu_2);
            Gou_Temp.Add(FenZu_3);
            Gou_Temp.Add(FenZu_4);
            Gou_Temp.Add(FenZu_5);
            Gou_Temp.Add(FenZu_6);
            Gou_Temp.Add(FenZu_7);
            TemporyA.Add(Gou_Temp);
        }
        else
        {
            //所有族员分完，把剩下的侧室族员加入
            if (isFenZuFinish == false)
            {
                // The flag is set first so this pass and UpdateShow run once per enable.
                isFenZuFinish = true;

                for (int i = 0; i < MemberIndex_Kingqu_Last.Count;i++)
                {
                    // Field 23 holds '|'-separated ids compared with field 0 of each group's root
                    // entry; only roots of type 0 are considered.
                    if (Mainload.Member_King_qu[MemberIndex_Kingqu_Last[i]][23] !="null")
                    {
                        string[] NianQianDN = Mainload.Member_King_qu[MemberIndex_Kingqu_Last[i]][23].Split('|');
                        int MapZu = -1;
                        for (int k = 0; k < NianQianDN.Length; k++)
                        {
                            for (int j = 0; j < Member_Zu.Count; j++)
                            {
                                if (Member_Zu[j][0][0].Split('|')[1] == "0" && Mainload.Member_King[int.Parse(Member_Zu[j][0][0].Split('|')[0])][0] ==NianQianDN[k])
                                {
                                    // The first matching group receives this row as a new top
                                    // level. Every existing entry's gen goes up by one, and a
                                    // one-entry level "row|1|0|1" is inserted at 0. The old root
                                    // level moves to level 1, and its parentPos 0 now points at
                                    // the inserted entry; for example, "5|0|0|1" becomes
                                    // "5|0|0|2".
                                    if (MapZu == -1)
                                    {
                                        MapZu = j;
                                        //增加成员的层级
                                        for (int l = 0; l < Member_Zu[j].Count; l++)
                                        {
                                            for (int o = 0; o < Member_Zu[j][l].Count; o++)
                                            {
                                                Member_Zu[j][l][o] = Member_Zu[j][l][o].Split('|')[0] + "|" + Member_Zu[j][l][o].Split('|')[1] + "|" + Member_Zu[j][l][o].Split('|')[2] + "|" + (int.Parse(Member_Zu[j][l][o].Split('|')[3]) + 1);
                                            }
                                        }

                                        //增加最上层的数值
                                        List<List<string>> Gou_TempA = Member_Zu[j];

                                        Gou_TempA.Insert(0, new List<string> { MemberIndex_Kingqu_Last[i] + "|1|0|1" });

                                        // The row leaves the unplaced list as soon as it is
                                        // attached, and i is stepped back to follow the shifted
                                        // list.
                                        MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[i]);
                                        i--;
                                    }
                                    else
                                    {
                                        // A later match in another group j merges j into group
                                        // MapZu one level deeper: entries of level l of j go to
                                        // level l + 1 of MapZu.
                                        if (MapZu != j)
                                        {
                                            //把此支族谱家族和之前的家族合并起来
                                            List<int> MaxDaiIndex = new List<int>();
                                            // MaxDaiIndex[l] is the size of MapZu's level l before
                                            // merging (0 for level 0), which is where j's level l
                                            // - 1 entries land. Adding it to parentPos keeps each
                                            // link on the same parent. Example: with 3 entries in
                                            // MapZu level 1, j's entry "7|0|1|2" becomes "7|0|4|3"
                                            // in MapZu level 2.
                                            for (int l = 0; l < Member_Zu[MapZu].Count; l++)
                                            {
                                                if (l == 0)
                                                {
                                                    MaxDaiIndex.Add(0);
                                                }
                                                else
                                                {
                                                    MaxDaiIndex.Add(Member_Zu[MapZu][l].Count);
                                                }
                                            }

                                            for (int l = 0; l < Member_Zu[j].Count; l++)
                                            {
                                                for (int o = 0; o < Member_Zu[j][l].Count; o++)
                                                {
                                                    if (l + 1 < Member_Zu[MapZu].Count)
                                                    {
                                                        Member_Zu[j][l][o] = Member_Zu[j][l][o].Split('|')[0] + "|"+ Member_Zu[j][l][o].Split('|')[1] + "|"+ (int.Parse(Member_Zu[j][l][o].Split('|')[2])+MaxDaiIndex[l]) + "|"+ (int.Parse(Member_Zu[j][l][o].Split('|')[3])+1);
                                                        Member_Zu[MapZu][l + 1].Add(Member_Zu[j][l][o]);
                                                    }
                                                    else
                                                    {
                                                        Member_Zu[j][l][o] = Member_Zu[j][l][o].Split('|')[0] +"|"+Member_Zu[j][l][o].Split('|')[1] + "|"+ Member_Zu[j][l][o].Split('|')[2] + "|"+(int.Parse(Member_Zu[j][l][o].Split('|')[3]) + 1);
                                                        Member_Zu[MapZu].Add(Member_Zu[j][l]);
                                                    }
                                                }
                                            }

                                            // Removing j shifts later groups down by one, so MapZu
                                            // is lowered when it lies after j, and j is stepped
                                            // back so the next group is not skipped.
                                            if (j < MapZu)
                                            {
                                                MapZu--;

                                            }
                                            Member_Zu.RemoveAt(j);
                                            j--;
                                        }
                                    }

                                }
                            }
                        }

                    }
                    else
                    {
                        // Rows with "null" in field 23 become a group of their own with one level
                        // at gen 1. Gou_TempA and Gou_TempB are other names for Member_Zu and
                        // Gou_Value.
                        List<List<List<string>>> Gou_TempA = Member_Zu;
                        List<List<string>> Gou_Value = new List<List<string>>();

                        List<List<string>> Gou_TempB = Gou_Value;
                        List<string> Gou_TempC = new List<string>();
                        Gou_TempC.Add(MemberIndex_Kingqu_Last[i]+ "|1|0|1");
                        Gou_TempB.Add(Gou_TempC);

                        Gou_TempA.Add(Gou_Value);
                        MemberIndex_Kingqu_Last.Remove(MemberIndex_Kingqu_Last[i]);
                        i--;
                    }
                }


                // UpdateShow needs Member_Zu complete, so it is called only here, after all
                // grouping.
                UpdateShow();
 
            }
        }

    }

    /// <summary>
    /// Places one node per entry, group by group and level by level, so a parent's node exists
    /// before its children look it up by name. Within a level, the first child of a parent sits
    /// directly under it, and each further sibling sits 91 to the right, with ChangePosi pushing
    /// later nodes in the levels above aside. Lines and the content size follow.
    /// </summary>
    void UpdateShow()
    {
        // Resets the shared Mainload.MemberNumWillDead counter to 0 on every build.
        Mainload.MemberNumWillDead = 0;
        for (var i = 0; i < Member_Zu.Count; i++)
        {
            for (var j = 0; j < Member_Zu[i].Count; j++)
            {
                // Each level starts from the widest x so far, so level 0 of each new group sits
                // right of everything already placed.
                float PosiX = PosiXInit;
                string LoverPeipho = "-1";
                for (int k = 0; k < Member_Zu[i][j].Count; k++)
                {
                    if (j == 0)
                    {
                        // Level 0 entries sit 91 apart: with PosiXInit at -35, the first group's
                        // roots land at 56, 147 and 238.
                        PosiX += 91f;
                        if (PosiXInit < PosiX)
                        {
                            PosiXInit = PosiX;
                        }
                    }
                    else
                    {
                        // CuYin is the parent entry, reached through this entry's parentPos in the
                        // level above.
                        string[] CuYin = Member_Zu[i][j - 1][int.Parse(Member_Zu[i][j][k].Split('|')[2])].Split('|');
                        // Only the parent's row part is compared, not its type. The first child of
                        // each new parent takes the parent's x; later siblings move 91 right and
                        // call ChangePosi to make room above.
                        if (LoverPeipho != CuYin[0])
                        {
                            LoverPeipho = CuYin[0];
                            // The parent node is found under Content/Member by its "type|row"
                            // name.
                            PosiX = transform.Find("Viewport").Find("Content").Find("Member").Find(CuYin[1] +"|"+ CuYin[0]).localPosition.x;
                        }
                        else
                        {
                            PosiX += 91f;
                            ChangePosi(i, j, k, PosiX);
                        }

                        if (PosiXInit < PosiX)
                        {
                            PosiXInit = PosiX;
                        }
                    }

                    // Type 0 and type 1 nodes differ only in their name prefix and their ShowID,
                    // 159 or 160.
                    if (Member_Zu[i][j][k].Split('|')[1] == "0")
                    {
                        GameObject RealA = Instantiate(PerMemberZuPuA);
                        RealA.name = "0" + "|" + Member_Zu[i][j][k].Split('|')[0];
                        RealA.transform.GetComponent<PerMemberZuPu>().ShowID = 159;
                        RealA.transform.SetParent(transform.Find("Viewport").Find("Content").Find("Member"));
                        RealA.transform.localScale = new Vector3(1, 1, 1);
                        // y follows gen: -70 for gen 1 and 190 lower for each further gen, so gen
                        // 3 gives -70 - 380 = -450.
                        RealA.transform.localPosition = new Vector3(PosiX,
                            -70 - (190 * (int.Parse(Member_Zu[i][j][k].Split('|')[3]) - 1)), 0);

                        if (PosiYInit > RealA.transform.localPosition.y)
                        {
                            PosiYInit = RealA.transform.localPosition.y;

                        }
                    }
                    else if (Member_Zu[i][j][k].Split('|')[1] == "1")
                    {
                        GameObject RealA = Instantiate(PerMemberZuPuA);
                        RealA.name = "1" + "|" + Member_Zu[i][j][k].Split('|')[0];
                        RealA.transform.GetComponent<PerMemberZuPu>().ShowID = 160;
                        RealA.transform.SetParent(transform.Find("Viewport").Find("Content").Find("Member"));
                        RealA.transform.localScale = new Vector3(1, 1, 1);
                        RealA.transform.localPosition = new Vector3(PosiX,
                            -70 - (190 * (int.Parse(Member_Zu[i][j][k].Split('|')[3]) - 1)), 0);

                        if (PosiYInit > RealA.transform.localPosition.y)
                        {
                            PosiYInit = RealA.transform.localPosition.y;

                        }
                    }
                }

            }
        }

        // Member_King_qu rows still unplaced get no group. Each is drawn on the top row 91 right
        // of the widest x so far, which then moves right by 91.
        for (var i = 0; i < MemberIndex_Kingqu_Last.Count; i++)
        {
            GameObject RealA = Instantiate(PerMemberZuPuA);
            RealA.name = "1" + "|" + MemberIndex_Kingqu_Last[i];
            RealA.transform.GetComponent<PerMemberZuPu>().ShowID = 160;
            RealA.transform.SetParent(transform.Find("Viewport").Find("Content").Find("Member"));
            RealA.transform.localScale = new Vector3(1, 1, 1);
            RealA.transform.localPosition = new Vector3(PosiXInit + 91f , -70, 0);

            if (PosiYInit > RealA.transform.localPosition.y)
            {
                PosiYInit = RealA.transform.localPosition.y;

            }

            float XIndexA = RealA.transform.localPosition.x;
            if (PosiXInit < XIndexA)
            {
                PosiXInit = XIndexA;
            }
        }

        // Lines are drawn only after all nodes are placed, because ChangePosi may have moved
        // nodes; only type 0 entries get a connector to their parent.
        for (var i = 0; i < Member_Zu.Count; i++)
        {
            for (var j = 0; j < Member_Zu[i].Count; j++)
            {
                for (int k = 0; k < Member_Zu[i][j].Count; k++)
                {
                    if (Member_Zu[i][j][k].Split('|')[1] == "0")
                    {
                        CreatLine(i, j, k);
                    }
                }
            }
        }

        // Height is 150 minus the lowest y, so a lowest y of -450 gives 600. Width is the widest x
        // plus 80.
        transform.Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 150f - (PosiYInit) );
        transform.Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 80 + PosiXInit);

        // Re-applies the user's zoom after the build ran at scale 1.
        transform.Find("Viewport").Find("Content").localScale = new Vector3(ShowScale, ShowScale, 1);

        transform.parent.Find("TipA").gameObject.SetActive(false);
    }


    /// <summary>
    /// Draws the connector from an entry's parent node to its own node; level 0 entries get
    /// nothing. Both nodes are found by their "type|row" names, so they must already exist.
    /// </summary>
    void CreatLine(int ZuIndex,int DaiIndex,int Memberindex)
    {
        int LoverIndex = int.Parse(Member_Zu[ZuIndex][DaiIndex][Memberindex].Split('|')[2]);
        if (DaiIndex > 0)
        {
            string[] CuYinVaule = Member_Zu[ZuIndex][DaiIndex - 1][LoverIndex].Split('|');

            Vector3 MFufu = transform.Find("Viewport").Find("Content").Find("Member").Find(CuYinVaule[1] +"|"+ CuYinVaule[0]).localPosition;
            string[] ChilduiVaule = Member_Zu[ZuIndex][DaiIndex][Memberindex].Split('|');

            Vector3 MZinv = transform.Find("Viewport").Find("Content").Find("Member").Find(ChilduiVaule[1] +"|"+ ChilduiVaule[0]).localPosition;

            // A child directly under its parent gets one vertical bar, 5 wide and 53 tall, placed
            // 78 above the child.
            if (MFufu.x == MZinv.x)
            {
                //一直线，只用创建一个线

                GameObject LineA = Instantiate(lineA);
                LineA.transform.SetParent(transform.Find("Viewport").Find("Content").Find("Line"));
                LineA.transform.localScale = new Vector3(1, 1, 1);
                LineA.transform.GetComponent<RectTransform>().sizeDelta=new Vector2(5,53);
                LineA.transform.localPosition = new Vector3(MZinv.x, MZinv.y + 78f);
            }
            else
            {
                // Otherwise a vertical stub, 5 by 30, is placed 67 above the child, and a
                // horizontal bar 6 tall, as wide as the x gap plus 6, is placed 80 above it.
                GameObject LineA1 = Instantiate(lineA);
                LineA1.transform.SetParent(transform.Find("Viewport").Find("Content").Find("Line"));
                LineA1.transform.localScale = new Vector3(1, 1, 1);
                LineA1.transform.GetComponent<RectTransform>().sizeDelta=new Vector2(5,30);
                LineA1.transform.localPosition = new Vector3(MZinv.x, MZinv.y + 67f);

                GameObject LineA = Instantiate(lineA);
                LineA.transform.SetParent(transform.Find("Viewport").Find("Content").Find("Line"));
                LineA.transform.localScale = new Vector3(1, 1, 1);
                LineA.transform.GetComponent<RectTransform>().sizeDelta=new Vector2(MZinv.x-MFufu.x+6,6);
                // The bar's x is the child's x minus half its width plus 3. Example: a parent at
                // 56 and a child at 147 give width 97 and x = 147 - 48.5 + 3 = 101.5.
                LineA.transform.localPosition = new Vector3(MZinv.x-LineA.transform.GetComponent<RectTransform>().sizeDelta.x/2f+3,MZinv.y + 80f);
            }            
        }
    }

    /// <summary>
    /// Runs when a sibling is placed 91 right of the previous one, to make room in every ancestor
    /// level. It walks up from the level above the new node along parentPos links. In each level,
    /// it shifts entries after the current ancestor 91 right, starting at the first type 0 node
    /// whose x does not exceed the new x rounded to an int, and raises PosiXInit to any new widest
    /// x.
    /// </summary>
    void ChangePosi(int ZuIndex,int DaiIndex,int Memberindex,float PosiX)
    {
        int LoverIndex = int.Parse(Member_Zu[ZuIndex][DaiIndex][Memberindex].Split('|')[2]);
        for (int i = DaiIndex - 1; i >= 0; i--)
        {
            bool isNeedChange = false;
            // isNeedChange starts false at each level and, once set, stays set for the rest of
            // that level. Type 1 entries after the trigger are therefore shifted too, though they
            // never trigger it.
            for (int j = LoverIndex + 1; j < Member_Zu[ZuIndex][i].Count; j++)
            {
                if (Member_Zu[ZuIndex][i][j].Split('|')[1] == "0")
                {
                    // Example: a new child at 238 whose parent sits at 147, with the parent's next
                    // sibling at 238. Since 238 >= 238, that sibling and all entries after it move
                    // 91 right, the sibling to 329.
                    if (Mathf.RoundToInt(PosiX) >= transform.Find("Viewport").Find("Content").Find("Member").Find(Member_Zu[ZuIndex][i][j].Split('|')[1] +"|"+ Member_Zu[ZuIndex][i][j].Split('|')[0]).localPosition.x)
                    {
                        isNeedChange = true;
                    }
                }

                if (isNeedChange)
                {
                    transform.Find("Viewport").Find("Content").Find("Member").Find(Member_Zu[ZuIndex][i][j].Split('|')[1] +"|"+ Member_Zu[ZuIndex][i][j].Split('|')[0]).localPosition=new Vector3(transform.Find("Viewport").Find("Content").Find("Member").Find(Member_Zu[ZuIndex][i][j].Split('|')[1] +"|"+ Member_Zu[ZuIndex][i][j].Split('|')[0]).localPosition.x+91,transform.Find("Viewport").Find("Content").Find("Member").Find(Member_Zu[ZuIndex][i][j].Split('|')[1] +"|"+ Member_Zu[ZuIndex][i][j].Split('|')[0]).localPosition.y,0);

                    float XIndex =
                        transform.Find("Viewport").Find("Content").Find("Member")
                            .Find(Member_Zu[ZuIndex][i][j].Split('|')[1] + "|"+Member_Zu[ZuIndex][i][j].Split('|')[0])
                            .localPosition.x;
                    if (PosiXInit < XIndex)
                    {
                        PosiXInit = XIndex;
                    }

                }
            }

            // Steps to the parent of the current ancestor for the next level up.
            LoverIndex = int.Parse(Member_Zu[ZuIndex][i][LoverIndex].Split('|')[2]);

        }
    }

}
