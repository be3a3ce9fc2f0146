/*
 * Lets the player pick who fills one post. Each of three tabs lists candidate members as
 * PerMemberBT buttons in a four-column grid. SelectMemberNow and SelectMemberOther pass the chosen
 * member to the sibling PanelA's MemberShow and then hide this panel. The caller sets CityID,
 * XianID, GuanLv and GuanId before enabling the panel, and OnEnable builds the post name from them
 * and opens on tab A. Tab A reads Mainload.Member_now, tab C reads Mainload.Member_Hanmen, and tab
 * B walks Mainload.Member_other over several frames in a coroutine. All three share AddNum as the
 * grid slot counter and skip anyone PanelA already holds in one of its seven member slots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_11_PanelB : MonoBehaviour
{
    /// <summary>
    /// OnEnableData reads these four fields, so they must be set before the panel is enabled. An
    /// XianID of -1 picks the part of the city text before '~' instead of an entry from the list
    /// after it.
    /// </summary>
    public int CityID;
    public int XianID;
    public int GuanLv;
    public int GuanId;
    
    /// <summary>
    /// Running count of buttons placed in the current list. It sets each button's grid slot and the
    /// final content height, and each tab resets it to 0 before filling.
    /// </summary>
    private int AddNum;
    private GameObject PerMemberA;

    private string PosiName;
    private string GuanName;

    private void Awake()
    {
        // Loaded once; every tab instantiates its list buttons from this prefab.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);
        
        // Tab labels are set once here, while OnEnable refreshes the post text and the list on
        // every activation.
        InitShow();
    }

    private void OnEnable()
    {
        // Data must come first, because OnEnableShow puts GuanName into the tip text.
        OnEnableData();
        OnEnableShow();
    }
    
    private void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[191][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1005][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[192][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        if (XianID != -1)
        {
            // The city text holds a name before '~' and a '|' list after it; for example, XianID 2
            // takes the third name of that list.
            PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
        }
        else
        {
            PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
        }

        // The '@' placeholder in the chosen entry is replaced by the place name, so GuanName
        // combines the two.
        GuanName = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanId].Replace("@", PosiName);
    }

    private void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text =
            AllText.Text_UIA[427][Mainload.SetData[4]].Replace("$", GuanName);
        
        // Opening always resets to tab A and rebuilds its list.
        SelectABT();
    }

    /// <summary>
    /// Returns true when the pair, as strings, equals elements 0 and 1 of any of PanelA's seven
    /// member arrays. Because &amp;&amp; binds tighter than ||, each pair of comparisons is one
    /// slot. Callers pass -1 for Member_now members and -100 for Member_hanmen members, which keeps
    /// those apart from Member_other clan indexes.
    /// </summary>
    private bool IsSelect(int ShijiaIndex, int Memberindex)
    {
        bool t = false;

        if (transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_JunShou[0] ==
                ShijiaIndex.ToString() &&
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_JunShou[1] ==
                Memberindex.ToString() ||
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_JunCheng[0] ==
                ShijiaIndex.ToString() &&
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_JunCheng[1] ==
                Memberindex.ToString() ||
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_JunWei[0] ==
                ShijiaIndex.ToString() &&
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_JunWei[1] ==
                Memberindex.ToString() ||
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_JianYuShi[0] ==
                ShijiaIndex.ToString() &&
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_JianYuShi[1] ==
                Memberindex.ToString() ||
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_XianLing[0] ==
                ShijiaIndex.ToString() &&
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_XianLing[1] ==
                Memberindex.ToString() ||
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_XianCheng[0] ==
                ShijiaIndex.ToString() &&
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_XianCheng[1] ==
                Memberindex.ToString() ||
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_XianWei[0] ==
                ShijiaIndex.ToString() &&
            transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>().Member_XianWei[1] ==
                Memberindex.ToString())
        {
            t = true;
        }

        return t;
    }

    private void SelectABT()
    {
        // Disabling the active tab's button marks it as the current tab and stops it from being
        // clicked again.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        
        AddNum = 0;
        
        // Stops a tab B fill that is still running, so it cannot keep adding buttons to this list.
        StopCoroutine("ShowOtherClan");
        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int a = 0; a < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }

        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            // Field 12 holds '|'-separated records. Only the first record is checked, split on
            // '@', and its part 0 must be "5".
            if (Mainload.Member_now[a][12].Split('|')[0].Split('@')[0] == "5")
            {
                // Part 1 is compared with GuanLv. It passes if equal, if higher with part 2 "0",
                // or if exactly one lower with part 2 not "0". With GuanLv 3, 5@4@0 passes, 5@4@1
                // fails and 5@2@1 passes.
                if (Mainload.Member_now[a][12].Split('|')[0].Split('@')[1] == GuanLv.ToString() ||
                    int.Parse(Mainload.Member_now[a][12].Split('|')[0].Split('@')[1]) > GuanLv &&
                    Mainload.Member_now[a][12].Split('|')[0].Split('@')[2] == "0"
                    || int.Parse(Mainload.Member_now[a][12].Split('|')[0].Split('@')[1]) == GuanLv - 1 &&
                    Mainload.Member_now[a][12].Split('|')[0].Split('@')[2] != "0")
                {
                    // Members whose field 15 is "10" are left out.
                    if (Mainload.Member_now[a][15] != "10")
                    {
                        if (!IsSelect(-1, a)) // 不在官职上
                        {
                            GameObject b = Instantiate(PerMemberA);
                            // The object name carries the member's index into Member_now for the
                            // button.
                            b.name = a.ToString();
                            b.transform.GetComponent<PerMemberBT>().ShowId = 30;
                            b.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            b.transform.localScale = new Vector3(1f, 1f, 1f);
                            // Four columns 92 apart and rows 115 apart: slot 5 lands at x 144, y
                            // -180.
                            b.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4),
                                -65 - 115 * Mathf.FloorToInt(AddNum / (float)4), 0f);
                            AddNum++;
                        }
                    }
                }
            }
        }
            
        // Height is 60 plus 115 per started row, so 5 buttons give 60 + 115 * 2 = 290, and none
        // gives 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
                60 + 115 * Mathf.CeilToInt(AddNum / (float)4));
    }

    private void SelectBBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        
        //先清空
        for (int a = 0; a < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }

        AddNum = 0;
        StopCoroutine("ShowOtherClan");
        // Started by name so that the StopCoroutine("ShowOtherClan") calls in every tab can stop
        // it.
        StartCoroutine("ShowOtherClan");
    }

    private void SelectCBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;
        
        AddNum = 0;
        
        StopCoroutine("ShowOtherClan");
        //清空
        for (int a = 0; a < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }
        
        for (int a = 0; a < Mainload.Member_Hanmen.Count; a++)
        {
            if (Mainload.Member_Hanmen[a][9].Split('|')[0].Split('@')[0] == "5")
            {
                // Unlike tab A, there is no branch for a higher part 1. Only an equal part 1, or
                // one lower with part 2 not "0", passes.
                if (Mainload.Member_Hanmen[a][9].Split('|')[0].Split('@')[1] == GuanLv.ToString() ||
                    int.Parse(Mainload.Member_Hanmen[a][9].Split('|')[0].Split('@')[1]) == GuanLv - 1 &&
                    Mainload.Member_Hanmen[a][9].Split('|')[0].Split('@')[2] != "0")
                {
                    if (Mainload.Member_Hanmen[a][16] != "10")
                    {
                        // -100 identifies Member_Hanmen entries in PanelA's slots.
                        if (!IsSelect(-100, a)) // 不在官职上
                        {
                            GameObject b = Instantiate(PerMemberA);
                            b.name = a.ToString();
                            b.transform.GetComponent<PerMemberBT>().ShowId = 9;
                            b.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            b.transform.localScale = new Vector3(1f, 1f, 1f);
                            // Same grid as tab A, except the first row sits at -60 rather than
                            // -65.
                            b.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4),
                                -60 - 115 * Mathf.FloorToInt(AddNum / (float)4), 0f);
                            AddNum++;
                        }
                    }
                }
            }
        }
            
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
                60 + 115 * Mathf.CeilToInt(AddNum / (float)4));
    }

    /// <summary>
    /// Scans one clan of Member_other per frame, yielding after each. AddNum keeps counting across
    /// clans, so all clans fill one continuous grid.
    /// </summary>
    private IEnumerator ShowOtherClan()
    {
        for (int a = 0; a < Mainload.ShiJia_Now.Count; a++)
        {
            for (int b = 0; b < Mainload.Member_other[a].Count; b++)
            {
                if (Mainload.Member_other[a][b][9].Split('|')[0].Split('@')[0] == "5")
                {
                    // Same test as tab C, applied to field 9 of each member of clan a.
                    if (Mainload.Member_other[a][b][9].Split('|')[0].Split('@')[1] == GuanLv.ToString() ||
                        int.Parse(Mainload.Member_other[a][b][9].Split('|')[0].Split('@')[1]) == GuanLv - 1 &&
                        Mainload.Member_other[a][b][9].Split('|')[0].Split('@')[2] != "0")
                    {
                        if (Mainload.Member_other[a][b][16] != "10")
                        {
                            if (!IsSelect(a, b)) // 不在官职上
                            {
                                GameObject c = Instantiate(PerMemberA);
                                c.name = b.ToString();
                                c.transform.GetComponent<PerMemberBT>().ShowId = 87;
                                // The clan index is stored on the button, next to the member index
                                // in its name; both are needed to reach a Member_other entry.
                                c.transform.GetComponent<PerMemberBT>().ShijiaIndex = a;
                                c.transform.SetParent(transform.Find("AllMember").Find("Viewport")
                                    .Find("Content"));
                                c.transform.localScale = new Vector3(1f, 1f, 1f);
                                c.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4),
                                    -65 - 115 * Mathf.FloorToInt(AddNum / (float)4), 0f);
                                AddNum++;
                            }
                        }
                    }
                }
            }

            // After the last clan, the content height is set once from the total AddNum.
            if (a >= Mainload.ShiJia_Now.Count - 1)
            {
                StopCoroutine("ShowOtherClan");

                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>()
                    .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
                        60 + 115 * Mathf.CeilToInt(AddNum / (float)4));
            }
            yield return null;
        }
    }

    /// <summary>
    /// The -1 first argument matches the -1 that IsSelect uses for Member_now. "GuanLv|GuanId"
    /// names the post, for example "3|1".
    /// </summary>
    public void SelectMemberNow(int index)
    {
        transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>()
            .MemberShow(-1, index,
                GuanLv + "|" + GuanId);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Used for members outside Member_now; the caller supplies the clan index.
    /// </summary>
    public void SelectMemberOther(int shijiaIndex, int Memberindex)
    {
        transform.parent.Find("PanelA").GetComponent<Event_11_PanelA>()
            .MemberShow(shijiaIndex, Memberindex,
                GuanLv + "|" + GuanId);

        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
