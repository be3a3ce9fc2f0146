/*
 * Shows the details of the event tip in Mainload.EventTipData_Click and decides what its confirm
 * button does. On enable it slides in, fills the scrollable text from FormulaData.EventTip_Show,
 * resizes the content shortly after, and sets ShowID, which is kept for SureBT. Confirming either
 * opens PanelB, resolves both parties of the event and opens PanelD, or marks the event for
 * removal; some paths close the whole tip panel through Mainload.isEventTipInfoPanelOpen.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class EventTipInfoPanelA : MonoBehaviour
{
    //因为确定按钮比较特别，所以缓存
    private int ShowID;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        // Starts above at local y 500 and slides to y 25 with DOTween on each enable.
        transform.localPosition = new Vector3(0,500,0);
        OnenableShow();
        transform.DOLocalMoveY( 25, 0.3f).SetEase(Ease.OutBack, 1);
    }

    /*************************************/
    #region 数值刷新
    void OnenableShow()
    {
        // EventTip_Show returns a '|'-separated string: element 0 is a flag and element 1 the body
        // text. A flag of "1" forces ShowID 1 before the other checks.
        string[] ShowInfo = FormulaData.EventTip_Show(Mainload.EventTipData_Click).Split(new char[]{'|'});
        transform.Find("AllInfo").Find("Viewport").Find("Content").Find("Info").GetComponent<Text>().text = ShowInfo[1];
        // Delayed 0.1 s so Info's height reflects the new text before Content is sized from it.
        Invoke("UpdateSize",0.1f);
        if(ShowInfo[0]=="1")
        {
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[303][Mainload.SetData[4]];
            ShowID = 1;
        }
        else
        {
            // ShowID picks both the button label and what SureBT does: 0 opens PanelB, 2 opens
            // PanelD, 1 removes the event. EventTipData_Click[0] of "2" gives 0; "1" gives 2 only
            // when the first '@' field of element 2 is one of the listed codes; anything else
            // gives 1.
            if(Mainload.EventTipData_Click[0]=="2")
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[304][Mainload.SetData[4]];
                ShowID = 0;
            }
            else if(Mainload.EventTipData_Click[0]=="1")
            {
                if(Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="38" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="39" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="40" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="41" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="42" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="43" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="44" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="45" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="46" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="49" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="50" 
                || Mainload.EventTipData_Click[2].Split(new char[]{'@'})[0]=="51")
                {
                    
                    transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[305][Mainload.SetData[4]];
                    ShowID = 2;
                }
                else
                {
                    transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[303][Mainload.SetData[4]];
                    ShowID = 1;
                }
            }
            else
            {
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[303][Mainload.SetData[4]];
                ShowID = 1;
            }
        }
    }
    void UpdateSize()
    {
        // Content height becomes Info's height plus 30, so the scroll range covers all the text.
        transform.Find("AllInfo").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,transform.Find("AllInfo").Find("Viewport").Find("Content").Find("Info").GetComponent<RectTransform>().sizeDelta.y+30);
    }
    #endregion
    /*************************************/
    void SureBT()
    {
        // PanelB is opened while this panel stays active.
        if(ShowID==0)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
        }
        else if(ShowID==2)
        {
            // EventTipData_Click[1] holds two '|' parts: fields 0, 1 and 3 of the first give
            // index, class and name of the BeiTanHe side; fields 0 and 1 of the second give index
            // and name of the TanheAct side. For "3@2@x@N1|5@N2" this yields 3, 2, N1 and 5, N2.
            int ShijiaIndex_BeiTanHe = int.Parse(Mainload.EventTipData_Click[1].Split(new char[]{'|'})[0].Split(new char[]{'@'})[0]);
            int MemberClass_BeiTanHe = int.Parse(Mainload.EventTipData_Click[1].Split(new char[]{'|'})[0].Split(new char[]{'@'})[1]);
            string MemberName_BeiTanHe = Mainload.EventTipData_Click[1].Split(new char[]{'|'})[0].Split(new char[]{'@'})[3];

            int ShijiaIndex_TanheAct = int.Parse(Mainload.EventTipData_Click[1].Split(new char[]{'|'})[1].Split(new char[]{'@'})[0]);
            string MemberName_TanheAct = Mainload.EventTipData_Click[1].Split(new char[]{'|'})[1].Split(new char[]{'@'})[1];
            
            // The two negative codes each close the panel, mark the event for removal and queue a
            // different tip; a value below -2 matches no branch and leaves everything as it is.
            if(ShijiaIndex_TanheAct == -1)//对方掉线
            {
                Mainload.isEventTipInfoPanelOpen = false;
                Mainload.isEventTipRemove = true;
                Mainload.Tip_Show.Add(new List<string>(){"0",AllText.Text_TipShow[42][Mainload.SetData[4]]});
            }
            else if(ShijiaIndex_TanheAct == -2)//目标不存在
            {
                Mainload.isEventTipInfoPanelOpen = false;
                Mainload.isEventTipRemove = true;
                Mainload.Tip_Show.Add(new List<string>(){"0",AllText.Text_TipShow[43][Mainload.SetData[4]]});
            }
            else if(ShijiaIndex_TanheAct >= 0)
            {
                //查询人物
                int MemberIndex_TanheAct = FormulaData.Get_Memberindex(ShijiaIndex_TanheAct,0,MemberName_TanheAct);
                // Member indexes are looked up by name so PanelD receives indexes; all five fields
                // are set before PanelD is activated and this panel is hidden.
                int MemberIndex_BeiTanHe = FormulaData.Get_Memberindex(ShijiaIndex_BeiTanHe,0,MemberName_BeiTanHe);
                transform.parent.Find("PanelD").GetComponent<EventTipInfoPanelD>().ShijiaIndex_BeiTanHe = ShijiaIndex_BeiTanHe;
                transform.parent.Find("PanelD").GetComponent<EventTipInfoPanelD>().ShijiaIndex_TanheAct = ShijiaIndex_TanheAct;
                transform.parent.Find("PanelD").GetComponent<EventTipInfoPanelD>().MemberIndex_TanheAct = MemberIndex_TanheAct;
                transform.parent.Find("PanelD").GetComponent<EventTipInfoPanelD>().MemberIndex_BeiTanHe = MemberIndex_BeiTanHe;
                transform.parent.Find("PanelD").GetComponent<EventTipInfoPanelD>().MemberClass_BeiTanHe = MemberClass_BeiTanHe;
                transform.parent.Find("PanelD").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        else
        {
            // ShowID 1 marks the event for removal and closes the tip panel through the shared
            // flag.
            Mainload.isEventTipRemove = true;
            Mainload.isEventTipInfoPanelOpen = false;
        }
    }
    void CloseBT()
    {
        // Only the open flag is cleared: unlike SureBT, the event is not marked for removal and
        // this object is not deactivated here.
        Mainload.isEventTipInfoPanelOpen = false;
    }
}
