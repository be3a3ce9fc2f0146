/*
 * Resolves two harmful actions that a household member takes against members of other houses or of
 * the royal tables, working directly on the shared string tables in Mainload. Each action first
 * charges the actor the TiliCost value, then rolls TrueRandom for success. On success it lowers
 * the target's life column, calls the matching FormulaData death routine once that column reaches
 * zero or less, and picks a result sentence from AllText.Text_JiaoHuJinDu. Every numeric cell is
 * stored as a string, so each change is parsed with int.Parse, adjusted, and written back with
 * ToString. Both methods set Mainload.isTimeGoDay on every path before returning the result text.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// Returns the result sentence for an attack whose target table is chosen by MemberClass: 42 is
    /// Member_other, 43 is Member_Other_qu, 111 is Member_King and 112 is Member_King_qu. The first
    /// two also need ShijiaIndex, while the royal ones use MemberOtherIndex alone. MemberNowClassID
    /// picks the actor's table: 0 is Member_now and 1 is Member_qu. With any other MemberClass or
    /// class ID, no table changes and the single space comes back.
    /// </summary>
    public static string Wu_Shu_Zhou_Zhi(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // A single space is returned when no branch matches, so callers always receive a non-empty
        // string.
        string Result = " ";
        // ChanceNum is both the success threshold and the damage dealt. For example, a stat of 5
        // gives 30: the draw must be below 30, the target loses 30, and any backlash costs the
        // actor 15.
        int ChanceNum = 0;

        // The cell must parse as an integer, or int.Parse throws before any table is changed. For
        // a class ID other than 0 or 1, ChanceNum stays 0, but no later branch reads it then.
        if(MemberNowClassID == 0) {
            ChanceNum = int.Parse(Mainload.Member_now[MemberNowIndex][33]) * 6;
        } else if (MemberNowClassID == 1) {
            ChanceNum = int.Parse(Mainload.Member_qu[MemberNowIndex][23]) * 6;
        }

        // The four MemberClass branches share one shape and differ only in the target table, its
        // life column and its death routine. For Member_other that is column 20, for
        // Member_Other_qu column 16, for Member_King column 19 and for Member_King_qu column 16.
        if (MemberClass == 42) {
            if (MemberNowClassID == 0) {
                // The TiliCost charge (column 30 of Member_now) is taken before the roll. The
                // actor therefore pays it whether or not the attempt succeeds. The amount is the
                // TiliCost entry at Mainload.TiliCostIndex.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                // The same ChanceNum that sets the damage bounds this draw, so a higher stat both
                // hits more often and hits harder.
                if (TrueRandom.GetRanom(100) < ChanceNum) {
                    // The new value is written back unclamped and may go negative. The check below
                    // re-reads it from the table, not from a local copy.
                    Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20]) - ChanceNum).ToString();
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20]) <= 0) {
                        // The death routine runs before the result text is chosen. Text 313 is
                        // used only for a kill and 314 only for a wound that leaves the target
                        // above zero.
                        FormulaData.Member_Other_Dead(ShijiaIndex, MemberOtherIndex);
                        Result = AllText.Text_JiaoHuJinDu[313][Mainload.SetData[4]];
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[314][Mainload.SetData[4]];
                    }
                    // Backlash is a separate draw against 40, taken only after a hit. A failed
                    // attempt never costs the actor anything beyond TiliCost.
                    if (TrueRandom.GetRanom(100) < 40) {
                        // Half of ChanceNum, rounded up. Because ChanceNum is six times an
                        // integer, it is always even, so 30 gives exactly 15.
                        int TempHurt = Mathf.CeilToInt(((float)ChanceNum) / 2f);
                        // Column 21 is the actor's life column, separate from column 30, which
                        // pays TiliCost.
                        Mainload.Member_now[MemberNowIndex][21] = (int.Parse(Mainload.Member_now[MemberNowIndex][21]) - TempHurt).ToString();
                        if (int.Parse(Mainload.Member_now[MemberNowIndex][21]) <= 0) {
                            // If the backlash takes the actor to zero or below, the death routine
                            // runs and no tip is queued. Otherwise a tip reports the damage.
                            FormulaData.Member_now_Dead(MemberNowIndex, "10", 0, "null");
                        } else {
                            // In template 275, '@' is replaced by the actor's name (the first
                            // '|'-separated field of column 4) and '$' by the damage. The entry
                            // goes into Tip_Show with "1" as its first element.
                            Mainload.Tip_Show.Add(new List<string> { "1",
                                AllText.Text_TipShow[275][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("$", TempHurt.ToString())
                            });
                        }
                    }
                } else {
                    // On a miss the target is untouched, and template 315 names the actor through
                    // the same column 4 field.
                    Result = AllText.Text_JiaoHuJinDu[315][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);
                }
            } else if (MemberNowClassID == 1) {
                // Member_qu actors keep their TiliCost value in column 20, their life in column 16
                // and their name in column 2. Those three columns replace 30, 21 and 4 throughout
                // this branch.
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < ChanceNum) {
                    Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20]) - ChanceNum).ToString();
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][20]) <= 0) {
                        FormulaData.Member_Other_Dead(ShijiaIndex, MemberOtherIndex);
                        Result = AllText.Text_JiaoHuJinDu[313][Mainload.SetData[4]];
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[314][Mainload.SetData[4]];
                    }
                    if (TrueRandom.GetRanom(100) < 40) {
                        int TempHurt = Mathf.CeilToInt(((float)ChanceNum) / 2f);
                        // The backlash lowers Member_qu column 16, and the death check below reads
                        // the same column.
                        Mainload.Member_qu[MemberNowIndex][16] = (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) - TempHurt).ToString();
                        if (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) <= 0) {
                            FormulaData.Member_qu_Dead(MemberNowIndex, "10", 0, "null");
                        } else {
                            Mainload.Tip_Show.Add(new List<string> { "1",
                                AllText.Text_TipShow[275][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("$", TempHurt.ToString())
                            });
                        }
                    }
                } else {
                    // Member_qu names come from column 2, not column 4 as in Member_now.
                    Result = AllText.Text_JiaoHuJinDu[315][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);
                }
            }
        } else if (MemberClass == 43) {
            if (MemberNowClassID == 0) {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < ChanceNum) {
                    // Member_Other_qu targets lose ChanceNum from column 16 and die through
                    // Member_OtherQu_Dead. Otherwise the flow matches branch 42.
                    Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16]) - ChanceNum).ToString();
                    if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16]) <= 0) {
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, MemberOtherIndex);
                        Result = AllText.Text_JiaoHuJinDu[313][Mainload.SetData[4]];
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[314][Mainload.SetData[4]];
                    }
                    if (TrueRandom.GetRanom(100) < 40) {
                        int TempHurt = Mathf.CeilToInt(((float)ChanceNum) / 2f);
                        Mainload.Member_now[MemberNowIndex][21] = (int.Parse(Mainload.Member_now[MemberNowIndex][21]) - TempHurt).ToString();
                        if (int.Parse(Mainload.Member_now[MemberNowIndex][21]) <= 0) {
                            FormulaData.Member_now_Dead(MemberNowIndex, "10", 0, "null");
                        } else {
                            Mainload.Tip_Show.Add(new List<string> { "1",
                                AllText.Text_TipShow[275][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("$", TempHurt.ToString())
                            });
                        }
                    }
                } else {
                    Result = AllText.Text_JiaoHuJinDu[315][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);
                }
            } else if (MemberNowClassID == 1) {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < ChanceNum) {
                    // Same target update as the Member_now path of this branch, with a Member_qu
                    // actor paying from column 20.
                    Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16]) - ChanceNum).ToString();
                    if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][16]) <= 0) {
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, MemberOtherIndex);
                        Result = AllText.Text_JiaoHuJinDu[313][Mainload.SetData[4]];
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[314][Mainload.SetData[4]];
                    }
                    if (TrueRandom.GetRanom(100) < 40) {
                        int TempHurt = Mathf.CeilToInt(((float)ChanceNum) / 2f);
                        Mainload.Member_qu[MemberNowIndex][16] = (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) - TempHurt).ToString();
                        if (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) <= 0) {
                            FormulaData.Member_qu_Dead(MemberNowIndex, "10", 0, "null");
                        } else {
                            Mainload.Tip_Show.Add(new List<string> { "1",
                                AllText.Text_TipShow[275][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("$", TempHurt.ToString())
                            });
                        }
                    }
                } else {
                    Result = AllText.Text_JiaoHuJinDu[315][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);
                }
            }
        } else if (MemberClass == 111) {
            if (MemberNowClassID == 0) {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < ChanceNum) {
                    // Royal targets in Member_King are addressed by MemberOtherIndex alone, and
                    // the life column is 19.
                    Mainload.Member_King[MemberOtherIndex][19] = (int.Parse(Mainload.Member_King[MemberOtherIndex][19]) - ChanceNum).ToString();
                    if (int.Parse(Mainload.Member_King[MemberOtherIndex][19]) <= 0) {
                        FormulaData.Member_King_Dead(MemberOtherIndex);
                        Result = AllText.Text_JiaoHuJinDu[313][Mainload.SetData[4]];
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[314][Mainload.SetData[4]];
                    }
                    if (TrueRandom.GetRanom(100) < 40) {
                        int TempHurt = Mathf.CeilToInt(((float)ChanceNum) / 2f);
                        Mainload.Member_now[MemberNowIndex][21] = (int.Parse(Mainload.Member_now[MemberNowIndex][21]) - TempHurt).ToString();
                        if (int.Parse(Mainload.Member_now[MemberNowIndex][21]) <= 0) {
                            FormulaData.Member_now_Dead(MemberNowIndex, "10", 0, "null");
                        } else {
                            Mainload.Tip_Show.Add(new List<string> { "1",
                                AllText.Text_TipShow[275][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("$", TempHurt.ToString())
                            });
                        }
                    }
                } else {
                    Result = AllText.Text_JiaoHuJinDu[315][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);
                }
            } else if (MemberNowClassID == 1) {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < ChanceNum) {
                    // Member_qu actor against a Member_King target; the death routine is
                    // Member_King_Dead.
                    Mainload.Member_King[MemberOtherIndex][19] = (int.Parse(Mainload.Member_King[MemberOtherIndex][19]) - ChanceNum).ToString();
                    if (int.Parse(Mainload.Member_King[MemberOtherIndex][19]) <= 0) {
                        FormulaData.Member_King_Dead(MemberOtherIndex);
                        Result = AllText.Text_JiaoHuJinDu[313][Mainload.SetData[4]];
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[314][Mainload.SetData[4]];
                    }
                    if (TrueRandom.GetRanom(100) < 40) {
                        int TempHurt = Mathf.CeilToInt(((float)ChanceNum) / 2f);
                        Mainload.Member_qu[MemberNowIndex][16] = (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) - TempHurt).ToString();
                        if (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) <= 0) {
                            FormulaData.Member_qu_Dead(MemberNowIndex, "10", 0, "null");
                        } else {
                            Mainload.Tip_Show.Add(new List<string> { "1",
                                AllText.Text_TipShow[275][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("$", TempHurt.ToString())
                            });
                        }
                    }
                } else {
                    Result = AllText.Text_JiaoHuJinDu[315][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);
                }
            }
        } else if (MemberClass == 112) {
            if (MemberNowClassID == 0) {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < ChanceNum) {
                    // Member_King_qu targets use column 16 and Member_KingQu_Dead.
                    Mainload.Member_King_qu[MemberOtherIndex][16] = (int.Parse(Mainload.Member_King_qu[MemberOtherIndex][16]) - ChanceNum).ToString();
                    if (int.Parse(Mainload.Member_King_qu[MemberOtherIndex][16]) <= 0) {
                        FormulaData.Member_KingQu_Dead(MemberOtherIndex);
                        Result = AllText.Text_JiaoHuJinDu[313][Mainload.SetData[4]];
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[314][Mainload.SetData[4]];
                    }
                    if (TrueRandom.GetRanom(100) < 40) {
                        int TempHurt = Mathf.CeilToInt(((float)ChanceNum) / 2f);
                        Mainload.Member_now[MemberNowIndex][21] = (int.Parse(Mainload.Member_now[MemberNowIndex][21]) - TempHurt).ToString();
                        if (int.Parse(Mainload.Member_now[MemberNowIndex][21]) <= 0) {
                            FormulaData.Member_now_Dead(MemberNowIndex, "10", 0, "null");
                        } else {
                            Mainload.Tip_Show.Add(new List<string> { "1",
                                AllText.Text_TipShow[275][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("$", TempHurt.ToString())
                            });
                        }
                    }
                } else {
                    Result = AllText.Text_JiaoHuJinDu[315][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]);
                }
            } else if (MemberNowClassID == 1) {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (TrueRandom.GetRanom(100) < ChanceNum) {
                    // Member_qu actor against a Member_King_qu target; only the actor-side columns
                    // differ from the path above.
                    Mainload.Member_King_qu[MemberOtherIndex][16] = (int.Parse(Mainload.Member_King_qu[MemberOtherIndex][16]) - ChanceNum).ToString();
                    if (int.Parse(Mainload.Member_King_qu[MemberOtherIndex][16]) <= 0) {
                        FormulaData.Member_KingQu_Dead(MemberOtherIndex);
                        Result = AllText.Text_JiaoHuJinDu[313][Mainload.SetData[4]];
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[314][Mainload.SetData[4]];
                    }
                    if (TrueRandom.GetRanom(100) < 40) {
                        int TempHurt = Mathf.CeilToInt(((float)ChanceNum) / 2f);
                        Mainload.Member_qu[MemberNowIndex][16] = (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) - TempHurt).ToString();
                        if (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) <= 0) {
                            FormulaData.Member_qu_Dead(MemberNowIndex, "10", 0, "null");
                        } else {
                            Mainload.Tip_Show.Add(new List<string> { "1",
                                AllText.Text_TipShow[275][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("$", TempHurt.ToString())
                            });
                        }
                    }
                } else {
                    Result = AllText.Text_JiaoHuJinDu[315][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]);
                }
            }
        }
        // This is reached on every path, including unmatched classes, so the flag is raised even
        // when nothing else changed.
        Mainload.isTimeGoDay = true;
        return Result;
    }


    /// <summary>
    /// Returns the result sentence for an attempt on a royal target: MemberClass 113 is Member_King
    /// and 114 is Member_King_qu. Only MemberNowClassID 0 (Member_now actors) is handled. Any other
    /// class or ID changes no table and returns the single space.
    /// </summary>
    public static string An_Li_Jiu_He(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Stays a single space unless one of the two handled branches replaces it.
        string Result = " ";

        if(MemberClass == 113) {
            if(MemberNowClassID == 0) {
                // The TiliCost charge is taken before the rolls, so it is paid on failure too.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                // Both tests must pass. First, a draw from GetRanom(50) must be below the actor's
                // column 27 minus the target's column 21; for example, 40 against 25 leaves a
                // margin of 15. Second, another draw must be below 30. Because && short-circuits,
                // the second draw is taken only when the first passes.
                if ((float)TrueRandom.GetRanom(50) < (float.Parse(Mainload.Member_now[MemberNowIndex][27]) - float.Parse(Mainload.Member_King[MemberOtherIndex][21])) && TrueRandom.GetRanom(100) < 30) {
                    // The level is the part after the first '@' in the first '|'-separated field
                    // of column 9. That field must contain '@', or the index throws. Level 2 gives
                    // (6-2)*5 = 20, and level 6 gives 0.
                    int TempHurt = (6 - int.Parse(Mainload.Member_King[MemberOtherIndex][9].Split('|')[0].Split('@')[1])) * 5;
                    // The deduction is twice TempHurt, so level 2 removes 40 while the message
                    // reports 20.
                    Mainload.Member_King[MemberOtherIndex][19] = (int.Parse(Mainload.Member_King[MemberOtherIndex][19]) - TempHurt * 2).ToString();
                    if (int.Parse(Mainload.Member_King[MemberOtherIndex][19]) <= 0) {
                        FormulaData.Member_King_Dead(MemberOtherIndex);
                    }
                    // A TempHurt of zero or less reports the same 593 text as a failed attempt. By
                    // then the write and the death check above have already run.
                    if (TempHurt > 0) {
                        Result = AllText.Text_JiaoHuJinDu[592][Mainload.SetData[4]].Replace("@", TempHurt.ToString());
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[593][Mainload.SetData[4]];
                    }
                } else {
                    Result = AllText.Text_JiaoHuJinDu[593][Mainload.SetData[4]];
                }
            }
        } else if (MemberClass == 114) {
            if (MemberNowClassID == 0) {
                // Same TiliCost charge from Member_now column 30 as in branch 113.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                // Same two-test check against Member_King_qu, comparing with the target's column
                // 17 and using 40 as the second threshold.
                if ((float)TrueRandom.GetRanom(50) < (float.Parse(Mainload.Member_now[MemberNowIndex][27]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][17])) && TrueRandom.GetRanom(100) < 40) {
                    // The level comes from column 18 with a base of 7, so level 3 gives (7-3)*5 =
                    // 20.
                    int TempHurt = (7 - int.Parse(Mainload.Member_King_qu[MemberOtherIndex][18].Split('|')[0].Split('@')[1])) * 5;
                    // Level 8 would give (7-8)*5 = -5 from the formula, so it is fixed at 20
                    // instead.
                    if (int.Parse(Mainload.Member_King_qu[MemberOtherIndex][18].Split('|')[0].Split('@')[1]) == 8) {
                        TempHurt = 20;
                    }
                    // As in branch 113, the target loses twice the reported figure; for example,
                    // 20 removes 40 from column 16.
                    Mainload.Member_King_qu[MemberOtherIndex][16] = (int.Parse(Mainload.Member_King_qu[MemberOtherIndex][16]) - TempHurt * 2).ToString();
                    if (int.Parse(Mainload.Member_King_qu[MemberOtherIndex][16]) <= 0) {
                        FormulaData.Member_KingQu_Dead(MemberOtherIndex);
                    }
                    // When the target dies, the message still uses template 592 with TempHurt,
                    // because no separate kill text is chosen here.
                    if (TempHurt > 0) {
                        Result = AllText.Text_JiaoHuJinDu[592][Mainload.SetData[4]].Replace("@", TempHurt.ToString());
                    } else {
                        Result = AllText.Text_JiaoHuJinDu[593][Mainload.SetData[4]];
                    }
                } else {
                    Result = AllText.Text_JiaoHuJinDu[593][Mainload.SetData[4]];
                }
            }
        }
        // This is set even when MemberClass or MemberNowClassID matched nothing, matching the
        // first method.
        Mainload.isTimeGoDay = true;
        return Result;
    }
}
