/*
 * Confirmation popup that acts on the official holding one post in a county, identified by
 * GuanDataBaMian as "city|county|post". Each enable pops the panel in with a DOTween scale from
 * zero. It then reads the holder's group and member ID from the county entry and looks up the
 * member's index and name in the list for that group. ShowID picks the message shown. SureBT
 * passes the member's old office fields to FormulaData.GuanZhi_Null and rewrites the member's
 * record according to the group, raising random events along the way. It finishes by showing a
 * tip, refreshing PanelA's XianDataPanelA and hiding itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class XianDataPanelH : MonoBehaviour
{
    /// <summary>
    /// 城池ID|县令ID|官员位置
    /// </summary>
    public string GuanDataBaMian;

    /// <summary>
    /// 0 or 1 selects the Info text in OnEnableShow and the tip in SureBT; other values leave both
    /// unchanged.
    /// </summary>
    public int ShowID;

    int CityID;
    int XianID;

    /// <summary>
    /// Index of the post within the county entry (0, 1 or 2), used both as the field index and to
    /// pick the office names.
    /// </summary>
    int GuanIndex;
    /// <summary>
    /// Group of the holder: -1 searches Member_now, -100 Member_Hanmen, and 0 or above
    /// Member_other[ShijiaIndex].
    /// </summary>
    int ShijiaIndex;
    string MemberID;
    int MemberIndex;

    string shijiaName;
    string MemberName;
    string GuanName;
    string GuanNameB;

    void Start()
    {
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CancelBT);

        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);

        OnEnableData();
        OnEnableShow();

        // OutBack overshoots past full size before settling at 1 over 0.3 seconds.
        transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack, 1f);
    }


    void initShow()
    {
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        CityID = int.Parse(GuanDataBaMian.Split('|')[0]);
        XianID = int.Parse(GuanDataBaMian.Split('|')[1]);
        GuanIndex = int.Parse(GuanDataBaMian.Split('|')[2]);


        // County entries start at index 1 because index 0 of the city's list is the city-level
        // entry, so county 2 is read from index 3. The post field holds "group|memberID".
        ShijiaIndex = int.Parse(Mainload.CityData_now[CityID][XianID + 1][GuanIndex].Split('|')[0]);
        MemberID = Mainload.CityData_now[CityID][XianID + 1][GuanIndex].Split('|')[1];

        shijiaName = FormulaData.GetShijiaName(ShijiaIndex, false);

        // The member lookup matches ID column 0 and stops at the first hit; if nothing matches,
        // MemberIndex and MemberName keep their values from earlier.
        if (ShijiaIndex == -1)
        {
            for (int a = 0; a < Mainload.Member_now.Count; a++)
            {
                if (MemberID == Mainload.Member_now[a][0])
                {
                    MemberIndex = a;
                    // Member_now keeps the name in column 4, while Member_other and Member_Hanmen
                    // keep it in column 2.
                    MemberName = Mainload.Member_now[a][4].Split('|')[0];
                    break;
                }
            }
        }
        else if(ShijiaIndex >= 0)
        {
            for (int a = 0; a < Mainload.Member_other[ShijiaIndex].Count; a++)
            {
                if (MemberID == Mainload.Member_other[ShijiaIndex][a][0])
                {
                    MemberIndex = a;
                    MemberName = Mainload.Member_other[ShijiaIndex][a][2].Split('|')[0];
                    break;
                }
            }
        }
        else if (ShijiaIndex == -100)
        {
            for (int a = 0; a < Mainload.Member_Hanmen.Count; a++)
            {
                if (MemberID == Mainload.Member_Hanmen[a][0])
                {
                    MemberIndex = a;
                    MemberName = Mainload.Member_Hanmen[a][2].Split('|')[0];
                    break;
                }
            }
        }

        // GuanName labels the post in the message, and GuanNameB is the office title whose "@" is
        // replaced by this county's name. That name is taken from the city's text after '~', split
        // by '|' and indexed by XianID.
        if(GuanIndex == 0)
        {
            GuanName = AllText.Text_UIA[927][Mainload.SetData[4]];
            GuanNameB = AllText.Text_AllShenFen[5][1][Mainload.SetData[4]].Split('|')[1].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID]);
        }
        else if(GuanIndex == 1)
        {
            GuanName = AllText.Text_UIA[928][Mainload.SetData[4]];
            GuanNameB = AllText.Text_AllShenFen[5][0][Mainload.SetData[4]].Split('|')[1].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID]);
        }
        else if(GuanIndex == 2)
        {
            GuanName = AllText.Text_UIA[929][Mainload.SetData[4]];
            GuanNameB = AllText.Text_AllShenFen[5][0][Mainload.SetData[4]].Split('|')[2].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID]);
        }
    }

    void OnEnableShow()
    {
        if(ShowID == 0)
        {
            // Template 919 has "@" replaced by the group name, "$" by the member name and "^" by
            // the post name.
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[919][Mainload.SetData[4]].Replace("@", shijiaName).Replace("$", MemberName).Replace("^", GuanName);
        }
        else if(ShowID == 1)
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1190][Mainload.SetData[4]].Replace("@", MemberName);
        }
    }

    void CancelBT()
    {
        gameObject.SetActive(false);
    }

    void SureBT()
    {
        if(ShijiaIndex == -1)
        {
            // Field 12 holds '@'-separated office data in its first '|' part; entries 1 to 4 are
            // passed to GuanZhi_Null.
            string[] Colddata = Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@');
            

            FormulaData.AddMemberStory(0, -1, MemberIndex, "99", GuanNameB, "null");
            FormulaData.GuanZhi_Null(int.Parse(Colddata[1]), int.Parse(Colddata[2]), int.Parse(Colddata[3]), int.Parse(Colddata[4]), Mainload.Member_now[MemberIndex][4].Split('|')[0], 2, MemberIndex);
            // Colddata was read before this overwrite, so the old values have already been passed
            // on.
            Mainload.Member_now[MemberIndex][12] = "5@" + Colddata[1] + "@0@-1@-1|0";


            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);

            // Field 11 is changed by a negative amount: 30 plus TrueRandom.GetRanom(20).
            Mainload.Member_now[MemberIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][11], (-TrueRandom.GetRanom(20) - 30).ToString(), false);






        }
        else
        {
            // If the county's post 0 is held by a group -1 member, that member may get event
            // "5@0@null@0@1", when GetRanom(100) returns below 50.
            if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1")
            {
                string ShangJiMemberID = Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1];
                for (int a = 0; a < Mainload.Member_now.Count; a++)
                {
                    if (ShangJiMemberID == Mainload.Member_now[a][0])
                    {
                        if (TrueRandom.GetRanom(100) < 50)
                        {
                            CreateMemberEvent.AddMemberEvent("5@0@null@0@1", -1, 0, a, 0, "null", false, true);
                        }
                        break;
                    }
                }
            }
            else if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1" || Mainload.CityData_now[CityID][0][2].Split('|')[0] == "-1")
            {
                // Otherwise the city-level post 2 holder is preferred over post 1 for the same
                // possible event.
                string zuojiamemberID = "null";
                if (Mainload.CityData_now[CityID][0][2].Split('|')[0] == "-1")
                {
                    zuojiamemberID = Mainload.CityData_now[CityID][0][2].Split('|')[1];
                }
                else if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1")
                {
                    zuojiamemberID = Mainload.CityData_now[CityID][0][1].Split('|')[1];
                }

                for (int a = 0; a < Mainload.Member_now.Count; a++)
                {
                    if (zuojiamemberID == Mainload.Member_now[a][0])
                    {
                        if (TrueRandom.GetRanom(100) < 50)
                        {
                            CreateMemberEvent.AddMemberEvent("5@0@null@0@1", -1, 0, a, 0, "null", false, true);
                        }
                        break;
                    }
                }
            }

            if (ShijiaIndex >= 0)
            {
                string[] Colddata = Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@');

                FormulaData.GuanZhi_Null(int.Parse(Colddata[1]), int.Parse(Colddata[2]), int.Parse(Colddata[3]), int.Parse(Colddata[4]), Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0], 1, MemberIndex);

                // The level in Colddata[1] drops by one, e.g. 3 becomes "5@2@0@-1@-1|0"; at 0 or
                // below, the field is reset to all zeros.
                if (int.Parse(Colddata[1]) > 0)
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "5@" + (int.Parse(Colddata[1]) - 1).ToString() + "@0@-1@-1|0";
                }
                else
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "0@0@0@-1@-1|0";
                }

                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);

                // Receives the level from before the rewrite.
                FormulaData.BaMianGuan_ChangeRelax(ShijiaIndex, 0, MemberIndex, int.Parse(Colddata[1]));


            }
            else
            {
                // Reached for any ShijiaIndex below 0 other than -1, not only -100.
                string[] Colddata = Mainload.Member_Hanmen[MemberIndex][9].Split('|')[0].Split('@');

                FormulaData.GuanZhi_Null(int.Parse(Colddata[1]), int.Parse(Colddata[2]), int.Parse(Colddata[3]), int.Parse(Colddata[4]), MemberName, 1, MemberIndex);
                // Removal shifts later Member_Hanmen indexes down by one, so indexes held
                // elsewhere for later entries become stale.
                Mainload.Member_Hanmen.RemoveAt(MemberIndex);
            }

        }

        if(ShowID == 0)
        {
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[20][Mainload.SetData[4]] });
            FormulaData.TaskOrder_AddNum(66, 1);
        }
        else if(ShowID == 1)
        {
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[237][Mainload.SetData[4]] });
        }

        // PanelA must be a sibling carrying XianDataPanelA, otherwise this line throws before the
        // panel hides.
        transform.parent.Find("PanelA").GetComponent<XianDataPanelA>().NewShow();
        gameObject.SetActive(false);
    }
}
