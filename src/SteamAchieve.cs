/*
 * Forwards game events queued in Mainload.AchDataUpdate to Steam achievements and stats. Start
 * reads the current values of eight Steam int stats into fields. FixedUpdate then works through
 * the list on every physics step: each entry's first int selects either an achievement to unlock
 * or a stat to raise, and its second int carries the value. Stat updates change the local field
 * first and reach Steam only when SteamManager reports it is initialized. After the loop the whole
 * list is replaced with a new empty one.
 */
using System.Collections.Generic;
using UnityEngine;



public class SteamAchieve : MonoBehaviour
{
    /// <summary>
    /// Local copies of Steam int stats, loaded in Start. updateACH compares them with or adds to
    /// them and then sends the result back, so they must stay in step with what Steam holds.
    /// </summary>
    int MemberNum;
    int PuRenNum;
    int TianHuNum;
    int YiShanNum;
    int CiWangNum;
    int LingLiNum;
    int QuanXiangNum;
    int DuShuNum;

    private void Start()
    {
        // Without an initialized Steam client the fields keep their default of 0, so the
        // accumulating cases later count up from zero.
        if (!SteamManager.Initialized)
        {
            return;
        }    

        // GetStat writes each stat into its out field; these values are the baselines that
        // updateACH compares against or adds to.
        Steamworks.SteamUserStats.GetStat("stat_chiid", out MemberNum);
        Steamworks.SteamUserStats.GetStat("stat_puren", out PuRenNum);
        Steamworks.SteamUserStats.GetStat("stat_tianhu", out TianHuNum);

        Steamworks.SteamUserStats.GetStat("stat_yishan", out YiShanNum);
        Steamworks.SteamUserStats.GetStat("stat_ciwang", out CiWangNum);
        Steamworks.SteamUserStats.GetStat("stat_lingli", out LingLiNum);
        Steamworks.SteamUserStats.GetStat("stat_quanxiang", out QuanXiangNum);
        Steamworks.SteamUserStats.GetStat("stat_dushu", out DuShuNum);

    }

    /// <summary>
    /// Polls the list on every physics step.
    /// </summary>
    void FixedUpdate()
    {
        updateACH();
    }

