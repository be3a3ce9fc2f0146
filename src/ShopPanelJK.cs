/*
 * Runs a panel that offers three seats, A, B and C, for one member. Start wires the buttons and
 * fills the fixed labels and the coin costs from Mainload.ChaGuanCost. Each time the panel is
 * enabled it slides in, rebuilds a single member icon, and locks or unlocks seats from a level
 * read out of the clicked BuildInto_s entry. Picking a seat the player can afford deducts the cost
 * and passes the member and a SeatID of 0 to 2 to the sibling PanelKL. Otherwise a tip is queued.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tween = DG.Tweening.Tween;
using DOTween = DG.Tweening.DOTween;
using DG.Tweening;

public class ShopPanelJK : MonoBehaviour
{
    /// <summary>
    /// The opener must set MemberClassID and MemberIndex before activating the panel, because
    /// OnEnable reads them at once and the seat buttons forward them unchanged to PanelKL.
    /// </summary>
    public int MemberClassID;
    public int MemberIndex;

    private GameObject perMemberBTA;

    void Awake()
    {
        // The prefab is loaded in Awake because the first OnEnable, which in Unity runs before
        // Start, already instantiates it.
        perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Use this for initialization
    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        this.transform.Find("SeatA").Find("SureBT").GetComponent<Button>().onClick.AddListener(SeatA_BT);
        this.transform.Find("SeatB").Find("SureBT").GetComponent<Button>().onClick.AddListener(SeatB_BT);
        this.transform.Find("SeatC").Find("SureBT").GetComponent<Button>().onClick.AddListener(SeatC_BT);

        // On the first activation OnEnable has already run by this point. These labels and costs
        // are set only once because they do not change between openings.
        InitData();
    }

    void OnEnable()
    {
        // The panel starts off to the right, and the tween below moves it to X 0 over 0.3 s.
        this.transform.localPosition = new Vector3(500f, -460f, 0f);

        OnEnableShow();

        this.transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void InitData()
    {
        this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];

        this.transform.Find("SeatA").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[785][Mainload.SetData[4]];
        this.transform.Find("SeatB").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[786][Mainload.SetData[4]];
        this.transform.Find("SeatC").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[787][Mainload.SetData[4]];

        this.transform.Find("SeatA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[788][Mainload.SetData[4]];
        this.transform.Find("SeatB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[789][Mainload.SetData[4]];
        this.transform.Find("SeatC").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[790][Mainload.SetData[4]];

        this.transform.Find("SeatA").Find("SureBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ChaGuanCost[0]);
        this.transform.Find("SeatB").Find("SureBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ChaGuanCost[1]);
        this.transform.Find("SeatC").Find("SureBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ChaGuanCost[2]);

    }
    void OnEnableShow()
    {
        //销毁所有权限人头
        for (int i = 0; i < this.transform.Find("MemberShow").childCount; i++)
        {
            Destroy(this.transform.Find("MemberShow").GetChild(i).gameObject);
        }
        // The icon's ShowId is 15 by default and 7 when MemberClassID is 1.
        int showID = 15;
        if (MemberClassID == 1)
        {
            showID = 7;
        }
        GameObject memberBTNew = Instantiate(perMemberBTA);
        memberBTNew.name = MemberIndex.ToString();
        memberBTNew.transform.GetComponent<PerMemberBT>().ShowId = showID;
        memberBTNew.transform.SetParent(this.transform.Find("MemberShow"));
        memberBTNew.transform.localScale = new Vector3(1f, 1f, 1f);
        memberBTNew.transform.localPosition = new Vector3(0f, 0f, 0f);

        // All three seats are reset first, with A and B locked and C open, so no state from an
        // earlier opening carries over. The level checks below then unlock more seats.
        this.transform.Find("SeatA").Find("SureBT").GetComponent<Button>().interactable = false;
        this.transform.Find("SeatB").Find("SureBT").GetComponent<Button>().interactable = false;
        this.transform.Find("SeatC").Find("SureBT").GetComponent<Button>().interactable = true;

        // On the locked buttons, "@" in text 861 becomes 10 for A and 5 for B, and their Coins
        // cost group is hidden.
        this.transform.Find("SeatA").Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[861][Mainload.SetData[4]].Replace("@", "10");
        this.transform.Find("SeatB").Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[861][Mainload.SetData[4]].Replace("@", "5");
        this.transform.Find("SeatC").Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[860][Mainload.SetData[4]];

        this.transform.Find("SeatA").Find("SureBT").Find("Text").localPosition = new Vector3(0f, 0f, 0f);
        this.transform.Find("SeatB").Find("SureBT").Find("Text").localPosition = new Vector3(0f, 0f, 0f);
        // The label moves to -40 on X while the Coins group is shown. Locked labels stay at 0.
        this.transform.Find("SeatC").Find("SureBT").Find("Text").localPosition = new Vector3(-40f, 0f, 0f);

        this.transform.Find("SeatA").Find("SureBT").Find("Coins").gameObject.SetActive(false);
        this.transform.Find("SeatB").Find("SureBT").Find("Coins").gameObject.SetActive(false);
        this.transform.Find("SeatC").Find("SureBT").Find("Coins").gameObject.SetActive(true);

        // The level is field 2 of the clicked BuildInto_s entry. Above 5 unlocks B, and 10 or more
        // unlocks A. For example, 5 leaves only C, 7 opens B and C, and 10 opens all three.
        if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) > 5)
        {
            this.transform.Find("SeatB").Find("SureBT").GetComponent<Button>().interactable = true;
            this.transform.Find("SeatB").Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[860][Mainload.SetData[4]];
            this.transform.Find("SeatB").Find("SureBT").Find("Text").localPosition = new Vector3(-40f, 0f, 0f);
            this.transform.Find("SeatB").Find("SureBT").Find("Coins").gameObject.SetActive(true);
        }
        if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) >= 10)
        {
            this.transform.Find("SeatA").Find("SureBT").GetComponent<Button>().interactable = true;
            this.transform.Find("SeatA").Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[860][Mainload.SetData[4]];
            this.transform.Find("SeatA").Find("SureBT").Find("Text").localPosition = new Vector3(-40f, 0f, 0f);
            this.transform.Find("SeatA").Find("SureBT").Find("Coins").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Pays ChaGuanCost[0] and hands the member and SeatID 0 to PanelKL, then hides this panel. The
    /// fields are set before PanelKL is activated so that its OnEnable reads the new values. If
    /// coins fall short, a tip entry is queued and this panel stays open.
    /// </summary>
    void SeatA_BT()
    {
        // An equal balance is enough: 100 coins against a cost of 100 passes and leaves 0.
        if (FormulaData.GetCoinsNum() >= Mainload.ChaGuanCost[0])
        {
            FormulaData.ChangeCoins(-Mainload.ChaGuanCost[0]);

            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().MemberClassID = MemberClassID;
            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().MemberIndex = MemberIndex;
            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().SeatID = 0;
            this.transform.parent.Find("PanelKL").gameObject.SetActive(true);

            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Follows the same flow as SeatA_BT, using ChaGuanCost[1] and SeatID 1.
    /// </summary>
    void SeatB_BT()
    {
        if (FormulaData.GetCoinsNum() >= Mainload.ChaGuanCost[1])
        {
            FormulaData.ChangeCoins(-Mainload.ChaGuanCost[1]);

            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().MemberClassID = MemberClassID;
            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().MemberIndex = MemberIndex;
            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().SeatID = 1;
            this.transform.parent.Find("PanelKL").gameObject.SetActive(true);

            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Follows the same flow, using ChaGuanCost[2] and SeatID 2. Seat C's button is left
    /// interactable at every opening.
    /// </summary>
    void SeatC_BT()
    {
        if (FormulaData.GetCoinsNum() >= Mainload.ChaGuanCost[2])
        {
            FormulaData.ChangeCoins(-Mainload.ChaGuanCost[2]);

            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().MemberClassID = MemberClassID;
            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().MemberIndex = MemberIndex;
            this.transform.parent.Find("PanelKL").GetComponent<ShopPanelKL>().SeatID = 2;
            this.transform.parent.Find("PanelKL").gameObject.SetActive(true);

            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Returns to the sibling PanelCD and hides this panel.
    /// </summary>
    void CloseBT()
    {
        this.transform.parent.Find("PanelCD").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
