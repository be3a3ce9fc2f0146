/*
 * Runs a paced selection screen. Each enable fetches candidates from FormulaData.ComeMemberXuanXiu
 * for SexID, charges the treasury through FormulaData.CostKing_FromGuoKu and clears the grid.
 * Update then adds one PerMemberXuanXiu tile every sixth frame until every candidate is shown;
 * only then is confirm enabled and the tip changed. NewShow lets other code drop a taken candidate
 * and redraw the grid. SureBT leaves in one of two ways set by ActPosi.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KingMemberPanelK : MonoBehaviour
{
    public int ActPosi; //0是成员 1是会客厅
    public string SexID; //1是男，2是女
    /// <summary>
    /// Candidate rows. Fields 0 and 1 together form each tile's name and identify a row in NewShow.
    /// </summary>
    private List<List<string>> Member_Come;
    /// <summary>
    /// Frame counter for the reveal. -1 means the reveal has finished and UpdateShow does nothing.
    /// </summary>
    private int ShowCD;
    private GameObject PerMemberA;
    //============================================================================================================================//
    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberXuanXiu");
    }

    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitData();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    //刷新展示
    public void NewShow(List<string> OutMember)
    {
        //清空展示
        for (int aa = 0; aa < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; aa++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(aa).gameObject);
        }
        // Height uses the count before the taken row is removed, so it can be one row taller than
        // the tiles drawn.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 150 * Mathf.CeilToInt(Member_Come.Count / 5f));
        for (int aa = 0; aa < Member_Come.Count; aa++)
        {
            // Every row whose fields 0 and 1 equal OutMember's is removed, and aa steps back so
            // the row that moves into this index is not skipped. Later tiles take the freed
            // positions.
            if (OutMember[0] == Member_Come[aa][0] && OutMember[1] == Member_Come[aa][1])//这个取走了
            {
                Member_Come.RemoveAt(aa);
                aa -= 1;
            }
            else
            {
                GameObject perMember = Instantiate(PerMemberA);
                perMember.name = Member_Come[aa][0] + "|" + Member_Come[aa][1];
                perMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                perMember.transform.localScale = new Vector3(1, 1, 1);
                perMember.transform.localPosition = new Vector3(65 + 105 * (aa % 5), -(70 + 150 * Mathf.FloorToInt(aa / 5f)), 0);
            }
        }
    }

    /// <summary>
    /// Runs every frame, even after the reveal; UpdateShow returns at once when ShowCD is -1.
    /// </summary>
    private void Update()
    {
        UpdateShow();
    }

    private void InitData()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[571][Mainload.SetData[4]];//请选择想要留客的国民
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1348][Mainload.SetData[4]];//你这里没有合适的人
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[2][Mainload.SetData[4]];//挑选中
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1520][Mainload.SetData[4]];//就他了
    }

    private void OnEnableData()
    {
        ShowCD = 0;
        Member_Come = FormulaData.ComeMemberXuanXiu(SexID); //listlist以！为结束标志 //1是男【0】，2是女【1】//名字，性别，年龄，外形，需求//掌管人，掌管人名字
        // Charged on every enable, before any choice is made.
        FormulaData.CostKing_FromGuoKu(4, 5000000); //招人500万金币
    }

    //展示过场记录
    private void OnEnableShow()
    {
        // Hides the children named 0 and 1, then shows the one named by SexID.
        transform.Find("IconShow").Find("0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").gameObject.SetActive(false);
        transform.Find("IconShow").Find(SexID).gameObject.SetActive(true);

        //清空展示
        for (int aa = 0; aa < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; aa++)
        {
            // Deferred Destroy keeps the old tiles counted until the frame ends. UpdateShow adds
            // its first tile only on the sixth frame.
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(aa).gameObject);
        }
        // Example: 7 candidates give ceil(1.4) = 2 rows, so the height is 80 + 300 = 380.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 150 * Mathf.CeilToInt(Member_Come.Count / 5f));

        // Confirm stays disabled until UpdateShow finishes the reveal.
        transform.Find("SureBT").GetComponent<Button>().interactable = false;
        transform.Find("TipC").gameObject.SetActive(false);
    }

    private void UpdateShow()
    {
        // ShowCD climbs from 0 to 5 over five frames, and the sixth frame resets it and adds a
        // tile, so the pace depends on frame rate.
        if (ShowCD >= 0)
        {
            if (ShowCD < 5)
            {
                ShowCD += 1;
            }
            else
            {
                ShowCD = 0;
                if (transform.Find("AllMember").Find("Viewport").Find("Content").childCount < Member_Come.Count)
                {
                    // The current child count is the next row index, so tiles appear in list
                    // order. Example: posi 6 gives x = 65 + 105 = 170 and y = -(70 + 150) = -220.
                    int posi = transform.Find("AllMember").Find("Viewport").Find("Content").childCount;
                    GameObject perMember = Instantiate(PerMemberA);
                    perMember.name = Member_Come[posi][0] + "|" + Member_Come[posi][1];
                    perMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    perMember.transform.localScale = new Vector3(1, 1, 1);
                    perMember.transform.localPosition = new Vector3(65 + 105 * (posi % 5), -(70 + 150 * Mathf.FloorToInt(posi / 5f)), 0);
                }
                else
                {
                    // Stops the counter, so this branch runs once per enable.
                    ShowCD = -1;
                    // An empty list shows TipC, and confirm is still enabled.
                    if (Member_Come.Count <= 0)
                    {
                        transform.Find("TipC").gameObject.SetActive(true);
                    }
                    transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[3][Mainload.SetData[4]];
                    transform.Find("SureBT").GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    private void SureBT()
    {
        if (ActPosi == 0) //回到成员
        {
            // Reopens PanelH and hides PanelL along with this panel.
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else //会客厅关闭
        {
            Mainload.isKingPostMeetPanelOpen = false;
        }
    }
}
