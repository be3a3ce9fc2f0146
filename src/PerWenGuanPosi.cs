/*
 * Drives one entry of the Mainload.Guan_JingCheng table on screen. Start reads the entry chosen by
 * JingGuanLv and JingGuanIndex and splits it into a holder index and a member ID. If
 * FormulaData.Get_Memberindex finds that member, a PerMemberBT card is placed under the "Show"
 * child; if not, the entry is passed to FormulaData.GuanZhi_Null and treated locally as empty
 * (-2). BTShow then sets which of five buttons and the isBeiTanHe marker are visible, based on the
 * entry's state, Mainload.FamilyData[9] and whether some other entries start with "-1". Each
 * button writes this entry's data into a sibling panel found five parents up, shows that panel and
 * hides the others.
 */
using UnityEngine.UI;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// Expects child objects named RenMingBT, BaMianBT, CiGuanBT, TanHeBT, TuiJianBT, isBeiTanHe, Title
/// and Show. Transform.Find returns null for a missing child, so the chained GetComponent or
/// SetActive calls would then throw.
/// </summary>
public class PerWenGuanPosi : MonoBehaviour
{
    /// <summary>
    /// Row of Mainload.Guan_JingCheng that this slot reads. It must be set before Start runs,
    /// because InitData reads it at once. The same value plus 4 picks the title row in
    /// AllText.Text_AllShenFen and is the first argument to FormulaData.GuanZhi_Null. BTShow only
    /// sets buttons for rows 0, 1 and 2; for any other row it leaves every button as it was.
    /// </summary>
    public int JingGuanLv;
    

    /// <summary>
    /// Position of the entry within the JingGuanLv row, and the piece taken from the '|'-split
    /// title string. In row 0 it also picks the branch in BTShow: values up to 6 and values above 6
    /// check different pairs of entries.
    /// </summary>
    public int JingGuanIndex;

    /// <summary>
    /// First '|' field of the entry, parsed as an int. The code tells these cases apart: -1 (only
    /// CiGuanBT is shown), -100 and values of 0 or more (a card is drawn), and -2 (empty).
    /// MemberShow sets -2 itself when the member cannot be found, and BTShow then reads it as
    /// "nobody holds this slot".
    /// </summary>
    private int ShijiaIndex_Guan;

    /// <summary>
    /// Second '|' field of the entry, used with ShijiaIndex_Guan to look up the holder. MemberShow
    /// replaces it with the text "null" when it clears the slot. TanHeBT passes it on to PanelF.
    /// </summary>
    private string MemberID_Guan;

    /// <summary>
    /// Prefab loaded from Resources under the name "PerMemberBT". MemberShow clones it once for the
    /// holder card.
    /// </summary>
    private GameObject PerMemberA;

    /// <summary>
    /// The order matters. InitData must fill the two private fields before InitShow uses them, both
    /// to draw the card and to choose buttons. Listeners are added first, but a click cannot arrive
    /// before Start finishes.
    /// </summary>
    void Start()
    {
        // Each handler is a method of this class with the same name as its button. The handlers
        // read JingGuanLv, JingGuanIndex and the private fields as they stand at click time.
        transform.Find("RenMingBT").GetComponent<Button>().onClick.AddListener(RenMingBT);

        transform.Find("BaMianBT").GetComponent<Button>().onClick.AddListener(BaMianBT);
        transform.Find("CiGuanBT").GetComponent<Button>().onClick.AddListener(CiGuanBT);
        transform.Find("TanHeBT").GetComponent<Button>().onClick.AddListener(TanHeBT);
        transform.Find("TuiJianBT").GetComponent<Button>().onClick.AddListener(TuiJianBT);
        
        // Reads the slot once. Later changes to Mainload.Guan_JingCheng are not picked up unless
        // Start's steps run again.
        InitData();
        InitShow();
        // Runs after InitShow has set the title text. It only changes the font size.
        intSize();
    }

