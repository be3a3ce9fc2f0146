using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

public partial class FormuAct : MonoBehaviour
{
	
	//--------------交互进度100---------------

    public static string Bi_Yi(int MemberClass,int ActPosi,int MemberNowIndex,int MemberNowClassID,int MemberOtherIndex,int ShijiaIndex)
    {
        // Default tip (text 249), returned unchanged when nothing below overwrites it: for
        // instance when the first roll fails and no event fires, or when MemberClass is neither 15
        // nor 16.
        string tip = AllText.Text_JiaoHuJinDu[249][Mainload.SetData[4]];
        int tril = 0;
        float num = 0;
        float targetBonus = 0;
        float otherStat = 0;
        // Candidate event ids gathered by the checks near the end; at most one of them is used.
        List<string> eventlist = new List<string>();
        // relationid and docid stay "0" unless a branch below reads them; only the event 67 check
        // compares them.
        string relationid = "0";
        string docid = "0";
        int famfenjie = 0;
        // family_cengji is compared with the target family's ShiJia_Now[2] (famfenjie) in both
        // event checks, and both require it to be strictly lower.
        int family_cengji = int.Parse(Mainload.FamilyData[2]);
        float maxlv = 0;
        float memberlv = 0;
        float nowlv = 0;
        float maxliu = 0;
        float nowliu = 0;
        int otherqinmi = 0;
		
		// Event 68 requires nowmemberqinmi above 80 and above otherqinmi.
		int nowmemberqinmi = 0;
        // membernowclan is filled from the target's record and memberotherclan from the acting
        // member's; event 68 only tests that they differ, so which variable holds which side does
        // not change that check.
        string membernowclan = "0";
		string memberotherclan = "0";
		string membernowname = "null";
		// canBi_zhangfu stays "null" unless the first roll fails; it then holds
		// "ShijiaIndex@targetId", which the event block splits on '@' to address the target.
		string canBi_zhangfu="null"; 
        // tril is the base percentage of the first roll: ActPosi 0 to 4 each set it to 40, and any
        // other ActPosi leaves it at 0, so that roll loses those 40 points.
        if(ActPosi==0)
        {
            tril = 40;
        }else
        if(ActPosi==1)
        {
            tril = 40;
        }else
        if(ActPosi==2)
        {
            tril = 40;
        }else
        if(ActPosi==3)
        {
            tril = 40;
        }else
        if(ActPosi==4)
        {
            tril = 40;
        }
		// membernowname is only used in the event tips 252 and 253; for a MemberNowClassID other
		// than 0 or 1 it stays "null".
		if(MemberNowClassID==0)
		{
            membernowname = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];
		}else
		if(MemberNowClassID==1)
		{
            membernowname = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];
		}
        // MemberClass 15 reads the target from Member_other (columns 17, 15, 19 and 7).
        // MemberClass 16 below runs the same flow on Member_Other_qu, where columns 10, 12 and 15
        // take the places of 17, 15 and 19.
        if (MemberClass == 15)
        {
            num = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10;
            // Lower clamp only: FamilyData[4]=1 against ShiJia_Now[7]=4 gives -30, which is kept
            // as -10, while a large positive gap is not capped.
            if (num < -10)
            {
                num = -10;
            }
            // relationid is the ninth '|' field of the target's column 2 and is only read by the
            // event 67 check.
            relationid = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];
            // famfenjie, maxlv and nowlv are not used by the contest itself; they feed the event
            // gates at the end.
            famfenjie = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            maxlv = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
            nowlv = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            otherqinmi = int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]);
			membernowclan = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
            // otherStat also gates the events later, which need it below 20.
            otherStat = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
            targetBonus = otherStat + nowlv;
            // The roll succeeds when a 0–99 draw falls below 40 + family-rank term + target stat
            // sum. Example: FamilyData[4]=3, ShiJia_Now[7]=2 gives num=10; with otherStat=5 and
            // nowlv=10 the chance is 40+10+15 = 65 in 100. A sum of 100 or more always succeeds.
            if (TrueRandom.GetRanom(100) < tril + num + targetBonus)
            {
                if (MemberNowClassID == 0)
                {
                    // Stamina (column 30 of Member_now, column 20 of Member_qu) is spent only when
                    // the first roll succeeds; a failed first roll costs none.
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    docid = Mainload.Member_now[MemberNowIndex][5];
                    memberlv = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                    nowmemberqinmi = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
					memberotherclan = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
                    // Second roll: 40 plus 3 per point by which the acting member's column 10
                    // exceeds the target's column 7, e.g. 25 against 20 gives 55. It has no clamp,
                    // so a wide gap makes the result certain either way.
                    num = 40 + (float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7])) * 3;

                    if (TrueRandom.GetRanom(100) < num)
                    {
                        // On a win the member gains a twentieth of how far the target's column 17
                        // is above its own column 16, clamped at 0: target 80 against member 60
                        // gives 1.00, and a member already ahead gains nothing.
                        maxliu = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) - float.Parse(Mainload.Member_now[MemberNowIndex][16]))/20f;
                        if (maxliu < 0)
                        {
                            maxliu = 0;
                        }
                        // YiBaiNumChange takes the delta as a string with the flag true, and its
                        // returned string replaces the stored column.
                        Mainload.Member_now[MemberNowIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16], maxliu.ToString(), true);
                        // Only 30% of wins also take the same amount from the target, so most wins
                        // add value without removing any.
                        if (TrueRandom.GetRanom(100) < 30)
                        {
                            Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17], (-maxliu).ToString(), true);
                        }
                        // Tip 250 gets the acting member's display name (first '|' field) at "$"
                        // and the amount with two decimals at "@".
                        tip = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", maxliu.ToString("f2"));
                    }
                    else
                    {
                        // On a loss the direction reverses: nowliu is a twentieth of how far the
                        // member's column 16 is above the target's column 17, clamped at 0, so a
                        // member who is behind causes no change.
                        nowliu = (float.Parse(Mainload.Member_now[MemberNowIndex][16]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]))/20f;
                        if (nowliu < 0)
                        {
                            nowliu = 0;
                        }
                        // In 30% of losses the member also loses nowliu and tip 251 names the
                        // member; otherwise the member keeps its value and tip 250 is reused with
                        // the target's name, reporting the target's gain.
                        if (TrueRandom.GetRanom(100) < 30)
                        {
                            Mainload.Member_now[MemberNowIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16], (-nowliu).ToString(), true);
                            tip = AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", nowliu.ToString("f2"));
                        }else
						{
							tip = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]).Replace("@", nowliu.ToString("f2"));
						}
                        // The target gains nowliu on every loss, whatever the 30% roll above
                        // decided.
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17], (nowliu).ToString(), true);
                    }
                }
                else
                if (MemberNowClassID == 1)
                {
                    // Member_qu mirror of the branch above: stamina in column 20, compared stat in
                    // column 9, contested value in column 12, docid from the ninth '|' field of
                    // column 2.
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    docid = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    memberlv = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                    nowmemberqinmi = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
					memberotherclan = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
                    num = 40 + (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7])) * 3;

                    if (TrueRandom.GetRanom(100) < num)
                    {
                        maxliu = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) - float.Parse(Mainload.Member_qu[MemberNowIndex][12]))/ 20f;
                        if (maxliu < 0)
                        {
                            maxliu = 0;
                        }
                        Mainload.Member_qu[MemberNowIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12], maxliu.ToString(), true);
						if (TrueRandom.GetRanom(100) < 30)
						{
							Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17], (-maxliu).ToString(), true);
						}
                        // Same tip as the Member_now win; only the name source changes to the
                        // first '|' field of Member_qu column 2.
                        tip = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", maxliu.ToString("f2"));
                    }
                    else
                    {
                        nowliu = (float.Parse(Mainload.Member_qu[MemberNowIndex][12]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])) / 20f;
                        if (nowliu < 0)
                        {
                            nowliu = 0;
                        }
                        if (TrueRandom.GetRanom(100) < 30)
                        {
                            Mainload.Member_qu[MemberNowIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12], (-nowliu).ToString(), true);
                            tip = AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", nowliu.ToString("f2"));
                        }else
						{
							tip = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]).Replace("@", nowliu.ToString("f2"));
						}
                        // As in the Member_now loss, the target gains nowliu regardless of the 30%
                        // roll.
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17], (nowliu).ToString(), true);
                    }
                }
            }else
            {
                // Only this failure path records the target, and without that record the event
                // block at the end is skipped.
                canBi_zhangfu = ShijiaIndex+"@"+Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
                // The success branches read these four values inline, but this path skipped them,
                // so ReadMemberNowStats fills them for the event checks without spending stamina.
                ReadMemberNowStats(MemberNowClassID, MemberNowIndex, ref docid, ref memberlv, ref nowmemberqinmi, ref memberotherclan);
            }
        }
        else
            if (MemberClass == 16)
            {
                // Same family-level term and -10 clamp as MemberClass 15; the family columns are
                // shared by both classes.
                num = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10;
                if (num < -10)
                {
                    num = -10;
                }
                relationid = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];
                famfenjie = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
                // maxlv comes from Member_Other_qu column 10, the same column the contest below
                // moves value into and out of.
                maxlv = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
                nowlv = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
                otherqinmi = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]);
				membernowclan = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
                otherStat = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
                targetBonus = otherStat + nowlv;

                if (TrueRandom.GetRanom(100) < tril + num+ targetBonus)
                {
                    if (MemberNowClassID == 0)
                    {
                        Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                        docid = Mainload.Member_now[MemberNowIndex][5];
                        memberlv = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                        nowmemberqinmi = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
						memberotherclan = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
                        // Second roll as for MemberClass 15, against the target's column 7 in
                        // Member_Other_qu.
                        num = 40 + (float.Parse(Mainload.Member_now[MemberNowIndex][10]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7])) * 3;

                        if (TrueRandom.GetRanom(100) < num)
                        {
                            maxliu = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]) - float.Parse(Mainload.Member_now[MemberNowIndex][16]))/ 20f;
                            if (maxliu < 0)
                            {
                                maxliu = 0;
                            }
                            Mainload.Member_now[MemberNowIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16], maxliu.ToString(), true);
                            if (TrueRandom.GetRanom(100) < 30)
                            {
                                // The 30% loss on a win hits Member_Other_qu column 10 instead of
                                // Member_other column 17.
                                Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10], (-maxliu).ToString(), true);
                            }
                            tip = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", maxliu.ToString("f2"));
                        }
                        else
                        {
                            nowliu = (float.Parse(Mainload.Member_now[MemberNowIndex][16]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]))/ 20f;
                            if (nowliu < 0)
                            {
                                nowliu = 0;
                            }
                            if (TrueRandom.GetRanom(100) < 30)
                            {
                                Mainload.Member_now[MemberNowIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16], (-nowliu).ToString(), true);
                                tip = AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", nowliu.ToString("f2"));
                            }else
							{
								tip = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]).Replace("@", nowliu.ToString("f2"));
							}
                            // Target gain on every loss, written to Member_Other_qu column 10.
                            Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10], nowliu.ToString(), true);
                        }
                    }
                    else
                    if (MemberNowClassID == 1)
                    {
                        Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                        docid = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                        memberlv = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                        nowmemberqinmi = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
						memberotherclan = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
                        // Member_qu acting against Member_Other_qu: the compared stat is Member_qu
                        // column 9, the contested value is column 12.
                        num = 40 + (float.Parse(Mainload.Member_qu[MemberNowIndex][9]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][7])) * 3;

                        if (TrueRandom.GetRanom(100) < num)
                        {
                            maxliu = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]) - float.Parse(Mainload.Member_qu[MemberNowIndex][12])) / 20f;
                            if (maxliu < 0)
                            {
                                maxliu = 0;
                            }
                            Mainload.Member_qu[MemberNowIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12], maxliu.ToString(), true);
                            if (TrueRandom.GetRanom(100) < 30)
                            {
                                Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10], (-maxliu).ToString(), true);
                            }
                            tip = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", maxliu.ToString("f2"));
                        }
                        else
                        {
                            nowliu = (float.Parse(Mainload.Member_qu[MemberNowIndex][12]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]))/ 20f;
                            if (nowliu < 0)
                            {
                                nowliu = 0;
                            }
                            if (TrueRandom.GetRanom(100) < 30)
                            {
                                Mainload.Member_qu[MemberNowIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12], (-nowliu).ToString(), true);
                                tip = AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", nowliu.ToString("f2"));
                            }else
							{
								tip = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[0]).Replace("@", nowliu.ToString("f2"));
							}
                            // Target gain on every loss, as in the other three combinations.
                            Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10], nowliu.ToString(), true);
                        }
                    }
                }else
                {
                    // Failure record for MemberClass 16 uses the target id from Member_Other_qu
                    // column 0.
                    canBi_zhangfu = ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
                    // Fills the acting member's values for the event checks, as in the MemberClass
                    // 15 failure path.
                    ReadMemberNowStats(MemberNowClassID, MemberNowIndex, ref docid, ref memberlv, ref nowmemberqinmi, ref memberotherclan);
                }
            }

        // Runs after either class; because canBi_zhangfu is only set on a failed first roll,
        // events are considered for at most 30% of such failures.
        if (TrueRandom.GetRanom(100) < 30)
        {
            // Events need the target's otherStat below 20, ActPosi other than 3, and a recorded failed
            // target.
            if (ActPosi != 3 && otherStat < 20 && canBi_zhangfu!="null")
            {
                // Event 67 also needs family_cengji below famfenjie, the member's contested value
                // below the target's, and the family's ShiJia_Now[3] under 20, together with an
                // allowed relationid and a docid other than "11".
                if (family_cengji < famfenjie && memberlv < maxlv && nowlv < 20)
                {
					if(relationid=="0" || relationid=="1" || relationid=="0" || relationid=="7" || relationid=="11")
					{
						if (docid != "11")
						{
							eventlist.Add("67");
						}
					}
                }
				// Event 68 shares the family, value and nowlv gates of 67 and adds the intimacy
				// and field-difference tests; both can qualify together.
				if (nowmemberqinmi > 80 && nowmemberqinmi > otherqinmi && membernowclan!=memberotherclan && family_cengji < famfenjie && memberlv < maxlv && nowlv < 20)
				{
					eventlist.Add("68");
				}
	
                
                if (eventlist.Count > 0)
                {
                    // Picks one qualifying id; when 67 and 68 both qualify, the draw decides which
                    // one is raised.
                    string nge = eventlist[TrueRandom.GetRanom(eventlist.Count)];

                    // eveid has the form "eventId@ShijiaIndex@targetId@0@1", reusing the
                    // '@'-joined target record.
                    string eveid = nge + "@" +canBi_zhangfu + "@" + "0@" + "1";
                    if (MemberNowClassID == 0)
                    {
                        // The third argument (0 or 1) tells AddMemberEvent which table
                        // MemberNowIndex refers to; the target family and id are parsed back from
                        // canBi_zhangfu.
                        CreateMemberEvent.AddMemberEvent(eveid, -1, 0, MemberNowIndex, int.Parse(canBi_zhangfu.Split('@')[0]), canBi_zhangfu.Split('@')[1],false, true);
                    }else
					if (MemberNowClassID == 1)
					{
                        CreateMemberEvent.AddMemberEvent(eveid, -1, 1, MemberNowIndex, int.Parse(canBi_zhangfu.Split('@')[0]), canBi_zhangfu.Split('@')[1],false, true);
					}
					// The tip is replaced only for the raised event, overriding whatever text the
					// contest set.
					if(nge=="67")
					{
					    tip = AllText.Text_JiaoHuJinDu[252][Mainload.SetData[4]].Replace("@", membernowname);
					}else
					if(nge=="68")
					{
					    tip = AllText.Text_JiaoHuJinDu[253][Mainload.SetData[4]].Replace("@", membernowname);
					}
                }
            }
        }
        // Set on every call, even when every roll failed or MemberClass matched neither branch.
        Mainload.isTimeGoDay = true;
        return tip;
    }





    /// <summary>
    /// Writes the acting member's docid, contested value, intimacy and field into the ref outputs
    /// from the same columns the success branches read, without spending stamina. For a
    /// MemberNowClassID other than 0 or 1 it leaves the outputs as they were passed in.
    /// </summary>
    private static void ReadMemberNowStats(int MemberNowClassID, int MemberNowIndex, ref string docid, ref float memberlv, ref int nowmemberqinmi, ref string memberotherclan)
    {
        if (MemberNowClassID == 0)
        {
            docid = Mainload.Member_now[MemberNowIndex][5];
            memberlv = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
            nowmemberqinmi = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
            memberotherclan = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
        }
        else
        if (MemberNowClassID == 1)
        {
            docid = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
            memberlv = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
            nowmemberqinmi = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
            memberotherclan = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
        }
    }

    //--------------魅术惑火200---------------
    public static string Mei_Shu_Gu_Huo(int MemberClass,int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // A single space is returned only if renultol ends outside 0 to 3.
        string tip = " ";
        int meishuper = 0;
        if (MemberNowClassID == 0)
        {
            // meishuper is a percentage chance: 6 per point of column 33 (Member_now) or column 23
            // (Member_qu), so 10 points give 60.
            meishuper = int.Parse(Mainload.Member_now[MemberNowIndex][33]) * 6;
        }
        else
        if (MemberNowClassID == 1)
        {
            meishuper = int.Parse(Mainload.Member_qu[MemberNowIndex][23]) * 6;
        }
        // renultol is the result code that selects the final tip: it stays 0 when nothing takes
        // effect, is set to 1 by the Event_now path, and otherwise takes the value returned by
        // RelaxFuqiEffect_MeiHuo.
        int renultol = 0;
        if (MemberClass == 17)
        {
            if (MemberNowClassID == 0)
            {
                // Unlike Bi_Yi, stamina is spent before the roll, so a failed attempt still costs.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < meishuper)
                {
                    bool havdid = false;
                    // havdid is true when any '|' entry of the target's column 29 (column 24 for
                    // Member_Other_qu) has "0" or "1" as its first '@' field; an empty column
                    // splits into one empty entry and leaves it false.
                    string[] did = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][29].Split('|');
                    for (int p = 0; p < did.Length; p++)
                    {
                        if (did[p].Split('@')[0] == "0" || did[p].Split('@')[0] == "1")
                        {
                            havdid = true;
                            break;
                        }
                    }

                    bool cannaqie = false;
                    // cannaqie holds when FormulaData.isCanNaQie(-1, MemberNowIndex) returns true
                    // or the member's column 26 is neither "1" nor "3".
                    if (FormulaData.isCanNaQie(-1, MemberNowIndex) || (Mainload.Member_now[MemberNowIndex][26] != "1" && Mainload.Member_now[MemberNowIndex][26] != "3"))
                    {
                        cannaqie = true;
                    }
                    // The Event_now path needs all of these: target column 3 within [OldFenjie[1],
                    // OldFenjie[2]), column 21 equal to "0", the first '@' field of column 9 not
                    // "5", differing fifth '|' fields of column 2 and column 4, no havdid, and
                    // cannaqie. Only a Member_now actor with MemberClass 17 can reach it.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][21] == "0" && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][9].Split('|')[0].Split('@')[0] != "5" && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_now[MemberNowIndex][4].Split('|')[4] && !havdid && cannaqie)
                    {
                        string e1 = "120";
                        // e1 is 120 by default and 119 when the target's fifth '|' field is "1".
                        if (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == "1")
                        {
                            e1 = "119";
                        }
                        // Text 1784 gets target column 3 at "#", columns 4 to 7 rounded to whole
                        // numbers at "@", "$", "~" and "^", and the skill name indexed by the
                        // seventh '|' field of column 2 at "*".
                        string ev = AllText.Text_UIA[1784][Mainload.SetData[4]].Replace("#", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][3]).Replace("@", float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]).ToString("f0")).Replace("$", float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]).ToString("f0")).Replace("~", float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][6]).ToString("f0")).Replace("^", float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]).ToString("f0")).Replace("*", AllText.Text_AllMemberSkill[int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[6])][Mainload.SetData[4]]);
                        // Queued entry of kind "20" with a '|'-joined payload: event id,
                        // "ShijiaIndex@0@targetId", "-1@0@memberId", "10@null@" plus the text, and
                        // a trailing "0".
                        Mainload.Event_now.Add(new List<string>() { "20", e1 + "|" + ShijiaIndex + "@" + "0" + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberNowIndex][0] + "|10@" + "null" + "@" + ev + "|0" });
                        // The code is set directly, so RelaxFuqiEffect_MeiHuo is not called when
                        // this path applies.
                        renultol = 1;
                    }else
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][3]) >= Mainload.OldFenjie[1])
                    {
                        if ((Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_now[MemberNowIndex][4].Split('|')[4] && !havdid) || (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_now[MemberNowIndex][4].Split('|')[4] && havdid))
                        {
                            // Table argument 0 marks the target as a Member_other row; the return
                            // value becomes the result code.
                            renultol = FormulaData.RelaxFuqiEffect_MeiHuo(ShijiaIndex, 0, MemberOtherIndex);
                        }
                    }
                    // Any nonzero result, including the Event_now path, attaches event 63 to the
                    // target, carrying the acting member's id from column 0.
                    if (renultol != 0)
                    {
                        CreateMemberEvent.AddMemberEvent("63"+"@-1@"+Mainload.Member_now[MemberNowIndex][0]+"@"+"0@1",ShijiaIndex,0,MemberOtherIndex,-1,Mainload.Member_now[MemberNowIndex][0]);
                    }
                }
            }else
            if (MemberNowClassID == 1)
            {
                // Member_qu actors with MemberClass 17 have no cannaqie test and no Event_now
                // path; only the column 3 threshold and the field/havdid rule apply.
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < meishuper)
                {
                    bool havdid = false;
                    string[] did = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][29].Split('|');
                    for (int p = 0; p < did.Length; p++)
                    {
                        if (did[p].Split('@')[0] == "0" || did[p].Split('@')[0] == "1")
                        {
                            havdid = true;
                            break;
                        }
                    }
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][3]) >= Mainload.OldFenjie[1])
                    {
                        if ((Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] && !havdid) || (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] && havdid))
                        {
                            renultol = FormulaData.RelaxFuqiEffect_MeiHuo(ShijiaIndex, 0, MemberOtherIndex);
                        }
                    }
                    if (renultol != 0)
                    {
                        CreateMemberEvent.AddMemberEvent("63" + "@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@" + "0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0]);
                    }
                }
            }
        }
        else
            if (MemberClass == 18)
            {
                if (MemberNowClassID == 0)
                {
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    if (TrueRandom.GetRanom(100) < meishuper)
                    {
                        bool havdid = false;
                        string[] did = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][24].Split('|');
                        for (int p = 0; p < did.Length; p++)
                        {
                            if (did[p].Split('@')[0] == "0" || did[p].Split('@')[0] == "1")
                            {
                                havdid = true;
                                break;
                            }
                        }

                        // Same field/havdid rule as MemberClass 17, comparing the target's fifth
                        // '|' field with the acting member's.
                        if ((Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_now[MemberNowIndex][4].Split('|')[4] && !havdid) || (Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_now[MemberNowIndex][4].Split('|')[4] && havdid))
                        {
                            renultol = FormulaData.RelaxFuqiEffect_MeiHuo(ShijiaIndex, 1, MemberOtherIndex);
                        }
                        if (renultol != 0)
                        {
                            // Event 63 is attached to the Member_Other_qu row, so the table
                            // argument is 1 here.
                            CreateMemberEvent.AddMemberEvent("63" + "@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@" + "0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0]);
                        }
                    }
                }else
                if (MemberNowClassID == 1)
                {
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    if (TrueRandom.GetRanom(100) < meishuper)
                    {
                        bool havdid = false;
                        string[] did = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][24].Split('|');
                        for (int p = 0; p < did.Length; p++)
                        {
                            if (did[p].Split('@')[0] == "0" || did[p].Split('@')[0] == "1")
                            {
                                havdid = true;
                                break;
                            }
                        }

                        // Member_qu actor against Member_Other_qu: the same rule, using the fifth
                        // '|' field of Member_qu column 2.
                        if ((Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] && !havdid) || (Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] && havdid))
                        {
                            renultol = FormulaData.RelaxFuqiEffect_MeiHuo(ShijiaIndex, 1, MemberOtherIndex);
                        }
                        if (renultol != 0)
                        {
                            CreateMemberEvent.AddMemberEvent("63" + "@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@" + "0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0]);
                        }
                    }
                }
            }


        // Result code to tip: 0 gives text 255, 1 gives 256, and 2 and 3 append text 543 or 544 to
        // 256.
        if (renultol == 0)
        {
            tip = AllText.Text_JiaoHuJinDu[255][Mainload.SetData[4]];
        }else
        if (renultol == 1)
        {
            tip = AllText.Text_JiaoHuJinDu[256][Mainload.SetData[4]];
        }else
        if (renultol == 2)
        {
            tip = AllText.Text_JiaoHuJinDu[256][Mainload.SetData[4]]+AllText.Text_JiaoHuJinDu[543][Mainload.SetData[4]];
        }else
        if (renultol == 3)
        {
            tip = AllText.Text_JiaoHuJinDu[256][Mainload.SetData[4]]+AllText.Text_JiaoHuJinDu[544][Mainload.SetData[4]];
        }

        // Set on every call, whether or not the roll succeeded.
        Mainload.isTimeGoDay = true;
        return tip;
    }
}
