/*
 * Lists the members of Mainload.Member_other[ShijiaIndex] who pass a status filter and whose sex
 * field differs from SexID, then performs a marriage with the one picked. Act_MemberHZ_BB sets
 * ShowID, SexID, MemberIndex_king and ShijiaIndex before enabling this panel, and OnEnable
 * rebuilds the grid from them each time. SelectBT calls FormulaData.MemberMarry_act, applies a
 * relation bonus through RelaxChange_OnLyShiJia, queues a tip, then closes panels according to the
 * parent's ActPosi. CloseBT goes back to PanelB.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Act_MemberHZ_BC : MonoBehaviour
{
    public int ShowID;//0跨家指派，1跨家联姻
    public string SexID;
    public int MemberIndex_king;//跨势家联姻时，国主成员的序号
    public int ShijiaIndex;
    //预制类
    private GameObject PerMemberA;

    //脚本类
    void Awake()
    {
        PerMemberA = Resources.Load("PerMemberBT") as GameObject;
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        InitShow();
    }

    void OnEnable() //UI覆盖显示方式
    {
        OnEnableShow();
    }

    //初始化显示
    private void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1534][Mainload.SetData[4]];
    }

    //覆顶界面显示
    private void OnEnableShow()
    {
        int j;
        //清空列表
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        j = 0;
        for (int i = 0; i < Mainload.Member_other[ShijiaIndex].Count; i++)
        {
            // Field 3 must parse as an integer or Int32.Parse throws; field 2 must hold at least
            // five '|'-separated parts, since the fifth is compared with SexID.
            if (System.Int32.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[ShijiaIndex][i][21] != "1" && Mainload.Member_other[ShijiaIndex][i][21] != "3" && Mainload.Member_other[ShijiaIndex][i][16] == "0" && Mainload.Member_other[ShijiaIndex][i][2].Split('|')[4] != SexID)//在时间内，没有老死、没有离世,没有私奔刺客，且性别不同
            {
                if(Mainload.Member_other[ShijiaIndex][i][9].Split('|')[0].Split('@')[0] != "5" )//不是女承继人
                {
                    GameObject MemberObj = Instantiate(PerMemberA) as GameObject;
                    MemberObj.name = i.ToString();
                    MemberObj.transform.GetComponent<PerMemberBT>().ShowId = 167;
                    MemberObj.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
                    MemberObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    MemberObj.transform.localScale = new Vector3(1, 1, 1);
                    // Four-column grid: j = 5 gives column 1, row 1, so x = 52 + 92 = 144 and y =
                    // -60 - 115 = -175; j / 4 is already integer division.
                    MemberObj.transform.localPosition = new Vector3(52 + 92 * (j % 4), -60 - 115 * (Mathf.FloorToInt(j / 4)), 0);
                    j += 1;
                }
            }
        }
        //刷新滚动条
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(j / 4f));
    }

    //单击按钮
    public void SelectBT(int MemberIndex)
    {
        if(ShowID == 0)//跨势家指派成员
        {
            float XiaoAdd = 0;
            if(SexID == "0")//男性跨势家指派
            {
                // Here the other side's pair (ShijiaIndex, MemberIndex) is passed first and (-2,
                // MemberIndex_king) third and fourth, the reverse of the else branch.
                FormulaData.MemberMarry_act(ShijiaIndex, MemberIndex, -2, MemberIndex_king, 0, "null", 1000000, false);
                // The bonus is a fifth of what ShijiaRelaxAdd_ForRelaxFuqi returns for the first
                // '|' part of field 20 of the last record in Member_Other_qu[ShijiaIndex], read
                // after the marriage call.
                XiaoAdd = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(System.Single.Parse(Mainload.Member_Other_qu[ShijiaIndex][Mainload.Member_Other_qu[ShijiaIndex].Count - 1][20].Split('|')[0])) * 0.2f;
            }
            else//女性跨势家指派
            {
                FormulaData.MemberMarry_act(-2, MemberIndex_king, ShijiaIndex, MemberIndex, 0, FormulaData.GetShenfen_KingQuQin(MemberIndex_king, false), 1000000, false);
                XiaoAdd = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(System.Single.Parse(Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][21].Split('|')[0])) * 0.2f;
            }
            FormulaData.RelaxChange_OnLyShiJia(-2, ShijiaIndex, XiaoAdd);
        }
        else if(ShowID == 1)//周室之主娶跨势家女
        {
            FormulaData.MemberMarry_act(-2, MemberIndex_king, ShijiaIndex, MemberIndex, 0, FormulaData.GetShenfen_KingQuQin(MemberIndex_king, false), 1000000, false);
            float XiaoAdd = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(System.Single.Parse(Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][21].Split('|')[0])) * 0.2f;
            FormulaData.RelaxChange_OnLyShiJia(-2, ShijiaIndex, XiaoAdd);
        }

        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[167][Mainload.SetData[4]]});//您与跨势家……的外邦成员结成夫妇。

        // When ActPosi is 0 the parent panel is hidden, which also hides this child panel;
        // otherwise only the flag is cleared and no panel is changed here.
        if(transform.parent.GetComponent<Act_MemberHZ_B>().ActPosi == 0)//派系成员面板内的操作，且是多文本
        {
            transform.parent.parent.Find("PanelH").GetComponent<KingMemberPanelH>().UpdateShow();
            transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Mainload.isKingPostMeetPanelOpen = false;
        }

    }

    //功能函数
    //关闭按钮
    private void CloseBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
