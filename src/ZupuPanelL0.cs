/*
 * Edits a three-part count string for the clicked member and writes it back into that member's
 * record. On each enable it copies the selected flag from the parent ZupuPanelL. When that flag is
 * set, it loads parts 1 to 3 of field 41 of Mainload.Member_now or field 32 of Mainload.Member_qu,
 * chosen by PanelJ's ShowID; otherwise it starts from 0|0|0. Typed input through inputA and the
 * held add and reduce buttons polled in FixedUpdate all edit BuyNum, keep each part within 0 to
 * NumMax, then refresh the fields and the button label. SureBT writes the result back with a
 * leading flag, refreshes the member panel and returns to PanelJ.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ZupuPanelL0 : MonoBehaviour//族谱面板
{
    /// <summary>
    /// Copied from the parent ZupuPanelL on every enable; it decides whether stored counts are
    /// loaded and which branch SureBT takes.
    /// </summary>
    bool isSelected = false;
    /// <summary>
    /// Upper bound for each of the three parts, applied both to typed input and to Add_BT.
    /// </summary>
    int NumMax = 1000;
    /// <summary>
    /// Current counts as three '|'-separated parts, for example 20|0|1000; every edit rebuilds the
    /// whole string, and parts are parsed again with int.Parse whenever arithmetic is needed.
    /// </summary>
    string BuyNum;
    /// <summary>
    /// Counts as loaded on enable, compared with BuyNum to tell whether anything changed; it is
    /// assigned only when isSelected is true, so in unselected mode it keeps the value from an
    /// earlier enable.
    /// </summary>
    string BuyNumLast;
    /// <summary>
    /// Step applied by each add or reduce repeat.
    /// </summary>
    int PerNum =10;
    void Start()
    {
        // The listener is added once in Start rather than in OnEnable, so re-enabling the panel
        // does not stack duplicate handlers.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        // On first activation Unity runs OnEnable before Start, so these static texts and font
        // sizes are applied after the first data load; they do not depend on BuyNum.
        initShow();
        initSize();
    }

    /// <summary>
    /// Runs on every activation so the counts reload for whichever member is clicked now; the data
    /// must be set before the UI refresh reads BuyNum.
    /// </summary>
    void OnEnable()
    {
        //注入数据
        OnEnableData();
        //刷新UI
        OnEnableShow();

    }

    void initShow()//非所有窗口都有的静态内容
    {
        // Takes string 1262 with '@' replaced by the first '|' part of AllMemberZhize[0], all in
        // the language index Mainload.SetData[4].
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[0][Mainload.SetData[4]].Split('|')[0]);
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1263][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1338][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1339][Mainload.SetData[4]];
        transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[1340][Mainload.SetData[4]];
    }
    void initSize()//根据语言改变文本
    {
        // Language 0 gets size 18 and every other language gets 16.
        if (Mainload.SetData[4] == 0)//中
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
            transform.Find("State").GetComponent<Text>().fontSize = 18;
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipE").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
            transform.Find("State").GetComponent<Text>().fontSize = 16;
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipE").GetComponent<Text>().fontSize = 16;

        }
    }
    void OnEnableData()
    {
        isSelected = transform.parent.GetComponent<ZupuPanelL>().isSelected;

        // Reset first so an unselected panel always starts from zero.
        BuyNum = "0|0|0";
        if (isSelected)
        {
            if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
            {
                // The stored record is flag|a|b|c; part 0 is dropped so BuyNum holds only the
                // counts, e.g. 0|20|0|5 becomes 20|0|5.
                BuyNum = Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[2] + "|" + Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[3];
            }
            else
            {
                BuyNum = Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1] + "|" + Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[2] + "|" + Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[3];
            }
            // Snapshot used by BTShow and SureBT to detect edits.
            BuyNumLast = BuyNum;
        }
    }
    void OnEnableShow()
    {
        if (isSelected)
        {
            // The label text set here depends on the mode; in selected mode BTShow may later swap
            // it.
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1264][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1265][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        }
        BuyNumShow();
    }
    /// <summary>
    /// Acts only in selected mode: it shows string 33 while BuyNum equals the loaded value or is
    /// 0|0|0, and string 1300 once it differs; in unselected mode the label set by OnEnableShow
    /// stays.
    /// </summary>
    void BTShow()//购入时候确定/取消按钮
    {
        if (isSelected)
        {
            if (BuyNumLast == BuyNum || BuyNum == "0|0|0")
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1300][Mainload.SetData[4]];
            }

        }
    }

    /// <summary>
    /// Polling here makes the repeat rate count fixed time steps rather than rendered frames.
    /// </summary>
    void FixedUpdate()
    {
        AddRemoveBT();
    }

    /// <summary>
    /// Writes each part into its field; it is called after any change that alters what the user
    /// typed, so the field shows the clamped value.
    /// </summary>
    void BuyNumShow()
    {
        transform.Find("NumA").GetComponent<InputField>().text = BuyNum.Split('|')[0] + "";
        transform.Find("NumB").GetComponent<InputField>().text = BuyNum.Split('|')[1] + "";
        transform.Find("NumC").GetComponent<InputField>().text = BuyNum.Split('|')[2] + "";
    }

    /// <summary>
    /// Handles edits of field 0, 1 or 2 (NumA, NumB, NumC); any other id leaves BuyNum alone but
    /// still refreshes the label. Empty text and negative results become 0, values above NumMax
    /// become NumMax, and in-range values are stored as the raw text.
    /// </summary>
    public void inputA(int id)
    {
        if (id == 0)
        {
            if (transform.Find("NumA").GetComponent<InputField>().text != "")
            {
                int inputValue = FormulaData.InputNum(transform.Find("NumA").GetComponent<InputField>().text);
                // The fields are rewritten only when the value was altered, e.g. 1500 becomes 1000
                // and is shown, while 350 is kept as typed.
                if (inputValue < 0)
                {
                    BuyNum = "0" + "|" + BuyNum.Split('|')[1] + "|" + BuyNum.Split('|')[2];
                    BuyNumShow();
                }
                else if (inputValue <= NumMax)
                {
                    // Stores the typed text itself, not inputValue; later int.Parse calls read
                    // this text.
                    BuyNum = transform.Find("NumA").GetComponent<InputField>().text + "|" + BuyNum.Split('|')[1] + "|" + BuyNum.Split('|')[2];
                }
                else
                {
                    BuyNum = NumMax + "|" + BuyNum.Split('|')[1] + "|" + BuyNum.Split('|')[2];
                    BuyNumShow();
                }
            }
            else
            {
                BuyNum = "0" + "|" + BuyNum.Split('|')[1] + "|" + BuyNum.Split('|')[2];
                BuyNumShow();
            }
        }
        else if (id == 1)
        {
            if (transform.Find("NumB").GetComponent<InputField>().text != "")
            {
                int inputValue = FormulaData.InputNum(transform.Find("NumB").GetComponent<InputField>().text);
                if (inputValue < 0)
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + "0" + "|" + BuyNum.Split('|')[2];
                    BuyNumShow();
                }
                else if (inputValue <= NumMax)
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + transform.Find("NumB").GetComponent<InputField>().text + "|" + BuyNum.Split('|')[2];
                }
                else
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + NumMax + "|" + BuyNum.Split('|')[2];
                    BuyNumShow();
                }
            }
            else
            {
                BuyNum = BuyNum.Split('|')[0] + "|" + "0" + "|" + BuyNum.Split('|')[2];
                BuyNumShow();
            }
        }
        else if (id == 2)
        {
            if (transform.Find("NumC").GetComponent<InputField>().text != "")
            {
                int inputValue = FormulaData.InputNum(transform.Find("NumC").GetComponent<InputField>().text);
                if (inputValue < 0)
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + BuyNum.Split('|')[1] + "|" + "0";
                    BuyNumShow();
                }
                else if (inputValue <= NumMax)
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + BuyNum.Split('|')[1] + "|" + transform.Find("NumC").GetComponent<InputField>().text;
                }
                else
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + BuyNum.Split('|')[1] + "|" + NumMax;
                    BuyNumShow();
                }
            }
            else
            {
                BuyNum = BuyNum.Split('|')[0] + "|" + BuyNum.Split('|')[1] + "|" + "0";
                BuyNumShow();
            }
        }
        BTShow();
    }

    //加减按钮长按
    int CD_now = 0;
    /// <summary>
    /// Checks the six held buttons in a fixed order and serves only the first one held, so holding
    /// two at once repeats just that one. CD_now, shared by all six, counts FixedUpdate calls; the
    /// action fires once CD_now reaches Mainload.ButtonLongDownCD, then the count restarts from 0.
    /// </summary>
    void AddRemoveBT()
    {
        if (transform.Find("Reduce_BTA").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
                return;
            }
            CD_now = 0;
            Reduce_BT(0);
        }
        else if (transform.Find("Reduce_BTB").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
                return;
            }
            CD_now = 0;
            Reduce_BT(1);
        }
        else if (transform.Find("Reduce_BTC").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
                return;
            }
            CD_now = 0;
            Reduce_BT(2);
        }
        else if (transform.Find("Add_BTA").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
                return;
            }
            CD_now = 0;
            Add_BT(0);
        }
        else if (transform.Find("Add_BTB").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
                return;
            }
            CD_now = 0;
            Add_BT(1);
        }
        else if (transform.Find("Add_BTC").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now < Mainload.ButtonLongDownCD)
            {
                CD_now++;
                return;
            }
            CD_now = 0;
            Add_BT(2);
        }
        else
        {
            // With nothing held the counter is set high, so a new hold acts on its first step
            // instead of waiting a full delay, provided ButtonLongDownCD is below 10000.
            CD_now = 10000;
        }

    }

    /// <summary>
    /// Lowers one part by PerNum and clamps it at 0, e.g. 25 goes to 15, then 5, then -5, which is
    /// clamped to 0; at 0 it only queues tip 4. Fields and label are refreshed either way.
    /// </summary>
    void Reduce_BT(int id)
    {
        if (id == 0)
        {
            if (int.Parse(BuyNum.Split('|')[0]) > 0)
            {
                BuyNum = (int.Parse(BuyNum.Split('|')[0]) - PerNum) + "|" + BuyNum.Split('|')[1] + "|" + BuyNum.Split('|')[2];

                if (int.Parse(BuyNum.Split('|')[0]) < 0)
                {
                    BuyNum = "0" + "|" + BuyNum.Split('|')[1] + "|" + BuyNum.Split('|')[2];
                }
            }
            else
            {
                // Each Tip_Show entry is a list holding "1" and the tip text.
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });//已经没有了
            }
        }
        else if (id == 1)
        {
            if (int.Parse(BuyNum.Split('|')[1]) > 0)
            {
                BuyNum = BuyNum.Split('|')[0] + "|" + (int.Parse(BuyNum.Split('|')[1]) - PerNum) + "|" + BuyNum.Split('|')[2];

                if (int.Parse(BuyNum.Split('|')[1]) < 0)
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + "0" + "|" + BuyNum.Split('|')[2];
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });//已经没有了
            }
        }
        else if (id == 2)
        {
            if (int.Parse(BuyNum.Split('|')[2]) > 0)
            {
                BuyNum = BuyNum.Split('|')[0] + "|" + BuyNum.Split('|')[1] + "|" + (int.Parse(BuyNum.Split('|')[2]) - PerNum);

                if (int.Parse(BuyNum.Split('|')[2]) < 0)
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + BuyNum.Split('|')[1] + "|" + "0";
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });//已经没有了
            }
        }

        BuyNumShow();
        BTShow();

    }
    /// <summary>
    /// Raises one part by PerNum and clamps it at NumMax, e.g. 995 becomes 1005 and then 1000; at
    /// NumMax or above it only queues tip 15.
    /// </summary>
    void Add_BT(int id)
    {
        if (id == 0)
        {
            if (int.Parse(BuyNum.Split('|')[0]) < NumMax)
            {
                BuyNum = (int.Parse(BuyNum.Split('|')[0]) + PerNum) + "|" + BuyNum.Split('|')[1] + "|" + BuyNum.Split('|')[2];

                if (int.Parse(BuyNum.Split('|')[0]) > NumMax)
                {
                    BuyNum = NumMax + "|" + BuyNum.Split('|')[1] + "|" + BuyNum.Split('|')[2];
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });//已经达到最大值了
            }
        }
        else if (id == 1)
        {
            if (int.Parse(BuyNum.Split('|')[1]) < NumMax)
            {
                BuyNum = BuyNum.Split('|')[0] + "|" + (int.Parse(BuyNum.Split('|')[1]) + PerNum) + "|" + BuyNum.Split('|')[2];

                if (int.Parse(BuyNum.Split('|')[1]) > NumMax)
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + NumMax + "|" + BuyNum.Split('|')[2];
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });//已经达到最大值了
            }
        }
        else if (id == 2)
        {
            if (int.Parse(BuyNum.Split('|')[2]) < NumMax)
            {
                BuyNum = BuyNum.Split('|')[0] + "|" + BuyNum.Split('|')[1] + "|" + (int.Parse(BuyNum.Split('|')[2]) + PerNum);

                if (int.Parse(BuyNum.Split('|')[2]) > NumMax)
                {
                    BuyNum = BuyNum.Split('|')[0] + "|" + BuyNum.Split('|')[1] + "|" + NumMax;
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });//已经达到最大值了
            }
        }


        BuyNumShow();
        BTShow();
    }

    /// <summary>
    /// Writes the counts back to the same record field OnEnableData read, either prefixing flag 0
    /// to a set value or storing -1|0|0 to clear it. It then refreshes the matching member panel,
    /// shows PanelJ and hides the parent and this panel.
    /// </summary>
    void SureBT()
    {
        if (!isSelected)//购入取消
        {
            // Unselected mode saves only a nonzero total; 0|0|0 queues tip 16 and keeps the panel
            // open.
            if (int.Parse(BuyNum.Split('|')[0]) + int.Parse(BuyNum.Split('|')[1]) + int.Parse(BuyNum.Split('|')[2]) > 0)
            {

                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "0|" + BuyNum;
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "0|" + BuyNum;
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }

                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                // This object is made inactive itself, so it stays hidden when its parent is shown
                // again until something activates it, which is what triggers OnEnable and the
                // reload.
                gameObject.SetActive(false);
                // Task counter 17 is raised by one only in this path, not when a value is saved in
                // selected mode.
                FormulaData.TaskOrder_AddNum(17,1);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
            }
        }
        else//确定
        {

            // In selected mode an unchanged value or a zero total clears the record to -1|0|0,
            // e.g. loading 20|0|5 and confirming without edits clears it.
            if (BuyNumLast == BuyNum || int.Parse(BuyNum.Split('|')[0]) + int.Parse(BuyNum.Split('|')[1]) + int.Parse(BuyNum.Split('|')[2]) == 0)
            {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "-1|0|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "-1|0|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
            else
            {
                // A changed value with a positive total overwrites the record with flag 0 in
                // front, in the same format as unselected mode.
                if (int.Parse(BuyNum.Split('|')[0]) + int.Parse(BuyNum.Split('|')[1]) + int.Parse(BuyNum.Split('|')[2]) > 0)
                {
                    if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                    {
                        Mainload.Member_now[Mainload.MemberIndex_click][41] = "0|" + BuyNum;
                        transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                    }
                    else
                    {
                        Mainload.Member_qu[Mainload.MemberIndex_click][32] = "0|" + BuyNum;
                        transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                    }
                    transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                    transform.parent.gameObject.SetActive(false);
                    gameObject.SetActive(false);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
                }
            }
        }
    }
}
