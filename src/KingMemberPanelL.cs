/*
 * Shows a pick list of royal members for a marriage and records the match chosen. Each time the
 * panel is enabled, it rebuilds one button per member who is at least the adult age and whose sex
 * differs from the one held by the sibling PanelK. SelectBT sends the stored family index and
 * member ID to PanelK, runs the marriage through FormulaData.MemberMarry_act and hides the panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KingMemberPanelL : MonoBehaviour {

    public int ShijiaIndex;
    public string MemberID;

    /// <summary>
    /// Button prefab loaded once in Awake and cloned for every listed member.
    /// </summary>
    private GameObject PerMemberA;
	// Use this for initialization
	void Awake () {
        // Awake runs before the first OnEnable, so the prefab is loaded before OnEnableShow clones
        // it.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start () {
        //加载按钮
        transform.Find("CloseBT").GetComponent<Button> ().onClick.AddListener (CloseBT);
        //初始显示
        InitShow();
    }

    private void OnEnable()
    {
        //开启处理
        OnEnableShow();
    }

    void InitShow () {
        // The second index picks the text variant for the setting held in Mainload.SetData[4], as
        // in every AllText lookup here.
        transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA[1521][Mainload.SetData[4]];
    }

    void OnEnableShow () {
        //消灭所有成员按钮
        for (int t = 0; t < transform.Find ("AllMember").Find ("Viewport").Find ("Content").childCount; t++) {
            // Destroy only takes effect at the end of the frame, so childCount stays the same
            // during this loop and every old button is reached.
            Destroy (transform.Find ("AllMember").Find ("Viewport").Find ("Content").GetChild (t).gameObject);
        }
        int AddNum = 0;
        //生成在宫内成员的婚嫁按钮
        for (int i = 0; i < Mainload.Member_King.Count; i++) {
            //已成年且与对方性别不同
            if (int.Parse (Mainload.Member_King[i][3]) >= Mainload.OldFenjie[1] && Mainload.Member_King[i][2].Split('|')[4] != transform.parent.Find("PanelK").GetComponent<KingMemberPanelK>().SexID) {
                GameObject Per = Instantiate (PerMemberA);
                Per.name = i.ToString();
                Per.transform.GetComponent<PerMemberBT>().ShowId = 162;
                Per.transform.SetParent(transform.Find ("AllMember").Find ("Viewport").Find ("Content"));
                Per.transform.localScale = new Vector3 (1, 1, 1);
                // Four buttons per row, with index AddNum: for AddNum 5 the column is 5 % 4 = 1,
                // giving x = 52 + 92 = 144, and the row is floor(5/4) = 1, giving y = -60 - 115 =
                // -175.
                Per.transform.localPosition = new Vector3 (52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt (AddNum / 4f), 0);
                AddNum++;
            }
        }
        // Content height grows with the number of rows: 5 buttons make ceil(5/4) = 2 rows, so 60 +
        // 115 * 2 = 290.
        transform.Find ("AllMember").Find ("Viewport").Find ("Content").GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 60 + 115 * (Mathf.CeilToInt (AddNum/4f)));
    }
    //按钮选中
    public void SelectBT(int MemberIndex) {
        //选中按钮
        KingMemberPanelK kMP = transform.parent.Find ("PanelK").GetComponent<KingMemberPanelK> ();
        List<string> ls = new List<string> {ShijiaIndex.ToString(),MemberID};

        kMP.NewShow (ls);
        // The member's position in the family is looked up from MemberID, and the marriage call
        // runs after PanelK has been handed the same family index and ID.
        FormulaData.MemberMarry_act(-2,MemberIndex,ShijiaIndex,FormulaData.Get_Memberindex(ShijiaIndex, 0, MemberID),0, FormulaData.GetShenfen_KingQuQin(MemberIndex, true), 1000000, false);
        gameObject.SetActive(false);
    }
    //关闭
    void CloseBT() {
        gameObject.SetActive(false);
    }
}
