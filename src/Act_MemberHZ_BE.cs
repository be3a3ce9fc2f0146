/*
 * Lets the player give a member one of the values "0" to "5", or clear it with "6", and hands a
 * value over by first clearing another member who holds it. MemberClass picks where the member's
 * value lives: field 28 of Mainload.Member_King or field 25 of Mainload.Member_King_qu, at
 * MemberIndex. Each enable reads the current value and disables the button that would pick it
 * again. Buttons A to F call DeleteOtherSheZheng and then write their value, while G writes "6"
 * directly. Each choice ends by returning to PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Act_MemberHZ_BE : MonoBehaviour
{
    public int MemberClass;//0史册人物成员,1趣闻人物成员
    public int MemberIndex;

    private string SheZhengID_Now;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
        transform.Find("SelectD").GetComponent<Button>().onClick.AddListener(SelectD);
        transform.Find("SelectE").GetComponent<Button>().onClick.AddListener(SelectE);
        transform.Find("SelectF").GetComponent<Button>().onClick.AddListener(SelectF);
        transform.Find("SelectG").GetComponent<Button>().onClick.AddListener(SelectG);
        // Start runs once after the first OnEnable, so listeners are added and labels set only
        // once; the state that changes per showing comes from OnEnable.
        initShow();
    }

    void OnEnable()//初始化
    {
        // OnEnableData must run first, since OnEnableShow decides which button to disable from
        // SheZhengID_Now.
        OnEnableData();
        OnEnableShow();
    }

    /*----------------------------------功能函数--------------------------------*/
    //初始化显示
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1746][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.SheZheng_king[0][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.SheZheng_king[1][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.SheZheng_king[2][Mainload.SetData[4]];
        transform.Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.SheZheng_king[3][Mainload.SetData[4]];
        transform.Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.SheZheng_king[4][Mainload.SetData[4]];
        transform.Find("SelectF").Find("Text").GetComponent<Text>().text = AllText.SheZheng_king[5][Mainload.SetData[4]];
        transform.Find("SelectG").Find("Text").GetComponent<Text>().text = AllText.SheZheng_king[6][Mainload.SetData[4]];
    }

    //初始化数据
    private void OnEnableData()
    {
        // "6" is the value kept when MemberClass is neither 0 nor 1, which leaves SelectG disabled
        // and A to F enabled.
        SheZhengID_Now = "6";
        if (MemberClass == 0)//史册人物成员
        {
            SheZhengID_Now = Mainload.Member_King[MemberIndex][28];
            return;
        }
        if (MemberClass == 1)//趣闻人物成员
        {
            // The qu list keeps the value at field 25 rather than 28, and DeleteOtherSheZheng
            // scans both positions.
            SheZhengID_Now = Mainload.Member_King_qu[MemberIndex][25];
        }
    }

    //覆顶界面显示
    private void OnEnableShow()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("SelectE").GetComponent<Button>().interactable = true;
        transform.Find("SelectF").GetComponent<Button>().interactable = true;
        transform.Find("SelectG").GetComponent<Button>().interactable = true;
        // At most one button is disabled, the one matching the current value, so re-picking the
        // value the member already holds is blocked; an unknown value disables none.
        if (SheZhengID_Now == "0")
        {
            transform.Find("SelectA").GetComponent<Button>().interactable = false;
        }
        else if(SheZhengID_Now == "1")
        {
            transform.Find("SelectB").GetComponent<Button>().interactable = false;
        }
        else if (SheZhengID_Now == "2")
        {
            transform.Find("SelectC").GetComponent<Button>().interactable = false;
        }
        else if (SheZhengID_Now == "3")
        {
            transform.Find("SelectD").GetComponent<Button>().interactable = false;
        }
        else if (SheZhengID_Now == "4")
        {
            transform.Find("SelectE").GetComponent<Button>().interactable = false;
        }
        else if (SheZhengID_Now == "5")
        {
            transform.Find("SelectF").GetComponent<Button>().interactable = false;
        }
        else if (SheZhengID_Now == "6")
        {
            transform.Find("SelectG").GetComponent<Button>().interactable = false;
        }
    }

    //选择1
    private void SelectA()
    {
        // Clearing must come before the write below; otherwise, for a Member_King member, the scan
        // could find this member itself and reset it to "6".
        DeleteOtherSheZheng("0");
        if (MemberClass == 0)//史册人物成员
        {
            Mainload.Member_King[MemberIndex][28] = "0";
        }
        else if (MemberClass == 1)//趣闻人物成员
        {
            Mainload.Member_King_qu[MemberIndex][25] = "0";
        }
        CloseBT();
    }
    //选择2
    private void SelectB()
    {
        DeleteOtherSheZheng("1");
        if (MemberClass == 0)//史册人物成员
        {
            Mainload.Member_King[MemberIndex][28] = "1";
        }
        else if (MemberClass == 1)//趣闻人物成员
        {
            Mainload.Member_King_qu[MemberIndex][25] = "1";
        }
        CloseBT();
    }
    //选择3
    private void SelectC()
    {
        DeleteOtherSheZheng("2");
        if (MemberClass == 0)//史册人物成员
        {
            Mainload.Member_King[MemberIndex][28] = "2";
        }
        else if (MemberClass == 1)//趣闻人物成员
        {
            Mainload.Member_King_qu[MemberIndex][25] = "2";
        }
        CloseBT();
    }
    //选择4
    private void SelectD()
    {
        DeleteOtherSheZheng("3");
        if (MemberClass == 0)//史册人物成员
        {
            Mainload.Member_King[MemberIndex][28] = "3";
        }
        else if (MemberClass == 1)//趣闻人物成员
        {
            Mainload.Member_King_qu[MemberIndex][25] = "3";
        }
        CloseBT();
    }
    //选择5
    private void SelectE()
    {
        DeleteOtherSheZheng("4");
        if (MemberClass == 0)//史册人物成员
        {
            Mainload.Member_King[MemberIndex][28] = "4";
        }
        else if (MemberClass == 1)//趣闻人物成员
        {
            Mainload.Member_King_qu[MemberIndex][25] = "4";
        }
        CloseBT();
    }
    //选择6
    private void SelectF()
    {
        DeleteOtherSheZheng("5");
        if (MemberClass == 0)//史册人物成员
        {
            Mainload.Member_King[MemberIndex][28] = "5";
        }
        else if (MemberClass == 1)//趣闻人物成员
        {
            Mainload.Member_King_qu[MemberIndex][25] = "5";
        }
        CloseBT();
    }
    //选择7（移除）
    private void SelectG()
    {
        // No DeleteOtherSheZheng call here, since "6" may be shared by any number of members.
        if (MemberClass == 0)//史册人物成员
        {
            Mainload.Member_King[MemberIndex][28] = "6";
        }
        else if (MemberClass == 1)//趣闻人物成员
        {
            Mainload.Member_King_qu[MemberIndex][25] = "6";
        }
        CloseBT();
    }

    //摈弃重复的设政
    private void DeleteOtherSheZheng(string SheZhengID)
    {
        // Set only when the match is found in Member_King, so Member_King_qu is searched only if
        // no Member_King entry held the value.
        bool isGetSameChengJia = false;
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            if(Mainload.Member_King[i][28] == SheZhengID)
            {
                // Only the first match is reset before the break, so the value stays with at most
                // one member only if no more than one held it before. Example: if
                // Member_King_qu[3] holds "2" and no Member_King entry does, SelectC for another
                // member resets Member_King_qu[3][25] to "6" before "2" is written.
                Mainload.Member_King[i][28] = "6";
                isGetSameChengJia = true;
                break;
            }
        }
        if(!isGetSameChengJia)
        {
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                if (Mainload.Member_King_qu[i][25] == SheZhengID)
                {
                    Mainload.Member_King_qu[i][25] = "6";
                    break;
                }
            }
        }
    }

    //关闭按钮
    private void CloseBT()
    {
        // Every Select method ends here, so a single choice both saves the value and closes this
        // panel, showing PanelA again.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
