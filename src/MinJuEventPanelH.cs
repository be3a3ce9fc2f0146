using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bride price for the candidate (HanMenData_ShuoMei when ShijiaIndex_Qu is -100, else
/// Member_other[ShijiaIndex_Qu]) asked for Member_now[MemberIndex_Qiu]. Each line of
/// FormulaData.CailiData_ShuoMei is a PerCailiShuoMei row, which calls ChangeSucess when the family
/// can pay it; props for a line are picked by hand in Panel_1 out of Prop_CanSelect. The sure
/// button pays each line (PerCailiShuoMei.ReduceProp) and hands the result to PanelI: the chance
/// is the share of lines that can be paid, and the coin line is the price.
/// </summary>
public class MinJuEventPanelH : MonoBehaviour
{
    public int ShijiaIndex_Qu;
    public int MemberIndex_Qu;
    public int MemberIndex_Qiu;
    /// <summary>
    /// Held props still free for picking, as {prop id, count}.
    /// </summary>
    public List<List<int>> Prop_CanSelect;

    private GameObject PerCailiA;
    private List<List<int>> CailiData;
    private int SucessNum;

    void Awake()
    {
        PerCailiA = (GameObject)Resources.Load("PerCailiShuoMei");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        SucessNum = 0;
        Prop_CanSelect = new List<List<int>>();
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            Prop_CanSelect.Add(new List<int> { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
        }
        CailiData = FormulaData.CailiData_ShuoMei(ShijiaIndex_Qu, MemberIndex_Qu);

        for (int i = 0; i < transform.Find("Panel_0").Find("AllCaiLi").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("Panel_0").Find("AllCaiLi").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < CailiData.Count; i++)
        {
            GameObject PerCaili = Instantiate(PerCailiA);
            PerCaili.name = i.ToString();
            PerCaili.transform.GetComponent<PerCailiShuoMei>().CailiData = CailiData[i];
            PerCaili.transform.SetParent(transform.Find("Panel_0").Find("AllCaiLi").Find("Viewport").Find("Content"));
            PerCaili.transform.localScale = new Vector3(1, 1, 1);
            PerCaili.transform.localPosition = new Vector3(0, -25 - 50 * i, 0);
        }
        transform.Find("Panel_0").Find("AllCaiLi").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 * CailiData.Count);
    }

    /// <summary>
    /// Called by each row whose line the family can pay.
    /// </summary>
    public void ChangeSucess()
    {
        SucessNum++;
    }

    void SureBT()
    {
        int CoinsCaili = 0;
        for (int i = 0; i < CailiData.Count; i++)
        {
            if (CailiData[i][0] == -1)
            {
                CoinsCaili += CailiData[i][1];
            }
            transform.Find("Panel_0").Find("AllCaiLi").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerCailiShuoMei>().ReduceProp();
        }
        int RandSucess = Mathf.RoundToInt(100f * SucessNum / CailiData.Count);
        transform.parent.Find("PanelI").GetComponent<MinJuEventPanelI>().isSucess = TrueRandom.GetRanom(100) < RandSucess;
        transform.parent.Find("PanelI").GetComponent<MinJuEventPanelI>().CoinsCaili = CoinsCaili;
        transform.parent.Find("PanelI").GetComponent<MinJuEventPanelI>().RandSucess = RandSucess;
        transform.parent.Find("PanelI").GetComponent<MinJuEventPanelI>().ShijiaIndex_Qu = ShijiaIndex_Qu;
        transform.parent.Find("PanelI").GetComponent<MinJuEventPanelI>().MemberIndex_Qu = MemberIndex_Qu;
        transform.parent.Find("PanelI").GetComponent<MinJuEventPanelI>().MemberIndex_Qiu = MemberIndex_Qiu;
        transform.parent.Find("PanelI").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
