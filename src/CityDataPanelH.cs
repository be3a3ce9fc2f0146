/*
 * Shows a confirmation dialog for clearing whoever holds an office slot in a city, and applies
 * that change on confirm. GuanDataBaMian must hold "city|slot" before the panel is enabled.
 * OnEnableData reads the slot's "family|memberId" record, finds the member in one of three tables
 * chosen by the family index, and prepares name strings. ShowID selects the message text and the
 * confirmation tip. SureBT clears the office through GuanZhi_Null, updates the member's records or
 * removes the member, then refreshes PanelA and hides itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CityDataPanelH : MonoBehaviour
{

    /// <summary>
    /// "cityId|slotIndex". It is parsed in OnEnableData, so it must be set before the GameObject is
    /// activated.
    /// </summary>
    public string GuanDataBaMian;
    /// <summary>
    /// 0 or 1 selects the message text and the confirmation tip. Only ShowID 0 also advances
    /// TaskOrder 66.
    /// </summary>
    public int ShowID;

    int CityID;
    int GuanIndex;
    int ShijiaIndex;
    string MemberID;
    int MemberIndex;



    string shijiaName;
    string MemberName;
    string GuanName;
    string GuanNameB;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }

    private void OnEnable()
    {
        // Scale is forced to 0 before the data is read, so the first frame is not drawn at full
        // size. DOScale then pops the panel to 1 over 0.3 s with an OutBack ease.
        transform.localScale = new Vector3(0, 0, 0);

        OnEnableData();
        OnEnableShow();

        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        CityID = int.Parse(GuanDataBaMian.Split('|')[0]);
        GuanIndex = int.Parse(GuanDataBaMian.Split('|')[1]);
        // The slot record has the form "family|memberId". For example "2|x" gives ShijiaIndex 2
        // and MemberID "x".
        ShijiaIndex = int.Parse(Mainload.CityData_now[CityID][0][GuanIndex].Split('|')[0]);
        MemberID = Mainload.CityData_now[CityID][0][GuanIndex].Split('|')[1];

        shijiaName = FormulaData.GetShijiaName(ShijiaIndex, false);

        // -1 searches Member_now, where the name is in column 4. Values of 0 or more search
        // Member_other[ShijiaIndex], and -100 searches Member_Hanmen, where the name is in column
        // 2.
        if (ShijiaIndex == -1)
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (MemberID == Mainload.Member_now[i][0])
                {
                    MemberIndex = i;
                    MemberName = Mainload.Member_now[i][4].Split('|')[0];

                    break;
                }
            }
        }
        else if (ShijiaIndex >= 0)
        {
            for (int i = 0; i < Mainload.Member_other[ShijiaIndex].Count; i++)
            {
                if (MemberID == Mainload.Member_other[ShijiaIndex][i][0])
                {
                    MemberIndex = i;
                    MemberName = Mainload.Member_other[ShijiaIndex][i][2].Split('|')[0];

                    break;
                }
            }
        }
        else if (ShijiaIndex == -100)
        {
            for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
            {
                if (MemberID == Mainload.Member_Hanmen[i][0])
                {
                    MemberIndex = i;
                    MemberName = Mainload.Member_Hanmen[i][2].Split('|')[0];

                    break;
                }
            }
        }

        // Slots 1 to 4 each choose a label and a descriptive text. The city name, taken from the
        // part of Text_City before '~', replaces "@" in the text. Any other slot keeps the
        // previous strings.
        if (GuanIndex == 1)
        {
            GuanName = AllText.Text_UIA[920][Mainload.SetData[4]];
            GuanNameB = AllText.Text_AllShenFen[5][3][Mainload.SetData[4]].Split('|')[1].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]);
        }
        else if (GuanIndex == 2)
        {
            GuanName = AllText.Text_UIA[921][Mainload.SetData[4]];
            GuanNameB = AllText.Text_AllShenFen[5][2][Mainload.SetData[4]].Split('|')[1].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]);
        }
        else if (GuanIndex == 3)
        {
            GuanName = AllText.Text_UIA[922][Mainload.SetData[4]];
            GuanNameB = AllText.Text_AllShenFen[5][2][Mainload.SetData[4]].Split('|')[2].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]);
        }
        else if (GuanIndex == 4)
        {
            GuanName = AllText.Text_UIA[923][Mainload.SetData[4]];
            GuanNameB = AllText.Text_AllShenFen[5][2][Mainload.SetData[4]].Split('|')[3].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]);
        }
    }

    void OnEnableShow()
    {
        if (ShowID == 0)
        {
            // "@" becomes the family name, "$" the member name and "^" the office label.
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[919][Mainload.SetData[4]].Replace("@", shijiaName).Replace("$", MemberName).Replace("^", GuanName);
        }
        else if (ShowID == 1)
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
            // Takes the first '|' part of column 12 and splits it on '@'. Fields 1 to 4 go to
            // GuanZhi_Null, and field 1 is then kept in the rewritten "5@<field1>@0@-1@-1|0".
            string[] aoi = Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@');

            FormulaData.AddMemberStory(0, -1, MemberIndex, "99", GuanNameB, "null");
            FormulaData.GuanZhi_Null(int.Parse(aoi[1]), int.Parse(aoi[2]), int.Parse(aoi[3]), int.Parse(aoi[4]), Mainload.Member_now[MemberIndex][4].Split('|')[0], 2, MemberIndex);

            Mainload.Member_now[MemberIndex][12] = "5@" + aoi[1] + "@0@-1@-1|0";
            // Changes column 11 by a negative amount, -30 minus a random draw. A draw of 12 gives
            // "-42".
            Mainload.Member_now[MemberIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][11], (-30 - TrueRandom.GetRanom(30)).ToString(), false);
            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);
        }
        else
        {

            #region 与 搭上刺史 的人增友好

            // Only one branch runs. The slot-1 holder is checked first, and the Guan_JingCheng
            // holder only when the slot-1 holder is not from family -1. When that person is found
            // in Member_now, a random draw below 50 adds the member event.
            if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1")
            {
                string ID = Mainload.CityData_now[CityID][0][1].Split('|')[1];

                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (ID == Mainload.Member_now[i][0])
                    {
                        if (TrueRandom.GetRanom(100) < 50)
                        {
                            CreateMemberEvent.AddMemberEvent("5@0@null@0@1", -1, 0, i, 0, "null", false, true);
                        }
                        
                        break;
                    }
                }
            }
            else if (Mainload.Guan_JingCheng[0][2].Split('|')[0] == "-1")
            {
                string ID = Mainload.Guan_JingCheng[0][2].Split('|')[1];

                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (ID == Mainload.Member_now[i][0])
                    {
                        if (TrueRandom.GetRanom(100) < 50)
                        {
                            CreateMemberEvent.AddMemberEvent("5@0@null@0@1", -1, 0, i, 0, "null", false, true);
                        }

                        break;
                    }
                }
            }

            #endregion

            if (ShijiaIndex >= 0)
            {
                string[] aoi = Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@');
                FormulaData.GuanZhi_Null(int.Parse(aoi[1]), int.Parse(aoi[2]), int.Parse(aoi[3]), int.Parse(aoi[4]), Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0], 1, MemberIndex);

                // Field 1 drops by one while it is positive, so "3" is stored as "2". Otherwise
                // the whole record is reset.
                if (int.Parse(aoi[1]) > 0)
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "5@" + (int.Parse(aoi[1]) - 1).ToString() + "@0@-1@-1|0";
                }
                else
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "0@0@0@-1@-1|0";
                }

                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);

                // Receives field 1 as it was before the decrement above.
                FormulaData.BaMianGuan_ChangeRelax(ShijiaIndex, 0, MemberIndex, int.Parse(aoi[1]));
            }
            else if (ShijiaIndex == -100)
            {
                string[] aoi = Mainload.Member_Hanmen[MemberIndex][9].Split('|')[0].Split('@');
                FormulaData.GuanZhi_Null(int.Parse(aoi[1]), int.Parse(aoi[2]), int.Parse(aoi[3]), int.Parse(aoi[4]), Mainload.Member_Hanmen[MemberIndex][2].Split('|')[0], 1, MemberIndex);

                // The member is removed from Member_Hanmen outright, which shifts the indexes of
                // every later entry.
                Mainload.Member_Hanmen.RemoveAt(MemberIndex);
            }
        }

        if (ShowID == 0)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[20][Mainload.SetData[4]] });

            FormulaData.TaskOrder_AddNum(66, 1);
        }
        else if (ShowID == 1)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[237][Mainload.SetData[4]] });
        }

        // PanelA redraws with the cleared slot before this dialog hides.
        transform.parent.Find("PanelA").GetComponent<CityDataPanelA>().NewShow();
        gameObject.SetActive(false);
    }
}
