/*
 * Shows the counterpart found for a member and records the match on confirm. MemberOtherData is
 * "index|id". An index of 0 or more selects a family list in Mainload.Member_other, where the id
 * is searched for. A negative index makes the panel generate a new person into
 * Mainload.HanMenData_ShuoMei. OnEnable parses the data before building the text and portrait, and
 * SureBT relies on the values that step left behind. In the family case the match goes to
 * MemberMarry_act; otherwise a new record is appended to Mainload.Member_qu and the selected
 * member, letters and home data are updated. Both buttons return to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_SiShu_PanelF : MonoBehaviour
{
    public string MemberOtherData;  //行动的成员数据
    public int MemberNowIndex_Select;  //行动的成员index值
    int ShijiaIndex;        //其他人类型  -1是行商游士,0以上是世家
    /// <summary>
    /// Set only by OnEnableShow, and stays -1 when the id is not found. SureBT reads it afterwards.
    /// </summary>
    int MemberOtherIndex;       //其他人index值
    string MemberID;        //人物内部编号
    GameObject PerLiHuiA;

    void Awake()
    {
        PerLiHuiA = Resources.Load("PerLiHuiBig") as GameObject;
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CancelBT();
        });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SureBT();
        });
        InitShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);   //设置原始状态
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f); //出场动画
    }

    void InitShow()
    {
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[405][Mainload.SetData[4]];  //取消
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[406][Mainload.SetData[4]];  //确定
    }

    void OnEnableData()
    {
        // Throws if MemberOtherData is "null". PanelE only opens this panel with another value.
        ShijiaIndex = int.Parse(MemberOtherData.Split('|')[0]);
        MemberID = MemberOtherData.Split('|')[1];
    }

    void OnEnableShow()
    {
        for (int a = 0; a < transform.Find("LiHuiShow").childCount; a++)
        {
            Destroy(transform.Find("LiHuiShow").GetChild(a).gameObject);
        }

        if (ShijiaIndex >= 0)   //普通世家
        {
            // Reset first so a failed search is detectable after the loop.
            MemberOtherIndex = -1;
            for (int a = 0; a < Mainload.Member_other[ShijiaIndex].Count; a++)
            {
                if (Mainload.Member_other[ShijiaIndex][a][0] == MemberID)
                {
                    MemberOtherIndex = a;
                    // Field 4 of column 2 picks the text template. "@" is replaced with the family
                    // name and "$" with field 0 of column 2.
                    if (Mainload.Member_other[ShijiaIndex][a][2].Split('|')[4] == "0")  //男性对象进行展示
                    {
                        transform.Find("Data").GetComponent<Text>().text = AllText.Text_UIA[1482][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", Mainload.Member_other[ShijiaIndex][a][2].Split('|')[0]);
                    }
                    else  //女性对象
                    {
                        transform.Find("Data").GetComponent<Text>().text = AllText.Text_UIA[1483][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", Mainload.Member_other[ShijiaIndex][a][2].Split('|')[0]);
                    }

                    //此处添加立绘
                    GameObject G_m = Instantiate(PerLiHuiA);
                    // The portrait is named by the index inside this family's list.
                    G_m.name = a.ToString();
                    G_m.transform.GetComponent<PerLiHuiBig>().ShowID = 5;
                    G_m.transform.GetComponent<PerLiHuiBig>().ShijiaIndex = ShijiaIndex;
                    G_m.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;
                    G_m.transform.SetParent(transform.Find("LiHuiShow"));
                    G_m.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                    G_m.transform.localPosition = new Vector3(0, 0, 0);
                    break;
                }
            }

            // With no match there is nothing to confirm, so the panel returns to PanelA at once.
            if (MemberOtherIndex == -1)  //防止出现问题,直接返回
            {
                CancelBT();
            }
        }
        else  //行商游士或神种
        {
            // A fresh list each time, so the generated person is always at index 0 and any earlier
            // one is discarded.
            Mainload.HanMenData_ShuoMei = new List<List<string>>();
            string MaleB = "0";
            float GongP = 0;
            float ZhiP = 0;
            float JianZ = TrueRandom.GetRanom(10) + 5;
            float FengL = TrueRandom.GetRanom(20) + 5;
            // MaleB becomes the other value of the selected member's field 4 of column 4. "0"
            // gives "1", and anything else leaves "0".
            if (Mainload.Member_now[MemberNowIndex_Select][4].Split('|')[4] == "0")
            {
                MaleB = "1";
            }
            // Id "0" gives a random GongP with an offset of 30 and leaves ZhiP at 0. Any other id
            // does the reverse.
            if (MemberID == "0")
            {
                GongP = TrueRandom.GetRanom(60) + 30;
            }
            else
            {
                ZhiP = TrueRandom.GetRanom(60) + 30;
            }
            Mainload.HanMenData_ShuoMei.Add(FormulaData.CreatHanMen_ShuoMei(MaleB, GongP, ZhiP, JianZ, FengL, 1));

            // The text reads the gender back from the generated record rather than from MaleB.
            if (Mainload.HanMenData_ShuoMei[0][2].Split('|')[4] == "0")  //男性对象进行展示
            {
                // The same -100 is written into field 1 of the new record's column 2 in SureBT.
                transform.Find("Data").GetComponent<Text>().text = AllText.Text_UIA[1482][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(-100, false)).Replace("$", Mainload.HanMenData_ShuoMei[0][2].Split('|')[0]);
            }
            else  //女性对象
            {
                transform.Find("Data").GetComponent<Text>().text = AllText.Text_UIA[1483][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(-100, false)).Replace("$", Mainload.HanMenData_ShuoMei[0][2].Split('|')[0]);
            }

            //此处添加立绘
            GameObject G_m = Instantiate(PerLiHuiA);
            // Named "0", the index of the generated person in HanMenData_ShuoMei. No ShijiaIndex
            // is set on this card.
            G_m.name = "0";
            G_m.transform.GetComponent<PerLiHuiBig>().ShowID = 9;
            G_m.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;
            G_m.transform.SetParent(transform.Find("LiHuiShow"));
            G_m.transform.localScale = new Vector3(1.3f, 1.3f, 1);
            G_m.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    void SureBT()
    {
        if (ShijiaIndex >= 0)  //世家
        {
            // Uses the MemberOtherIndex found by OnEnableShow.
            FormulaData.MemberMarry_act(-1, MemberNowIndex_Select, ShijiaIndex, MemberOtherIndex, 0, "null", 1000000, false);

            //此处进行放松效果
            FormulaData.RelaxChangeShiJia(-1, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split('|')[0])), -2, 0);
        }
        else  //是神种
        {
            List<string> m = Mainload.HanMenData_ShuoMei[0];
            string[] s = m[2].Split('|');
            string IFRelax = "0";
            // Checked before column 26 is changed further down, so it reflects the state before
            // this match.
            if (Mainload.Member_now[MemberNowIndex_Select][26] == "1" || Mainload.Member_now[MemberNowIndex_Select][26] == "3")    //刺促效果
            {
                IFRelax = "1";
                FormulaData.RelaxFuqiEffect_ChiCu(MemberNowIndex_Select);
            }
            FormulaData.TaskOrder_AddNum(15, 1);
            // BeFirst becomes true if any '|' entry of the member's column 23, or of the generated
            // column 29, has "0" or "1" before its first '@'. For example, "2@a|1@b" matches at
            // the second entry. The second list is scanned only if the first finds nothing.
            bool BeFirst = false;
            string[] ForMember = Mainload.Member_now[MemberNowIndex_Select][23].Split('|');
            string[] ForMember_B = m[29].Split('|');
            for (int a = 0; a < ForMember.Length; a++)
            {
                if (ForMember[a].Split('@')[0] == "0" || ForMember[a].Split('@')[0] == "1")
                {
                    BeFirst = true;
                    break;
                }
            }
            if (!BeFirst)
            {
                for (int a = 0; a < ForMember_B.Length; a++)
                {
                    if (ForMember_B[a].Split('@')[0] == "0" || ForMember_B[a].Split('@')[0] == "1")
                    {
                        BeFirst = true;
                        break;
                    }
                }
            }

            // Column 2 of the new record keeps generated fields 0 and 2 to 8, puts -100 in field
            // 1, the member's id in field 9, the old field 1 in field 10 and field 9 last. This
            // needs at least ten fields in s. Column 4 copies the member's column 3 with field 2
            // set to "null".
            Mainload.Member_qu.Add(new List<string> {
                "M"+ Mainload.IdIndex[0].ToString(),  //内部编号  0 (M:成员)
                m[1],     //成员名字  1
                s[0] + "|-100|" + s[2] + "|" + s[3] + "|" + s[4] + "|" + s[5] + "|" + s[6] + "|" + s[7] + "|" + s[8] + "|"+ Mainload.Member_now[MemberNowIndex_Select][0]+ "|" + s[1] + "|" + s[9],     //数值  2 技艺德专人福|男女|年龄|剩余年寿|是否可身孕|学识等级|状态|邻里关系|亲事|管理邻里|原性格
                "null",     //对话内容  3
                Mainload.Member_now[MemberNowIndex_Select][3].Split('|')[0] + "|" + Mainload.Member_now[MemberNowIndex_Select][3].Split('|')[1] + "|null|" + Mainload.Member_now[MemberNowIndex_Select][3].Split('|')[3],//家庭地区  4
                m[3],     //天赋  5
                m[4],     //气属性  6
                m[5],     //气质  7
                m[6],     //性格  8
                m[7],     //劳动 9
                m[8],     //大心念  10
                m[16],     //小心愿1 11
                m[17],     //小心愿2 12
                m[18],     //小心愿3 13
                "null|null|null", //位置 14
                m[19],     //雅好(节日和趣事) 15
                m[20],   //音律 16
                m[13], //姿容 17
                m[12], //身形 18
                m[22],//生育能力 19
                FormulaData.GetTiliMax(int.Parse(m[3])).ToString(),     //体力  20
                "0|0|0|0|0|0|0",     //体力按部位区分  21
                Mainload.Member_now[MemberNowIndex_Select][32].Split('|')[0]+"|"+ Mainload.Member_now[MemberNowIndex_Select][32].Split('|')[1]+"|0|0|0|0",     //疲劳值  22
                m[24],     //能力属性  23
                FormulaData.NoChild(int.Parse(s[4])),     //是否不孕 24
                "0",     //怀孕情况  25
                "null",    //母亲情况  26
                m[29],  //女工  27
                "null",  //背景故事  28
                 IFRelax,        //放松状况  29
                 "0@0@0@-1@-1|0",        //生产  30
                 FormulaData.MemberQu_Relaxinit(BeFirst, Mainload.Member_now[MemberNowIndex_Select][7],Mainload.Member_now[MemberNowIndex_Select][8],Mainload.Member_now[MemberNowIndex_Select][9],Mainload.Member_now[MemberNowIndex_Select][10],Mainload.Member_now[MemberNowIndex_Select][20], Mainload.Member_now[MemberNowIndex_Select][5],m[4],m[5],m[6],m[7],m[19],s[8],1000000,1),        //亲情邻里友情情人  31 
                "-1|0|0"        //心绪  32
            });

            // Advanced after use, so with IdIndex[0] at 37 the new record is "M37" and the next id
            // is 38.
            Mainload.IdIndex[0]++;

            //神种信件
            if (s[4] == "0")  //男性
            {
                FormulaData.AddMemberStory(0, -1, MemberNowIndex_Select, "80", FormulaData.GetShijiaName(-100, false), s[0]);  //xxx和yyy神种先民订下婚事

                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "82", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberNowIndex_Select][4].Split('|')[0]);    //xxx来自yyy地的xxx遣人向祭祀官提亲
            }
            else
            {
                FormulaData.AddMemberStory(0, -1, MemberNowIndex_Select, "79", FormulaData.GetShijiaName(-100, false), s[0]);  //xxx和yyy神种先民订下婚事

                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "81", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberNowIndex_Select][4].Split('|')[0]);    //xxx来自yyy地的xxx遣人向祭祀官提亲
            }

            //对应神仙解决
            if (Mainload.Member_now[MemberNowIndex_Select][26] == "0")
            {
                Mainload.Member_now[MemberNowIndex_Select][26] = "1";
            }
            else if (Mainload.Member_now[MemberNowIndex_Select][26] == "2" || Mainload.Member_now[MemberNowIndex_Select][26] == "4" || Mainload.Member_now[MemberNowIndex_Select][26] == "5" || Mainload.Member_now[MemberNowIndex_Select][26] == "6")
            {
                Mainload.Member_now[MemberNowIndex_Select][26] = "3";
            }
            else if (Mainload.Member_now[MemberNowIndex_Select][26] == "1" || Mainload.Member_now[MemberNowIndex_Select][26] == "3")
            {
                Mainload.Member_now[MemberNowIndex_Select][39] = (int.Parse(Mainload.Member_now[MemberNowIndex_Select][39]) + 1).ToString();
            }

            //身形数据 
            if (int.Parse(Mainload.Member_now[MemberNowIndex_Select][34]) <= 0)
            {
                Mainload.Member_now[MemberNowIndex_Select][34] = (TrueRandom.GetRanom(2) + 1).ToString();   //1为中华  2为庸行
            }

            //home数据
            if (Mainload.Member_now[MemberNowIndex_Select][3].Split('|')[0] != "null")
            {
                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberNowIndex_Select][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberNowIndex_Select][3].Split('|')[0])][5]) + 1).ToString();
                FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberNowIndex_Select][3].Split('|')[0]), -1);
            }
        }

        // Queued for both branches.
        Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[167][Mainload.SetData[4]] }); //完成工作任务

        //回到起始页面
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Changes no data, only switches back to PanelA.
    /// </summary>
    void CancelBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
