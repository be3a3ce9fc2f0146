/*
 * Lets the user set an amount from 0 to NumMax for the member at Mainload.MemberIndex_click and
 * stores it in that member's record as "6|amount|0". Each enable re-reads isSelected from the
 * parent ZupuPanelL and, when it is set, loads the stored amount from column 41 of
 * Mainload.Member_now or column 32 of Mainload.Member_qu, as chosen by the sibling PanelJ's
 * ShowID. Typing (inputA) and the held minus and plus buttons, polled in FixedUpdate, change the
 * amount, and each change runs CoinsShow and BTShow so the field and the button label agree.
 * SureBT saves, replaces or clears the record, refreshes the member panel and switches back to
 * PanelJ.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelL6 : MonoBehaviour
{

    /// <summary>
    /// 数量上限
    /// </summary>
    private int NumMax = 100000;

    /// <summary>
    /// 数量递增值
    /// </summary>
    private int PerNum = 5000;

    /// <summary>
    /// 是否拥有
    /// </summary>
    private bool isSelected;

    /// <summary>
    /// 数量
    /// </summary>
    private int CoinsNum;

    /// <summary>
    /// 上次填入的值
    /// </summary>
    private int CoinsNum_Last;
    /// <summary>
    /// 长按CD计时
    /// </summary>
    private int CD_now;
    /// <summary>
    /// 启动
    /// </summary>
    void Start()
    {
        // Start runs once, after the first OnEnable, so the listener and fixed texts are set once,
        // while OnEnable reloads the data on every activation.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
        initSize();
    }



    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// 长按按钮刷新
    /// </summary>
    private void FixedUpdate()
    {
        AddRemoveBT();
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    private void initShow()
    {
        // "@" in template 1262 becomes the text before the first '|' of AllMemberZhize[6]; the
        // same 6 leads the record SureBT writes.
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[6][Mainload.SetData[4]].Split('|')[0]);
        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1266][Mainload.SetData[4]];
    }

    /// <summary>
    /// 初始化字体大小
    /// </summary>
    void initSize()
    {
        // Mainload.SetData[4] also selects the column of every text array here; 0 gives 18-point
        // labels, any other value 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
            transform.Find("State").GetComponent<Text>().fontSize = 18;
            transform.Find("Coins").Find("Tip").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
            transform.Find("State").GetComponent<Text>().fontSize = 16;
            transform.Find("Coins").Find("Tip").GetComponent<Text>().fontSize = 16;
        }
    }

    /// <summary>
    /// 唤醒数据读取
    /// </summary>
    private void OnEnableData()
    {
        isSelected = transform.parent.GetComponent<ZupuPanelL>().isSelected;

        // Reset first so an unselected slot starts at 0 rather than at the last member's amount.
        CoinsNum = 0;
        if (isSelected)
        {
            // ShowID 0 reads column 41 of Member_now, any other value column 32 of Member_qu. The
            // record is "type|amount|0", so "6|20000|0" yields 20000; int.Parse throws on a
            // non-integer.
            if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)//本代
            {
                CoinsNum = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1]);
            }
            else//曲代
            {
                CoinsNum = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1]);
            }
            // Set only when selected; BTShow and SureBT compare against it to see whether the
            // amount has changed.
            CoinsNum_Last = CoinsNum;
        }
    }

    /// <summary>
    /// 唤醒显示刷新
    /// </summary>
    private void OnEnableShow()
    {
        if (isSelected)
        {
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1264][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1265][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        }
        CoinsShow();
    }

    /// <summary>
    /// 按钮刷新
    /// </summary>
    void BTShow()
    {
        // Mirrors SureBT: text 33 when the amount equals the stored one or is 0, which is when the
        // record is cleared, and text 1300 when a new amount would be saved. Unselected panels
        // keep the label from OnEnableShow.
        if (isSelected)
        {
            if (CoinsNum_Last == CoinsNum || CoinsNum == 0)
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
    /// 初始化显示
    /// </summary>
    void CoinsShow()
    {
        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
    }


    /// <summary>
    /// 钱数输入框结束编辑
    /// </summary>
    public void inputA()
    {
        // Empty text and negatives become 0, and values over NumMax become 100000, rewriting the
        // field. A lone "-" counts as negative, and a number beyond the int range as over NumMax.
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue < 0)
            {
                CoinsNum = 0;
                CoinsShow();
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
            CoinsNum = 0;
            CoinsShow();
        }

        BTShow();
    }

    /// <summary>
    /// 长按按钮
    /// </summary>
    void AddRemoveBT()
    {
        // While a button is long-pressed, CD_now counts fixed steps and the step fires once it
        // reaches Mainload.ButtonLongDownCD, then restarts at 0. Minus is checked first and wins
        // if both report a long press.
        if (transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now >= Mainload.ButtonLongDownCD)
            {
                CD_now = 0;
                Reduce_BT();
            }
            else
            {
                CD_now++;
            }
        }
        else if (transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now >= Mainload.ButtonLongDownCD)
            {
                CD_now = 0;
                Add_BT();
            }
            else
            {
                CD_now++;
            }
        }
        else
        {
            // Parking CD_now at 10000 makes the first step of the next long press fire at once, as
            // long as ButtonLongDownCD is 10000 or less.
            CD_now = 10000;
        }
    }

    /// <summary>
    /// 修改数量的减号按钮
    /// </summary>
    void Reduce_BT()
    {
        // Steps down by PerNum, clamped at 0: 7000 becomes 2000, 3000 becomes 0. At 0 the amount
        // stays and tip 4 is queued.
        if (CoinsNum > 0)
        {
            CoinsNum -= PerNum;
            if (CoinsNum < 0)
            {
                CoinsNum = 0;
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }

        CoinsShow();
        BTShow();
    }

    /// <summary>
    /// 修改数量的加号按钮
    /// </summary>
    void Add_BT()
    {
        // Steps up by PerNum, clamped at NumMax: 98000 + 5000 = 103000 becomes 100000. At NumMax
        // tip 15 is queued instead.
        if (CoinsNum < NumMax)
        {
            CoinsNum += PerNum;
            if (CoinsNum > NumMax)
            {
                CoinsNum = NumMax;
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }

        CoinsShow();
        BTShow();
    }

    /// <summary>
    /// 获取按钮
    /// </summary>
    void SureBT()
    {
        // Unselected: a positive amount is saved as "6|amount|0" and the view returns to PanelJ by
        // hiding the parent and this panel; 0 only queues tip 16 and the panel stays open.
        if (!isSelected)
        {
            if (CoinsNum > 0 )
            {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)//本代
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "6|" + CoinsNum + "|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else//曲代
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "6|" + CoinsNum + "|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
            }
        }
        else
        {
            // Selected and unchanged or 0: the record is reset to "-1|0|0", then the panel closes
            // the same way.
            if (CoinsNum_Last == CoinsNum || CoinsNum == 0)
            {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)//本代
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "-1|0|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else//曲代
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
                // Selected and changed: a positive amount overwrites the stored one in the same
                // "6|amount|0" form.
                if (CoinsNum > 0 )
                {
                    if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)//本代
                    {
                        Mainload.Member_now[Mainload.MemberIndex_click][41] = "6|" + CoinsNum + "|0";
                        transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                    }
                    else//曲代
                    {
                        Mainload.Member_qu[Mainload.MemberIndex_click][32] = "6|" + CoinsNum + "|0";
                        transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                    }
                    transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                    transform.parent.gameObject.SetActive(false);
                    gameObject.SetActive(false);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
                }
            }
        }

    }
}
