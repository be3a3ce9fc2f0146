/*
 * Shows a pop-up for one meeting with a member. On each enable it scales up from zero and picks
 * the member record from ShijiaIndex_Meet and MemberClass_Meet. It then adds a small random amount
 * to one numeric field of that record and displays a portrait and a tip, whose text depends on
 * whether that field was negative before the change. The three public fields are read in OnEnable,
 * so they must be set before the object is enabled. The confirm button opens follow-up panels on
 * the parent and then disables this object, so the next enable runs the whole sequence again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class MeetNewMemberRand : MonoBehaviour
{

    public int ShijiaIndex_Meet; //-1 个体户 -2是沿海天家
    public int MemberIndex_Meet; //成员ID
    public int MemberClass_Meet;//区队

    GameObject PerLihuiBigA;
    int ShowID;//展示ID

    string MemberName_Meet;

    int AddhaoGan; //人物奇遇的好感基础

    int MeetID;//奇遇 0正 1负

    /// <summary>
    /// Awake runs before the first OnEnable, which instantiates this prefab, so the load cannot
    /// wait until Start.
    /// </summary>
    private void Awake() {
        PerLihuiBigA = (GameObject)Resources.Load("PerLiHuiBig");
    }

    /// <summary>
    /// Start runs after the first OnEnable, so on the first showing the portrait and tip are built
    /// before the button listener is added. Because Start runs only once, the listener is added
    /// only once.
    /// </summary>
    private void Start() {

        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    private void OnEnable() {
        // Scale starts at zero so DOScale can grow it to 1 over 0.3 seconds with an OutBack
        // overshoot.
        transform.localScale = new Vector3(0,0,0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1.0f,0.3f).SetEase(Ease.OutBack, 1.0f);
    }

    void InitShow() {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData() {
        // One more than TrueRandom.GetRanom(3); this same amount is added to the chosen field
        // below.
        AddhaoGan = TrueRandom.GetRanom(3)+1;
        // Index >= 0 uses Member_other field 15 (ShowID 5) for class 0 and Member_Other_qu field
        // 12 (ShowID 11) for class 1. Index -2 uses Member_King field 14 (ShowID 12) for class 0
        // and Member_King_qu field 12 (ShowID 1) for class 1. Any other combination changes
        // nothing, so ShowID, MeetID and the name keep their values from the previous enable.
        if (ShijiaIndex_Meet >= 0 ) {
            if (MemberClass_Meet == 0) {
                ShowID = 5;
                MemberName_Meet = Mainload.Member_other[ShijiaIndex_Meet][MemberIndex_Meet][2].Split("|"[0])[0];
                // MeetID is decided from the value before the addition, so "-2" gives 1 even if
                // the added amount makes it non-negative.
                if (float.Parse(Mainload.Member_other[ShijiaIndex_Meet][MemberIndex_Meet][15]) < 0) {
                    MeetID = 1;
                }else {
                    MeetID = 0;
                }
                Mainload.Member_other[ShijiaIndex_Meet][MemberIndex_Meet][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_Meet][MemberIndex_Meet][15], AddhaoGan.ToString(), true);
            } else if (MemberClass_Meet == 1) {
                ShowID = 11;
                MemberName_Meet = Mainload.Member_Other_qu[ShijiaIndex_Meet][MemberIndex_Meet][2].Split("|"[0])[0];
                if (float.Parse(Mainload.Member_Other_qu[ShijiaIndex_Meet][MemberIndex_Meet][12]) < 0) {
                    MeetID = 1;
                }else {
                    MeetID = 0;
                }
                Mainload.Member_Other_qu[ShijiaIndex_Meet][MemberIndex_Meet][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex_Meet][MemberIndex_Meet][12], AddhaoGan.ToString(), true);
            }
        } else if (ShijiaIndex_Meet == -2) {
            if (MemberClass_Meet == 0) {
                ShowID = 12;
                MemberName_Meet = Mainload.Member_King[MemberIndex_Meet][2].Split("|"[0])[0];
                if (float.Parse(Mainload.Member_King[MemberIndex_Meet][14]) < 0) {
                    MeetID = 1;
                }else {
                    MeetID = 0;
                }
                Mainload.Member_King[MemberIndex_Meet][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndex_Meet][14], AddhaoGan.ToString(), true);
            }else if (MemberClass_Meet == 1) {
                ShowID = 1;
                MemberName_Meet = Mainload.Member_King_qu[MemberIndex_Meet][2].Split("|"[0])[0];
                if (float.Parse(Mainload.Member_King_qu[MemberIndex_Meet][12]) < 0) {
                    MeetID = 1;
                } else {
                    MeetID = 0;
                }
                Mainload.Member_King_qu[MemberIndex_Meet][12] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndex_Meet][12], AddhaoGan.ToString(), true);
            }
        }
    }

    void OnEnableShow() {
        // Destroy takes effect at the end of the frame, so children keep their indices while this
        // loop removes every earlier portrait.
        for (int i = 0; i < transform.Find("MemberShow").childCount; i++) {
            Destroy(transform.Find("MemberShow").GetChild(i).gameObject);
        }

        GameObject MemberClone = Instantiate(PerLihuiBigA);
        MemberClone.name = MemberIndex_Meet.ToString();
        // The PerLiHuiBig fields are set on the fresh clone before it is parented under
        // MemberShow.
        MemberClone.transform.GetComponent<PerLiHuiBig>().ShowID = ShowID;
        MemberClone.transform.GetComponent<PerLiHuiBig>().ShijiaIndex = ShijiaIndex_Meet;
        MemberClone.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;

        // After SetParent, local scale and position are reset so the clone sits at the MemberShow
        // origin at unit size.
        MemberClone.transform.SetParent(transform.Find("MemberShow"));
        MemberClone.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
        MemberClone.transform.localPosition = new Vector3(0,0,0);

        if (MeetID == 0) {
            transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1154][Mainload.SetData[4]].Replace("@", MemberName_Meet);
        }else if (MeetID == 1) {
            transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1155][Mainload.SetData[4]].Replace("@", MemberName_Meet);
        }
    }

    void SureBT() {
        // For index -2, PanelH is reopened and refreshed only when Mainload.isKingMemberPanelOpen
        // is set. The first '|' item of KingClick, "0" or "1", then selects which member panel
        // gets isCanVisit, updateAll and activation, in that order. Any other index reopens
        // PanelA.
        if (ShijiaIndex_Meet == -2) {
            if (Mainload.isKingMemberPanelOpen) {
                transform.parent.Find("PanelH").gameObject.SetActive(true);
                transform.parent.Find("PanelH").GetComponent<KingMemberPanelH>().KingMemberQuChildShow();
            }

            if (Mainload.KingClick.Split("|"[0])[0] == "0") {
                transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = true;
                transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
                transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(true);
            } else if (Mainload.KingClick.Split("|"[0])[0] == "1") {
                transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = true;
                transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().updateAll();
                transform.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(true);
            }
        }else {
            transform.parent.Find("PanelA").gameObject.SetActive(true);
        }


        gameObject.SetActive(false);
    }
}
