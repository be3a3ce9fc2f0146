/*
 * Lets the player pick a count from 0 to 12 for the clicked member with two hold-to-repeat
 * buttons, then passes it to FormulaData.MemberDataChangeForState on confirm. The count resets to
 * 0 on each activation. FixedUpdate polls both buttons, and each change redraws the count label.
 * Confirming with 0 only queues a tip; otherwise PerMemberQuPanel and this panel close. Closing
 * reopens PanelU.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ZupuPanelE : MonoBehaviour
{
    public int ShowID;//0是祖谱面板
    /// <summary>
    /// Chosen count, kept between 0 and 12 by RT_BT and AT_BT.
    /// </summary>
    private int XQTime;
    /// <summary>
    /// Fixed steps counted since the last repeat; 10000 while neither button is held.
    /// </summary>
    private int CD_Now;
    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void FixedUpdate()
    {
        AddRemoveBT();
    }
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[767][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[768][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        XQTime = 0;
    }
    private void OnEnableShow()
    {
        // Text 769 has its @ replaced by the part before the first '|' in field 2 of the clicked
        // member's record.
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[769][Mainload.SetData[4]].Replace("@",Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[0]);
        TimeShow();
    }
    private void TimeShow()
    {
        transform.Find("XQTime").GetComponent<Text>().text = AllText.Text_UIA[770][Mainload.SetData[4]].Replace("@",XQTime.ToString());
    }
    private void AddRemoveBT()
    {
        // RT_BT is checked first, so when both buttons are held only the count goes down.
        if(transform.Find("RT_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            // A held button fires on its first fixed step while ButtonLongDownCD is below 10000,
            // then once every ButtonLongDownCD+1 steps; with a CD of 5, CD_Now climbs from 0 to 5
            // after firing and the seventh step fires again.
            if(CD_Now<Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                RT_BT();
            }
        }
        else if(transform.Find("AT_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if(CD_Now<Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                AT_BT();
            }
        }
        else
        {
            // Resetting high makes the next press act at once instead of waiting a full delay.
            CD_Now = 10000;
        }
    }
    private void RT_BT()
    {
        if(XQTime>0)
        {
            XQTime--;
            TimeShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[202][Mainload.SetData[4]]});
        }
    }
    private void AT_BT()
    {
        if(XQTime<12)
        {
            XQTime++;
            TimeShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[203][Mainload.SetData[4]]});
        }
    }
    private void SureBT()
    {
        if(XQTime>0)
        {
            FormulaData.MemberDataChangeForState(12,XQTime,-1,1,Mainload.MemberIndex_click);
            transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
            // Only ShowID 1 clears the shared open flag.
            if(ShowID==1)
            {
                Mainload.isQMemberNowQuPanelOpen = false;
            }
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[202][Mainload.SetData[4]]});
        }
    }
    private void CloseBT()
    {
        transform.parent.Find("PanelU").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
