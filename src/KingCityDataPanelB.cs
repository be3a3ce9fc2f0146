/*
 * Shows a yes/no dialog for removing the holder of one KingCityData_now slot and applies the
 * removal when confirmed. Each time the panel is enabled it pops in from zero scale. It then
 * parses the slot's "owner|memberId" entry and finds the holder in one of three member lists,
 * picked by the owner index. Last, it fills Info with text chosen by ShowID. SureBT uses the
 * ShijiaIndex and MemberIndex cached by OnEnableData, so a confirmation always acts on the state
 * read at the last enable; after rewriting the holder's record it queues a tip, calls NewShow on
 * the sibling PanelA and hides itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class KingCityDataPanelB : MonoBehaviour
{
    /// <summary>
    /// Used twice: minus 2 as the row of KingCityData_now, and unchanged as the position in the
    /// split name list. For example, 2 reads row 0 and the third name, so values below 2 cannot
    /// load data.
    /// </summary>
    public int GuanIndex;                               //官位
    /// <summary>
    /// 0 picks text 919 and tip 20, 1 picks text 1190 and tip 237; any other value leaves Info
    /// unchanged and queues no tip.
    /// </summary>
    public int ShowID = 0;                              //显示ID，确认类文字显示

    private int ShijiaIndex;                            //该官位拥有者的世家ID
    private string MemberID;                            //该官位拥有者的人物ID
    /// <summary>
    /// A position within whichever list matches ShijiaIndex, not an ID; if no member matches, it
    /// keeps the value from the previous enable.
    /// </summary>
    private int MemberIndex;                            //该官位拥有者的人物ID
    private string shijiaName;                          //该官位拥有者的世家名字
    private string MemberName;                          //该官位拥有者的人物名字
    private string GuanName;                            //该官位用于显示的名字


    // Use this for initialization
    void Start()
    {
        // Both the backdrop and the cancel button just hide the panel without changing data.
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        // On first activation Unity runs OnEnable before Start, so the button labels are written
        // once, after the first data load.
        initShow();
    }

    private void OnEnable()
    {
        // OnEnable runs on every activation, so the scale is reset each time for the 0.3 s OutBack
        // tween to grow the panel from nothing.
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
        // The entry is "owner|memberId"; int.Parse throws if the first part is not an integer.
        ShijiaIndex = int.Parse(Mainload.KingCityData_now[GuanIndex - 2].Split('|')[0]);
        MemberID = Mainload.KingCityData_now[GuanIndex - 2].Split('|')[1];

        shijiaName = FormulaData.GetShijiaName(ShijiaIndex, false);
        // -1 searches Member_now (name in column 4), 0 or above searches Member_other[owner] (name
        // in column 2), -100 searches Member_Hanmen (column 2); any other negative value updates
        // neither the index nor the name.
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

        // Names are '|'-separated in Text_AllShenFen[5][3], in the column given by
        // Mainload.SetData[4], and indexed by GuanIndex itself, not GuanIndex - 2.
        GuanName = AllText.Text_AllShenFen[5][3][Mainload.SetData[4]].Split('|')[GuanIndex];
    }

    //脚本启用时显示
    void OnEnableShow()
    {

        if (ShowID == 0)
        {
            // Placeholders in the template: @ takes the clan name, $ the member name, ^ the
            // position name.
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
            // Column 12's part before '|' is split on '@'; fields 1–4 are parsed for GuanZhi_Null,
            // so fewer than five fields throws. For example, "5@7@1@2@3|x" gives fields 7, 1, 2,
            // 3.
            string[] guanzhiarray = Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@');
            //增加履历
            FormulaData.AddMemberStory(0, -1, MemberIndex, "99", GuanName, "null");
            //废官
            FormulaData.GuanZhi_Null(int.Parse(guanzhiarray[1]), int.Parse(guanzhiarray[2]), int.Parse(guanzhiarray[3]), int.Parse(guanzhiarray[4]), Mainload.Member_now[MemberIndex][4].Split('|')[0], 2, MemberIndex);

            // is_WuGuan reads column 12 before it is overwritten. When true, a fixed record is
            // written; otherwise field 1 is kept and the rest are reset, so "5@7@1@2@3|x" becomes
            // "5@7@0@-1@-1|0".
            if (FormulaData.is_WuGuan(Mainload.Member_now[MemberIndex][12].Split('|')[0]))
            {
                Mainload.Member_now[MemberIndex][12] = "5@3@2@-1@-1|0";
            }
            else
            {
                Mainload.Member_now[MemberIndex][12] = "5@" + guanzhiarray[1] + "@0@-1@-1|0";
            }
            //忠诚度下降
            Mainload.Member_now[MemberIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][11], (-1 * (TrueRandom.GetRanom(30) + 30)).ToString(), false);
            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);
        }
        else
        {
            // Stays "null" unless the slot checked below names an own-clan holder.
            string GuanMemberid = "null";       //市令等高官的人物ID
            // Only a Guan_JingCheng[0][6] entry whose owner part is "-1" gives a member ID to look
            // up.
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
            {
                GuanMemberid = Mainload.Guan_JingCheng[0][6].Split('|')[1];
            }

            //市令部分
            if (GuanMemberid != "null")
            {
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (GuanMemberid == Mainload.Member_now[i][0])
                    {
                        // That member gets an event when GetRanom(100) returns below 40; the loop
                        // stops at the first ID match either way.
                        if (TrueRandom.GetRanom(100) < 40)
                        {
                            CreateMemberEvent.AddMemberEvent("5@0@null@0@1", -1, 0, i, 0, "null");
                        }
                        break;
                    }
                }
            }
            if (ShijiaIndex >= 0)
            {
                // Other-clan members keep this record in column 9, not column 12.
                string[] guanzhiarray = Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@');
                //废官
                FormulaData.GuanZhi_Null(int.Parse(guanzhiarray[1]), int.Parse(guanzhiarray[2]), int.Parse(guanzhiarray[3]), int.Parse(guanzhiarray[4]), Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0], 1, MemberIndex);

                if (FormulaData.is_WuGuan(Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0]))
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "5@3@2@-1@-1|0";
                }
                else if (int.Parse(guanzhiarray[1]) > 0)
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "5@" + ((int.Parse(guanzhiarray[1]) - 1).ToString()) + "@0@-1@-1|0";
                }
                else
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "0@0@0@-1@-1|0";
                }

                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);

                // Gets the field 1 value parsed before the rewrite, not the lowered one.
                FormulaData.BaMianGuan_ChangeRelax(ShijiaIndex, 0, MemberIndex, int.Parse(guanzhiarray[1]));
            }
            else if (ShijiaIndex == -100)
            {
                string[] guanzhiarray = Mainload.Member_Hanmen[MemberIndex][9].Split('|')[0].Split('@');

                //废官
                FormulaData.GuanZhi_Null(int.Parse(guanzhiarray[1]), int.Parse(guanzhiarray[2]), int.Parse(guanzhiarray[3]), int.Parse(guanzhiarray[4]), Mainload.Member_Hanmen[MemberIndex][2].Split('|')[0], 1, MemberIndex);

                // Removing shifts later Member_Hanmen entries down by one, so MemberIndex only
                // matches again after OnEnableData runs.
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

        // PanelA is a sibling under the same parent; it is refreshed before this panel hides.
        transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
        gameObject.SetActive(false);
    }

}
