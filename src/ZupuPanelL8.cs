/*
 * Lets the player pick one entry of Mainload.ShiJia_Now from a dropdown and store it as duty 8 on
 * the clicked member, or clear that duty again. OnEnable rebuilds the dropdown and reads the
 * member's current entry. ShijiaSelect checks each dropdown value against ShiJia_Now. SureBT
 * writes the result into Member_now field 41 or Member_qu field 32, with PanelJ's ShowID choosing
 * which, then refreshes the matching member panel and returns to PanelJ. An entry is written only
 * when its first field is "0".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ZupuPanelL8: MonoBehaviour {// 手 脚 身 选择MemberInfo.TXT8
    bool isSelected;
    /// <summary>
    /// Set to 0 or to the member's stored entry on each enable, and afterwards only to dropdown
    /// values that ShijiaSelect accepts as free.
    /// </summary>
    int ShijiaIndex;
    /// <summary>
    /// Entry the member held when the panel opened, set only while isSelected is true; comparing
    /// ShijiaIndex with it tells an unchanged choice (clear) from a new one (reassign).
    /// </summary>
    int ShijiaIndex_last;
    /// <summary>
    /// Reset to -1 on each enable so that the first refusal in ShijiaSelect afterwards is silent;
    /// after that it is 0 and every refusal queues tip 244.
    /// </summary>
    int InitVule;

    /// <summary>
    /// Start runs after the first OnEnable, so the fixed texts and font sizes are set after the
    /// dropdown has been filled once.
    /// </summary>
    void Start() {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
        InitSize();
    }

    void OnEnable() {
        OnEnableData();
        OnEnableShow();
    }

    void InitShow() {
        // The "@" in text 1262 is replaced by the part of AllMemberZhize[8] before the first '|'.
        transform.Find("Info").GetComponent<Text>().text=AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[8][Mainload.SetData[4]].Split('|')[0]);
        transform.Find("Shijia").Find("Tip").GetComponent<Text>().text=AllText.Text_UIA[1268][Mainload.SetData[4]];
        transform.Find("Tip").GetComponent<Text>().text=AllText.Text_UIA[1353][Mainload.SetData[4]];//"提示：部分石家对人物有独特的影响。"
    }
    void InitSize() {
        // Text column 0 gets font size 18, every other column 16.
        if (Mainload.SetData[4] == 0) {
            transform.Find("Info").GetComponent<Text>().fontSize=18;
            transform.Find("State").GetComponent<Text>().fontSize=18;
            transform.Find("Shijia").Find("Tip").GetComponent<Text>().fontSize=18;
        } else {
          transform.Find("Info").GetComponent<Text>().fontSize=16;
          transform.Find("State").GetComponent<Text>().fontSize=16;
          transform.Find("Shijia").Find("Tip").GetComponent<Text>().fontSize=16;
        }
    }

    void OnEnableData() {
        // Options are rebuilt on every enable so the taken markers follow the current ShiJia_Now.
        transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().options=new List<Dropdown.OptionData>();
        for (int i=0; i<Mainload.ShiJia_Now.Count; i++) {
            Dropdown.OptionData tmpDate=new Dropdown.OptionData();
            // Free entries are fully opaque, taken ones use alpha 88 hex; both stay in the list,
            // so option i always matches ShiJia_Now[i].
            if (Mainload.ShiJia_Now[i][0]=="0") {
                tmpDate.text= "<color=#ffffffff>"+FormulaData.GetShijiaName(i,false)+"</color>";
            } else {
                tmpDate.text= "<color=#ffffff88>"+FormulaData.GetShijiaName(i,false)+"</color>";
            }
            transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().options.Add(tmpDate);
        }
        InitVule=-1;
        transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().SetValueWithoutNotify(InitVule);
        // isSelected is copied from the parent ZupuPanelL and decides between assigning and
        // clearing or changing throughout this panel.
        isSelected=transform.parent.GetComponent<ZupuPanelL>().isSelected;
        ShijiaIndex=0;
        if (isSelected) {
            if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID==0) {
                // The stored field has the form "8|index|0", so part 1 is the entry index; e.g.
                // "8|3|0" gives ShijiaIndex 3.
                ShijiaIndex=int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1]);
            } else {
                ShijiaIndex=int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1]);
            }
            ShijiaIndex_last=ShijiaIndex;
        }
    }

    /// <summary>
    /// Button label is text 33 while selected and text 34 otherwise; BTShow swaps in text 1300 once
    /// the choice differs from the stored one.
    /// </summary>
    void OnEnableShow() {
        if (isSelected) {
            transform.Find("State").GetComponent<Text>().text=AllText.Text_UIA[1264][Mainload.SetData[4]];//化名
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[33][Mainload.SetData[4]];//"取消"
        } else {
            transform.Find("State").GetComponent<Text>().text=AllText.Text_UIA[1265][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[34][Mainload.SetData[4]];//"确定"
        }
        ShijiaShow();
    }

    void BTShow() {
        if (isSelected) {
            // An unchanged choice means pressing clears the duty, so the label stays text 33.
            if (ShijiaIndex_last==ShijiaIndex) {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[33][Mainload.SetData[4]];//"取消"
            } else {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1300][Mainload.SetData[4]];//"确定下更"
            }
        }
    }

    void ShijiaShow() {
        // Moves the dropdown to ShijiaIndex: the stored entry when selected, entry 0 otherwise.
        transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().value=ShijiaIndex;
    }

    /// <summary>
    /// Reads the dropdown's value; a taken entry is refused by moving the dropdown back to the last
    /// accepted ShijiaIndex.
    /// </summary>
    public void ShijiaSelect() {
        if (Mainload.ShiJia_Now[transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().value][0]=="0") {
            ShijiaIndex=transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().value;
        } else {//已经被继承
            transform.Find("Shijia").Find("AllShijia").GetComponent<Dropdown>().value=ShijiaIndex;
            // The first refusal after each enable only moves InitVule from -1 to 0 with no tip;
            // every later refusal queues tip 244 with type "1".
            if (InitVule==-1) {
                InitVule=0;
            } else {
                Mainload.Tip_Show.Add(new List<string> {"1", AllText.Text_TipShow[244][Mainload.SetData[4]]});//"已被人继承"
            }
        }
        BTShow();
    }

    /// <summary>
    /// Three outcomes: assign when not selected, clear when selected and unchanged, reassign when
    /// selected and changed; assign and reassign still need the entry's first field to be "0", else
    /// tip 244 is queued and the panel stays open.
    /// </summary>
    void SureBT() {
        if (!isSelected) {
            if (Mainload.ShiJia_Now[ShijiaIndex][0]=="0") {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID==0) {
                    // Stored as "8|index|0", the form OnEnableData parses back; e.g. index 5 gives
                    // "8|5|0".
                    Mainload.Member_now[Mainload.MemberIndex_click][41]="8|"+ShijiaIndex.ToString()+"|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                } else {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32]="8|"+ShijiaIndex.ToString()+"|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                // After writing, PanelJ is shown and both the parent ZupuPanelL and this panel are
                // hidden.
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            } else {
                Mainload.Tip_Show.Add(new List<string> {"1", AllText.Text_TipShow[244][Mainload.SetData[4]]});//"已被人继承"
            }
        } else {
            if (ShijiaIndex_last==ShijiaIndex) {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID==0) {
                    // "-1|0|0" clears the duty on the member's record.
                    Mainload.Member_now[Mainload.MemberIndex_click][41]= "-1|0|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                } else {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32]= "-1|0|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            } else {
              if (Mainload.ShiJia_Now[ShijiaIndex][0]=="0") {
                  if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID==0) {
                      Mainload.Member_now[Mainload.MemberIndex_click][41]="8|"+ShijiaIndex.ToString()+"|0";
                      transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                  } else {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32]="8|"+ShijiaIndex.ToString()+"|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
              } else {
                  Mainload.Tip_Show.Add(new List<string> {"1", AllText.Text_TipShow[244][Mainload.SetData[4]]});//"已被人继承"
              }
            }
        }
    }
}
