/*
 * Lists the Member_now rows whose column 4 part 1 is one more than the clicked member's, sorted or
 * filtered by a dropdown choice, and assigns the chosen row to the clicked member. Awake fills the
 * AllClass dropdown, OnEnable collects and renders the candidates, and ClassSelect re-renders them
 * after a new choice. SelectMember removes the chosen member's id from the lists that held it and
 * writes it into the clicked member's column 2. When FormulaData.isHaveHouseMemberNowForGuoji
 * returns false, it also copies parts of columns 3 and 32 and adjusts the Fudi_now counts. It then
 * refreshes sibling panels and hides itself.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ZupuPanelX : MonoBehaviour
{
    /// <summary>
    /// When ActPosiID is 0, SelectMember refreshes the sibling PanelA.
    /// </summary>
    public int ActPosiID;
    private GameObject PerMemberA;
    /// <summary>
    /// Holds the Member_now row indexes of all candidates and is rebuilt on every enable.
    /// </summary>
    private List<int> MemberIndex_Can;
    /// <summary>
    /// Dropdown values 0–5 sort all candidates by one column. Values 6–11 keep only the rows whose
    /// column 4 part 6 matches, then sort by column 33.
    /// </summary>
    private int SaiXuanID;
    private string DaiNum;

    private void Awake()
    {
        PerMemberA = Resources.Load("PerMemberBT") as GameObject;

        // Options 0–5 come from Text_UIA rows 1409–1414 and options 6–11 from rows 1645–1650.
        // Their order must match the SaiXuanID cases in MemberShow. The options are appended, and
        // Awake runs once per object, so they are not duplicated.
        for (int a = 0; a < 6; a++)
        {
            Dropdown.OptionData op1 = new Dropdown.OptionData();
            op1.text = AllText.Text_UIA[1409 + a][Mainload.SetData[4]];
            transform.Find("AllClass").GetComponent<Dropdown>().options.Add(op1);
        }

        for (int a = 0; a < 6; a++)
        {
            Dropdown.OptionData op1 = new Dropdown.OptionData();
            op1.text = AllText.Text_UIA[1645 + a][Mainload.SetData[4]];
            transform.Find("AllClass").GetComponent<Dropdown>().options.Add(op1);
        }
    }

    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void OnEnableData()
    {
        SaiXuanID = 0;
        // Column 4 part 1 is read as an integer and incremented, so "3" becomes "4". Candidates
        // are then matched as text against that string.
        DaiNum = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[1]) + 1).ToString();

        MemberIndex_Can = new List<int>();
        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            if (Mainload.Member_now[a][4].Split('|')[1] == DaiNum)
            {
                MemberIndex_Can.Add(a);
            }
        }
    }

    private void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1749][Mainload.SetData[4]].Replace("@", DaiNum);

        // SetValueWithoutNotify resets the dropdown to option 0 without raising its change event,
        // so MemberShow below renders only once.
        transform.Find("AllClass").GetComponent<Dropdown>().SetValueWithoutNotify(SaiXuanID);

        MemberShow();
    }

    private void CloseBT()
    {
        gameObject.SetActive(false);
    }

    public void ClassSelect()
    {
        SaiXuanID = transform.Find("AllClass").GetComponent<Dropdown>().value;

        MemberShow();
    }

    private void MemberShow()
    {
        int a = 0;
        int b = 0;//要查找的数据位置
        if (SaiXuanID == 0)
        {
            a = 0;
            b = 7;
        }
        else if (SaiXuanID == 1)
        {
            a = 0;
            b = 8;
        }
        else if (SaiXuanID == 2)
        {
            a = 0;
            b = 9;
        }
        else if (SaiXuanID == 3)
        {
            a = 0;
            b = 10;
        }
        else if (SaiXuanID == 4)
        {
            a = 0;
            b = 27;
        }
        else if (SaiXuanID == 5)
        {
            a = 0;
            b = 20;
        }
        else if (SaiXuanID >= 6)
        {
            // Options 6–11 map to a values of 1–6, which are compared against column 4 part 6.
            a = SaiXuanID - 5;
            b = 33;
        }

        // This is an insertion sort into descending order. Each candidate goes before the first
        // entry with a smaller value, or at the end otherwise, so ties keep their original order.
        // The values 5, 9, 7 give [5], then [9, 5], then [9, 7, 5].
        List<int> MemberIndex_Index = new List<int>();
        if (a == 0)
        {
            for (int x = 0; x < MemberIndex_Can.Count; x++)
            {
                bool addeddata = false;
                for (int y = 0; y < MemberIndex_Index.Count; y++)
                {
                    if (float.Parse(Mainload.Member_now[MemberIndex_Can[x]][b]) > float.Parse(Mainload.Member_now[MemberIndex_Index[y]][b]))
                    {
                        MemberIndex_Index.Insert(y, MemberIndex_Can[x]);
                        addeddata = true;
                        break;
                    }
                }
                if (!addeddata)
                {
                    MemberIndex_Index.Add(MemberIndex_Can[x]);
                }
            }
        }
        else
        {
            // Candidates whose column 4 part 6 differs from a are never added. Because every
            // listed entry already matches, only the column 33 comparison decides where a new
            // entry goes.
            for (int x = 0; x < MemberIndex_Can.Count; x++)
            {
                bool addeddata = false;
                for (int y = 0; y < MemberIndex_Index.Count; y++)
                {
                    if (Mainload.Member_now[MemberIndex_Can[x]][4].Split('|')[6] == a.ToString()
                        && Mainload.Member_now[MemberIndex_Index[y]][4].Split('|')[6] == a.ToString()
                        && float.Parse(Mainload.Member_now[MemberIndex_Can[x]][b]) > float.Parse(Mainload.Member_now[MemberIndex_Index[y]][b]))
                    {
                        MemberIndex_Index.Insert(y, MemberIndex_Can[x]);
                        addeddata = true;
                        break;
                    }
                }
                if (!addeddata)
                {
                    if (Mainload.Member_now[MemberIndex_Can[x]][4].Split('|')[6] == a.ToString())
                    {
                        MemberIndex_Index.Add(MemberIndex_Can[x]);
                    }
                }
            }
        }

        // Destroy is deferred to the end of the frame, so childCount stays fixed while the old
        // buttons are removed.
        for (int x = 0; x < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; x++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(x).gameObject);
        }
        int xx = 0;
        for (int x = 0; x < MemberIndex_Index.Count; x++)
        {
            GameObject gg = Instantiate(PerMemberA);
            // Each button's name carries its Member_now row index.
            gg.name = MemberIndex_Index[x].ToString();
            gg.transform.GetComponent<PerMemberBT>().ShowId = 199;
            gg.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            gg.transform.localScale = new Vector3(1f, 1f, 1f);
            // The grid has four buttons per row, 93 units apart horizontally and 115 vertically.
            // The fifth button (xx = 4) lands at (50, -175).
            gg.transform.localPosition = new Vector3(50 + 93 * (xx % 4), -60 - 115 * Mathf.FloorToInt(xx / 4f), 0);
            xx++;
        }
        // The content height follows the row count. Five buttons fill 2 rows, giving 60 + 230 =
        // 290, and no buttons leave a height of 60.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(xx / 4f));
    }

    /// <summary>
    /// MemberIndex is a Member_now row index. Each of the two loops below edits only the first row
    /// whose '|' list contains the chosen member's column 0. It rebuilds that list without the id,
    /// so "A|B|C" without B becomes "A|C", and a list left empty becomes "null".
    /// </summary>
    public void SelectMember(int MemberIndex)
    {
        // 修改之前的官员数据。
        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            if (Mainload.Member_now[a][2] != "null")
            {
                string[] s1 = Mainload.Member_now[a][2].Split('|');
                bool b = false;
                for (int c = 0; c < s1.Length; c++)
                {
                    if (s1[c] == Mainload.Member_now[MemberIndex][0])
                    {
                        b = true;
                        break;
                    }
                }
                if (b)
                {
                    string s2 = "null";
                    for (int d = 0; d < s1.Length; d++)
                    {
                        if (s1[d] != Mainload.Member_now[MemberIndex][0])
                        {
                            if (s2 == "null")
                            {
                                s2 = s1[d];
                            }
                            else
                            {
                                s2 = s2 + "|" + s1[d];
                            }
                        }
                    }
                    Mainload.Member_now[a][2] = s2;
                    break;
                }
            }
        }
        for (int a = 0; a < Mainload.Member_qu.Count; a++)
        {
            if (Mainload.Member_qu[a][3] != "null")
            {
                string[] s1 = Mainload.Member_qu[a][3].Split('|');
                bool b = false;
                for (int c = 0; c < s1.Length; c++)
                {
                    if (s1[c] == Mainload.Member_now[MemberIndex][0])
                    {
                        b = true;
                        break;
                    }
                }
                if (b)
                {
                    string s2 = "null";
                    for (int d = 0; d < s1.Length; d++)
                    {
                        if (s1[d] != Mainload.Member_now[MemberIndex][0])
                        {
                            if (s2 == "null")
                            {
                                s2 = s1[d];
                            }
                            else
                            {
                                s2 = s2 + "|" + s1[d];
                            }
                        }
                    }
                    Mainload.Member_qu[a][3] = s2;
                    break;
                }
            }
        }
        // The clicked member's column 2 is replaced by the single chosen id, not appended to.
        Mainload.Member_now[Mainload.MemberIndex_click][2] = Mainload.Member_now[MemberIndex][0];

        // 调整官员的部队编批，建筑编批。
        if (!FormulaData.isHaveHouseMemberNowForGuoji(MemberIndex))
        {
            //引荐信
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[0])
            {
                // BackBook_MemberNow runs only when the old household is not "null" and the second
                // '@' part of the text before the first '~' is below 100.
                string[] ss = Mainload.Member_now[MemberIndex][19].Split('~');
                if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null" && int.Parse(ss[0].Split('@')[1]) < 100)
                {
                    FormulaData.BackBook_MemberNow(ss[1].Split('|')[ss[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), ss[0].Split('@')[2], MemberIndex, true);
                }
            }

            //调整官职
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[0])
            {
                // The BackBook call above and this Fudi_now adjustment both read the chosen
                // member's old column 3 part 0, so they must run before column 3 is overwritten
                // below. The old entry's column 5 drops by one and the new entry's column 5 rises
                // by one, followed by Fudi_HSB_Member calls with 1 and -1.
                if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")
                {
                    Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5]) - 1).ToString();
                    FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), 1);
                }
                Mainload.Fudi_now[int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[0])][5]) + 1).ToString();
                FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[0]), -1);
            }
            // In column 3, parts 0, 1 and 3 are copied from the clicked member and part 2 is kept.
            // In column 32, parts 0–1 are copied and parts 2–5 are kept. Both columns must
            // therefore hold at least 4 and 6 parts.
            Mainload.Member_now[MemberIndex][3] = Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[0] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[1] + "|" + Mainload.Member_now[MemberIndex][3].Split('|')[2] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[3];
            Mainload.Member_now[MemberIndex][32] = Mainload.Member_now[Mainload.MemberIndex_click][32].Split('|')[0] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][32].Split('|')[1] + "|" + Mainload.Member_now[MemberIndex][32].Split('|')[2]  + "|" + Mainload.Member_now[MemberIndex][32].Split('|')[3] + "|" + Mainload.Member_now[MemberIndex][32].Split('|')[4] + "|" + Mainload.Member_now[MemberIndex][32].Split('|')[5];
        }

        if (ActPosiID == 0)
        {
            transform.parent.Find("PanelA").GetComponent<ZupuPanelA>().NewShow(0);
        }

        // Before hiding itself, the panel refreshes PerMemberNowPanel and queues a tip entry whose
        // first item is "0".
        transform.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();

        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[384][Mainload.SetData[4]] });

        gameObject.SetActive(false);
    }
}
