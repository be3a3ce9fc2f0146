/*
 * Plays out the chosen member's attempt at the task set in TaskID. Each enable picks three
 * progress lines for the task, reads the member's name and sex value from Member_now or Member_qu
 * as MemberClass says, and shows the icon named after both. Timed Invoke calls then reveal the
 * lines half a second apart, fetch and show the outcome from FormuAct at 1.5 seconds and show the
 * confirm button at 2 seconds. PanelB sets TaskID, MemberClass and memberIndex before activating
 * this panel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskJiShiPanelF : MonoBehaviour
{
    public int TaskID;
    public int MemberClass;
    public int memberIndex;
    /// <summary>
    /// Three progress texts for the task; '@' in each is replaced by the member's name when shown.
    /// </summary>
    private List<string> AllTipText;
    /// <summary>
    /// Which of TipA, TipB and TipC the next TipTextShow call fills.
    /// </summary>
    private int TipShowIndex;
    private string MemberName_CanYu;
    private string sexID_CanYu;

    // Use this for initialization
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        // Only TaskIDs 0, 1, 4 and 5 set the texts.
        if (TaskID == 0) { AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[24][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[26][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[27][Mainload.SetData[4]] }; } //比武召亲
        else if (TaskID == 1) { AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[25][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[26][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[28][Mainload.SetData[4]] }; } //比闻召亲
        else if (TaskID == 4) { AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[447][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[448][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[449][Mainload.SetData[4]] }; } //代写诗词
        else if (TaskID == 5) { AllTipText = new List<string>() { AllText.Text_JiaoHuJinDu[459][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[460][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[461][Mainload.SetData[4]] }; } //探赏古物
        TipShowIndex = 0;
        // MemberClass 0 reads field 4 of Member_now and 1 reads field 2 of Member_qu; in both, '|'
        // part 0 is the name and part 4 the sex value.
        if (MemberClass == 0)
        {
            sexID_CanYu = Mainload.Member_now[memberIndex][4].Split('|')[4];
            MemberName_CanYu = Mainload.Member_now[memberIndex][4].Split('|')[0];
        }
        else if (MemberClass == 1)
        {
            sexID_CanYu = Mainload.Member_qu[memberIndex][2].Split('|')[4];
            MemberName_CanYu = Mainload.Member_qu[memberIndex][2].Split('|')[0];
        }
    }

    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("ShowIcon").childCount; i++) { transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false); }
        // For TaskID 4 and sex value "1" this shows the child named "4_1".
        transform.Find("ShowIcon").Find(TaskID + "_" + sexID_CanYu).gameObject.SetActive(true);
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // Schedules the sequence: lines at 0, 0.5 and 1 second, outcome at 1.5 and the button at
        // 2.
        Invoke("TipTextShow", 0);
        Invoke("TipTextShow", 0.5f);
        Invoke("TipTextShow", 1f);
        Invoke("ResultShow", 1.5f);
        Invoke("ShowBT", 2);
    }

    void TipTextShow()
    {
        if (TipShowIndex == 0) { transform.Find("TipA").gameObject.SetActive(true); transform.Find("TipA").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace("@", MemberName_CanYu); }
        else if (TipShowIndex == 1) { transform.Find("TipB").gameObject.SetActive(true); transform.Find("TipB").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace("@", MemberName_CanYu); }
        else if (TipShowIndex == 2) { transform.Find("TipC").gameObject.SetActive(true); transform.Find("TipC").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace("@", MemberName_CanYu); }
        // Each call advances the index, so the three scheduled calls fill TipA, TipB and TipC in
        // order.
        TipShowIndex += 1;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        if (TaskID == 0) //比武
        {
            // The outcome is fetched only here, 1.5 seconds after enabling, and the text the
            // FormuAct method returns is shown in TipD.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bi_Wu_Zhao_Qin_Task(Mainload.TaskJiShi_Click, memberIndex);
        }
        else if (TaskID == 1) //比闻
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Bi_Wen_Zhao_Qin_Task(Mainload.TaskJiShi_Click, memberIndex);
        }
        else if (TaskID == 4) //代写诗词
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Dai_Xie_Shi_Ci(Mainload.TaskJiShi_Click, MemberClass, memberIndex);
        }
        else if (TaskID == 5) //探赏古物
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tan_Shang_Gu_Event(int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[0]), int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[1]), int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[2]), MemberClass, memberIndex);
        }
        TipShowIndex = 0;
    }

    void ShowBT()
    {
        // SureBT appears only after the outcome line, so the panel cannot be closed before the
        // result shows.
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        Mainload.isTaskJiShiPanelOpen = false;
        gameObject.SetActive(false);
    }
}
