/*
 * Builds a layered character portrait when the object starts. initData picks one of several
 * Mainload tables by ShowID, uses the GameObject's name as the row index, and fills LiHuiID, Sex,
 * PX_ID, OldNum and GuanShowID. initShow turns OldNum into folder names using the
 * Mainload.OldFenjie thresholds and builds five Resources paths from those fields. It then
 * instantiates the five prefabs as children of this object. initData must run before initShow,
 * because initShow reads every field initData sets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//会视野3
public class PerLiHuiSmall : MonoBehaviour
{
    /// <summary>
    /// ShowID chooses both the table and field layout initData reads, and the path scheme initShow
    /// uses; 6, 12, 13 and 1 have their own schemes. Only 0–9, 11–13, 15 and 16 have a branch in
    /// initData.
    /// </summary>
    [SerializeField]
    public int ShowID;
    /// <summary>
    /// Outer index into the per-family tables used for ShowID 5 and 11 (Member_other,
    /// Member_Other_qu) and 6 (Doctor_now).
    /// </summary>
    public int ShijiaIndex;//视角下显示别人的数据时，记住开始时的视角
    /// <summary>
    /// FengdiIndex and NongZIndex are the first two indices into ZhuangTou_now, read only when
    /// ShowID is 13.
    /// </summary>
    public int FengdiIndex;
    public int NongZIndex;

    int SceneIndex=0;    //记录场景中哪个城市的artID，（字符指向）,主要用于会视野时哪个城市的情楼
    /// <summary>
    /// Appearance IDs separated by '|'. initShow takes part 0 for houfa, 1 for shen, 2 for tou and
    /// 3 for qianfa. The parity of part 1 also picks A/C versus B/D in the GuanShowID prefix.
    /// </summary>
    string LiHuiID;
    /// <summary>
    /// Folder segment in every path except the ShowID 6 ones; read from the record, except ShowID
    /// 8, which fixes it to "1".
    /// </summary>
    string Sex;
    string PX_ID;
    /// <summary>
    /// The string "null" (not a C# null) means the regular shen layer is used; any other value is a
    /// relative path such as "A/3" placed under the ".../5/" folder.
    /// </summary>
    string GuanShowID;
    /// <summary>
    /// Compared with Mainload.OldFenjie to choose the age folders, and for ShowID 0 and 5 to gate
    /// the GuanShowID check.
    /// </summary>
    int OldNum;

    /// <summary>
    /// The five layer paths built by initShow; they are fields, but only initShow reads them.
    /// </summary>
    string ResoceShowID_HF;
    string ResoceShowID_Shen;
    string ResoceShowID_Tou;
    string ResoceShowID_PX;
    string ResoceShowID_QF;
    /// <summary>
    /// Runs once when the component first starts; changing ShowID or the name afterwards does not
    /// rebuild the layers.
    /// </summary>
    private void Start()//initView
    {
        initData();
        initShow();
    }
    /// <summary>
    /// Every branch except ShowID 8 parses the GameObject's name as a row index, so the object must
    /// be named with a valid row number. Field positions differ per table: most keep PX and Sex at
    /// '|' positions 8 and 4 of field 2, but Doctor_now and ZhuangTou_now use positions 3 and 1.
    /// </summary>
    void initData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);//1|33|.....
        if (ShowID == 0)
        {
            PX_ID = Mainload.Member_now[int.Parse(name)][5];
            Sex = Mainload.Member_now[int.Parse(name)][4].Split('|')[4];
            OldNum = int.Parse(Mainload.Member_now[int.Parse(name)][6]);
            LiHuiID = Mainload.Member_now[int.Parse(name)][1];
            GuanShowID = "null";
            // The override is only considered once OldNum reaches OldFenjie[1], the same threshold
            // where initShow moves to the band-2 folders. Branches 2, 8 and 15 run the same test
            // without this age gate.
            if (OldNum >= Mainload.OldFenjie[1])
            {
                // Only the first '|' entry of field 12 is examined, as two '@' parts. Part 0 must
                // be "5", is_WuGuan splits A/B from C/D, and part 1 becomes the last path segment.
                // Example: entry "5@3", LiHuiID "2|4|1|0", not WuGuan; 4 is even, so the result is
                // "A/3".
                if (Mainload.Member_now[int.Parse(name)][12].Split('|')[0].Split('@')[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_now[int.Parse(name)][12].Split('|')[0]))
                {
                    if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                    {
                        GuanShowID = "A/" + Mainload.Member_now[int.Parse(name)][12].Split('|')[0].Split('@')[1];//有戴武官，A
                    }
                    else
                    {
                        GuanShowID = "B/" + Mainload.Member_now[int.Parse(name)][12].Split('|')[0].Split('@')[1];//没戴武官，B
                    }
                }
                else if(Mainload.Member_now[int.Parse(name)][12].Split('|')[0].Split('@')[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_now[int.Parse(name)][12].Split('|')[0]))
                {
                    if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                    {
                        GuanShowID = "C/" + Mainload.Member_now[int.Parse(name)][12].Split('|')[0].Split('@')[1];
                    }
                    else
                    {
                        GuanShowID = "D/" + Mainload.Member_now[int.Parse(name)][12].Split('|')[0].Split('@')[1];
                    }
                }

            }
        }
        else if (ShowID == 1)
        {
            GuanShowID = "null";
            // No override is read here; for ShowID 1, initShow later checks field 18 of this same
            // record.
            PX_ID = Mainload.Member_King_qu[int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.Member_King_qu[int.Parse(name)][2].Split('|')[4];
            OldNum= int.Parse(Mainload.Member_King_qu[int.Parse(name)][3]);
            LiHuiID = Mainload.Member_King_qu[int.Parse(name)][1];
        }
        else if (ShowID == 2)
        {
            // Member_Ci keeps the whole record in field 0, joined by '~': position 1 is LiHuiID, 4
            // the age, 5 the robe entry, 8 Sex and 9 PX.
            PX_ID = Mainload.Member_Ci[int.Parse(name)][0].Split('~')[9];
            Sex = Mainload.Member_Ci[int.Parse(name)][0].Split('~')[8];
            OldNum = int.Parse(Mainload.Member_Ci[int.Parse(name)][0].Split('~')[4]);
            LiHuiID = Mainload.Member_Ci[int.Parse(name)][0].Split('~')[1];
            GuanShowID = "null";
            if (Mainload.Member_Ci[int.Parse(name)][0].Split('~')[5].Split('@')[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_Ci[int.Parse(name)][0].Split('~')[5]))
            {
                if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                {
                     GuanShowID = "A/" + Mainload.Member_Ci[int.Parse(name)][0].Split('~')[5].Split('@')[1];//有戴武官，A
                }
                else
                {
                     GuanShowID = "B/" + Mainload.Member_Ci[int.Parse(name)][0].Split('~')[5].Split('@')[1];//没戴武官，B
                }
            }
            else if (Mainload.Member_Ci[int.Parse(name)][0].Split('~')[5].Split('@')[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_Ci[int.Parse(name)][0].Split('~')[5]))
            {
                if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                {
                    GuanShowID = "C/" + Mainload.Member_Ci[int.Parse(name)][0].Split('~')[5].Split('@')[1];
                }
                else
                {
                    GuanShowID = "D/" + Mainload.Member_Ci[int.Parse(name)][0].Split('~')[5].Split('@')[1];
                }
            }
        }
        else if (ShowID == 3)
        {
            GuanShowID = "null";
            PX_ID = Mainload.Member_qu[int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.Member_qu[int.Parse(name)][2].Split('|')[4];
            OldNum = int.Parse(Mainload.Member_qu[int.Parse(name)][5]);
            LiHuiID =Mainload.Member_qu[int.Parse(name)][1];
        }
        else if (ShowID == 4)
        {
            GuanShowID = "null";
            PX_ID = Mainload.MenKe_Now[int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.MenKe_Now[int.Parse(name)][2].Split('|')[4];
            OldNum = int.Parse(Mainload.MenKe_Now[int.Parse(name)][3]);
            LiHuiID = Mainload.MenKe_Now[int.Parse(name)][1];
        }
        else if (ShowID == 5)
        {
            // Same logic as ShowID 0, but the robe entry is read from field 9 instead of 12.
            PX_ID = Mainload.Member_other[ShijiaIndex][int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.Member_other[ShijiaIndex][int.Parse(name)][2].Split('|')[4];
            OldNum = int.Parse(Mainload.Member_other[ShijiaIndex][int.Parse(name)][3]);
            LiHuiID = Mainload.Member_other[ShijiaIndex][int.Parse(name)][1];
            GuanShowID = "null";
            if (OldNum >= Mainload.OldFenjie[1])
            {
                if (Mainload.Member_other[ShijiaIndex][int.Parse(name)][9].Split('|')[0].Split('@')[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_other[ShijiaIndex][int.Parse(name)][9].Split('|')[0]))
                {
                    if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                    {
                         GuanShowID = "A/" + Mainload.Member_other[ShijiaIndex][int.Parse(name)][9].Split('|')[0].Split('@')[1];//有戴武官，A
                    }
                    else
                    {
                         GuanShowID = "B/" + Mainload.Member_other[ShijiaIndex][int.Parse(name)][9].Split('|')[0].Split('@')[1];//没戴武官，B
                    }
                }
                else if (Mainload.Member_other[ShijiaIndex][int.Parse(name)][9].Split('|')[0].Split('@')[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_other[ShijiaIndex][int.Parse(name)][9].Split('|')[0]))
                {
                   if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                    {
                         GuanShowID = "C/" + Mainload.Member_other[ShijiaIndex][int.Parse(name)][9].Split('|')[0].Split('@')[1];
                    }
                    else
                    {
                         GuanShowID = "D/" + Mainload.Member_other[ShijiaIndex][int.Parse(name)][9].Split('|')[0].Split('@')[1];
                    }
                }

            }
        }
        else if (ShowID == 6)
        {
            GuanShowID = "null";
            PX_ID = Mainload.Doctor_now[ShijiaIndex][int.Parse(name)][2].Split('|')[3];
            Sex = Mainload.Doctor_now[ShijiaIndex][int.Parse(name)][2].Split('|')[1];//神医原设定0:男  1:女
            OldNum = int.Parse(Mainload.Doctor_now[ShijiaIndex][int.Parse(name)][3]);
            LiHuiID = Mainload.Doctor_now[ShijiaIndex][int.Parse(name)][1];
        }
        else if (ShowID == 7)
        {
            GuanShowID = "null";
            // Indexed by SceneIndex, so it reads the current scene's city. LiHuiID sits at field 2
            // and the '|' data at field 3, one position later than in the other tables.
            PX_ID = Mainload.Member_Qinglou[SceneIndex][int.Parse(name)][3].Split('|')[8];
            Sex = Mainload.Member_Qinglou[SceneIndex][int.Parse(name)][3].Split('|')[4];
            OldNum=int.Parse(Mainload.Member_Qinglou[SceneIndex][int.Parse(name)][4]);
            LiHuiID = Mainload.Member_Qinglou[SceneIndex][int.Parse(name)][2];
        }
        else if (ShowID == 8)
        {
            Sex = "1";
            // Member_First is a single record, so name is not parsed in this branch.
            PX_ID = Mainload.Member_First[3];
            OldNum = int.Parse(Mainload.Member_First[6]);
            LiHuiID = Mainload.Member_First[2];
            GuanShowID = "null";
            if (Mainload.Member_First[4].Split('|')[0].Split('@')[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_First[4].Split('|')[0]))
            {
                if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                {
                    GuanShowID = "A/" + Mainload.Member_First[4].Split('|')[0].Split('@')[1];//有戴武官，A
                }
                else
                {
                    GuanShowID = "B/" + Mainload.Member_First[4].Split('|')[0].Split('@')[1];//没戴武官，B
                }
            }
            else if (Mainload.Member_First[4].Split('|')[0].Split('@')[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_First[4].Split('|')[0]))
            {
                if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                {
                    GuanShowID = "C/" + Mainload.Member_First[4].Split('|')[0].Split('@')[1];
                }
                else
                {
                    GuanShowID = "D/" + Mainload.Member_First[4].Split('|')[0].Split('@')[1];
                }
            }

        }
        else if (ShowID == 9)
        {
            GuanShowID = "null";
            PX_ID = Mainload.HanMenData_ShuoMei[int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.HanMenData_ShuoMei[int.Parse(name)][2].Split('|')[4];
            OldNum = int.Parse(Mainload.HanMenData_ShuoMei[int.Parse(name)][3]);
            LiHuiID = Mainload.HanMenData_ShuoMei[int.Parse(name)][1];
        }
        else if (ShowID == 11)
        {
            GuanShowID = "null";
            PX_ID = Mainload.Member_Other_qu[ShijiaIndex][int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.Member_Other_qu[ShijiaIndex][int.Parse(name)][2].Split('|')[4];
            OldNum = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][int.Parse(name)][3]);
            LiHuiID = Mainload.Member_Other_qu[ShijiaIndex][int.Parse(name)][1];
        }
        else if (ShowID == 12)
        {
            GuanShowID = "null";
            PX_ID = Mainload.Member_King[int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.Member_King[int.Parse(name)][2].Split('|')[4];
            OldNum = int.Parse(Mainload.Member_King[int.Parse(name)][3]);
            LiHuiID = Mainload.Member_King[int.Parse(name)][1];
        }
        else if (ShowID == 13)
        {
            GuanShowID = "null";
            // Three-level lookup: FengdiIndex, then NongZIndex, then the row taken from name.
            PX_ID = Mainload.ZhuangTou_now[FengdiIndex][NongZIndex][int.Parse(name)][2].Split('|')[3];
            Sex = Mainload.ZhuangTou_now[FengdiIndex][NongZIndex][int.Parse(name)][2].Split('|')[1];
            OldNum = int.Parse(Mainload.ZhuangTou_now[FengdiIndex][NongZIndex][int.Parse(name)][3]);
            LiHuiID = Mainload.ZhuangTou_now[FengdiIndex][NongZIndex][int.Parse(name)][1];
        }
        else if (ShowID == 15)
        {
            PX_ID = Mainload.Member_Hanmen[int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.Member_Hanmen[int.Parse(name)][2].Split('|')[4];
            OldNum = int.Parse(Mainload.Member_Hanmen[int.Parse(name)][3]);
            LiHuiID = Mainload.Member_Hanmen[int.Parse(name)][1];
            GuanShowID = "null";
            // The robe entry is at field 9 here, with no age gate.
            if (Mainload.Member_Hanmen[int.Parse(name)][9].Split('|')[0].Split('@')[0] == "5" && !FormulaData.is_WuGuan(Mainload.Member_Hanmen[int.Parse(name)][9].Split('|')[0]))
            {
                if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                {
                    GuanShowID = "A/" + Mainload.Member_Hanmen[int.Parse(name)][9].Split('|')[0].Split('@')[1];//有戴武官，A
                }
                else
                {
                    GuanShowID = "B/" + Mainload.Member_Hanmen[int.Parse(name)][9].Split('|')[0].Split('@')[1];//没戴武官，B
                }
            }
            else if (Mainload.Member_Hanmen[int.Parse(name)][9].Split('|')[0].Split('@')[0] == "5" && FormulaData.is_WuGuan(Mainload.Member_Hanmen[int.Parse(name)][9].Split('|')[0]))
            {
                if (int.Parse(LiHuiID.Split('|')[1]) % 2 == 0)
                {
                    GuanShowID = "C/" + Mainload.Member_Hanmen[int.Parse(name)][9].Split('|')[0].Split('@')[1];
                }
                else
                {
                    GuanShowID = "D/" + Mainload.Member_Hanmen[int.Parse(name)][9].Split('|')[0].Split('@')[1];
                }
            }
        }
        else if (ShowID == 16)
        {
            GuanShowID = "null";
            PX_ID = Mainload.HanMen_City[int.Parse(name)][2].Split('|')[8];
            Sex = Mainload.HanMen_City[int.Parse(name)][2].Split('|')[4];
            OldNum = int.Parse(Mainload.HanMen_City[int.Parse(name)][3]);
            LiHuiID = Mainload.HanMen_City[int.Parse(name)][1];
        }
    }
    /// <summary>
    /// Chooses an age folder per layer, composes the five paths for the ShowID scheme, then
    /// instantiates them in a fixed order.
    /// </summary>
    void initShow()
    {
        // Each layer gets its own folder variable because the top age band does not move all
        // layers to the same folder.
        string FileName = "0";
        string FileName_S = "0";
        string FileName_WG = "0";
        string FileName_GS = "0";
        string FileName_QF = "0";
        // Worked example with thresholds of 10, 20 and 50: OldNum 15 gives folder "1" for every
        // layer; OldNum 60 falls to the last branch.
        if (OldNum < Mainload.OldFenjie[0])
        {
            FileName = "0";
            FileName_S = "0";
            FileName_WG = "0";
            FileName_GS = "0";
            FileName_QF = "0";
        }
        else if (OldNum >= Mainload.OldFenjie[0] && OldNum < Mainload.OldFenjie[1])
        {
            FileName = "1";
            FileName_S = "1";
            FileName_WG = "1";
            FileName_GS = "1";
            FileName_QF = "1";
        }
        else if (OldNum >= Mainload.OldFenjie[1] && OldNum < Mainload.OldFenjie[2])
        {
            FileName = "2";
            FileName_S = "2";
            FileName_WG = "2";
            FileName_GS = "2";
            FileName_QF = "2";
        }
        else
        {
            // Above OldFenjie[2], only houfa and qianfa use folder "3"; tou, PX and shen stay on
            // the band-2 folders.
            FileName = "3";
            FileName_S = "2";
            FileName_WG = "2";
            FileName_GS = "2";
            FileName_QF = "3";
        }

        //根据ArtID,性别，及年龄段判断图层
        if (ShowID == 6)//神医的手黑，区分
        {
            // Doctor paths have no Sex or age folder: the LiHuiID parts and PX_ID go straight
            // under Doctor_S.
            ResoceShowID_HF = "AllLooks/Doctor_S/houfa/" + LiHuiID.Split('|')[0];
            ResoceShowID_Shen = "AllLooks/Doctor_S/shen/" + LiHuiID.Split('|')[1];
            ResoceShowID_Tou = "AllLooks/Doctor_S/tou/" + LiHuiID.Split('|')[2];
            ResoceShowID_PX = "AllLooks/Doctor_S/PX/" + PX_ID;
            ResoceShowID_QF = "AllLooks/Doctor_S/qianfa/" + LiHuiID.Split('|')[3];
        }
        else if (ShowID == 12)
        {
            // This check reads '@' part 1, unlike initData's part-0 check. When it is "5", houfa,
            // qianfa and shen come from King_S/HD/<Sex>/<age>/ with fixed asset 0, while tou and
            // PX below stay per-member.
            if (Mainload.Member_King[int.Parse(name)][9].Split('|')[0].Split('@')[1] == "5")
            {
                ResoceShowID_HF = "AllLooks/King_S/HD/" + Sex + "/" + FileName + "/houfa/0";
                ResoceShowID_QF = "AllLooks/King_S/HD/" + Sex + "/" + FileName_QF + "/qianfa/0";
                ResoceShowID_Shen = "AllLooks/King_S/HD/" + Sex + "/" + FileName_GS + "/shen/0";
            }
            else
            {
                ResoceShowID_HF = "AllLooks/Member_S/" + Sex + "/" + FileName + "/houfa/" + LiHuiID.Split('|')[0];
                ResoceShowID_QF = "AllLooks/Member_S/" + Sex + "/" + FileName_QF + "/qianfa/" + LiHuiID.Split('|')[3];
                ResoceShowID_Shen = "AllLooks/Member_S/" + Sex + "/" + FileName_GS + "/shen/" + LiHuiID.Split('|')[1];
            }
            ResoceShowID_Tou = "AllLooks/Member_S/" + Sex + "/" + FileName_S + "/tou/" + LiHuiID.Split('|')[2];
            ResoceShowID_PX = "AllLooks/Member_S/" + Sex + "/" + FileName_WG + "/PX/" + PX_ID;
        }
        else if (ShowID == 13)
        {
            // houfa, shen and qianfa come from ZhuangTou_S, while tou and PX are shared with the
            // Member_S tree.
            ResoceShowID_HF = "AllLooks/ZhuangTou_S/" + Sex + "/" + FileName + "/houfa/" + LiHuiID.Split('|')[0];
            ResoceShowID_Shen = "AllLooks/ZhuangTou_S/" + Sex + "/" + FileName_GS + "/shen/" + LiHuiID.Split('|')[1];
            ResoceShowID_Tou = "AllLooks/Member_S/" + Sex + "/" + FileName_S + "/tou/" + LiHuiID.Split('|')[2];
            ResoceShowID_PX = "AllLooks/Member_S/" + Sex + "/" + FileName_WG + "/PX/" + PX_ID;
            ResoceShowID_QF = "AllLooks/ZhuangTou_S/" + Sex + "/" + FileName_QF + "/qianfa/" + LiHuiID.Split('|')[3];
        }
        else if (ShowID == 1)
        {
            // Both conditions must hold: the first entry of field 18 has '@' part 1 equal to "5",
            // and the Sex field is "0". Only then are the three layers taken from King_S/HH, which
            // has no Sex folder.
            if (Mainload.Member_King_qu[int.Parse(name)][18].Split('|')[0].Split('@')[1] == "5" && Mainload.Member_King_qu[int.Parse(name)][2].Split('|')[4] == "0")
            {
                ResoceShowID_HF = "AllLooks/King_S/HH/" + FileName + "/houfa/0";
                ResoceShowID_QF = "AllLooks/King_S/HH/" + FileName_QF + "/qianfa/0";
                ResoceShowID_Shen = "AllLooks/King_S/HH/" + FileName_GS + "/shen/0";
            }
            else
            {
                ResoceShowID_HF = "AllLooks/Member_S/" + Sex + "/" + FileName + "/houfa/" + LiHuiID.Split('|')[0];
                ResoceShowID_QF = "AllLooks/Member_S/" + Sex + "/" + FileName_QF + "/qianfa/" + LiHuiID.Split('|')[3];
                ResoceShowID_Shen = "AllLooks/Member_S/" + Sex + "/" + FileName_GS + "/shen/" + LiHuiID.Split('|')[1];
            }
            ResoceShowID_Tou = "AllLooks/Member_S/" + Sex + "/" + FileName_S + "/tou/" + LiHuiID.Split('|')[2];
            ResoceShowID_PX = "AllLooks/Member_S/" + Sex + "/" + FileName_WG + "/PX/" + PX_ID;
        }
        else
        {
            ResoceShowID_HF = "AllLooks/Member_S/" + Sex + "/" + FileName + "/houfa/" + LiHuiID.Split('|')[0];
            // A GuanShowID replaces the whole shen path and ignores both the age folder and
            // LiHuiID part 1. Example: "A/3" with Sex "0" gives "AllLooks/Member_S/0/5/A/3".
            if (GuanShowID != "null")
            {
                ResoceShowID_Shen = "AllLooks/Member_S/" + Sex + "/5/"+GuanShowID;
            }
            else
            {
                ResoceShowID_Shen = "AllLooks/Member_S/" + Sex + "/" + FileName_GS + "/shen/" + LiHuiID.Split('|')[1];
            }
            
            ResoceShowID_Tou = "AllLooks/Member_S/" + Sex + "/" + FileName_S + "/tou/" + LiHuiID.Split('|')[2];
            ResoceShowID_PX = "AllLooks/Member_S/" + Sex + "/" + FileName_WG + "/PX/" + PX_ID;
            ResoceShowID_QF = "AllLooks/Member_S/" + Sex + "/" + FileName_QF + "/qianfa/" + LiHuiID.Split('|')[3];
        }


        // Layers are added as children in this order: houfa, shen, tou, PX, qianfa. Under a UI
        // Canvas, later siblings draw on top, so reordering these blocks changes the stacking.
        GameObject OB_HF = Instantiate(Resources.Load(ResoceShowID_HF)) as GameObject;
        // SetParent keeps the world position by default, so scale and local position are reset
        // afterwards to align each layer with this object.
        OB_HF.transform.SetParent(transform);
        OB_HF.transform.localScale = new Vector3(1, 1, 1);
        OB_HF.transform.localPosition = new Vector3(0, 0, 0);

        GameObject OB_Shen = Instantiate(Resources.Load(ResoceShowID_Shen)) as GameObject;
        OB_Shen.transform.SetParent(transform);
        OB_Shen.transform.localScale = new Vector3(1, 1, 1);
        OB_Shen.transform.localPosition = new Vector3(0, 0, 0);

        GameObject OB_Tou = Instantiate(Resources.Load(ResoceShowID_Tou)) as GameObject;
        OB_Tou.transform.SetParent(transform);
        OB_Tou.transform.localScale = new Vector3(1, 1, 1);
        OB_Tou.transform.localPosition = new Vector3(0, 0, 0);

        GameObject OB_PX = Instantiate(Resources.Load(ResoceShowID_PX)) as GameObject;
        OB_PX.transform.SetParent(transform);
        OB_PX.transform.localScale = new Vector3(1, 1, 1);
        OB_PX.transform.localPosition = new Vector3(0, 0, 0);

        GameObject OB_QF = Instantiate(Resources.Load(ResoceShowID_QF)) as GameObject;
        OB_QF.transform.SetParent(transform);
        OB_QF.transform.localScale = new Vector3(1, 1, 1);
        OB_QF.transform.localPosition = new Vector3(0, 0, 0);
    }
}
