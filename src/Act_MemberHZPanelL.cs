/*
 * Walks the player through a four-step pairing: pick a first clan, pick a member of it, pick a
 * second clan, then pick a member of that clan. ShowID (0 to 3) records the current step. Buttons
 * made from the PerShijiaBT and PerMemberBT prefabs are laid out in one scroll Content.
 * ShijiaSelect and MemberSelect move forward a step, and CloseBT steps back one. The last member
 * choice goes to PanelQ through AskJindu, while the C and D selection fields stay on the component
 * for Sucess_Ask, which marries the two members through FormulaData, changes clan relations and
 * closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Expects children CloseBT, TipA and AllSelect/Viewport/Content, a parent carrying Act_MemberHZ
/// with a child PanelH, and PanelQ, PerMemberKingQuPanel and PerMemberKingPanel under the
/// grandparent. If one is missing, Find returns null and the call after it throws.
/// </summary>
public class Act_MemberHZPanelL : MonoBehaviour
{
    /// <summary>
    /// Loads both button prefabs once. Awake runs before the first OnEnable, so the prefabs are
    /// ready when Shijia_Show first instantiates them.
    /// </summary>
    private void Awake()
    {
        this.PerShijiaBTA = (Resources.Load("PerShijiaBT") as GameObject);
        this.PerMemberBTA = (Resources.Load("PerMemberBT") as GameObject);
    }

    private void Start()
    {
        // Registered once in Start, so enabling the panel again does not add a second listener.
        base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
    }

    private void OnEnable()
    {
        // Every activation restarts at step 0, the first-clan list. The C and D selection fields
        // are not cleared; they are only overwritten as the steps are repeated.
        this.OnEnableShow();
    }

    private void OnEnableShow()
    {
        this.Shijia_Show(0);
    }

    /// <summary>
    /// Builds the clan list for step 0 (first clan) or step 2 (second clan) and sets ShowID to ID.
    /// In step 2 the first clan is left out: the own-family row appears only when the first pick
    /// was another clan, and clan j is skipped when it equals ShijiaIndexC_Select. So the two picks
    /// differ when both are made through this list.
    /// </summary>
    private void Shijia_Show(int ID)
    {
        this.ShowID = ID;
        base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1727][Mainload.SetData[4]];
        // Object.Destroy defers removal to the end of the frame, so childCount and GetChild(i)
        // stay stable during this loop and every old button is removed.
        for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            UnityEngine.Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int rowCount = 0;
        // The own-family row is named "-1", the index ShijiaSelect treats as Mainload.Member_now
        // rather than a Member_other list.
        if (this.ShowID == 0 || (this.ShowID == 2 && this.ShijiaIndexC_Select != -1))
        {
            GameObject ownFamilyButton = UnityEngine.Object.Instantiate<GameObject>(this.PerShijiaBTA);
            ownFamilyButton.name = "-1";
            ownFamilyButton.transform.GetComponent<PerShijiaBT>().ShowID = 14;
            ownFamilyButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
            ownFamilyButton.transform.localScale = new Vector3(1f, 1f, 1f);
            // Rows stack in one column at x = 190, y = -30 - 55*row: rows 0, 1 and 2 sit at -30,
            // -85 and -140.
            ownFamilyButton.transform.localPosition = new Vector3(190f, (float)(-30 - 55 * rowCount), 0f);
            rowCount++;
        }
        for (int j = 0; j < Mainload.ShiJia_Now.Count; j++)
        {
            // Only clans whose field 0 is "0" are listed. The button name carries the clan index
            // j, which is used as the index into Mainload.Member_other.
            if (Mainload.ShiJia_Now[j][0] == "0" && ((this.ShowID == 0 || (this.ShowID == 2 && this.ShijiaIndexC_Select != j))))
            {
                GameObject clanButton = UnityEngine.Object.Instantiate<GameObject>(this.PerShijiaBTA);
                clanButton.name = j.ToString();
                clanButton.transform.GetComponent<PerShijiaBT>().ShowID = 14;
                clanButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
                clanButton.transform.localScale = new Vector3(1f, 1f, 1f);
                clanButton.transform.localPosition = new Vector3(190f, (float)(-30 - 55 * rowCount), 0f);
                rowCount++;
            }
        }
        // Content height is 50 + 55*rows; for example, 3 rows give 215.
        base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 55 * rowCount));
    }

    /// <summary>
    /// Lists own-family members for step 1 or step 3. It reads ShowID but never sets it, so callers
    /// set the step first, as ShijiaSelect and CloseBT do. A member qualifies when numeric field 6
    /// is at least Mainload.OldFenjie[1], field 26 is neither "1" nor "3", and field 15 is "0" or
    /// "16". In step 3 the fifth '|' part of field 4 must also differ from SexID_C, and when
    /// IsGuan_C is set, records whose field 12 begins with "5" are dropped.
    /// </summary>
    private void MemberNow_Show()
    {
        base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1726][Mainload.SetData[4]];
        for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            UnityEngine.Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int memberCount = 0;
        for (int j = 0; j < Mainload.Member_now.Count; j++)
        {
            // int.Parse throws if field 6 is not an integer, and the indexing assumes field 4 has
            // at least five '|' parts.
            if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[j][26] != "1" && Mainload.Member_now[j][26] != "3" && (Mainload.Member_now[j][15] == "0" || Mainload.Member_now[j][15] == "16") && (this.ShowID == 1 || (this.ShowID == 3 && this.SexID_C != Mainload.Member_now[j][4].Split(new char[]
            {
                '|'
            })[4] && ((this.IsGuan_C && Mainload.Member_now[j][12].Split(new char[]
            {
                '|'
            })[0].Split(new char[]
            {
                '@'
            })[0] != "5") || !this.IsGuan_C))))
            {
                GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberBTA);
                memberButton.name = j.ToString();
                memberButton.transform.GetComponent<PerMemberBT>().ShowId = 206;
                memberButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
                memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
                // Four-column grid: x = 52 + 92*(n%4), y = -65 - 115*floor(n/4). The sixth member
                // (n = 5) lands at x 144, y -180.
                memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (memberCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)memberCount / 4f)), 0f);
                memberCount++;
            }
        }
        // Height is 100 + 115*ceil(n/4): five members need two rows, giving 330, and an empty list
        // gives 100.
        base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(100 + 115 * Mathf.CeilToInt((float)memberCount / 4f)));
    }

    /// <summary>
    /// Applies the same filter and grid as MemberNow_Show to Mainload.Member_other[ShijiaIndex],
    /// with the checks moved to other positions: number 3, fields 21 and 16, the fifth part of
    /// field 2, and the "5" check in field 9. Buttons get ShowId 207 and carry ShijiaIndex as well
    /// as the member index.
    /// </summary>
    private void MemberOther_Show(int ShijiaIndex)
    {
        base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1728][Mainload.SetData[4]];
        for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            UnityEngine.Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int otherMemberCount = 0;
        for (int j = 0; j < Mainload.Member_other[ShijiaIndex].Count; j++)
        {
            if (int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[ShijiaIndex][j][21] != "1" && Mainload.Member_other[ShijiaIndex][j][21] != "3" && (Mainload.Member_other[ShijiaIndex][j][16] == "0" || Mainload.Member_other[ShijiaIndex][j][16] == "16") && (this.ShowID == 1 || (this.ShowID == 3 && this.SexID_C != Mainload.Member_other[ShijiaIndex][j][2].Split(new char[]
            {
                '|'
            })[4] && ((this.IsGuan_C && Mainload.Member_other[ShijiaIndex][j][9].Split(new char[]
            {
                '|'
            })[0].Split(new char[]
            {
                '@'
            })[0] != "5") || !this.IsGuan_C))))
            {
                GameObject otherMemberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberBTA);
                otherMemberButton.name = j.ToString();
                otherMemberButton.transform.GetComponent<PerMemberBT>().ShowId = 207;
                otherMemberButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
                otherMemberButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
                otherMemberButton.transform.localScale = new Vector3(1f, 1f, 1f);
                otherMemberButton.transform.localPosition = new Vector3((float)(52 + 92 * (otherMemberCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)otherMemberCount / 4f)), 0f);
                otherMemberCount++;
            }
        }
        base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(100 + 115 * Mathf.CeilToInt((float)otherMemberCount / 4f)));
    }

    /// <summary>
    /// Moves forward from a clan list. In step 0 the pick becomes the first clan and step 1 begins;
    /// in step 2 it becomes the second clan and step 3 begins. In any other step no field or step
    /// changes, but the members are still drawn.
    /// </summary>
    public void ShijiaSelect(int ShijiaIndex)
    {
        if (this.ShowID == 0)
        {
            this.ShijiaIndexC_Select = ShijiaIndex;
            this.ShowID = 1;
        }
        else if (this.ShowID == 2)
        {
            this.ShijiaIndexD_Select = ShijiaIndex;
            this.ShowID = 3;
        }
        // -1 selects the player's own family, held in Mainload.Member_now; any other index reads
        // Mainload.Member_other.
        if (ShijiaIndex == -1)
        {
            this.MemberNow_Show();
            return;
        }
        this.MemberOther_Show(ShijiaIndex);
    }

    /// <summary>
    /// Records the member picked in step 1 or step 3, plus two facts read from its record: the
    /// fifth '|' part of the sex field, and whether field 12 (own family) or field 9 (other clan)
    /// begins with "5". Step 1 then opens the second-clan list, and step 3 goes on to AskJindu.
    /// Shijiaindex is not read, because the clan comes from the stored selection. Calls made in
    /// steps 0 or 2 do nothing.
    /// </summary>
    public void MemberSelect(int Shijiaindex, int MemberIndex)
    {
        if (this.ShowID == 1)
        {
            this.MemberIndexC_Select = MemberIndex;
            // Reset before the check so that a true value from an earlier pick does not carry
            // over.
            this.IsGuan_C = false;
            if (this.ShijiaIndexC_Select == -1)
            {
                this.SexID_C = Mainload.Member_now[this.MemberIndexC_Select][4].Split(new char[]
                {
                    '|'
                })[4];
                if (Mainload.Member_now[this.MemberIndexC_Select][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[0] == "5")
                {
                    this.IsGuan_C = true;
                }
            }
            else
            {
                this.SexID_C = Mainload.Member_other[this.ShijiaIndexC_Select][this.MemberIndexC_Select][2].Split(new char[]
                {
                    '|'
                })[4];
                if (Mainload.Member_other[this.ShijiaIndexC_Select][this.MemberIndexC_Select][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[0] == "5")
                {
                    this.IsGuan_C = true;
                }
            }
            this.Shijia_Show(2);
            return;
        }
        if (this.ShowID == 3)
        {
            this.MemberIndexD_Select = MemberIndex;
            this.IsGuan_D = false;
            if (this.ShijiaIndexD_Select == -1)
            {
                this.SexID_D = Mainload.Member_now[this.MemberIndexD_Select][4].Split(new char[]
                {
                    '|'
                })[4];
                if (Mainload.Member_now[this.MemberIndexD_Select][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[0] == "5")
                {
                    this.IsGuan_D = true;
                }
            }
            else
            {
                this.SexID_D = Mainload.Member_other[this.ShijiaIndexD_Select][this.MemberIndexD_Select][2].Split(new char[]
                {
                    '|'
                })[4];
                if (Mainload.Member_other[this.ShijiaIndexD_Select][this.MemberIndexD_Select][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[0] == "5")
                {
                    this.IsGuan_D = true;
                }
            }
            this.AskJindu();
        }
    }

    public void Sucess_Ask()
    {
        // Decides which member goes first to MemberMarry_act. D goes first when C's sex part is
        // "0" and C is not flagged, or when D is flagged; otherwise C goes first. In each branch,
        // if the member passed second is from the own family (clan -1), the Horse_Have entry whose
        // field 6 matches that member's field 0 is removed first.
        if ((this.SexID_C == "0" && !this.IsGuan_C) || this.IsGuan_D)
        {
            if (this.ShijiaIndexC_Select == -1)
            {
                for (int i = 0; i < Mainload.Horse_Have.Count; i++)
                {
                    if (Mainload.Horse_Have[i][6] == Mainload.Member_now[this.MemberIndexC_Select][0])
                    {
                        // Only the first match is removed, and breaking right after RemoveAt means
                        // no element is skipped by the shifted list.
                        Mainload.Horse_Have.RemoveAt(i);
                        break;
                    }
                }
            }
            FormulaData.MemberMarry_act(this.ShijiaIndexD_Select, this.MemberIndexD_Select, this.ShijiaIndexC_Select, this.MemberIndexC_Select, 0, "null", 1000000, false);
            // Relations change by one more than TrueRandom.GetRanom(3). When both picks are other
            // clans, the change is between those two clans; otherwise RelaxChangeShiJia is called
            // with the other clan's index. No branch runs if both picks were -1, a pair the step-2
            // list does not offer.
            if (this.ShijiaIndexC_Select >= 0 && this.ShijiaIndexD_Select >= 0)
            {
                FormulaData.RelaxChange_OnLyShiJia(this.ShijiaIndexC_Select, this.ShijiaIndexD_Select, TrueRandom.GetRanom(3) + 1);
            }
            else if (this.ShijiaIndexC_Select == -1)
            {
                // RelaxChangeShiJia gets the other-clan member's index when that member went first
                // to MemberMarry_act, and -1 when the own-family member went first. The else
                // branch below follows the same rule.
                FormulaData.RelaxChangeShiJia(this.MemberIndexD_Select, TrueRandom.GetRanom(3) + 1, this.ShijiaIndexD_Select, 0);
            }
            else if (this.ShijiaIndexD_Select == -1)
            {
                FormulaData.RelaxChangeShiJia(-1, TrueRandom.GetRanom(3) + 1, this.ShijiaIndexC_Select, 0);
            }
        }
        else
        {
            if (this.ShijiaIndexD_Select == -1)
            {
                for (int j = 0; j < Mainload.Horse_Have.Count; j++)
                {
                    if (Mainload.Horse_Have[j][6] == Mainload.Member_now[this.MemberIndexD_Select][0])
                    {
                        Mainload.Horse_Have.RemoveAt(j);
                        break;
                    }
                }
            }
            FormulaData.MemberMarry_act(this.ShijiaIndexC_Select, this.MemberIndexC_Select, this.ShijiaIndexD_Select, this.MemberIndexD_Select, 0, "null", 1000000, false);
            if (this.ShijiaIndexC_Select >= 0 && this.ShijiaIndexD_Select >= 0)
            {
                FormulaData.RelaxChange_OnLyShiJia(this.ShijiaIndexC_Select, this.ShijiaIndexD_Select, TrueRandom.GetRanom(3) + 1);
            }
            else if (this.ShijiaIndexC_Select == -1)
            {
                FormulaData.RelaxChangeShiJia(-1, TrueRandom.GetRanom(3) + 1, this.ShijiaIndexD_Select, 0);
            }
            else if (this.ShijiaIndexD_Select == -1)
            {
                FormulaData.RelaxChangeShiJia(this.MemberIndexC_Select, TrueRandom.GetRanom(3) + 1, this.ShijiaIndexC_Select, 0);
            }
        }
        // Queues tip 167 with type "0", then hides the parent and this panel.
        Mainload.Tip_Show.Add(new List<string>
        {
            "0",
            AllText.Text_TipShow[167][Mainload.SetData[4]]
        });
        base.transform.parent.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hands the pairing to the KingMemberPanelQ on PanelQ with ShowID 11 and the two king indices.
    /// The C and D picks are not passed; they stay in this component's fields. PanelQ's fields are
    /// set before it is activated. The method then hides both member panels, PanelH when the
    /// parent's Act_MemberHZ.ActPosi is 0, the parent and this panel.
    /// </summary>
    private void AskJindu()
    {
        base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 11;
        base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = this.MemberIndex_King;
        base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = this.MemberIndex_KingQu;
        base.transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);
        base.transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        base.transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        if (base.transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            base.transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        base.transform.parent.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Steps back one stage. Step 0 reopens PanelH and hides this panel, step 1 returns to the
    /// first-clan list, step 2 returns to the first clan's members, and step 3 returns to the
    /// second-clan list.
    /// </summary>
    private void CloseBT()
    {
        if (this.ShowID == 0)
        {
            base.transform.parent.Find("PanelH").gameObject.SetActive(true);
            base.gameObject.SetActive(false);
            return;
        }
        if (this.ShowID == 1)
        {
            this.Shijia_Show(0);
            return;
        }
        if (this.ShowID == 2)
        {
            // Set here because MemberNow_Show and MemberOther_Show read ShowID but never set it.
            this.ShowID = 1;
            if (this.ShijiaIndexC_Select == -1)
            {
                this.MemberNow_Show();
                return;
            }
            this.MemberOther_Show(this.ShijiaIndexC_Select);
            return;
        }
        else if (this.ShowID == 3)
        {
            this.Shijia_Show(2);
        }
    }

    /// <summary>
    /// Handed on to KingMemberPanelQ in AskJindu; never assigned in this class.
    /// </summary>
    public int MemberIndex_King = 0;

    public int MemberIndex_KingQu = 0;

    /// <summary>
    /// Current step: 0 first clan, 1 first member, 2 second clan, 3 second member.
    /// </summary>
    private int ShowID = 0;

    private GameObject PerShijiaBTA;

    private GameObject PerMemberBTA;

    /// <summary>
    /// First pick (C): clan index, -1 for own family.
    /// </summary>
    private int ShijiaIndexC_Select = 0;

    /// <summary>
    /// Index of the first pick within that clan's member list.
    /// </summary>
    private int MemberIndexC_Select = 0;

    /// <summary>
    /// Fifth '|' part of each pick's sex field. Step 3 lists only members whose part differs from
    /// SexID_C.
    /// </summary>
    private string SexID_C;

    private string SexID_D;

    /// <summary>
    /// True when the pick's record begins with "5". IsGuan_C filters the step-3 list, and IsGuan_D
    /// affects the order used in Sucess_Ask.
    /// </summary>
    private bool IsGuan_C = false;

    private bool IsGuan_D = false;

    /// <summary>
    /// Second pick (D): clan index, -1 for own family, with MemberIndexD_Select as the index into
    /// that clan's list.
    /// </summary>
    private int ShijiaIndexD_Select = 0;

    private int MemberIndexD_Select = 0;
}
