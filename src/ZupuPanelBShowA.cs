/*
 * Shows and edits the clicked member's reading record, kept in Member_now[MemberIndex_click][19]
 * as "mode@progress@rest", optionally followed by "~" and a "|" list of entries. Enabling the
 * panel parses the record into BookReadData, sets the auto-mode toggle and dropdown from the mode,
 * and rebuilds a four-column grid with one prefab per list entry. Toggle and dropdown changes
 * rewrite field 0 of the record and store it back through UpdateShuJiData. AddBT opens the sibling
 * PanelD with ShowID 0 only when isFinishAll allows it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//宗族面板B属性-展示属性界面A

public class ZupuPanelBShowA : MonoBehaviour
{
    /// <summary>
    /// Set when OnEnableShow changes the toggle from code; the next AutoRead_OC call then only
    /// clears it and skips its data changes.
    /// </summary>
    bool OpenUpdate;
    /// <summary>
    /// Element 0 is "mode@progress@rest"; element 1, if present, is the "|" list of entries.
    /// </summary>
    string[] BookReadData;
    GameObject PerBookStudyA;
    /// <summary>
    /// Stays true when there is no list segment or when progress has reached 100. For example,
    /// "1@45@x~3|7" gives false and "1@100@x~3|7" gives true.
    /// </summary>
    bool isFinishAll;
    void Awake()
    {
        PerBookStudyA = (GameObject)Resources.Load("PerBookStudy");

        initData();
    }

    private void Start()
    {
        transform.Find("AddBT").GetComponent<Button>().onClick.AddListener(AddBT);

        InitShow();
        initSize();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initData()
    {
        // Dropdown option i holds AllBookClass[i], so dropdown value v stands for mode v+1.
        for (int i = 0; i < AllText.AllBookClass.Count; i++)
        {
            Dropdown.OptionData aa = new Dropdown.OptionData();
            aa.text = AllText.AllBookClass[i][Mainload.SetData[4]];
            transform.Find("SelectClass").GetComponent<Dropdown>().options.Add(aa);
        }
    }
    private void InitShow()
    {
        transform.Find("AddBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[131][Mainload.SetData[4]];
        transform.Find("AutoMode").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1214][Mainload.SetData[4]];
    }
    void initSize()
    {
        // Language column 0 gets a larger tip font and a different toggle offset than the other
        // columns.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("AutoMode").Find("Tip").GetComponent<Text>().fontSize = 18;
            transform.Find("AutoMode").Find("Toggle").localPosition = new Vector3(180, 0, 0);
        }
        else
        {
            transform.Find("AutoMode").Find("Tip").GetComponent<Text>().fontSize = 16;
            transform.Find("AutoMode").Find("Toggle").localPosition = new Vector3(200, 0, 0);
        }
    }
    void OnEnableData()
    {
        OpenUpdate= true;
        BookReadData = Mainload.Member_now[Mainload.MemberIndex_click][19].Split('~');
        isFinishAll = true;    //是否所有书都读完了
        // Field 1 of element 0 must parse as an int, and element 0 needs at least two "@" fields,
        // or this throws.
        if (int.Parse(BookReadData[0].Split('@')[1]) < 100 && BookReadData.Length > 1)
        {
            isFinishAll= false;
        }
    }

    void OnEnableShow()
    {
        // Mode "0" means auto-read is off; any other mode is the selected dropdown option plus
        // one.
        if (BookReadData[0].Split('@')[0] == "0")
        {
            // If the toggle already holds the target value, no change happens, so OpenUpdate is
            // cleared here to avoid swallowing a later genuine toggle.
            if (!transform.Find("AutoMode").Find("Toggle").GetComponent<Toggle>().isOn)
            {
                OpenUpdate = false;
            }
            transform.Find("AutoMode").Find("Toggle").GetComponent<Toggle>().isOn = false;

            transform.Find("AddBT").gameObject.SetActive(true);
            transform.Find("SelectClass").gameObject.SetActive(false);
        }
        else
        {
            if (transform.Find("AutoMode").Find("Toggle").GetComponent<Toggle>().isOn)
            {
                OpenUpdate = false;
            }
            transform.Find("AutoMode").Find("Toggle").GetComponent<Toggle>().isOn = true;

            transform.Find("AddBT").gameObject.SetActive(false);
            transform.Find("SelectClass").gameObject.SetActive(true);
            // Mode 3, for example, selects dropdown index 2, matching ReadClassSelect's value+1.
            transform.Find("SelectClass").GetComponent<Dropdown>().value = int.Parse(BookReadData[0].Split('@')[0]) - 1;
        }
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[735][Mainload.SetData[4]];

        for (int i = 0; i < transform.Find("AllBook").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount and the indices stay
            // stable during this loop.
            Destroy(transform.Find("AllBook").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        if (BookReadData.Length > 1)
        {
            // Height is 50 plus 100 per row of four. For example, 6 entries make 2 rows, giving
            // 250.
            transform.Find("AllBook").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 100 * (Mathf.CeilToInt(BookReadData[1].Split('|').Length / 4f)));
            for (int i = 0; i < BookReadData[1].Split('|').Length; i++)
            {
                // Every entry before the last is shown at 100; only the last entry takes the
                // progress from element 0.
                string s = "100";
                if (i == BookReadData[1].Split('|').Length - 1)
                {
                    s = BookReadData[0].Split('@')[1];
                }

                GameObject aa = GameObject.Instantiate(PerBookStudyA);
                // The instance name carries the entry and its progress as "entry@progress".
                aa.name = BookReadData[1].Split('|')[i] + "@" + s;
                aa.transform.SetParent(transform.Find("AllBook").Find("Viewport").Find("Content"));
                aa.transform.localScale = new Vector3(1, 1, 1);
                // Column is i % 4 and row is i / 4. For example, i = 5 gives column 1 and row 1,
                // placed at (143, -150).
                aa.transform.localPosition = new Vector3(50 + 93 * (i % 4), -50 - 100 * Mathf.FloorToInt(i / 4f), 0);

            }
        }
    }

    

    public void AutoRead_OC()
    {
        if (OpenUpdate)
        {
            OpenUpdate= false;
        }
        else
        {
            // Switching off sets the mode to "0" and keeps the progress and rest fields unchanged.
            if (!transform.Find("AutoMode").Find("Toggle").GetComponent<Toggle>().isOn)
            {
                BookReadData[0] = "0" + "@" + BookReadData[0].Split('@')[1] + "@" + BookReadData[0].Split('@')[2];

                UpdateShuJiData();

                transform.Find("AddBT").gameObject.SetActive(true);
                transform.Find("SelectClass").gameObject.SetActive(false);
            }
            else
            {
                // The first "|" part of member column 3 indexes CangShuGeData_Now; auto mode is
                // allowed only if that entry is non-empty.
                int JiaoBook = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][3].Split('|')[0]);
                if (Mainload.CangShuGeData_Now[JiaoBook].Count > 0)
                {
                    BookReadData[0] = "1" + "@" + BookReadData[0].Split('@')[1] + "@" + BookReadData[0].Split('@')[2];

                    UpdateShuJiData();

                    transform.Find("AddBT").gameObject.SetActive(false);
                    // Auto mode starts at mode "1", so the dropdown is reset to index 0 to match.
                    transform.Find("SelectClass").GetComponent<Dropdown>().value = 0;
                    transform.Find("SelectClass").gameObject.SetActive(true);

                    FormulaData.TaskOrder_AddNum(57, 1);
                }
                else
                {

                    // With nothing available, the toggle is forced back off and tip 304 explains
                    // why.
                    transform.Find("AutoMode").Find("Toggle").GetComponent<Toggle>().isOn = false;
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[304][Mainload.SetData[4]] });
                }

            }
        }

    }
    public void ReadClassSelect()
    {
        // Rebuilds element 0 with mode = dropdown value + 1, keeping fields 1 and 2.
        BookReadData[0] =transform.Find("SelectClass").GetComponent<Dropdown>().value+1 + "@" + BookReadData[0].Split('@')[1] + "@" + BookReadData[0].Split('@')[2];

        UpdateShuJiData();
    }
    void AddBT()
    {
        if (isFinishAll)
        {
            if (Mainload.isFirstGame)
            {
                // Runs only when Mainload.isFirstGame is set, before PanelD is opened.
                Mainload.PreOrderIndex++;
            }

            // ShowID is assigned before SetActive(true), so it is already set when PanelD becomes
            // active; the parent panel is hidden afterwards.
            transform.parent.parent.Find("PanelD").GetComponent<ZupuPanelD>().ShowID = 0;
            transform.parent.parent.Find("PanelD").gameObject.SetActive(true);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            // Tip 200 is shown while the current reading is unfinished.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[200][Mainload.SetData[4]] });
        }

    }
    void UpdateShuJiData()
    {
        // The "~" separator is added back only if a list segment was parsed, so a one-part record
        // stays one-part.
        if (BookReadData.Length > 1)
        {
            Mainload.Member_now[Mainload.MemberIndex_click][19] = BookReadData[0] + "~" + BookReadData[1];
        }
        else
        {
            Mainload.Member_now[Mainload.MemberIndex_click][19] = BookReadData[0];
        }
    }
}
