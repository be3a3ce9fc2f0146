/*
 * Confirms and applies the removal of the holder of one Guan_JingCheng slot, addressed by a level
 * and an index within that level. Each time the panel is enabled it pops in from zero scale. It
 * parses the slot's "owner|memberId" entry, finds the holder's list position and name by owner
 * index, and writes Info text chosen by ShowID. SureBT acts on the cached ShijiaIndex and
 * MemberIndex. It rewrites the holder's record in Member_now, Member_other or Member_Hanmen, and
 * may give a higher own-clan official an event. It then queues a tip, refreshes sibling PanelA and
 * hides itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class KingCityDataPanelD : MonoBehaviour
{
    /// <summary>
    /// The first index into Guan_JingCheng; plus 4, it also picks the name row in
    /// Text_AllShenFen[5].
    /// </summary>
    public int GuanLv_JingCheng = 0;                      //官位层级
    public int GuanIndex_JingCheng;                       //官位
    /// <summary>
    /// 0 picks text 919 and tip 20, 1 picks text 1190 and tip 237; other values set neither.
    /// </summary>
    public int ShowID = 0;                              //显示ID，确认类文字显示

    private int ShijiaIndex;                            //该官位拥有者的世家ID
    private string MemberID;                            //该官位拥有者的人物ID
    /// <summary>
    /// A list position, not an ID; it keeps its old value when no member matches.
    /// </summary>
    private int MemberIndex;                            //该官位拥有者的人物ID
    private string shijiaName;                          //该官位拥有者的世家名字
    private string MemberName;                          //该官位拥有者的人物名字
    private string GuanName;                            //该官位用于显示的名字


    // Use this for initialization
    void Start()
    {
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }

    private void OnEnable()
    {
        // Reset on every activation so the 0.3 s OutBack tween always grows the panel from
        // nothing.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();

        //动效
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// 仅启动初始化显示文字，不会每次启动都加载
    /// </summary>
    void initShow()
    {
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    /// <summary>
    /// 脚本启动时加载数据
    /// </summary>
    void OnEnableData()
    {
        // The slot holds "owner|memberId"; a non-integer owner part makes int.Parse throw.
        ShijiaIndex = int.Parse(Mainload.Guan_JingCheng[GuanLv_JingCheng][GuanIndex_JingCheng].Split('|')[0]);
        MemberID = Mainload.Guan_JingCheng[GuanLv_JingCheng][GuanIndex_JingCheng].Split('|')[1];

        shijiaName = FormulaData.GetShijiaName(ShijiaIndex, false);
        // -1 searches Member_now (name in column 4), 0 or above Member_other[owner] (column 2),
        // -100 Member_Hanmen (column 2); other negative owners leave the index and name unchanged.
        if (ShijiaIndex == -1)
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (MemberID == Mainload.Member_now[i][0])
                {
                    MemberIndex = i;
                    MemberName = Mainload.Member_now[i][4].Split('|')[0];
                    break;
                }
            }
        }
        else if (ShijiaIndex >= 0)
        {
            for (int i = 0; i < Mainload.Member_other[ShijiaIndex].Count; i++)
            {
                if (MemberID == Mainload.Member_other[ShijiaIndex][i][0])
                {
                    MemberIndex = i;
                    MemberName = Mainload.Member_other[ShijiaIndex][i][2].Split('|')[0];
                    break;
                }
            }
        }
        else if (ShijiaIndex == -100)
        {
            for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
            {
                if (MemberID == Mainload.Member_Hanmen[i][0])
                {
                    MemberIndex = i;
                    MemberName = Mainload.Member_Hanmen[i][2].Split('|')[0];
                    break;
                }
            }
        }

        // The name row is level + 4, so level 0 reads [5][4] and level 2 reads [5][6];
        // GuanIndex_JingCheng then picks the '|'-separated name.
        GuanName = AllText.Text_AllShenFen[5][GuanLv_JingCheng + 4][Mainload.SetData[4]].Split('|')[GuanIndex_JingCheng];
    }

    //脚本启用时显示
    void OnEnableShow()
    {

        if (ShowID == 0)
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[919][Mainload.SetData[4]].Replace("@", shijiaName).Replace("$", MemberName).Replace("^", GuanName);
        }
        else if (ShowID == 1)
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1190][Mainload.SetData[4]].Replace("@", MemberName);
        }
    }

    private void CancelBT()
    {
        gameObject.SetActive(false);
    }

    //确认
    private void SureBT()
    {
        if (ShijiaIndex == -1)
        {
            // Fields 1–4 of the part before '|' are parsed, so a record with fewer than five '@'
            // fields throws.
            string[] guanzhiarray = Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@');
            //增加履历
            FormulaData.AddMemberStory(0, -1, MemberIndex, "99", GuanName, "null");
            //废官
            FormulaData.GuanZhi_Null(int.Parse(guanzhiarray[1]), int.Parse(guanzhiarray[2]), int.Parse(guanzhiarray[3]), int.Parse(guanzhiarray[4]), Mainload.Member_now[MemberIndex][4].Split('|')[0], 2, MemberIndex);

            // Field 1 is kept and the rest reset: "5@7@1@2@3|x" becomes "5@7@0@-1@-1|0".
            Mainload.Member_now[MemberIndex][12] = "5@" + guanzhiarray[1] + "@0@-1@-1|0";

            //忠诚度下降
            Mainload.Member_now[MemberIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][11], (-1 * (TrueRandom.GetRanom(30) + 30)).ToString(), false);
            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);
        }
        else
        {
            string GuanMemberid = "null";       //市令等高官的人物ID
            //下一级高官的判定
            if (GuanLv_JingCheng == 0 && GuanIndex_JingCheng <= 6)
            {
                if (Mainload.Guan_JingCheng[1][1].Split('|')[0] == "-1")
                {
                    GuanMemberid = Mainload.Guan_JingCheng[1][1].Split('|')[1];
                }
                else if (Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1")
                {
                    GuanMemberid = Mainload.Guan_JingCheng[2][1].Split('|')[1];
                }
            }
            else if (GuanLv_JingCheng == 0 && GuanIndex_JingCheng > 6)
            {
                if (Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1")
                {
                    GuanMemberid = Mainload.Guan_JingCheng[1][2].Split('|')[1];
                }
            }
            else if (GuanLv_JingCheng == 1)
            {
                if (Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1")
                {
                    GuanMemberid = Mainload.Guan_JingCheng[2][1].Split('|')[1];
                }
            }


            //市令部分
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // A matching member gets an event when GetRanom(100) returns below 40; the scan
                // ends at the first match.
                if (GuanMemberid == Mainload.Member_now[i][0])
                {
                    if (TrueRandom.GetRanom(100) < 40)
                    {
                        CreateMemberEvent.AddMemberEvent("5@0@null@0@1", -1, 0, i, 0, "null");
                    }
                    break;
                }
            }
            if (ShijiaIndex >= 0)
            {
                // Other-clan members keep this record in column 9.
                string[] guanzhiarray = Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@');
                //废官
                FormulaData.GuanZhi_Null(int.Parse(guanzhiarray[1]), int.Parse(guanzhiarray[2]), int.Parse(guanzhiarray[3]), int.Parse(guanzhiarray[4]), Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0], 1, MemberIndex);
                
                // Positive field 1 drops by one: "5@4@…" becomes "5@3@0@-1@-1|0"; otherwise
                // "0@0@0@-1@-1|0".
                if (int.Parse(guanzhiarray[1]) > 0)
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "5@" + ((int.Parse(guanzhiarray[1]) - 1).ToString()) + "@0@-1@-1|0";
                }
                else
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "0@0@0@-1@-1|0";
                }

                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);

                // Passes field 1 as parsed before the rewrite.
                FormulaData.BaMianGuan_ChangeRelax(ShijiaIndex, 0, MemberIndex, int.Parse(guanzhiarray[1]));
            }
            else if (ShijiaIndex == -100)
            {
                string[] guanzhiarray = Mainload.Member_Hanmen[MemberIndex][9].Split('|')[0].Split('@');

                //废官
                FormulaData.GuanZhi_Null(int.Parse(guanzhiarray[1]), int.Parse(guanzhiarray[2]), int.Parse(guanzhiarray[3]), int.Parse(guanzhiarray[4]), Mainload.Member_Hanmen[MemberIndex][2].Split('|')[0], 1, MemberIndex);

                // Later Member_Hanmen entries shift down by one, so MemberIndex is only valid
                // again after the next OnEnableData.
                Mainload.Member_Hanmen.RemoveAt(MemberIndex);
            }
        }

        if (ShowID == 0)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[20][Mainload.SetData[4]] });
        }
        else if (ShowID == 1)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[237][Mainload.SetData[4]] });
        }

        // Refreshes the sibling PanelA before hiding, so it reflects the emptied slot.
        transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
        gameObject.SetActive(false);
    }

}
