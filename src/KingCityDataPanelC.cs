/*
 * Lets the player choose who fills position GuanIndex. Each time the panel is enabled it reloads
 * the position name and sets the tip text. It then opens tab A, which rebuilds a four-column grid
 * of PerMemberBT buttons from Member_now. Tab B fills the same grid from every other clan through
 * the ShowOtherClan coroutine, one clan per frame, and tab C just empties it. AddNum is shared by
 * all three tabs and must be reset with the grid so positions and content height match.
 * SelectMemberNow and SelectMemberOther are the public entry points that apply a choice: each
 * rolls a buff, calls GuanZhi_Get and TaskOrder_AddNum, refreshes PanelA and hides the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 左侧二级窗口，任命人物。
/// 三个登录是参考PersonalChangeDemand中的设置的。
///     一是当前显示家族的人物（状态不是10）
///     二是其他家族的人物（状态不是10）
///     三是全国范围的人物（不存在，暂时搁置）
/// </summary>
public class KingCityDataPanelC : MonoBehaviour
{
    public int GuanIndex;                               //官位

    /// <summary>
    /// The count of buttons placed in the current grid; it sets each button's cell and the final
    /// Content height.
    /// </summary>
    private int AddNum;                                //添加的个数，用于确定Content的尺寸
    private string GuanName;                            //该官位用于显示的名字
    private GameObject PerMemberA;                      //无官的官位点击预制体A

    private void Awake()
    {
        // The prefab is loaded once, and every tab instantiates copies of it.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);

        // Runs once; on first activation OnEnable has already filled tab A by this point.
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        // OnEnableShow ends by opening tab A, so every opening starts on the own-clan list.
        OnEnableShow();
    }

    /// <summary>
    /// 只会初始化的话，放在这
    /// </summary>
    void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[191][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1005][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[192][Mainload.SetData[4]];
    }

    /// <summary>
    /// 脚本X启用时初始化数据
    /// </summary>
    void OnEnableData()
    {
        GuanName = AllText.Text_AllShenFen[5][3][Mainload.SetData[4]].Split('|')[GuanIndex];
    }


    /// <summary>
    /// 脚本启用时
    /// </summary>
    void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1280][Mainload.SetData[4]].Replace("@", GuanName);

        //默认显示自己

        SelectABT();
    }

    private void SelectABT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        // Stops a tab B scan that is still running, so it can't keep adding other-clan buttons to
        // this grid on later frames.
        StopCoroutine("ShowOtherClan");
        AddNum = 0;

        // Destroy only takes effect at the end of the frame, so childCount stays fixed during this
        // loop and every old child is removed.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        for (int j = 0; j < Mainload.Member_now.Count; j++)
        {
            // Keeps members whose column 12 record starts with fields "5", "3", "2" and whose
            // column 15 is not "10".
            if (Mainload.Member_now[j][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[j][12].Split('|')[0].Split('@')[1] == "3" && Mainload.Member_now[j][12].Split('|')[0].Split('@')[2] == "2" && Mainload.Member_now[j][15] != "10")
            {
                GameObject newBT = Instantiate(PerMemberA);
                // The button's name is its index in Member_now, which is how it identifies the
                // member.
                newBT.name = j.ToString();
                newBT.transform.GetComponent<PerMemberBT>().ShowId = 143;
                newBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                newBT.transform.localScale = new Vector3(1, 1, 1);
                // Four columns 92 apart starting at x 52, rows 115 apart starting at y -60. For
                // example, AddNum 5 gives column 1, row 1, at (144, -175).
                newBT.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);

                AddNum++;
            }
        }

        // Height is 60 plus 115 per started row: 5 buttons need 2 rows, giving 290, and 0 buttons
        // gives 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }

    private void SelectBBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        AddNum = 0;

        // Started by name so that StopCoroutine("ShowOtherClan") in the other tabs can end it.
        StartCoroutine("ShowOtherClan");

    }

    private void SelectCBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;
        StopCoroutine("ShowOtherClan");

        AddNum = 0;


        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // AddNum is 0 here, so the grid shrinks to its minimum height of 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }

    /// <summary>
    /// Scans clan i = 0 … ShiJia_Now.Count - 1, reading Member_other[i] for each; yield return null
    /// spreads the work over one clan per frame.
    /// </summary>
    IEnumerator ShowOtherClan()
    {
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            for (int j = 0; j < Mainload.Member_other[i].Count; j++)
            {
                // Other clans keep the record in column 9 and the excluded "10" value in column
                // 16.
                if (Mainload.Member_other[i][j][9].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_other[i][j][9].Split('|')[0].Split('@')[1] == "3" && Mainload.Member_other[i][j][9].Split('|')[0].Split('@')[2] == "2" && Mainload.Member_other[i][j][16] != "10")
                {
                    GameObject newBT = Instantiate(PerMemberA);
                    // The name is the index within clan i, and the clan is stored on the button,
                    // so both are needed to find the member.
                    newBT.name = j.ToString();
                    newBT.transform.GetComponent<PerMemberBT>().ShowId = 144;
                    newBT.transform.GetComponent<PerMemberBT>().ShijiaIndex = i;
                    newBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    newBT.transform.localScale = new Vector3(1, 1, 1);
                    newBT.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);

                    AddNum++;
                }
            }

            // The height is set only after the last clan. With no clans the loop never runs, and
            // the height left by the previous tab stays.
            if (i >= Mainload.ShiJia_Now.Count - 1)
            {
                StopCoroutine("ShowOtherClan");

                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
            }

            yield return null;
        }
    }

    //在自己家族内选择自己家族成员
    public void SelectMemberNow(int index)
    {
        // No buff when the outer roll fails; otherwise an inner roll below 80 gives kind 11, and
        // anything else gives kind 14.
        if (TrueRandom.GetRanom(100) < 80)
        {
            if (TrueRandom.GetRanom(100) < 80)
            {
                //增加军事Buff
                FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 11);
            }
            else
            {
                //增加政治Buff
                FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 14);
            }
        }

        //在这里添加完成接口
        FormulaData.TaskOrder_AddNum(65, 1);


        // Owner -1 marks an own-clan member; index is the Member_now position taken from the
        // button.
        FormulaData.GuanZhi_Get(3, GuanIndex, -1, -1, -1, index);
        // Refreshes the sibling PanelA so it shows the new holder before this panel hides.
        transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
        gameObject.SetActive(false);
    }

    //选择其他家族的人物
    public void SelectMemberOther(int shijiaIndex, int Memberindex)
    {
        //获得人物Buff
        if (TrueRandom.GetRanom(100) < 80)
        {
            if (TrueRandom.GetRanom(100) < 80)
            {
                //增加军事Buff
                FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
            }
            else
            {
                //增加政治Buff
                FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
            }
        }

        //提升亲密
        float changeValue = FormulaData.RelaxChangeShiJia(Memberindex, (float)((TrueRandom.GetRanom(40) + 80) / (float)100), shijiaIndex, 0);
        // changeValue comes from a factor of (GetRanom(40) + 80) / 100, so a roll of 20 gives
        // 1.00; the tip shows the member's name and the value to two decimals.
        Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0]).Replace("$", changeValue.ToString("f2")) });

        // Unlike the own-clan path, this passes the chosen clan index so GuanZhi_Get can find the
        // member in Member_other.
        FormulaData.GuanZhi_Get(3, GuanIndex, -1, -1, shijiaIndex, Memberindex);
        transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
        // SetActive(false) does not end this method, so the task counter below still runs.
        gameObject.SetActive(false);

        //在这里添加完成接口
        FormulaData.TaskOrder_AddNum(65, 1);
    }

    private void CloseBT()
    {
        // Hides the panel without appointing anyone; any running scan is left as is.
        gameObject.SetActive(false);
    }

}
