/*
 * Shows a pop-up for one pending task picked elsewhere, and lets the player settle it or dismiss
 * it. Each time the panel is enabled, OnEnableData reads Mainload.TaskData_Click as "kind|index"
 * and fills TaskInfo, isEnd and isShowBT. OnEnableShow then chooses the visible children from
 * those fields, so the two must run in that order. SureBT spends coins or props and finishes the
 * task through CreateMemberEvent. CloseBT removes an ended task from its list. The panel does not
 * deactivate its own GameObject; it clears Mainload.isTaskInfoPanelOpen instead.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskInfoPanelA : MonoBehaviour {
    /// <summary>
    /// Set when someone or something the task refers to no longer resolves: a name lookup returns
    /// the string "null", or a city record starts with "-1". The panel then shows only TipA, and
    /// CloseBT removes the task.
    /// </summary>
    bool isEnd;

    private string TaskInfo;
    /// <summary>
    /// True only for yanshi event 32 and activity kinds 76 and 78, the kinds SureBT acts on;
    /// otherwise OnEnableShow hides SureBT.
    /// </summary>
    private bool isShowBT;
    /// <summary>
    /// Row position in TaskYanShi_Now or TaskHD_Now, depending on ShowID.
    /// </summary>
    private int taskindex;
    private string ShowID;//0议事，1活动
    void Start () {
        // Listeners are added once here, while OnEnable reloads the data on every reopening.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        InitShow();
    }

    private void OnEnable()
    {
        // The panel starts 500 units up and slides to y=25 over 0.3 s; OutBack overshoots slightly
        // before it settles.
        transform.localPosition = new Vector3(0, 500,0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(25, 0.3f,false).SetEase(Ease.OutBack, 1f);
    }
    void InitShow()
    {
        // Every text table is indexed in its second dimension by Mainload.SetData[4], which
        // selects the text column.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[310][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        isShowBT = false;
        // For example, "1|3" gives ShowID "1" and taskindex 3. A missing '|' or a non-numeric
        // index makes this throw.
        taskindex =int.Parse( Mainload.TaskData_Click.Split('|')[1]);
        ShowID = Mainload.TaskData_Click.Split('|')[0];
        // isShowBT is cleared above and isEnd at the start of each branch, because the component
        // keeps its values between openings.
        if (ShowID == "0")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[311][Mainload.SetData[4]];
            isEnd = false;
            // Field 0 of a yanshi row is the event id. Fields 1 and 2 are '@'-separated records,
            // with a shijia index in part 0 and a member key in part 2.
            int eventId = int.Parse(Mainload.TaskYanShi_Now[taskindex][0]);
            if (eventId == 32)
            {
                // Only event 32 relabels and shows SureBT. Part 1 of its field 2 is also the coin
                // amount that SureBT checks.
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1337][Mainload.SetData[4]];
                isShowBT = true;
                int shijiaIndex = int.Parse(Mainload.TaskYanShi_Now[taskindex][1].Split('@')[0]);
                string memKey = Mainload.TaskYanShi_Now[taskindex][1].Split('@')[2];
                string PartName = FormulaData.GetShijiaName(shijiaIndex);
                // The first entry of the returned array is the literal "null" when the member
                // can't be found, and that ends the task.
                string MemName = FormulaData.GetMemberName_MemberIndex(shijiaIndex,memKey)[0];
                if (MemName == "null")
                {
                    isEnd = true;
                }
                // Part 1 of the template, after the first '|', has placeholders: '@' takes the
                // family name, '$' the member name and '^' the coin amount.
                TaskInfo = AllText.Text_AllShijiaEvent_Auto[eventId][Mainload.SetData[4]].Split('|')[1].Replace("@", PartName).Replace("$", MemName).Replace("^", Mainload.TaskYanShi_Now[taskindex][2].Split('@')[1]);
            }
            else if (eventId == 47)
            {
                // Events 47 to 51 take the member from field 2, not field 1.
                int shijiaIndex = int.Parse(Mainload.TaskYanShi_Now[taskindex][2].Split('@')[0]);
                string memKey = Mainload.TaskYanShi_Now[taskindex][2].Split('@')[2];
                string PartName = FormulaData.GetShijiaName(shijiaIndex);
                string MemName = FormulaData.GetMemberName_MemberIndex(shijiaIndex, memKey)[0];
                if (MemName == "null")
                {
                    isEnd = true;
                }
                TaskInfo = AllText.Text_AllShijiaEvent_Auto[eventId][Mainload.SetData[4]].Split('|')[1].Replace("@", PartName).Replace("$", MemName);
            }
            else if (eventId == 48 || eventId == 49 || eventId == 50|| eventId == 51)
            {
                int shijiaIndex = int.Parse(Mainload.TaskYanShi_Now[taskindex][2].Split('@')[0]);
                string memKey = Mainload.TaskYanShi_Now[taskindex][2].Split('@')[2];
                string MemName = FormulaData.GetMemberName_MemberIndex(shijiaIndex, memKey)[0];
                if (MemName == "null")
                {
                    isEnd = true;
                }
                if (eventId == 51)
                {
                    // For event 51, part 3 is itself '^'-separated into a task index, a second
                    // shijia index and a second member key. For example, "7^2^k" gives TaskIDX 7,
                    // ShijiaIndex_B 2 and memKey_B "k".
                    int ShijiaIndex_B = int.Parse(Mainload.TaskYanShi_Now[taskindex][2].Split('@')[3].Split('^')[1]);
                    int TaskIDX = int.Parse(Mainload.TaskYanShi_Now[taskindex][2].Split('@')[3].Split('^')[0]);
                    string memKey_B = Mainload.TaskYanShi_Now[taskindex][2].Split('@')[3].Split('^')[2];
                    string MemName_B = FormulaData.GetMemberName_MemberIndex(ShijiaIndex_B, memKey_B)[0];
                    if (MemName_B == "null")
                    {
                        isEnd = true;
                    }
                    // The inner member-event text is filled first. It goes into '^' last, after
                    // the outer '@' and '$' are replaced, so those replacements never touch it.
                    string TaskIDinfo = AllText.Text_AllMemberEvent[TaskIDX][Mainload.SetData[4]].Split('|')[0].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_B)).Replace("$", MemName_B);
                    TaskInfo = AllText.Text_AllShijiaEvent_Auto[eventId][Mainload.SetData[4]].Split('|')[1].Replace("@", FormulaData.GetShijiaName(shijiaIndex)).Replace("$", MemName).Replace("^", TaskIDinfo);
                }
                else
                {
                    // For events 48 to 50, part 3 is a plain index, and the member-event text is
                    // inserted without substitution.
                    int TaskIDX = int.Parse(Mainload.TaskYanShi_Now[taskindex][2].Split('@')[3]);
                    string TaskIDinfo = AllText.Text_AllMemberEvent[TaskIDX][Mainload.SetData[4]].Split('|')[0];
                    TaskInfo = AllText.Text_AllShijiaEvent_Auto[eventId][Mainload.SetData[4]].Split('|')[1].Replace("@", FormulaData.GetShijiaName(shijiaIndex)).Replace("$", MemName).Replace("^", TaskIDinfo);
                }

            }
            else if (eventId ==75)
            {
                // Event 75 has two members: A comes from field 1 and B from field 2. The family
                // name comes from B, '$' takes B's name and '^' takes A's name.
                int shijiaIndexA = int.Parse(Mainload.TaskYanShi_Now[taskindex][1].Split('@')[0]);
                string memKeyA = Mainload.TaskYanShi_Now[taskindex][1].Split('@')[2];
                int shijiaIndexB = int.Parse(Mainload.TaskYanShi_Now[taskindex][2].Split('@')[0]);
                string memKeyB = Mainload.TaskYanShi_Now[taskindex][2].Split('@')[2];
                string PartName = FormulaData.GetShijiaName(shijiaIndexB);
                string MemName1 = FormulaData.GetMemberName_MemberIndex(shijiaIndexB, memKeyB)[0];
                string MemName2 = FormulaData.GetMemberName_MemberIndex(shijiaIndexA, memKeyA)[0];
                // The task ends if either member is missing.
                if (MemName1 == "null"|| MemName2 == "null")
                {
                    isEnd = true;
                }
                TaskInfo = AllText.Text_AllShijiaEvent_Auto[eventId][Mainload.SetData[4]].Split('|')[1].Replace("@", PartName).Replace("^", MemName2).Replace("$", MemName1);
            }
        }
        else if (ShowID == "1")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[312][Mainload.SetData[4]];
            isEnd = false;
            string extraText = "null";
            // Field 0 of an activity row is its kind, and field 1 is a '|'-separated pair. For
            // kinds 86 and 87 the pair is a city index and a slot. Slot -1 means the city itself,
            // read from CityData_now[city][0][0]; any other slot is read from row slot+1, column
            // 5.
            if (Mainload.TaskHD_Now[taskindex][0] == "86" || Mainload.TaskHD_Now[taskindex][0] == "87")
            {
                int cityIndex = int.Parse(Mainload.TaskHD_Now[taskindex][1].Split('|')[0]);
                int slotIndex = int.Parse(Mainload.TaskHD_Now[taskindex][1].Split('|')[1]);
                if (slotIndex == -1)
                {
                    if (Mainload.CityData_now[cityIndex][0][0].Split('|')[0] == "-1")
                    {
                        isEnd = true;
                    }
                    else
                    {
                        // The city's own name is the text before '~'.
                        extraText = AllText.Text_City[cityIndex][Mainload.SetData[4]].Split('~')[0];
                    }

                }
                else
                {
                    if (Mainload.CityData_now[cityIndex][slotIndex + 1][5].Split('|')[0] == "-1")
                    {
                        isEnd = true;
                    }
                    else
                    {
                        // Slot names follow the '~' as a '|' list, so slot 2 takes the third
                        // entry.
                        extraText = AllText.Text_City[cityIndex][Mainload.SetData[4]].Split('~')[1].Split('|')[slotIndex];
                    }
                }
            }
            else if(Mainload.TaskHD_Now[taskindex][0] == "76")
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1336][Mainload.SetData[4]];
                isShowBT = true;
                // For kind 76 the pair is a prop id and a count: '$' takes the prop's name and '@'
                // takes the count.
                extraText = AllText.Text_UIA[1335][Mainload.SetData[4]].Replace("$", AllText.Text_AllProp[int.Parse(Mainload.TaskHD_Now[taskindex][1].Split('|')[0])][Mainload.SetData[4]]).Replace("@", Mainload.TaskHD_Now[taskindex][1].Split('|')[1]);
            }
            else if (Mainload.TaskHD_Now[taskindex][0] == "78")
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1336][Mainload.SetData[4]];
                isShowBT = true;
                // For kind 78, field 1 is the coin amount, shown as it is.
                extraText = Mainload.TaskHD_Now[taskindex][1];
            }
            // extraText stays "null" for kinds not handled above, and it fills '^' in that kind's
            // template.
            TaskInfo = AllText.Text_AllShijiaEvent_Auto[int.Parse(Mainload.TaskHD_Now[taskindex][0])][Mainload.SetData[4]].Split('|')[1].Replace("^", extraText);
        }
    }
    void OnEnableShow()
    {
        // Info and SureBT appear only for live tasks. An ended task shows only the TipA text set
        // in OnEnableData.
        if (!isEnd)
        {
            transform.Find("TipA").gameObject.SetActive(false);
            transform.Find("Info").gameObject.SetActive(true);
            transform.Find("Info").GetComponent<Text>().text = TaskInfo;
            transform.Find("SureBT").gameObject.SetActive(isShowBT);
        }
        else
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("Info").gameObject.SetActive(false);
            transform.Find("SureBT").gameObject.SetActive(false);
        }
    }
    void SureBT()
    {
        if (ShowID == "0")
        {
            if (Mainload.TaskYanShi_Now[taskindex][0] == "32")
            {                
                // The amount is parsed as a float for the comparison. FinishTask_Yanshi gets the
                // member key from field 1 and the raw amount string.
                float NeedCoins = float.Parse(Mainload.TaskYanShi_Now[taskindex][2].Split('@')[1]);
                if (FormulaData.GetCoinsNum() >= NeedCoins)
                {
                    CreateMemberEvent.FinishTask_Yanshi("32", Mainload.TaskYanShi_Now[taskindex][1].Split('@')[2], "null", Mainload.TaskYanShi_Now[taskindex][2].Split('@')[1]);
                    Mainload.isTaskInfoPanelOpen = false;
                }
                else
                {
                    // When coins are short, a tip entry {"1", message} is queued and the panel
                    // stays open.
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                }
            }
        }
        else if (ShowID == "1")
        {
            if (Mainload.TaskHD_Now[taskindex][0] == "76")
            {
                bool HaveProp = false;
                string needPropId = Mainload.TaskHD_Now[taskindex][1].Split('|')[0];
                int needPropCount = int.Parse(Mainload.TaskHD_Now[taskindex][1].Split('|')[1]);
                // Finds the first held prop with the needed id. The loop stops at that row whether
                // or not enough are held, so HaveProp stays false when the count falls short.
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (needPropId == Mainload.Prop_have[i][0])
                    {

                        if (int.Parse(Mainload.Prop_have[i][1]) >= needPropCount)
                        {
                            HaveProp = true;
                            // For example, holding 5 and needing 3 leaves 2; needing 5 leaves 0,
                            // and the row is removed. The break right after means the shifted list
                            // is not walked further.
                            Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - needPropCount).ToString();
                            if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                            {
                                Mainload.Prop_have.RemoveAt(i);
                            }
                            // The spent count is added to FamilyData[5].
                            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5])+needPropCount).ToString();
                            CreateMemberEvent.FinishTask_HD("76", Mainload.TaskHD_Now[taskindex][1]);
                            Mainload.isTaskInfoPanelOpen = false;
                            break;
                        }
                        else
                        {
                            break;
                        }

                    }
                }
                if (!HaveProp)
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
                }
            }
            else if (Mainload.TaskHD_Now[taskindex][0] == "78")
            {
                // For kind 78 the amount is parsed as an int. It is taken off through ChangeCoins
                // with a negative value, and then the task is finished.
                if (int.Parse(Mainload.TaskHD_Now[taskindex][1]) <= FormulaData.GetCoinsNum())
                {
                    FormulaData.ChangeCoins(-(int.Parse(Mainload.TaskHD_Now[taskindex][1])));
                    CreateMemberEvent.FinishTask_HD("78", Mainload.TaskHD_Now[taskindex][1]);
                    Mainload.isTaskInfoPanelOpen = false;
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                }
            }
        }
    }
    void CloseBT()
    {
        // Only ended tasks are removed on close; live tasks stay in their list. The index is read
        // again from TaskData_Click, which still gives the value loaded at enable time.
        if (isEnd)
        {
            if (Mainload.TaskData_Click.Split('|')[0] == "0")
            {
                Mainload.TaskYanShi_Now.RemoveAt(int.Parse(Mainload.TaskData_Click.Split('|')[1]));
            }
            if (Mainload.TaskData_Click.Split('|')[0] == "1")
            {
                Mainload.TaskHD_Now.RemoveAt(int.Parse(Mainload.TaskData_Click.Split('|')[1]));
            }
        }
        Mainload.isTaskInfoPanelOpen = false;
    }
}