    /// <summary>
    /// Parses an entry such as "3|abc" into ShijiaIndex_Guan 3 and MemberID_Guan "abc". int.Parse
    /// throws a FormatException if the first field is not an integer. Indexing [1] throws if the
    /// entry contains no '|'.
    /// </summary>
    void InitData()
    {
        // The cast throws if the loaded asset is not a GameObject.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
        // The entry is split twice, once per field. Both reads see the same string because nothing
        // changes it in between.
        ShijiaIndex_Guan = int.Parse(Mainload.Guan_JingCheng[JingGuanLv][JingGuanIndex].Split('|')[0]);
        MemberID_Guan = Mainload.Guan_JingCheng[JingGuanLv][JingGuanIndex].Split('|')[1];
    }

    /// <summary>
    /// Fills every text from AllText tables. Mainload.SetData[4] picks the column, so all labels
    /// follow the same setting. It then calls MemberShow before BTShow, because MemberShow can turn
    /// the slot to -2 and BTShow has to see that value.
    /// </summary>
    void InitShow()
    {
        // AllText.Text_AllShenFen[5][JingGuanLv + 4] holds one '|'-separated string per column.
        // JingGuanIndex picks the piece, so with JingGuanLv 0 and JingGuanIndex 2 the third piece
        // of row 4 is shown.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllShenFen[5][JingGuanLv + 4][Mainload.SetData[4]].Split('|')[JingGuanIndex];

        // The five button labels come from fixed rows of AllText.Text_UIA (70, 71, 1188, 1174,
        // 1677). They are read with the same column as the title.
        transform.Find("RenMingBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("BaMianBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];
        transform.Find("CiGuanBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("TanHeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];
        transform.Find("TuiJianBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1677][Mainload.SetData[4]];

        MemberShow();
        BTShow();
    }

    /// <summary>
    /// Picks the title's font size from the same SetData[4] value that picks the text column: 18
    /// when it is 0, 16 for any other value.
    /// </summary>
    void intSize()
    {
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("Title").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Title").GetComponent<Text>().fontSize = 16;
        }
    }

