/*
 * Plays a timed work-result sequence each time the panel is enabled. It pops the panel in with a
 * scale tween, reads the clicked job record from Mainload.Workdata_Click, and reads the worker's
 * name and sex from one of three rosters. Fields filled in OnEnableData are then used by the
 * Invoke-chained AddText (0.5 s), ReSult (1 s) and EventShow (1.5 s). MemberClass and
 * MemberIndex_Work are read during OnEnable, so they must be set before the panel is activated.
 * With no event the panel hands back to sibling PanelA; otherwise it passes the event to sibling
 * PanelC.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class WorkPanelB : MonoBehaviour {
    /// <summary>
    /// Selects the roster: 0 reads Mainload.Member_now, 1 Member_qu, 2 MenKe_Now; MemberIndex_Work
    /// is the row within that list.
    /// </summary>
    public int MemberClass;
    public int MemberIndex_Work;

    /// <summary>
    /// Reset to 0 on each enable and advanced by AddText; every ShowText entry holds one string, so
    /// only index 0 is ever read.
    /// </summary>
    int showIndex;

    /// <summary>
    /// Intro lines indexed by WorkID 0 to 8, matching the nine branches of ReSult.
    /// </summary>
    List<List<string>> ShowText;

    /// <summary>
    /// The literal string "null", not a null reference, means no event and sends EventShow back to
    /// PanelA.
    /// </summary>
    string WorkEventData;

    int WorkID;
    int Coins;
    string NeedID;
    int NeedNum;
    int TiliCost;
    int SafeNum;

    string Sex_Worker;
    string Name_Worker;

    /// <summary>
    /// Unity calls Start after the first OnEnable, so ShowText is still unbuilt when OnEnableShow
    /// first runs; this works only because AddText is delayed by Invoke.
    /// </summary>
    void Start () {
        initSize();
        initData();
    }

    void OnEnable () {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        // OutBack with overshoot 1 makes the panel grow slightly past full size before settling,
        // over 0.3 seconds.
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize () {
        // Mainload.SetData[4] is also the column index into the text table in initData; value 0
        // gives 450-wide tip boxes, any other value 460.
        if (Mainload.SetData[4] == 0) {
            transform.Find("TipA").GetComponent<RectTransform>().sizeDelta = new Vector2(450, 30);
            transform.Find("TipB").GetComponent<RectTransform>().sizeDelta = new Vector2(450, 30);
        } else {
            transform.Find("TipA").GetComponent<RectTransform>().sizeDelta = new Vector2(460, 30);
            transform.Find("TipB").GetComponent<RectTransform>().sizeDelta = new Vector2(460, 30);
        }
    }

    void initData () {
        ShowText = new List<List<string>> {
            new List<string> { AllText.Text_JiaoHuJinDu[60][Mainload.SetData[4]] },
            new List<string> { AllText.Text_JiaoHuJinDu[61][Mainload.SetData[4]] },
            new List<string> { AllText.Text_JiaoHuJinDu[62][Mainload.SetData[4]] },
            new List<string> { AllText.Text_JiaoHuJinDu[63][Mainload.SetData[4]] },
            new List<string> { AllText.Text_JiaoHuJinDu[64][Mainload.SetData[4]] },
            new List<string> { AllText.Text_JiaoHuJinDu[452][Mainload.SetData[4]] },
            new List<string> { AllText.Text_JiaoHuJinDu[454][Mainload.SetData[4]] },
            new List<string> { AllText.Text_JiaoHuJinDu[462][Mainload.SetData[4]] },
            new List<string> { AllText.Text_JiaoHuJinDu[464][Mainload.SetData[4]] },
            };
    }


    void OnEnableData () {
        // Workdata_Click is a '|'-separated record: field 0 is the job id, 1 coins, 2 a need entry
        // split on '@', 3 SafeNum, and 4 is copied to Mainload.FinishworkShiliID. For example,
        // "3|50|7@2|1|x" gives WorkID 3, Coins 50, NeedNum 2 and SafeNum 1.
        WorkID = int.Parse(Mainload.Workdata_Click.Split('|')[0]);
        Coins = int.Parse(Mainload.Workdata_Click.Split('|')[1]);
        NeedID = Mainload.Workdata_Click.Split('|')[2].Split('|')[0];
        NeedNum = int.Parse(Mainload.Workdata_Click.Split('|')[2].Split('@')[1]);
        SafeNum = int.Parse(Mainload.Workdata_Click.Split('|')[3]);
        Mainload.FinishworkShiliID = Mainload.Workdata_Click.Split('|')[4];

        // Name_Worker stays "null" if MemberClass is not 0, 1 or 2. In the roster entry, field 0
        // is the name and field 4 the sex; that entry sits in column 4 for Member_now but in
        // column 2 for the other two lists.
        Name_Worker = "null";
        if (MemberClass == 0) {
            Name_Worker = Mainload.Member_now[MemberIndex_Work][4].Split('|')[0];
            Sex_Worker = Mainload.Member_now[MemberIndex_Work][4].Split('|')[4];
        } else if (MemberClass == 1) {
            Name_Worker = Mainload.Member_qu[MemberIndex_Work][2].Split('|')[0];
            Sex_Worker = Mainload.Member_qu[MemberIndex_Work][2].Split('|')[4];
        } else if (MemberClass == 2) {
            Name_Worker = Mainload.MenKe_Now[MemberIndex_Work][2].Split('|')[0];
            Sex_Worker = Mainload.MenKe_Now[MemberIndex_Work][2].Split('|')[4];
        }

        // Reset so that a result from an earlier enable cannot carry into this run before ReSult
        // overwrites it.
        WorkEventData = "null";
    }

    void OnEnableShow () {
        // 处理图片可见性
        for(int i = 0; i < transform.Find("IconShow").childCount; i++) {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        // Only the icon named WorkID_Sex stays visible; for example, WorkID 2 with sex "1" shows
        // child "2_1". Find returns null if no such child exists, and this line then throws.
        transform.Find("IconShow").Find(WorkID+"_"+Sex_Worker).gameObject.SetActive(true);
        // 处理面板可见性
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);

        // 处理显示内容
        showIndex = 0;
        // Invoke takes method names as strings, so renaming AddText, ReSult or EventShow breaks
        // these calls at runtime with no compile error.
        Invoke("AddText", 0.5f);
        Invoke("ReSult", 1f);
    }

    void AddText () {
        transform.Find("TipA").gameObject.SetActive(true);
        // '@' in the template is a placeholder that is replaced by the worker's name.
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = ShowText[WorkID][showIndex].Replace("@", Name_Worker);
        showIndex++;
    }

    void ReSult () {
        // Every branch does the same thing: the job-specific FormuAct call receives the full
        // record and returns "event|text". Field 0 goes to WorkEventData, field 1 is shown in
        // TipB, and EventShow follows 0.5 s later. A WorkID outside 0 to 8 matches no branch, so
        // EventShow never runs and the panel stays open.
        if (WorkID == 0) {
            string[] data = FormuAct.KuGong_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        } else if (WorkID == 1) {
            string[] data = FormuAct.XieXin_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        } else if (WorkID == 2) {
            string[] data = FormuAct.YaBiao_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        } else if (WorkID == 3) {
            string[] data = FormuAct.ZhangFang_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        } else if (WorkID == 4) {
            string[] data = FormuAct.MaiYi_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        } else if (WorkID == 5) {
            string[] data = FormuAct.XieHuaBen_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        } else if (WorkID == 6) {
            string[] data = FormuAct.JiNaDaoFei_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        } else if (WorkID == 7) {
            string[] data = FormuAct.JieTouMaiYi_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        } else if (WorkID == 8) {
            string[] data = FormuAct.XieSuZhuang_Work(MemberClass, MemberIndex_Work, Mainload.Workdata_Click).Split('|');
            WorkEventData = data[0];

            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").Find("Text").GetComponent<Text>().text = data[1];
            Invoke("EventShow", 0.5f);
        }
    }

    void EventShow () {
        // With no event, TaskOrder_AddNum is called with 0 for WorkID 1 and with 1 for every other
        // job. Control then returns to PanelA and the open-panel flag is cleared.
        if (WorkEventData == "null") {
            // 无事件
            if (WorkID == 1) {
                FormulaData.TaskOrder_AddNum(0, 1);
            } else {
                FormulaData.TaskOrder_AddNum(1, 1);
            }
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            Mainload.isWorkPanelOpen = false;
        } else {
            // 有事件
            transform.parent.Find("PanelC").GetComponent<WorkPanelC>().MemberClass = MemberClass;
            transform.parent.Find("PanelC").GetComponent<WorkPanelC>().MemberIndex_Work = MemberIndex_Work;
            transform.parent.Find("PanelC").GetComponent<WorkPanelC>().WorkEventData = WorkEventData;

            transform.parent.Find("PanelC").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
