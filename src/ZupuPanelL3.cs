/*
 * Edits one member's coin-and-Shijia assignment and writes it back as a '|'-separated record. On
 * each enable it rebuilds the Shijia dropdown from Mainload.ShiJia_Now and reads isSelected from
 * the parent ZupuPanelL. When isSelected is set, it loads the coins and index from the clicked
 * member's record: Member_now field 41, or Member_qu field 32, depending on the ShowID of the
 * sibling PanelJ. The typed field, the hold-to-repeat buttons and the dropdown all change CoinsNum
 * or ShijiaIndex and then refresh the confirm label. SureBT validates the values, stores
 * "3|coins|index" or clears the record with "-1|0|0", refreshes the member panel and returns to
 * PanelJ.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZupuPanelL3 : MonoBehaviour
{
    /// <summary>
    /// Copied from the parent ZupuPanelL on every enable. True means the record already holds an
    /// assignment, so confirming either clears it or replaces it.
    /// </summary>
    private bool isSelected;
    private int CoinsNum;
    /// <summary>
    /// CoinsNum_Last and ShijiaIndex_last keep the values loaded on enable. They are set only when
    /// isSelected and compared only in that case, to tell an unchanged assignment from an edited
    /// one.
    /// </summary>
    private int CoinsNum_Last;
    private int ShijiaIndex;
    private int ShijiaIndex_last;
    /// <summary>
    /// Counts FixedUpdate ticks between repeats of a held button, and sits at 10000 while nothing
    /// is held.
    /// </summary>
    private int CD_now;
    /// <summary>
    /// Reset to -1 on each enable as a one-shot flag, so the first rejected dropdown pick after
    /// that is reverted without a tip.
    /// </summary>
    private int InitVule;
    private int NumMax = 100000;
    private int PerNum = 10000;
    // Start is called before the first frame update
    void Start()
    {
        // Unity runs OnEnable before Start on the first activation, so the first data load happens
        // before this listener exists. The texts and sizes set here are applied once, not on every
        // enable.
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
        InitSize();
    }
    private void OnEnable()
    {
        // Data must load first, because OnEnableShow reads the isSelected, CoinsNum and
        // ShijiaIndex that OnEnableData sets.
        OnEnableData();
        OnEnableShow();
    }


    private void FixedUpdate()
    {
        // Polled on the fixed timestep, so the repeat rate of a held button is counted in
        // fixed-update ticks.
        AddRemoveBT();
    }

    //----------------------------------------------菜单按钮-----------------------------------------------------------
    private void InitShow()
    {
        // The Info template has its "@" replaced by the text before the first '|' of duty entry 3.
        // Mainload.SetData[4] picks the column of every text table used here.
        this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[3][Mainload.SetData[4]].Split('|')[0]);
        this.transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1266][Mainload.SetData[4]];
        this.transform.Find("Shijia").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1268][Mainload.SetData[4]];
    }

    private void InitSize()
    {
        // A SetData[4] of 0 gives the four labels 18-point text; any other value gives 16.
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("Info").GetComponent<Text>().fontSize = 18;
            this.transform.Find("State").GetComponent<Text>().fontSize = 18;
            this.transform.Find("Coins").Find("Tip").GetComponent<Text>().fontSize = 18;
            this.transform.Find("Shijia").Find("Tip").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("Info").GetComponent<Text>().fontSize = 16;
            this.transform.Find("State").GetComponent<Text>().fontSize = 16;
            this.transform.Find("Coins").Find("Tip").GetComponent<Text>().fontSize = 16;
            this.transform.Find("Shijia").Find("Tip").GetComponent<Text>().fontSize = 16;
        }
    }

    private void OnEnableData()
    {
        // Options are rebuilt from scratch, one per ShiJia_Now entry in the same order. An
        // option's position therefore equals its ShiJia_Now index and is stored directly as
        // ShijiaIndex.
        this.transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            Dropdown.OptionData op = new Dropdown.OptionData();
            // Entries whose first field is "0" are drawn opaque white, and all others at reduced
            // alpha. The dimmed ones are exactly the entries ClassSelect and SureBT refuse.
            if (Mainload.ShiJia_Now[i][0] == "0")
            {
                op.text = "<color=#ffffffff>" + FormulaData.GetShijiaName(i, false) + "</color>";
            }
            else
            {
                op.text = "<color=#ffffff88>" + FormulaData.GetShijiaName(i, false) + "</color>";
            }
            this.transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().options.Add(op);
        }
        InitVule = -1;
        this.transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().value = InitVule;
        isSelected = this.transform.parent.GetComponent<ZupuPanelL>().isSelected;
        // Both values reset to 0 on every enable, so an unselected member starts with no coins and
        // the first Shijia entry.
        CoinsNum = 0;
        ShijiaIndex = 0;
        if (isSelected)
        {
            if (this.transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
            {
                // The record is split on '|': field 1 is the coin amount and field 2 the Shijia
                // index, so "3|20000|2" loads 20000 and 2. int.Parse throws if either field is
                // missing or not numeric.
                CoinsNum = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1]);
                ShijiaIndex = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[2]);
            }
            else
            {
                CoinsNum = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1]);
                ShijiaIndex = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[2]);
            }
            CoinsNum_Last = CoinsNum;
            ShijiaIndex_last = ShijiaIndex;
        }
    }
    private void OnEnableShow()
    {
        if (isSelected)
        {
            // Selected members get state text 1264 and confirm label 33; unselected ones get 1265
            // and 34, and BTShow never changes the latter afterwards.
            this.transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1264][Mainload.SetData[4]];
            this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        }
        else
        {
            this.transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1265][Mainload.SetData[4]];
            this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        }
        CoinsShow();
        ShijiaShow();
    }
    private void BTShow()
    {
        if (isSelected)
        {
            // Unchanged values or zero coins mean confirming will clear the assignment, so label
            // 33 is shown; any other edit shows 1300 for a replacement. For example, loaded
            // 20000/2 and edited to 30000/2 gives 1300, while edited to 0 coins gives 33.
            if ((CoinsNum == CoinsNum_Last && ShijiaIndex_last == ShijiaIndex) || CoinsNum == 0)
            {
                this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
            }
            else
            {
                this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1300][Mainload.SetData[4]];
            }
        }
    }
    //---------------------------------------------------------------------------------------------------------------
    private void CoinsShow()
    {
        this.transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
    }
    private void ShijiaShow()
    {
        this.transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().value = ShijiaIndex;
    }
    public void inputA()
    {
        // Empty or negative text gives 0, and text above NumMax gives NumMax; both rewrite the
        // field. In-range text is kept as typed. A lone "-" counts as negative, and a number past
        // the int range as above NumMax.
        if (this.transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(this.transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue < 0)
            {
                CoinsNum = 0; CoinsShow();
            }
            else if (inputValue <= NumMax)
            {
                CoinsNum = inputValue;
            }
            else
            {
                CoinsNum = NumMax;
                CoinsShow();
            }
        }
        else
        {
            CoinsNum = 0; CoinsShow();
        }
        BTShow();
    }
    public void ClassSelect()
    {
        // The dropdown's current value indexes ShiJia_Now. An entry whose first field is not "0"
        // is rejected, and ShijiaShow puts the dropdown back to the last accepted ShijiaIndex.
        if (Mainload.ShiJia_Now[this.transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().value][0] == "0")
        {
            ShijiaIndex = this.transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().value;
        }
        else
        {
            ShijiaShow();
            // The first rejection after an enable shows no tip; every rejected pick after that
            // shows tip 244.
            if (InitVule == -1)
            {
                InitVule = 0;
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[244][Mainload.SetData[4]] });
            }
        }
        BTShow();
    }
    private void AddRemoveBT()
    {
        // Reduce takes priority when both buttons are held. A step fires once CD_now reaches
        // ButtonLongDownCD and the count restarts at 0, so holding repeats every ButtonLongDownCD
        // + 1 ticks.
        if (this.transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
            }
            else
            {
                CD_now = 0;
                Reduce_BT();
            }
        }
        else if (this.transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
            }
            else
            {
                CD_now = 0;
                Add_BT();
            }
        }
        else
        {
            // Parking the counter at 10000 makes the next hold fire on its first tick, provided
            // ButtonLongDownCD is not above 10000.
            CD_now = 10000;
        }
    }
    private void Reduce_BT()
    {
        if (CoinsNum > 0)
        {
            // Steps down by PerNum and floors at 0: 25000 goes to 15000, then 5000, then 0. A
            // further press shows tip 4 and leaves the amount at 0.
            CoinsNum = CoinsNum - PerNum;
            if (CoinsNum < 0)
            {
                CoinsNum = 0;
            }
        }
        else
        {
            //已经降到最低
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
        CoinsShow();
        BTShow();
    }
    private void Add_BT()
    {
        if (CoinsNum < NumMax)
        {
            // Steps up by PerNum and caps at NumMax, so 95000 becomes 100000 rather than 105000.
            // At the cap, a press shows tip 15 instead.
            CoinsNum = CoinsNum + PerNum;
            if (CoinsNum > NumMax)
            {
                CoinsNum = NumMax;
            }
        }
        else
        {
            //已经升到最高
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
        CoinsShow();
        BTShow();
    }

    private void SureBT()
    {
        // A new assignment needs a positive amount and an opaque Shijia entry; otherwise a tip is
        // shown and the panel stays open.
        if (!isSelected)
        {
            if (CoinsNum > 0)
            {
                if (Mainload.ShiJia_Now[ShijiaIndex][0] == "0")
                {
                    if (this.transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                    {
                        // Stored as "3|coins|index", the same layout OnEnableData parses back. The
                        // member panel is refreshed before switching back to PanelJ.
                        Mainload.Member_now[Mainload.MemberIndex_click][41] = "3" + "|" + CoinsNum.ToString() + "|" + ShijiaIndex.ToString();
                        this.transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                    }
                    else
                    {
                        Mainload.Member_qu[Mainload.MemberIndex_click][32] = "3" + "|" + CoinsNum.ToString() + "|" + ShijiaIndex.ToString();
                        this.transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                    }
                    // Closing reactivates PanelJ, then hides the parent ZupuPanelL and this panel.
                    this.transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                    this.transform.parent.gameObject.SetActive(false);
                    this.gameObject.SetActive(false);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[244][Mainload.SetData[4]] });
                }
            }
            else
            {
                //请选择金钱数量
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
            }
        }
        else
        {
            // For a selected member, confirming with no change or with zero coins clears the
            // record to "-1|0|0". Any other edit is validated and rewritten like a new assignment.
            if ((CoinsNum == CoinsNum_Last && ShijiaIndex_last == ShijiaIndex) || CoinsNum == 0)
            {
                if (this.transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "-1|0|0";
                    this.transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "-1|0|0";
                    this.transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                this.transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                this.transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            }
            else
            {
                if (CoinsNum > 0)
                {
                    if (Mainload.ShiJia_Now[ShijiaIndex][0] == "0")
                    {
                        if (this.transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                        {
                            Mainload.Member_now[Mainload.MemberIndex_click][41] = "3" + "|" + CoinsNum.ToString() + "|" + ShijiaIndex.ToString();
                            this.transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                        }
                        else
                        {
                            Mainload.Member_qu[Mainload.MemberIndex_click][32] = "3" + "|" + CoinsNum.ToString() + "|" + ShijiaIndex.ToString();
                            this.transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                        }
                        this.transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                        this.transform.parent.gameObject.SetActive(false);
                        this.gameObject.SetActive(false);
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[244][Mainload.SetData[4]] });
                    }
                }
                else
                {
                    //请选择金钱数量
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
                }
            }
        }
    }

}
