/*
 * Lists the members whose first field matches an ID in ChildData as a grid of buttons, rebuilt on
 * every enabling, and remembers their Member_now indices. Picking one writes JueWeiID into that
 * member, runs FormuAct.JueWeiChengXi_Event with the whole candidate list, and hands ZhiZeData,
 * the member index and JueWeiID on to PanelB. Giving up either ends the event or passes ZhiZeData
 * to PanelD. ChildData, ZhiZeData and JueWeiID must be set before the panel is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 事件-处理，面板C，觉醒抉择
/// </summary>
public class Event_2_PanelC : MonoBehaviour {
    /// <summary>
    /// 政策数据，用于缓存
    /// </summary>
    [HideInInspector]
    public string ZhiZeData;
    /// <summary>
    /// 政策子事件，数据
    /// </summary>
    [HideInInspector]
    public string[] ChildData;
    /// <summary>
    /// 觉醒ID
    /// </summary>
    [HideInInspector]
    public string JueWeiID;

    private GameObject PerMemberA;
    private List<int> MemberIndex_CanChengXi;

    void Awake() {
        // Loaded in Awake so the prefab exists before the first OnEnable builds buttons from it.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start() {
        transform.Find("GiveUpBT").GetComponent<Button>().onClick.AddListener(GiveUpBT);
        initShow();
    }

    void OnEnable() {
        OnEnableShow();
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    void initShow() {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[360][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1468][Mainload.SetData[4]];
        transform.Find("GiveUpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1469][Mainload.SetData[4]];
    }

    void OnEnableShow() {
        //清空数据
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++) {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int index = 0;
        MemberIndex_CanChengXi = new List<int>();
        for (int i = 0; i < ChildData.Length; i++) {
            for (int j = 0; j < Mainload.Member_now.Count; j++) {
                if (ChildData[i] == Mainload.Member_now[j][0]) {
                    MemberIndex_CanChengXi.Add(j);
                    //显示
                    GameObject a = Instantiate(PerMemberA);
                    a.name = j.ToString();
                    a.transform.GetComponent<PerMemberBT>().ShowId = 154;
                    a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    a.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Four columns 94 apart and rows 115 apart: the sixth button (index 5) lands
                    // at x 50 + 94 = 144, y -60 - 115 = -175.
                    a.transform.localPosition = new Vector3(50 + 94 * (index % 4), -60 - 115 * Mathf.FloorToInt(index / 4f), 0f);
                    index += 1;
                    // Stops at the first member with this ID, so each ChildData entry adds at most
                    // one button.
                    break;
                }
            }
        }
        // Height fits the rows used: 6 buttons give ceil(6/4) = 2 rows, so 60 + 230 = 290.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(index / 4f));
    }

    /// <summary>
    /// 按钮，选择成员
    /// </summary>
    /// <param name="MemberIndex"></param>
    public void SelectBT(int MemberIndex) {
        //改变觉醒
        Mainload.Member_now[MemberIndex][14] = JueWeiID;
        // The member's field 14 is written before this call, and the call receives the whole
        // candidate list, not only the chosen index.
        FormuAct.JueWeiChengXi_Event(MemberIndex, MemberIndex_CanChengXi);

        // PanelB's fields are filled before SetActive(true), since activation runs any OnEnable on
        // it at once.
        transform.parent.Find("PanelB").GetComponent<Event_2_PanelB>().ZhiZeData = ZhiZeData;
        transform.parent.Find("PanelB").GetComponent<Event_2_PanelB>().ChildIndex = MemberIndex;
        transform.parent.Find("PanelB").GetComponent<Event_2_PanelB>().JueWeiID = JueWeiID;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void GiveUpBT() {
        //判断政策类型
        if (ZhiZeData == "-1|0|0") {
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
        } else {
            transform.parent.Find("PanelD").GetComponent<Event_6_PanelD>().ZhiZeData = ZhiZeData;
            transform.parent.Find("PanelD").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
}
