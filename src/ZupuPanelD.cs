/*
 * Shows a selection list for one family member and writes the choice into the shared Mainload
 * data. ShowID picks what is listed: items of one category, unassigned retainers, free horses, or
 * items for one of three equipment slots. Each enable clears AllCanSelect/Viewport/Content,
 * rebuilds it from Mainload lists, and lays the icons out on a fixed grid. SelectBT takes the id
 * or list index that the icons are named with and edits the member at Mainload.MemberIndex_click
 * in Member_now or Member_qu. It also adjusts Prop_have counts and task counters, then hides this
 * panel and reactivates PanelB or PanelC. Equipment changes go through ZhuangBeiChangeData, which
 * must read the old slot value before SelectBT overwrites it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

//M100门客道具页面

public class ZupuPanelD : MonoBehaviour
{
    /// <summary>
    /// Only matters for ShowID 3 to 6. With 0 the panel returns to PanelC after a pick and
    /// equipment changes redraw the member panels. With 1 it returns to PanelB and always edits
    /// Member_now.
    /// </summary>
    public int PosiID; //0:族谱AB页面   1:族谱C页面
    /// <summary>
    /// Picks the list OnEnableShow builds and the branch SelectBT and CloseBT run. Set it before
    /// the object is enabled, since lists are built only in OnEnable and, for value 1, in Update.
    /// Value 2 builds no list and SelectBT does nothing for it.
    /// </summary>
    public int ShowID; //0:道具  1:门客  2:擂台门客  3:坐骑  4:武器  5:防具  6:饰品

    /// <summary>
    /// Header text chosen by OnEnableData and written into TipA by OnEnableShow. ShowID 2 gets a
    /// single space, and a value outside 0 to 6 keeps whatever text was set before.
    /// </summary>
    private string TipShow;

    /// <summary>
    /// Compared with MenKe_Now.Count every frame. It is set after the list is built on enable, so
    /// the first Update does not rebuild the list again.
    /// </summary>
    private int MenKeNumLast; //查看门客增减

    /// <summary>
    /// Prefab loaded once in Awake and instantiated for each retainer icon by MenkeShow and
    /// UpdateShow.
    /// </summary>
    private GameObject PerMemberA;

    /// <summary>
    /// Dropdown index kept across enables. Awake resets it to 0, ClassSelect updates it, and
    /// OnEnableShow writes it back to the dropdown before listing retainers.
    /// </summary>
    private int SaiXuanID; //门客筛选

    /// <summary>
    /// Runs once per instance, so the twelve dropdown options are appended only once. The panel
    /// needs children named TipA, AllClass, CloseBT and AllCanSelect/Viewport/Content; Find yields
    /// null for any of them that is renamed.
    /// </summary>
    void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
        for (int i = 0; i < 6; i++)
        {
            Dropdown.OptionData NewOption = new Dropdown.OptionData();
            // Text rows 1409 to 1414 are read from the column given by Mainload.SetData[4], the
            // same column every text lookup in this class uses.
            NewOption.text = AllText.Text_UIA[1409 + i][Mainload.SetData[4]];
            transform.Find("AllClass").GetComponent<Dropdown>().options.Add(NewOption);
        }

        // A second block of six options from rows 1645 to 1650 follows the first. Dropdown values
        // 0 to 5 map to the first block and 6 to 11 to the second, and SaiXuanID passes these
        // values to FormulaData.GetMenkeOrder.
        for (int i = 0; i < 6; i++)
        {
            Dropdown.OptionData NewOption = new Dropdown.OptionData();
            NewOption.text = AllText.Text_UIA[1645 + i][Mainload.SetData[4]];
            transform.Find("AllClass").GetComponent<Dropdown>().options.Add(NewOption);
        }

        SaiXuanID = 0;
    }
    void Start()
    {
        // Only the close button is wired in code here; ClassSelect and SelectBT are public entry
        // points.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

    }
    /// <summary>
    /// Data comes first because OnEnableShow writes TipShow into TipA. The whole list is rebuilt
    /// each time the panel is shown, so it reflects Mainload as it is at that moment.
    /// </summary>
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    // Update is called once per frame
    void Update()
    {
        // Polls only for ShowID 1. Other lists stay as built in OnEnable even if Mainload changes
        // while the panel is open.
        UpdateShow();
    }
    /// <summary>
    /// ShowID 0 and 1 take text rows 761 and 762, and ShowID 3 to 6 take rows 763 to 766. ShowID 2
    /// gets a blank instead of a row.
    /// </summary>
    private void OnEnableData()
    {
        if (ShowID == 0)
        {
            TipShow = AllText.Text_UIA[761][Mainload.SetData[4]];
        }
        else if (ShowID == 1)
        {
            TipShow = AllText.Text_UIA[762][Mainload.SetData[4]];
        }
        else if (ShowID == 2)
        {
            TipShow = " ";
        }
        else if (ShowID == 3)
        {
            TipShow = AllText.Text_UIA[763][Mainload.SetData[4]];
        }
        else if (ShowID == 4)
        {
            TipShow = AllText.Text_UIA[764][Mainload.SetData[4]];
        }
        else if (ShowID == 5)
        {
            TipShow = AllText.Text_UIA[765][Mainload.SetData[4]];
        }
        else if (ShowID == 6)
        {
            TipShow = AllText.Text_UIA[766][Mainload.SetData[4]];
        }
    }
    private void OnEnableShow()
    {

        transform.Find("TipA").GetComponent<Text>().text = TipShow;

        // Hidden here and shown again only in the ShowID 1 branch, so the filter is visible only
        // with the retainer list.
        transform.Find("AllClass").gameObject.SetActive(false);

        // Unity's Destroy is deferred to the end of the frame, so childCount stays fixed during
        // this loop and every old icon is removed even though the index moves forward. The new
        // icons added below are not touched.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {

            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);

        }

        if (ShowID == 0)
        {
            // Each entry holds the prop id and the owned count, parsed from Prop_have text. Only
            // items whose AllPropdata category field equals "9" are kept, and int.Parse throws on
            // a non-numeric id or count.
            List<List<int>> PropA = new List<List<int>>();
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "9")
                {
                    PropA.Add(new List<int>() { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
                }
            }

            // Content height grows by 70 per row of five. For example, 7 items need
            // CeilToInt(7/5f)=2 rows, giving 50+70*2=190; an empty list leaves 50.
            transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropA.Count / 5f));


            for (int i = 0; i < PropA.Count; i++)
            {
                // Prefabs are loaded from Resources/AllProp by prop id. Resources.Load returns
                // null when no prefab has that name, and Instantiate then throws.
                GameObject SelectObject = Instantiate((GameObject)Resources.Load("AllProp/" + PropA[i][0].ToString()));
                // The icon name carries the prop id, which is how SelectBT reads Id_Index in this
                // mode.
                SelectObject.name = PropA[i][0].ToString();
                // ShowId 38 and PriceInit "1" set up the PerProp component for this list; the
                // other item lists use 42, 43 and 44 with the same PriceInit.
                SelectObject.transform.GetComponent<PerProp>().ShowId = 38;
                SelectObject.transform.GetComponent<PerProp>().PriceInit = "1";
                SelectObject.transform.Find("Num").GetComponent<Text>().text = PropA[i][1].ToString();


                SelectObject.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                // SetParent keeps the world transform by default, so scale is reset to 1 after
                // parenting before the icon is placed in local space.
                SelectObject.transform.localScale = new Vector3(1, 1, 1);
                // Five columns 72 apart and rows 70 apart. For example, i=7 lands in column 2, row
                // 1, at x=45+144=189 and y=-40-70=-110.
                SelectObject.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0);

            }

        }
        else if (ShowID == 1)
        {
            // Restores the filter saved in SaiXuanID. Assigning a value different from the current
            // one raises the dropdown's onValueChanged event.
            transform.Find("AllClass").gameObject.SetActive(true);
            transform.Find("AllClass").GetComponent<Dropdown>().value = SaiXuanID;

            MenkeShow();

            // Stored after the list is built, so UpdateShow rebuilds only when the retainer count
            // changes later.
            MenKeNumLast = Mainload.MenKe_Now.Count;
        }
        else if (ShowID == 2)
        {

        }
        else if (ShowID == 3)
        {


            // NowStep counts only the horses shown, so owned horses skipped by the filter leave no
            // holes in the grid.
            int NowStep = 0;
            for (int i = 0; i < Mainload.Horse_Have.Count; i++)
            {
                // Field 6 holds the owning member's field 0 value, or "null" when the horse is
                // free; SelectBT writes it.
                if (Mainload.Horse_Have[i][6] == "null")
                {
                    GameObject SelectObject = Instantiate((GameObject)Resources.Load("AllHorse/Icon/" + Mainload.Horse_Have[i][0]));
                    // The name is the index into Horse_Have, and SelectBT indexes Horse_Have
                    // directly with it. Reordering Horse_Have while the panel is open would point
                    // icons at other horses.
                    SelectObject.name = i.ToString();
                    SelectObject.transform.GetComponent<PerHorseBT>().ShowID = 5;

                    SelectObject.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                    SelectObject.transform.localScale = new Vector3(1, 1, 1);
                    // Three columns 120 apart and rows 110 apart. For example, the fifth shown
                    // horse (NowStep 4) sits at x=70+120=190 and y=-60-110=-170.
                    SelectObject.transform.localPosition = new Vector3(70 + 120 * (NowStep % 3), -60 - 110 * Mathf.FloorToInt(NowStep / 3f), 0);
                    NowStep++;
                }
            }

            // Sized after the loop because only NowStep knows how many horses were shown. For
            // example, 4 horses give CeilToInt(4/3f)=2 rows and a height of 60+220=280.
            transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 110 * Mathf.CeilToInt(NowStep / 3f));
        }
        else if (ShowID == 4)
        {

            List<List<int>> PropA = new List<List<int>>();
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                // Same layout and sizing as the first item list, filtered on category "13".
                if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "13")
                {
                    PropA.Add(new List<int>() { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
                }
            }

            transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropA.Count / 5f));


            for (int i = 0; i < PropA.Count; i++)
            {
                GameObject SelectObject = Instantiate((GameObject)Resources.Load("AllProp/" + PropA[i][0].ToString()));
                SelectObject.name = PropA[i][0].ToString();
                // Tagged with ShowId 42 for this list.
                SelectObject.transform.GetComponent<PerProp>().ShowId = 42;
                SelectObject.transform.GetComponent<PerProp>().PriceInit = "1";
                SelectObject.transform.Find("Num").GetComponent<Text>().text = PropA[i][1].ToString();


                SelectObject.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                SelectObject.transform.localScale = new Vector3(1, 1, 1);
                SelectObject.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0);

            }

        }
        else if (ShowID == 5)
        {

            List<List<int>> PropA = new List<List<int>>();

            // Category filter for this slot. It stays "7" unless part 4 of the member's '|' field
            // equals "1", in which case only category "8" items are listed.
            string NeedLv = "7";

            // PosiID 0 follows the list PanelC is showing: ShowID 0 there reads Member_now field
            // 4, and 1 reads Member_qu field 2. PosiID 1 always reads Member_now.
            if (PosiID == 0)
            {
                if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 0)
                {
                    if (Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[4] == "1")
                    {
                        NeedLv = "8";
                    }
                }
                else if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 1)
                {
                    if (Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[4] == "1")
                    {
                        NeedLv = "8";
                    }
                }
            }
            else if (PosiID == 1)
            {
                if (Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[4] == "1")
                {
                    NeedLv = "8";
                }
            }



            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                // Compared as strings, so the category text must match NeedLv exactly.
                if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == NeedLv)
                {
                    PropA.Add(new List<int>() { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
                }
            }

            transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropA.Count / 5f));

            for (int i = 0; i < PropA.Count; i++)
            {
     
                GameObject SelectObject = Instantiate((GameObject)Resources.Load("AllProp/" + PropA[i][0].ToString()));
                SelectObject.name = PropA[i][0].ToString();
                // Tagged with ShowId 43; layout and sizing match the other item lists.
                SelectObject.transform.GetComponent<PerProp>().ShowId = 43;
                SelectObject.transform.GetComponent<PerProp>().PriceInit = "1";
                SelectObject.transform.Find("Num").GetComponent<Text>().text = PropA[i][1].ToString();


                SelectObject.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                SelectObject.transform.localScale = new Vector3(1, 1, 1);
                SelectObject.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0);

            }

        }
        else if (ShowID == 6)
        {


            List<List<int>> PropA = new List<List<int>>();
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                // Category "20" items are listed here, tagged with ShowId 44.
                if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "20")
                {
                    PropA.Add(new List<int>() { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
                }
            }

            transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropA.Count / 5f));


            for (int i = 0; i < PropA.Count; i++)
            {
                GameObject SelectObject = Instantiate((GameObject)Resources.Load("AllProp/" + PropA[i][0].ToString()));
                SelectObject.name = PropA[i][0].ToString();
                SelectObject.transform.GetComponent<PerProp>().ShowId = 44;
                SelectObject.transform.GetComponent<PerProp>().PriceInit = "1";
                SelectObject.transform.Find("Num").GetComponent<Text>().text = PropA[i][1].ToString();


                SelectObject.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                SelectObject.transform.localScale = new Vector3(1, 1, 1);
                SelectObject.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5f), 0);

            }
        }
    }

    /// <summary>
    /// Rebuilds the retainer icons when MenKe_Now grows or shrinks. This rebuild walks MenKe_Now in
    /// index order and does not call GetMenkeOrder, so SaiXuanID has no effect on it.
    /// </summary>
    private void UpdateShow()
    {
        if (ShowID == 1)
        {
            // Only the count is compared. An edit that keeps the count the same, such as a
            // reassignment in SelectBT, does not trigger a rebuild.
            if (MenKeNumLast != Mainload.MenKe_Now.Count)
            {
                MenKeNumLast = Mainload.MenKe_Now.Count;

                for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
                {
                    Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
                }
                int NowStep = 0;
                for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                {
                    // A retainer qualifies only if parts 1 and 2 of field 9 are "null" and field
                    // 10 is "0". SelectBT's ShowID 1 branch sets part 2 and field 10, which drops
                    // the chosen retainer from this list.
                    if (Mainload.MenKe_Now[i][9].Split('|')[1] == "null" && Mainload.MenKe_Now[i][9].Split('|')[2] == "null" && Mainload.MenKe_Now[i][10] == "0")
                    {
                        GameObject PerBuilding = Instantiate(PerMemberA);
                        PerBuilding.name = i.ToString();
                        PerBuilding.transform.GetComponent<PerMemberBT>().ShowId = 36;
                        PerBuilding.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                        PerBuilding.transform.localScale = new Vector3(1, 1, 1);
                        // Four columns 93 apart and rows 115 apart. For example, NowStep 5 goes to
                        // x=50+93=143 and y=-60-115=-175, and five retainers make the height
                        // 60+115*2=290.
                        PerBuilding.transform.localPosition = new Vector3(50 + 93 * (NowStep % 4), -60 - 115 * Mathf.FloorToInt(NowStep / 4f), 0);

                        NowStep++;
                    }
                }
                transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(NowStep / 4f));

            }
        }

    }
    /// <summary>
    /// Id_Index is read as a prop id for ShowID 0 and 4 to 6, a MenKe_Now index for 1, and a
    /// Horse_Have index for 3, matching the names OnEnableShow gives the icons. Every branch edits
    /// the member at Mainload.MemberIndex_click, so that index must still point at the member the
    /// panel opened for.
    /// </summary>
    public void SelectBT(int Id_Index)
    {
        if (ShowID == 0)
        {
            // Field 19 is split on '~'. The part after the first '~' is a '|' list of prop ids
            // already recorded for this member.
            string[] SplitA = Mainload.Member_now[Mainload.MemberIndex_click][19].Split('~');
            bool PanDuan = false;
            // Without a '~' there is no list yet, so any id counts as new.
            if (SplitA.Length > 1)
            {
                for (int i = 0; i < SplitA[1].Split('|').Length; i++)
                {
                    if (SplitA[1].Split('|')[i] == Id_Index.ToString())
                    {
                        PanDuan = true;
                        break;
                    }
                }
            }
            // A duplicate is refused with tip text 204 and nothing is consumed; the panel stays
            // open.
            if (!PanDuan)
            {
                if(SplitA.Length == 1)
                {
                    // The text before '~' is replaced by "0@0@null" in both cases. With field
                    // "a~5|9" and id 12 the result is "0@0@null~5|9|12"; with no '~' it becomes
                    // "0@0@null~12".
                    Mainload.Member_now[Mainload.MemberIndex_click][19] = "0@0@null~" + Id_Index.ToString();
                }
                else
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][19] = "0@0@null~" + Mainload.Member_now[Mainload.MemberIndex_click][19].Split('~')[1] + "|" + Id_Index.ToString();
                }
                
                // Consumes one unit of the picked item. An entry that reaches zero is removed, and
                // the break right after RemoveAt means the shifted indexes are never visited.
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == Id_Index.ToString())
                    {
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - 1).ToString();
                        if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(i);
                        }
                        break;
                    }
                }
                // FamilyData[5] is stored as text and raised by one here, as it also is when
                // equipment fills an empty slot.
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + 1).ToString();


                // Task counter 29 advances by one per accepted item, then CloseBT returns to
                // PanelB.
                FormulaData.TaskOrder_AddNum(29, 1);

                CloseBT();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[204][Mainload.SetData[4]] });
            }

        }
        else if (ShowID == 1)
        {
            // MemberIndex_clickB is either -1 or the index of the retainer currently linked to
            // this member. That retainer's field 9 part 2 goes back to "null" and field 10 to "0",
            // which returns it to the candidate list.
            if(Mainload.MemberIndex_clickB != -1)
            {
                // Rebuilding from parts 0 and 1 keeps only three parts of field 9; anything past
                // part 2 is not carried over.
                Mainload.MenKe_Now[Mainload.MemberIndex_clickB][9] = Mainload.MenKe_Now[Mainload.MemberIndex_clickB][9].Split('|')[0] + "|" + Mainload.MenKe_Now[Mainload.MemberIndex_clickB][9].Split('|')[1] + "|null";
                Mainload.MenKe_Now[Mainload.MemberIndex_clickB][10] = "0";
            }

            // Links the picked retainer by writing the member's field 0 into part 2. Field 10
            // becomes "21" and field 12 becomes "1", so MenkeShow's filter no longer lists it.
            Mainload.MenKe_Now[Id_Index][9] = Mainload.MenKe_Now[Id_Index][9].Split('|')[0] + "|" + Mainload.MenKe_Now[Id_Index][9].Split('|')[1] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][0];
            Mainload.MenKe_Now[Id_Index][10] = "21";
            Mainload.MenKe_Now[Id_Index][12] = "1";

            // Called after both retainer rows are updated, with the member index, the previous
            // retainer index (possibly -1) and the new one.
            FormulaData.ChangeTeacher(Mainload.MemberIndex_click, Mainload.MemberIndex_clickB, Id_Index);

            FormulaData.TaskOrder_AddNum(28, 1);

            CloseBT();



        }
        else if (ShowID == 2)
        {

        }
        else if (ShowID == 3)
        {
            // Frees the first horse whose field 6 holds this member's key, then assigns the picked
            // horse. Only free horses are listed, so the picked one is never the one being freed.
            if (PosiID == 0)
            {
                if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 0)
                {
                    for (int i = 0; i < Mainload.Horse_Have.Count; i++)
                    {
                        if (Mainload.Horse_Have[i][6] == Mainload.Member_now[Mainload.MemberIndex_click][0])
                        {
                            Mainload.Horse_Have[i][6] = "null";
                            break;
                        }
                    }

                    Mainload.Horse_Have[Id_Index][6] = Mainload.Member_now[Mainload.MemberIndex_click][0];
                }
                else if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 1)
                {
                    for (int i = 0; i < Mainload.Horse_Have.Count; i++)
                    {
                        if (Mainload.Horse_Have[i][6] == Mainload.Member_qu[Mainload.MemberIndex_click][0])
                        {
                            Mainload.Horse_Have[i][6] = "null";
                            break;
                        }
                    }
                    Mainload.Horse_Have[Id_Index][6] = Mainload.Member_qu[Mainload.MemberIndex_click][0];
                }

                // Returns to PanelC for PosiID 0; PosiID 1 returns to PanelB below.
                transform.parent.Find("PanelC").gameObject.SetActive(true);
            }
            else if (PosiID == 1)
            {

                for (int i = 0; i < Mainload.Horse_Have.Count; i++)
                {
                    if (Mainload.Horse_Have[i][6] == Mainload.Member_now[Mainload.MemberIndex_click][0])
                    {
                        Mainload.Horse_Have[i][6] = "null";
                        break;
                    }
                }
                Mainload.Horse_Have[Id_Index][6] = Mainload.Member_now[Mainload.MemberIndex_click][0];

                transform.parent.Find("PanelB").gameObject.SetActive(true);
            }

            // Task 42 advances once per horse assignment, whichever member list was edited.
            FormulaData.TaskOrder_AddNum(42, 1);

            gameObject.SetActive(false);
        }
        else if (ShowID == 4)
        {
            // ShowID 4 works on slot 0 of the three '|' slots in Member_now field 29 or Member_qu
            // field 14. Picking the id already in the slot changes no data but still advances task
            // 49 and closes the panel.
            if (PosiID == 0)
            {
                if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 0)
                {
                    if (Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[0] != Id_Index.ToString())
                    {
                        // ZhuangBeiChangeData must run before the slot is rewritten, because it
                        // reads the old slot to subtract that item's bonuses and return it to
                        // Prop_have. Running it afterwards would make it see the new id as the old
                        // one.
                        ZhuangBeiChangeData(Id_Index, 0, 0);
                        // Only slot 0 is replaced; slots 1 and 2 are copied back, and any part
                        // past index 2 is dropped.
                        Mainload.Member_now[Mainload.MemberIndex_click][29] = Id_Index.ToString() + "|" + Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[1] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[2];

                    }
                }
                else if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 1)
                {
                    if (Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[0] != Id_Index.ToString())
                    {
                        // MemberClass 1 selects Member_qu, whose equipment slots live in field 14
                        // instead of 29.
                        ZhuangBeiChangeData(Id_Index, 1, 0);
                        Mainload.Member_qu[Mainload.MemberIndex_click][14] = Id_Index.ToString() + "|" + Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[1] + "|" + Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[2];
                    }
                }

                transform.parent.Find("PanelC").gameObject.SetActive(true);
            }
            else if (PosiID == 1)
            {
                if (Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[0] != Id_Index.ToString())
                {
                    ZhuangBeiChangeData(Id_Index, 0, 0);
                    Mainload.Member_now[Mainload.MemberIndex_click][29] = Id_Index.ToString() + "|" + Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[1] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[2];
                }

                transform.parent.Find("PanelB").gameObject.SetActive(true);
            }

            FormulaData.TaskOrder_AddNum(49, 1);

            gameObject.SetActive(false);
        }
        else if (ShowID == 5)
        {
            // ShowID 5 repeats the same steps on slot 1 and advances task 50.
            if (PosiID == 0)
            {
                if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 0)
                {
                    if (Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[1] != Id_Index.ToString())
                    {
                        ZhuangBeiChangeData(Id_Index, 0, 1);
                        Mainload.Member_now[Mainload.MemberIndex_click][29] = Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[0] + "|" + Id_Index.ToString() + "|" + Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[2];

                    }
                }
                else if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 1)
                {
                    if (Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[1] != Id_Index.ToString())
                    {
                        ZhuangBeiChangeData(Id_Index, 1, 1);
                        Mainload.Member_qu[Mainload.MemberIndex_click][14] = Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[0] + "|" + Id_Index.ToString() + "|" + Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[2];
                    }
                }

                transform.parent.Find("PanelC").gameObject.SetActive(true);
            }
            else if (PosiID == 1)
            {
                if (Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[1] != Id_Index.ToString())
                {
                    ZhuangBeiChangeData(Id_Index, 0, 1);
                    Mainload.Member_now[Mainload.MemberIndex_click][29] = Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[0] + "|" + Id_Index.ToString() + "|" + Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[2];
                }

                transform.parent.Find("PanelB").gameObject.SetActive(true);
            }

            FormulaData.TaskOrder_AddNum(50, 1);

            gameObject.SetActive(false);
        }
        else if (ShowID == 6)
        {
            // ShowID 6 repeats them on slot 2 and, unlike 4 and 5, advances no task counter.
            if (PosiID == 0)
            {
                if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 0)
                {
                    if (Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[2] != Id_Index.ToString())
                    {
                        ZhuangBeiChangeData(Id_Index, 0, 2);
                        Mainload.Member_now[Mainload.MemberIndex_click][29] = Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[0] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[1] + "|" + Id_Index.ToString();
                    }
                }
                else if (transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID == 1)
                {
                    if (Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[2] != Id_Index.ToString())
                    {
                        ZhuangBeiChangeData(Id_Index, 1, 2);
                        Mainload.Member_qu[Mainload.MemberIndex_click][14] = Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[0] + "|" + Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[1] + "|" + Id_Index.ToString();
                    }
                }

                transform.parent.Find("PanelC").gameObject.SetActive(true);
            }
            else if (PosiID == 1)
            {
                if (Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[2] != Id_Index.ToString())
                {
                    ZhuangBeiChangeData(Id_Index, 0, 2);
                    Mainload.Member_now[Mainload.MemberIndex_click][29] = Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[0] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[1] + "|" + Id_Index.ToString();
                }

                transform.parent.Find("PanelB").gameObject.SetActive(true);
            }
            gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// ShowID 0 to 2 always reopen PanelB, while 3 to 6 reopen PanelC or PanelB depending on
    /// PosiID. Any other PosiID reopens nothing, but this panel is still hidden.
    /// </summary>
    private void CloseBT()
    {
        if (ShowID == 0 || ShowID == 1 || ShowID == 2)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
        }
        else if (ShowID == 3 || ShowID == 4 || ShowID == 5 || ShowID == 6)
        {
            if (PosiID == 0)
            {
                transform.parent.Find("PanelC").gameObject.SetActive(true);
            }
            else if (PosiID == 1)
            {
                transform.parent.Find("PanelB").gameObject.SetActive(true);
            }
        }

        gameObject.SetActive(false);

    }
    /// <summary>
    /// Moves stats and inventory when item PropID goes into slot ZhuangBID (0 to 2) of Member_now
    /// (MemberClass 0) or Member_qu (MemberClass 1). AllPropdata[PropID][2] must hold at least
    /// eight '|' values: four go through FormulaData.YiBaiNumChange, three are integer bonuses, and
    /// the eighth is added to part 7 of a '|' member field.
    /// </summary>
    private void ZhuangBeiChangeData(int PropID, int MemberClass, int ZhuangBID)
    {
        //当前道具属性
        string[] PropSplit = Mainload.AllPropdata[PropID][2].Split('|');

        if (MemberClass == 0)
        {
            //判断当前装备位置是不是空
            if (Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[ZhuangBID] == "null")
            {
                //添加加成数值
                Mainload.Member_now[Mainload.MemberIndex_click][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][7], PropSplit[0], true);
                Mainload.Member_now[Mainload.MemberIndex_click][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][8], PropSplit[1], true);
                Mainload.Member_now[Mainload.MemberIndex_click][9] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][9], PropSplit[2], true);
                Mainload.Member_now[Mainload.MemberIndex_click][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][10], PropSplit[3], true);
                // Integer bonuses 4 to 6 are added to fields 21, 11 and 20. Those fields are
                // clamped to -100..100 after both branches.
                Mainload.Member_now[Mainload.MemberIndex_click][21] = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][21]) + int.Parse(PropSplit[4])).ToString();
                Mainload.Member_now[Mainload.MemberIndex_click][11] = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][11]) + int.Parse(PropSplit[5])).ToString();
                Mainload.Member_now[Mainload.MemberIndex_click][20] = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][20]) + int.Parse(PropSplit[6])).ToString();

                //获得现在门客的装备
                string[] SplitA = Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|');
                // Rebuilds the ten-part field with part 7 raised by the eighth bonus; parts beyond
                // index 9 are not kept.
                Mainload.Member_now[Mainload.MemberIndex_click][4] = SplitA[0] + "|" + SplitA[1] + "|" + SplitA[2] + "|" + SplitA[3] + "|" + SplitA[4] + "|"
                    + SplitA[5] + "|" + SplitA[6] + "|" + (int.Parse(SplitA[7]) + int.Parse(PropSplit[7])).ToString() + "|" + SplitA[8] + "|" + SplitA[9];


                //修改家族的道具
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + 1).ToString();


            }
            else
            {
                // NewSplit repeats PropSplit. OldSplit comes from the item id currently in the
                // slot, which must parse as an int.
                string[] NewSplit = Mainload.AllPropdata[PropID][2].Split('|');
                string[] OldSplit = Mainload.AllPropdata[int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[ZhuangBID])][2].Split('|');

                string[] SplitA = Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|');

                // Applies only the difference, so repeated swaps never stack. For example, an old
                // bonus of 5 replaced by 8 adds 3, and 8 replaced by 5 adds -3.
                Mainload.Member_now[Mainload.MemberIndex_click][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][7], (float.Parse(NewSplit[0]) - float.Parse(OldSplit[0])).ToString(), true);
                Mainload.Member_now[Mainload.MemberIndex_click][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][8], (float.Parse(NewSplit[1]) - float.Parse(OldSplit[1])).ToString(), true);
                Mainload.Member_now[Mainload.MemberIndex_click][9] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][9], (float.Parse(NewSplit[2]) - float.Parse(OldSplit[2])).ToString(), true);
                Mainload.Member_now[Mainload.MemberIndex_click][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][10], (float.Parse(NewSplit[3]) - float.Parse(OldSplit[3])).ToString(), true);
                Mainload.Member_now[Mainload.MemberIndex_click][21] = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][21]) + int.Parse(NewSplit[4]) - int.Parse(OldSplit[4])).ToString();
                Mainload.Member_now[Mainload.MemberIndex_click][11] = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][11]) + int.Parse(NewSplit[5]) - int.Parse(OldSplit[5])).ToString();
                Mainload.Member_now[Mainload.MemberIndex_click][20] = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][20]) + int.Parse(NewSplit[6]) - int.Parse(OldSplit[6])).ToString();

                Mainload.Member_now[Mainload.MemberIndex_click][4] = SplitA[0] + "|" + SplitA[1] + "|" + SplitA[2] + "|" + SplitA[3] + "|" + SplitA[4] + "|"
                    + SplitA[5] + "|" + SplitA[6] + "|" + (int.Parse(SplitA[7]) + int.Parse(NewSplit[7]) - int.Parse(OldSplit[7])).ToString() + "|" + SplitA[8] + "|" + SplitA[9];

                //道具处理1， 原有道具数据增加1个
                bool PanDuan = false;
                // Returns the old item to Prop_have, either as one more on an existing entry or as
                // a new entry with count "1". The slot still holds the old id at this point,
                // because SelectBT rewrites it only afterwards.
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[ZhuangBID] == Mainload.Prop_have[i][0])
                    {
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + 1).ToString();
                        PanDuan = true;
                        break;
                    }
                }

                if (!PanDuan)
                {
                    Mainload.Prop_have.Add(new List<string>() { Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|')[ZhuangBID], "1" });
                }

            }

            //数值超过100则变为100，小于-100则变为-100
            if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][21]) > 100)
            {
                // For example, 95 plus a bonus of 10 gives 105, which is stored as "100". The
                // clamp uses int.Parse, so these fields must remain integer text.
                Mainload.Member_now[Mainload.MemberIndex_click][21] = "100";
            }
            else if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][21]) < -100)
            {
                Mainload.Member_now[Mainload.MemberIndex_click][21] = "-100";
            }

            if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][11]) > 100)
            {
                Mainload.Member_now[Mainload.MemberIndex_click][11] = "100";
            }
            else if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][11]) < -100)
            {
                Mainload.Member_now[Mainload.MemberIndex_click][11] = "-100";
            }

            if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][20]) > 100)
            {
                Mainload.Member_now[Mainload.MemberIndex_click][20] = "100";
            }
            else if (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][20]) < -100)
            {
                Mainload.Member_now[Mainload.MemberIndex_click][20] = "-100";
            }
            // Turning PerMemberNowPanel off and on makes Unity run its OnDisable and OnEnable, so
            // it redraws with the new stats. This is done only for PosiID 0.
            if (PosiID == 0)
            {
                transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
                transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(true);
            }
        }
        else if (MemberClass == 1)
        {
            //判断当前装备位置是不是空
            if (Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[ZhuangBID] == "null")
            {
                //添加加成数值
                Mainload.Member_qu[Mainload.MemberIndex_click][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][6], PropSplit[0], true);
                Mainload.Member_qu[Mainload.MemberIndex_click][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][7], PropSplit[1], true);
                Mainload.Member_qu[Mainload.MemberIndex_click][8] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][8], PropSplit[2], true);
                Mainload.Member_qu[Mainload.MemberIndex_click][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][9], PropSplit[3], true);
                // Member_qu keeps the same bonuses in fields 6 to 9 and in 16, 10 and 15, which
                // are clamped below.
                Mainload.Member_qu[Mainload.MemberIndex_click][16] = (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][16]) + int.Parse(PropSplit[4])).ToString();
                Mainload.Member_qu[Mainload.MemberIndex_click][10] = (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][10]) + int.Parse(PropSplit[5])).ToString();
                Mainload.Member_qu[Mainload.MemberIndex_click][15] = (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][15]) + int.Parse(PropSplit[6])).ToString();

                //获得现在门客的装备
                string[] SplitA = Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|');
                // Member_qu field 2 is rebuilt with twelve parts; part 7 gets the eighth bonus as
                // in the Member_now branch.
                Mainload.Member_qu[Mainload.MemberIndex_click][2] = SplitA[0] + "|" + SplitA[1] + "|" + SplitA[2] + "|" + SplitA[3] + "|" + SplitA[4] + "|"
                    + SplitA[5] + "|" + SplitA[6] + "|" + (int.Parse(SplitA[7]) + int.Parse(PropSplit[7])).ToString() + "|" + SplitA[8] + "|" + SplitA[9] + "|" + SplitA[10]
                    + "|" + SplitA[11];


                //修改家族的道具
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + 1).ToString();


            }
            else
            {
                string[] NewSplit = Mainload.AllPropdata[PropID][2].Split('|');
                // The old id is read from Member_qu field 14 at the same slot index.
                string[] OldSplit = Mainload.AllPropdata[int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[ZhuangBID])][2].Split('|');

                string[] SplitA = Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|');

                Mainload.Member_qu[Mainload.MemberIndex_click][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][6], (float.Parse(NewSplit[0]) - float.Parse(OldSplit[0])).ToString(), true);
                Mainload.Member_qu[Mainload.MemberIndex_click][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][7], (float.Parse(NewSplit[1]) - float.Parse(OldSplit[1])).ToString(), true);
                Mainload.Member_qu[Mainload.MemberIndex_click][8] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][8], (float.Parse(NewSplit[2]) - float.Parse(OldSplit[2])).ToString(), true);
                Mainload.Member_qu[Mainload.MemberIndex_click][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][9], (float.Parse(NewSplit[3]) - float.Parse(OldSplit[3])).ToString(), true);
                Mainload.Member_qu[Mainload.MemberIndex_click][16] = (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][16]) + int.Parse(NewSplit[4]) - int.Parse(OldSplit[4])).ToString();
                Mainload.Member_qu[Mainload.MemberIndex_click][10] = (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][10]) + int.Parse(NewSplit[5]) - int.Parse(OldSplit[5])).ToString();
                Mainload.Member_qu[Mainload.MemberIndex_click][15] = (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][15]) + int.Parse(NewSplit[6]) - int.Parse(OldSplit[6])).ToString();

                Mainload.Member_qu[Mainload.MemberIndex_click][2] = SplitA[0] + "|" + SplitA[1] + "|" + SplitA[2] + "|" + SplitA[3] + "|" + SplitA[4] + "|"
                    + SplitA[5] + "|" + SplitA[6] + "|" + (int.Parse(SplitA[7]) + int.Parse(NewSplit[7]) - int.Parse(OldSplit[7])).ToString() + "|" + SplitA[8] + "|" + SplitA[9] + "|" + SplitA[10]
                    + "|" + SplitA[11];

                //道具处理1， 原有道具数据增加1个
                bool PanDuan = false;
                // Returns the old item to Prop_have exactly as in the Member_now branch.
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[ZhuangBID] == Mainload.Prop_have[i][0])
                    {
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + 1).ToString();
                        PanDuan = true;
                        break;
                    }
                }

                if (!PanDuan)
                {
                    Mainload.Prop_have.Add(new List<string>() { Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|')[ZhuangBID], "1" });
                }

            }

            //数值超过100则变为100，小于-100则变为-100
            if (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][16]) > 100)
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][16] = "100";
            }
            else if (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][16]) < -100)
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][16] = "-100";
            }

            if (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][10]) > 100)
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][10] = "100";
            }
            else if (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][10]) < -100)
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][10] = "-100";
            }

            if (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][15]) > 100)
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][15] = "100";
            }
            else if (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][15]) < -100)
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][15] = "-100";
            }

            if (PosiID == 0)
            {
                // Toggles PerMemberQuPanel so its OnEnable redraws the updated stats.
                transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
                transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(true);
            }
        }

        // Consumes one unit of the new item after the old one was returned. An entry that reaches
        // zero is removed, and nothing changes if PropID is not in Prop_have.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (PropID.ToString() == Mainload.Prop_have[i][0])
            {
                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - 1).ToString();
                if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                {
                    Mainload.Prop_have.RemoveAt(i);
                }
                break;
            }
        }
    }


    /// <summary>
    /// Stores the dropdown value even when the retainer list is not shown, so OnEnableShow restores
    /// that choice on the next ShowID 1 enable.
    /// </summary>
    public void ClassSelect()
    {
        SaiXuanID = transform.Find("AllClass").GetComponent<Dropdown>().value;
        if (ShowID == 1)
        {
            MenkeShow();
        }
    }


    /// <summary>
    /// Clears the content and lists candidate retainers in the order FormulaData.GetMenkeOrder
    /// returns for SaiXuanID. Each icon's name is its MenKe_Now index, not its position in that
    /// order.
    /// </summary>
    private void MenkeShow()
    {
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        List<int> AllOrder = FormulaData.GetMenkeOrder(SaiXuanID);
        int NowStep = 0;
        for (int i = 0; i < AllOrder.Count; i++)
        {
            // Same filter as in UpdateShow: parts 1 and 2 of field 9 must be "null" and field 10
            // must be "0".
            if (Mainload.MenKe_Now[AllOrder[i]][9].Split('|')[1] == "null" && Mainload.MenKe_Now[AllOrder[i]][9].Split('|')[2] == "null" && Mainload.MenKe_Now[AllOrder[i]][10] == "0")
            {
                GameObject PerBuilding = Instantiate(PerMemberA);
                PerBuilding.name = AllOrder[i].ToString();
                PerBuilding.transform.GetComponent<PerMemberBT>().ShowId = 36;
                PerBuilding.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                PerBuilding.transform.localScale = new Vector3(1, 1, 1);
                PerBuilding.transform.localPosition = new Vector3(50 + 93 * (NowStep % 4), -60 - 115 * Mathf.FloorToInt(NowStep / 4f), 0);

                NowStep++;
            }
        }
        // Height uses the same four-per-row rule as the icon positions; an empty list leaves 60.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(NowStep / 4f));
    }
    

}
