/*
 * Assigns duty 9 to the clicked member with a number taken from the member's own record, or
 * removes it, keeping Mainload.PerData[0] in step. OnEnableData reads that number, SkillNum, from
 * Member_now field 33 or Member_qu field 23, with PanelJ's ShowID choosing the list. It does so
 * only when part 6 of field 4 (or field 2) is "2"; otherwise SkillNum stays 0. SureBT stores
 * "9|SkillNum|0" and adds SkillNum to PerData[0]. On cancel it reads the stored number back,
 * subtracts it and writes "-1|0|0".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ZupuPanelL9: MonoBehaviour {//手 脚 身 选择 nMemberInfo.txt 9
    bool isSelected;
    int SkillNum;
    void Start() {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
        initSize();
    }

    void OnEnable() {
        OnEnableData();
        OnEnableShow();
    }
    void initShow() {
        // As in ZupuPanelL8, "@" becomes the part of AllMemberZhize[9] before the first '|'.
        transform.Find("Info").GetComponent<Text>().text=AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[9][Mainload.SetData[4]].Split('|')[0]);
    }

    void initSize() {
        // Font size 18 for text column 0, 16 otherwise.
        if (Mainload.SetData[4] == 0) {
            transform.Find("Info").GetComponent<Text>().fontSize=18;
            transform.Find("State").GetComponent<Text>().fontSize=18;
            transform.Find("TeatNum").GetComponent<Text>().fontSize=18;
        }
        else {
            transform.Find("Info").GetComponent<Text>().fontSize=16;
            transform.Find("State").GetComponent<Text>().fontSize=16;
            transform.Find("TeatNum").GetComponent<Text>().fontSize=16;
        }
    }
    void OnEnableData() {
        // isSelected comes from the parent ZupuPanelL and chooses between assigning and cancelling
        // in SureBT.
        isSelected=transform.parent.GetComponent<ZupuPanelL>().isSelected;
        SkillNum=0;
        if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID==0) {
            // Part 6 of the '|'-separated field must be exactly "2"; any other value leaves
            // SkillNum at 0, so SureBT refuses to assign.
            if (Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[6]=="2") {
                SkillNum=int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][33]);
            }
        } else {
            if (Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[6]=="2") {
                SkillNum=int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][23]);
            }
        }
    }
    void OnEnableShow() {
        if (isSelected) {
            transform.Find("State").GetComponent<Text>().text=AllText.Text_UIA[1264][Mainload.SetData[4]];//化名
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[33][Mainload.SetData[4]];//"取消"
        } else {
            transform.Find("State").GetComponent<Text>().text=AllText.Text_UIA[1265][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[34][Mainload.SetData[4]];//"确定"
        }
        // PerData[0] is floored at 0 for display only; the stored value is left as it is.
        float WillDel=Mainload.PerData[0];
        if (WillDel<0.00f) {
            WillDel=0.00f;
        }
        // Both numbers are shown multiplied by 10: e.g. SkillNum 4 and PerData[0] 2.5 put "40" in
        // place of "@" and "25" in place of "$" in text 1455.
        transform.Find("TeatNum").GetComponent<Text>().text= AllText.Text_UIA[1455][Mainload.SetData[4]].Replace("@", (SkillNum*10).ToString()).Replace("$", (WillDel*10.00f).ToString());
    }

    void SureBT() {
        if (!isSelected) {
            // A member with SkillNum 0 cannot take this duty; tip 310 is queued and nothing is
            // written.
            if (SkillNum>0) {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID==0) {
                    Mainload.Member_now[Mainload.MemberIndex_click][41]="9|"+SkillNum.ToString()+"|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                } else {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32]="9|"+SkillNum.ToString()+"|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                // The same SkillNum written into the duty field is added here, so cancelling can
                // subtract it again.
                Mainload.PerData[0]=Mainload.PerData[0]+SkillNum;
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            } else {
                Mainload.Tip_Show.Add(new List<string> {"1", AllText.Text_TipShow[310][Mainload.SetData[4]]});
            }
        } else {
                // Cancelling does not use SkillNum; it parses part 1 of the stored "9|n|0" string.
                int AddedNum;
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID==0) {
                    AddedNum=int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1]);
                    Mainload.Member_now[Mainload.MemberIndex_click][41]= "-1|0|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                } else {
                    AddedNum=int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1]);
                    Mainload.Member_qu[Mainload.MemberIndex_click][32]= "-1|0|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                // The amount added at assignment is read back from the duty field, so this
                // undoes exactly that addition.
                Mainload.PerData[0]=Mainload.PerData[0]-AddedNum;
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            }
    }
}
