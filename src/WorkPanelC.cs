/*
 * Shows one work event for a chosen worker as a popup and applies the player's answer. The caller
 * sets MemberClass, MemberIndex_Work and the '@'-separated WorkEventData before activating the
 * object. Each OnEnable then does four things: it splits the event, reads the worker's name, ID
 * and sex from the table picked by MemberClass, reads the related member from the table picked by
 * event field 2, and builds the matching picture, tip text and buttons. SureBT closes one-button
 * events. SelectA and SelectB answer the two-choice events 5 and 6 and then close through SureBT,
 * except when a purchase cannot be paid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class WorkPanelC : MonoBehaviour
{
    /// <summary>
    /// Picks the worker's table: 0 reads Mainload.Member_now with details in column 4, 1 reads
    /// Member_qu and 2 reads MenKe_Now, both with details in column 2. Any other value keeps the
    /// worker fields from the previous showing.
    /// </summary>
    public int MemberClass;
    /// <summary>
    /// Row of the worker in the table chosen by MemberClass.
    /// </summary>
    public int MemberIndex_Work;
    /// <summary>
    /// Split on '@' into fields: [0] event kind; [1] index passed to GetShijiaName and also the
    /// first index into the related-member tables; [2] "0" or "1", choosing Member_other or
    /// Member_Other_qu; [3] row of the related member; [4] a value shown in the texts of kinds 5
    /// and 6, which SelectB charges as coins for kind 5. It is read on every OnEnable, so it must
    /// be set before activation.
    /// </summary>
    public string WorkEventData;

    private string[] EventData;
    private string Sex_Worker;
    private string Name_Worker;
    private string MemberID_Worker;
    private string ShiJiaName_GuanLian;
    private string MemberID_GuanLian;
    private string MemberName_GuanLian;
    /// <summary>
    /// Prefab loaded once in Awake; kind 0 instantiates a fresh copy on each showing.
    /// </summary>
    private GameObject MemberIconShow;
    void Awake()
    {
        MemberIconShow = (GameObject)Resources.Load("PerLiHuiBig");
    }
    void Start()
    {
        // Start runs after the first OnEnable, so the first showing is built before these sizes
        // and the confirm label are applied. Listeners are added only here and stay attached
        // across deactivation.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);

        initSize();
        initData();
    }
    void OnEnable()
    {
        // Starting at zero scale lets the closing DOScale pop the panel in with an OutBack
        // overshoot over 0.3 s. Data must be resolved before the show step, which reads it.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        // SetData[4] is the column index used for every text table. Variant 0 gets 160-wide
        // buttons; every other variant gets 200, or 180 for the confirm button.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("SelectA").GetComponent<RectTransform>().sizeDelta = new Vector2(160, 30);
            transform.Find("SelectB").GetComponent<RectTransform>().sizeDelta = new Vector2(160, 30);
            transform.Find("SureBT").GetComponent<RectTransform>().sizeDelta = new Vector2(160, 30);
        }
        else
        {
            transform.Find("SelectA").GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30);
            transform.Find("SelectB").GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30);
            transform.Find("SureBT").GetComponent<RectTransform>().sizeDelta = new Vector2(180, 30);
        }
    }
    void initData()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[303][Mainload.SetData[4]];//确定
    }
    void OnEnableData()
    {
        EventData = WorkEventData.Split('@');
        //员工数据
        if (MemberClass == 0)
        {
            // The worker details are a '|'-separated string: part 0 is the name and part 4 the
            // sex. The sex later picks the picture child, such as "3_" + sex.
            Name_Worker = Mainload.Member_now[MemberIndex_Work][4].Split('|')[0];
            MemberID_Worker = Mainload.Member_now[MemberIndex_Work][0];
            Sex_Worker = Mainload.Member_now[MemberIndex_Work][4].Split('|')[4];
        }
        else if (MemberClass == 1)
        {
            Name_Worker = Mainload.Member_qu[MemberIndex_Work][2].Split('|')[0];
            MemberID_Worker = Mainload.Member_qu[MemberIndex_Work][0];
            Sex_Worker = Mainload.Member_qu[MemberIndex_Work][2].Split('|')[4];
        }
        else if (MemberClass == 2)
        {
            Name_Worker = Mainload.MenKe_Now[MemberIndex_Work][2].Split('|')[0];
            MemberID_Worker = Mainload.MenKe_Now[MemberIndex_Work][0];
            Sex_Worker = Mainload.MenKe_Now[MemberIndex_Work][2].Split('|')[4];
        }
        //关联数据
        ShiJiaName_GuanLian = FormulaData.GetShijiaName(int.Parse(EventData[1]), false);
        // A value other than "0" or "1" keeps the related name and ID from the previous showing.
        if (EventData[2] == "0")
        {
            MemberName_GuanLian = Mainload.Member_other[int.Parse(EventData[1])][int.Parse(EventData[3])][2].Split('|')[0];
            MemberID_GuanLian = Mainload.Member_other[int.Parse(EventData[1])][int.Parse(EventData[3])][0];
        }
        else if (EventData[2] == "1")
        {
            // Same layout as Member_other. For example, "0@2@1@5" reads row 5 of
            // Member_Other_qu[2], taking the name from part 0 of column 2 and the ID from column
            // 0.
            MemberName_GuanLian = Mainload.Member_Other_qu[int.Parse(EventData[1])][int.Parse(EventData[3])][2].Split('|')[0];
            MemberID_GuanLian = Mainload.Member_Other_qu[int.Parse(EventData[1])][int.Parse(EventData[3])][0];
        }
    }
    /// <summary>
    /// Each handled kind first hides every EventShow child. It then activates the child named for
    /// the kind, with "_" and the worker's sex added for kinds 2 to 8, and fills InfoTip from the
    /// current text variant. Last, it shows either the single confirm button or the SelectA/SelectB
    /// pair.
    /// </summary>
    void OnEnableShow()
    {
        //看病
        if (EventData[0] == "0")
        {
            for (int i = 0; i < transform.Find("EventShow").childCount; i++)
            {
                transform.Find("EventShow").GetChild(i).gameObject.SetActive(false);
            }           
            transform.Find("EventShow").Find("0").gameObject.SetActive(true);

            // Placeholders are replaced literally: "$" becomes the related clan name and "^" the
            // related member name. Green sets this kind apart from all the others, which are
            // tinted red.
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[558][Mainload.SetData[4]].Replace("$", ShiJiaName_GuanLian).Replace("^", MemberName_GuanLian);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().color = new Color(0, 1, 0);
            //清楚老图像
            for (int i = 0; i < transform.Find("EventShow").Find("0").childCount; i++)
            {
                Destroy(transform.Find("EventShow").Find("0").GetChild(i).gameObject);
            }

            // ShowID depends on which table holds the related member: 5 for Member_other, 11 for
            // Member_Other_qu. The clone's name carries the row from field 3.
            if (EventData[2] == "0")
            {
                GameObject MemberIconClone = Instantiate(MemberIconShow);
                MemberIconClone.name = EventData[3];
                MemberIconClone.transform.GetComponent<PerLiHuiBig>().ShowID = 5;
                MemberIconClone.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;
                // SetParent keeps the world pose by default, so scale and local position are reset
                // to put the icon at the container's origin at unit size.
                MemberIconClone.transform.SetParent(transform.Find("EventShow").Find("0"));
                MemberIconClone.transform.localScale = new Vector3(1, 1, 1);
                MemberIconClone.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (EventData[2] == "1")
            {
                GameObject MemberIconClone = Instantiate(MemberIconShow);
                MemberIconClone.name = EventData[3];
                MemberIconClone.transform.GetComponent<PerLiHuiBig>().ShowID = 11;
                MemberIconClone.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;
                MemberIconClone.transform.SetParent(transform.Find("EventShow").Find("0"));
                MemberIconClone.transform.localScale = new Vector3(1, 1, 1);
                MemberIconClone.transform.localPosition = new Vector3(0, 0, 0);
            }
            transform.Find("SureBT").gameObject.SetActive(true);
            transform.Find("SelectA").gameObject.SetActive(false);
            transform.Find("SelectB").gameObject.SetActive(false);
        }
        //乞讨
        else if (EventData[0] == "2")
        {
            for (int i = 0; i < transform.Find("EventShow").childCount; i++)
            {
                transform.Find("EventShow").GetChild(i).gameObject.SetActive(false);
            }
            // The child name must match the worker's sex string exactly. A missing child makes
            // Find return null, and the SetActive call then fails.
            transform.Find("EventShow").Find("2_" + Sex_Worker).gameObject.SetActive(true);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[559][Mainload.SetData[4]].Replace("@", Name_Worker);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().color = new Color(1, 0, 0);
            transform.Find("SureBT").gameObject.SetActive(true);
            transform.Find("SelectA").gameObject.SetActive(false);
            transform.Find("SelectB").gameObject.SetActive(false);
        }
        //投毒
        else if (EventData[0] == "3")
        {
            for (int i = 0; i < transform.Find("EventShow").childCount; i++)
            {
                transform.Find("EventShow").GetChild(i).gameObject.SetActive(false);
            }
            transform.Find("EventShow").Find("3_" + Sex_Worker).gameObject.SetActive(true);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[560][Mainload.SetData[4]].Replace("@", Name_Worker);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().color = new Color(1, 0, 0);
            transform.Find("SureBT").gameObject.SetActive(true);
            transform.Find("SelectA").gameObject.SetActive(false);
            transform.Find("SelectB").gameObject.SetActive(false);
        }
        //刺杀
        else if (EventData[0] == "4")
        {
            for (int i = 0; i < transform.Find("EventShow").childCount; i++)
            {
                transform.Find("EventShow").GetChild(i).gameObject.SetActive(false);
            }
            transform.Find("EventShow").Find("4_" + Sex_Worker).gameObject.SetActive(true);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[561][Mainload.SetData[4]].Replace("@", Name_Worker);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().color = new Color(1, 0, 0);
            transform.Find("SureBT").gameObject.SetActive(true);
            transform.Find("SelectA").gameObject.SetActive(false);
            transform.Find("SelectB").gameObject.SetActive(false);
        }
        //买人
        else if (EventData[0] == "5")
        {
            for (int i = 0; i < transform.Find("EventShow").childCount; i++)
            {
                transform.Find("EventShow").GetChild(i).gameObject.SetActive(false);
            }
            transform.Find("EventShow").Find("5_" + Sex_Worker).gameObject.SetActive(true);
            // Here "$" is field 4 rather than a clan name, while "@" is the worker name.
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[562][Mainload.SetData[4]].Replace("@", Name_Worker).Replace("$", EventData[4]);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().color = new Color(1, 0, 0);
            // Kinds 5 and 6 hide the confirm button, so the popup closes only through SelectA or
            // SelectB.
            transform.Find("SureBT").gameObject.SetActive(false);
            transform.Find("SelectA").gameObject.SetActive(true);
            transform.Find("SelectB").gameObject.SetActive(true);
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[564][Mainload.SetData[4]];//下次行动
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[565][Mainload.SetData[4]];//立即购买
        }
        //丑闻
        else if (EventData[0] == "6")
        {
            for (int i = 0; i < transform.Find("EventShow").childCount; i++)
            {
                transform.Find("EventShow").GetChild(i).gameObject.SetActive(false);
            }
            transform.Find("EventShow").Find("6_" + Sex_Worker).gameObject.SetActive(true);
            // Three placeholders: "@" becomes the worker, "$" the related clan and "^" the related
            // member.
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[563][Mainload.SetData[4]].Replace("@", Name_Worker).Replace("$", ShiJiaName_GuanLian).Replace("^", MemberName_GuanLian);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().color = new Color(1, 0, 0);
            transform.Find("SureBT").gameObject.SetActive(false);
            transform.Find("SelectA").gameObject.SetActive(true);
            transform.Find("SelectB").gameObject.SetActive(true);
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[344][Mainload.SetData[4]];//下次行动
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[566][Mainload.SetData[4]];//立即出手
        }
        //龟公觉醒
        else if (EventData[0] == "7")
        {
            for (int i = 0; i < transform.Find("EventShow").childCount; i++)
            {
                transform.Find("EventShow").GetChild(i).gameObject.SetActive(false);
            }
            transform.Find("EventShow").Find("7_" + Sex_Worker).gameObject.SetActive(true);
            // Kinds 7 and 8 take their text from Text_JiaoHuJinDu instead of Text_UIA.
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[457][Mainload.SetData[4]].Replace("@", Name_Worker);//叫@你来这里干啥。他已觉醒。
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().color = new Color(1, 0, 0);
            transform.Find("SureBT").gameObject.SetActive(true);
            transform.Find("SelectA").gameObject.SetActive(false);
            transform.Find("SelectB").gameObject.SetActive(false);
        }
        //龟公已退休
        else if (EventData[0] == "8")
        {
            for (int i = 0; i < transform.Find("EventShow").childCount; i++)
            {
                transform.Find("EventShow").GetChild(i).gameObject.SetActive(false);
            }
            transform.Find("EventShow").Find("8_" + Sex_Worker).gameObject.SetActive(true);
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[458][Mainload.SetData[4]].Replace("@", Name_Worker);//叫@你来这里干啥。他已归隐。
            transform.Find("InfoTip").Find("Text").GetComponent<Text>().color = new Color(1, 0, 0);
            transform.Find("SureBT").gameObject.SetActive(true);
            transform.Find("SelectA").gameObject.SetActive(false);
            transform.Find("SelectB").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// For kinds 5 and 6, appends a '|'-prefixed record to column 6 of Mainload.CityData_now,
    /// queues a tip and closes. Any other kind does nothing here.
    /// </summary>
    void SelectA()
    {
        //买人A
        if (EventData[0] == "5")
        {
            // FamilyData[0] is split on '|': part 0 gives the first index, and part 1 plus one
            // gives the second. For example, "3|4" appends to CityData_now[3][5][6]. The record
            // embeds both parts, field 4, the worker ID, field 1 and the related member ID.
            // Appending keeps the earlier records.
            Mainload.CityData_now[int.Parse(Mainload.FamilyData[0].Split('|')[0])][int.Parse(Mainload.FamilyData[0].Split('|')[1]) + 1][6] = Mainload.CityData_now[int.Parse(Mainload.FamilyData[0].Split('|')[0])][int.Parse(Mainload.FamilyData[0].Split('|')[1]) + 1][6] + "|L~36~5@1@1@" + Mainload.FamilyData[0].Split('|')[0] + "@" + Mainload.FamilyData[0].Split('|')[1] + "~1^" + EventData[4] + "^6^-1^" + MemberID_Worker + "^" + EventData[1] + "^" + MemberID_GuanLian;
            // Each Tip_Show entry is a flag string followed by a message.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[190][Mainload.SetData[4]] });
            SureBT();
        }
        //丑闻B
        else if (EventData[0] == "6")
        {

            Mainload.CityData_now[int.Parse(Mainload.FamilyData[0].Split('|')[0])][int.Parse(Mainload.FamilyData[0].Split('|')[1]) + 1][6] = Mainload.CityData_now[int.Parse(Mainload.FamilyData[0].Split('|')[0])][int.Parse(Mainload.FamilyData[0].Split('|')[1]) + 1][6] + "|L~67~5@1@1@" + Mainload.FamilyData[0].Split('|')[0] + "@" + Mainload.FamilyData[0].Split('|')[1] + "~1^" + EventData[4] + "^6^-1^" + MemberID_Worker + "^" + EventData[1] + "^" + MemberID_GuanLian;
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[191][Mainload.SetData[4]].Replace("@", Name_Worker) });
            SureBT();
        }
    }
    /// <summary>
    /// For kind 5, pays field 4 in coins when GetCoinsNum covers it. For example, 300 coins against
    /// a cost of 250 leaves 50 and closes the popup. With 200 coins, a tip is queued and the popup
    /// stays open for another choice.
    /// </summary>
    void SelectB()
    {
        //买人B
        if (EventData[0] == "5")
        {
            // Equal amounts pass, so spending down to exactly zero is allowed.
            if (FormulaData.GetCoinsNum() >= int.Parse(EventData[4]))
            {
                FormulaData.ChangeCoins(-int.Parse(EventData[4]));
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[192][Mainload.SetData[4]] });
                SureBT();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }
        //丑闻A
        else if (EventData[0] == "6")
        {
            // Only MemberClass 0 and 1 create the event; for class 2 the popup closes without one.
            // The event string reuses field 1, the related member ID and field 4.
            if (MemberClass == 0)
            {
                CreateMemberEvent.AddMemberEvent("67@" + EventData[1] + "@" + MemberID_GuanLian + "@" + EventData[4] + "@1@1@0", -1, MemberClass, MemberIndex_Work, int.Parse(EventData[1]), MemberID_GuanLian, false, true);
            }
            else if (MemberClass == 1)
            {
                CreateMemberEvent.AddMemberEvent("67@" + EventData[1] + "@" + MemberID_GuanLian + "@" + EventData[4] + "@1@1@0", -1, MemberClass, MemberIndex_Work, int.Parse(EventData[1]), MemberID_GuanLian, false, true);
            }
            SureBT();
        }

    }
    /// <summary>
    /// Shows the sibling PanelA, which must exist under the same parent. Deactivating this object
    /// means the next activation reruns OnEnable with fresh event data. The open flag is cleared
    /// last.
    /// </summary>
    void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
        Mainload.isWorkPanelOpen = false;
    }
}
