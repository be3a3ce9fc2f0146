/*
 * Drives a member-list panel that slides in from the side and shows one of two views, chosen by
 * Mainload.FamilyData[9]. When that field is "0", it fills the AllMemberA grid with visitable
 * members from Mainload.Member_now and Mainload.Member_qu, and it can fill the AllMemberB grid
 * with a tree built from Mainload.Member_King_qu and Mainload.Member_King. Otherwise it shows
 * AllMemberC with a name search box. Each tile is a PerMemberBT prefab clone whose ShowId tells
 * which list its numeric name indexes. The public Select methods store the picked member in static
 * Mainload fields and open detail panels that sit beside this one under the same parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KingMemberPanelH : MonoBehaviour
{
    /// <summary>
    /// Prefab loaded once in Awake and cloned for every tile. Awake runs before OnEnable, so it is
    /// ready before the first grid is built.
    /// </summary>
    private GameObject PerMemberA;
    //============================================================================================================================//
    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    private void Start()
    {
        transform.Find("ZhangMuKingBT").GetComponent<Button>().onClick.AddListener(ZhangMuKingBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        // Start runs after the first OnEnable, so these labels are filled only after the first
        // slide-in has begun.
        initShow();
    }

    private void OnEnable()
    {
        // Reset to the off-screen start point on each enable, so the X tween below always slides
        // in from x = 500. Y stays at -460.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEanbleData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// Refreshes the current view without replaying the slide-in. In the other branch, AllMemberC
    /// is switched off and on again, which makes Unity run OnDisable and OnEnable on its scripts so
    /// they reload.
    /// </summary>
    public void UpdateShow()
    {
        if (Mainload.FamilyData[9] == "0") //KING
        {
            KingMemberQuChildShow();
            transform.Find("NameInPut").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("AllMemberC").gameObject.SetActive(false);
            transform.Find("AllMemberC").gameObject.SetActive(true);
            transform.Find("NameInPut").gameObject.SetActive(true);
            transform.Find("NameInPut").GetComponent<InputField>().text = null;
        }
    }

    private void initShow()
    {
        // Texts come from AllText.Text_UIA, with the row set by a fixed number and the column set
        // by Mainload.SetData[4]. Every label in this class uses the same lookup.
        transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[1578][Mainload.SetData[4]];
        transform.Find("ZhangMuKingBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1679][Mainload.SetData[4]];
    }

    private void OnEanbleData()
    {
        // The literal string "null", not a null reference, marks an empty search. InPutA only
        // overwrites it with non-empty input.
        Mainload.MemberName_SouSuo = "null";
    }

    private void OnEnableShow()
    {
        // In this branch AllMemberA is rebuilt. AllMemberB stays hidden until
        // KingMemberQuChildShow runs.
        if (Mainload.FamilyData[9] == "0") //KING
        {
            transform.Find("ZhangMuKingBT").gameObject.SetActive(false);
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1466][Mainload.SetData[4]];
            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1180][Mainload.SetData[4]];
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("AllMemberA").gameObject.SetActive(true);
            transform.Find("AllMemberB").gameObject.SetActive(false);
            transform.Find("AllMemberC").gameObject.SetActive(false);
            transform.Find("NameInPut").gameObject.SetActive(false);
            MemberBaifangShow();
        }
        else
        {
            transform.Find("ZhangMuKingBT").gameObject.SetActive(true);
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1003][Mainload.SetData[4]];
            transform.Find("TipB").gameObject.SetActive(false);
            transform.Find("AllMemberA").gameObject.SetActive(false);
            transform.Find("AllMemberB").gameObject.SetActive(false);
            transform.Find("AllMemberC").gameObject.SetActive(true);
            transform.Find("NameInPut").gameObject.SetActive(true);
            transform.Find("NameInPut").GetComponent<InputField>().text = null;
        }
    }

    private void MemberBaifangShow()
    {
        Mainload.TiliCostIndex = 1; //一般会客是0，留客次数是1
        int showPosi = 0;
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop and indexing by aa reaches every old tile.
        for (int aa = 0; aa < transform.Find("AllMemberA").Find("Viewport").Find("Content").childCount; aa++)
        {
            Destroy(transform.Find("AllMemberA").Find("Viewport").Find("Content").GetChild(aa).gameObject);
        }
        for (int aa = 0; aa < Mainload.Member_now.Count; aa++)
        {
            // Field 6 is parsed as an integer and compared with Mainload.OldFenjie[1]. A
            // non-numeric value throws FormatException and stops the rebuild.
            if (int.Parse(Mainload.Member_now[aa][6]) >= Mainload.OldFenjie[1])
            {
                // && binds tighter than ||, so this reads: field 15 is "0", or field 15 is "16"
                // and the number after the first '@' in the first '|' segment of field 12 is at
                // least 4. Field 12 is parsed only in the second case.
                if (Mainload.Member_now[aa][15] == "0" || Mainload.Member_now[aa][15] == "16" && int.Parse(Mainload.Member_now[aa][12].Split('|')[0].Split('@')[1]) >= 4)//是官府成员或勇者可以自行访问
                {
                    GameObject perMember = Instantiate(PerMemberA);
                    // The name is the index into Member_now. Member_qu tiles below use their own
                    // index, so names can repeat and only ShowId (157 here, 158 there) tells the
                    // lists apart.
                    perMember.name = aa.ToString();
                    perMember.transform.GetComponent<PerMemberBT>().ShowId = 157;
                    perMember.transform.SetParent(transform.Find("AllMemberA").Find("Viewport").Find("Content"));
                    perMember.transform.localScale = new Vector3(1, 1, 1);
                    // Five-column grid with 97-unit column steps and 115-unit row steps. Example:
                    // showPosi 7 gives column 2, row 1, so x = 56 + 194 = 250 and y = -(60 + 115)
                    // = -175.
                    perMember.transform.localPosition = new Vector3(56 + 97 * (showPosi % 5), -(60 + 115 * Mathf.FloorToInt(showPosi / 5f)), 0);
                    showPosi += 1;
                }
            }
        }
        // showPosi is not reset, so these tiles continue the same grid right after the Member_now
        // tiles.
        for (int aa = 0; aa < Mainload.Member_qu.Count; aa++)
        {
            if (Mainload.Member_qu[aa][11] == "0")//我不是王
            {
                GameObject perMember = Instantiate(PerMemberA);
                perMember.name = aa.ToString();
                perMember.transform.GetComponent<PerMemberBT>().ShowId = 158;
                perMember.transform.SetParent(transform.Find("AllMemberA").Find("Viewport").Find("Content"));
                perMember.transform.localScale = new Vector3(1, 1, 1);
                perMember.transform.localPosition = new Vector3(56 + 97 * (showPosi % 5), -(60 + 115 * Mathf.FloorToInt(showPosi / 5f)), 0);
                showPosi += 1;
            }
        }
        // Content height covers every started row. For example, 7 tiles give ceil(1.4) = 2 rows,
        // so the height is 100 + 230 = 330; no tiles leave 100.
        transform.Find("AllMemberA").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(showPosi / 5f));
    }

    /// <summary>
    /// Each matching Member_King_qu entry is followed directly in the grid by its listed children
    /// from Member_King. After a class-0 pick, further Member_King entries whose field 29 matches
    /// the picked member are added.
    /// </summary>
    public void KingMemberQuChildShow()  //展示是区头的成员
    {
        // Holds the ids of Member_King entries already tiled, so the match pass does not repeat
        // them. Top-level entries are not recorded.
        List<string> HasShowListA = new List<string> { };
        // Sentinel meaning no match pass. It is replaced only when MemberClass_BaifangKing is 0: a
        // Member_now entry whose field 0 is X gives "-1|X".
        string KingChengji = "nullnull";
        if (Mainload.MemberClass_BaifangKing == 0)
        {
            KingChengji = "-1|" + Mainload.Member_now[Mainload.MemberIndex_BaifangKing][0];
        }
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("AllMemberA").gameObject.SetActive(false);
        transform.Find("AllMemberB").gameObject.SetActive(true);
        for (int aa = 0; aa < transform.Find("AllMemberB").Find("Viewport").Find("Content").childCount; aa++)
        {
            Destroy(transform.Find("AllMemberB").Find("Viewport").Find("Content").GetChild(aa).gameObject);
        }
        int showPosi = 0;
        for (int aa = 0; aa < Mainload.Member_King_qu.Count; aa++)
        {
            // Takes the second '|' segment of field 2. A field 2 with no '|' throws
            // IndexOutOfRangeException.
            if (Mainload.Member_King_qu[aa][2].Split('|')[1] == "-1")//-1判断父亲是否是王
            {
                GameObject perMember = Instantiate(PerMemberA);
                perMember.name = aa.ToString();
                perMember.transform.GetComponent<PerMemberBT>().ShowId = 156;
                perMember.transform.SetParent(transform.Find("AllMemberB").Find("Viewport").Find("Content"));
                perMember.transform.localScale = new Vector3(1, 1, 1);
                perMember.transform.localPosition = new Vector3(56 + 97 * (showPosi % 5), -(60 + 115 * Mathf.FloorToInt(showPosi / 5f)), 0);
                showPosi += 1;

                if (Mainload.Member_King_qu[aa][23] != "null")//有子孙
                {
                    // Field 23 holds '|'-separated Member_King ids. Each id is found by a linear
                    // scan: the first match is tiled and the scan stops, and ids with no match are
                    // skipped.
                    string[] Child_King = Mainload.Member_King_qu[aa][23].Split('|');
                    for (int bb = 0; bb < Child_King.Length; bb++)
                    {
                        for (int cc = 0; cc < Mainload.Member_King.Count; cc++)
                        {
                            if (Mainload.Member_King[cc][0] == Child_King[bb])
                            {
                                HasShowListA.Add(Mainload.Member_King[cc][0]);
                                GameObject perMemberC = Instantiate(PerMemberA);
                                // Named by its index into Member_King, not Member_King_qu; ShowId
                                // 155 marks that.
                                perMemberC.name = cc.ToString();
                                perMemberC.transform.GetComponent<PerMemberBT>().ShowId = 155;
                                perMemberC.transform.SetParent(transform.Find("AllMemberB").Find("Viewport").Find("Content"));
                                perMemberC.transform.localScale = new Vector3(1, 1, 1);
                                perMemberC.transform.localPosition = new Vector3(56 + 97 * (showPosi % 5), -(60 + 115 * Mathf.FloorToInt(showPosi / 5f)), 0);
                                showPosi += 1;

                                break;
                            }
                        }
                    }
                }

            }
        }

        if (KingChengji != "nullnull")
        {
            // Ids already shown as children are skipped, and each new tile is recorded, so a
            // repeated id in Member_King is shown once.
            for (int bb = 0; bb < Mainload.Member_King.Count; bb++)
            {
                if (Mainload.Member_King[bb][29] == KingChengji && !HasShowListA.Contains(Mainload.Member_King[bb][0])) //成绩是王前多少名
                {
                    HasShowListA.Add(Mainload.Member_King[bb][0]);
                    GameObject perMemberC = Instantiate(PerMemberA);
                    perMemberC.name = bb.ToString();
                    perMemberC.transform.GetComponent<PerMemberBT>().ShowId = 155;
                    perMemberC.transform.SetParent(transform.Find("AllMemberB").Find("Viewport").Find("Content"));
                    perMemberC.transform.localScale = new Vector3(1, 1, 1);
                    perMemberC.transform.localPosition = new Vector3(56 + 97 * (showPosi % 5), -(60 + 115 * Mathf.FloorToInt(showPosi / 5f)), 0);
                    showPosi += 1;
                }
            }
        }
        transform.Find("AllMemberB").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(showPosi / 5f));
    }

    /// <summary>
    /// Stores the pick in Mainload first, because KingMemberQuChildShow reads it from there. Any
    /// class other than 0 rebuilds the tree without the match pass.
    /// </summary>
    public void SelectBaiFang(int MemberClass, int MemberIndex)
    {
        Mainload.MemberClass_BaifangKing = MemberClass;
        Mainload.MemberIndex_BaifangKing = MemberIndex;
        KingMemberQuChildShow();
    }

    public void SelectABT(int MemberClass, int MemberIndex)//0 王朝 1血脉
    {
        // Stored as "class|index"; for example, class 1 and index 12 give "1|12".
        Mainload.KingClick = MemberClass.ToString() + "|" + MemberIndex.ToString();
        if (MemberClass == 0)
        {
            // The panel is switched off before its fields are set and on afterwards, so its
            // OnEnable runs again with the new MemberIndex even if it was already open.
            // SetActive(true) alone on an active object would not call OnEnable.
            transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().MemberIndex = MemberIndex;
            transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = true;
            transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(true);
            transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        }
        else if (MemberClass == 1)
        {
            // Same off-set-on order here. Any other class value only writes KingClick and closes
            // the panels below.
            transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().MemberIndex = MemberIndex;
            transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = true;
            transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(true);
            transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        }

        // These sibling panels are closed whatever class was chosen.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelZB").gameObject.SetActive(false);
        transform.parent.Find("Act_MemberHZ").gameObject.SetActive(false);
        transform.parent.Find("Act_MemberHD").gameObject.SetActive(false);
        transform.parent.Find("Act_MemberHZ_B").gameObject.SetActive(false);
        transform.parent.Find("Act_MemberHD_B").gameObject.SetActive(false);
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as SelectABT but closes fewer panels: PanelB, PanelC, PanelD, PanelG, Act_MemberHZ and
    /// Act_MemberHD are left as they are. For a class other than 0 or 1, only PanelZB is closed.
    /// </summary>
    public void SelectBBT(int MemberClass, int MemberIndex)//0 王朝 1血脉
    {
        Mainload.KingClick = MemberClass.ToString() + "|" + MemberIndex.ToString();
        if (MemberClass == 0)
        {
            transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().MemberIndex = MemberIndex;
            transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = true;
            transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(true);
            transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            transform.parent.Find("Act_MemberHZ_B").gameObject.SetActive(false);
            transform.parent.Find("Act_MemberHD_B").gameObject.SetActive(false);
            transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
        }
        else if (MemberClass == 1)
        {
            transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().MemberIndex = MemberIndex;
            transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = true;
            transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(true);
            transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            transform.parent.Find("Act_MemberHZ_B").gameObject.SetActive(false);
            transform.parent.Find("Act_MemberHD_B").gameObject.SetActive(false);
            transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
        }
        transform.parent.Find("PanelZB").gameObject.SetActive(false);
    }

    /// <summary>
    /// Empty input is ignored, so clearing the box keeps the previous term in MemberName_SouSuo.
    /// </summary>
    public void InPutA()
    {
        if (transform.Find("NameInPut").GetComponent<InputField>().text.Length > 0)
        {
            Mainload.MemberName_SouSuo = transform.Find("NameInPut").GetComponent<InputField>().text;
        }
    }

    //============================================================================================================================//按钮
    private void ZhangMuKingBT()
    {
        transform.parent.Find("PanelZB").gameObject.SetActive(true);
    }
    private void CloseBT()
    {
        // Only clears the static flag; this method does not deactivate the panel.
        Mainload.isKingMemberPanelOpen = false;
    }
}
