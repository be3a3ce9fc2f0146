/*
 * Plays a short animated report for one member. When enabled, the panel pops in from zero scale
 * and reveals three text lines half a second apart. At 1.5 seconds it writes the outcome returned
 * by FormuAct.Chao_Ting_Chu_Bing, and it shows the confirm button half a second later.
 * MemberIndex, CityID and XianID must be set before the object is enabled, because OnEnable reads
 * them at once. SureBT clears Mainload.isCityXianNoShouPanelOpen, and also Mainload.isMapPanelOpen
 * for one specific outcome text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CityXianNoShouPanelH : MonoBehaviour
{
    void Start()
    {
        // Start runs after the first OnEnable, so the listener and the button label are set once
        // rather than on every reopening.
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    void OnEnable()
    {
        this.transform.localScale = new Vector3(0, 0, 0);
        //数据
        OnEnableData();
        //显示
        OnEnableShow();
        this.transform.DOScale(1f,0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        //增加武将姓名
        MemberName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
    }
    void OnEnableShow()
    {
        this.transform.Find("TipA").GetComponent<Text>().text = " ";
        this.transform.Find("TipB").GetComponent<Text>().text = " ";
        this.transform.Find("TipC").GetComponent<Text>().text = " ";
        this.transform.Find("TipD").GetComponent<Text>().text = " ";
        showIndex = 0;
        // The button stays hidden until BTShow, so the panel cannot be closed before the outcome
        // has been written.
        this.transform.Find("SureBT").gameObject.SetActive(false);
        //文本
        ShowText = new List<string> { AllText.Text_JiaoHuJinDu[133][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[134][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[135][Mainload.SetData[4]] };
        // Invoke finds methods by name, so renaming AddText, ResultShow or BTShow would stop the
        // sequence without a compile error.
        Invoke("AddText", 0f);
        Invoke("AddText", 0.5f);
        Invoke("AddText", 1.0f);
        Invoke("ResultShow", 1.5f);
    }
    void AddText()
    {
        if ( showIndex == 0)
        {
            this.transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        else if ( showIndex == 1)
        {
            this.transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        else if ( showIndex == 2)
        {
            this.transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        showIndex++;
    }
    void ResultShow()
    {
        this.transform.Find("TipD").GetComponent<Text>().text = FormuAct.Chao_Ting_Chu_Bing(MemberIndex, CityID, XianID);
        Invoke("BTShow", 0.5f);
    }
    void BTShow()
    {
        this.transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        if (this.transform.Find("TipD").GetComponent<Text>().text == AllText.Text_JiaoHuJinDu[137][Mainload.SetData[4]] && Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
        {
            Mainload.isMapPanelOpen = false;
        }
        Mainload.isCityXianNoShouPanelOpen = false;
        this.gameObject.SetActive(false);
    }
    public int CityID;
    public int XianID;
    public int MemberIndex;
    private int showIndex;
    private List<string> ShowText;
    private string MemberName;
}
