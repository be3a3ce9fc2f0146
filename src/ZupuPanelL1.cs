/*
 * Lets the player set a coin amount for the clicked member and saves it as a '|'-separated string,
 * 1|amount|0, in one field of that member's record, or resets the field to -1|0|0. Each enable
 * reloads the selection flag from the parent ZupuPanelL and the stored amount from the record,
 * then refreshes the labels. The amount changes through typed input (inputA) or through held
 * add/reduce buttons that are polled every FixedUpdate. SureBT picks Member_now or Member_qu from
 * PanelJ's ShowID, writes the field, redraws the matching member panel and closes this panel and
 * its parent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelL1 : MonoBehaviour
{
    /// <summary>
    /// Ceiling for CoinsNum. Typed input and the add button clamp to it, and reduce stops at 0, so
    /// edits made here stay within 0..NumMax.
    /// </summary>
    private int NumMax = 100000;
    private int PerNum = 1000;

    /// <summary>
    /// Copied from the parent ZupuPanelL on each enable. When true, the member already has a stored
    /// entry, and SureBT either clears it or overwrites it.
    /// </summary>
    private bool isSelected;
    private int CoinsNum;
    /// <summary>
    /// Snapshot of the stored amount, taken at enable and set only while isSelected. It is compared
    /// with CoinsNum to tell an untouched value from an edited one.
    /// </summary>
    private int CoinsNum_Last;

    /// <summary>
    /// Counts frames since the last repeat while an add/reduce button is held.
    /// </summary>
    private int CD_now;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
        initSize();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void FixedUpdate()
    {
        AddRemoveBT();
    }



    private void initShow()
    {
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[1][Mainload.SetData[4]].Split('|')[0]);
        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1266][Mainload.SetData[4]];
    }

    private void initSize()
    {
        // SetData[4] indexes every text table in this panel. When it is 0, the three labels use
        // size 18; any other value gives 16.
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



    private void OnEnableData()
    {
        // Needs the parent to carry a ZupuPanelL, and finds PanelJ as a sibling of that parent.
        isSelected = transform.parent.GetComponent<ZupuPanelL>().isSelected;

        CoinsNum = 0;
        if (isSelected)
        {
            // The stored field has the form a|coins|b. Only the middle part is parsed here, and
            // int.Parse throws if that part is not a plain integer.
            if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
            {
                //左侧栏 激活当前成员属性面板后，取成员属性中的钱币数量
                CoinsNum = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1]);
            }
            else
            {
                //右侧栏 激活当前成员属性面板后，取成员属性中的钱币数量
                CoinsNum = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1]);
            }
            CoinsNum_Last = CoinsNum;
        }
    }


    private void OnEnableShow()
    {
        if (isSelected)
        {
            //显示当前已激活的状态文本-》
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1264][Mainload.SetData[4]];
            //取消按键标题
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        }
        else
        {
            //显示未激活的状态文本-》
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1265][Mainload.SetData[4]];
            //激活按键标题
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        }

        CoinsShow();
    }


    //*******************BT****Start*******
    private void BTShow()
    {
        // Only the selected case relabels the button, using the same test as SureBT. Label 33
        // means SureBT will clear the entry; label 1300 means it will overwrite it. An unselected
        // panel keeps label 34 from OnEnableShow.
        if (isSelected)
        {
            if (CoinsNum == CoinsNum_Last || CoinsNum == 0)
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1300][Mainload.SetData[4]];
            }
        }
    }

    void CoinsShow()
    {
        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
    }

    public void inputA()
    {
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            // Values inside 0..NumMax are kept without rewriting the field, so the text stays as
            // typed. Out-of-range values are clamped and written back: 250000 becomes 100000, and
            // -5 becomes 0.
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

    void AddRemoveBT()
    {
        // Reduce is checked first, so if both buttons report a long press, only reduce runs. While
        // a button is held, CD_now rises by one each FixedUpdate. The action fires once CD_now
        // reaches Mainload.ButtonLongDownCD, and then the count restarts from 0.
        if (transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_now >= Mainload.ButtonLongDownCD)
            {
                CD_now = 0;
                Reduce_BT();
            }
            else
            {
                CD_now += 1;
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
                CD_now += 1;
            }
        }
        else
        {
            // Setting a large count on release means the first FixedUpdate of a new hold fires at
            // once, provided ButtonLongDownCD is at most 10000.
            CD_now = 10000;
        }
    }

    void Reduce_BT()
    {
        // Steps down by PerNum and clamps. For example, 1500 becomes 500; the next step would give
        // -500 and is set to 0. At 0, a tip is queued instead.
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

    void Add_BT()
    {
        // Works like Reduce_BT in the other direction: 99500 plus 1000 gives 100500, which is
        // clamped to 100000. When the amount is already at NumMax, a tip is queued.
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

    //*******************重要****Start*******

    void SureBT()
    {
        //激活状态：
        if (!isSelected)
        {
            // Activating needs a positive amount. At 0, a tip is queued and the panel stays open.
            if(CoinsNum > 0)
            {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                {
                    // Saved as 1|amount|0, after which the member panel on the same side redraws
                    // from the record.
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "1|" + CoinsNum.ToString() + "|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();

                }
                else
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "1|" + CoinsNum.ToString() + "|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                // Returns to PanelJ by showing it and hiding both the parent and this panel.
                // Hiding this panel also stops the FixedUpdate polling until the next enable.
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                gameObject.SetActive(false);

            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
            }
        }
        else  //取消状态
        {
            // An unchanged amount, or one lowered to 0, resets the entry to -1|0|0. Any other edit
            // overwrites it with the new amount.
            if (CoinsNum_Last == CoinsNum || CoinsNum == 0)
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
                if (CoinsNum > 0)
                {
                    if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                    {
                        Mainload.Member_now[Mainload.MemberIndex_click][41] = "1|" + CoinsNum.ToString() + "|0";
                        transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();

                    }
                    else
                    {
                        Mainload.Member_qu[Mainload.MemberIndex_click][32] = "1|" + CoinsNum.ToString() + "|0";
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
    //*******************重要********End*****

    //*******************BT******End*******
}