    /// <summary>
    /// Draws the holder card, or clears the slot when the holder cannot be found. The result of
    /// Get_Memberindex is turned into a string and compared with "-1", and that value becomes the
    /// card's object name. Whether a card appears, and with which ShowId, depends only on
    /// ShijiaIndex_Guan.
    /// </summary>
    void MemberShow()
    {
        // The 0 passed in is a fixed argument to the lookup. The same call is repeated later in
        // BTShow to feed isTanHeNow.
        string TXstr = FormulaData.Get_Memberindex(ShijiaIndex_Guan, 0, MemberID_Guan).ToString();
        // Even when the member is found, ShijiaIndex_Guan values that are not -1, -100 or 0 and up
        // (for example -2 or -5) fall through all three branches, and no card is made.
        if (TXstr != "-1")
        {
            if (ShijiaIndex_Guan == -1)
            {
                // The three branches differ only in the ShowId they give PerMemberBT (15, 1 or
                // 14). The last branch also copies ShijiaIndex_Guan into the card.
                GameObject battlecardNEW = Instantiate(PerMemberA);
                battlecardNEW.name = TXstr;
                battlecardNEW.transform.GetComponent<PerMemberBT>().ShowId = 15;

                // SetParent keeps the world transform by default. The next two lines reset local
                // scale and position so the card sits at the Show anchor at unit scale.
                battlecardNEW.transform.SetParent(transform.Find("Show"));
                battlecardNEW.transform.localScale = new Vector3(1, 1, 1);
                battlecardNEW.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (ShijiaIndex_Guan == -100)
            {
                GameObject battlecardNEW = Instantiate(PerMemberA);
                battlecardNEW.name = TXstr;
                battlecardNEW.transform.GetComponent<PerMemberBT>().ShowId = 1;

                battlecardNEW.transform.SetParent(transform.Find("Show"));
                battlecardNEW.transform.localScale = new Vector3(1, 1, 1);
                battlecardNEW.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (ShijiaIndex_Guan >= 0)
            {
                GameObject battlecardNEW = Instantiate(PerMemberA);
                battlecardNEW.name = TXstr;
                // Only the branch for 0 and up hands over ShijiaIndex; in the -1 and -100 branches
                // the card keeps its own default for that field.
                battlecardNEW.transform.GetComponent<PerMemberBT>().ShowId = 14;
                battlecardNEW.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_Guan;
                battlecardNEW.transform.SetParent(transform.Find("Show"));
                battlecardNEW.transform.localScale = new Vector3(1, 1, 1);
                battlecardNEW.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        else
        {
            // The -2 check keeps GuanZhi_Null from being called again for a slot that is already
            // marked empty.
            if (ShijiaIndex_Guan != -2)
            {
                // The first two arguments point at this slot, with the same +4 row offset used for
                // the title. The other arguments are fixed values.
                FormulaData.GuanZhi_Null(JingGuanLv + 4, JingGuanIndex, -1, -1, "null", 2, -1);
                // The fields are updated here as well as through GuanZhi_Null, so BTShow, which
                // runs next, sees the slot as empty without re-reading Mainload.Guan_JingCheng.
                ShijiaIndex_Guan = -2;
                MemberID_Guan = "null";
            }
        }
    }

    /// <summary>
    /// Sets which controls are visible: RenMingBT, TuiJianBT, BaMianBT, CiGuanBT, TanHeBT and the
    /// isBeiTanHe marker. The choice is made from the top down: first ShijiaIndex_Guan == -1, then
    /// FamilyData[9] == "1", then the JingGuanLv row. Many branches set all six, but some leave a
    /// few untouched, and those keep whatever state they had before.
    /// </summary>
    void BTShow()
    {
        // With -1 only CiGuanBT stays visible, whatever FamilyData[9] or any other entry holds.
        if(ShijiaIndex_Guan == -1)
        {
            transform.Find("CiGuanBT").gameObject.SetActive(true);
            transform.Find("TuiJianBT").gameObject.SetActive(false);
            transform.Find("BaMianBT").gameObject.SetActive(false);
            transform.Find("RenMingBT").gameObject.SetActive(false);
            transform.Find("TanHeBT").gameObject.SetActive(false);
            transform.Find("isBeiTanHe").gameObject.SetActive(false);
        }
        else
        {
            // With this flag at "1", row and index play no part: an empty slot (-2) shows only
            // RenMingBT, and any other value shows only BaMianBT.
            if(Mainload.FamilyData[9] == "1")
            {
                if(ShijiaIndex_Guan == -2)
                {
                    transform.Find("RenMingBT").gameObject.SetActive(true);
                    transform.Find("TuiJianBT").gameObject.SetActive(false);
                    transform.Find("CiGuanBT").gameObject.SetActive(false);
                    transform.Find("BaMianBT").gameObject.SetActive(false);
                    transform.Find("TanHeBT").gameObject.SetActive(false);
                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                }
                else
                {
                    transform.Find("TuiJianBT").gameObject.SetActive(false);
                    transform.Find("RenMingBT").gameObject.SetActive(false);
                    transform.Find("CiGuanBT").gameObject.SetActive(false);
                    transform.Find("BaMianBT").gameObject.SetActive(true);
                    transform.Find("TanHeBT").gameObject.SetActive(false);
                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                }    
            }
            else
            {
                // Row 0 is split at index 6. Slots 0–6 check entries [1][1] and [2][1], while
                // slots 7 and up check [1][2] and [2][1]. Apart from that check, the two branches
                // are built the same way.
                if (JingGuanLv == 0 && JingGuanIndex <= 6)
                {
                    // An entry counts as "-1" when its first '|' field is exactly that text. If
                    // either checked entry is "-1", the slot behaves as in the FamilyData[9] ==
                    // "1" case: empty shows RenMingBT, held shows BaMianBT.
                    if (Mainload.Guan_JingCheng[1][1].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1")
                    {
                        if (ShijiaIndex_Guan == -2)
                        {
                            transform.Find("RenMingBT").gameObject.SetActive(true);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(false);
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            transform.Find("TuiJianBT").gameObject.SetActive(false);

                        }
                        else
                        {
                            transform.Find("RenMingBT").gameObject.SetActive(false);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(true);
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            transform.Find("TuiJianBT").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // When both checked entries are taken and this slot is empty, only
                        // TanHeBT, isBeiTanHe and TuiJianBT are set here. RenMingBT, CiGuanBT and
                        // BaMianBT keep their earlier active state.
                        if (ShijiaIndex_Guan == -2)
                        {
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            // TuiJianBT depends only on entry [0][2]; it is shown when that
                            // entry's first field is "-1".
                            if (Mainload.Guan_JingCheng[0][2].Split('|')[0] == "-1")
                            {
                                transform.Find("TuiJianBT").gameObject.SetActive(true);
                            }
                            else
                            {
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            // If any of entries [0][7] to [0][10], or [1][2], starts with "-1",
                            // the holder is checked with FormulaData.isTanHeNow. Otherwise neither
                            // TanHeBT nor the marker is shown.
                            if (Mainload.Guan_JingCheng[0][7].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][8].Split('|')[0] == "-1" || 
                                Mainload.Guan_JingCheng[0][9].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][10].Split('|')[0] == "-1" || 
                                Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1")
                            {
                                // TanHeBT and isBeiTanHe are never both visible. A false result
                                // shows the button, and a true result shows the marker instead.
                                if (FormulaData.isTanHeNow(ShijiaIndex_Guan, FormulaData.Get_Memberindex(ShijiaIndex_Guan, 0, MemberID_Guan)) == false)
                                {
                                    transform.Find("TanHeBT").gameObject.SetActive(true);
                                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                                }
                                else
                                {
                                    transform.Find("isBeiTanHe").gameObject.SetActive(true);
                                    transform.Find("TanHeBT").gameObject.SetActive(false);
                                }
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                            else
                            {
                                transform.Find("TanHeBT").gameObject.SetActive(false);
                                transform.Find("isBeiTanHe").gameObject.SetActive(false);
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                            // These three buttons are hidden after the inner choice, for any held
                            // slot that reaches this branch.
                            transform.Find("RenMingBT").gameObject.SetActive(false);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(false);
                        }
                    }
                }
                else if (JingGuanLv == 0 && JingGuanIndex > 6)
                {
                    // Same layout as the branch above. Only the first of the two checked entries
                    // differs, [1][2] instead of [1][1]. For example, JingGuanLv 0 with
                    // JingGuanIndex 8 and entry [1][2] equal to "-1" shows RenMingBT when the slot
                    // is empty, or BaMianBT when it is held.
                    if (Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1")
                    {
                        if (ShijiaIndex_Guan == -2)
                        {
                            transform.Find("RenMingBT").gameObject.SetActive(true);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(false);
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            transform.Find("TuiJianBT").gameObject.SetActive(false);
                        }
                        else
                        {
                            transform.Find("RenMingBT").gameObject.SetActive(false);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(true);
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            transform.Find("TuiJianBT").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // Empty slot with both checked entries taken: as in the slots 0–6 branch,
                        // TuiJianBT follows entry [0][2], and RenMingBT, CiGuanBT and BaMianBT are
                        // left unchanged.
                        if (ShijiaIndex_Guan == -2)
                        {
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            if (Mainload.Guan_JingCheng[0][2].Split('|')[0] == "-1")
                            {
                                transform.Find("TuiJianBT").gameObject.SetActive(true);
                            }
                            else
                            {
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            // Same five-entry check as in the other rows. For held slots, this
                            // decides whether impeaching the holder through TanHeBT is offered at
                            // all.
                            if (Mainload.Guan_JingCheng[0][7].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][8].Split('|')[0] == "-1" ||
                                Mainload.Guan_JingCheng[0][9].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][10].Split('|')[0] == "-1" ||
                                Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1")
                            {
                                if (FormulaData.isTanHeNow(ShijiaIndex_Guan, FormulaData.Get_Memberindex(ShijiaIndex_Guan, 0, MemberID_Guan)) == false)
                                {
                                    transform.Find("TanHeBT").gameObject.SetActive(true);
                                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                                }
                                else
                                {
                                    transform.Find("isBeiTanHe").gameObject.SetActive(true);
                                    transform.Find("TanHeBT").gameObject.SetActive(false);
                                }
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                            else
                            {
                                transform.Find("TanHeBT").gameObject.SetActive(false);
                                transform.Find("isBeiTanHe").gameObject.SetActive(false);
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                            transform.Find("RenMingBT").gameObject.SetActive(false);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(false);
                        }
                    }
                }
                else if (JingGuanLv == 1 )
                {
                    if (Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1")
                    {
                        if (ShijiaIndex_Guan == -2)
                        {
                            transform.Find("RenMingBT").gameObject.SetActive(true);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(false);
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            transform.Find("TuiJianBT").gameObject.SetActive(false);
                        }
                        else
                        {
                            transform.Find("RenMingBT").gameObject.SetActive(false);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(true);
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            transform.Find("TuiJianBT").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // Empty slot in row 1 while [2][1] is taken: TuiJianBT again follows entry
                        // [0][2], and the other three action buttons are left as they were.
                        if (ShijiaIndex_Guan == -2)
                        {
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            if (Mainload.Guan_JingCheng[0][2].Split('|')[0] == "-1")
                            {
                                transform.Find("TuiJianBT").gameObject.SetActive(true);
                            }
                            else
                            {
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            // The entries checked here are the same ones used for rows 0 and 2,
                            // not taken from row 1 itself.
                            if (Mainload.Guan_JingCheng[0][7].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][8].Split('|')[0] == "-1" ||
                                Mainload.Guan_JingCheng[0][9].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][10].Split('|')[0] == "-1" ||
                                Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1")
                            {
                                if (FormulaData.isTanHeNow(ShijiaIndex_Guan, FormulaData.Get_Memberindex(ShijiaIndex_Guan, 0, MemberID_Guan)) == false)
                                {
                                    transform.Find("TanHeBT").gameObject.SetActive(true);
                                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                                }
                                else
                                {
                                    transform.Find("isBeiTanHe").gameObject.SetActive(true);
                                    transform.Find("TanHeBT").gameObject.SetActive(false);
                                }
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                            else
                            {
                                transform.Find("TanHeBT").gameObject.SetActive(false);
                                transform.Find("isBeiTanHe").gameObject.SetActive(false);
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                            transform.Find("RenMingBT").gameObject.SetActive(false);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(false);
                        }
                    }
                }
                else  if (JingGuanLv == 2)
                {
                    if (Mainload.FamilyData[9] == "1")
                    {
                        if (ShijiaIndex_Guan == -2)
                        {
                            transform.Find("RenMingBT").gameObject.SetActive(true);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(false);
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            transform.Find("TuiJianBT").gameObject.SetActive(false);
                        }
                        else
                        {
                            transform.Find("RenMingBT").gameObject.SetActive(false);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(true);
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            transform.Find("TuiJianBT").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // For row 2 this else path gives the same TuiJianBT, TanHeBT and
                        // isBeiTanHe rules as the other rows.
                        if (ShijiaIndex_Guan == -2)
                        {
                            transform.Find("TanHeBT").gameObject.SetActive(false);
                            transform.Find("isBeiTanHe").gameObject.SetActive(false);
                            if (Mainload.Guan_JingCheng[0][2].Split('|')[0] == "-1")
                            {
                                transform.Find("TuiJianBT").gameObject.SetActive(true);
                            }
                            else
                            {
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            // Same five-entry check and isTanHeNow test as the branches above, so
                            // a held slot in row 2 shows TanHeBT or the marker under the same
                            // conditions.
                            if (Mainload.Guan_JingCheng[0][7].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][8].Split('|')[0] == "-1" ||
                                Mainload.Guan_JingCheng[0][9].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][10].Split('|')[0] == "-1" ||
                                Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1")
                            {
                                if (FormulaData.isTanHeNow(ShijiaIndex_Guan, FormulaData.Get_Memberindex(ShijiaIndex_Guan, 0, MemberID_Guan)) == false)
                                {
                                    transform.Find("TanHeBT").gameObject.SetActive(true);
                                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                                }
                                else
                                {
                                    transform.Find("isBeiTanHe").gameObject.SetActive(true);
                                    transform.Find("TanHeBT").gameObject.SetActive(false);
                                }
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                            else
                            {
                                transform.Find("TanHeBT").gameObject.SetActive(false);
                                transform.Find("isBeiTanHe").gameObject.SetActive(false);
                                transform.Find("TuiJianBT").gameObject.SetActive(false);
                            }
                            // As in the other rows, a held slot that reaches here ends with
                            // RenMingBT, CiGuanBT and BaMianBT hidden.
                            transform.Find("RenMingBT").gameObject.SetActive(false);
                            transform.Find("CiGuanBT").gameObject.SetActive(false);
                            transform.Find("BaMianBT").gameObject.SetActive(false);
                        }
                    }
                }
            }    
        }
    }

    /// <summary>
    /// Every handler reaches the panel container by going up exactly five parents. A change in
    /// hierarchy depth would make the chain point at the wrong object or throw.
    /// </summary>
    void RenMingBT()
    {
        // The three values are written before PanelE is switched on, so they are already set when
        // its enable callbacks run. ShowID 0 is written here; TuiJianBT writes 1 to the same
        // field.
        transform.parent.parent.parent.parent.parent.Find("PanelE").GetComponent<KingCityDataPanelE>().ShowID = 0;
        transform.parent.parent.parent.parent.parent.Find("PanelE").GetComponent<KingCityDataPanelE>().GuanLv_JingCheng = JingGuanLv;
        transform.parent.parent.parent.parent.parent.Find("PanelE").GetComponent<KingCityDataPanelE>().GuanIndex_JingCheng = JingGuanIndex;

        // Turning PanelE off and then on makes Unity run its OnDisable and OnEnable again, even
        // when it was already visible. This lets it react to the new values.
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(true);
        // Hides the other listed panels so that PanelE is the only one of them left active.
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens PanelD with ShowID 0 for this slot. Unlike PanelE, PanelD is not switched off first.
    /// If it is already active, SetActive(true) does nothing and its enable callbacks do not run
    /// again.
    /// </summary>
    void BaMianBT()
    {
        transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<KingCityDataPanelD>().ShowID = 0;
        transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<KingCityDataPanelD>().GuanLv_JingCheng = JingGuanLv;
        transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<KingCityDataPanelD>().GuanIndex_JingCheng = JingGuanIndex;

        // PanelD is switched on before the others are hidden. PanelD itself is not in the list
        // that follows, so the order does not change the final state.
        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same target as BaMianBT but with ShowID 1. Only this value tells PanelD which of the two
    /// buttons opened it.
    /// </summary>
    void CiGuanBT()
    {
        transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<KingCityDataPanelD>().ShowID = 1;
        transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<KingCityDataPanelD>().GuanLv_JingCheng = JingGuanLv;
        transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<KingCityDataPanelD>().GuanIndex_JingCheng = JingGuanIndex;

        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    /// <summary>
    /// Instead of row and index, PanelF receives the holder's index and member ID as held in this
    /// component. After MemberShow has cleared the slot, these would be -2 and "null".
    /// </summary>
    void TanHeBT()
    {
        transform.parent.parent.parent.parent.parent.Find("PanelF").GetComponent<KingCityDataPanelF>().ShiJiaIndex_BeTanhe = ShijiaIndex_Guan;
        transform.parent.parent.parent.parent.parent.Find("PanelF").GetComponent<KingCityDataPanelF>().MemberID_BeTanhe = MemberID_Guan;

        // PanelF is switched on without being turned off first, so an already open PanelF keeps
        // running with the new values and does not get a fresh OnEnable.
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same steps as RenMingBT, except that ShowID is 1. Both buttons share PanelE and its two
    /// position fields.
    /// </summary>
    void TuiJianBT()
    {
        transform.parent.parent.parent.parent.parent.Find("PanelE").GetComponent<KingCityDataPanelE>().ShowID = 1;
        transform.parent.parent.parent.parent.parent.Find("PanelE").GetComponent<KingCityDataPanelE>().GuanLv_JingCheng = JingGuanLv;
        transform.parent.parent.parent.parent.parent.Find("PanelE").GetComponent<KingCityDataPanelE>().GuanIndex_JingCheng = JingGuanIndex;

        // The off-and-on toggle repeats PanelE's enable callbacks with ShowID 1, even if PanelE
        // was opened a moment ago from RenMingBT.
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }
}
