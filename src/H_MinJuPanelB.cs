/*
 * Lists entries of Mainload.MenKe_Now that pass a filter and lets the user assign one to the
 * building that was clicked. A dropdown gives a filter ID. FormulaData.GetMenkeOrder turns that ID
 * into an ordered list of indices. MemberShow then builds a grid of PerMemberBT buttons for the
 * entries whose field 9 has "null" in its second and third parts and whose field 10 is "0".
 * SelectMenke writes the assignment, adds to the total in city field 16, and refreshes both this
 * grid and the sibling PanelA. Update rebuilds the list whenever the size of MenKe_Now changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class H_MinJuPanelB : MonoBehaviour
{
    /// <summary>
    /// MenkelastNum caches MenKe_Now.Count so Update can spot additions or removals.
    /// MemberIndex_Select holds the index for the delayed Update_SelectMemberID call.
    /// </summary>
    private int MemberIndex_Select, MenkelastNum,SceneIndex;
    private string BuildC_ID;
    /// <summary>
    /// SaiXuanID keeps the dropdown value across disable and enable, so OnEnableData can restore
    /// the chosen filter.
    /// </summary>
    private int SaiXuanID;
    private List<int> NewOrder;
    private GameObject PerMemberA;
    void Awake()//AwakeEvent
    {
        PerMemberA = Resources.Load("PerMemberBT") as GameObject;
        // Twelve options are added, six from text entries 1409–1414 and then six from 1645–1650,
        // in the language chosen by SetData[4]. Dropdown values 0 to 11 map to them in that order.
        for (int i = 0; i < 6; i++)
        {
            Dropdown.OptionData da = new Dropdown.OptionData();
            da.text = AllText.Text_UIA[1409+i][Mainload.SetData[4]];
            transform.Find("AllClass").GetComponent<Dropdown>().options.Add(da);
        }
        for (int i = 0; i < 6; i++)
        {
            Dropdown.OptionData da = new Dropdown.OptionData();
            da.text = AllText.Text_UIA[1645 + i][Mainload.SetData[4]];
            transform.Find("AllClass").GetComponent<Dropdown>().options.Add(da);
        }
        SaiXuanID = 0;
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void Update()//UpDateEvent
    {
        if (MenkelastNum != Mainload.MenKe_Now.Count)
        {
            MenkelastNum = Mainload.MenKe_Now.Count;
            ClassSelect();
        }
    }
    void OnEnableData()
    {
        MenkelastNum = Mainload.MenKe_Now.Count;
        // SceneID is a '|'-separated string, and its second part is used as the index into
        // CityData_now.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        BuildC_ID = Mainload.BuildInto_c[Mainload.BuildIndex_click][0];
        // SetValueWithoutNotify restores the last filter without firing the change callback.
        // OnEnableShow then reads it back through ClassSelect.
        transform.Find("AllClass").GetComponent<Dropdown>().SetValueWithoutNotify(SaiXuanID);
    }
    void OnEnableShow()
    {
        ClassSelect();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[675][Mainload.SetData[4]];
    }
    public void MemberShow()
    {
        // Destroy is deferred to the end of the frame, so childCount and GetChild(i) stay stable
        // while this loop runs.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int h = 0;
        for (int i = 0; i < NewOrder.Count; i++)//做好人员点击按钮
        {
            if (Mainload.MenKe_Now[NewOrder[i]][9].Split('|')[1] == "null" && Mainload.MenKe_Now[NewOrder[i]][9].Split('|')[2] == "null"&& Mainload.MenKe_Now[NewOrder[i]][10] =="0")
            {
                GameObject next = Instantiate(PerMemberA);
                next.name = NewOrder[i].ToString();
                next.transform.GetComponent<PerMemberBT>().ShowId = 107;
                next.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                next.transform.localScale = new Vector3(1, 1, 1);
                // h counts only the buttons placed, giving four per row. For example, h = 5 is
                // column 1, row 1, at (52+92, -65-115) = (144, -180).
                next.transform.localPosition = new Vector3(52 + 92 * (h % 4), -65-115* Mathf.FloorToInt(h/4f), 0);
                h++;
            }
        }
        // The content height covers ceil(h/4) rows. With h = 5 it is 65 + 115*2 = 295, and with no
        // entries it is 65.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65+ 115*(Mathf.CeilToInt(h / 4f)));
    }
    public void SelectMenke(int MemberIndex)
    {
        // PanelA's isFull_menke gates the assignment. When it is true nothing changes and a tip is
        // queued instead.
        if (!transform.parent.Find("PanelA").GetComponent<H_MinJuPanelA>().isFull_menke)
        {
            Mainload.MenKe_Now[MemberIndex][9] = SceneIndex + "|" + BuildC_ID + "|null"; //地点|类型|区域
            Mainload.MenKe_Now[MemberIndex][10] = "17";
            Mainload.MenKe_Now[MemberIndex][12] ="1";
            string[] ManyA = Mainload.CityData_now[SceneIndex][0][16].Split('|');
            // Only the first part of city field 16 changes: it gains the entry's fields 4 and 5,
            // parsed as floats. The string is then rebuilt from exactly four parts.
            ManyA[0] = (float.Parse(ManyA[0]) + float.Parse(Mainload.MenKe_Now[MemberIndex][4]) + float.Parse(Mainload.MenKe_Now[MemberIndex][5])).ToString();
            Mainload.CityData_now[SceneIndex][0][16] = ManyA[0] + "|" + ManyA[1] + "|" + ManyA[2] + "|" + ManyA[3];
            // The grid is rebuilt at once. The assigned entry now has field 10 set to "17", so it
            // no longer passes the filter.
            MemberShow();
            transform.parent.Find("PanelA").GetComponent<H_MinJuPanelA>().MemberShow();
            transform.parent.Find("PanelA").GetComponent<H_MinJuPanelA>().NewSelectMenke(MemberIndex);
            MemberIndex_Select = MemberIndex;
            // MemberID_Select is set 0.05 s later, after PanelA's refresh and NewSelectMenke have
            // run. Invoke looks the method up by its string name, so renaming the method would
            // quietly stop the call.
            Invoke("Update_SelectMemberID", 0.05f);
            FormulaData.TaskOrder_AddNum(18, 1);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[86][Mainload.SetData[4]] });
        }
    }
    private void Update_SelectMemberID()
    {
        Mainload.MemberID_Select = Mainload.MenKe_Now[MemberIndex_Select][0];
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
    public void ClassSelect()
    {
        NewOrder = new List<int>();
        SaiXuanID = transform.Find("AllClass").GetComponent<Dropdown>().value;
        NewOrder= FormulaData.GetMenkeOrder(SaiXuanID);
        MemberShow();
    }
}
