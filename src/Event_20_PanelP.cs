/*
 * Splits a tax sum among the player's holdings in proportion to a per-holding count read from
 * CityData_now, then commits the split and ends the current event. When CityID is -1, each city
 * with a positive total gets one row. Otherwise each entry of the given city gets one row. Row
 * objects get their starting share from TaxNumAll, and SetTax lets outside code shift TaxNumLast,
 * the amount shown as left to assign. SureBT only finishes when TaxNumLast is zero or below: it
 * then calls FenPeiTax on every row, drops the event from the head of Event_now and hides the
 * panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Event_20_PanelP : MonoBehaviour {

    public int ShowID;
    //显示数量 -1是本份 0以上是城市 0正库中对应的城市
    public int CityID;

    /// <summary>
    /// Set by the caller before activation; each row's starting share is a rounded fraction of this
    /// total.
    /// </summary>
    public int TaxNumAll;
    /// <summary>
    /// The divisor for shares in the single-city branch, supplied by the caller rather than
    /// computed here.
    /// </summary>
    public int RenNumAllity;
    public int TaxNumLast;

    /// <summary>
    /// Loaded in Awake because OnEnable, which builds the rows, runs before Start on the first
    /// activation.
    /// </summary>
    private GameObject PerJXTaxFenPeiA;

    private void Awake()
    {
        PerJXTaxFenPeiA = (GameObject)Resources.Load("PerJXTaxFenPei");
    }

    // Use this for initialization
    void Start () {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // Resetting to zero on each activation means a fresh panel can be confirmed without any
        // adjustment.
        TaxNumLast = 0;
    }

    private void OnEnableShow()
    {
        //先删除以前的物体
        for (int i = 0; i < transform.Find("AllJX").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllJX").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        if (CityID == -1)
        {
            // The all-cities view uses a fixed content height of 570, whatever the number of rows.
            transform.Find("AllJX").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 570);

            List<int> StartID = new List<int>();
            int NumAll = 0;
            for (int i = 0; i < Mainload.CityData_now.Count; i++)
            {
                int RenMin = 0;
                // Cities whose field 15 of entry 0 is "0" contribute 0, so they get no row below.
                if (Mainload.CityData_now[i][0][15] != "0")
                {
                    if(Mainload.CityData_now[i][0][0].Split('|')[0] == "-1")
                    {
                        // Entry 0's count (field 7) counts only when the first '|' part of its
                        // field 0 is "-1". Entries 1 and up use field 3, gated the same way on
                        // field 5.
                        RenMin += int.Parse(Mainload.CityData_now[i][0][7]);
                    }
                    for (int j = 1; j < Mainload.CityData_now[i].Count; j++)
                    {
                        if (Mainload.CityData_now[i][j][5].Split('|')[0] == "-1")
                        {
                            RenMin += int.Parse(Mainload.CityData_now[i][j][3]);
                        }

                    }
                }
                NumAll += RenMin;
                // StartID keeps one total per city index, zeros included, so position i still
                // matches city i when the rows are built.
                StartID.Add(RenMin);
            }

            int Num = 0;
            for (int i = 0; i < StartID.Count; i++)
            {
                if(StartID[i] > 0)
                {
                    GameObject perBT = Instantiate(PerJXTaxFenPeiA);
                    perBT.transform.GetComponent<PerJXTaxFenPei>().CityID = i;
                    perBT.transform.GetComponent<PerJXTaxFenPei>().XianID = -1;
                    perBT.transform.GetComponent<PerJXTaxFenPei>().ShowID = 0;
                    // Share = TaxNumAll times the city's fraction of NumAll, rounded. For example,
                    // TaxNumAll 1000 with totals 300 and 700 gives 300 and 700. A row exists only
                    // when its total is positive, which makes NumAll positive wherever this
                    // division runs.
                    perBT.transform.GetComponent<PerJXTaxFenPei>().taxNumNow = Mathf.RoundToInt(TaxNumAll * (StartID[i]*1.0f / NumAll));
                    perBT.transform.SetParent(transform.Find("AllJX").Find("Viewport").Find("Content"));
                    perBT.transform.localScale = new Vector3(1, 1, 1);
                    perBT.transform.localPosition = new Vector3(0, -27 - 45 * Num, 0);
                    Num++;
                }
            }
        }
        else
        {
            // One row slot per city entry, including entries that end up with no row.
            transform.Find("AllJX").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 30+45*Mainload.CityData_now[CityID].Count);

            int Num = 0;
            for (int i = 0; i < Mainload.CityData_now[CityID].Count; i++)
            {
                float StartData = 0;
                // Index 0 is the city's own entry and reads field 7; indices 1 and up are
                // sub-entries that read field 3. Both count only when their owner field starts
                // with "-1".
                if (i == 0)
                {
                    if (Mainload.CityData_now[CityID][0][0].Split('|')[0] == "-1")
                    {
                        StartData = float.Parse(Mainload.CityData_now[CityID][0][7]);
                    }
                }
                else
                {
                    if (Mainload.CityData_now[CityID][i][5].Split('|')[0] == "-1")
                    {
                        StartData = float.Parse(Mainload.CityData_now[CityID][i][3]);
                    }
                }

                if (StartData > 0)
                {
                    GameObject perBT = Instantiate(PerJXTaxFenPeiA);
                    perBT.transform.GetComponent<PerJXTaxFenPei>().TaxClass = ShowID;
                    perBT.transform.GetComponent<PerJXTaxFenPei>().CityID = CityID;
                    // XianID is i - 1, so entry 0 becomes -1 and sub-entries are numbered from 0.
                    // TaxClass passes ShowID through.
                    perBT.transform.GetComponent<PerJXTaxFenPei>().XianID = i-1;
                    perBT.transform.GetComponent<PerJXTaxFenPei>().ShowID = 1;
                    // Here the fraction is taken against RenNumAllity instead of a sum computed in
                    // this method.
                    perBT.transform.GetComponent<PerJXTaxFenPei>().taxNumNow = Mathf.RoundToInt(TaxNumAll * (StartData / RenNumAllity));
                    perBT.transform.SetParent(transform.Find("AllJX").Find("Viewport").Find("Content"));
                    perBT.transform.localScale = new Vector3(1, 1, 1);
                    perBT.transform.localPosition = new Vector3(0, -27 - 45 * Num, 0);
                    Num++;
                }
               
            }
        }

        TaxNumlastShow();
    }

    private void TaxNumlastShow()
    {
        // The "@" in the text template is replaced with the formatted TaxNumLast.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1276][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(TaxNumLast));
    }


    public void SetTax(int ChangeNum)
    {
        // A delta, not an absolute value: positive numbers raise the amount left to assign and
        // negative numbers lower it.
        TaxNumLast += ChangeNum;
        TaxNumlastShow();
    }

    private void SureBT()
    {
        if (TaxNumLast <= 0)
        {
            for (int i = 0; i < transform.Find("AllJX").Find("Viewport").Find("Content").childCount; i++)
            {
                // Each row's FenPeiTax is called once, in child order.
                transform.Find("AllJX").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerJXTaxFenPei>().FenPeiTax();
            }

            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            // Event_now[0] is the event this panel was resolving; removing it lets the next queued
            // event come to the front.
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            // While TaxNumLast is above zero, only a tip is queued and nothing is committed.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[247][Mainload.SetData[4]] });
        }
    }

    private void CloseBT()
    {
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
