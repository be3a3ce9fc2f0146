/*
 * Lets the user pick a city from a dropdown for the member at Mainload.MemberIndex_click and
 * stores its index in that member's record as "7|city|0". Each enable rebuilds the dropdown from
 * Mainload.CityData_now and re-reads isSelected from the parent ZupuPanelL. It then takes CityID
 * from the first field of Mainload.FamilyData[0], or, when selected, from column 41 of Member_now
 * or column 32 of Member_qu as chosen by PanelJ's ShowID. CitysSelect accepts only cities whose
 * data starts with "-1" and otherwise snaps the dropdown back. SureBT saves, replaces or clears
 * the record, refreshes the member panel and returns to PanelJ.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelL7 : MonoBehaviour
{


    /// <summary>
    /// 是否拥有
    /// </summary>
    private bool isSelected;

    /// <summary>
    /// 地名ID
    /// </summary>
    private int CityID;

    /// <summary>
    /// 上次填入的值
    /// </summary>
    private int CityID_Last;


    /// <summary>
    /// 下拉框初始化
    /// </summary>
    private int InitVule;

    /// <summary>
    /// 启动
    /// </summary>
    void Start()
    {
        // Start runs once, after the first OnEnable, while OnEnable rebuilds the list and reloads
        // data on every activation.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
        InitSize();

    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    private void InitShow()
    {
        // "@" in template 1262 becomes the text before the first '|' of AllMemberZhize[7]; the
        // same 7 leads the record SureBT writes.
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[7][Mainload.SetData[4]].Split('|')[0]);

        transform.Find("City").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1269][Mainload.SetData[4]];

    }

    /// <summary>
    /// 初始化字体大小
    /// </summary>
    void InitSize()
    {
        // Mainload.SetData[4] also selects every text column; 0 gives 18-point labels, anything
        // else 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
            transform.Find("State").GetComponent<Text>().fontSize = 18;

            transform.Find("City").Find("Tip").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
            transform.Find("State").GetComponent<Text>().fontSize = 16;

            transform.Find("City").Find("Tip").GetComponent<Text>().fontSize = 16;
        }
    }

    /// <summary>
    /// 唤醒数据读取
    /// </summary>
    private void OnEnableData()
    {
        // Option i shows Text_City[i] up to the first '~', so a dropdown index is also a
        // CityData_now index and the value stored as CityID; rebuilding on each enable keeps the
        // tints current.
        transform.Find("City").Find("AllCity").GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();
        for (int i = 0; i < Mainload.CityData_now.Count; i++)
        {
            Dropdown.OptionData option = new Dropdown.OptionData();
            // Cities whose first data field is "-1" are drawn opaque white, all others at alpha 88
            // hex; CitysSelect uses the same test to accept a choice.
            if (Mainload.CityData_now[i][0][0].Split('|')[0] == "-1")
            {
                option.text = "<color=#ffffffff>" + AllText.Text_City[i][Mainload.SetData[4]].Split('~')[0] + "</color>";
            }
            else
            {
                option.text = "<color=#ffffff88>" + AllText.Text_City[i][Mainload.SetData[4]].Split('~')[0] + "</color>";
            }
            transform.Find("City").Find("AllCity").GetComponent<Dropdown>().options.Add(option);
        }
        // InitVule starts at -1 on each enable; the first rejection in CitysSelect afterwards only
        // sets it to 0 instead of showing a tip.
        InitVule = -1;
        transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value = InitVule;

        isSelected = transform.parent.GetComponent<ZupuPanelL>().isSelected;

        // The default for an unselected slot is the first '|' field of FamilyData[0].
        CityID = int.Parse(Mainload.FamilyData[0].Split('|')[0]);
        if (isSelected)
        {
            if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)//本代
            {
                CityID = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1]);
            }
            else//曲代
            {
                CityID = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1]);
            }
            // Holds the stored city so BTShow and SureBT can detect a change.
            CityID_Last = CityID;
        }

    }

    /// <summary>
    /// 唤醒显示刷新
    /// </summary>
    private void OnEnableShow()
    {
        if (isSelected)
        {
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1264][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1265][Mainload.SetData[4]];
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        }
        CityShow();
    }


    /// <summary>
    /// 按钮刷新
    /// </summary>
    void BTShow()
    {
        if (isSelected)
        {
            // Text 33 when the city is the stored one, the case where SureBT clears the record,
            // otherwise text 1300.
            if (CityID_Last == CityID)
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1300][Mainload.SetData[4]];
            }
        }
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    void CityShow()
    {

        transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value = CityID;

    }



    /// <summary>
    /// 选择地名
    /// </summary>
    public void CitysSelect()
    {
        // A chosen city whose first data field is "-1" becomes CityID; any other choice snaps the
        // dropdown back to CityID and, after the first such rejection, queues tip 243.
        if (Mainload.CityData_now[transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value][0][0].Split('|')[0] == "-1")
        {
            CityID = transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value;
        }
        else
        {
            transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value = CityID;
            if (InitVule == -1)
            {
                InitVule = 0;
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[243][Mainload.SetData[4]] });
            }
        }
        BTShow();
    }


    /// <summary>
    /// 获取按钮
    /// </summary>
    void SureBT()
    {
        // Unselected: CityID is saved as "7|CityID|0" with no further check, the view returns to
        // PanelJ, and only this branch calls FormulaData.TaskOrder_AddNum(47, 1).
        if (!isSelected)
        {
            if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)//本代
            {
                Mainload.Member_now[Mainload.MemberIndex_click][41] = "7|" + CityID + "|0";
                transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
            }
            else//曲代
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][32] = "7|" + CityID + "|0";
                transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
            }
            transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
            FormulaData.TaskOrder_AddNum(47, 1);//更新任务

        }
        else
        {
            // Selected and unchanged: the record is reset to "-1|0|0".
            if (CityID_Last == CityID)
            {
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)//本代
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "-1|0|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else//曲代
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "-1|0|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
            else
            {
                // Selected and changed: the new city replaces the stored one, with no task call.
                if (transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)//本代
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "7|" + CityID + "|0";
                    transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else//曲代
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "7|" + CityID + "|0";
                    transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
        }
    }
}
