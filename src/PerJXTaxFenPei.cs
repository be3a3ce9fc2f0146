/*
 * Holds one city or county row in a tax split. The row's share is kept in taxNumNow and edited by
 * typing or by holding the add and reduce buttons. Each change is reported to the Event_20_PanelP
 * four parents up through SetTax, while that panel's TaxNumLast caps how much more can be added.
 * FenPeiTax commits the share. When the place has no holder and a flag is "0", it resolves or
 * queues an event carrying the amount; otherwise it appends a "D~" record to the place's field 6.
 * CityID, XianID, ShowID, TaxClass and taxNumNow must be set before Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerJXTaxFenPei : MonoBehaviour
{
    public int TaxClass; //0为农税，1为军税
    public int ShowID;//0：城镇分配，1：军镇分配
    public int CityID;
    public int XianID;
    public int taxNumNow;
    public int TaxInit;

    /// <summary>
    /// Amount moved by each add or reduce step.
    /// </summary>
    private int PerAdd = 10000;
    /// <summary>
    /// Counts fixed steps while a button is held, to pace repeats.
    /// </summary>
    private int CD_Now;

    /// <summary>
    /// Last value reported to the panel; SetTax receives only the difference.
    /// </summary>
    private int taxNumLast;


    void Start()
    {
        initData();
        initShow();
    }
    void FixedUpdate()
    {
        AddRemoveBT();
    }

    void initData()
    {
        taxNumLast = taxNumNow;
        // TaxInit keeps the starting share as the denominator for scaling in FenPeiTax.
        TaxInit = taxNumNow;
    }

    void initShow()
    {
        transform.Find("JXName").GetComponent<Text>().text = FormulaData.GetCityXianName(CityID,XianID);

        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = taxNumNow.ToString();
    }

    void TaxNumShow()
    {
        // The panel gets last minus now. For example, 30000 to 50000 sends -20000, so growth takes
        // from the remaining pool.
        if(taxNumLast != taxNumNow)
        {
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelP>().SetTax(taxNumLast-taxNumNow);
            taxNumLast = taxNumNow;
        }

        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = taxNumNow.ToString();
    }

    public void inputA()
    {
        // An empty field sets the share to 0, and any negative parse result does too.
        if(transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                // An increase is capped by the remaining pool. For example, with a share of 20000,
                // 5000 remaining and 40000 typed, the share becomes 25000.
                if (inputValue- taxNumNow <= transform.parent.parent.parent.parent.GetComponent<Event_20_PanelP>().TaxNumLast)
                {
                    taxNumNow = inputValue;
                }
                else
                {
                    taxNumNow = transform.parent.parent.parent.parent.GetComponent<Event_20_PanelP>().TaxNumLast + taxNumNow;
                }
            }
            else
            {
                taxNumNow = 0;
            }
        }
        else
        {
            taxNumNow = 0;
        }

        TaxNumShow();
    }

    public void FenPeiTax()//分税
    {
        // XianID -1 means the row is a city; a county row uses CityData_now row XianID + 1.
        if(XianID == -1)
        {
            if (ShowID == 0)//在城镇则提早扣除
            {
                // If the city's holder class is "-1" and field 25 is "0", the amount goes through
                // event 55. It is resolved at once when the matching decision ID is active, and
                // queued otherwise.
                if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1"
                    && Mainload.CityData_now[CityID][0][25] == "0")
                {
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[55][5]))
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(55, -1, 0, -1, -1, 0
                                            , -1, "13@" + CityID + "@-1@" + taxNumNow);
                    }
                    else
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "55|5|null|13@" + CityID + "@-1@" + taxNumNow + "|0" });
                    }
                }
                else
                {
                    // Otherwise the per-person rate is scaled by the share's fraction of its
                    // start. For example, TaxPerRen 0.1, share 50000 and TaxInit 100000 give 0.05;
                    // a field-7 value of 2000 yields ceil(100) = 100.
                    float taxNumPer = Mainload.TaxPerRen * ((float)taxNumNow / (float)TaxInit);
                    int taxChend = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID][0][7]) * taxNumPer);
                    // A zero result adds no record.
                    if (taxChend > 0)
                    {
                        // Field 6 holds '|'-joined "D~" records and is "null" when empty.
                        if (Mainload.CityData_now[CityID][0][6] == "null")
                        {
                            Mainload.CityData_now[CityID][0][6] = "D~1^" + taxChend + "^1^0^null^0^null";
                        }
                        else
                        {
                            Mainload.CityData_now[CityID][0][6] = Mainload.CityData_now[CityID][0][6] + "|D~1^" + taxChend + "^1^0^null^0^null";
                        }
                    }


                    // Each county row of the city whose field 5 class is "-1" gets its own scaled
                    // amount; county index is i - 1.
                    for (int i = 1; i < Mainload.CityData_now[CityID].Count; i++)
                    {
                        if (Mainload.CityData_now[CityID][i][5].Split('|')[0] == "-1")
                        {
                            int taxXian = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID][i][3]) * taxNumPer);
                            if (taxXian > 0)
                            {
                                // A county with holder class "-1" and field 8 "0" gets event 71
                                // instead of a record.
                                if (Mainload.CityData_now[CityID][i][0].Split('|')[0] == "-1"
                                    && Mainload.CityData_now[CityID][i][8] == "0")
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[55][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(71, -1, 0, -1, -1, 0
                                            , -1, "13@" + CityID + "@" + (i - 1) + "@" + taxXian);
                                    }
                                    else
                                    {
                                        Mainload.Event_now.Add(new List<string>() { "20", "71|5|null|13@" + CityID + "@" + (i - 1) + "@" + taxXian + "|0" });
                                    }
                                }
                                else
                                {
                                    if (Mainload.CityData_now[CityID][i][6] == "null")
                                    {
                                        Mainload.CityData_now[CityID][i][6] = "D~1^" + taxXian + "^1^0^null^0^null";
                                    }
                                    else
                                    {
                                        Mainload.CityData_now[CityID][i][6] = Mainload.CityData_now[CityID][i][6] + "|D~1^" + taxXian + "^1^0^null^0^null";
                                    }
                                }
                            }
                        }
                    }
                }              
            }
            else if(ShowID == 1)
            {
                // A military-town split checks field 26 and uses the unscaled share. The event
                // code follows TaxClass: 71 for class 1, 133 otherwise.
                if(Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1"
                    && Mainload.CityData_now[CityID][0][26] == "0")
                {
                    if(TaxClass == 1)
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "71|5|null|13@" + CityID + "@-1@" + taxNumNow + "|0" });
                    }
                    else
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "133|5|null|13@" + CityID + "@-1@" + taxNumNow + "|0" });
                    }
                }
                else
                {
                    if (Mainload.CityData_now[CityID][0][6] == "null")
                    {
                        // The record embeds TaxClass, whereas the scaled city split above always
                        // writes class 1.
                        Mainload.CityData_now[CityID][0][6] = "D~"+TaxClass+"^" + taxNumNow + "^1^0^null^0^null";
                    }
                    else
                    {
                        Mainload.CityData_now[CityID][0][6] = Mainload.CityData_now[CityID][0][6] + "|D~" + TaxClass + "^" + taxNumNow + "^1^0^null^0^null";
                    }
                }

            }

        }
        else
        {
            // The county path uses the same holder and flag test as the military-town path, on
            // field 8.
            if(Mainload.CityData_now[CityID][XianID+1][0].Split('|')[0] == "-1"
                && Mainload.CityData_now[CityID][XianID + 1][8] == "0")
            {
                if(TaxClass == 1)
                {
                    Mainload.Event_now.Add(new List<string>() { "20", "71|5|null|13@" + CityID + "@" + XianID + "@" + taxNumNow + "|0" });
                }
                else
                {
                    Mainload.Event_now.Add(new List<string>() { "20", "133|5|null|13@" + CityID + "@" + XianID + "@" + taxNumNow + "|0" });
                }
            }
            else
            {
                if(Mainload.CityData_now[CityID][XianID + 1][6] == "null")
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = "D~" + TaxClass + "^" + taxNumNow + "^1^0^null^0^null";
                }
                else
                {
                    Mainload.CityData_now[CityID][XianID + 1][6]
                        = Mainload.CityData_now[CityID][XianID + 1][6] + "|D~" + TaxClass + "^" + taxNumNow + "^1^0^null^0^null";
                }
            }

        }
    }


    void AddRemoveBT()
    {
        // Reduce takes priority when both buttons are held. Each step fires once the counter
        // exceeds ButtonLongDownCD, then the counter restarts at 0.
        if (transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                Reduce_BT();
            }
        }
        else if (transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                Add_BT();
            }
        }
        else
        {
            // Releasing sets the counter high, so the next press fires on its first fixed step
            // when ButtonLongDownCD is at most 10000.
            CD_Now = 10000;
        }
    }

    void Reduce_BT()
    {
        if(taxNumNow > 0)
        {
            // The share is clamped at 0, e.g. 5000 - 10000 gives 0; at 0 a tip shows instead.
            taxNumNow -= PerAdd;
            if(taxNumNow < 0)
            {
                taxNumNow = 0;
            }
            TaxNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    void Add_BT()
    {
        // A full step is added when the remaining pool allows it. Otherwise all of the remainder
        // is added, e.g. 3000 remaining adds 3000; with nothing left, tip 248 shows.
        if(transform.parent.parent.parent.parent.GetComponent<Event_20_PanelP>().TaxNumLast >= PerAdd)
        {
            taxNumNow += PerAdd;

            TaxNumShow();
        }
        else if(transform.parent.parent.parent.parent.GetComponent<Event_20_PanelP>().TaxNumLast > 0 &&
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelP>().TaxNumLast < PerAdd)
        {
            taxNumNow += transform.parent.parent.parent.parent.GetComponent<Event_20_PanelP>().TaxNumLast;

            TaxNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[248][Mainload.SetData[4]] });//"无剩余税额分配");
        }
    }
}
