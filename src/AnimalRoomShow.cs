/*
 * Runs a building that reserves NeedNonghuNum from the shared Mainload.LastNonghuNum_Open[1] pool,
 * accrues two products by elapsed game months and lets the player collect them with two buttons.
 * Its persistent state lives in its row of Mainload.BuildInto_z, found by the parent's sibling
 * index: [7] and [11] hold pending counts, [8] the "year|month" the output clock started, and [9]
 * the assigned flag. FixedUpdate retries the reservation through AnPaiNongHuAuto and calls
 * UpdateShow when the month changes. The button handlers move counts into Mainload.Prop_have and
 * reset MonthLast so the next step recomputes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AnimalRoomShow : MonoBehaviour
{
    /// <summary>
    /// This amount is held out of the pool while the building is assigned. It is read from part [3]
    /// of the class data, after its '@'.
    /// </summary>
    float NeedNonghuNum;
    int SceneIndex;
    int NongZindex;
    int BuildClassID;
    /// <summary>
    /// Months per output cycle, so UpdateShow grants one batch for each full 12 months elapsed.
    /// </summary>
    int GetPropTimeCD = 12;
    /// <summary>
    /// Month seen on the last step. Setting it to -1 forces UpdateShow on the next FixedUpdate.
    /// </summary>
    int MonthLast;
    int UpdateCD_Max = 60;
    /// <summary>
    /// Each list holds the product ID in [0] and the pending count as a string in [1], copied from
    /// BuildInto_z field [7] for A and [11] for B.
    /// </summary>
    List<string> Prop_OutA;
    List<string> Prop_OutB;
    int UpdateCD_now;
    GameObject _NoManTip;
    GameObject _GetPropBTA;
    GameObject _GetPropBTB;
    /// <summary>
    /// These objects are cached in Awake because UpdateShowB toggles them, and InitData already
    /// reaches UpdateShowB from Start.
    /// </summary>
    void Awake() {
        _NoManTip = transform.Find("UIBT").Find("NoManTip").gameObject;
        _GetPropBTA = transform.Find("UIBT").Find("GetPropBTA").gameObject;
        _GetPropBTB = transform.Find("UIBT").Find("GetPropBTB").gameObject;
    }
    void Start()
    {
        transform.Find("UIBT").Find("GetPropBTA").GetComponent<Button>().onClick.AddListener(GetPropBTA);
        transform.Find("UIBT").Find("GetPropBTB").GetComponent<Button>().onClick.AddListener(GetPropBTB);
        // InitData must run before any FixedUpdate because it fills Prop_OutA/B, NeedNonghuNum and
        // the scene indices. Its call to AnPaiNongHuAuto(0) also sets the buttons.
        InitSize();
        InitData();
        InitShow();
    }
    void FixedUpdate() {
        UpdateData();
        // Output is recomputed only when Mainload.Time_now[1] changes or after MonthLast has been
        // set to -1.
        if (MonthLast != Mainload.Time_now[1])
        {
            MonthLast = Mainload.Time_now[1];
            UpdateShow();
        }
    }
    void InitData() {
        // A random starting count staggers the first AnPaiNongHuAuto(1) call across instances.
        UpdateCD_now = TrueRandom.GetRanom(UpdateCD_Max);
        MonthLast = -1;
        // SceneID is split on '|', and parts [1] and [2] index Mainload.NongZ_now.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        NongZindex = int.Parse(Mainload.SceneID.Split('|')[2]);
        BuildClassID = int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][1]);
        // Part [3] of the class data splits on '|'. Part [2] has the form "idA~valueA@idB~valueB",
        // and the text after '@' in part [3] is the amount to reserve.
        NeedNonghuNum = float.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[3].Split('@')[1]);
        Prop_OutA = new List<string>() { Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[0], Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] };
        Prop_OutB = new List<string>() { Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[1].Split('~')[0], Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11] };
        // Field [9] of "0" means not assigned, and any other value restores the assigned flag on
        // the parent's PerBuildScene.
        if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] == "0")
        {
            transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
        }
        else {
            transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
        }
        AnPaiNongHuAuto(0);
    }
    void InitShow() {
        // SetData[4] selects the column in the AllText tables, here and in each tip below.
        transform.Find("UIBT").Find("NoManTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1219][Mainload.SetData[4]];
    }
    void InitSize() {
        // The tip is 1.2 units wide when SetData[4] is 0 and 1.5 otherwise.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta = new Vector2(1.2f, 0.4f);
        }
        else {
            transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta = new Vector2(1.5f, 0.4f);
        }
    }
    void UpdateData() {
        // The counter is not reset once it reaches UpdateCD_Max, so from then on
        // AnPaiNongHuAuto(1) runs on every physics step.
        if (UpdateCD_now < UpdateCD_Max)
        {
            UpdateCD_now += 1;
        }
        else {
            AnPaiNongHuAuto(1);
        }
    }
    void UpdateShowB() {
        // While the edit, build or ShiFei mode is on, the tip and both buttons are hidden.
        if (Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode)
        {
            if (_NoManTip.activeSelf)
            {
                _NoManTip.SetActive(false);
            }
            if (_GetPropBTA.activeSelf)
            {
                _GetPropBTA.SetActive(false);
            }
            if (_GetPropBTB.activeSelf)
            {
                _GetPropBTB.SetActive(false);
            }
        }
        else {
            // NoManTip is shown exactly when the building is not assigned, and SetActive runs only
            // when the state differs.
            if (_NoManTip.activeSelf == transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                _NoManTip.SetActive(!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu);
            }
            // A button shows while its pending count is above zero. For example, "3" shows button
            // A and "0" hides it.
            if (int.Parse(Prop_OutA[1]) > 0)
            {
                if (!_GetPropBTA.activeSelf)
                {
                    _GetPropBTA.SetActive(true);
                }
            }
            else {
                if (_GetPropBTA.activeSelf)
                {
                    _GetPropBTA.SetActive(false);
                }
            }
            if (int.Parse(Prop_OutB[1]) > 0)
            {
                if (!_GetPropBTB.activeSelf)
                {
                    _GetPropBTB.SetActive(true);
                }
            }
            else
            {
                if (_GetPropBTB.activeSelf)
                {
                    _GetPropBTB.SetActive(false);
                }
            }
        }
        // With isAutoJiaoZuThisNongZ set, pending output is discarded. Both counts become "0" and
        // the clock restarts at NongZ_now[..][25]|12, the same start that UpdateShow's reset path
        // uses.
        if (Mainload.isAutoJiaoZuThisNongZ)
        {
            if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] != "0" || Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11] != "0")
            {
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11] = "0";
                Prop_OutA[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
                Prop_OutB[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11];
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[SceneIndex][NongZindex][25] + "|12";
                _GetPropBTA.SetActive(false);
                _GetPropBTB.SetActive(false);
            }
        }
    }
    /// <summary>
    /// id 0 is the load check: an assigned building re-reserves its amount, or is unassigned if the
    /// pool is short. id 1 is the periodic retry: an unassigned building reserves when the pool has
    /// enough, and an assigned one gives its amount back once the pool is below 0. Whenever the
    /// building is or becomes unassigned, field [8] is stamped with the current year|month, so
    /// unassigned months earn nothing. An assignment by id 1 also stamps, so output counts from
    /// that month.
    /// </summary>
    void AnPaiNongHuAuto(int id) {
        if (id == 0)
        {
            if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                if (Mainload.LastNonghuNum_Open[1] >= NeedNonghuNum)
                {
                    Mainload.LastNonghuNum_Open[1] -= NeedNonghuNum;
                }
                else
                {
                    transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "0";
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
                }
            }
            else {
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
            }
        }
        else if (id == 1) {
            if (!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                if (Mainload.LastNonghuNum_Open[1] >= NeedNonghuNum)
                {
                    Mainload.LastNonghuNum_Open[1] -= NeedNonghuNum;
                    transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "1";
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
                }
                else {
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
                }
            }
            else if (Mainload.LastNonghuNum_Open[1] < 0) {
                Mainload.LastNonghuNum_Open[1] += NeedNonghuNum;
                transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "0";
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
            }
        }
        // Runs after either id so the tip and buttons match the new flag.
        UpdateShowB();
    }
    void UpdateShow() {
        // Field [8] holds "year|month", and MonthCD counts whole months from it to
        // Mainload.Time_now.
        string[] LastJiaoA_Time = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8].Split('|');
        int MonthCD = 0;
        List<string> JiaoA_StartTime = new List<string>() { LastJiaoA_Time[0], LastJiaoA_Time[1]};
        // A start year later than NongZ_now[..][25] is kept. Otherwise the clock moves to that
        // year's month 12: with [25] = 2 and a time of 4|3, MonthCD = (4-2)*12 + (3-12) = 15.
        if (int.Parse(LastJiaoA_Time[0]) > int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))
        {
            MonthCD = (Mainload.Time_now[0] - int.Parse(LastJiaoA_Time[0])) * 12 + (Mainload.Time_now[1] - int.Parse(LastJiaoA_Time[1]));
        }
        else {
            JiaoA_StartTime = new List<string>() { Mainload.NongZ_now[SceneIndex][NongZindex][25], "12" };
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[SceneIndex][NongZindex][25] + "|12";
            MonthCD = (Mainload.Time_now[0] - int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25])) * 12 + (Mainload.Time_now[1] - 12);
        }
        if (MonthCD >= GetPropTimeCD)
        {
            // Example: a start of 3|5 and a time of 4|8 give MonthCD 15, so addNum = 1. Then
            // year_Add = floor((5+12-1)/12) = 1 and month_after = 17 % 12 = 5, which moves the
            // clock to 4|5 and keeps the 3 extra months for later.
            int addNum = Mathf.FloorToInt((float)MonthCD / (float)GetPropTimeCD);
            // Each batch adds FormulaData.NongZAniamalOut of the value after '~', NongZ_now[..][3]
            // and field [2]. The line for B uses the second '@' part and field [11].
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]) + addNum * FormulaData.NongZAniamalOut(int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][3]), int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][2]))).ToString();
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11]) + addNum * FormulaData.NongZAniamalOut(int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[1].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][3]), int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][2]))).ToString();
            Prop_OutA[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
            Prop_OutB[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11];
            int year_Add = Mathf.FloorToInt((int.Parse(JiaoA_StartTime[1]) + addNum * GetPropTimeCD - 1)/12.0f);
            int month_after = (int.Parse(JiaoA_StartTime[1]) + addNum * GetPropTimeCD) % 12;
            // A remainder of 0 means month 12. A start of 3|12 plus 12 months gives year_Add =
            // floor(23/12) = 1 and month 12, so the result is 4|12.
            if (month_after == 0)
            {
                month_after = 12;
            }
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = (int.Parse(JiaoA_StartTime[0]) + year_Add).ToString() + "|" + month_after.ToString();
        }
        else
        {
            // If the stored start was replaced by the reset above, pending counts are cleared
            // before the list copies are refreshed.
            if (int.Parse(LastJiaoA_Time[0]) <= int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))
            {
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11] = "0";
            }
            Prop_OutA[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
            Prop_OutB[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11];
        }
    }
    /// <summary>
    /// Moves pending product A into Mainload.Prop_have, capped by Mainload.FamilyData[5]. If the
    /// count fits, all of it moves; otherwise only FamilyData[5] units move and the rest stays in
    /// field [7]. Example: 10 pending with a cap of 4 adds 4, leaves 6 and sets FamilyData[5] to
    /// "0".
    /// </summary>
    void GetPropBTA() {
        int GetUseNum = 0;
        if (int.Parse(Prop_OutA[1]) <= int.Parse(Mainload.FamilyData[5]))
        {
            bool ishave = false;
            // The count is added to an existing Prop_have entry with the same ID, or a new [id,
            // count] entry is appended.
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == Prop_OutA[0])
                {
                    ishave = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Prop_OutA[1])).ToString();
                    break;
                }
            }
            if (!ishave)
            {
                Mainload.Prop_have.Add(new List<string>() { Prop_OutA[0], Prop_OutA[1] });
            }
            GetUseNum = int.Parse(Prop_OutA[1]);
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(Prop_OutA[1])).ToString();
            // "@ +$" becomes the product's name in the chosen text column, then " +" and the
            // count, such as "name +5".
            Mainload.Tip_Show.Add(new List<string>() { "0", "@ +$".Replace("@", AllText.Text_AllProp[int.Parse(Prop_OutA[0])][Mainload.SetData[4]]).Replace("$", Prop_OutA[1]) });
        }
        else {
            if (int.Parse(Mainload.FamilyData[5]) > 0)
            {
                bool ishave = false;
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == Prop_OutA[0])
                    {
                        ishave = true;
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Mainload.FamilyData[5])).ToString();
                        break;
                    }
                }
                if (!ishave)
                {
                    Mainload.Prop_have.Add(new List<string>() { Prop_OutA[0], Mainload.FamilyData[5] });
                }
                GetUseNum = int.Parse(Mainload.FamilyData[5]);
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]) - int.Parse(Mainload.FamilyData[5])).ToString();
                Mainload.Tip_Show.Add(new List<string>() { "0", "@ +$".Replace("@", AllText.Text_AllProp[int.Parse(Prop_OutA[0])][Mainload.SetData[4]]).Replace("$", Mainload.FamilyData[5]) });
                Mainload.FamilyData[5] = "0";
            }
            // This second tip is added whenever the count does not fit, even when FamilyData[5]
            // was already 0 and nothing moved.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
        }
        Prop_OutA[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
        // Resetting MonthLast makes the next FixedUpdate run UpdateShow again.
        MonthLast = -1;
        if (GetUseNum > 0)
        {
            // Field [14] is a '|' list of '@' records. The record whose field 0 equals the product
            // ID gets GetUseNum added to its field 5 and keeps only fields 0 to 5, and the list is
            // rebuilt in order.
            string[] HaveA = Mainload.NongZ_now[SceneIndex][NongZindex][14].Split('|');
            // "null" marks that no record has been appended yet, so the first one gets no leading
            // '|'.
            string TempZ = "null";
            for (int i = 0; i < HaveA.Length; i++)
            {
                if (HaveA[i].Split('@')[0] == Prop_OutA[0])
                {
                    HaveA[i] = HaveA[i].Split('@')[0] + "@" + HaveA[i].Split('@')[1] + "@" + HaveA[i].Split('@')[2] + "@" + HaveA[i].Split('@')[3] + "@" + HaveA[i].Split('@')[4] + "@" + (int.Parse(HaveA[i].Split('@')[5]) + GetUseNum).ToString();
                    if (TempZ == "null")
                    {
                        TempZ = HaveA[i];
                    }
                    else {
                        TempZ = TempZ + "|" + HaveA[i];
                    }
                }
                else
                {
                    if (TempZ == "null")
                    {
                        TempZ = HaveA[i];
                    }
                    else {
                        TempZ = TempZ + "|" + HaveA[i];
                    }
                }
            }
            Mainload.NongZ_now[SceneIndex][NongZindex][14] = TempZ;
        }
    }
    /// <summary>
    /// Works like GetPropBTA for product B, using Prop_OutB and field [11] instead of field [7].
    /// </summary>
    void GetPropBTB() {
        int GetUseNum = 0;
        if (int.Parse(Prop_OutB[1]) <= int.Parse(Mainload.FamilyData[5]))
        {
            bool ishave = false;
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == Prop_OutB[0])
                {
                    ishave = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Prop_OutB[1])).ToString();
                    break;
                }
            }
            if (!ishave)
            {
                Mainload.Prop_have.Add(new List<string>() { Prop_OutB[0], Prop_OutB[1] });
            }
            GetUseNum = int.Parse(Prop_OutB[1]);
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11] = "0";
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(Prop_OutB[1])).ToString();
            Mainload.Tip_Show.Add(new List<string>() { "0", "@ +$".Replace("@", AllText.Text_AllProp[int.Parse(Prop_OutB[0])][Mainload.SetData[4]]).Replace("$", Prop_OutB[1]) });
        }
        else {
            if (int.Parse(Mainload.FamilyData[5]) > 0)
            {
                bool ishave = false;
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == Prop_OutB[0])
                    {
                        ishave = true;
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Mainload.FamilyData[5])).ToString();
                        break;
                    }
                }
                if (!ishave)
                {
                    Mainload.Prop_have.Add(new List<string>() { Prop_OutB[0], Mainload.FamilyData[5] });
                }
                GetUseNum = int.Parse(Mainload.FamilyData[5]);
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11]) - int.Parse(Mainload.FamilyData[5])).ToString();
                Mainload.Tip_Show.Add(new List<string>() { "0", "@ +$".Replace("@", AllText.Text_AllProp[int.Parse(Prop_OutB[0])][Mainload.SetData[4]]).Replace("$", Mainload.FamilyData[5]) });
                Mainload.FamilyData[5] = "0";
            }
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
        }
        Prop_OutB[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][11];
        MonthLast = -1;
        if (GetUseNum > 0)
        {
            string[] HaveA = Mainload.NongZ_now[SceneIndex][NongZindex][14].Split('|');
            string TempZ = "null";
            for (int i = 0; i < HaveA.Length; i++)
            {
                if (HaveA[i].Split('@')[0] == Prop_OutB[0])
                {
                    HaveA[i] = HaveA[i].Split('@')[0] + "@" + HaveA[i].Split('@')[1] + "@" + HaveA[i].Split('@')[2] + "@" + HaveA[i].Split('@')[3] + "@" + HaveA[i].Split('@')[4] + "@" + (int.Parse(HaveA[i].Split('@')[5]) + GetUseNum).ToString();
                    if (TempZ == "null")
                    {
                        TempZ = HaveA[i];
                    }
                    else {
                        TempZ = TempZ + "|" + HaveA[i];
                    }
                }
                else
                {
                    if (TempZ == "null")
                    {
                        TempZ = HaveA[i];
                    }
                    else {
                        TempZ = TempZ + "|" + HaveA[i];
                    }
                }
            }
            Mainload.NongZ_now[SceneIndex][NongZindex][14] = TempZ;
        }
    }
    /// <summary>
    /// Returns the reserved amount to the pool only when the building is assigned, and leaves the
    /// flag and field [9] unchanged.
    /// </summary>
    void BackNongHu()
    {
        if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
        {
            Mainload.LastNonghuNum_Open[1] += NeedNonghuNum;
        }
    }
}