    void updateACH()
    {
        // Skipping an empty list also avoids allocating a new list on every physics step.
        if (Mainload.AchDataUpdate.Count > 0)
        {
            for (int i = 0; i < Mainload.AchDataUpdate.Count; i++)
            {
                // Element 0 is the event code; codes with no case match nothing and are dropped
                // along with the rest. Achievement codes read only element 0, while stat codes 22,
                // 23 and 26 to 31 also read element 1, so those entries need at least two ints.
                switch (Mainload.AchDataUpdate[i][0])
                {
                    case 0:
                        UnlockAchievements("ACH_WJ_0");
                        break;
                    case 1:
                        UnlockAchievements("ACH_WJ_1");
                        break;
                    case 2:
                        UnlockAchievements("ACH_WJ_2");
                        break;
                    case 3:
                        UnlockAchievements("ACH_WJ_3");
                        break;
                    case 4:
                        UnlockAchievements("ACH_WJ_4");
                        break;
                    case 5:
                        UnlockAchievements("ACH_WJ_5");
                        break;
                    case 6:
                        UnlockAchievements("ACH_WJ_6");
                        break;
                    case 7:
                        UnlockAchievements("ACH_WJ_7");
                        break;
                    case 8:
                        UnlockAchievements("ACH_WJ_8");
                        break;
                    case 9:
                        UnlockAchievements("ACH_WJ_9");
                        break;
                    case 10:
                        UnlockAchievements("ACH_WJ_10");
                        break;
                    case 11:
                        UnlockAchievements("ACH_WJ_11");
                        break;
                    case 12:
                        UnlockAchievements("ACH_WJ_12");
                        break;
                    case 13:
                        UnlockAchievements("ACH_WJ_13");
                        break;
                    case 14:
                        UnlockAchievements("ACH_WJ_14");
                        break;
                    case 15:
                        UnlockAchievements("ACH_WJ_15");
                        break;
                    case 16:
                        UnlockAchievements("ACH_WJ_16");
                        break;
                    case 17:
                        UnlockAchievements("ACH_WJ_17");
                        break;
                    case 18:
                        UnlockAchievements("ACH_WJ_18");
                        break;
                    case 19:
                        UnlockAchievements("ACH_WJ_19");
                        break;
                    case 20:
                        UnlockAchievements("ACH_WJ_20");
                        break;
                    case 21:
                        UnlockAchievements("ACH_WJ_21");
                        break;
                    case 22:
                        // Codes 22 and 23 keep a running maximum: with MemberNum at 5, an entry
                        // [22, 3] changes nothing, while [22, 8] sets it to 8 and sends 8 to
                        // Steam.
                        if (MemberNum < Mainload.AchDataUpdate[i][1])
                        {
                            MemberNum = Mainload.AchDataUpdate[i][1];
                            // The field is updated before this check, so without Steam the higher
                            // value is still remembered for later comparisons; break here leaves
                            // the switch and skips only the Steam calls.
                            if (!SteamManager.Initialized)
                            {
                                break;
                            }
                            
                            Steamworks.SteamUserStats.SetStat("stat_chiid", MemberNum);
                            Steamworks.SteamUserStats.StoreStats();
                        }
                        break;
                    case 23:
                        if (PuRenNum < Mainload.AchDataUpdate[i][1])
                        {
                            PuRenNum = Mainload.AchDataUpdate[i][1];
                            if (!SteamManager.Initialized)
                            {
                                break;
                            }
                            Steamworks.SteamUserStats.SetStat("stat_puren", PuRenNum);
                            Steamworks.SteamUserStats.StoreStats();
                        }
                        break;
                    case 24:
                        UnlockAchievements("ACH_WJ_24");
                        break;
                    case 25:
                        UnlockAchievements("ACH_WJ_25");
                        break;
                    case 26:

                        // Codes 26 to 31 accumulate instead: with TianHuNum at 10, an entry [26,
                        // 4] makes it 14, and the full total, not the increment, is sent to Steam.
                        // A negative value lowers the total.
                        TianHuNum += Mainload.AchDataUpdate[i][1];
                        if (!SteamManager.Initialized)
                        {
                            break;
                        }

                        // Each matching entry triggers its own SetStat and StoreStats call, so
                        // several entries in one step store several times.
                        Steamworks.SteamUserStats.SetStat("stat_tianhu", TianHuNum);
                        Steamworks.SteamUserStats.StoreStats();
                 
                        break;

                    case 27:
                        YiShanNum += Mainload.AchDataUpdate[i][1];
                        if (!SteamManager.Initialized)
                        {
                            break;
                        }

                        Steamworks.SteamUserStats.SetStat("stat_yishan", YiShanNum);
                        Steamworks.SteamUserStats.StoreStats();

                        break;

                    case 28:
                        CiWangNum += Mainload.AchDataUpdate[i][1];
                        if (!SteamManager.Initialized)
                        {
                            break;
                        }

                        Steamworks.SteamUserStats.SetStat("stat_ciwang", CiWangNum);
                        Steamworks.SteamUserStats.StoreStats();

                        break;

                    case 29:
                        LingLiNum += Mainload.AchDataUpdate[i][1];
                        if (!SteamManager.Initialized)
                        {
                            break;
                        }

                        Steamworks.SteamUserStats.SetStat("stat_lingli", LingLiNum);
                        Steamworks.SteamUserStats.StoreStats();

                        break;

                    case 30:
                        QuanXiangNum += Mainload.AchDataUpdate[i][1];
                        if (!SteamManager.Initialized)
                        {
                            break;
                        }

                        Steamworks.SteamUserStats.SetStat("stat_quanxiang", QuanXiangNum);
                        Steamworks.SteamUserStats.StoreStats();

                        break;
                    case 31:
                        DuShuNum += Mainload.AchDataUpdate[i][1];
                        if (!SteamManager.Initialized)
                        {
                            break;
                        }

                        Steamworks.SteamUserStats.SetStat("stat_dushu", DuShuNum);
                        Steamworks.SteamUserStats.StoreStats();

                        break;
                    case 32:
                        UnlockAchievements("ACH_WJ_32");

                        break;
                }

            }
            // Replaces the list rather than keeping entries that could not be sent, so every entry
            // is dropped even when Steam was not initialized and nothing reached it.
            Mainload.AchDataUpdate = new List<List<int>>();
        }


    }

    /// <summary>
    /// Sets the named achievement and stores it at once. It does nothing without an initialized
    /// Steam client, and updateACH still drops the entry afterwards.
    /// </summary>
    private void UnlockAchievements(string _achieveName)
    {
        if (!SteamManager.Initialized)
        {
            return;
        }
        Steamworks.SteamUserStats.SetAchievement(_achieveName);
        Steamworks.SteamUserStats.StoreStats();
    }


}
