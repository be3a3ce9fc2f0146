/*
 * Lists entries of Mainload.Member_now that pass a filter as a grid of PerMemberBT buttons under
 * two tabs. SelectA sets is_CitySame and SelectB clears it, and each rebuilds the grid through
 * MemberShow. ShowID 0 and 1 differ in their labels and in whether part 4 of field 4 must be "1"
 * or "0". SelectBT takes a member index, requires FormulaData.isHaveHouseMemberNow, then hands
 * ShowID and the index to PanelN and swaps panels. Every enable reopens on the SelectA tab.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class ZupuPanelM : MonoBehaviour
{
    /// <summary>
    /// Public and set from outside; MemberShow and SelectBT act only on 0 and 1, and SelectB also
    /// uses it to pick TiliCostIndex.
    /// </summary>
    public int ShowID;
    /// <summary>
    /// True lists members whose field 26 is neither "1" nor "3"; false lists those whose field 26
    /// is "1" or "3" and who also pass FormulaData.isCanNaQie(-1, i).
    /// </summary>
    bool is_CitySame;
    /// <summary>
    /// Part 1 of Mainload.SceneID, refreshed on each enable.
    /// </summary>
    string MemberOtherCityID;
    GameObject PerMemberA;
    /// <summary>
    /// The prefab is loaded in Awake because Awake runs before the first OnEnable, and that
    /// OnEnable's SelectA call already instantiates it.
    /// </summary>
    void Awake() {
        PerMemberA=(GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
    }

    void OnEnable()
    {
        OnEnableData();
        SelectA();
    }

    void OnEnableData() {
        MemberOtherCityID=Mainload.SceneID.Split('|')[1];
    }
    void MemberShow()
    {
        // Destroy removes objects only at the end of the frame, so children keep their indices
        // during this loop and every old button is reached.
        for (int i=0; i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        if (ShowID == 0)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[624][Mainload.SetData[4]];//"待迁人"
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[625][Mainload.SetData[4]];//"迁往他城"
            transform.Find("TipA").GetComponent<Text>().text= AllText.Text_UIA[617][Mainload.SetData[4]];//"选择待迁人"
            int PerRow = 0;
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Conditions shared by both tabs: field 6 parsed as an int is at least
                // Mainload.OldFenjie[1], part 4 of field 4 is "1", and field 15 is "0" or "16".
                if (is_CitySame && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][26] != "1" && Mainload.Member_now[i][26] != "3" && Mainload.Member_now[i][4].Split('|')[4] == "1" && (Mainload.Member_now[i][15] == "0"|| Mainload.Member_now[i][15] == "16")
                || !is_CitySame && FormulaData.isCanNaQie(-1, i) && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && ( Mainload.Member_now[i][26] == "1"|| Mainload.Member_now[i][26] == "3") && Mainload.Member_now[i][4].Split('|')[4] == "1" && (Mainload.Member_now[i][15] == "0"|| Mainload.Member_now[i][15] == "16"))
                {
                    GameObject TmpMessage = Instantiate(PerMemberA);
                    TmpMessage.name=i.ToString();
                    // Each button is named after the member's index in Member_now and carries
                    // ShowId 49.
                    TmpMessage.transform.GetComponent<PerMemberBT>().ShowId=49;//迁移
                    TmpMessage.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    TmpMessage.transform.localScale = new Vector3(1, 1, 1);
                    // Four columns 94 apart from x 48 and rows 115 apart from y -60; e.g. PerRow 5
                    // lands in column 1, row 1, at (142, -175).
                    TmpMessage.transform.localPosition = new Vector3(48+94*(PerRow%4),-60-115*Mathf.FloorToInt(PerRow/4f),0);
                    PerRow += 1;
                }
            }
            // Content height is 60 plus 115 per started row: 5 matches need 2 rows, giving 290; no
            // matches give 60.
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60+115*Mathf.CeilToInt(PerRow/4f));
        }else if (ShowID == 1)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[622][Mainload.SetData[4]];//"待娶女"
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[623][Mainload.SetData[4]];//"配与他城"
            transform.Find("TipA").GetComponent<Text>().text= AllText.Text_UIA[618][Mainload.SetData[4]];//"选择待嫁女"

            int PerRow = 0;
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Same filter as for ShowID 0, except that part 4 of field 4 must be "0".
                if (is_CitySame && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][26] != "1" && Mainload.Member_now[i][26] != "3" && Mainload.Member_now[i][4].Split('|')[4] == "0" && (Mainload.Member_now[i][15] == "0"|| Mainload.Member_now[i][15] == "16")
                || !is_CitySame && FormulaData.isCanNaQie(-1, i) && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && (Mainload.Member_now[i][26] == "1"|| Mainload.Member_now[i][26] == "3") && Mainload.Member_now[i][4].Split('|')[4] == "0" && (Mainload.Member_now[i][15] == "0"|| Mainload.Member_now[i][15] == "16"))
                {
                    GameObject TmpMessage = Instantiate(PerMemberA);
                    TmpMessage.name=i.ToString();
                    TmpMessage.transform.GetComponent<PerMemberBT>().ShowId=49;//迁移
                    TmpMessage.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    TmpMessage.transform.localScale = new Vector3(1, 1, 1);
                    TmpMessage.transform.localPosition = new Vector3(48+94*(PerRow%4),-60-115*Mathf.FloorToInt(PerRow/4f),0);
                    PerRow += 1;
                }
            }
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60+115*Mathf.CeilToInt(PerRow/4f));
        }
    }

    void SelectA() {
        is_CitySame=true;
        // The same-city tab always sets TiliCostIndex to 0.
        Mainload.TiliCostIndex=0;//精力体力
        transform.Find("SelectA").GetComponent<Button>().interactable=false;
        transform.Find("SelectB").GetComponent<Button>().interactable=true;
        MemberShow();
    }
    
    void SelectB() {
        is_CitySame=false;
        // ShowID 0 and 1 keep cost index 0 on the other-city tab as well; any other ShowID sets 1.
        if (ShowID == 0 ||ShowID == 1 ) {
            Mainload.TiliCostIndex=0;
        } else {
            Mainload.TiliCostIndex=1;
        }
        transform.Find("SelectA").GetComponent<Button>().interactable=true;
        transform.Find("SelectB").GetComponent<Button>().interactable=false;
        MemberShow();
    }
    
    public void SelectBT(int MemberClass,int MemberIndex)
    {
        if (ShowID == 0) {
            // Without a house, tip 7 is queued and this panel stays open; otherwise PanelN gets
            // the same ShowID and the index, is shown, and this panel hides.
            if (FormulaData.isHaveHouseMemberNow(MemberIndex)) {
                transform.parent.Find("PanelN").GetComponent<ZupuPanelN>().ShowID=0;
                transform.parent.Find("PanelN").GetComponent<ZupuPanelN>().MemberIndex=MemberIndex;
                transform.parent.Find("PanelN").gameObject.SetActive(true);
                this.gameObject.SetActive(false);
            } else {//必须有住宅 TipShow.txt7
                Mainload.Tip_Show.Add(new List<string> {"1", AllText.Text_TipShow[7][Mainload.SetData[4]]});
            }
        }else if (ShowID == 1) {
            if (FormulaData.isHaveHouseMemberNow(MemberIndex)) {
                transform.parent.Find("PanelN").GetComponent<ZupuPanelN>().ShowID=1;
                transform.parent.Find("PanelN").GetComponent<ZupuPanelN>().MemberIndex=MemberIndex;
                transform.parent.Find("PanelN").gameObject.SetActive(true);
                this.gameObject.SetActive(false);
            } else {//必须有住宅 TipShow.txt7
                Mainload.Tip_Show.Add(new List<string> {"1", AllText.Text_TipShow[7][Mainload.SetData[4]]});
            }
        }
    }

    void CloseBT()
    {
        // Closing only hides the panel; its buttons remain until the next MemberShow clears them.
        this.gameObject.SetActive(false);
    }
}
