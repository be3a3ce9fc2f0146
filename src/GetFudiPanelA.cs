/*
 * Purchase panel for the estate at Mainload.FudiIndex_ToBuy. Each time it is enabled, it reads the
 * city and Xian IDs from that estate's field 0 ("city|xian"). It then shows the area from field 37
 * along with the coin and CGNum prices that FormulaData.FudiPrice returns for that area. Finally
 * it slides in from x = 500 to 0. BuyBT deducts nothing; when both prices are affordable it hands
 * the IDs to PanelB and activates it.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetFudiPanelA : MonoBehaviour
{
    private int CityID;
    private int XianID;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(delegate { BuyBT(); });
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        initShow();
    }

    private void OnEnable()
    {
        // The position is reset before the tween, so every opening animates from the same start.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0,0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[250][Mainload.SetData[4]];
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[226][Mainload.SetData[4]];
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[251][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        // A field 0 value of "3|12" gives CityID 3 and XianID 12.
        CityID = int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][0].Split('|')[0]);
        XianID = int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][0].Split('|')[1]);
    }

    void OnEnableShow()
    {
        transform.Find("Mianji").GetComponent<Text>().text = AllText.Text_UIA[248][Mainload.SetData[4]].Replace("@", Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][37]);
        // FudiPrice returns the coin price at index 0 and the CGNum price at index 1.
        transform.Find("Coins").Find("Num_C").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.FudiPrice(int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][37]))[0]);
        transform.Find("Coins").Find("Num_G").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.FudiPrice(int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][37]))[1]);
    }

    void BuyBT()
    {
        if (FormulaData.GetCoinsNum() >= FormulaData.FudiPrice(int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][37]))[0]
            && (int.Parse(Mainload.CGNum[1]) >= FormulaData.FudiPrice(int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][37]))[1]))
        {
            transform.parent.Find("PanelB").GetComponent<GetFudiPanelB>().CityID = CityID;
            transform.parent.Find("PanelB").GetComponent<GetFudiPanelB>().XianID = XianID;
            transform.parent.Find("PanelB").gameObject.SetActive(true);
        }
        else {
            // As in the check above, the coin shortfall tip takes priority over the CGNum one.
            if (FormulaData.GetCoinsNum() < FormulaData.FudiPrice(int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][37]))[0])
            { Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] }); }
            else
            { Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[9][Mainload.SetData[4]] }); }
        }
    }

    void CloseBT()
    {
        // Only clears the open flag; this method does not deactivate the panel itself.
        Mainload.isGetFudiPanelOpen = false;
    }
}
