/*
 * Plays out the result of a case event. When enabled, the panel scales in and shows a portrait
 * pair for the chosen member and the official. It then reveals three tip lines half a second
 * apart, writes a result text and finally shows a confirm button. The calling panel fills the
 * public fields before activating it, and ShowID picks both the portrait group and the FormuAct
 * routine that produces the result. SureBT clears Mainload.isEventGInfoPanelOpen and hides the
 * panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class EventGInfoPanelD : MonoBehaviour
{
    /// <summary>
    /// Only 0 and 1 are handled: the value names the IconShow group and picks the call in
    /// ResultShow.
    /// </summary>
    public int ShowID;

    /// <summary>
    /// Used only by Bei_Gao_Qiu_Qing, when ShowID is 1.
    /// </summary>
    public int CoinsNum;
    public int ShijiaIndex_Guan;                //官员所属势力
    public int MemberIndex_Guan;                //官员 身份级别 1 为知府，2为知州，3为进士

    public int ShijiaIndex_BeiGao;              //被告所属势力
    public int ShijiaIndex_YuanGao;             //原告所属势力

    public int MemberIndex_BeiGao;              //被告 身份角色index
    public int MemberIndex_YuanGao;             //原告 身份角色index

    public int MemberClass_BeiGao;              //被告 身份级别 0家族，1游侠，2门客
    public int MemberClass_YuanGao;             //原告 身份级别 0家族，1游侠，2门客

    public int MemberClass_Yours;               //所有人
    public int MemberIndex_Yours;               //所有人

    /// <summary>
    /// Holds three texts in order, and TipShow reveals entry n on its n-th call.
    /// </summary>
    List<string> ShowTip;

    /// <summary>
    /// Counts TipShow calls since the last enable and selects TipA, then TipB, then TipC.
    /// </summary>
    int TipShowIndex;
    string MemberName_Yours;
    /// <summary>
    /// SexA and SexB are the fifth '|' parts of the two people's records and together form the
    /// "SexA_SexB" child name under IconShow.
    /// </summary>
    string SexA;
    string SexB;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        initData();
        initShow();
    }

    void initSize()
    {
        // The same SetData[4] value that picks text columns sets the four tips to 18 or 16 point.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }

    void initData()
    {
        ShowTip = new List<string>();
        ShowTip.Add(AllText.Text_JiaoHuJinDu[84][Mainload.SetData[4]]);//添油加醋
        ShowTip.Add(AllText.Text_JiaoHuJinDu[85][Mainload.SetData[4]]);//重新核断
        ShowTip.Add(AllText.Text_JiaoHuJinDu[86][Mainload.SetData[4]]);//请示上官
    }

    private void OnEnable()
    {
        // Starting from zero scale lets the DOTween OutBack ease grow the panel to full size over
        // 0.3 seconds on every opening.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];//就这样
    }

    void OnEnableData()
    {
        // Resetting both values to "0" and hiding all eight portraits clears the last opening, so
        // only the portrait chosen below is shown.
        SexA = "0";
        SexB = "0";
        transform.Find("IconShow").Find("0").Find("0_0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("0").Find("0_1").gameObject.SetActive(false);
        transform.Find("IconShow").Find("0").Find("1_0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("0").Find("1_1").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").Find("0_0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").Find("0_1").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").Find("1_0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").Find("1_1").gameObject.SetActive(false);
        TipShowIndex = 0;

        // Class 0 reads field 4 of Member_now, while classes 1 and 2 read field 2 of Member_qu or
        // MenKe_Now. The first '|' part is the name and the fifth is the sex. Any other class
        // keeps SexA "0" and the previous name.
        if (MemberClass_Yours == 0)
        {
            SexA = Mainload.Member_now[MemberIndex_Yours][4].Split('|')[4];
            MemberName_Yours = Mainload.Member_now[MemberIndex_Yours][4].Split('|')[0];
        }
        else if (MemberClass_Yours == 1)
        {
            SexA = Mainload.Member_qu[MemberIndex_Yours][2].Split('|')[4];
            MemberName_Yours = Mainload.Member_qu[MemberIndex_Yours][2].Split('|')[0];
        }
        else if (MemberClass_Yours == 2)
        {
            SexA = Mainload.MenKe_Now[MemberIndex_Yours][2].Split('|')[4];
            MemberName_Yours = Mainload.MenKe_Now[MemberIndex_Yours][2].Split('|')[0];
        }

        // -100 selects the player's own official in Member_Hanmen, and 0 or more selects a faction
        // entry in Member_other.
        if (ShijiaIndex_Guan == -100)                 //自己的主官
        {
            SexB = Mainload.Member_Hanmen[MemberIndex_Guan][2].Split('|')[4];
        }
        else if (ShijiaIndex_Guan >= 0)        //门客势力
        {
            SexB = Mainload.Member_other[ShijiaIndex_Guan][MemberIndex_Guan][2].Split('|')[4];
        }

        // For example, ShowID 0 with SexA "1" and SexB "0" turns on IconShow/0/1_0.
        transform.Find("IconShow").Find(ShowID.ToString()).Find(SexA + "_" + SexB).gameObject.SetActive(true);

    }

    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        // Everything starts hidden so that the timed calls below can reveal it step by step.
        transform.Find("SureBT").gameObject.SetActive(false);

        // Timeline: tips at 0, 0.5 and 1.0 seconds, the result at 1.5, and the button at 2.0
        // through ResultShow's own Invoke.
        Invoke("TipShow", 0f);
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1.0f);
        Invoke("ResultShow", 1.5f);
    }

    void TipShow()
    {
        if(TipShowIndex==0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            // Only the first tip inserts the member's name at '@'.
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex].Replace("@", MemberName_Yours);
        }
        else if(TipShowIndex==1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if(TipShowIndex==2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        TipShowIndex++;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        if(ShowID==0)
        {
            transform.Find("TipD").GetComponent<Text>().text = 
                FormuAct.Du_Cu_Ban_An(ShijiaIndex_Guan, MemberIndex_Guan, MemberClass_Yours, MemberIndex_Yours,Mainload.GEventID_Click);
        }
        else if(ShowID==1)
        {
            transform.Find("TipD").GetComponent<Text>().text =
                FormuAct.Bei_Gao_Qiu_Qing(ShijiaIndex_Guan, MemberIndex_Guan, MemberClass_Yours, MemberIndex_Yours,ShijiaIndex_YuanGao,ShijiaIndex_BeiGao,Mainload.GEventID_Click,CoinsNum);
        }
        // The button appears only after the result text is set, so the panel cannot be closed
        // before the result is shown.
        Invoke("ShowBT", 0.5f);
    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        // Clearing this shared flag lets other code treat the event panel as closed.
        Mainload.isEventGInfoPanelOpen = false;
        gameObject.SetActive(false);
    }
}
