/*
 * Confirms a choice between the acting member and a chosen building member, offering two paid
 * actions and a leave option. Both costs come from FormulaData.QingLouCost with mode 0 or 1 each
 * time the panel opens, so the shown price matches the charged one. A paid action needs enough
 * stamina in field 30 of the acting member and enough coins; it then deducts both and opens
 * PanelHI with ShowID 0 or 1. Failures only queue a tip in Mainload.Tip_Show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;

public class ShopPanelGH : MonoBehaviour
{
    /// <summary>
    /// Both indices are set by ShopPanelFG before activation; MemberIndex_QingLou indexes the
    /// current scene's Member_Qinglou list.
    /// </summary>
    public int MemberIndex_now;
    public int MemberIndex_QingLou;

    GameObject perMemberBTA;
    int CostNumA,CostNumB;
    int SceneIndex;

    /// <summary>
    /// Reset on every choice, so an earlier result never carries over.
    /// </summary>
    bool isTiliEnough;

    private void Awake()
    {
        perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
        InitShow();
    }
    private void OnEnable()
    {
        //生成位置
        transform.localPosition = new Vector3(500f, -460f, 0f);//向后第二个数为高

        OnEnableData();
        OnEnableShow();

        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[865][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[867][Mainload.SetData[4]];

        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[868][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[869][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[870][Mainload.SetData[4]];

    }
    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // Computed on enable rather than in Start because the chosen member changes between
        // openings.
        CostNumA = FormulaData.QingLouCost(SceneIndex,MemberIndex_QingLou,0);
        CostNumB = FormulaData.QingLouCost(SceneIndex, MemberIndex_QingLou,1);
    }

    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("MemShowA").childCount; i++)
        {
            Destroy(transform.Find("MemShowA").GetChild(i).gameObject);
        }
        GameObject member = Instantiate(perMemberBTA);
        member.name = MemberIndex_now.ToString(); ;
        member.transform.GetComponent<PerMemberBT>().ShowId = 15;
        member.transform.SetParent(transform.Find("MemShowA"));
        member.transform.localScale = new Vector3(1f, 1f, 1f);
        member.transform.localPosition = new Vector3(0f, 0f, 0f);

        for (int i = 0; i < transform.Find("MemShowB").childCount; i++)
        {
            Destroy(transform.Find("MemShowB").GetChild(i).gameObject);
        }
        // Shows the chosen building member with ShowId 25, the same style ShopPanelH uses for its
        // list.
        GameObject memberQingLou = Instantiate(perMemberBTA);
        memberQingLou.name = MemberIndex_QingLou.ToString();
        memberQingLou.transform.GetComponent<PerMemberBT>().ShowId = 25;
        memberQingLou.transform.SetParent(transform.Find("MemShowB"));
        memberQingLou.transform.localScale = new Vector3(1f, 1f, 1f);
        memberQingLou.transform.localPosition = new Vector3(0f, 0f, 0f);

        transform.Find("SelectA").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(CostNumA);
        transform.Find("SelectB").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(CostNumB);
    }

    void SelectA()
    {
        isTiliEnough = false;
        // Field 30 is stored as text; with 10 stamina and a cost of 4 at TiliCostIndex the check
        // passes, and 6 is written back once coins are also sufficient.
        if (int.Parse(Mainload.Member_now[MemberIndex_now][30]) >= Mainload.TiliCost[Mainload.TiliCostIndex])
        {
            isTiliEnough = true;
        }
        if(isTiliEnough)
        {
            // Equal coins suffice, and the cost and the stamina are taken before PanelHI opens.
            if (FormulaData.GetCoinsNum() >= CostNumA)
            {
                FormulaData.ChangeCoins(-CostNumA);
                Mainload.Member_now[MemberIndex_now][30] = (int.Parse(Mainload.Member_now[MemberIndex_now][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                // PanelHI's fields are filled before it is activated so its OnEnable sees this
                // choice; ShowID 0 marks the first action.
                transform.parent.Find("PanelHI").GetComponent<ShopPanelHI>().ShowID = 0;
                transform.parent.Find("PanelHI").GetComponent<ShopPanelHI>().MemberIndex_QingLou = MemberIndex_QingLou;
                transform.parent.Find("PanelHI").GetComponent<ShopPanelHI>().MemberIndex_now = MemberIndex_now;
                transform.parent.Find("PanelHI").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                // Each tip entry pairs the marker "1" with localized text: message 8 when coins
                // run short, message 163 when stamina does.
                Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[8][Mainload.SetData[4]]) });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[163][Mainload.SetData[4]]) });
        }
    }
    void SelectB()
    {
        isTiliEnough = false;
        if (int.Parse(Mainload.Member_now[MemberIndex_now][30]) >= Mainload.TiliCost[Mainload.TiliCostIndex])
        {
            isTiliEnough = true;
        }
        if (isTiliEnough)
        {
            // Same path as SelectA with the second cost and ShowID 1; since stamina is checked
            // first, a member short on stamina never sees the coin message.
            if (FormulaData.GetCoinsNum() >= CostNumB)
            {
                FormulaData.ChangeCoins(-CostNumB);
                Mainload.Member_now[MemberIndex_now][30] = (int.Parse(Mainload.Member_now[MemberIndex_now][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                transform.parent.Find("PanelHI").GetComponent<ShopPanelHI>().ShowID = 1;
                transform.parent.Find("PanelHI").GetComponent<ShopPanelHI>().MemberIndex_QingLou = MemberIndex_QingLou;
                transform.parent.Find("PanelHI").GetComponent<ShopPanelHI>().MemberIndex_now = MemberIndex_now;
                transform.parent.Find("PanelHI").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[8][Mainload.SetData[4]]) });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", (AllText.Text_TipShow[163][Mainload.SetData[4]]) });
        }
    }
    void SelectC()
    {
        // Clears the shared shop-open flag and hides only this panel, without returning to PanelFG
        // as CloseBT does.
        Mainload.isShopPanelOpen = false;
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        transform.parent.Find("PanelFG").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
