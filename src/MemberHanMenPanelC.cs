using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MemberHanMenPanelC : MonoBehaviour {
    /// <summary>
    /// Selects the prefab, the tip texts, the FormuAct call and the button layout. With a value
    /// outside 0–6, no tips, result or buttons are shown.
    /// </summary>
    public int ShowID;
    /// <summary>
    /// 0 reads the member from Mainload.Member_now (column 4); any other value reads
    /// Mainload.Member_qu (column 2). It is also passed to the ShowID 3–5 result calls.
    /// </summary>
    public int MemberClass;
    public int MemberIndex;
    /// <summary>
    /// Passed only to FormuAct.TiQin_HanMen, which runs for ShowID 0 and 1.
    /// </summary>
    public List<List<int>> PropSelected;

    public string MemberName;
    /// <summary>
    /// Counts AddText calls: 0, 1 and 2 write TipA, TipB and TipC. OnEnableShow resets it so each
    /// run starts at TipA.
    /// </summary>
    private int showIndex;
    private List<string> ShowText;
    /// <summary>
    /// Member_qu.Count taken at enable. ResultShow treats any difference afterwards as the outcome
    /// that removes the clicked record.
    /// </summary>
    private int MemberQuNum_last;
    /// <summary>
    /// Set when the clicked record's ID is queued for removal, so SureBT also clears
    /// Mainload.isMemberHanMenPanelOpen.
    /// </summary>
    private bool isRemoveNow;

    /// <summary>
    /// SexA is field 4 of the selected member's '|' list and SexB is field 4 of the clicked
    /// record's column 2. Both become part of prefab paths.
    /// </summary>
    private string SexA;
    private string SexB;
    /// <summary>
    /// Set by ResultShow for ShowID 2 from FormuAct.ZhaoMenke_HanMen; QiangQinBT compares it with
    /// coins and charges it.
    /// </summary>
    private int GongZi_Menke;//招募门客需要悬赏

    // Start is called before the first frame update
    void Start() {
        //component
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        // Listeners are added in Start, which runs once per component, so reactivating the panel
        // (including via ChongKai) does not stack them.
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("QiangQinBT").GetComponent<Button>().onClick.AddListener(QiangQinBT);

        //init
        initSize();
        // Start runs after the first OnEnable, so the size and SureBT label set here are in place
        // from the first run's buttons onward.
        InitShow();
    }

    /// <summary>
    /// Runs on every activation. The zero scale plus DOScale to 1 over 0.3 s with OutBack gives a
    /// pop-in with overshoot, and the whole sequence below restarts each time.
    /// </summary>
    void OnEnable() {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        //action
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    //size
    private void initSize() {
        // Mainload.SetData[4] is also the column index into every AllText table. Value 0 gets 18
        // pt tips and 180-wide buttons; any other value gets 16 pt and 200-wide.
        if (Mainload.SetData[4] == 0) {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
            transform.Find("CancelBT").GetComponent<RectTransform>().sizeDelta = new Vector2(180, 30);
            transform.Find("QiangQinBT").GetComponent<RectTransform>().sizeDelta = new Vector2(180, 30);
        } else {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
            transform.Find("CancelBT").GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30);
            transform.Find("QiangQinBT").GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30);
        }
    }
    //init
    private void InitShow() {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    //method
    private void OnEnableData() {
        // ShowID 2 skips the member lookup, so MemberName and SexA keep their values from the
        // previous run. Its prefab uses only SexB.
        if(ShowID != 2) {
            if (MemberClass == 0) {
                // The name is field 0 and the sex is field 4 of the '|'-split string. Member_now
                // holds it at column 4 and Member_qu at column 2.
                MemberName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
                SexA = Mainload.Member_now[MemberIndex][4].Split('|')[4];
            } else {
                MemberName = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
                SexA = Mainload.Member_qu[MemberIndex][2].Split('|')[4];
            }
        }
        // Must be taken before ResultShow, since the FormuAct call there may change Member_qu.
        MemberQuNum_last = Mainload.Member_qu.Count;
        isRemoveNow = false;
        SexB = Mainload.HanMenMemberData_Click[2].Split('|')[4];
    }
    private void OnEnableShow() {
        // Hides the sibling PerMemberHanMenPanel only when its own ShowID is 1.
        if(transform.parent.Find("PerMemberHanMenPanel").GetComponent<PerMemberHanMenPanel>().ShowID == 1) {
            transform.parent.Find("PerMemberHanMenPanel").gameObject.SetActive(false);
        }

        // Destroy is deferred to the end of the frame, so childCount stays the same during the
        // loop and every old icon is removed.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++) {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }

        // A single space blanks each tip until AddText or ResultShow fills it.
        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";

        showIndex = 0;
        // All three buttons stay hidden until ShowBTA, ShowBTB or ShowBTC runs after the result.
        transform.Find("SureBT").gameObject.SetActive(false);
        transform.Find("CancelBT").gameObject.SetActive(false);
        transform.Find("QiangQinBT").gameObject.SetActive(false);
        if (ShowID == 0) {
            // ShowID 0 and 1 share the prefab "AllAct/0_0_1"; they differ only in the first tip
            // text.
            GameObject HanMenActivity_Now = (GameObject)Instantiate(Resources.Load("AllAct/0_0_1"));
            HanMenActivity_Now.transform.SetParent(transform.Find("IconShow"));
            HanMenActivity_Now.transform.localScale = new Vector3(1f, 1f, 1f);
            HanMenActivity_Now.transform.localPosition = new Vector3(0, 0, 0);
            // Tip entry 92 is shared as the second line by ShowID 0, 1, 3, 4 and 5.
            ShowText = new List<string> {
            AllText.Text_JiaoHuJinDu[91][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[92][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
            };
            // AddText at 0, 0.5 and 1 s fills TipA–TipC in order, and ResultShow at 1.5 s follows
            // the third line.
            Invoke("AddText",0);
            Invoke("AddText",0.5f);
            Invoke("AddText",1);
            Invoke("ResultShow",1.5f);
            return;
        } else if (ShowID == 1) {
            GameObject HanMenActivity_Now = (GameObject)Instantiate(Resources.Load("AllAct/0_0_1"));
            HanMenActivity_Now.transform.SetParent(transform.Find("IconShow"));
            HanMenActivity_Now.transform.localScale = new Vector3(1f, 1f, 1f);
            HanMenActivity_Now.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string> {
            AllText.Text_JiaoHuJinDu[94][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[92][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]]
            };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1);
            Invoke("ResultShow", 1.5f);
            return;
        } else if (ShowID == 2) {
            // The path takes only SexB; for example, SexB "1" loads "AllAct/153_1".
            GameObject HanMenActivity_Now = (GameObject)Instantiate(Resources.Load("AllAct/153_" + SexB));
            HanMenActivity_Now.transform.SetParent(transform.Find("IconShow"));
            HanMenActivity_Now.transform.localScale = new Vector3(1f, 1f, 1f);
            HanMenActivity_Now.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string> {
            AllText.Text_JiaoHuJinDu[95][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[96][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[97][Mainload.SetData[4]]
            };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1);
            Invoke("ResultShow", 1.5f);
            return;
        } else if (ShowID == 3) {
            // The path combines both sexes; for example, SexA "0" and SexB "1" load
            // "AllAct/134_0_1". ShowID 4, 5 and 6 use the same pattern with 138, 142 and 34.
            GameObject HanMenActivity_Now = (GameObject)Instantiate(Resources.Load("AllAct/134_" + SexA + "_" + SexB));
            HanMenActivity_Now.transform.SetParent(transform.Find("IconShow"));
            HanMenActivity_Now.transform.localScale = new Vector3(1f, 1f, 1f);
            HanMenActivity_Now.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string> {
            AllText.Text_JiaoHuJinDu[98][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[92][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[99][Mainload.SetData[4]]
            };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1);
            Invoke("ResultShow", 1.5f);
            return;
        } else if (ShowID == 4) {
            GameObject HanMenActivity_Now = (GameObject)Instantiate(Resources.Load("AllAct/138_" + SexA + "_" + SexB));
            HanMenActivity_Now.transform.SetParent(transform.Find("IconShow"));
            HanMenActivity_Now.transform.localScale = new Vector3(1f, 1f, 1f);
            HanMenActivity_Now.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string> {
            AllText.Text_JiaoHuJinDu[100][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[92][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[101][Mainload.SetData[4]]
            };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1);
            Invoke("ResultShow", 1.5f);
            return;
        } else if (ShowID == 5) {
            GameObject HanMenActivity_Now = (GameObject)Instantiate(Resources.Load("AllAct/142_" + SexA + "_" + SexB));
            HanMenActivity_Now.transform.SetParent(transform.Find("IconShow"));
            HanMenActivity_Now.transform.localScale = new Vector3(1f, 1f, 1f);
            HanMenActivity_Now.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string> {
            AllText.Text_JiaoHuJinDu[102][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[92][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[103][Mainload.SetData[4]]
            };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1);
            Invoke("ResultShow", 1.5f);
            return;
        } else if (ShowID == 6) {
            GameObject HanMenActivity_Now = (GameObject)Instantiate(Resources.Load("AllAct/34_" + SexA + "_" + SexB));
            HanMenActivity_Now.transform.SetParent(transform.Find("IconShow"));
            HanMenActivity_Now.transform.localScale = new Vector3(1f, 1f, 1f);
            HanMenActivity_Now.transform.localPosition = new Vector3(0, 0, 0);
            ShowText = new List<string> {
            AllText.Text_JiaoHuJinDu[104][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[105][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[106][Mainload.SetData[4]]
            };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1);
            Invoke("ResultShow", 1.5f);
        }
    }

    /// <summary>
    /// Replaces each '@' in the current line with MemberName. After the third call showIndex is 3,
    /// so later calls only increment it.
    /// </summary>
    private void AddText() {
        if(showIndex == 0) {
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex].Replace("@",MemberName);
        }else if(showIndex == 1) {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        } else if (showIndex == 2) {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        showIndex += 1;
    }

    /// <summary>
    /// Each branch writes TipD and then schedules a button layout 0.5 s later.
    /// </summary>
    private void ResultShow() {
        if(ShowID == 0) {
            //result
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.TiQin_HanMen(MemberIndex, PropSelected, Mainload.HanMenMemberData_Click);
            // A changed Member_qu count counts as success: task 15 is incremented, only Sure is
            // offered, and the clicked record's ID (column 0) is queued in QMemberID_Remove. With
            // no change, ShowBTB offers Cancel and QiangQin instead.
            if (MemberQuNum_last != Mainload.Member_qu.Count) {
                //task
                FormulaData.TaskOrder_AddNum(15, 1);
                Invoke("ShowBTA",0.5f);

                //Report
                isRemoveNow = true;
                Mainload.QMemberID_Remove.Add(Mainload.HanMenMemberData_Click[0]);
            } else {
                Invoke("ShowBTB", 0.5f);
            }
        } else if (ShowID == 1) {
            //result
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.TiQin_HanMen(MemberIndex, PropSelected, Mainload.HanMenMemberData_Click);
            if (MemberQuNum_last != Mainload.Member_qu.Count) {
                //task
                FormulaData.TaskOrder_AddNum(15, 1);
                Invoke("ShowBTA", 0.5f);

                //Report
                isRemoveNow = true;
                Mainload.QMemberID_Remove.Add(Mainload.HanMenMemberData_Click[0]);
            } else {
                Invoke("ShowBTB", 0.5f);
            }
        }else if(ShowID == 2) {
            //result
            int GongZi = FormuAct.ZhaoMenke_HanMen(Mainload.HanMenMemberData_Click);
            //result
            if (GongZi <= 0) {
                // GongZi ≤ 0 shows text 120 with only Sure. Otherwise text 121 shows the amount;
                // for example, 300 replaces '@' with "300", and QiangQinBT then charges 300 coins.
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[120][Mainload.SetData[4]];
                Invoke("ShowBTA",0.5f);
            }else {
                transform.Find("TipD").GetComponent<Text>().text 
                    = AllText.Text_JiaoHuJinDu[121][Mainload.SetData[4]].Replace("@",GongZi.ToString());
                Invoke("ShowBTC", 0.5f);
            }
            // Kept for QiangQinBT, which runs later from a button click.
            GongZi_Menke = GongZi;
        }else if(ShowID == 3) {
            //result
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.YinShiZuoFu_HanMen(MemberClass, MemberIndex, Mainload.HanMenMemberData_Click);
            // ShowID 3–5 always end with only Sure, whatever the returned text says.
            Invoke("ShowBTA",0.5f);
        }else if(ShowID == 4) {
            //result
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.TanTaoWuYi_HanMen(MemberClass, MemberIndex, Mainload.HanMenMemberData_Click);
            Invoke("ShowBTA", 0.5f);
        } else if (ShowID == 5) {
            //result
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.JiaoLiuCaiYi_HanMen(MemberClass, MemberIndex, Mainload.HanMenMemberData_Click);
            Invoke("ShowBTA", 0.5f);
        } else if (ShowID == 6) {
            //result
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.QiaoQin_HanMen(MemberIndex, Mainload.HanMenMemberData_Click);
            // ShowID 6 uses the same count check as 0 and 1, but offers only Sure in both cases,
            // so it cannot lead to another retry.
            if (MemberQuNum_last != Mainload.Member_qu.Count) {
                //task
                FormulaData.TaskOrder_AddNum(15, 1);

                //Report
                isRemoveNow = true;
                Mainload.QMemberID_Remove.Add(Mainload.HanMenMemberData_Click[0]);
            } 
            Invoke("ShowBTA", 0.5f);
        }
    }

    /// <summary>
    /// Sure-only layout.
    /// </summary>
    private void ShowBTA() {
        transform.Find("SureBT").gameObject.SetActive(true);
        transform.Find("CancelBT").gameObject.SetActive(false);
        transform.Find("QiangQinBT").gameObject.SetActive(false);
    }
    private void ShowBTB() {
        // CancelBT and QiangQinBT are reused with different labels. ShowBTB sets texts 629/630 and
        // ShowBTC sets 631/219, and QiangQinBT branches on ShowID to match.
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[629][Mainload.SetData[4]];
        transform.Find("QiangQinBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[630][Mainload.SetData[4]];
        transform.Find("SureBT").gameObject.SetActive(false);
        transform.Find("CancelBT").gameObject.SetActive(true);
        transform.Find("QiangQinBT").gameObject.SetActive(true);
    }
    private void ShowBTC() {
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[631][Mainload.SetData[4]];
        transform.Find("QiangQinBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[219][Mainload.SetData[4]];
        transform.Find("SureBT").gameObject.SetActive(false);
        transform.Find("CancelBT").gameObject.SetActive(true);
        transform.Find("QiangQinBT").gameObject.SetActive(true);
    }

    //new BT
    private void SureBT() {
        // Clears the open flag only when this run queued a removal; otherwise the flag is left as
        // it was.
        if (isRemoveNow) {
            Mainload.isMemberHanMenPanelOpen = false;
        }
        gameObject.SetActive(false);
    }

    private void QiangQinBT() {
        if(ShowID == 2) {
            // Insufficient coins leave the panel open with its buttons, so the player can still
            // cancel.
            if (FormulaData.GetCoinsNum() >= GongZi_Menke) {
                //cost
                FormulaData.ChangeCoins(-GongZi_Menke);
                //member
                List<List<string>> MenkeData = Mainload.MenKe_Now;
                // Builds a 22-entry row: columns 0–8, then "0|null|null", columns 16–20, 22 and
                // 24, then "-1", the wage, GetTiliMax of column 3 parsed as int, "0" and column
                // 26.
                MenkeData.Add(new List<string> { Mainload.HanMenMemberData_Click[0],
                    Mainload.HanMenMemberData_Click[1], Mainload.HanMenMemberData_Click[2],
                    Mainload.HanMenMemberData_Click[3],Mainload.HanMenMemberData_Click[4],
                    Mainload.HanMenMemberData_Click[5],Mainload.HanMenMemberData_Click[6],
                    Mainload.HanMenMemberData_Click[7],Mainload.HanMenMemberData_Click[8],
                    "0|null|null",Mainload.HanMenMemberData_Click[16], Mainload.HanMenMemberData_Click[17],
                    Mainload.HanMenMemberData_Click[18], Mainload.HanMenMemberData_Click[19],
                    Mainload.HanMenMemberData_Click[20], Mainload.HanMenMemberData_Click[22],
                    Mainload.HanMenMemberData_Click[24], "-1", GongZi_Menke.ToString(),
                    FormulaData.GetTiliMax(int.Parse(Mainload.HanMenMemberData_Click[3])).ToString(),
                    "0", Mainload.HanMenMemberData_Click[26]});
                //task
                FormulaData.TaskOrder_AddNum(5, 1);
                //Report
                Mainload.QMemberID_Remove.Add(Mainload.HanMenMemberData_Click[0]);
                //TipShow
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[109][Mainload.SetData[4]] });
                
                // After hiring, the clicked record is queued for removal and the panel closes
                // along with the open flag.
                Mainload.isMemberHanMenPanelOpen = false;
                gameObject.SetActive(false);
                return;
            }else {
                // Tip type "1" with text 8 is shown and nothing is charged.
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }else if(ShowID == 0 || ShowID == 1) {
            // Hides the panel and schedules ChongKai 0.1 s later. That reactivation reruns
            // OnEnable with ShowID 6, reusing the same MemberIndex and MemberClass.
            Invoke("ChongKai",0.1f);
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Switching ShowID before SetActive(true) makes OnEnable play the ShowID 6 sequence.
    /// </summary>
    private void ChongKai() {
        ShowID = 6;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Only hides the panel; unlike SureBT, it never changes Mainload.isMemberHanMenPanelOpen.
    /// </summary>
    private void CancelBT() {
        gameObject.SetActive(false);
    }
}
