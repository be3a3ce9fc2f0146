/*
 * Shows one event line for a city, a county or the state, and opens its detail panel when clicked.
 * The object's name is the event's index in a '|'-separated event string. Start turns that entry
 * into display text and writes it to this Text. ClickBT hands the location and index to Mainload
 * through GEventID_Click.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class PerEventG : MonoBehaviour
{
    public int CityID;
    public int XianID;

    private string InfoText;//显示的文本
    private string EventData;//详细数据

    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);

        initSize();
        InitData();
        initShow();
    }

    void initSize()
    {
        // The font size depends on the text index Mainload.SetData[4]: 18 for index 0 and 16
        // otherwise.
        if (Mainload.SetData[4] == 0)
        {
            transform.GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.GetComponent<Text>().fontSize = 16;
        }
    }

    void InitData()
    {
        // County events live in row XianID+1 because row 0 of a city holds the city's own data;
        // when both IDs are -1 the event comes from KingCityData_now[14].
        if(XianID != -1)
        {
            //事件在县
            EventData = Mainload.CityData_now[CityID][XianID+1][6].Split('|')[int.Parse(name)];
        }
        else if(CityID != -1)
        {
            //市
            EventData = Mainload.CityData_now[CityID][0][6].Split('|')[int.Parse(name)];
        }
        else
        {
            //州
            EventData = Mainload.KingCityData_now[14].Split('|')[int.Parse(name)];
        }

        // The part before the first '^' is a '~' list: a type letter, a text index, and for type L
        // an 'a@b@c' triple that indexes Text_AllShenFen. Any other type leaves InfoText unset.
        if(EventData.Split('^')[0].Split('~')[0] == "L")
        {
            //两两事件
            string RemoveWord = "of @";
            if (Mainload.SetData[4] == 0)
            {
                RemoveWord = "@";
            }
            string GradeText = AllText.Text_AllShenFen[int.Parse(EventData.Split('^')[0].Split('~')[2].Split('@')[0])][int.Parse(EventData.Split('^')[0].Split('~')[2].Split('@')[1])][Mainload.SetData[4]].Split('|')[int.Parse(EventData.Split('^')[0].Split('~')[2].Split('@')[2])].Replace(RemoveWord, "");
            InfoText = AllText.Text_UIA[969][Mainload.SetData[4]].Replace("@", GradeText).Replace("$", AllText.Text_AllMemberEvent[int.Parse(EventData.Split('^')[0].Split('~')[1])][Mainload.SetData[4]].Split('|')[1]);
        }
        else if(EventData.Split('^')[0].Split('~')[0] == "D")
        {
            //固定文本
            string GuanText = "null";
            // With XianID -1 the city text before '~' is used; a county takes entry XianID from
            // the '|' list after '~'.
            if(XianID == -1)
            {
                //州府的郡
                GuanText = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
            }
            else if(CityID != -1)
            {
                GuanText = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
            }
            InfoText = AllText.AllGuanEvent[int.Parse(EventData.Split('^')[0].Split('~')[1])][Mainload.SetData[4]].Replace("@", GuanText).Replace("$", EventData.Split('^')[1]);
        }
    }

    void initShow()
    {
        transform.GetComponent<Text>().text = InfoText;
    }

    void ClickBT()
    {
        if(CityID != -1)
        {
            // Both branches store the same 'CityID|XianID|name' key, e.g. '3|-1|2'; only the panel
            // flag they raise differs.
            Mainload.GEventID_Click = CityID + "|" + XianID + "|" + name;
            Mainload.isEventGInfoPanelOpen = true;
        }
        else
        {
            Mainload.GEventID_Click = CityID + "|" + XianID + "|" + name;
            Mainload.isEventZYGInfoPanelOpen = true;
        }
    }
}
