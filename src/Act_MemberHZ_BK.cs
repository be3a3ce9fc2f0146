/*
 * Builds a scrollable grid of member buttons from the entries in Mainload.Guan_JingCheng, and on
 * selection writes the chosen member and four derived bonus values into one Member_King record.
 * Awake loads the button prefab once, and Start wires the close button and sets the tip text.
 * OnEnable rebuilds the grid every time the panel is shown, so the list reflects current data.
 * SelectBT relies on MemberIndex_king already pointing at the record to update. Both SelectBT and
 * CloseBT end by reactivating the sibling PanelH and hiding this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZ_BK : MonoBehaviour
{
    public int MemberIndex_king;
    GameObject PerMemberA;
    void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableShow();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1779][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays constant during this
        // loop and every old button is removed before the new ones are added.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int ArdNum = 0;

        for (int i = 0; i < Mainload.Guan_JingCheng.Count; i++)
        {
            // Index 0 of each row is skipped, so only entries from position 1 onward are treated
            // as member slots.
            for (int j = 1; j < Mainload.Guan_JingCheng[i].Count; j++)
            {
                // Entries are "family|key" strings, and the "-2|null" and "-100" markers are left
                // out of the grid.
                if (Mainload.Guan_JingCheng[i][j] != "-2|null" && Mainload.Guan_JingCheng[i][j].Split('|')[0] != "-100")
                {
                    int zongduID = int.Parse(Mainload.Guan_JingCheng[i][j].Split('|')[0]);
                    int QuID = FormulaData.Get_Memberindex(zongduID, 0, Mainload.Guan_JingCheng[i][j].Split('|')[1]);
                    // A negative QuID means the key did not resolve to a member, so no button is
                    // made.
                    if (QuID >= 0)
                    {
                        // A family of -1 gives ShowId 200, and a non-negative family gives ShowId
                        // 201 plus that family index.
                        if (zongduID == -1)
                        {
                            GameObject cs = Instantiate(PerMemberA);
                            cs.name = QuID.ToString();
                            cs.transform.GetComponent<PerMemberBT>().ShowId = 200;
                            cs.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            cs.transform.localScale = new Vector3(1f, 1f, 1f);
                            // Four columns 92 apart and rows 115 apart. For example, ArdNum 5
                            // gives column 1 and row 1, so the position is (144, -175).
                            cs.transform.localPosition = new Vector3(52 + 92 * (ArdNum % 4), -60 - 115 * Mathf.FloorToInt(ArdNum / 4f), 0);
                            ArdNum++;
                        }
                        else if (zongduID >= 0)
                        {
                            GameObject cs = Instantiate(PerMemberA);
                            cs.name = QuID.ToString();
                            cs.transform.GetComponent<PerMemberBT>().ShowId = 201;
                            cs.transform.GetComponent<PerMemberBT>().ShijiaIndex = zongduID;
                            cs.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            cs.transform.localScale = new Vector3(1f, 1f, 1f);
                            cs.transform.localPosition = new Vector3(52 + 92 * (ArdNum % 4), -60 - 115 * Mathf.FloorToInt(ArdNum / 4f), 0);
                            ArdNum++;
                        }
                    }

                }
            }
        }
        // The content height is fitted to the row count so the view scrolls. With 5 buttons,
        // Ceil(1.25) is 2, giving 290, and with none it is 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(ArdNum / 4f));


    }
    public void SelectBT(int ShijiaIndex, int MemberIndex)
    {
        string Memberdata = "-2|null";
        List<float> ZwDu = new List<float> { 0, 0, 0, 0 };//增加的智武得政魔值
        int MemberType;
        if (ShijiaIndex == -1)
        {
            MemberType = 0;
            // This uses the same "family|key" form as the Guan_JingCheng entries, with -1 marking
            // the player's own family.
            Memberdata = "-1|" + Mainload.Member_now[MemberIndex][0];
            ZwDu = FormulaData.KingTeacherAddMemberData(
        float.Parse(Mainload.Member_now[MemberIndex][7]),
        float.Parse(Mainload.Member_now[MemberIndex][8]),
        float.Parse(Mainload.Member_now[MemberIndex][9]),
        float.Parse(Mainload.Member_now[MemberIndex][10])
        );
        }
        else if (ShijiaIndex >= 0)
        {
            MemberType = 2;
            // Other families keep the four stats at indices 4 to 7, whereas own members keep them
            // at 7 to 10.
            Memberdata = ShijiaIndex.ToString() + "|" + Mainload.Member_other[ShijiaIndex][MemberIndex][0];
            ZwDu = FormulaData.KingTeacherAddMemberData(
        float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][4]),
        float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][5]),
        float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][6]),
        float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][7])
        );
        }
        else
        {
            // Any other negative index leaves Memberdata at "-2|null" and the bonuses at zero,
            // which clears the selection.
            MemberType = 0;
        }

        Mainload.Member_King[MemberIndex_king][29] = Memberdata;
        Mainload.Member_King[MemberIndex_king][30] = ZwDu[0].ToString() + "|" + ZwDu[1].ToString() + "|" + ZwDu[2].ToString() + "|" + ZwDu[3].ToString();
        // The story code, 101 or 102, is picked from the first '|' segment of field 9. Any other
        // value adds no story.
        if (Mainload.Member_King[MemberIndex_king][9].Split('|')[0] == "6@4@1@-1@-1")
        {
            FormulaData.AddMemberStory(MemberType, ShijiaIndex, MemberIndex, "101", "null", "null");
        }
        else if (Mainload.Member_King[MemberIndex_king][9].Split('|')[0] == "6@4@0@-1@-1")
        {
            FormulaData.AddMemberStory(MemberType, ShijiaIndex, MemberIndex, "102", "null", "null");
        }
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void CloseBT()
    {
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
