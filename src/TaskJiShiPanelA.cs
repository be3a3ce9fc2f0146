/*
 * Shows the first step of a jishi task: who is involved, the prompt and two buttons labelled from
 * the task's text entry. On each enable it parses Mainload.TaskJiShi_Click and looks up names in
 * the member list chosen by family index and member class. It then fills the texts and adds one
 * large portrait. SureBT passes control to sibling PanelB, handing over TaskID, or to PanelC,
 * depending on TaskID, and hides its own buttons. CancelBT only clears isTaskJiShiPanelOpen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TaskJiShiPanelA : MonoBehaviour
{
    private int ShijiaIndex_A;
    private int MemberIndex_A;
    private int MemberClass_A;
    private string MemberName_A;

    private int MemberIndex_B;
    private string MemberName_B;
    private int TaskID;

    /// <summary>
    /// Prefab loaded once in Awake and instantiated on every opening.
    /// </summary>
    private GameObject PerLiHuiA;

    private int ShowClass;//0血脉列表，1出使，2号令，3属下，4，直系叛军,5,叛军，6，奈雅树，7，各地安全，8，企划列表,9待命血脉列表，10主角，11出使图片，12,女王
    void Awake()
    {
        PerLiHuiA = (GameObject)Resources.Load("PerLiHuiBig");
    }
    void Start()
    {
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initSize();
    }

    private void OnEnable()
    {
        transform.localPosition = new Vector3(0, -500, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
        }
    }
    private void OnEnableData()
    {
        // TaskJiShi_Click is "A|B". A holds '@'-separated family index, member class, member index
        // and task id; B is the second member's index. For example, "3@0@5@1|2" gives family 3,
        // class 0, member 5, task 1 and member B 2.
        ShijiaIndex_A = int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[0]);
        MemberClass_A = int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[1]);
        MemberIndex_A = int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[2]);
        TaskID = int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[3]);

        MemberIndex_B = int.Parse(Mainload.TaskJiShi_Click.Split('|')[1]);

        if (ShijiaIndex_A == -1)//自己
        {
            // The player's own members keep their name in column 4 of Member_now and in column 2
            // of the other lists. Each family and class pair also sets ShowClass for the portrait.
            if (MemberClass_A == 0)
            {
                MemberName_A = Mainload.Member_now[MemberIndex_A][4].Split('|')[0];
                ShowClass = 0;
            }
            else if (MemberClass_A == 1)
            {
                MemberName_A = Mainload.Member_qu[MemberIndex_A][2].Split('|')[0];
                ShowClass = 3;
            }
        }
        else if (ShijiaIndex_A == -2)//王族
        {
            if (MemberClass_A == 0)
            {
                MemberName_A = Mainload.Member_King[MemberIndex_A][2].Split('|')[0];
                ShowClass = 12;
            }
            else if (MemberClass_A == 1)
            {
                MemberName_A = Mainload.Member_King_qu[MemberIndex_A][2].Split('|')[0];
                ShowClass = 1;
            }
        }
        else if (ShijiaIndex_A >= 0)//家族
        {
            if (MemberClass_A == 0)
            {
                MemberName_A = Mainload.Member_other[ShijiaIndex_A][MemberIndex_A][2].Split('|')[0];
                ShowClass = 5;
            }
            else if (MemberClass_A == 1)
            {
                MemberName_A = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex_A][2].Split('|')[0];
                ShowClass = 11;
            }
        }

        // MemberName_B stays "null" when B is negative or no lookup applies. Task 8 always reads B
        // from the player's own Member_now, whatever ShijiaIndex_A is.
        MemberName_B = "null";
        if (MemberIndex_B >= 0)
        {
            if (TaskID == 0 || TaskID == 1 || TaskID == 2)
            {
                if (ShijiaIndex_A == -2)
                {
                    MemberName_B = Mainload.Member_King[MemberIndex_B][2].Split('|')[0];
                }
                else if (ShijiaIndex_A >= 0)
                {
                    MemberName_B = Mainload.Member_other[ShijiaIndex_A][MemberIndex_B][2].Split('|')[0];

                }
            }
            else if (TaskID == 8)
            {
                MemberName_B = Mainload.Member_now[MemberIndex_B][4].Split('|')[0];
            }
        }
    }
    void OnEnableShow()
    {
        // "@ ($)" becomes the member name followed by the family name in brackets.
        transform.Find("Name").GetComponent<Text>().text = "@ ($)".Replace("@", MemberName_A).Replace("$", FormulaData.GetShijiaName(ShijiaIndex_A));
        if (TaskID == 0 || TaskID == 1)
        {
            // Tasks 0 and 1 read member B's stats from Member_other, so they need ShijiaIndex_A >=
            // 0 and MemberIndex_B >= 0. Columns 4 to 7 and 19 are rounded to whole numbers with
            // "f0".
            string A_HP = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex_B][4]).ToString("f0");
            string A_TR = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex_B][5]).ToString("f0");
            string A_PW = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex_B][6]).ToString("f0");
            string A_SP = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex_B][7]).ToString("f0");
            string A_LY = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex_B][19]).ToString("f0");

            // The stat template fills @, $, ~, ^ and * in turn. The task prompt below then puts
            // member B's name in place of '~'.
            string temp = AllText.Text_UIA[1225][Mainload.SetData[4]].Replace("@", A_HP).Replace("$", A_TR).Replace("~", A_PW).Replace("^", A_SP).Replace("*", A_LY);
            transform.Find("Info").GetComponent<Text>().text = temp + "\n" + AllText.Text_AllShijiaEvent_City[TaskID][Mainload.SetData[4]].Split('|')[0].Replace("~", MemberName_B);
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_City[TaskID][Mainload.SetData[4]].Split('|')[0].Replace("~", MemberName_B);
        }

        // The task's text entry is '|'-separated into the prompt, the sure label and the cancel
        // label.
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_City[TaskID][Mainload.SetData[4]].Split('|')[1];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_City[TaskID][Mainload.SetData[4]].Split('|')[2];
        transform.Find("CancelBT").gameObject.SetActive(true);
        transform.Find("SureBT").gameObject.SetActive(true);
        // Old portraits are destroyed first so that reopening does not stack them.
        for (int i = 0; i < transform.Find("MemShow").childCount; i++)
        {
            Destroy(transform.Find("MemShow").GetChild(i).gameObject);
        }
        // The portrait is named after member A's index and configured before it is parented, then
        // scaled 1.5x and centred.
        GameObject IndexName = Instantiate(PerLiHuiA);
        IndexName.name = MemberIndex_A.ToString();
        IndexName.transform.GetComponent<PerLiHuiBig>().ShijiaIndex = ShijiaIndex_A;
        IndexName.transform.GetComponent<PerLiHuiBig>().ShowID = ShowClass;
        IndexName.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        IndexName.transform.SetParent(transform.Find("MemShow"));
        IndexName.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        IndexName.transform.localPosition = new Vector3(0, 0, 0);
    }
    void SureBT()
    {
        if (TaskID == 0 || TaskID == 1)//出使交谈,出使灌酒
        {
            // TaskID is assigned before SetActive(true), so it is already set when PanelB's
            // OnEnable runs.
            transform.parent.Find("PanelB").GetComponent<TaskJiShiPanelB>().TaskID = TaskID;
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            // The buttons are hidden so the next step can't start twice. Any task id not listed
            // here leaves the panel as it is.
            transform.Find("CancelBT").gameObject.SetActive(false);
            transform.Find("SureBT").gameObject.SetActive(false);
        }
        else if (TaskID == 4 || TaskID == 5)//出使说服
        {
            transform.parent.Find("PanelB").GetComponent<TaskJiShiPanelB>().TaskID = TaskID;
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            transform.Find("CancelBT").gameObject.SetActive(false);
            transform.Find("SureBT").gameObject.SetActive(false);
        }
        else if (TaskID == 2 || TaskID == 3)//言论,嚣叫
        {
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            transform.Find("CancelBT").gameObject.SetActive(false);
            transform.Find("SureBT").gameObject.SetActive(false);
        }

    }
    void CancelBT()
    {
        // Cancel only clears the open flag; nothing is reset here.
        Mainload.isTaskJiShiPanelOpen = false;
    }
}
