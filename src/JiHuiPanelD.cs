/*
 * Receives JiHuiID, PropSelected and ShjiaIndex_Selected from PanelC, plus XiQuIndex_Select, which
 * is used when JiHuiID is 3; all of these must be set before the panel is enabled. OnEnable
 * deducts the props from Mainload.Prop_have, asks FormulaData for the arrivals and a relax value,
 * then scales the panel in. Update adds one PerMemberJiHui every 31 frames, using the content's
 * child count as progress. The confirm button stays disabled until every arrival is shown, and
 * SureBT records the outcome in task counters, popularity and Mainload.JiHuiMeet_now.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Arrival step. Takes the gifts from the storage, works out which guests come, shows them one at
/// a time, and applies the results on confirm.
/// </summary>
public class JiHuiPanelD : MonoBehaviour
{
    public int JiHuiID;
    public List<List<int>> PropSelected;
    public List<int> ShjiaIndex_Selected;
    public int XiQuIndex_Select;
    private List<List<int>> Member_Come;
    private float RelaxInitData;

    /// <summary>
    /// Frame counter for UpdateShow; it is not reset on enable.
    /// </summary>
    private int ShowCD;
    GameObject PerMemberJiHuiA;
    private void Awake()
    {
        PerMemberJiHuiA = (GameObject)Resources.Load("PerMemberJiHui");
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
    private void Update()
    {
        UpdateShow();
    }
    private void InitData()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[571][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1348][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[572][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        int PropNominal = 0;
        for (int i = 0; i < PropSelected.Count; i++)
        {
            // Nominal value is column 0 of the prop's AllPropdata row times the count: 3 of a 100
            // prop plus 2 of a 50 prop give 400.
            PropNominal += int.Parse(Mainload.AllPropdata[PropSelected[i][0]][0]) * PropSelected[i][1];
            // The gifts are given: they leave the storage, and a prop used up leaves its row.
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (Mainload.Prop_have[j][0] == PropSelected[i][0].ToString())
                {
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - PropSelected[i][1]).ToString();
                    if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                    {
                        // The removal is followed by break, so the shifted index is never visited.
                        Mainload.Prop_have.RemoveAt(j);
                    }
                    break;
                }
            }
        }
        // The deduction above happens on enable, before the player confirms; SureBT restores
        // nothing.
        Member_Come = FormulaData.MemberComeJiHui(JiHuiID, PropNominal, ShjiaIndex_Selected, XiQuIndex_Select);
        if (JiHuiID == 3)
        {
            // For JiHuiID 3 the relax value comes from column 2 of the chosen XiQuHave_Now entry:
            // 2000 gives 2000*0.0015=3.
            RelaxInitData =  float.Parse(Mainload.XiQuHave_Now[XiQuIndex_Select][2])*0.0015f;
        }
        else
        {
            RelaxInitData = FormulaData.AddShijiaRelax_JiHui(PropNominal);
        }
    }
    private void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Five members per row, 150 units per row plus an 80 margin.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 150 * Mathf.CeilToInt(Member_Come.Count / 5.0f));
        // IconShow holds children named by JiHuiID; if no child matches, Find returns null and
        // this line throws.
        transform.Find("IconShow").Find(JiHuiID.ToString()).gameObject.SetActive(true);
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[573][Mainload.SetData[4]].Replace("@", AllText.Text_AllJiHui[JiHuiID][Mainload.SetData[4]]);
        // Disabled until UpdateShow has placed every arrival.
        transform.Find("SureBT").GetComponent<Button>().interactable = false;
        transform.Find("TipC").gameObject.SetActive(false);
    }
    private void UpdateShow()
    {
        // Waits 30 frames, then acts on the 31st and restarts the count.
        if (ShowCD < 30)
        {
            ShowCD++;
            return;
        }
        ShowCD = 0;
        if (transform.Find("AllMember").Find("Viewport").Find("Content").childCount < Member_Come.Count)
        {
            // The number of children placed so far doubles as the index of the next arrival.
            int Num = transform.Find("AllMember").Find("Viewport").Find("Content").childCount;
            GameObject PerB = Instantiate(PerMemberJiHuiA);
            // The name joins the arrival's first three ints as a|b|c.
            PerB.name = Member_Come[Num][0].ToString()+"|"+ Member_Come[Num][1].ToString() + "|" + Member_Come[Num][2].ToString();
            PerB.transform.GetComponent<PerMemberJiHui>().RelaxInitData = RelaxInitData;
            PerB.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            PerB.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // The seventh member (Num 6) goes to column 1, row 1: (65+105, -70-150) = (170, -220).
            PerB.transform.localPosition = new Vector3(65 + 105 * (Num % 5), -70 - 150 * Mathf.FloorToInt(Num / 5.0f), 0);
        }
        else
        {
            if (Member_Come.Count <= 0)
            {
                // TipC appears only when nobody came.
                transform.Find("TipC").gameObject.SetActive(true);
            }
            transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[574][Mainload.SetData[4]].Replace("@", AllText.Text_AllJiHui[JiHuiID][Mainload.SetData[4]]);
            transform.Find("SureBT").GetComponent<Button>().interactable = true;
        }

    }
    private void SureBT()
    {
        if (JiHuiID == 0 || JiHuiID == 1 || JiHuiID == 4)
        {
            FormulaData.TaskOrder_AddNum(70, 1);
        }
        else if (JiHuiID == 2)
        {
            FormulaData.TaskOrder_AddNum(71, 1);
        }
        else if (JiHuiID == 3)
        {
            // For JiHuiID 3, the popularity in column 2 is reduced using the number of arrivals.
            Mainload.XiQuHave_Now[XiQuIndex_Select][2] = FormulaData.ReducePopular(int.Parse(Mainload.XiQuHave_Now[XiQuIndex_Select][2]), Member_Come.Count);
        }
        // Counted per JiHuiID, whichever branch ran above.
        Mainload.JiHuiMeet_now[JiHuiID]++;
        Mainload.isJiHuiPanelOpen = false;
        gameObject.SetActive(false);
    }

}
