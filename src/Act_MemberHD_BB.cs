/*
 * Builds a scrollable list of attack targets, with one PerCityKingAttack row for each city or
 * sub-location in Mainload.CityID_CanAttack that is occupied and not already under a current war
 * event. The list is rebuilt from scratch on every enable. FanWangID must be set by the caller
 * before activation, because it is copied into each row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHD_BB : MonoBehaviour
{
    public int FanWangID;
    GameObject PerCityKingAttackA;

    void Awake()
    {
        // Awake runs before the first OnEnable, so the prefab is loaded before OnEnableShow first
        // instantiates rows.
        PerCityKingAttackA = (GameObject)Resources.Load("PerCityKingAttack");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        InitShow();
    }
    void OnEnable()
    {
        OnEnableShow();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1514][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        // Destroy is deferred until the end of the frame, so childCount does not shrink during
        // this loop and each index still reaches a distinct old child.
        for (int i = 0; i < transform.Find("AllPosi").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllPosi").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int SumNum = 0;
        // Each entry in CoverList is a "CityID|XianID" key taken from WarEvent_Now column 3, with
        // -1 standing for the city itself. Matching keys are left out of the list.
        List<string> CoverList = new List<string>();
        for (int f = 0; f < Mainload.WarEvent_Now.Count; f++)
        {
            CoverList.Add(Mainload.WarEvent_Now[f][3]);
        }
        for (int t = 0; t < Mainload.CityID_CanAttack.Count; t++)
        {
            int CityID = Mainload.CityID_CanAttack[t];
            for (int k = 0; k < Mainload.CityData_now[CityID].Count; k++)
            {
                // Entry 0 of a city's data is the city itself and is checked in column 0. Entries
                // 1 and up are sub-locations checked in column 5, and they get XianID k-1, so
                // entry 3 becomes XianID 2.
                if (k == 0)
                {
                    if (Mainload.CityData_now[CityID][k][0].Split('|')[0] != "-1" && !CoverList.Contains(CityID.ToString() + "|-1"))
                    {
                        GameObject NewA = Instantiate(PerCityKingAttackA);
                        NewA.transform.GetComponent<PerCityKingAttack>().FanWangIndex = FanWangID;
                        NewA.transform.GetComponent<PerCityKingAttack>().CityID = CityID;
                        NewA.transform.GetComponent<PerCityKingAttack>().XianID = -1;
                        NewA.transform.SetParent(transform.Find("AllPosi").Find("Viewport").Find("Content"));
                        NewA.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Rows stack 50 units apart starting at y = -30, so the first three rows
                        // sit at -30, -80 and -130.
                        NewA.transform.localPosition = new Vector3(0, -30 - 50 * SumNum, 0);
                        SumNum++;
                    }                   
                }
                else
                {
                    if (Mainload.CityData_now[CityID][k][5].Split('|')[0] != "-1")
                    {
                        if (!CoverList.Contains(CityID.ToString() + "|" + (k-1).ToString()))
                        {
                            GameObject NewA = Instantiate(PerCityKingAttackA);
                            NewA.transform.GetComponent<PerCityKingAttack>().FanWangIndex = FanWangID;
                            NewA.transform.GetComponent<PerCityKingAttack>().CityID = CityID;
                            NewA.transform.GetComponent<PerCityKingAttack>().XianID = k-1;
                            NewA.transform.SetParent(transform.Find("AllPosi").Find("Viewport").Find("Content"));
                            NewA.transform.localScale = new Vector3(1f, 1f, 1f);
                            NewA.transform.localPosition = new Vector3(0, -30 - 50 * SumNum, 0);
                            SumNum++;
                        }                    
                    }
                }
            }
            // The content height is reset after each city, so the last city's pass leaves 50 + 50
            // × total rows. For example, 3 rows give a height of 200.
            transform.Find("AllPosi").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 50 * SumNum);
        }
    }
    void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
