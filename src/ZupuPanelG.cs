/*
 * Confirms an action on the clicked member unless the second '|' field of that member's field 2 is
 * "-2". On confirm it calls FormuAct.Member_BeiXiu, queues a tip, hides PerMemberQuPanel and
 * closes itself. Closing without confirming reopens PanelU.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ZupuPanelG : MonoBehaviour
{
    public int ShowID;//0是祖谱面板
    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }
    private void OnEnable()
    {
        OnEnableShow();
    }
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[772][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableShow()
    {
        // Re-run on every activation so the name shown follows the member clicked most recently.
        transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[773][Mainload.SetData[4]].Replace("@",Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[0]);
    }
    private void SureBT()
    {
        // A "-2" value only queues tip 175 with type "1" and leaves every panel as it is.
        if(Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[1]!="-2")
        {
            FormuAct.Member_BeiXiu(-1,Mainload.MemberIndex_click,false,true);
            Mainload.Tip_Show.Add(new List<string>(){"0",AllText.Text_TipShow[104][Mainload.SetData[4]]});
            transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
            //界面刷新
            if(ShowID==0)
            {
                // ShowID 0 refreshes PanelA with NewShow(0); any other value, not just 1, clears
                // the shared open flag instead.
                transform.parent.Find("PanelA").GetComponent<ZupuPanelA>().NewShow(0);
                gameObject.SetActive(false);
            }
            else
            {
                Mainload.isQMemberNowQuPanelOpen = false;
                gameObject.SetActive(false);
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[175][Mainload.SetData[4]]});
        }
    }
    private void CloseBT()
    {
        transform.parent.Find("PanelU").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
