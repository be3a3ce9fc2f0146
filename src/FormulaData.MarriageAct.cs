/*
 * Moves one woman's record out of the list that holds her and appends a rebuilt copy to the man's
 * _qu list, linking it to him by writing his ID into slot 9 of its field 2. It covers seven
 * pairings of sides: a family index of 0 or more means Member_other and Member_Other_qu, -1 means
 * Member_now and Member_qu, and -2 means Member_King and Member_King_qu. Each path first reads
 * Kill_Nv (where used) and isLve_Nv from the unchanged records, then appends the new record with a
 * relation field from MemberQu_Relaxinit, queues her ID, writes two story entries, runs side calls
 * and only then removes her old entry. The man's field 21, 26 or 20 is advanced after that, and
 * because stories use Count - 1 of the target list and every read uses MemberIndex_Nv, the Add
 * must precede the stories and the RemoveAt must come last. Pairings outside the seven, such as -1
 * with -1, change nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{

    /// <summary>
    /// Parameters as the branches read them: Member_Qu_Nv of 0 takes the woman from Member_other,
    /// Member_King or Member_now, and any other value takes her from the matching _qu list. The man
    /// is always read from Member_other, Member_King or Member_now. MemberkingQuShenfen is read
    /// only when shijiaIndex_Nan is -2, and isQiangQin only sets CoinsAdd. Member indices are
    /// checked only for being non-negative, so an index past the end of its list makes the List
    /// indexer throw ArgumentOutOfRangeException, and non-numeric text in any field passed to
    /// int.Parse makes it throw FormatException.
    /// </summary>
    public static void MemberMarry_act(int shijiaIndex_Nan, int MemberIndex_Nan, int ShijiaIndex_Nv, int MemberIndex_Nv, int Member_Qu_Nv, string MemberkingQuShenfen, int Coins_Caili, bool isQiangQin) //男性家族 女性家族
    {
        // A negative MemberIndex_Nan or MemberIndex_Nv returns without any change. The family
        // indices are not range-checked here; they only decide which of the branches below runs.
        if (MemberIndex_Nan >= 0 && MemberIndex_Nv >= 0)
        {
            // CoinsAdd and Coins_Caili take part in no arithmetic in this method. Both are passed
            // as the last two arguments of every MemberQu_Relaxinit call, and its result is stored
            // as the relation field of the new record.
            int CoinsAdd = 0;
            if (isQiangQin)
            {
                // 3 is the only non-zero value CoinsAdd can take, and it takes it only when
                // isQiangQin is true. Every path passes it on unchanged, so isQiangQin has no
                // other effect here.
                CoinsAdd = 3;
            }
            // Both family indices are non-negative. The man is
            // Member_other[shijiaIndex_Nan][MemberIndex_Nan], and the new record always goes to
            // Member_Other_qu[shijiaIndex_Nan] in the 25-field layout that the Member_Other_qu
            // paths of this method read back by position.
            if (shijiaIndex_Nan >= 0 && ShijiaIndex_Nv >= 0)
            {
                // Member_Qu_Nv of 0 reads her from Member_other[ShijiaIndex_Nv], where the isLve
                // source is field 29 and the tested entry is field 9. The else path reads a
                // Member_Other_qu record, where the isLve source sits at field 24.
                if (Member_Qu_Nv == 0)
                {
                    // Her field 2 is split on '|' and rebuilt for the new record. Slot 1 becomes
                    // ShijiaIndex_Nv and slot 9 becomes the man's ID from his field 0. Her old
                    // slot 1 moves to slot 10 and her old slot 9 moves to slot 11, while slots 0
                    // and 2-8 stay. Example: 'a|b|c|d|e|f|g|h|i|j' with ShijiaIndex_Nv 3 and man
                    // ID 'M' becomes 'a|3|c|d|e|f|g|h|i|M|b|j'. With fewer than 10 slots, the slot
                    // 9 index throws.
                    string[] otherMessage_Nv = Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|');
                    // Kill_Nv is read from the man's field 21 before the update at the end of this
                    // branch, so it holds his value from before this call: '1' when the field was
                    // '1' or '3', otherwise '0'. Example: a man at '0' gives '0' here and is then
                    // moved to '1'; a later call for the same man gives '1'. The value is stored
                    // as field 22 of the new record.
                    string Kill_Nv = "0";
                    if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                    {
                        Kill_Nv = "1";
                    }
                    // isLve_Nv becomes true when any '|' entry of the man's field 29, or of her
                    // field 29, has '0' or '1' before its first '@'. The result is the first
                    // argument of MemberQu_Relaxinit.
                    bool isLve_Nv = false;
                    string[] isLvestate_Nan = Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][29].Split('|');
                    string[] isLvestate_Nv = Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][29].Split('|');
                    // Example: a field '2@x|1@y' gives the entries '2@x' and '1@y'. The second has
                    // '1' before its '@', so the flag is set and the loop stops there. An entry
                    // without '@' is compared as a whole.
                    for (int k = 0; k < isLvestate_Nan.Length; k++)
                    {
                        if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                        {
                            isLve_Nv = true;
                            break;
                        }
                    }
                    // Her entries are scanned only when the man's gave no match. The flag ends the
                    // same either way; the check only skips a second scan that could not change
                    // it.
                    if (!isLve_Nv)
                    {
                        for (int k = 0; k < isLvestate_Nv.Length; k++)
                        {
                            if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                            {
                                isLve_Nv = true;
                                break;
                            }
                        }
                    }
                    // The appended record has 25 fields. Fields 0-1 and 3-8 are copied straight
                    // from her Member_other record, and fields 9-19 come from her fields 16, 17,
                    // 18, 15, 12, 13, 19, 20, 22, 24 and 25 in that order. Field 20 is the
                    // MemberQu_Relaxinit result, 21 her field 27, 22 Kill_Nv, 23 her field 14 and
                    // 24 her field 29. Later paths read these positions back, for example field 24
                    // for isLve_Nv and field 15 for MemberQu_Relaxinit.
                    Mainload.Member_Other_qu[shijiaIndex_Nan].Add(new List<string>
                {
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][0],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][1],
                    otherMessage_Nv[0] + "|" + ShijiaIndex_Nv + "|" + otherMessage_Nv[2] + "|" + otherMessage_Nv[3] + "|"
                    + otherMessage_Nv[4] + "|" + otherMessage_Nv[5] + "|" + otherMessage_Nv[6] + "|" + otherMessage_Nv[7] + "|"
                    + otherMessage_Nv[8] + "|" + Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][0] + "|" + otherMessage_Nv[1] + "|" + otherMessage_Nv[9],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][3],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][4],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][6],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][8],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][16],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][17],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][18],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][15],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][12],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][13],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][19],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][20],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][22],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][24],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][25],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][4], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][5],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][6], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][7],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][19], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][4], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][6], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][19], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|')[8],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][27],
                    Kill_Nv,
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][14],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][29]
                });
                    // Runs after the Add so that Count - 1 is the index of the record just
                    // appended. On this branch only the path that reads her from Member_other
                    // makes this call.
                    MemberDataChangeForState(0, 1, shijiaIndex_Nan, 1, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1);
                    // Only the first '|' entry of her field 9 is tested. When its first '@' part
                    // is '2', its fourth '@' part is parsed as an int and passed with her family
                    // and her current index, so this call must come before the RemoveAt that drops
                    // her. Example: '2@p@q@7|...' passes 7.
                    if (Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][9].Split('|')[0].Split('@')[0] == "2")
                    {
                        ChangeMemberSHEndGX(int.Parse(Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][9].Split('|')[0].Split('@')[3]),
                            ShijiaIndex_Nv, 0, MemberIndex_Nv);
                    }
                    // Her ID is queued while her old record still exists. The new record keeps the
                    // same ID in field 0, so the ID lives on in the man's list.
                    Mainload.QMemberID_Remove.Add(Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][0]);
                    // Slot 4 of her field 2 chooses the story codes: '0' gives '80' for the man
                    // and '82' for her, and any other value gives '79' and '81'. The rebuild keeps
                    // slot 4 in place, so a later move of this record chooses from the same value,
                    // and the Member_now paths also pass it to NoChild.
                    if (otherMessage_Nv[4] == "0")
                    {
                        // Story type 2 is written against the man's position in Member_other, with
                        // the name of the family she came from and slot 0 of her field 2. Type 3
                        // is written against her new position, Count - 1 in Member_Other_qu, with
                        // the man's family name and slot 0 of his field 2.
                        AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                        AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "82",
                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                    }
                    else
                    {
                        // This arm differs from the '0' arm only in the two code strings. The
                        // arguments and the positions they are written against are the same.
                        AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                        AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "81",
                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                    }
                    // The removal comes last because every step above indexes her by
                    // MemberIndex_Nv. After it, the entries behind her in
                    // Member_other[ShijiaIndex_Nv] move down one place, so any index a caller
                    // holds into that list past MemberIndex_Nv no longer names the same entry.
                    Mainload.Member_other[ShijiaIndex_Nv].RemoveAt(MemberIndex_Nv);
                }
                else
                {
                    // She is already in Member_Other_qu[ShijiaIndex_Nv], so her field 2 is in the
                    // rebuilt form and needs 12 slots, because slots 10 and 11 are copied. Only
                    // slot 9 changes, to this man's ID. Slot 1 keeps the family index written when
                    // she first entered a _qu list, and the stories below parse it back.
                    string[] otherMessage_NvQu = Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|');
                    // The rule is the same as on the Member_other path: '1' when the man's field
                    // 21 is '1' or '3' before the update below. It replaces her previous Kill_Nv
                    // in field 22 rather than being added next to it.
                    string Kill_Nv = "0";
                    if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                    {
                        Kill_Nv = "1";
                    }
                    // Her isLve source is field 24 of the Member_Other_qu layout. That is where
                    // her Member_other field 29 was stored when she first entered such a list.
                    bool isLve_Nv = false;
                    string[] isLvestate_Nan = Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][29].Split('|');
                    string[] isLvestate_Nv = Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][24].Split('|');
                    for (int k = 0; k < isLvestate_Nan.Length; k++)
                    {
                        if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                        {
                            isLve_Nv = true;
                            break;
                        }
                    }
                    if (!isLve_Nv)
                    {
                        for (int k = 0; k < isLvestate_Nv.Length; k++)
                        {
                            if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                            {
                                isLve_Nv = true;
                                break;
                            }
                        }
                    }
                    // Fields 0-19 are copied from her current Member_Other_qu record, with field 2
                    // as the one exception, so the layout is unchanged. Fields 20 and 22 are
                    // recomputed, and 21, 23 and 24 are copied. MemberQu_Relaxinit gets her fields
                    // 4-7 and 15, which hold what the other path reads from Member_other fields
                    // 4-7 and 19.
                    Mainload.Member_Other_qu[shijiaIndex_Nan].Add(new List<string>
                {
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][0],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][1],
                    otherMessage_NvQu[0] + "|" + otherMessage_NvQu[1] + "|" + otherMessage_NvQu[2] + "|" + otherMessage_NvQu[3] + "|"
                    + otherMessage_NvQu[4] + "|" + otherMessage_NvQu[5] + "|" + otherMessage_NvQu[6] + "|" + otherMessage_NvQu[7] + "|"
                    + otherMessage_NvQu[8] + "|" + Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][0] + "|" + otherMessage_NvQu[10] + "|" + otherMessage_NvQu[11],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][3],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][4],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][6],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][8],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][9],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][10],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][11],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][12],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][13],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][14],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][15],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][16],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][17],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][18],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][19],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][4], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][5],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][6], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][7],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][19], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][4], Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][6], Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][15], Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|')[8],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][21],
                    Kill_Nv,
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][23],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][24]
                });
                    // Here her ID is queued directly after the Add. This path has no
                    // MemberDataChangeForState call and no field-9 test, because her record no
                    // longer carries the Member_other field 9.
                    Mainload.QMemberID_Remove.Add(Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][0]);
                    if (otherMessage_NvQu[4] == "0")
                    {
                        // GetShijiaName gets the family stored in slot 1 of her field 2, not
                        // ShijiaIndex_Nv, so the story names the family she first came from. For a
                        // record built by the Member_other path, that is the ShijiaIndex_Nv of
                        // that earlier call.
                        AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                        AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "82",
                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                    }
                    else
                    {
                        AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                        AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "81",
                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                    }
                    // Her old record is removed from Member_Other_qu[ShijiaIndex_Nv] after the
                    // stories, which keeps the Count - 1 index used above valid. Its old fields 20
                    // and 22 are dropped with it, since the new record holds fresh values there.
                    Mainload.Member_Other_qu[ShijiaIndex_Nv].RemoveAt(MemberIndex_Nv);
                }
                // The man's field 21 is advanced after she is added: '0' becomes '1', and '2',
                // '4', '5' or '6' become '3'. When it is '1' or '3' it stays, and his field 28
                // goes up by one instead, for example '2' to '3'. Any other value is left as it
                // is.
                if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "0")
                {
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] = "1";
                }
                else if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "2" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "4"
                               || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "5" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "6")
                {
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] = "3";
                }
                else if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                {
                    // Field 28 must parse as an int. This increment happens exactly when Kill_Nv
                    // above was '1', since both test the same two values of field 21 before it
                    // changes.
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][28] = (int.Parse(Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][28]) + 1).ToString();
                }
                // Receives the family she left, and runs after her record has gone from that
                // family's list.
                ShijiaOut_Update(ShijiaIndex_Nv);
            }
            else
            {
                // The woman is on the -2 side, in Member_King or Member_King_qu, and the man is
                // still a Member_other entry. The new record again goes to
                // Member_Other_qu[shijiaIndex_Nan], so it is built in the 25-field layout from
                // records laid out differently.
                if (shijiaIndex_Nan >= 0 && ShijiaIndex_Nv == -2)
                {
                    if (Member_Qu_Nv == 0)
                    {
                        // Her Member_King field 2 is rebuilt in the same way as a Member_other
                        // one. Slot 1 is set to ShijiaIndex_Nv, which is -2 on this branch, and
                        // that stored -2 is what later _qu paths pass to GetShijiaName.
                        string[] otherMessage_Nv = Mainload.Member_King[MemberIndex_Nv][2].Split('|');
                        string Kill_Nv = "0";
                        if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                        {
                            Kill_Nv = "1";
                        }
                        // Her isLve source is Member_King field 26, which the new record stores as
                        // field 24. The man's source is still his Member_other field 29.
                        bool isLve_Nv = false;
                        string[] isLvestate_Nan = Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][29].Split('|');
                        string[] isLvestate_Nv = Mainload.Member_King[MemberIndex_Nv][26].Split('|');
                        for (int k = 0; k < isLvestate_Nan.Length; k++)
                        {
                            if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                            {
                                isLve_Nv = true;
                                break;
                            }
                        }
                        if (!isLve_Nv)
                        {
                            for (int k = 0; k < isLvestate_Nv.Length; k++)
                            {
                                if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                {
                                    isLve_Nv = true;
                                    break;
                                }
                            }
                        }
                        // Member_King fields map into the 25-field layout as follows: 0-1 and 3-8
                        // are copied directly, and fields 9-19 come from her 15, 16, 17, 14, 11,
                        // 12, 18, 19, 21, 22 and 23. Her 25 goes to field 21, her 13 to field 23
                        // and her 26 to field 24. MemberQu_Relaxinit reads her field 18 where a
                        // Member_other woman's field 19 is read.
                        Mainload.Member_Other_qu[shijiaIndex_Nan].Add(new List<string>
                 {
                    Mainload.Member_King[MemberIndex_Nv][0],
                    Mainload.Member_King[MemberIndex_Nv][1],
                    otherMessage_Nv[0] + "|" + ShijiaIndex_Nv + "|" + otherMessage_Nv[2] + "|" + otherMessage_Nv[3] + "|"
                    + otherMessage_Nv[4] + "|" + otherMessage_Nv[5] + "|" + otherMessage_Nv[6] + "|" + otherMessage_Nv[7] + "|"
                    + otherMessage_Nv[8] + "|" + Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][0] + "|" + otherMessage_Nv[1] + "|" + otherMessage_Nv[9],
                    Mainload.Member_King[MemberIndex_Nv][3],
                    Mainload.Member_King[MemberIndex_Nv][4],
                    Mainload.Member_King[MemberIndex_Nv][5],
                    Mainload.Member_King[MemberIndex_Nv][6],
                    Mainload.Member_King[MemberIndex_Nv][7],
                    Mainload.Member_King[MemberIndex_Nv][8],
                    Mainload.Member_King[MemberIndex_Nv][15],
                    Mainload.Member_King[MemberIndex_Nv][16],
                    Mainload.Member_King[MemberIndex_Nv][17],
                    Mainload.Member_King[MemberIndex_Nv][14],
                    Mainload.Member_King[MemberIndex_Nv][11],
                    Mainload.Member_King[MemberIndex_Nv][12],
                    Mainload.Member_King[MemberIndex_Nv][18],
                    Mainload.Member_King[MemberIndex_Nv][19],
                    Mainload.Member_King[MemberIndex_Nv][21],
                    Mainload.Member_King[MemberIndex_Nv][22],
                    Mainload.Member_King[MemberIndex_Nv][23],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][4], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][5],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][6], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][7],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][19], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_King[MemberIndex_Nv][4], Mainload.Member_King[MemberIndex_Nv][5],
                    Mainload.Member_King[MemberIndex_Nv][6], Mainload.Member_King[MemberIndex_Nv][7],
                    Mainload.Member_King[MemberIndex_Nv][18], Mainload.Member_King[MemberIndex_Nv][2].Split('|')[8],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_King[MemberIndex_Nv][25],
                    Kill_Nv,
                    Mainload.Member_King[MemberIndex_Nv][13],
                    Mainload.Member_King[MemberIndex_Nv][26]
                 });
                        // The first '|' entry of her field 9 gives two '@' parts, used as the
                        // outer and inner index into AllShenFenData. Element 1 of that row is
                        // parsed as an int and passed with the man's family index. Example:
                        // '4@2|...' reads AllShenFenData[4][2][1]. This runs only on the
                        // Member_King path of this branch.
                        ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[int.Parse(Mainload.Member_King[MemberIndex_Nv][9].Split('|')[0].Split('@')[0])]
                            [int.Parse(Mainload.Member_King[MemberIndex_Nv][9].Split('|')[0].Split('@')[1])][1]), shijiaIndex_Nan);
                        // Her ID is queued after ShijiaOtherLvSW, while Member_King still holds
                        // her.
                        Mainload.QMemberID_Remove.Add(Mainload.Member_King[MemberIndex_Nv][0]);
                        if (otherMessage_Nv[4] == "0")
                        {
                            AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                            AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "82",
                                GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                        }
                        else
                        {
                            AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                            AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "81",
                                GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                        }
                        // FanWang_Rem gets her index while she is still in Member_King. It must
                        // come before the RemoveAt, because after the removal that index names the
                        // next entry or lies past the end.
                        FanWang_Rem(MemberIndex_Nv);
                        Mainload.Member_King.RemoveAt(MemberIndex_Nv);
                    }
                    else
                    {
                        // From Member_King_qu the record has 27 fields, and field 2 is already in
                        // the rebuilt form. Slots 0-8, 10 and 11 are kept, and slot 9 is set to
                        // this man's ID.
                        string[] otherMessage_NvQu = Mainload.Member_King_qu[MemberIndex_Nv][2].Split('|');
                        string Kill_Nv = "0";
                        if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                        {
                            Kill_Nv = "1";
                        }
                        bool isLve_Nv = false;
                        string[] isLvestate_Nan = Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][29].Split('|');
                        // Her isLve source is Member_King_qu field 24, which holds the
                        // Member_other field 29 or Member_King field 26 stored when the record was
                        // built.
                        string[] isLvestate_Nv = Mainload.Member_King_qu[MemberIndex_Nv][24].Split('|');
                        for (int k = 0; k < isLvestate_Nan.Length; k++)
                        {
                            if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                            {
                                isLve_Nv = true;
                                break;
                            }
                        }
                        if (!isLve_Nv)
                        {
                            for (int k = 0; k < isLvestate_Nv.Length; k++)
                            {
                                if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                {
                                    isLve_Nv = true;
                                    break;
                                }
                            }
                        }
                        // Fields 0-17 are copied, and field 18 is skipped; on records built by
                        // this method it holds MemberkingQuShenfen. Her fields 19 and 20 become
                        // fields 18 and 19, which lines the copy up with the 25-field layout, and
                        // her fields 22, 23 and 24 fill fields 21, 23 and 24. Her field 14 is
                        // copied as it stands, and on records built here it is 'null'.
                        Mainload.Member_Other_qu[shijiaIndex_Nan].Add(new List<string>
                 {
                    Mainload.Member_King_qu[MemberIndex_Nv][0],
                    Mainload.Member_King_qu[MemberIndex_Nv][1],
                    otherMessage_NvQu[0] + "|" + otherMessage_NvQu[1] + "|" + otherMessage_NvQu[2] + "|" + otherMessage_NvQu[3] + "|"
                    + otherMessage_NvQu[4] + "|" + otherMessage_NvQu[5] + "|" + otherMessage_NvQu[6] + "|" + otherMessage_NvQu[7] + "|"
                    + otherMessage_NvQu[8] + "|" + Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][0] + "|" + otherMessage_NvQu[10] + "|" + otherMessage_NvQu[11],
                    Mainload.Member_King_qu[MemberIndex_Nv][3],
                    Mainload.Member_King_qu[MemberIndex_Nv][4],
                    Mainload.Member_King_qu[MemberIndex_Nv][5],
                    Mainload.Member_King_qu[MemberIndex_Nv][6],
                    Mainload.Member_King_qu[MemberIndex_Nv][7],
                    Mainload.Member_King_qu[MemberIndex_Nv][8],
                    Mainload.Member_King_qu[MemberIndex_Nv][9],
                    Mainload.Member_King_qu[MemberIndex_Nv][10],
                    Mainload.Member_King_qu[MemberIndex_Nv][11],
                    Mainload.Member_King_qu[MemberIndex_Nv][12],
                    Mainload.Member_King_qu[MemberIndex_Nv][13],
                    Mainload.Member_King_qu[MemberIndex_Nv][14],
                    Mainload.Member_King_qu[MemberIndex_Nv][15],
                    Mainload.Member_King_qu[MemberIndex_Nv][16],
                    Mainload.Member_King_qu[MemberIndex_Nv][17],
                    Mainload.Member_King_qu[MemberIndex_Nv][19],
                    Mainload.Member_King_qu[MemberIndex_Nv][20],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][4], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][5],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][6], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][7],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][19], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_King_qu[MemberIndex_Nv][4], Mainload.Member_King_qu[MemberIndex_Nv][5],
                    Mainload.Member_King_qu[MemberIndex_Nv][6], Mainload.Member_King_qu[MemberIndex_Nv][7],
                    Mainload.Member_King_qu[MemberIndex_Nv][15], Mainload.Member_King_qu[MemberIndex_Nv][2].Split('|')[8],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_King_qu[MemberIndex_Nv][22],
                    Kill_Nv,
                    Mainload.Member_King_qu[MemberIndex_Nv][23],
                    Mainload.Member_King_qu[MemberIndex_Nv][24]
                 });
                        // This path only queues the ID, writes the stories and removes her entry.
                        // It calls neither ShijiaOtherLvSW nor FanWang_Rem.
                        Mainload.QMemberID_Remove.Add(Mainload.Member_King_qu[MemberIndex_Nv][0]);
                        if (otherMessage_NvQu[4] == "0")
                        {
                            AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                            AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "82",
                                GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                        }
                        else
                        {
                            AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                            AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "81",
                                GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                        }
                        // Member_King_qu is one list, not a list per family, so RemoveAt works on
                        // it directly with MemberIndex_Nv.
                        Mainload.Member_King_qu.RemoveAt(MemberIndex_Nv);
                    }
                    // Same update of field 21 and field 28 as in the first branch, applied to the
                    // man after either source path. Kill_Nv was read before this point on both
                    // paths.
                    if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "0")
                    {
                        Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] = "1";
                    }
                    else if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "2" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "4"
                                   || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "5" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "6")
                    {
                        Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] = "3";
                    }
                    else if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                    {
                        Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][28] = (int.Parse(Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][28]) + 1).ToString();
                    }
                }
                else
                {
                    // The man is Member_King[MemberIndex_Nan], and the new record goes to
                    // Member_King_qu in a 27-field layout. That layout adds MemberkingQuShenfen at
                    // field 18 and a 'null' at field 14, and ends with '6' and 'null'. It has no
                    // Kill_Nv field, and this branch computes none.
                    if (shijiaIndex_Nan == -2 && ShijiaIndex_Nv >= 0)
                    {
                        if (Member_Qu_Nv == 0)
                        {
                            // The man's isLve source is his Member_King field 26. The woman's is
                            // her Member_other field 29 on this path and her Member_Other_qu field
                            // 24 on the next.
                            bool isLve_Nv = false;
                            string[] isLvestate_Nan = Mainload.Member_King[MemberIndex_Nan][26].Split('|');
                            string[] isLvestate_Nv = Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][29].Split('|');
                            for (int k = 0; k < isLvestate_Nan.Length; k++)
                            {
                                if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                {
                                    isLve_Nv = true;
                                    break;
                                }
                            }
                            if (!isLve_Nv)
                            {
                                for (int k = 0; k < isLvestate_Nv.Length; k++)
                                {
                                    if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                    {
                                        isLve_Nv = true;
                                        break;
                                    }
                                }
                            }
                            // Her field 2 is rebuilt with slot 1 set to ShijiaIndex_Nv and slot 9
                            // set to field 0 of the man's Member_King record.
                            string[] otherMessage_Nv = Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|');
                            // 27-field layout: 0-1 and 3-8 are copied directly, 9-13 come from her
                            // fields 16, 17, 18, 15 and 12, field 14 is 'null', and 15-17 come
                            // from her 19, 20 and 22. Field 18 is MemberkingQuShenfen, 19-20 come
                            // from her 24 and 25, 21 is the relation field, and 22, 23 and 24 are
                            // her 27, 14 and 29. Fields 25 and 26 are '6' and 'null'. The man's
                            // MemberQu_Relaxinit values are his Member_King fields 4-7, 18 and
                            // slot 8 of field 2.
                            Mainload.Member_King_qu.Add(new List<string>
                 {
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][0],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][1],
                    otherMessage_Nv[0] + "|" + ShijiaIndex_Nv + "|" + otherMessage_Nv[2] + "|" + otherMessage_Nv[3] + "|"
                    + otherMessage_Nv[4] + "|" + otherMessage_Nv[5] + "|" + otherMessage_Nv[6] + "|" + otherMessage_Nv[7] + "|"
                    + otherMessage_Nv[8] + "|" + Mainload.Member_King[MemberIndex_Nan][0] + "|" + otherMessage_Nv[1] + "|" + otherMessage_Nv[9],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][3],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][4],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][6],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][8],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][16],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][17],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][18],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][15],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][12],
                    "null",
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][19],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][20],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][22],
                    MemberkingQuShenfen,
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][24],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][25],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_King[MemberIndex_Nan][4], Mainload.Member_King[MemberIndex_Nan][5],
                    Mainload.Member_King[MemberIndex_Nan][6], Mainload.Member_King[MemberIndex_Nan][7],
                    Mainload.Member_King[MemberIndex_Nan][18], Mainload.Member_King[MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][4], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][6], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][19], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|')[8],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][27],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][14],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][29],
                    "6",
                    "null"
                });
                            // Here the ID is queued before MemberDataChangeForState and the
                            // field-9 test. All three still come after the Add and before the
                            // RemoveAt.
                            Mainload.QMemberID_Remove.Add(Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][0]);
                            // Called with -2 as the family argument and the index of the record
                            // just appended to Member_King_qu.
                            MemberDataChangeForState(0, 1, -2, 1, Mainload.Member_King_qu.Count - 1);
                            if (Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][9].Split('|')[0].Split('@')[0] == "2")
                            {
                                ChangeMemberSHEndGX(int.Parse(Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][9].Split('|')[0].Split('@')[3]),
                                    ShijiaIndex_Nv, 0, MemberIndex_Nv);
                            }
                            // Story types 4 and 5 are used when the man is a Member_King entry.
                            // The second is written at Member_King_qu's last index, with slot 0 of
                            // the man's Member_King field 2.
                            if (otherMessage_Nv[4] == "0")
                            {
                                AddMemberStory(4, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                AddMemberStory(5, shijiaIndex_Nan, Mainload.Member_King_qu.Count - 1, "82",
                                    GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_King[MemberIndex_Nan][2].Split('|')[0]);
                            }
                            else
                            {
                                AddMemberStory(4, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                AddMemberStory(5, shijiaIndex_Nan, Mainload.Member_King_qu.Count - 1, "81",
                                    GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_King[MemberIndex_Nan][2].Split('|')[0]);
                            }
                            // Removal from Member_other[ShijiaIndex_Nv] is the last step of this
                            // path. The man's field 20 and the family refresh follow after both
                            // paths.
                            Mainload.Member_other[ShijiaIndex_Nv].RemoveAt(MemberIndex_Nv);
                        }
                        else
                        {
                            // She comes from Member_Other_qu[ShijiaIndex_Nv]. Her isLve source is
                            // field 24 there.
                            bool isLve_Nv = false;
                            string[] isLvestate_Nan = Mainload.Member_King[MemberIndex_Nan][26].Split('|');
                            string[] isLvestate_Nv = Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][24].Split('|');
                            for (int k = 0; k < isLvestate_Nan.Length; k++)
                            {
                                if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                {
                                    isLve_Nv = true;
                                    break;
                                }
                            }
                            if (!isLve_Nv)
                            {
                                for (int k = 0; k < isLvestate_Nv.Length; k++)
                                {
                                    if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                    {
                                        isLve_Nv = true;
                                        break;
                                    }
                                }
                            }
                            // Her field 2 is already in rebuilt form. Only slot 9 is replaced,
                            // with the Member_King man's ID, and slot 1 keeps her first family.
                            string[] otherMessage_NvQu = Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|');
                            // Fields 0-13 of her Member_Other_qu record are copied, 'null' takes
                            // the place of her field 14, and 15-17 are copied. MemberkingQuShenfen
                            // is inserted, then her fields 18 and 19, and after the relation field
                            // her 21, 23 and 24. Her field 22, the Kill_Nv of her previous link,
                            // is not carried over, since this layout has no such field.
                            Mainload.Member_King_qu.Add(new List<string>
                 {
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][0],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][1],
                    otherMessage_NvQu[0] + "|" + otherMessage_NvQu[1] + "|" + otherMessage_NvQu[2] + "|" + otherMessage_NvQu[3] + "|"
                    + otherMessage_NvQu[4] + "|" + otherMessage_NvQu[5] + "|" + otherMessage_NvQu[6] + "|" + otherMessage_NvQu[7] + "|"
                    + otherMessage_NvQu[8] + "|" + Mainload.Member_King[MemberIndex_Nan][0] + "|" + otherMessage_NvQu[10] + "|" + otherMessage_NvQu[11],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][3],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][4],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][6],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][8],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][9],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][10],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][11],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][12],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][13],
                    "null",
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][15],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][16],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][17],
                    MemberkingQuShenfen,
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][18],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][19],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_King[MemberIndex_Nan][4], Mainload.Member_King[MemberIndex_Nan][5],
                    Mainload.Member_King[MemberIndex_Nan][6], Mainload.Member_King[MemberIndex_Nan][7],
                    Mainload.Member_King[MemberIndex_Nan][18], Mainload.Member_King[MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][4], Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][6], Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][15], Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|')[8],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][21],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][23],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][24],
                    "6",
                    "null"
                });
                            // On this path ShijiaOtherLvSW takes its two indices from
                            // MemberkingQuShenfen, not from her record. Its second argument is
                            // shijiaIndex_Nan, which is -2 on this branch.
                            ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[int.Parse(MemberkingQuShenfen.Split('|')[0].Split('@')[0])]
                            [int.Parse(MemberkingQuShenfen.Split('|')[0].Split('@')[1])][1]), shijiaIndex_Nan);
                            Mainload.QMemberID_Remove.Add(Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][0]);
                            if (otherMessage_NvQu[4] == "0")
                            {
                                AddMemberStory(4, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                AddMemberStory(5, shijiaIndex_Nan, Mainload.Member_King_qu.Count - 1, "82",
                                    GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_King[MemberIndex_Nan][2].Split('|')[0]);
                            }
                            else
                            {
                                AddMemberStory(4, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                AddMemberStory(5, shijiaIndex_Nan, Mainload.Member_King_qu.Count - 1, "81",
                                    GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_King[MemberIndex_Nan][2].Split('|')[0]);
                            }
                            // Her Member_Other_qu entry is removed only after ShijiaOtherLvSW and
                            // the stories, since both depend on data read by MemberIndex_Nv.
                            Mainload.Member_Other_qu[ShijiaIndex_Nv].RemoveAt(MemberIndex_Nv);
                        }
                        // The Member_King man's field 20 takes the same steps as a Member_other
                        // man's field 21: '0' becomes '1', and '2', '4', '5' or '6' become '3'. A
                        // value of '1' or '3' is left unchanged, and no counter is raised.
                        if (Mainload.Member_King[MemberIndex_Nan][20] == "0")
                        {
                            Mainload.Member_King[MemberIndex_Nan][20] = "1";
                        }
                        else if (Mainload.Member_King[MemberIndex_Nan][20] == "2" || Mainload.Member_King[MemberIndex_Nan][20] == "4"
                               || Mainload.Member_King[MemberIndex_Nan][20] == "5" || Mainload.Member_King[MemberIndex_Nan][20] == "6")
                        {
                            Mainload.Member_King[MemberIndex_Nan][20] = "3";
                        }
                        // The family she left is refreshed after her record is gone, whichever of
                        // the two source lists she came from.
                        ShijiaOut_Update(ShijiaIndex_Nv);
                        // Runs once per call on this branch, with the fixed arguments 5 and
                        // 1000000, after every list change.
                        CostKing_FromGuoKu(5, 1000000);
                    }
                    else
                    {
                        // The man is Member_now[MemberIndex_Nan], and the new record goes to
                        // Member_qu in a 33-field layout. Some of its fields come from the man's
                        // own record, so his field 3 needs at least four '|' slots and his field
                        // 32 at least two.
                        if (shijiaIndex_Nan == -1 && ShijiaIndex_Nv >= 0)
                        {
                            if (Member_Qu_Nv == 0)
                            {
                                // The man's isLve source is Member_now field 23, and hers is her
                                // Member_other field 29.
                                bool isLve_Nv = false;
                                string[] isLvestate_Nan = Mainload.Member_now[MemberIndex_Nan][23].Split('|');
                                string[] isLvestate_Nv = Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][29].Split('|');
                                for (int k = 0; k < isLvestate_Nan.Length; k++)
                                {
                                    if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                    {
                                        isLve_Nv = true;
                                        break;
                                    }
                                }
                                if (!isLve_Nv)
                                {
                                    for (int k = 0; k < isLvestate_Nv.Length; k++)
                                    {
                                        if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                        {
                                            isLve_Nv = true;
                                            break;
                                        }
                                    }
                                }
                                // Her field 2 is rebuilt as in the other branches, with slot 1 set
                                // to ShijiaIndex_Nv and slot 9 set to the man's Member_now field
                                // 0. Slot 8 is passed to MemberQu_Relaxinit directly from this
                                // split.
                                string[] otherMessage_Nv = Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|');
                                string Kill_Nv = "0";
                                // For a Member_now man the tested field is 26. When it is '1' or
                                // '3', Kill_Nv becomes '1', RelaxFuqiEffect_ChiCu runs for the man
                                // and, on this path only, TaskOrder_AddNum(20, 1) runs as well.
                                if (Mainload.Member_now[MemberIndex_Nan][26] == "1" || Mainload.Member_now[MemberIndex_Nan][26] == "3")
                                {
                                    Kill_Nv = "1";
                                    RelaxFuqiEffect_ChiCu(MemberIndex_Nan);
                                    TaskOrder_AddNum(20, 1);
                                }
                                // FinishTask_Yanshi is called with '75', the Member_now member's
                                // ID first and the partner's ID second. It runs only on paths
                                // where the woman comes from Member_other, Member_King or
                                // Member_now and one side is a Member_now entry.
                                CreateMemberEvent.FinishTask_Yanshi("75", Mainload.Member_now[MemberIndex_Nan][0], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][0], "0");
                                // 33 fields: 0-1 copied; 2 the rebuilt field 2; 3 her 14; 4 the
                                // man's field 3 with slot 2 set to 'null'; 5-13 her 3-8 and 16-18;
                                // 14 'null|null|null'; 15-19 her 19, 20, 13, 12, 22; 20 GetTiliMax
                                // of her field 3; 21 her 24; 22 slots 0-1 of the man's field 32
                                // plus '|0|0|0|0'; 23 her 25; 24 NoChild of slot 4; 25 '0'; 26 her
                                // 27; 27 her 29; 28 'null'; 29 Kill_Nv; 30 '0@0@0@-1@-1|0'; 31 the
                                // relation field; 32 '-1|0|0'.
                                Mainload.Member_qu.Add(new List<string>
                {
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][0],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][1],
                    otherMessage_Nv[0] + "|" + ShijiaIndex_Nv + "|" + otherMessage_Nv[2] + "|" + otherMessage_Nv[3] + "|"
                    + otherMessage_Nv[4] + "|" + otherMessage_Nv[5] + "|" + otherMessage_Nv[6] + "|" + otherMessage_Nv[7] + "|"
                    + otherMessage_Nv[8] + "|" + Mainload.Member_now[MemberIndex_Nan][0] + "|" + otherMessage_Nv[1] + "|" + otherMessage_Nv[9],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][14],
                    Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex_Nan][3].Split('|')[1] + "|null|" + Mainload.Member_now[MemberIndex_Nan][3].Split('|')[3],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][3],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][4],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][6],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][8],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][16],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][17],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][18],
                    "null|null|null",
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][19],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][20],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][13],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][12],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][22],
                    GetTiliMax(int.Parse(Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][3])).ToString(),
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][24],
                    Mainload.Member_now[MemberIndex_Nan][32].Split('|')[0]+"|"+ Mainload.Member_now[MemberIndex_Nan][32].Split('|')[1] + "|0|0|0|0",
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][25],
                    NoChild(int.Parse(otherMessage_Nv[4])),
                    "0",
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][27],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][29],
                    "null",
                    Kill_Nv,
                    "0@0@0@-1@-1|0",
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_now[MemberIndex_Nan][7], Mainload.Member_now[MemberIndex_Nan][8],
                    Mainload.Member_now[MemberIndex_Nan][9], Mainload.Member_now[MemberIndex_Nan][10],
                    Mainload.Member_now[MemberIndex_Nan][20], Mainload.Member_now[MemberIndex_Nan][5],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][4], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][6], Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][19], otherMessage_Nv[8],
                    Coins_Caili, CoinsAdd),
                    "-1|0|0"
                });
                                // Her ID is queued before MemberDataChangeForState on this path.
                                // The Member_qu record keeps the ID in field 0.
                                Mainload.QMemberID_Remove.Add(Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][0]);
                                // -1 is passed as the family argument, together with the index of
                                // the record just added to Member_qu.
                                MemberDataChangeForState(0, 1, -1, 1, Mainload.Member_qu.Count - 1);
                                if (Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][9].Split('|')[0].Split('@')[0] == "2")
                                {
                                    ChangeMemberSHEndGX(int.Parse(Mainload.Member_other[ShijiaIndex_Nv][MemberIndex_Nv][9].Split('|')[0].Split('@')[3]),
                                        ShijiaIndex_Nv, 0, MemberIndex_Nv);
                                }
                                if (otherMessage_Nv[4] == "0")
                                {
                                    // Story types 0 and 1 are used when the man is a Member_now
                                    // entry. The man's name is slot 0 of his Member_now field 4,
                                    // because Member_now keeps it there rather than in field 2.
                                    AddMemberStory(0, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                    AddMemberStory(1, shijiaIndex_Nan, Mainload.Member_qu.Count - 1, "82",
                                        GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_now[MemberIndex_Nan][4].Split('|')[0]);
                                }
                                else
                                {
                                    AddMemberStory(0, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                    AddMemberStory(1, shijiaIndex_Nan, Mainload.Member_qu.Count - 1, "81",
                                        GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_now[MemberIndex_Nan][4].Split('|')[0]);
                                }
                                // Her Member_other entry is removed last. The man's field updates
                                // and the Fudi_now step below run after both paths of this branch.
                                Mainload.Member_other[ShijiaIndex_Nv].RemoveAt(MemberIndex_Nv);
                            }
                            else
                            {
                                // She comes from Member_Other_qu[ShijiaIndex_Nv]. Her isLve source
                                // is its field 24, and the man's is Member_now field 23.
                                bool isLve_Nv = false;
                                string[] isLvestate_Nan = Mainload.Member_now[MemberIndex_Nan][23].Split('|');
                                string[] isLvestate_Nv = Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][24].Split('|');
                                for (int k = 0; k < isLvestate_Nan.Length; k++)
                                {
                                    if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                    {
                                        isLve_Nv = true;
                                        break;
                                    }
                                }
                                if (!isLve_Nv)
                                {
                                    for (int k = 0; k < isLvestate_Nv.Length; k++)
                                    {
                                        if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                        {
                                            isLve_Nv = true;
                                            break;
                                        }
                                    }
                                }
                                // Her field 2 is in rebuilt form, so only slot 9 changes, to the
                                // Member_now man's ID. Slot 8 is read from this split for
                                // MemberQu_Relaxinit.
                                string[] otherMessage_NvQu = Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][2].Split('|');
                                string Kill_Nv = "0";
                                // RelaxFuqiEffect_ChiCu still runs when Kill_Nv is '1'. On this
                                // path TaskOrder_AddNum and FinishTask_Yanshi are not called.
                                if (Mainload.Member_now[MemberIndex_Nan][26] == "1" || Mainload.Member_now[MemberIndex_Nan][26] == "3")
                                {
                                    Kill_Nv = "1";
                                    RelaxFuqiEffect_ChiCu(MemberIndex_Nan);
                                }
                                // Each Member_Other_qu field lands where the matching Member_other
                                // value lands on the other path. Field 3 is her 23, 5-13 are her
                                // 3-11, 15-19 are her 15, 16, 14, 13 and 17, 21 is her 18, 23 her
                                // 19, 26 her 21 and 27 her 24. Fields 20, 22, 24, 25 and 28-32 are
                                // rebuilt the same way as from Member_other.
                                Mainload.Member_qu.Add(new List<string>
                {
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][0],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][1],
                    otherMessage_NvQu[0] + "|" + otherMessage_NvQu[1] + "|" + otherMessage_NvQu[2] + "|" + otherMessage_NvQu[3] + "|"
                    + otherMessage_NvQu[4] + "|" + otherMessage_NvQu[5] + "|" + otherMessage_NvQu[6] + "|" + otherMessage_NvQu[7] + "|"
                    + otherMessage_NvQu[8] + "|" + Mainload.Member_now[MemberIndex_Nan][0] + "|" + otherMessage_NvQu[10] + "|" + otherMessage_NvQu[11],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][23],
                    Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex_Nan][3].Split('|')[1] + "|null|" + Mainload.Member_now[MemberIndex_Nan][3].Split('|')[3],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][3],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][4],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][6],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][8],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][9],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][10],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][11],
                    "null|null|null",
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][15],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][16],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][14],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][13],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][17],
                    GetTiliMax(int.Parse(Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][3])).ToString(),
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][18],
                    Mainload.Member_now[MemberIndex_Nan][32].Split('|')[0]+"|"+ Mainload.Member_now[MemberIndex_Nan][32].Split('|')[1] + "|0|0|0|0",
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][19],
                    NoChild(int.Parse(otherMessage_NvQu[4])),
                    "0",
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][21],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][24],
                    "null",
                    Kill_Nv,
                    "0@0@0@-1@-1|0",
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_now[MemberIndex_Nan][7], Mainload.Member_now[MemberIndex_Nan][8],
                    Mainload.Member_now[MemberIndex_Nan][9], Mainload.Member_now[MemberIndex_Nan][10],
                    Mainload.Member_now[MemberIndex_Nan][20], Mainload.Member_now[MemberIndex_Nan][5],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][4], Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][5],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][6], Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][7],
                    Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][15], otherMessage_NvQu[8],
                    Coins_Caili, CoinsAdd),
                    "-1|0|0"
                });
                                // Queued before the stories. This path has no
                                // MemberDataChangeForState call and no field-9 test.
                                Mainload.QMemberID_Remove.Add(Mainload.Member_Other_qu[ShijiaIndex_Nv][MemberIndex_Nv][0]);
                                if (otherMessage_NvQu[4] == "0")
                                {
                                    AddMemberStory(0, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                    AddMemberStory(1, shijiaIndex_Nan, Mainload.Member_qu.Count - 1, "82",
                                        GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_now[MemberIndex_Nan][4].Split('|')[0]);
                                }
                                else
                                {
                                    AddMemberStory(0, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                    AddMemberStory(1, shijiaIndex_Nan, Mainload.Member_qu.Count - 1, "81",
                                        GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_now[MemberIndex_Nan][4].Split('|')[0]);
                                }
                                // Her old Member_Other_qu entry goes after the stories, so the
                                // Count - 1 of Member_qu used there is unaffected, since it
                                // indexes a different list.
                                Mainload.Member_Other_qu[ShijiaIndex_Nv].RemoveAt(MemberIndex_Nv);
                            }
                            // The man's field 26 is advanced like field 21 of a Member_other man:
                            // '0' becomes '1', and '2', '4', '5' or '6' become '3'. For '1' or '3'
                            // his field 39 goes up by one. Example: field 26 '3' with field 39 '1'
                            // leaves field 26 as '3' and makes field 39 '2'.
                            if (Mainload.Member_now[MemberIndex_Nan][26] == "0")
                            {
                                Mainload.Member_now[MemberIndex_Nan][26] = "1";
                            }
                            else if (Mainload.Member_now[MemberIndex_Nan][26] == "2" || Mainload.Member_now[MemberIndex_Nan][26] == "4"
                                          || Mainload.Member_now[MemberIndex_Nan][26] == "5" || Mainload.Member_now[MemberIndex_Nan][26] == "6")
                            {
                                Mainload.Member_now[MemberIndex_Nan][26] = "3";
                            }
                            else if (Mainload.Member_now[MemberIndex_Nan][26] == "1" || Mainload.Member_now[MemberIndex_Nan][26] == "3")
                            {
                                // This increment matches Kill_Nv '1' stored in field 29 of the new
                                // Member_qu record. The Member_qu removal paths below lower field
                                // 39 by one for exactly that value.
                                Mainload.Member_now[MemberIndex_Nan][39] = (int.Parse(Mainload.Member_now[MemberIndex_Nan][39]) + 1).ToString();
                            }
                            // When the man's field 34 parses to 0 or less, it is replaced with
                            // TrueRandom.GetRanom(2) + 1. A positive value is kept unchanged.
                            if (int.Parse(Mainload.Member_now[MemberIndex_Nan][34]) <= 0)
                            {
                                Mainload.Member_now[MemberIndex_Nan][34] = (TrueRandom.GetRanom(2) + 1).ToString();
                            }
                            // Refreshes the family she left, after her old entry is gone from it.
                            ShijiaOut_Update(ShijiaIndex_Nv);
                            // Slot 0 of the man's field 3 is either 'null' or an index into
                            // Fudi_now. When it is an index, field 5 of that row goes up by one
                            // and Fudi_HSB_Member gets -1. The same slot was copied into field 4
                            // of her Member_qu record, and the Member_qu removal paths use it to
                            // lower the same row.
                            if (Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0] != "null")
                            {
                                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0])][5] =
                                    (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0])][5]) + 1).ToString();
                                Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0]), -1);
                            }
                        }
                        else if (shijiaIndex_Nan == -1 && ShijiaIndex_Nv == -2)
                        {
                            // The man is a Member_now entry and the woman is on the -2 side. The
                            // target is again Member_qu, built from a Member_King or
                            // Member_King_qu record. When the woman comes from Member_King, slot 1
                            // of the rebuilt field 2 is written as the literal '-2'.
                            if (Member_Qu_Nv == 0)
                            {
                                // The man's isLve source is Member_now field 23, and hers is
                                // Member_King field 26.
                                bool isLve_Nv = false;
                                string[] isLvestate_Nan = Mainload.Member_now[MemberIndex_Nan][23].Split('|');
                                string[] isLvestate_Nv = Mainload.Member_King[MemberIndex_Nv][26].Split('|');
                                for (int k = 0; k < isLvestate_Nan.Length; k++)
                                {
                                    if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                    {
                                        isLve_Nv = true;
                                        break;
                                    }
                                }
                                if (!isLve_Nv)
                                {
                                    for (int k = 0; k < isLvestate_Nv.Length; k++)
                                    {
                                        if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                        {
                                            isLve_Nv = true;
                                            break;
                                        }
                                    }
                                }
                                // Her Member_King field 2 is split for the rebuild. Slot 8 of this
                                // split is also passed to MemberQu_Relaxinit.
                                string[] otherMessage_Nv = Mainload.Member_King[MemberIndex_Nv][2].Split('|');
                                string Kill_Nv = "0";
                                // When his field 26 is '1' or '3', Kill_Nv becomes '1',
                                // RelaxFuqiEffect_ChiCu runs on the man and TaskOrder_AddNum(20,
                                // 1) is counted, the same as for a Member_other woman.
                                if (Mainload.Member_now[MemberIndex_Nan][26] == "1" || Mainload.Member_now[MemberIndex_Nan][26] == "3")
                                {
                                    Kill_Nv = "1";
                                    RelaxFuqiEffect_ChiCu(MemberIndex_Nan);
                                    TaskOrder_AddNum(20, 1);
                                }
                                // Called with the man's Member_now ID first and her Member_King ID
                                // second.
                                CreateMemberEvent.FinishTask_Yanshi("75", Mainload.Member_now[MemberIndex_Nan][0], Mainload.Member_King[MemberIndex_Nv][0], "0");
                                // Member_King fields map into the 33-field Member_qu layout: field
                                // 3 is her 13, 5-13 are her 3-8 and 15-17, 15-19 are her 18, 19,
                                // 12, 11 and 21, and 20 is GetTiliMax of her field 3. Field 21 is
                                // her 22, 23 her 23, 26 her 25 and 27 her 26. The man-derived and
                                // constant fields match the Member_other case.
                                Mainload.Member_qu.Add(new List<string>
                {
                    Mainload.Member_King[MemberIndex_Nv][0],
                    Mainload.Member_King[MemberIndex_Nv][1],
                    otherMessage_Nv[0] + "|" + "-2" + "|" + otherMessage_Nv[2] + "|" + otherMessage_Nv[3] + "|"
                    + otherMessage_Nv[4] + "|" + otherMessage_Nv[5] + "|" + otherMessage_Nv[6] + "|" + otherMessage_Nv[7] + "|"
                    + otherMessage_Nv[8] + "|" + Mainload.Member_now[MemberIndex_Nan][0] + "|" + otherMessage_Nv[1] + "|" + otherMessage_Nv[9],
                    Mainload.Member_King[MemberIndex_Nv][13],
                    Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex_Nan][3].Split('|')[1] + "|null|" + Mainload.Member_now[MemberIndex_Nan][3].Split('|')[3],
                    Mainload.Member_King[MemberIndex_Nv][3],
                    Mainload.Member_King[MemberIndex_Nv][4],
                    Mainload.Member_King[MemberIndex_Nv][5],
                    Mainload.Member_King[MemberIndex_Nv][6],
                    Mainload.Member_King[MemberIndex_Nv][7],
                    Mainload.Member_King[MemberIndex_Nv][8],
                    Mainload.Member_King[MemberIndex_Nv][15],
                    Mainload.Member_King[MemberIndex_Nv][16],
                    Mainload.Member_King[MemberIndex_Nv][17],
                    "null|null|null",
                    Mainload.Member_King[MemberIndex_Nv][18],
                    Mainload.Member_King[MemberIndex_Nv][19],
                    Mainload.Member_King[MemberIndex_Nv][12],
                    Mainload.Member_King[MemberIndex_Nv][11],
                    Mainload.Member_King[MemberIndex_Nv][21],
                    GetTiliMax(int.Parse(Mainload.Member_King[MemberIndex_Nv][3])).ToString(),
                    Mainload.Member_King[MemberIndex_Nv][22],
                    Mainload.Member_now[MemberIndex_Nan][32].Split('|')[0]+"|"+ Mainload.Member_now[MemberIndex_Nan][32].Split('|')[1] + "|0|0|0|0",
                    Mainload.Member_King[MemberIndex_Nv][23],
                    NoChild(int.Parse(otherMessage_Nv[4])),
                    "0",
                    Mainload.Member_King[MemberIndex_Nv][25],
                    Mainload.Member_King[MemberIndex_Nv][26],
                    "null",
                    Kill_Nv,
                    "0@0@0@-1@-1|0",
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_now[MemberIndex_Nan][7], Mainload.Member_now[MemberIndex_Nan][8],
                    Mainload.Member_now[MemberIndex_Nan][9], Mainload.Member_now[MemberIndex_Nan][10],
                    Mainload.Member_now[MemberIndex_Nan][20], Mainload.Member_now[MemberIndex_Nan][5],
                    Mainload.Member_King[MemberIndex_Nv][4], Mainload.Member_King[MemberIndex_Nv][5],
                    Mainload.Member_King[MemberIndex_Nv][6], Mainload.Member_King[MemberIndex_Nv][7],
                    Mainload.Member_King[MemberIndex_Nv][18], otherMessage_Nv[8],
                    Coins_Caili, CoinsAdd),
                    "-1|0|0"
                });
                                // Uses the same AllShenFenData lookup from the first entry of her
                                // field 9 as ShijiaOtherLvSW does on the Member_other man branch.
                                // FamilyLvSW takes no family argument.
                                FamilyLvSW(int.Parse(Mainload.AllShenFenData[int.Parse(Mainload.Member_King[MemberIndex_Nv][9].Split('|')[0].Split('@')[0])]
                                    [int.Parse(Mainload.Member_King[MemberIndex_Nv][9].Split('|')[0].Split('@')[1])][1]));
                                Mainload.QMemberID_Remove.Add(Mainload.Member_King[MemberIndex_Nv][0]);
                                if (otherMessage_Nv[4] == "0")
                                {
                                    AddMemberStory(0, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                    AddMemberStory(1, shijiaIndex_Nan, Mainload.Member_qu.Count - 1, "82",
                                        GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_now[MemberIndex_Nan][4].Split('|')[0]);
                                }
                                else
                                {
                                    AddMemberStory(0, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                    AddMemberStory(1, shijiaIndex_Nan, Mainload.Member_qu.Count - 1, "81",
                                        GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_now[MemberIndex_Nan][4].Split('|')[0]);
                                }
                                // Called with her index before Member_King.RemoveAt, for the same
                                // reason as on the Member_other man branch.
                                FanWang_Rem(MemberIndex_Nv);
                                Mainload.Member_King.RemoveAt(MemberIndex_Nv);

                                // The pair 24, 1 is added here, and also on the Member_King man
                                // with Member_now woman path. It is added after her removal, and
                                // its values are fixed.
                                Mainload.AchDataUpdate.Add(new List<int>
                {
                   24,
                   1
                });
                            }
                            else
                            {
                                // She comes from Member_King_qu. Her isLve source is field 24
                                // there.
                                bool isLve_Nv = false;
                                string[] isLvestate_Nan = Mainload.Member_now[MemberIndex_Nan][23].Split('|');
                                string[] isLvestate_Nv = Mainload.Member_King_qu[MemberIndex_Nv][24].Split('|');
                                for (int k = 0; k < isLvestate_Nan.Length; k++)
                                {
                                    if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                    {
                                        isLve_Nv = true;
                                        break;
                                    }
                                }
                                if (!isLve_Nv)
                                {
                                    for (int k = 0; k < isLvestate_Nv.Length; k++)
                                    {
                                        if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                        {
                                            isLve_Nv = true;
                                            break;
                                        }
                                    }
                                }
                                // RelaxFuqiEffect_ChiCu runs when Kill_Nv is '1'.
                                // TaskOrder_AddNum, FinishTask_Yanshi, FamilyLvSW and
                                // AchDataUpdate are not used on this path.
                                string[] otherMessage_NvQu = Mainload.Member_King_qu[MemberIndex_Nv][2].Split('|');
                                string Kill_Nv = "0";
                                if (Mainload.Member_now[MemberIndex_Nan][26] == "1" || Mainload.Member_now[MemberIndex_Nan][26] == "3")
                                {
                                    Kill_Nv = "1";
                                    RelaxFuqiEffect_ChiCu(MemberIndex_Nan);
                                }
                                // The mapping follows the Member_Other_qu case: field 3 from its
                                // 23, 5-13 from 3-11, 15-19 from 15, 16, 14, 13 and 17, 21 from
                                // 19, 23 from 20, 26 from 22 and 27 from 24. Its field 18, which
                                // holds MemberkingQuShenfen on records built here, is not carried
                                // into Member_qu.
                                Mainload.Member_qu.Add(new List<string>
                {
                    Mainload.Member_King_qu[MemberIndex_Nv][0],
                    Mainload.Member_King_qu[MemberIndex_Nv][1],
                    otherMessage_NvQu[0] + "|" + otherMessage_NvQu[1] + "|" + otherMessage_NvQu[2] + "|" + otherMessage_NvQu[3] + "|"
                    + otherMessage_NvQu[4] + "|" + otherMessage_NvQu[5] + "|" + otherMessage_NvQu[6] + "|" + otherMessage_NvQu[7] + "|"
                    + otherMessage_NvQu[8] + "|" + Mainload.Member_now[MemberIndex_Nan][0] + "|" + otherMessage_NvQu[10] + "|" + otherMessage_NvQu[11],
                    Mainload.Member_King_qu[MemberIndex_Nv][23],
                    Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex_Nan][3].Split('|')[1] + "|null|" + Mainload.Member_now[MemberIndex_Nan][3].Split('|')[3],
                    Mainload.Member_King_qu[MemberIndex_Nv][3],
                    Mainload.Member_King_qu[MemberIndex_Nv][4],
                    Mainload.Member_King_qu[MemberIndex_Nv][5],
                    Mainload.Member_King_qu[MemberIndex_Nv][6],
                    Mainload.Member_King_qu[MemberIndex_Nv][7],
                    Mainload.Member_King_qu[MemberIndex_Nv][8],
                    Mainload.Member_King_qu[MemberIndex_Nv][9],
                    Mainload.Member_King_qu[MemberIndex_Nv][10],
                    Mainload.Member_King_qu[MemberIndex_Nv][11],
                    "null|null|null",
                    Mainload.Member_King_qu[MemberIndex_Nv][15],
                    Mainload.Member_King_qu[MemberIndex_Nv][16],
                    Mainload.Member_King_qu[MemberIndex_Nv][14],
                    Mainload.Member_King_qu[MemberIndex_Nv][13],
                    Mainload.Member_King_qu[MemberIndex_Nv][17],
                    GetTiliMax(int.Parse(Mainload.Member_King_qu[MemberIndex_Nv][3])).ToString(),
                    Mainload.Member_King_qu[MemberIndex_Nv][19],
                    Mainload.Member_now[MemberIndex_Nan][32].Split('|')[0]+"|"+ Mainload.Member_now[MemberIndex_Nan][32].Split('|')[1] + "|0|0|0|0",
                    Mainload.Member_King_qu[MemberIndex_Nv][20],
                    NoChild(int.Parse(otherMessage_NvQu[4])),
                    "0",
                    Mainload.Member_King_qu[MemberIndex_Nv][22],
                    Mainload.Member_King_qu[MemberIndex_Nv][24],
                    "null",
                    Kill_Nv,
                    "0@0@0@-1@-1|0",
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_now[MemberIndex_Nan][7], Mainload.Member_now[MemberIndex_Nan][8],
                    Mainload.Member_now[MemberIndex_Nan][9], Mainload.Member_now[MemberIndex_Nan][10],
                    Mainload.Member_now[MemberIndex_Nan][20], Mainload.Member_now[MemberIndex_Nan][5],
                    Mainload.Member_King_qu[MemberIndex_Nv][4], Mainload.Member_King_qu[MemberIndex_Nv][5],
                    Mainload.Member_King_qu[MemberIndex_Nv][6], Mainload.Member_King_qu[MemberIndex_Nv][7],
                    Mainload.Member_King_qu[MemberIndex_Nv][15], otherMessage_NvQu[8],
                    Coins_Caili, CoinsAdd),
                    "-1|0|0"
                });
                                Mainload.QMemberID_Remove.Add(Mainload.Member_King_qu[MemberIndex_Nv][0]);
                                if (otherMessage_NvQu[4] == "0")
                                {
                                    AddMemberStory(0, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                    AddMemberStory(1, shijiaIndex_Nan, Mainload.Member_qu.Count - 1, "82",
                                        GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_now[MemberIndex_Nan][4].Split('|')[0]);
                                }
                                else
                                {
                                    AddMemberStory(0, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                    AddMemberStory(1, shijiaIndex_Nan, Mainload.Member_qu.Count - 1, "81",
                                        GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_now[MemberIndex_Nan][4].Split('|')[0]);
                                }
                                // Member_King_qu is removed from by index after the stories.
                                Mainload.Member_King_qu.RemoveAt(MemberIndex_Nv);
                            }
                            // Same field 26 and field 39 update as in the previous branch. It runs
                            // after both source paths and after Kill_Nv was read.
                            if (Mainload.Member_now[MemberIndex_Nan][26] == "0")
                            {
                                Mainload.Member_now[MemberIndex_Nan][26] = "1";
                            }
                            else if (Mainload.Member_now[MemberIndex_Nan][26] == "2" || Mainload.Member_now[MemberIndex_Nan][26] == "4"
                              || Mainload.Member_now[MemberIndex_Nan][26] == "5" || Mainload.Member_now[MemberIndex_Nan][26] == "6")
                            {
                                Mainload.Member_now[MemberIndex_Nan][26] = "3";
                            }
                            else if (Mainload.Member_now[MemberIndex_Nan][26] == "1" || Mainload.Member_now[MemberIndex_Nan][26] == "3")
                            {
                                Mainload.Member_now[MemberIndex_Nan][39] = (int.Parse(Mainload.Member_now[MemberIndex_Nan][39]) + 1).ToString();
                            }
                            // Field 34 is refilled from TrueRandom.GetRanom(2) + 1 only when it
                            // parses to zero or below.
                            if (int.Parse(Mainload.Member_now[MemberIndex_Nan][34]) <= 0)
                            {
                                Mainload.Member_now[MemberIndex_Nan][34] = (TrueRandom.GetRanom(2) + 1).ToString();
                            }
                            // -2 is passed as the family she left, for both Member_King and
                            // Member_King_qu sources.
                            ShijiaOut_Update(-2);
                            // The man's Fudi_now row gains one in field 5 and Fudi_HSB_Member gets
                            // -1, as in the previous branch.
                            if (Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0] != "null")
                            {
                                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0])][5] =
                                    (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0])][5]) + 1).ToString();
                                Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex_Nan][3].Split('|')[0]), -1);
                            }
                        }
                        else
                        {
                            // The man is a Member_other entry and the woman is on the -1 side, so
                            // she leaves Member_now or Member_qu. Before her removal, her
                            // Horse_Have entry, her Fudi_now count and, for Member_now, her field
                            // 19 are handled, and for Member_qu her previous husband's fields are
                            // adjusted.
                            if (shijiaIndex_Nan >= 0 && ShijiaIndex_Nv == -1)
                            {
                                if (Member_Qu_Nv == 0)
                                {
                                    // The man's isLve source is Member_other field 29, and hers is
                                    // Member_now field 23.
                                    bool isLve_Nv = false;
                                    string[] isLvestate_Nan = Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][29].Split('|');
                                    string[] isLvestate_Nv = Mainload.Member_now[MemberIndex_Nv][23].Split('|');
                                    for (int k = 0; k < isLvestate_Nan.Length; k++)
                                    {
                                        if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                        {
                                            isLve_Nv = true;
                                            break;
                                        }
                                    }
                                    if (!isLve_Nv)
                                    {
                                        for (int k = 0; k < isLvestate_Nv.Length; k++)
                                        {
                                            if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                            {
                                                isLve_Nv = true;
                                                break;
                                            }
                                        }
                                    }
                                    // At most one Horse_Have entry is removed: the first whose
                                    // field 6 equals her ID. Any later entry with the same ID
                                    // stays.
                                    for (int k = 0; k < Mainload.Horse_Have.Count; k++)
                                    {
                                        if (Mainload.Horse_Have[k][6] == Mainload.Member_now[MemberIndex_Nv][0])
                                        {
                                            Mainload.Horse_Have.RemoveAt(k);
                                            break;
                                        }
                                    }
                                    // A Member_now woman's name record is field 4, and it is
                                    // rebuilt differently. Slot 1 is '-1', slot 8 comes from her
                                    // field 5, slot 10 from her old slot 9 and slot 11 from her
                                    // old slot 1. Example: 'a|b|c|d|e|f|g|h|i|j' with field 5 'V'
                                    // and man ID 'M' becomes 'a|-1|c|d|e|f|g|h|V|M|j|b'.
                                    string[] otherMessage_Nv = Mainload.Member_now[MemberIndex_Nv][4].Split('|');
                                    string Kill_Nv = "0";
                                    // Kill_Nv is read from the Member_other man's field 21, before
                                    // the update at the end of this branch.
                                    if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                                    {
                                        Kill_Nv = "1";
                                    }
                                    // Called with her Member_now ID first and the man's ID second,
                                    // keeping the Member_now member first.
                                    CreateMemberEvent.FinishTask_Yanshi("75", Mainload.Member_now[MemberIndex_Nv][0], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][0], "0");
                                    // Member_now fields map into the 25-field layout: 3-8 from her
                                    // 6-11, 9-11 from 15, 16 and 18, and field 12 is half her
                                    // field 11, rounded by Mathf.RoundToInt, which sends .5 to the
                                    // even integer, so '7' gives 4 and '5' gives 2. Fields 13-19
                                    // come from 25, 24, 20, 21, 27, 31 and 33, followed by the
                                    // relation field, her 36, Kill_Nv, her field 2 and her field
                                    // 23.
                                    Mainload.Member_Other_qu[shijiaIndex_Nan].Add(new List<string>
                {
                    Mainload.Member_now[MemberIndex_Nv][0],
                    Mainload.Member_now[MemberIndex_Nv][1],
                    otherMessage_Nv[0] + "|" + "-1" + "|" + otherMessage_Nv[2] + "|" + otherMessage_Nv[3] + "|"
                    + otherMessage_Nv[4] + "|" + otherMessage_Nv[5] + "|" + otherMessage_Nv[6] + "|" + otherMessage_Nv[7] + "|"
                    + Mainload.Member_now[MemberIndex_Nv][5] + "|" + Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][0] + "|" + otherMessage_Nv[9] + "|" + otherMessage_Nv[1],
                    Mainload.Member_now[MemberIndex_Nv][6],
                    Mainload.Member_now[MemberIndex_Nv][7],
                    Mainload.Member_now[MemberIndex_Nv][8],
                    Mainload.Member_now[MemberIndex_Nv][9],
                    Mainload.Member_now[MemberIndex_Nv][10],
                    Mainload.Member_now[MemberIndex_Nv][11],
                    Mainload.Member_now[MemberIndex_Nv][15],
                    Mainload.Member_now[MemberIndex_Nv][16],
                    Mainload.Member_now[MemberIndex_Nv][18],
                    Mathf.RoundToInt(float.Parse(Mainload.Member_now[MemberIndex_Nv][11])/2).ToString(),
                    Mainload.Member_now[MemberIndex_Nv][25],
                    Mainload.Member_now[MemberIndex_Nv][24],
                    Mainload.Member_now[MemberIndex_Nv][20],
                    Mainload.Member_now[MemberIndex_Nv][21],
                    Mainload.Member_now[MemberIndex_Nv][27],
                    Mainload.Member_now[MemberIndex_Nv][31],
                    Mainload.Member_now[MemberIndex_Nv][33],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][4], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][5],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][6], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][7],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][19], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_now[MemberIndex_Nv][7], Mainload.Member_now[MemberIndex_Nv][8],
                    Mainload.Member_now[MemberIndex_Nv][9], Mainload.Member_now[MemberIndex_Nv][10],
                    Mainload.Member_now[MemberIndex_Nv][20], Mainload.Member_now[MemberIndex_Nv][5],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_now[MemberIndex_Nv][36],
                    Kill_Nv,
                    Mainload.Member_now[MemberIndex_Nv][2],
                    Mainload.Member_now[MemberIndex_Nv][23]
                });
                                    // Runs after the Add, with the man's family index and the new
                                    // record's index in Member_Other_qu.
                                    MemberDataChangeForState(0, 1, shijiaIndex_Nan, 1, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1);
                                    // For a Member_now woman, the entry tested for '2' is in field
                                    // 12. The call gets -1 as her family and 0 as its third
                                    // argument; 1 is used only when the source is Member_qu.
                                    if (Mainload.Member_now[MemberIndex_Nv][12].Split('|')[0].Split('@')[0] == "2")
                                    {
                                        ChangeMemberSHEndGX(int.Parse(Mainload.Member_now[MemberIndex_Nv][12].Split('|')[0].Split('@')[3]), -1, 0, MemberIndex_Nv);
                                    }
                                    // When slot 0 of her field 3 is not 'null', it names a
                                    // Fudi_now row. Field 5 of that row goes down by one and
                                    // Fudi_HSB_Member gets 1, the opposite of the step taken when
                                    // a Member_now man gains a partner.
                                    if (Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0] != "null")
                                    {
                                        Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0])][5] =
                                            (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0])][5]) - 1).ToString();
                                        Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0]), 1);
                                    }
                                    // Her ID is queued after the Fudi_now step and before the
                                    // stories.
                                    Mainload.QMemberID_Remove.Add(Mainload.Member_now[MemberIndex_Nv][0]);
                                    if (otherMessage_Nv[4] == "0")
                                    {
                                        AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                        AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "82",
                                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                                    }
                                    else
                                    {
                                        AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                        AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "81",
                                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                                    }

                                    // Her field 19 is split on '~'. The second '@' part of the
                                    // first piece is parsed and must be numeric, even when there
                                    // is no second piece.
                                    string[] MemberBook_Nv = Mainload.Member_now[MemberIndex_Nv][19].Split('~');
                                    // When that number is below 100 and a second piece exists,
                                    // BackBook_MemberNow gets the last '|' entry of the second
                                    // piece, her Fudi_now index from field 3, the third '@' part
                                    // of the first piece, her index and false. Example:
                                    // 'p@40@q~r|s|t' passes 't' and 'q'.
                                    if (int.Parse(MemberBook_Nv[0].Split('@')[1]) < 100 && MemberBook_Nv.Length > 1)
                                    {
                                        BackBook_MemberNow(MemberBook_Nv[1].Split('|')[MemberBook_Nv[1].Split('|').Length - 1],
                                            int.Parse(Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0]), MemberBook_Nv[0].Split('@')[2], MemberIndex_Nv, false);
                                    }
                                    // She is removed from Member_now only after the book step,
                                    // which still needs her index.
                                    Mainload.Member_now.RemoveAt(MemberIndex_Nv);
                                }
                                else
                                {
                                    // She comes from Member_qu. Her isLve source is its field 27,
                                    // which holds the value stored as her field 29 or 24 when that
                                    // record was built.
                                    bool isLve_Nv = false;
                                    string[] isLvestate_Nan = Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][29].Split('|');
                                    string[] isLvestate_Nv = Mainload.Member_qu[MemberIndex_Nv][27].Split('|');
                                    for (int k = 0; k < isLvestate_Nan.Length; k++)
                                    {
                                        if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                        {
                                            isLve_Nv = true;
                                            break;
                                        }
                                    }
                                    if (!isLve_Nv)
                                    {
                                        for (int k = 0; k < isLvestate_Nv.Length; k++)
                                        {
                                            if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                            {
                                                isLve_Nv = true;
                                                break;
                                            }
                                        }
                                    }
                                    // The first Horse_Have entry whose field 6 matches her ID is
                                    // removed, as on the Member_now path.
                                    for (int k = 0; k < Mainload.Horse_Have.Count; k++)
                                    {
                                        if (Mainload.Horse_Have[k][6] == Mainload.Member_qu[MemberIndex_Nv][0])
                                        {
                                            Mainload.Horse_Have.RemoveAt(k);
                                            break;
                                        }
                                    }
                                    // Finds her current husband in Member_now by the ID in slot 9
                                    // of her field 2. His fields are then changed according to her
                                    // field 29, the Kill_Nv saved when she joined him. Only the
                                    // first match is handled, and if there is no match nothing
                                    // changes.
                                    for (int k = 0; k < Mainload.Member_now.Count; k++)
                                    {
                                        if (Mainload.Member_now[k][0] == Mainload.Member_qu[MemberIndex_Nv][2].Split('|')[9])
                                        {
                                            // '0' turns his field 26 from '1' or '3' into '6', and
                                            // '1' lowers his field 39 by one. Example: she joined
                                            // when his field 26 was '1', so she got Kill_Nv '1'
                                            // and his field 39 went from 2 to 3; here it goes back
                                            // to 2.
                                            if (Mainload.Member_qu[MemberIndex_Nv][29] == "0")
                                            {
                                                if (Mainload.Member_now[k][26] == "1" || Mainload.Member_now[k][26] == "3")
                                                {
                                                    Mainload.Member_now[k][26] = "6";
                                                }
                                            }
                                            else if (Mainload.Member_qu[MemberIndex_Nv][29] == "1")
                                            {
                                                Mainload.Member_now[k][39] = (int.Parse(Mainload.Member_now[k][39]) - 1).ToString();
                                            }
                                            break;
                                        }
                                    }
                                    // The new Kill_Nv comes from the new man's field 21. Her old
                                    // one, field 29 of the Member_qu record, is used only in the
                                    // husband step above.
                                    string[] otherMessage_NvQu = Mainload.Member_qu[MemberIndex_Nv][2].Split('|');
                                    string Kill_Nv = "0";
                                    if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                                    {
                                        Kill_Nv = "1";
                                    }
                                    // Member_qu fields go back into the 25-field layout: 3-8 from
                                    // its 5-10, 9-11 from 11-13, and field 12 from its 10 again,
                                    // the value also placed in field 8. Fields 13-19 come from 18,
                                    // 17, 15, 16, 19, 21 and 23, followed by the relation field,
                                    // its 26, Kill_Nv, its 3 and its 27.
                                    Mainload.Member_Other_qu[shijiaIndex_Nan].Add(new List<string>
                {
                    Mainload.Member_qu[MemberIndex_Nv][0],
                    Mainload.Member_qu[MemberIndex_Nv][1],
                    otherMessage_NvQu[0] + "|" + otherMessage_NvQu[1] + "|" + otherMessage_NvQu[2] + "|" + otherMessage_NvQu[3] + "|"
                    + otherMessage_NvQu[4] + "|" + otherMessage_NvQu[5] + "|" + otherMessage_NvQu[6] + "|" + otherMessage_NvQu[7] + "|"
                    + otherMessage_NvQu[8] + "|" + Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][0] + "|" + otherMessage_NvQu[10] + "|" + otherMessage_NvQu[11],
                    Mainload.Member_qu[MemberIndex_Nv][5],
                    Mainload.Member_qu[MemberIndex_Nv][6],
                    Mainload.Member_qu[MemberIndex_Nv][7],
                    Mainload.Member_qu[MemberIndex_Nv][8],
                    Mainload.Member_qu[MemberIndex_Nv][9],
                    Mainload.Member_qu[MemberIndex_Nv][10],
                    Mainload.Member_qu[MemberIndex_Nv][11],
                    Mainload.Member_qu[MemberIndex_Nv][12],
                    Mainload.Member_qu[MemberIndex_Nv][13],
                    Mainload.Member_qu[MemberIndex_Nv][10],
                    Mainload.Member_qu[MemberIndex_Nv][18],
                    Mainload.Member_qu[MemberIndex_Nv][17],
                    Mainload.Member_qu[MemberIndex_Nv][15],
                    Mainload.Member_qu[MemberIndex_Nv][16],
                    Mainload.Member_qu[MemberIndex_Nv][19],
                    Mainload.Member_qu[MemberIndex_Nv][21],
                    Mainload.Member_qu[MemberIndex_Nv][23],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][4], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][5],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][6], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][7],
                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][19], Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_qu[MemberIndex_Nv][6], Mainload.Member_qu[MemberIndex_Nv][7],
                    Mainload.Member_qu[MemberIndex_Nv][8], Mainload.Member_qu[MemberIndex_Nv][9],
                    Mainload.Member_qu[MemberIndex_Nv][15], Mainload.Member_qu[MemberIndex_Nv][2].Split('|')[8],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_qu[MemberIndex_Nv][26],
                    Kill_Nv,
                    Mainload.Member_qu[MemberIndex_Nv][3],
                    Mainload.Member_qu[MemberIndex_Nv][27]
                });
                                    // Runs with the man's family and the new record's index. The
                                    // record is in Member_Other_qu, so Count - 1 is taken from
                                    // that list.
                                    MemberDataChangeForState(0, 1, shijiaIndex_Nan, 1, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1);
                                    // Her Member_qu field 4 slot 0 is the Fudi_now index that her
                                    // husband had in field 3 when her record was built. The row
                                    // that gained one then loses one now, and Fudi_HSB_Member gets
                                    // 1.
                                    if (Mainload.Member_qu[MemberIndex_Nv][4].Split('|')[0] != "null")
                                    {
                                        Mainload.Fudi_now[int.Parse(Mainload.Member_qu[MemberIndex_Nv][4].Split('|')[0])][5] =
                                            (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[MemberIndex_Nv][4].Split('|')[0])][5]) - 1).ToString();
                                        Fudi_HSB_Member(int.Parse(Mainload.Member_qu[MemberIndex_Nv][4].Split('|')[0]), 1);
                                    }
                                    // Her ID is queued once she has been copied out and the
                                    // Fudi_now row adjusted.
                                    Mainload.QMemberID_Remove.Add(Mainload.Member_qu[MemberIndex_Nv][0]);
                                    if (otherMessage_NvQu[4] == "0")
                                    {
                                        AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                        AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "82",
                                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                                    }
                                    else
                                    {
                                        AddMemberStory(2, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                        AddMemberStory(3, shijiaIndex_Nan, Mainload.Member_Other_qu[shijiaIndex_Nan].Count - 1, "81",
                                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][2].Split('|')[0]);
                                    }
                                    // Here the '2' test uses her Member_qu field 30, with 1 as the
                                    // third argument, and comes after the stories but still before
                                    // the RemoveAt. A record built by this method starts field 30
                                    // as '0@0@0@-1@-1|0', so the test passes only after a '2' has
                                    // been written there.
                                    if (Mainload.Member_qu[MemberIndex_Nv][30].Split('|')[0].Split('@')[0] == "2")
                                    {
                                        ChangeMemberSHEndGX(int.Parse(Mainload.Member_qu[MemberIndex_Nv][30].Split('|')[0].Split('@')[3]), -1, 1, MemberIndex_Nv);
                                    }
                                    // Member_qu is shortened only after every read by
                                    // MemberIndex_Nv, including the field 30 test just above.
                                    Mainload.Member_qu.RemoveAt(MemberIndex_Nv);
                                }
                                // Same field 21 and field 28 update as in the other Member_other
                                // man branches, applied after either source path.
                                if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "0")
                                {
                                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] = "1";
                                }
                                else if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "2" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "4"
                                               || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "5" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "6")
                                {
                                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] = "3";
                                }
                                else if (Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "1" || Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][21] == "3")
                                {
                                    Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][28] = (int.Parse(Mainload.Member_other[shijiaIndex_Nan][MemberIndex_Nan][28]) + 1).ToString();
                                }
                                // -1 is passed as the family she left, for both Member_now and
                                // Member_qu sources.
                                ShijiaOut_Update(-1);
                            }
                            else if (shijiaIndex_Nan == -2 && ShijiaIndex_Nv == -1)
                            {
                                // The man is a Member_King entry and the woman is on the -1 side.
                                // The new record goes to Member_King_qu, with Horse_Have, Fudi_now
                                // and field 19 handled as in the previous branch, but no Kill_Nv
                                // is computed.
                                if (Member_Qu_Nv == 0)
                                {
                                    // The man's isLve source is Member_King field 26, and hers is
                                    // Member_now field 23.
                                    bool isLve_Nv = false;
                                    string[] isLvestate_Nan = Mainload.Member_King[MemberIndex_Nan][26].Split('|');
                                    string[] isLvestate_Nv = Mainload.Member_now[MemberIndex_Nv][23].Split('|');
                                    for (int k = 0; k < isLvestate_Nan.Length; k++)
                                    {
                                        if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                        {
                                            isLve_Nv = true;
                                            break;
                                        }
                                    }
                                    if (!isLve_Nv)
                                    {
                                        for (int k = 0; k < isLvestate_Nv.Length; k++)
                                        {
                                            if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                            {
                                                isLve_Nv = true;
                                                break;
                                            }
                                        }
                                    }
                                    // Removes only the first Horse_Have entry whose field 6 holds
                                    // her ID.
                                    for (int k = 0; k < Mainload.Horse_Have.Count; k++)
                                    {
                                        if (Mainload.Horse_Have[k][6] == Mainload.Member_now[MemberIndex_Nv][0])
                                        {
                                            Mainload.Horse_Have.RemoveAt(k);
                                            break;
                                        }
                                    }
                                    // Her field 4 is rebuilt as on the Member_other man branch:
                                    // slot 1 '-1', slot 8 from her field 5, slot 10 from old slot
                                    // 9 and slot 11 from old slot 1. Slot 9 is now the Member_King
                                    // man's ID.
                                    string[] otherMessage_Nv = Mainload.Member_now[MemberIndex_Nv][4].Split('|');
                                    // Called with her Member_now ID first and the Member_King
                                    // man's ID second.
                                    CreateMemberEvent.FinishTask_Yanshi("75", Mainload.Member_now[MemberIndex_Nv][0], Mainload.Member_King[MemberIndex_Nan][0], "0");
                                    // Fields 0-13 come from the same Member_now sources as in the
                                    // Member_Other_qu version, including the rounded half of her
                                    // field 11 at field 12. Then come 'null', her 20, 21 and 27,
                                    // MemberkingQuShenfen, her 31 and 33, the relation field, her
                                    // 36, field 2 and field 23, and finally '6' and 'null'.
                                    Mainload.Member_King_qu.Add(new List<string>
                {
                    Mainload.Member_now[MemberIndex_Nv][0],
                    Mainload.Member_now[MemberIndex_Nv][1],
                    otherMessage_Nv[0] + "|" + "-1" + "|" + otherMessage_Nv[2] + "|" + otherMessage_Nv[3] + "|"
                    + otherMessage_Nv[4] + "|" + otherMessage_Nv[5] + "|" + otherMessage_Nv[6] + "|" + otherMessage_Nv[7] + "|"
                    + Mainload.Member_now[MemberIndex_Nv][5] + "|" + Mainload.Member_King[MemberIndex_Nan][0] + "|" + otherMessage_Nv[9] + "|" + otherMessage_Nv[1],
                    Mainload.Member_now[MemberIndex_Nv][6],
                    Mainload.Member_now[MemberIndex_Nv][7],
                    Mainload.Member_now[MemberIndex_Nv][8],
                    Mainload.Member_now[MemberIndex_Nv][9],
                    Mainload.Member_now[MemberIndex_Nv][10],
                    Mainload.Member_now[MemberIndex_Nv][11],
                    Mainload.Member_now[MemberIndex_Nv][15],
                    Mainload.Member_now[MemberIndex_Nv][16],
                    Mainload.Member_now[MemberIndex_Nv][18],
                    Mathf.RoundToInt(float.Parse(Mainload.Member_now[MemberIndex_Nv][11])/2).ToString(),
                    Mainload.Member_now[MemberIndex_Nv][25],
                    "null",
                    Mainload.Member_now[MemberIndex_Nv][20],
                    Mainload.Member_now[MemberIndex_Nv][21],
                    Mainload.Member_now[MemberIndex_Nv][27],
                    MemberkingQuShenfen,
                    Mainload.Member_now[MemberIndex_Nv][31],
                    Mainload.Member_now[MemberIndex_Nv][33],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_King[MemberIndex_Nan][4], Mainload.Member_King[MemberIndex_Nan][5],
                    Mainload.Member_King[MemberIndex_Nan][6], Mainload.Member_King[MemberIndex_Nan][7],
                    Mainload.Member_King[MemberIndex_Nan][18], Mainload.Member_King[MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_now[MemberIndex_Nv][7], Mainload.Member_now[MemberIndex_Nv][8],
                    Mainload.Member_now[MemberIndex_Nv][9], Mainload.Member_now[MemberIndex_Nv][10],
                    Mainload.Member_now[MemberIndex_Nv][20], Mainload.Member_now[MemberIndex_Nv][5],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_now[MemberIndex_Nv][36],
                    Mainload.Member_now[MemberIndex_Nv][2],
                    Mainload.Member_now[MemberIndex_Nv][23],
                    "6",
                    "null"
                });
                                    // Called with -2 and the index of the record just added to
                                    // Member_King_qu.
                                    MemberDataChangeForState(0, 1, -2, 1, Mainload.Member_King_qu.Count - 1);
                                    // Her field 12 is tested for '2' while she is still in
                                    // Member_now, and the call passes -1 and 0.
                                    if (Mainload.Member_now[MemberIndex_Nv][12].Split('|')[0].Split('@')[0] == "2")
                                    {
                                        ChangeMemberSHEndGX(int.Parse(Mainload.Member_now[MemberIndex_Nv][12].Split('|')[0].Split('@')[3]), -1, 0, MemberIndex_Nv);
                                    }
                                    // FamilyLvSW gets its two AllShenFenData indices from the
                                    // first '|' entry of MemberkingQuShenfen, not from her record.
                                    FamilyLvSW(int.Parse(Mainload.AllShenFenData[int.Parse(MemberkingQuShenfen.Split('|')[0].Split('@')[0])]
                                        [int.Parse(MemberkingQuShenfen.Split('|')[0].Split('@')[1])][1]));
                                    // Her Fudi_now row loses one in field 5 and Fudi_HSB_Member
                                    // gets 1, as when she leaves Member_now for a Member_other
                                    // man.
                                    if (Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0] != "null")
                                    {
                                        Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0])][5] =
                                            (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0])][5]) - 1).ToString();
                                        Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0]), 1);
                                    }
                                    Mainload.QMemberID_Remove.Add(Mainload.Member_now[MemberIndex_Nv][0]);
                                    if (otherMessage_Nv[4] == "0")
                                    {
                                        AddMemberStory(4, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                        AddMemberStory(5, shijiaIndex_Nan, Mainload.Member_King_qu.Count - 1, "82",
                                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_King[MemberIndex_Nan][2].Split('|')[0]);
                                    }
                                    else
                                    {
                                        AddMemberStory(4, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(ShijiaIndex_Nv, false), otherMessage_Nv[0]);
                                        AddMemberStory(5, shijiaIndex_Nan, Mainload.Member_King_qu.Count - 1, "81",
                                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_King[MemberIndex_Nan][2].Split('|')[0]);
                                    }

                                    // The same field 19 book step as on the Member_other man
                                    // branch, also run before the RemoveAt because it passes her
                                    // index.
                                    string[] MemberBook_Nv = Mainload.Member_now[MemberIndex_Nv][19].Split('~');
                                    if (int.Parse(MemberBook_Nv[0].Split('@')[1]) < 100 && MemberBook_Nv.Length > 1)
                                    {
                                        BackBook_MemberNow(MemberBook_Nv[1].Split('|')[MemberBook_Nv[1].Split('|').Length - 1],
                                            int.Parse(Mainload.Member_now[MemberIndex_Nv][3].Split('|')[0]), MemberBook_Nv[0].Split('@')[2], MemberIndex_Nv, false);
                                    }
                                    // She is removed from Member_now after the book step. The
                                    // achievement pairs below do not read her record.
                                    Mainload.Member_now.RemoveAt(MemberIndex_Nv);

                                    // The fixed pair 24, 1 is added whenever this path completes.
                                    Mainload.AchDataUpdate.Add(new List<int>
                {
                   24,
                   1
                });
                                    // A second pair, 25 and 1, is added when the second '@' part
                                    // of the first '|' entry of MemberkingQuShenfen is exactly
                                    // '5', for example '3@5|...'.
                                    if (MemberkingQuShenfen.Split('|')[0].Split('@')[1] == "5")
                                    {
                                        Mainload.AchDataUpdate.Add(new List<int>
                {
                   25,
                   1
                });
                                    }
                                }
                                else
                                {
                                    // She comes from Member_qu. Her isLve source is its field 27,
                                    // and the man's is Member_King field 26.
                                    bool isLve_Nv = false;
                                    string[] isLvestate_Nan = Mainload.Member_King[MemberIndex_Nan][26].Split('|');
                                    string[] isLvestate_Nv = Mainload.Member_qu[MemberIndex_Nv][27].Split('|');
                                    for (int k = 0; k < isLvestate_Nan.Length; k++)
                                    {
                                        if (isLvestate_Nan[k].Split('@')[0] == "0" || isLvestate_Nan[k].Split('@')[0] == "1")
                                        {
                                            isLve_Nv = true;
                                            break;
                                        }
                                    }
                                    if (!isLve_Nv)
                                    {
                                        for (int k = 0; k < isLvestate_Nv.Length; k++)
                                        {
                                            if (isLvestate_Nv[k].Split('@')[0] == "0" || isLvestate_Nv[k].Split('@')[0] == "1")
                                            {
                                                isLve_Nv = true;
                                                break;
                                            }
                                        }
                                    }
                                    for (int k = 0; k < Mainload.Horse_Have.Count; k++)
                                    {
                                        if (Mainload.Horse_Have[k][6] == Mainload.Member_qu[MemberIndex_Nv][0])
                                        {
                                            Mainload.Horse_Have.RemoveAt(k);
                                            break;
                                        }
                                    }
                                    // Her current Member_now husband is found by slot 9 of her
                                    // field 2 and adjusted by her saved Kill_Nv, as in the
                                    // previous branch. The first ID match ends the search.
                                    for (int k = 0; k < Mainload.Member_now.Count; k++)
                                    {
                                        if (Mainload.Member_now[k][0] == Mainload.Member_qu[MemberIndex_Nv][2].Split('|')[9])
                                        {
                                            if (Mainload.Member_qu[MemberIndex_Nv][29] == "0")
                                            {
                                                if (Mainload.Member_now[k][26] == "1" || Mainload.Member_now[k][26] == "3")
                                                {
                                                    Mainload.Member_now[k][26] = "6";
                                                }
                                            }
                                            else if (Mainload.Member_qu[MemberIndex_Nv][29] == "1")
                                            {
                                                Mainload.Member_now[k][39] = (int.Parse(Mainload.Member_now[k][39]) - 1).ToString();
                                            }
                                            break;
                                        }
                                    }
                                    // Her rebuilt field 2 keeps its slots apart from slot 9, which
                                    // becomes the Member_King man's ID.
                                    string[] otherMessage_NvQu = Mainload.Member_qu[MemberIndex_Nv][2].Split('|');
                                    // The mapping is the same as from Member_qu into
                                    // Member_Other_qu for fields 0-13, including field 12 copied
                                    // from its field 10. The differences are 'null' at field 14,
                                    // MemberkingQuShenfen at field 18, no Kill_Nv field, and the
                                    // closing '6' and 'null'.
                                    Mainload.Member_King_qu.Add(new List<string>
                {
                    Mainload.Member_qu[MemberIndex_Nv][0],
                    Mainload.Member_qu[MemberIndex_Nv][1],
                    otherMessage_NvQu[0] + "|" + otherMessage_NvQu[1] + "|" + otherMessage_NvQu[2] + "|" + otherMessage_NvQu[3] + "|"
                    + otherMessage_NvQu[4] + "|" + otherMessage_NvQu[5] + "|" + otherMessage_NvQu[6] + "|" + otherMessage_NvQu[7] + "|"
                    + otherMessage_NvQu[8] + "|" + Mainload.Member_King[MemberIndex_Nan][0] + "|" + otherMessage_NvQu[10] + "|" + otherMessage_NvQu[11],
                    Mainload.Member_qu[MemberIndex_Nv][5],
                    Mainload.Member_qu[MemberIndex_Nv][6],
                    Mainload.Member_qu[MemberIndex_Nv][7],
                    Mainload.Member_qu[MemberIndex_Nv][8],
                    Mainload.Member_qu[MemberIndex_Nv][9],
                    Mainload.Member_qu[MemberIndex_Nv][10],
                    Mainload.Member_qu[MemberIndex_Nv][11],
                    Mainload.Member_qu[MemberIndex_Nv][12],
                    Mainload.Member_qu[MemberIndex_Nv][13],
                    Mainload.Member_qu[MemberIndex_Nv][10],
                    Mainload.Member_qu[MemberIndex_Nv][18],
                    "null",
                    Mainload.Member_qu[MemberIndex_Nv][15],
                    Mainload.Member_qu[MemberIndex_Nv][16],
                    Mainload.Member_qu[MemberIndex_Nv][19],
                    MemberkingQuShenfen,
                    Mainload.Member_qu[MemberIndex_Nv][21],
                    Mainload.Member_qu[MemberIndex_Nv][23],
                    MemberQu_Relaxinit(
                    isLve_Nv,
                    Mainload.Member_King[MemberIndex_Nan][4], Mainload.Member_King[MemberIndex_Nan][5],
                    Mainload.Member_King[MemberIndex_Nan][6], Mainload.Member_King[MemberIndex_Nan][7],
                    Mainload.Member_King[MemberIndex_Nan][18], Mainload.Member_King[MemberIndex_Nan][2].Split('|')[8],
                    Mainload.Member_qu[MemberIndex_Nv][6], Mainload.Member_qu[MemberIndex_Nv][7],
                    Mainload.Member_qu[MemberIndex_Nv][8], Mainload.Member_qu[MemberIndex_Nv][9],
                    Mainload.Member_qu[MemberIndex_Nv][15], Mainload.Member_qu[MemberIndex_Nv][2].Split('|')[8],
                    Coins_Caili, CoinsAdd),
                    Mainload.Member_qu[MemberIndex_Nv][26],
                    Mainload.Member_qu[MemberIndex_Nv][3],
                    Mainload.Member_qu[MemberIndex_Nv][27],
                    "6",
                    "null"
                });
                                    // Called with -2 and the index of the new Member_King_qu
                                    // record, before her Member_qu record is read again.
                                    MemberDataChangeForState(0, 1, -2, 1, Mainload.Member_King_qu.Count - 1);
                                    // Lowers field 5 of the Fudi_now row that her Member_qu field
                                    // 4 names, unless that slot is 'null'.
                                    if (Mainload.Member_qu[MemberIndex_Nv][4].Split('|')[0] != "null")
                                    {
                                        Mainload.Fudi_now[int.Parse(Mainload.Member_qu[MemberIndex_Nv][4].Split('|')[0])][5] =
                                            (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[MemberIndex_Nv][4].Split('|')[0])][5]) - 1).ToString();
                                        Fudi_HSB_Member(int.Parse(Mainload.Member_qu[MemberIndex_Nv][4].Split('|')[0]), 1);
                                    }
                                    Mainload.QMemberID_Remove.Add(Mainload.Member_qu[MemberIndex_Nv][0]);
                                    if (otherMessage_NvQu[4] == "0")
                                    {
                                        AddMemberStory(4, shijiaIndex_Nan, MemberIndex_Nan, "80", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                        AddMemberStory(5, shijiaIndex_Nan, Mainload.Member_King_qu.Count - 1, "82",
                                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_King[MemberIndex_Nan][2].Split('|')[0]);
                                    }
                                    else
                                    {
                                        AddMemberStory(4, shijiaIndex_Nan, MemberIndex_Nan, "79", GetShijiaName(int.Parse(otherMessage_NvQu[1]), false), otherMessage_NvQu[0]);
                                        AddMemberStory(5, shijiaIndex_Nan, Mainload.Member_King_qu.Count - 1, "81",
                                            GetShijiaName(shijiaIndex_Nan, false), Mainload.Member_King[MemberIndex_Nan][2].Split('|')[0]);
                                    }
                                    // The field 30 test runs after the stories and before the
                                    // removal, with 1 as the third argument.
                                    if (Mainload.Member_qu[MemberIndex_Nv][30].Split('|')[0].Split('@')[0] == "2")
                                    {
                                        ChangeMemberSHEndGX(int.Parse(Mainload.Member_qu[MemberIndex_Nv][30].Split('|')[0].Split('@')[3]), -1, 1, MemberIndex_Nv);
                                    }
                                    // Member_qu drops her once her field 30 has been read.
                                    Mainload.Member_qu.RemoveAt(MemberIndex_Nv);
                                }
                                // The Member_King man's field 20 goes from '0' to '1', and from
                                // '2', '4', '5' or '6' to '3'. '1' and '3' stay, with no counter
                                // change.
                                if (Mainload.Member_King[MemberIndex_Nan][20] == "0")
                                {
                                    Mainload.Member_King[MemberIndex_Nan][20] = "1";
                                }
                                else if (Mainload.Member_King[MemberIndex_Nan][20] == "2" || Mainload.Member_King[MemberIndex_Nan][20] == "4"
                                       || Mainload.Member_King[MemberIndex_Nan][20] == "5" || Mainload.Member_King[MemberIndex_Nan][20] == "6")
                                {
                                    Mainload.Member_King[MemberIndex_Nan][20] = "3";
                                }
                                // Refreshes the -1 side she left, after her record is removed.
                                ShijiaOut_Update(-1);
                                // The same fixed CostKing_FromGuoKu(5, 1000000) call as on the
                                // other Member_King man branch, made once after every list update.
                                CostKing_FromGuoKu(5, 1000000);
                            }
                        }
                    }
                }
            }
        }
    }
}
