/*
 * Lets the player set the copper spend and the class of one city academy building, and upgrade its
 * level, keeping the city's shared totals in step with every edit. OnEnable reads the clicked row
 * of Mainload.BuildInto_c. Every spend or class change then goes through CostShow, whether it
 * comes from the hold-to-repeat buttons, the typed input or the dropdown. CostShow compares the
 * new values with the stored row, adds the difference to the city's entries in
 * Mainload.CityData_XueYuan_now, and writes the new values back into the row. Upgrading spends the
 * amount in CityData_now[CityID][0][9] and raises the spend cap through UpShow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_CityXueYuanPanelA : MonoBehaviour
{
    //=========================================
    private int CityID;
    /// <summary>
    /// Row index into Mainload.BuildInto_c, copied from BuildIndex_click on each enable; every read
    /// and write of the building goes through it.
    /// </summary>
    private int BuildIndex;
    /// <summary>
    /// Fixed-step counter for hold-to-repeat. It is set to 10000 while idle, so the first step of a
    /// new hold fires at once as long as Mainload.ButtonLongDownCD is at most 10000.
    /// </summary>
    private int CD_Now;
    /// <summary>
    /// Spend being edited. Between CostShow calls it equals column 7 of the row, because CostShow
    /// writes it back there.
    /// </summary>
    private int Cost_XueYuan;
    /// <summary>
    /// Upper bound for A_BT and InputA, derived from the building level in column 2 and recomputed
    /// by UpShow after each upgrade.
    /// </summary>
    private int Cost_max;
    /// <summary>
    /// Bonus that the whole current spend yields, recomputed at the end of every CostShow; a later
    /// class switch moves exactly this amount from the old class total to the new one.
    /// </summary>
    private float AddData;
    /// <summary>
    /// Selected class 0 to 3, matching the dropdown index and column 5 of the row; class c's city
    /// total sits at CityData_XueYuan_now[CityID][4 + c].
    /// </summary>
    private int Class_XueFeng;
    private int Cost_UpBuild;//升级花费
    private int PerChangeCost = 10000;//默认比值是10000铜币
    /// <summary>
    /// Per-call deltas for the four class totals at indices 4 to 7; CostShow resets them to zero
    /// before deciding which to set.
    /// </summary>
    private float WenChange;
    private float WuChange;
    private float ShangChange;
    private float YiChange;
    private int Lv_Max = 10;//最大等级
    private string BuildName;
    //=========================================
    void Awake()
    {
        //先生成学风选项
        for (int i = 0; i < AllText.Text_AllClassXueYuan.Count; i++)
        {
            // Options are added in the order of Text_AllClassXueYuan, so an option's index is the
            // class number stored in Class_XueFeng.
            Dropdown.OptionData aaaa = new Dropdown.OptionData();
            // Mainload.SetData[4] picks the language column; every text lookup in the panel uses
            // it.
            aaaa.text = AllText.Text_AllClassXueYuan[i][Mainload.SetData[4]];
            transform.Find( "AllClass").GetComponent<Dropdown>().options.Add(aaaa);
        }
    }
    //=========================================
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(UpBT);

        // Start runs after the first OnEnable, so only fixed labels are set here; per-building
        // texts are rewritten on every enable.
        initShow();
        initSize();
    }
    //=========================================
    private void OnEnable()
    {
        // The panel starts 500 units to the right and slides to x = 0 with the tween below.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnbleData();
        OnEnbleShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);//启用时使用动画到达指定为止
    }
    //=========================================
    private void FixedUpdate()
    {
        UpdateAddRemoveBT();
    }
    //=========================================
    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("UpBT").Find("Text").GetComponent<Text>().fontSize = 20;
        }
        else
        {
            transform.Find("UpBT").Find("Text").GetComponent<Text>().fontSize = 18;
        }
    }
    //=========================================
    private void initShow()
    {
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1759][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1760][Mainload.SetData[4]];
        transform.Find("CostNum").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1761][Mainload.SetData[4]];
        transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[1762][Mainload.SetData[4]];
    }
    //=========================================
    private void OnEnbleData()
    {
        CD_Now = 10000;
        // City index is the number after the first '|' in SceneID, for example "x|3" gives 3.
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        BuildIndex = Mainload.BuildIndex_click;
        // Row columns used here: 7 is the spend, 2 the level, 5 the class and 1 the building type
        // id.
        Cost_XueYuan = int.Parse(Mainload.BuildInto_c[BuildIndex][7]);
        Cost_max = FormuAct.CostMax_CityXueYuan(int.Parse(Mainload.BuildInto_c[BuildIndex][2]));
        Class_XueFeng = int.Parse(Mainload.BuildInto_c[BuildIndex][5]);
        BuildName = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_c[BuildIndex][1])][Mainload.SetData[4]].Split('|')[0];
    }
    //=========================================
    private void OnEnbleShow()
    {
        transform.Find("Title").GetComponent<Text>().text = BuildName;
        transform.Find("Wen").GetComponent<Text>().text = AllText.Text_UIA[1763][Mainload.SetData[4]].Replace("@", Mainload.CityData_XueYuan_now[CityID][0].ToString("f2"));
        transform.Find("Wu").GetComponent<Text>().text = AllText.Text_UIA[1764][Mainload.SetData[4]].Replace("@", Mainload.CityData_XueYuan_now[CityID][1].ToString("f2"));
        transform.Find("Shang").GetComponent<Text>().text = AllText.Text_UIA[1765][Mainload.SetData[4]].Replace("@", Mainload.CityData_XueYuan_now[CityID][2].ToString("f2"));
        transform.Find("Yi").GetComponent<Text>().text = AllText.Text_UIA[1766][Mainload.SetData[4]].Replace("@", Mainload.CityData_XueYuan_now[CityID][3].ToString("f2"));
        // Setting the stored class without notify keeps the dropdown from raising its change event
        // while the panel opens.
        transform.Find("AllClass").GetComponent<Dropdown>().SetValueWithoutNotify(Class_XueFeng);
        // Here the values still match the row, so CostShow changes no totals; it only sets AddData
        // and the texts, which a later class switch relies on.
        UpShow();
        CostShow();
    }
    //=========================================
    private void UpdateAddRemoveBT()
    {
        // The remove button wins if both report a long press.
        if (transform.Find("R_BT").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            // With ButtonLongDownCD 5, a held button fires on the first step and then every sixth
            // fixed step: after each fire the counter climbs from 0 to 5 before firing again.
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R_BT();
            }
        }
        else if (transform.Find("A_BT").GetComponent<ButtonLongDown>().isDownLong == true)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A_BT();
            }
        }
        else
        {
            // Releasing both buttons re-arms the immediate first fire.
            CD_Now = 10000;
        }
    }
    //================================================
    private void R_BT()
    {
        if (Cost_XueYuan > 0)
        {
            // A step of 10000 from 25000 gives 15000, 5000 and then 0; the clamp stops it going
            // negative.
            Cost_XueYuan -= PerChangeCost;
            if (Cost_XueYuan < 0)
            {
                Cost_XueYuan = 0;
            }
            CostShow();
        }
        else
        {
            // Already at zero, so only a tip is queued and nothing changes.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    //================================================
    private void A_BT()
    {
        // With Cost_max 45000, a spend of 30000 steps to 40000; since 40000 is not below 35000,
        // the next press snaps to 45000, and the press after that shows the tip.
        if (Cost_XueYuan < (Cost_max - PerChangeCost))
        {
            Cost_XueYuan += PerChangeCost;
            CostShow();
        }
        else
        {
            if (Cost_XueYuan >= (Cost_max - PerChangeCost) && Cost_XueYuan < Cost_max)
            {
                Cost_XueYuan = Cost_max;
                CostShow();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
    }
    //================================================
    private void CostShow()
    {
        // If the stored spend is 20000 and the new one 30000, Change is 10000. Because the row is
        // rewritten below, each call counts only the edit since the previous call.
        int Change = Cost_XueYuan - int.Parse(Mainload.BuildInto_c[BuildIndex][7]);//正数增加数量
        WenChange = 0;
        WuChange = 0;
        ShangChange = 0;
        YiChange = 0;
        // Spend changed: only the selected class gets a delta, the formula applied to Change,
        // which may be negative.
        if (Cost_XueYuan.ToString() != Mainload.BuildInto_c[BuildIndex][7])
        {
            if (Class_XueFeng == 0)
            {
                WenChange = FormuAct.AddData_CityXueYuan(Change);
            }
            else if (Class_XueFeng == 1)
            {
                WuChange = FormuAct.AddData_CityXueYuan(Change);
            }
            else if (Class_XueFeng == 2)
            {
                ShangChange = FormuAct.AddData_CityXueYuan(Change);
            }
            else if (Class_XueFeng == 3)
            {
                YiChange = FormuAct.AddData_CityXueYuan(Change);
            }
        }
        else
        {
            // Spend unchanged but class changed (the ChangeClass path). The old class loses the
            // full AddData and the new class gains it; with AddData 3.5 and a switch from 0 to 2,
            // WenChange is -3.5 and ShangChange is +3.5. If neither changed, every delta stays 0.
            if (Class_XueFeng.ToString() != Mainload.BuildInto_c[BuildIndex][5])
            {
                if (Mainload.BuildInto_c[BuildIndex][5] == "0")
                {
                    WenChange = -AddData;
                }
                else if (Mainload.BuildInto_c[BuildIndex][5] == "1")
                {
                    WuChange = -AddData;
                }
                else if (Mainload.BuildInto_c[BuildIndex][5] == "2")
                {
                    ShangChange = -AddData;
                }
                else if (Mainload.BuildInto_c[BuildIndex][5] == "3")
                {
                    YiChange = -AddData;
                }
                //==================================================
                if (Class_XueFeng == 0)
                {
                    WenChange = AddData;
                }
                else if (Class_XueFeng == 1)
                {
                    WuChange = AddData;
                }
                else if (Class_XueFeng == 2)
                {
                    ShangChange = AddData;
                }
                else if (Class_XueFeng == 3)
                {
                    YiChange = AddData;
                }
            }
        }
        //===========================
        Mainload.CityData_XueYuan_now[CityID][4] += WenChange;
        Mainload.CityData_XueYuan_now[CityID][5] += WuChange;
        Mainload.CityData_XueYuan_now[CityID][6] += ShangChange;
        Mainload.CityData_XueYuan_now[CityID][7] += YiChange;
        if (Mainload.CityData_XueYuan_now[CityID][4] < 0)
        {
            Mainload.CityData_XueYuan_now[CityID][4] = 0;
        }
        if (Mainload.CityData_XueYuan_now[CityID][5] < 0)
        {
            Mainload.CityData_XueYuan_now[CityID][5] = 0;
        }
        if (Mainload.CityData_XueYuan_now[CityID][6] < 0)
        {
            Mainload.CityData_XueYuan_now[CityID][6] = 0;
        }
        if (Mainload.CityData_XueYuan_now[CityID][7] < 0)
        {
            Mainload.CityData_XueYuan_now[CityID][7] = 0;
        }
        // Index 8 keeps the summed spend as a whole number, with any fraction dropped by
        // RoundToInt before Change is added; for example 50000 plus 10000 gives 60000.
        Mainload.CityData_XueYuan_now[CityID][8] = Mathf.RoundToInt(Mainload.CityData_XueYuan_now[CityID][8]) + Change;
        if (Mainload.CityData_XueYuan_now[CityID][8] < 0)
        {
            Mainload.CityData_XueYuan_now[CityID][8] = 0;
        }

        // Writing back makes the row the baseline for the next call; without it, the same
        // difference would be added again on every call.
        Mainload.BuildInto_c[BuildIndex][5] = Class_XueFeng.ToString();
        Mainload.BuildInto_c[BuildIndex][7] = Cost_XueYuan.ToString();
        // AddData is recomputed for the full new spend, so a following class switch moves the
        // right amount.
        AddData = FormuAct.AddData_CityXueYuan(Cost_XueYuan);
        //===========================
        transform.Find("CostNum").Find("Num").GetComponent<InputField>().SetTextWithoutNotify(Cost_XueYuan.ToString());
        transform.Find("AddData").GetComponent<Text>().text = AllText.Text_UIA[1755][Mainload.SetData[4]].Replace("@", AllText.Text_AllClassXueYuan[Class_XueFeng][Mainload.SetData[4]]).Replace("$", AddData.ToString("f2"));
        // A note is appended when the selected class total goes above Mainload.MaxAddPerM_XueYuan.
        if (Mainload.CityData_XueYuan_now[CityID][4 + Class_XueFeng] > Mainload.MaxAddPerM_XueYuan)
        {
            transform.Find("AddData").GetComponent<Text>().text = transform.Find("AddData").GetComponent<Text>().text + AllText.Text_UIA[1785][Mainload.SetData[4]];
        }
    }
    //===========================
    private void UpShow()//升级花费刷新显示
    {
        // Cost_max follows the current level; Cost_XueYuan is left as is.
        Cost_max = FormuAct.CostMax_CityXueYuan(int.Parse(Mainload.BuildInto_c[BuildIndex][2]));
        Cost_UpBuild = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_c[BuildIndex][1]), int.Parse(Mainload.BuildInto_c[BuildIndex][2]));
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_c[BuildIndex][2]);
        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Cost_UpBuild);
        // Below Lv_Max the upgrade button shows; at or above it only TipA shows. UpBT itself does
        // not check the level.
        if (int.Parse(Mainload.BuildInto_c[BuildIndex][2]) < Lv_Max)
        {
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("TipA").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("TipA").gameObject.SetActive(true);
        }
    }
    //===========================
    public void ChangeClass()//准备更改大类的时候
    {
        // Because of the option order built in Awake, the dropdown value is the class number.
        Class_XueFeng = transform.Find("AllClass").GetComponent<Dropdown>().value;
        CostShow();
    }
    //===========================
    public void InputA()
    {
        // Empty or negative text (a lone "-" too) gives 0, and anything above Cost_max (a number
        // past int's range too) gives Cost_max.
        if (transform.Find("CostNum").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("CostNum").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= Cost_max)
                {
                    Cost_XueYuan = inputValue;
                }
                else
                {
                    Cost_XueYuan = Cost_max;
                }
            }
            else
            {
                Cost_XueYuan = 0;
            }
        }
        else
        {
            Cost_XueYuan = 0;
        }
        // Typing 999999 with Cost_max 45000 stores 45000, and CostShow puts 45000 back into the
        // field.
        CostShow();
    }
    //===========================
    private void UpBT()
    {
        // The amount is held as a string, so it is parsed to compare and formatted again to store.
        if (int.Parse(Mainload.CityData_now[CityID][0][9]) >= Cost_UpBuild)
        {
            Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) - Cost_UpBuild).ToString();
            // The level goes up by one before BuildC_AddData is called for this row, and UpShow
            // then refreshes Cost_max and the next upgrade cost.
            Mainload.BuildInto_c[BuildIndex][2] = (int.Parse(Mainload.BuildInto_c[BuildIndex][2]) + 1).ToString();
            FormulaData.BuildC_AddData(CityID, BuildIndex, 2, false, false);
            UpShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[11][Mainload.SetData[4]] });
        }
    }
    //===========================
    private void CloseBT()
    {
        // Only the open flag in Mainload is cleared here.
        Mainload.isH_CityXueYuanPanelOpen = false;
    }
}
