/*
 * Fills an office described by GuanData_RenMing by listing candidate members from three sources
 * and appointing the one picked. GuanData_RenMing is an '@'-separated record whose fields 1 to 4
 * are parsed as integers. On each enable the panel sets TipA from fields 1 and 2 and opens the
 * first tab, which lists Mainload.Member_now. The second tab walks Mainload.Member_other one
 * ShiJia group per frame in a coroutine, and the third lists Mainload.Member_Hanmen. Each
 * qualifying member becomes a PerMemberBT button in a four-column grid inside AllMember's Content,
 * with AddNum counting the cells. The public SelectMemberNow and SelectMemberOther take the picked
 * indices. They may add a buff and favour, clear any current office and grant the new one, then
 * refresh the sibling PanelA and close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//官员任免
public class XianDataPanelF : MonoBehaviour
{
    /// <summary>
    /// This must be set before the panel is enabled: OnEnableShow and every list filter split it on
    /// '@' and read fields 1 and 2 at once.
    /// </summary>
    public string GuanData_RenMing;
    /// <summary>
    /// Counts the buttons placed in the current list. It decides each button's grid cell and the
    /// final Content height, and is reset whenever a list is rebuilt.
    /// </summary>
    int AddNum = 0;

    GameObject PerMemberA;

    /// <summary>
    /// Awake runs before the first OnEnable, so the prefab is already loaded when OnEnableShow
    /// calls SelectABT and instantiates from it.
    /// </summary>
    void Awake()
    {
        //初始化个人家族成员ButtonPrefab
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        // All four listeners are added once in Start; the tab handlers can also be called
        // directly, as OnEnableShow does.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            CloseBT();
        });
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SelectABT();
        });
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SelectBBT();
        });
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SelectCBT();
        });

        // This runs after the first OnEnable has already built the first list; it only sets the
        // three tab captions.
        InitShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }

    void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text =
            AllText.Text_UIA[191][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text =
            AllText.Text_UIA[1005][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text =
            AllText.Text_UIA[192][Mainload.SetData[4]];
    }

    void OnEnableShow()
    {
        //黄金1级时，如果担任的是县长时，显示一句话
        if (GuanData_RenMing.Split('@')[1] == "1" &&
            GuanData_RenMing.Split('@')[2] == "1")
        {
            transform.Find("TipA").GetComponent<Text>().text =
                AllText.Text_UIA[924][Mainload.SetData[4]];
        }
        else if (GuanData_RenMing.Split('@')[1] == "0" &&
                 GuanData_RenMing.Split('@')[2] == "1")
        {
            transform.Find("TipA").GetComponent<Text>().text =
                AllText.Text_UIA[925][Mainload.SetData[4]];
        }
        else if (GuanData_RenMing.Split('@')[1] == "0" &&
                 GuanData_RenMing.Split('@')[2] == "2")
        {
            transform.Find("TipA").GetComponent<Text>().text =
                AllText.Text_UIA[926][Mainload.SetData[4]];

        }

        // Every enable returns to the first tab and rebuilds its list from the current data.
        SelectABT();
    }


    void SelectABT()
    {
        // The active tab's button is made non-interactable, so it cannot be clicked again while
        // its list is shown.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        // Stops a ShowOtherClan coroutine left running from the second tab, so it cannot keep
        // adding buttons into this list on later frames.
        StopCoroutine("ShowOtherClan");
        AddNum = 0;
        //清空显示
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // The office record is the part of field 12 before the first '|', split on '@'; field
            // 0 must be "5" for the member to be listed.
            if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5")//是官员身份
            {
                //如果比当前官差低一级
                if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[1] == GuanData_RenMing.Split('@')[1] ||//同地位等级
                    (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) > int.Parse(GuanData_RenMing.Split('@')[1]) &&
                     Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] == "0") ||//族长不是官员时，默认统治认为更低
                    (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) == int.Parse(GuanData_RenMing.Split('@')[1]) - 1 &&
                     Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"))//次一级的官位是当前地区的县长
                {
                    // Members whose field 15 is "10" are never listed.
                    if (Mainload.Member_now[i][15] != "10")
                    {
                        GameObject PerMemberA1 = Instantiate(PerMemberA);
                        // The button name carries the member's index in Member_now, and ShowId 18
                        // tags the source tab.
                        PerMemberA1.name = i.ToString();
                        PerMemberA1.transform.GetComponent<PerMemberBT>().ShowId = 18;//任命
                        PerMemberA1.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMemberA1.transform.localScale = new Vector3(1, 1, 1);
                        // The cell comes from AddNum: the column is AddNum % 4 and the row is
                        // AddNum / 4 rounded down. For example, AddNum 5 is placed at (52 + 92,
                        // -60 - 115) = (144, -175).
                        PerMemberA1.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4),
                            -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                        AddNum += 1;
                    }
                }
            }
        }

        // The height covers whole rows: 5 buttons need ceil(5 / 4) = 2 rows, giving 60 + 115 * 2 =
        // 290, and an empty list gives 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }


    void SelectBBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        //清空显示
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Reset before the coroutine starts, because ShowOtherClan keeps adding to AddNum across
        // frames.
        AddNum = 0;
        //寻找出其他分支势力的官员
        StartCoroutine("ShowOtherClan");
    }

    void SelectCBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;


        StopCoroutine("ShowOtherClan");
        AddNum = 0;
        //清空显示
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
        {
            if (Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[0] == "5")//是官员身份
            {
                //如果比当前官差低一级
                if (Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[1] == GuanData_RenMing.Split('@')[1] ||//同地位等级
                    (int.Parse(Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[1]) == int.Parse(GuanData_RenMing.Split('@')[1]) - 1 &&
                     Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[2] != "0"))//次一级的官位是当前地区的县长
                {
                    // For Member_Hanmen the exclusion value "10" is read from field 16, not field
                    // 15.
                    if (Mainload.Member_Hanmen[i][16] != "10")
                    {
                        GameObject PerMemberA1 = Instantiate(PerMemberA);
                        PerMemberA1.name = i.ToString();
                        // ShowId 138 tags buttons from this tab; the name again holds the list
                        // index.
                        PerMemberA1.transform.GetComponent<PerMemberBT>().ShowId = 138;//任命
                        PerMemberA1.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMemberA1.transform.localScale = new Vector3(1, 1, 1);
                        PerMemberA1.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4),
                            -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                        AddNum += 1;
                    }
                }
            }
        }

        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));

    }



    /// <summary>
    /// Handles one ShiJia group per frame, yielding after each, so long lists fill in over several
    /// frames. Member_other is indexed in step with ShiJia_Now.
    /// </summary>
    IEnumerator ShowOtherClan()
    {
        for (int shijiaIndex = 0; shijiaIndex < Mainload.ShiJia_Now.Count; shijiaIndex++)
        {
            for (int memberIndex = 0; memberIndex < Mainload.Member_other[shijiaIndex].Count; memberIndex++)
            {
                // The filter matches the Member_Hanmen tab: field 9 is the office record and field
                // 16 is the exclusion value.
                if (Mainload.Member_other[shijiaIndex][memberIndex][9].Split('|')[0].Split('@')[0] == "5")//是官员身份
                {
                    //如果比当前官差低一级
                    if (Mainload.Member_other[shijiaIndex][memberIndex][9].Split('|')[0].Split('@')[1] == GuanData_RenMing.Split('@')[1] ||//同地位等级
                        (int.Parse(Mainload.Member_other[shijiaIndex][memberIndex][9].Split('|')[0].Split('@')[1]) == int.Parse(GuanData_RenMing.Split('@')[1]) - 1 &&
                         Mainload.Member_other[shijiaIndex][memberIndex][9].Split('|')[0].Split('@')[2] != "0"))//次一级的官位是当前地区的县长
                    {
                        if (Mainload.Member_other[shijiaIndex][memberIndex][16] != "10")
                        {
                            GameObject PerMemberA1 = Instantiate(PerMemberA);
                            // The name holds only the index inside the group, so the group index
                            // is stored separately in ShijiaIndex.
                            PerMemberA1.name = memberIndex.ToString();
                            PerMemberA1.transform.GetComponent<PerMemberBT>().ShowId = 19;
                            PerMemberA1.transform.GetComponent<PerMemberBT>().ShijiaIndex = shijiaIndex;
                            PerMemberA1.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            PerMemberA1.transform.localScale = new Vector3(1, 1, 1);
                            PerMemberA1.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4),
                                -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                            AddNum += 1;
                        }
                    }
                }
            }
            // After the last group the Content height is set once from the total AddNum; the loop
            // then ends after one more yield.
            if (shijiaIndex >= Mainload.ShiJia_Now.Count - 1)
            {
                StopCoroutine("ShowOtherClan");
                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
            }

            yield return null;
        }
    }

    //官品任免
    public void SelectMemberNow(int index)
    {
        // The extra effect applies when the member's level is below the target level, or at most
        // equal while field 2 is "0". For example, with target level 3, "5@2@1" qualifies but
        // "5@3@1" does not.
        if (int.Parse(Mainload.Member_now[index][12].Split('|')[0].Split('@')[1]) <
            int.Parse(GuanData_RenMing.Split('@')[1]) ||
            (int.Parse(Mainload.Member_now[index][12].Split('|')[0].Split('@')[1]) <=
             int.Parse(GuanData_RenMing.Split('@')[1]) &&
             Mainload.Member_now[index][12].Split('|')[0].Split('@')[2] == "0"))
        {
            // There are two nested rolls: passing both adds buff 11, passing only the first adds
            // buff 14, and failing the first adds none.
            if (TrueRandom.GetRanom(100) < 80)
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 11);
                }
                else
                {
                    FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 14);
                }
            }
        }

        //去除原有地区的官职
        if (Mainload.Member_now[index][12].Split('|')[0].Split('@')[2] != "0")
        {
            string[] guanData = Mainload.Member_now[index][12].Split('|')[0].Split('@');
            //去除官职
            FormulaData.GuanZhi_Null(int.Parse(guanData[1]), int.Parse(guanData[2]), int.Parse(guanData[3]), int.Parse(guanData[4]),
                                    Mainload.Member_now[index][4].Split('|')[0], 2, index);
        }

        //任命增加官职
        FormulaData.TaskOrder_AddNum(65, 1);
        // Fields 1 to 4 of GuanData_RenMing identify the office; -1 is the group index used for
        // Member_now members throughout this method.
        FormulaData.GuanZhi_Get(int.Parse(GuanData_RenMing.Split('@')[1]), int.Parse(GuanData_RenMing.Split('@')[2]),
                                int.Parse(GuanData_RenMing.Split('@')[3]), int.Parse(GuanData_RenMing.Split('@')[4]),
                                -1, index, true);

        FormulaData.MemberDataChangeForState(16, 1, -1, 0, index);
        // Needs a sibling named PanelA carrying XianDataPanelA; it is refreshed before this panel
        // hides itself.
        transform.parent.Find("PanelA").GetComponent<XianDataPanelA>().NewShow();
        gameObject.SetActive(false);
    }
    //官品任免
    public void SelectMemberOther(int shijiaIndex, int Memberindex)
    {
        // A shijiaIndex of 0 or more picks a group in Member_other and -100 picks Member_Hanmen;
        // any other value skips straight to granting the office.
        if (shijiaIndex >= 0)
        {
            // This uses the same level test as SelectMemberNow, but read from field 9 of the group
            // member.
            if (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) <
                int.Parse(GuanData_RenMing.Split('@')[1]) ||
                (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) <=
                 int.Parse(GuanData_RenMing.Split('@')[1]) &&
                 Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
                    }
                }

                //加好感
                float tempMind = FormulaData.RelaxChangeShiJia(
                                              Memberindex,
                                              ((TrueRandom.GetRanom(40) + 80) / 100.0f),
                                              shijiaIndex, 0);
                // The factor passed above is (roll + 80) / 100; for example, a roll of 25 gives
                // 1.05. Tip 103 replaces '@' with the name from field 2 and '$' with the returned
                // value to two decimals.
                Mainload.Tip_Show.Add(new List<string> {
                "0",AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@",
                    Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0]).Replace("$",tempMind.ToString("f2"))});
            }

            //去除原有地区的官职
            if (Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] != "0")
            {
                // For these lists the name passed to GuanZhi_Null comes from field 2, not field 4.
                string[] guanData = Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@');
                //去除官职
                FormulaData.GuanZhi_Null(int.Parse(guanData[1]), int.Parse(guanData[2]), int.Parse(guanData[3]), int.Parse(guanData[4]),
                                        Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0], 2, Memberindex);
            }
        }
        else if (shijiaIndex == -100)//寒门
        {
            // This is the same level test again, on field 9 of the Member_Hanmen entry.
            if (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) <
                int.Parse(GuanData_RenMing.Split('@')[1]) ||
                (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) <=
                 int.Parse(GuanData_RenMing.Split('@')[1]) &&
                 Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
                    }
                }

                //加好感
                float tempMind = TrueRandom.GetRanom(10) + 20;
                // The favour is a roll plus 20; for example, a roll of 7 gives 27. It is passed
                // with field 15 to YiBaiNumChange, whose result replaces field 15, and is shown as
                // "27.00".
                Mainload.Member_Hanmen[Memberindex][15] = FormulaData.YiBaiNumChange(
                                                      Mainload.Member_Hanmen[Memberindex][15], tempMind.ToString(), true);
                Mainload.Tip_Show.Add(new List<string> {
                "0",AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@",
                    Mainload.Member_Hanmen[Memberindex][2].Split('|')[0]).Replace("$",tempMind.ToString("f2"))});
            }

            //去除原有地区的官职
            if (Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] != "0")
            {
                string[] guanData = Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@');
                //去除官职
                FormulaData.GuanZhi_Null(int.Parse(guanData[1]), int.Parse(guanData[2]), int.Parse(guanData[3]), int.Parse(guanData[4]),
                                        Mainload.Member_Hanmen[Memberindex][2].Split('|')[0], 2, Memberindex);
            }
        }




        //附加官职
        FormulaData.GuanZhi_Get(int.Parse(GuanData_RenMing.Split('@')[1]), int.Parse(GuanData_RenMing.Split('@')[2]),
                                int.Parse(GuanData_RenMing.Split('@')[3]), int.Parse(GuanData_RenMing.Split('@')[4]),
                                shijiaIndex, Memberindex, true);

        // The grant above and this state change use the caller's shijiaIndex as given, including
        // -100.
        FormulaData.MemberDataChangeForState(16, 1, shijiaIndex, 0, Memberindex);
        transform.parent.Find("PanelA").GetComponent<XianDataPanelA>().NewShow();
        FormulaData.TaskOrder_AddNum(65, 1);//任命
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Deactivating the GameObject also stops a running ShowOtherClan coroutine; the next enable
    /// rebuilds the first tab.
    /// </summary>
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
