/*
 * Scans every family and the player's own household for members whose state field holds "3" to
 * "9", and lists each one as a button. The scan is spread over frames by Update: each frame
 * handles one family index from Mainload.ShiJia_Now. The frame after the last family handles the
 * household lists, then finishes the layout and enables the confirm button. Each listed member
 * also goes through FormulaData.MemberDataChangeForState, and family members change that family's
 * relation value by a random amount. OnEnable resets the scan, so every enabling runs the scan and
 * its state changes again from the start.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KingMemberPanelM : MonoBehaviour {

    //行动位置-0直接赐死/9嫔妃赐死
    public int ActPosi;

    private GameObject PerMemberA;
    private int ShijiaIndex_Now;
    /// <summary>
    /// Running count of buttons made in this scan; it sets each button's grid slot and the final
    /// content height.
    /// </summary>
    private int AddNum;

    // Use this for initialization
    void Awake () {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start () {
        //加载按钮
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        //初始处理
        InitData();
    }

    private void OnEnable()
    {
        // The panel starts at zero scale and pops to full size over 0.3 seconds with an OutBack
        // ease, after the reset below has cleared the old list.
        transform.localScale = new Vector3(0, 0, 0);
        //开启处理
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack,1f);
    }

    void Update () {
        //判断
        UpdateShow();
    }

    void InitData() {
        //初始提示
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1527][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1528][Mainload.SetData[4]];
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1526][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData() {
        // Setting the cursor back to 0 restarts the frame-by-frame scan in UpdateShow.
        ShijiaIndex_Now = 0;
        AddNum = 0;
    }

    void OnEnableShow() {
        //消灭所有成员按钮
        for (int t = 0; t < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; t++) {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(t).gameObject);
        }
        // The confirm button stays disabled until the final scan step turns it back on, so SureBT
        // cannot run on a half-built list.
        transform.Find("SureBT").GetComponent<Button>().interactable = false;
        transform.Find("TipC").gameObject.SetActive(false);
    }

    void UpdateShow() {
        // One family per frame. Member_other and Member_Other_qu are indexed by the same cursor,
        // so each needs at least as many entries as ShiJia_Now.
        if (ShijiaIndex_Now < Mainload.ShiJia_Now.Count) {
            //遍历家族成员
            for (int i = 0; i < Mainload.Member_other[ShijiaIndex_Now].Count; i++) {
                // Field 16 of a family member must be one of the strings "3" to "9"; any other
                // value, including a non-numeric one, skips that member.
                if (Mainload.Member_other[ShijiaIndex_Now][i][16] == "3" || Mainload.Member_other[ShijiaIndex_Now][i][16] == "4" || Mainload.Member_other[ShijiaIndex_Now][i][16] == "5" || Mainload.Member_other[ShijiaIndex_Now][i][16] == "6" || Mainload.Member_other[ShijiaIndex_Now][i][16] == "7" || Mainload.Member_other[ShijiaIndex_Now][i][16] == "8" || Mainload.Member_other[ShijiaIndex_Now][i][16] == "9") {
                    FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex_Now, 0, i);
                    float Right = TrueRandom.GetRanom(4) + 2;
                    FormulaData.RelaxChange_OnLyShiJia(-2, ShijiaIndex_Now, Right);

                    GameObject Per = Instantiate(PerMemberA);
                    Per.name = i.ToString();
                    Per.transform.GetComponent<PerMemberBT>().ShowId = 14;
                    Per.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_Now;
                    Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Per.transform.localScale = new Vector3(1, 1, 1);
                    // Five buttons per row: for AddNum 7 the column is 7 % 5 = 2, giving x = 65 +
                    // 210 = 275, and the row is floor(7/5) = 1, giving y = -175.
                    Per.transform.localPosition = new Vector3(65 + 105 * (AddNum % 5), -60 - 115 * Mathf.FloorToInt(AddNum / 5f), 0);
                    AddNum++;
                }
            }
            //遍历外出成员
            for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex_Now].Count; i++) {
                if (Mainload.Member_Other_qu[ShijiaIndex_Now][i][9] == "3" || Mainload.Member_Other_qu[ShijiaIndex_Now][i][9] == "4" || Mainload.Member_Other_qu[ShijiaIndex_Now][i][9] == "5" || Mainload.Member_Other_qu[ShijiaIndex_Now][i][9] == "6" || Mainload.Member_Other_qu[ShijiaIndex_Now][i][9] == "7" || Mainload.Member_Other_qu[ShijiaIndex_Now][i][9] == "8" || Mainload.Member_Other_qu[ShijiaIndex_Now][i][9] == "9") {
                    FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex_Now, 1, i);
                    float Right = TrueRandom.GetRanom(3) + 1;
                    FormulaData.RelaxChange_OnLyShiJia(-2, ShijiaIndex_Now, Right);

                    GameObject Per = Instantiate(PerMemberA);
                    Per.name = i.ToString();
                    Per.transform.GetComponent<PerMemberBT>().ShowId = 61;
                    Per.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_Now;
                    Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Per.transform.localScale = new Vector3(1, 1, 1);
                    Per.transform.localPosition = new Vector3(65 + 105 * (AddNum % 5), -60 - 115 * Mathf.FloorToInt(AddNum / 5f), 0);
                    AddNum++;
                }
            }

            // Moving to the next family lets the next frame handle it. Once the cursor reaches
            // ShiJia_Now.Count, the branch below runs.
            ShijiaIndex_Now++;
        }
        else if (ShijiaIndex_Now == Mainload.ShiJia_Now.Count) {
            //宫内成员判断
            for (int i = 0; i < Mainload.Member_now.Count; i++) {
                if (Mainload.Member_now[i][15] == "3" || Mainload.Member_now[i][15] == "4" || Mainload.Member_now[i][15] == "5" || Mainload.Member_now[i][15] == "6" || Mainload.Member_now[i][15] == "7" || Mainload.Member_now[i][15] == "8" || Mainload.Member_now[i][15] == "9") {
                    // Family index -1 marks the player's own household in the state change, and no
                    // relation change is applied for these members.
                    FormulaData.MemberDataChangeForState(0, 1, -1, 0, i);

                    GameObject Per = Instantiate(PerMemberA);
                    Per.name = i.ToString();
                    Per.transform.GetComponent<PerMemberBT>().ShowId = 15;
                    Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Per.transform.localScale = new Vector3(1, 1, 1);
                    Per.transform.localPosition = new Vector3(65 + 105 * (AddNum % 5), -60 - 115 * Mathf.FloorToInt(AddNum / 5f), 0);
                    AddNum++;
                }
            }
            //遍历外出成员
            for (int i = 0; i < Mainload.Member_qu.Count; i++) {
                if (Mainload.Member_qu[i][11] == "3" || Mainload.Member_qu[i][11] == "4" || Mainload.Member_qu[i][11] == "5" || Mainload.Member_qu[i][11] == "6" || Mainload.Member_qu[i][11] == "7" || Mainload.Member_qu[i][11] == "8" || Mainload.Member_qu[i][11] == "9") {
                    FormulaData.MemberDataChangeForState(0, 1, -1, 1, i);

                    GameObject Per = Instantiate(PerMemberA);
                    Per.name = i.ToString();
                    Per.transform.GetComponent<PerMemberBT>().ShowId = 7;
                    Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Per.transform.localScale = new Vector3(1, 1, 1);
                    Per.transform.localPosition = new Vector3(65 + 105 * (AddNum % 5), -60 - 115 * Mathf.FloorToInt(AddNum / 5f), 0);
                    AddNum++;
                }
            }
            // Content height for all buttons gathered across frames: 7 buttons make ceil(7/5) = 2
            // rows, so 80 + 230 = 310.
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 115 * (Mathf.CeilToInt(AddNum / 5f)));
            // TipC, hidden in OnEnableShow, is shown only when the whole scan listed no one.
            if (AddNum <= 0) {
                //没有人可以处置
                transform.Find("TipC").gameObject.SetActive(true);
            }
            transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1529][Mainload.SetData[4]];
            transform.Find("SureBT").GetComponent<Button>().interactable = true;
            // Moving the cursor past Count makes neither branch match, so Update does nothing more
            // until the next OnEnable resets the cursor.
            ShijiaIndex_Now++;
        }
    }

    void SureBT() {
        // With ActPosi 0, the sibling PanelH is opened and this panel hides. With any other value,
        // only the global flag is cleared and the panel stays active.
        if (ActPosi == 0) {
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else {
            Mainload.isKingPostMeetPanelOpen = false;
        }
    }
}
