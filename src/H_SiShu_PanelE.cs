/*
 * Shows a confirmation for the chosen member, then runs a timed chain. OnEnable starts the panel
 * at scale zero and pops it in with DOTween, sets the text and icon for ShowID, and schedules
 * ResultShow two seconds later. ResultShow calls FormuAct.ZhaoQin_BiWenBiWu and, half a second
 * after that, MemberShow either passes the result to PanelF or queues a tip and returns to PanelA.
 * MemberIndex_Select and ShowID must be set before the panel is activated, as PanelD does.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_SiShu_PanelE : MonoBehaviour
{
    public int MemberIndex_Select;  //选择的成员index
    public int ShowID;  //按钮响应动作  0是比文,1是比武
    string MemberOtherData;     //临时保存的其他人数据

    // Start is called before the first frame update
    void Start()
    {
        InitShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);   //设置原始状态
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f); //出场动画
    }

    void InitShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1485][Mainload.SetData[4]];
    }

    void OnEnableShow()
    {
        if (ShowID == 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1480][Mainload.SetData[4]];  //你确定要安排
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1481][Mainload.SetData[4]];  //你确定要安排  进行比武/兴中华神种选拔
        }
        // Both icons are hidden first, so only the one named by ShowID remains visible. A ShowID
        // other than 0 or 1 makes Find return null and the call throws.
        transform.Find("IconShow").Find("0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").gameObject.SetActive(false);
        transform.Find("IconShow").Find(ShowID.ToString()).gameObject.SetActive(true);

        Invoke("ResultShow",2f);
    }

    void ResultShow()
    {
        // The literal "null" means no counterpart was found. Any other string is passed on
        // unparsed to PanelF.
        MemberOtherData = FormuAct.ZhaoQin_BiWenBiWu(MemberIndex_Select, ShowID);
        Invoke("MemberShow", 0.5f);
    }

    void MemberShow()
    {
        if (MemberOtherData != "null")
        {
            transform.parent.Find("PanelF").GetComponent<H_SiShu_PanelF>().MemberOtherData = MemberOtherData;
            transform.parent.Find("PanelF").GetComponent<H_SiShu_PanelF>().MemberNowIndex_Select = MemberIndex_Select;
            transform.parent.Find("PanelF").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[318][Mainload.SetData[4]] }); //符合条件的人都在行动中咯
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }


}
