using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Troops for the order to put down a county (event 97): the target CityID/XianID, the commander
/// ZhuShuaiData ("family|memberID", or "null" when none was chosen) and the most troops he may
/// lead, JunMax, as PanelW hands them on. The troops come from the family's own (Mainload.NuLiNum),
/// as the first troop source of the county war panels; the war is entered as theirs is.
/// </summary>
public class Event_20_PanelX : MonoBehaviour
{
    public int CityID;
    public int XianID;
    public string ZhuShuaiData;
    public int JunMax;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("JunNum").GetComponent<Slider>().onValueChanged.AddListener(delegate { JunNumShow(); });
    }

    void OnEnable()
    {
        string PlayCityName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
        if (XianID != -1)
        {
            PlayCityName = PlayCityName + AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
        }
        transform.Find("CityName").GetComponent<Text>().text = PlayCityName;
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1293][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunMax));
        transform.Find("JunNum").GetComponent<Slider>().minValue = 0;
        // At most the commander's limit, and no more than the family has.
        if (JunMax < Mainload.NuLiNum)
        {
            transform.Find("JunNum").GetComponent<Slider>().maxValue = JunMax;
        }
        else
        {
            transform.Find("JunNum").GetComponent<Slider>().maxValue = Mainload.NuLiNum;
        }
        transform.Find("JunNum").GetComponent<Slider>().value = 0;
        JunNumShow();
    }

    void JunNumShow()
    {
        transform.Find("JunNum").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mathf.RoundToInt(transform.Find("JunNum").GetComponent<Slider>().value));
    }

    void SureBT()
    {
        int JunNum = Mathf.RoundToInt(transform.Find("JunNum").GetComponent<Slider>().value);
        if (JunNum > 0)
        {
            Mainload.NuLiNum -= JunNum;
            string ZhuShui_id;
            string ZhuShui_DuiHua;
            string ZhuShui_BiaoQing;
            int ZhuShui_Power;
            if (XianID == -1)
            {
                ZhuShui_Power = TrueRandom.GetRanom(24) + 36;
                ZhuShui_id = Mainload.CityData_now[CityID][0][0].Split('|')[0];
                ZhuShui_DuiHua = Mainload.CityData_now[CityID][0][0].Split('|')[1];
                ZhuShui_BiaoQing = Mainload.CityData_now[CityID][0][0].Split('|')[2];
            }
            else
            {
                ZhuShui_Power = TrueRandom.GetRanom(12) + 24;
                ZhuShui_id = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0];
                ZhuShui_DuiHua = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1];
                ZhuShui_BiaoQing = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2];
            }
            // Without a commander the war is led by nobody, as PanelW's "other" button allows.
            Mainload.WarEvent_Now.Add(new List<string>()
            {
                "-1",
                ZhuShuaiData,
                "0",
                CityID + "|" + XianID,
                JunNum + "",
                "0",
                "0|" + ZhuShui_id,
                ZhuShui_DuiHua,
                ZhuShui_BiaoQing,
                "0|0|0",
                "0",
                "null",
                ZhuShui_Power + "",
                "0"
            });
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[39][Mainload.SetData[4]] });
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
