/*
 * Shows the teacher linked to the clicked member. The teacher is the first Mainload.MenKe_Now row
 * whose column 9, split on "|", has the member's column 0 as its third part. OnEnableData finds
 * that row and takes the gain values from FormulaData.MenKeAddMemberData, and OnEnableShow renders
 * the teacher icon, buttons and five values. Update repeats both steps whenever MenKe_Now changes
 * size. The panel also publishes the teacher index in Mainload.MemberIndex_clickB, or -1 when
 * there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

//宗族面板B属性-展示属性界面B

public class ZupuPanelBShowB : MonoBehaviour
{
    /// <summary>
    /// Only the count is compared, so edits that keep the list size unchanged do not trigger a
    /// refresh from Update.
    /// </summary>
    int MenKeNum_last;      //上次获取时的门客数量
    /// <summary>
    /// Row in MenKe_Now linked to the member, or -1 when no row matches.
    /// </summary>
    int TeacherIndex;       //老师的索引

    GameObject PerTeacherA;     //老师预制体，用来展示老师头像
    float ShengYu;      //每天剩余的经验
    float WenAdd, WuAdd, ShangAdd, YiAdd;   //课程文、武、商、医素养增加
    void Awake()
    {
        PerTeacherA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        transform.Find("ChangeBT").GetComponent<Button>().onClick.AddListener(ChangeBT);
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);

        initShow();
        InitSize();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        if (MenKeNum_last != Mainload.MenKe_Now.Count)
        {
            OnEnableData();
            OnEnableShow();
        }
    }

    private void initShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[736][Mainload.SetData[4]];
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1391][Mainload.SetData[4]];
    }
    private void InitSize()
    {
        if (Mainload.SetData[4]== 0)
        {
            transform.Find("DataA").GetComponent<Text>().fontSize = 18;
            transform.Find("DataB").GetComponent<Text>().fontSize = 18;
            transform.Find("DataC").GetComponent<Text>().fontSize = 18;
            transform.Find("DataD").GetComponent<Text>().fontSize = 18;
            transform.Find("DataE").GetComponent<Text>().fontSize = 18;

            transform.Find("DataA").localPosition = new Vector3(-298, transform.Find("DataA").localPosition.y, 0);
            transform.Find("DataC").localPosition = new Vector3(-298, transform.Find("DataC").localPosition.y,0);
            transform.Find("DataE").localPosition = new Vector3(-298, transform.Find("DataE").localPosition.y, 0);
        }
        else
        {
            transform.Find("DataA").GetComponent<Text>().fontSize = 16;
            transform.Find("DataB").GetComponent<Text>().fontSize = 16;
            transform.Find("DataC").GetComponent<Text>().fontSize = 16;
            transform.Find("DataD").GetComponent<Text>().fontSize = 16;
            transform.Find("DataE").GetComponent<Text>().fontSize = 16;

            transform.Find("DataA").localPosition = new Vector3(-335, transform.Find("DataA").localPosition.y, 0);
            transform.Find("DataC").localPosition = new Vector3(-335, transform.Find("DataC").localPosition.y, 0);
            transform.Find("DataE").localPosition = new Vector3(-335, transform.Find("DataE").localPosition.y, 0);
        }
    }
    void OnEnableData()
    {
        MenKeNum_last = Mainload.MenKe_Now.Count;
        TeacherIndex = -1;
        // All values are reset first, so a member without a teacher shows 0.00 everywhere.
        ShengYu = 0;
        WenAdd = 0;
        WuAdd = 0;
        ShangAdd = 0;
        YiAdd = 0;
        for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
        {
            if (Mainload.MenKe_Now[i][9].Split('|')[2] == Mainload.Member_now[Mainload.MemberIndex_click][0])
            {
                TeacherIndex = i;
                // Elements 1 to 5 of the returned list are used; element 0 is not read here.
                List<float> aa = FormulaData.MenKeAddMemberData(i);
                ShengYu = aa[1];
                WenAdd = aa[2];
                WuAdd = aa[3];
                ShangAdd = aa[4]; 
                YiAdd = aa[5];
                break;
            }
        }  
    }
    void OnEnableShow()
    {
        // The previous teacher icon is removed before a new one may be created.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        if (TeacherIndex >= 0)
        {
            GameObject aa = GameObject.Instantiate(PerTeacherA);
            // The icon object is named with the MenKe_Now row index, and its PerMemberBT.ShowId is
            // set to 96.
            aa.name = TeacherIndex.ToString();
            aa.transform.GetComponent<PerMemberBT>().ShowId = 96;
            aa.transform.SetParent(transform.Find("IconShow"));
            aa.transform.localScale = new Vector3(1, 1, 1);
            aa.transform.localPosition = new Vector3(0,0,0);

            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[737][Mainload.SetData[4]];

            Mainload.MemberIndex_clickB = TeacherIndex;

            transform.Find("ChangeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            // CancelBT is shown only when a teacher exists, so CancelBT always has a valid
            // TeacherIndex to work on.
            transform.Find("CancelBT").gameObject.SetActive(true);
        }
        else
        {
            Mainload.MemberIndex_clickB = -1;

            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[738][Mainload.SetData[4]];

            transform.Find("ChangeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[209][Mainload.SetData[4]];
            transform.Find("CancelBT").gameObject.SetActive(false);
        }
        // "@" in each text template is replaced by the value with two decimals. For example, 1.5
        // becomes "1.50".
        transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[143][Mainload.SetData[4]].Replace("@", WenAdd.ToString("f2"));
        transform.Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[144][Mainload.SetData[4]].Replace("@", WuAdd.ToString("f2"));
        transform.Find("DataC").GetComponent<Text>().text = AllText.Text_UIA[145][Mainload.SetData[4]].Replace("@", ShangAdd.ToString("f2"));
        transform.Find("DataD").GetComponent<Text>().text = AllText.Text_UIA[146][Mainload.SetData[4]].Replace("@", YiAdd.ToString("f2"));
        transform.Find("DataE").GetComponent<Text>().text = AllText.Text_UIA[1415][Mainload.SetData[4]].Replace("@", ShengYu.ToString("f2"));
    }
    void ChangeBT()
    {
        // PanelD is opened in mode 1 with its ShowID set first, and the parent panel is hidden.
        transform.parent.parent.Find("PanelD").GetComponent<ZupuPanelD>().ShowID = 1;
        transform.parent.parent.Find("PanelD").gameObject.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }
    void CancelBT()
    {
        // After FormulaData.ChangeTeacher, the link is cleared in place by keeping the first two
        // "|" parts of column 9 and replacing the third with "null". Column 10 is set to "0".
        FormulaData.ChangeTeacher(Mainload.MemberIndex_click, TeacherIndex, -1);
        Mainload.MenKe_Now[TeacherIndex][9] = Mainload.MenKe_Now[TeacherIndex][9].Split('|')[0] + "|" + Mainload.MenKe_Now[TeacherIndex][9].Split('|')[1]+"|null";
        Mainload.MenKe_Now[TeacherIndex][10] = "0";
        // The row count is unchanged, so Update would not refresh the view; this call re-reads the
        // data, finds no teacher, and hides CancelBT.
        OnEnableData();OnEnableShow();
    }
}
