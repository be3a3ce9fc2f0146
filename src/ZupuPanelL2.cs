/*
 * Lets the player pick a coin amount and an item class for the clicked member and saves both as
 * 2|amount|class in one '|'-separated field of that member's record, or resets the field to
 * -1|0|0. Awake fills the class dropdown from AllClassCan. Each enable reloads the selection flag
 * from the parent ZupuPanelL and the stored amount and class, then sets the input field and
 * dropdown. The amount changes through typed input or held add/reduce buttons polled every
 * FixedUpdate, and the class changes through ClassSelect. SureBT writes to Member_now or Member_qu
 * depending on PanelJ's ShowID, redraws that side's member panel and closes this panel and its
 * parent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelL2 : MonoBehaviour
{
    /// <summary>
    /// Ceiling for CoinsNum. Typed input and the add button clamp to it, and reduce stops at 0.
    /// </summary>
    private int NumMax = 100000;
    private int PerNum = 1000;

    /// <summary>
    /// Dropdown option i stands for class ID AllClassCan[i]. ClassShow and ClassSelect translate
    /// between index and ID through this list, so changing its order changes which stored IDs the
    /// options map to.
    /// </summary>
    private List<int> AllClassCan = new List<int>() { 0, 4,5,6,7, 9,10,11,12, 13, 14, 15, 16, 17, 18, 19 };

    private bool isSelected;
    private int CoinsNum;
    /// <summary>
    /// Snapshots taken at enable, set only while isSelected. A change to either the amount or the
    /// class counts as an edit.
    /// </summary>
    private int CoinsNum_Last;
    private int PropClassID;
    private int PropClassID_Last;

    /// <summary>
    /// Counts frames since the last repeat while an add/reduce button is held.
    /// </summary>
    private int CD_now;

    /// <summary>
    /// Awake runs before the first OnEnable, so the options already exist when OnEnableShow sets
    /// the dropdown value.
    /// </summary>
    private void Awake()
    {
        // Appends one option per list entry, labelled from Text_AllPropClass. Index i lines up
        // with AllClassCan[i] only if the dropdown starts with no options.
        for (int i = 0; i < AllClassCan.Count; i++)
        {
            Dropdown.OptionData click1 = new Dropdown.OptionData();
            click1.text = AllText.Text_AllPropClass[AllClassCan[i]][Mainload.SetData[4]];
            transform.Find("PropClass").Find("AllClass").GetComponent<Dropdown>().options.Add(click1);
        }
    }


    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        InitShow();
        InitSize();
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


    private void InitShow()
    {
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[2][Mainload.SetData[4]].Split('|')[0]);
        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1266][Mainload.SetData[4]];
        transform.Find("PropClass").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1267][Mainload.SetData[4]];
    }

    private void InitSize()
    {
        // SetData[4] indexes every text table here. When it is 0, the four labels use size 18; any
        // other value gives 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
            transform.Find("State").GetComponent<Text>().fontSize = 18;
            transform.Find("Coins").Find("Tip").GetComponent<Text>().fontSize = 18;
            transform.Find("PropClass").Find("Tip").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
            transform.Find("State").GetComponent<Text>().fontSize = 16;
            transform.Find("Coins").Find("Tip").GetComponent<Text>().fontSize = 16;
            transform.Find("PropClass").Find("Tip").GetComponent<Text>().fontSize = 16;
        }
    }


    private void OnEnableData()
    {
        // Needs the parent to carry a ZupuPanelL, and finds PanelJ as a sibling of that parent.
        isSelected = transform.parent.GetComponent<ZupuPanelL>().isSelected;

        CoinsNum = 0;
        // Default class for an unselected member. ClassShow finds 4 at index 1, so that option is
        // preselected.
        PropClassID = 4;
        if (isSelected)
        {
            // Reads both the middle and last parts of the a|coins|class field. int.Parse throws if
            // either part is not an integer.
            if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
            {
                //左侧栏 激活当前成员属性面板后，取成员属性中的钱币数量和类别
                CoinsNum = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1]);
                PropClassID = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[2]);
            }
            else
            {
                //右侧栏 激活当前成员属性面板后，取成员属性中的钱币数量和类别
                CoinsNum = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1]);
                PropClassID= int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[2]);
            }
            CoinsNum_Last = CoinsNum;
            PropClassID_Last = PropClassID;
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
        ClassShow();
    }

    //*******************BT****Start*******
    private void BTShow()
    {
        if (isSelected)
        {
            // A change to only the class also counts as an edit. If either value differs from its
            // snapshot and the amount is above 0, label 1300 means SureBT will overwrite the
            // entry; otherwise label 33 means SureBT will clear it. This is the same test SureBT
            // uses.
            if ((CoinsNum == CoinsNum_Last && PropClassID_Last == PropClassID) || CoinsNum == 0)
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

    void ClassShow()
    {
        //定位到当前的类别->选中下拉选项
        int showid = 0;
        for (int i = 0; i < AllClassCan.Count; i++)
        {
            if (AllClassCan[i] == PropClassID)
            {
                showid = i;
                break;
            }
        }
        transform.Find("PropClass").Find("AllClass").GetComponent<Dropdown>().value = showid;
    }


    public void inputA()
    {
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            // Values inside 0..NumMax keep the typed text. Out-of-range values are clamped and
            // written back, so 250000 becomes 100000.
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

    public void ClassSelect()
    {
        // Maps the dropdown index back to a class ID. Index 5 gives 9, and index 0 gives 0.
        PropClassID = AllClassCan[transform.Find("PropClass").Find("AllClass").GetComponent<Dropdown>().value];
        
        BTShow();
    }

    void AddRemoveBT()
    {
        // Reduce wins if both buttons are held. The action repeats each time CD_now reaches
        // Mainload.ButtonLongDownCD, and the count then restarts from 0.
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
            // Setting a large count on release makes the next hold act on its first FixedUpdate,
            // provided ButtonLongDownCD is at most 10000.
            CD_now = 10000;
        }
    }

    void Reduce_BT()
    {
        if (CoinsNum > 0)
        {
            // Steps by PerNum and clamps at 0: 1500 becomes 500, then 0. At 0, a tip is queued.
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
        // 99500 plus 1000 gives 100500, which is clamped to 100000. At NumMax, a tip is queued.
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
            // Activating needs a positive amount. At 0, a tip is queued and nothing is saved.
            if (CoinsNum > 0)
            {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                {
                    // Saved as 2|amount|class, where class is the ID taken from AllClassCan, not
                    // the dropdown index.
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "2|" + CoinsNum.ToString() + "|" + PropClassID.ToString();
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "2|" + CoinsNum.ToString() + "|" + PropClassID.ToString();
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                // Shows PanelJ and hides the parent and this panel, which also stops FixedUpdate
                // polling until the next enable.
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
            // Example: the stored entry is 5000 with class 9. Picking class 10 makes SureBT
            // overwrite the entry with 2|5000|10. Picking 9 again, or lowering the amount to 0,
            // resets the entry to -1|0|0.
            if ((CoinsNum_Last == CoinsNum && PropClassID_Last == PropClassID) || CoinsNum == 0)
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
                // A changed, positive amount or class is written back in the same 2|amount|class
                // form used when activating.
                if (CoinsNum > 0)
                {
                    if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                    {
                        Mainload.Member_now[Mainload.MemberIndex_click][41] = "2|" + CoinsNum.ToString() + "|" + PropClassID.ToString();
                        transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                    }
                    else
                    {
                        Mainload.Member_qu[Mainload.MemberIndex_click][32] = "2|" + CoinsNum.ToString() + "|" + PropClassID.ToString();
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
