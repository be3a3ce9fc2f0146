/*
 * Shows one office slot: on Start it reads the slot's holder record from
 * Mainload.KingCityData_now[GuanIndex], fills the labels, spawns a member card for the holder and
 * decides which action buttons are visible. The record is split into a numeric index and a member
 * id. MemberShow may overwrite both with -2 and "null" when the holder lookup fails, and BTShow
 * reads those possibly updated values, so the two must run in that order. Each of the four buttons
 * opens one panel under the fifth ancestor and hides the other listed panels, passing either the
 * slot as GuanIndex + 2 or the holder's index and id.
 */
using UnityEngine;
using System;
using DG.Tweening;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PerWuGuanPosi : MonoBehaviour
{
    /// <summary>
    /// Position of this slot in Mainload.KingCityData_now; the title table, the panels and the
    /// GuanZhi_Null call all use it shifted by two.
    /// </summary>
    public int GuanIndex;

    /// <summary>
    /// First '|' field of the slot record. MemberShow builds a card for -1, -100 or any value of 0
    /// or more, and sets -2 itself when the holder lookup fails.
    /// </summary>
    int ShijiaIndex_Guan;
    /// <summary>
    /// Second '|' field of the slot record, passed with the index to FormulaData.Get_Memberindex
    /// and to PanelF; it becomes the literal "null" together with the -2 index.
    /// </summary>
    string MemberID_Guan;

    /// <summary>
    /// Prefab loaded in InitData and cloned by MemberShow for the holder card.
    /// </summary>
    GameObject PerMemberA;

    /// <summary>
    /// Listeners are wired first, then the record is parsed before any display step reads
    /// ShijiaIndex_Guan or MemberID_Guan.
    /// </summary>
    private void Start()
    {
        transform.Find("RenMingBT").GetComponent<Button>().onClick.AddListener(RenMingBT);
        transform.Find("BaMianBT").GetComponent<Button>().onClick.AddListener(BaMianBT);
        transform.Find("CiGuanBT").GetComponent<Button>().onClick.AddListener(CiGuanBT);
        transform.Find("TanHeBT").GetComponent<Button>().onClick.AddListener(TanHeBT);

        //==================================
        InitData();

        //==================================
        InitShow();

        //==================================
        intSize();

    }

    void InitData()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");

        // Field 0 must parse as an integer, or int.Parse throws and the rest of Start does not
        // run. For a record "3|abc" the index becomes 3 and the id "abc".
        ShijiaIndex_Guan = int.Parse(Mainload.KingCityData_now[GuanIndex].Split('|')[0]);
        MemberID_Guan = Mainload.KingCityData_now[GuanIndex].Split('|')[1];
    }

    void InitShow()
    {
        // The title is field GuanIndex + 2 of a '|'-joined string picked by Mainload.SetData[4],
        // the same selector used for every label here; GuanIndex 0 takes the third field.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllShenFen[5][3][Mainload.SetData[4]].Split('|')[GuanIndex + 2];
        transform.Find("RenMingBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("BaMianBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];

        transform.Find("CiGuanBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];

        transform.Find("TanHeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];
        transform.Find("isBeiTanHe").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1288][Mainload.SetData[4]];
        //==================================
        MemberShow();
        //==================================
        BTShow();
    }

    void intSize()
    {
        // A Mainload.SetData[4] of 0 gets an 18-point title, any other value 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Title").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Title").GetComponent<Text>().fontSize = 16;
        }
    }

    void MemberShow()
    {
        // Get_Memberindex returns an int that is compared here as text; a -1 result takes the else
        // branch below.
        string MemberIndex = FormulaData.Get_Memberindex(ShijiaIndex_Guan, 0, MemberID_Guan).ToString();

        if (MemberIndex != "-1")
        {
            if (ShijiaIndex_Guan == -1)
            {
                // The three branches clone the same prefab and differ only in the ShowId given to
                // PerMemberBT, with the >= 0 branch also passing the index. Any other index, such
                // as -2, produces no card.
                GameObject PerMemberB = (GameObject)Instantiate(PerMemberA);
                // The card's GameObject name carries the member index as text.
                PerMemberB.name = MemberIndex;
                PerMemberB.transform.GetComponent<PerMemberBT>().ShowId = 15;

                // SetParent keeps the world transform by default, so scale and local position are
                // reset afterwards to put the card at the Show origin at unit size.
                PerMemberB.transform.SetParent(transform.Find("Show"));
                PerMemberB.transform.localScale = new Vector3(1, 1, 1);
                PerMemberB.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (ShijiaIndex_Guan == -100)
            {
                //委任的人
                GameObject PerMemberB = (GameObject)Instantiate(PerMemberA);
                PerMemberB.name = MemberIndex;
                PerMemberB.transform.GetComponent<PerMemberBT>().ShowId = 1;

                PerMemberB.transform.SetParent(transform.Find("Show"));
                PerMemberB.transform.localScale = new Vector3(1, 1, 1);
                PerMemberB.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (ShijiaIndex_Guan >= 0)
            {
                GameObject PerMemberB = (GameObject)Instantiate(PerMemberA);
                PerMemberB.name = MemberIndex;
                PerMemberB.transform.GetComponent<PerMemberBT>().ShowId = 14;
                PerMemberB.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex_Guan;


                PerMemberB.transform.SetParent(transform.Find("Show"));
                PerMemberB.transform.localScale = new Vector3(1, 1, 1);
                PerMemberB.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        else
        {
            // Runs only when the slot is not already -2: GuanZhi_Null is called for slot GuanIndex
            // + 2, and the local fields take the same -2 and "null" markers so BTShow follows its
            // -2 paths.
            if (ShijiaIndex_Guan != -2)
            {
                FormulaData.GuanZhi_Null(3, (GuanIndex + 2), -1, -1, "null", 2, -1);

                ShijiaIndex_Guan = -2;
                MemberID_Guan = "null";
            }
        }
    }

    void BTShow()
    {
        // Index -1 shows CiGuanBT alone; every other button and the isBeiTanHe marker are hidden.
        if (ShijiaIndex_Guan == -1)
        {
            //空缺
             transform.Find("CiGuanBT").gameObject.SetActive(true);
            transform.Find("BaMianBT").gameObject.SetActive(false);
            transform.Find("RenMingBT").gameObject.SetActive(false);
            transform.Find("TanHeBT").gameObject.SetActive(false);
            transform.Find("isBeiTanHe").gameObject.SetActive(false);
        }
        else
        {
            // If any of these three Guan_JingCheng entries has -1 as its first field, or
            // FamilyData[9] is "1", exactly one button is shown: RenMingBT for a -2 slot, BaMianBT
            // otherwise. The early return skips the hiding at the end of the method.
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1" ||
            Mainload.Guan_JingCheng[1][1].Split('|')[0] == "-1" ||
            Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1" ||
            Mainload.FamilyData[9] == "1")
            {
                //免罢确认
                if (ShijiaIndex_Guan == -2)
                {
                    transform.Find("RenMingBT").gameObject.SetActive(true);
                    transform.Find("CiGuanBT").gameObject.SetActive(false);
                    transform.Find("BaMianBT").gameObject.SetActive(false);
                    transform.Find("TanHeBT").gameObject.SetActive(false);
                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                }
                else
                {
                    transform.Find("RenMingBT").gameObject.SetActive(false);
                    transform.Find("CiGuanBT").gameObject.SetActive(false);
                    transform.Find("BaMianBT").gameObject.SetActive(true);
                    transform.Find("TanHeBT").gameObject.SetActive(false);
                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                }
                return;
            }
            else if (Mainload.Guan_JingCheng[0][7].Split('|')[0] == "-1" ||
            Mainload.Guan_JingCheng[0][8].Split('|')[0] == "-1" ||
            Mainload.Guan_JingCheng[0][9].Split('|')[0] == "-1" ||
            Mainload.Guan_JingCheng[0][10].Split('|')[0] == "-1" ||
            Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1")
            {
                //御史大夫一次弹劾
                if (ShijiaIndex_Guan != -2)
                {
                    //显示开始弹劾按钮
                    if (!FormulaData.isTanHeNow(ShijiaIndex_Guan, FormulaData.Get_Memberindex(ShijiaIndex_Guan, 0, MemberID_Guan)))
                    {
                        transform.Find("TanHeBT").gameObject.SetActive(true);
                        transform.Find("isBeiTanHe").gameObject.SetActive(false);
                    }
                    else
                    {
                        //已经被弹劾
                        transform.Find("isBeiTanHe").gameObject.SetActive(true);
                        transform.Find("TanHeBT").gameObject.SetActive(false);
                    }

                    
                }
                else
                {
                    transform.Find("TanHeBT").gameObject.SetActive(false);
                    transform.Find("isBeiTanHe").gameObject.SetActive(false);
                }
            }
            else
            {
                transform.Find("TanHeBT").gameObject.SetActive(false);
                transform.Find("isBeiTanHe").gameObject.SetActive(false);
            }

            // Reached only from the two paths without an early return, so RenMingBT, CiGuanBT and
            // BaMianBT stay hidden whenever TanHeBT or isBeiTanHe may be visible.
            transform.Find("RenMingBT").gameObject.SetActive(false);
            transform.Find("CiGuanBT").gameObject.SetActive(false);
            transform.Find("BaMianBT").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens PanelC for slot GuanIndex + 2 and hides every other listed panel; every lookup climbs
    /// five parents, so this object must sit exactly five levels below the panel container.
    /// </summary>
    void RenMingBT()
    {
        // GuanIndex is assigned before activation, so it is already set by the time PanelC is
        // enabled.
        transform.parent.parent.parent.parent.parent.Find("PanelC").GetComponent<KingCityDataPanelC>().GuanIndex = GuanIndex + 2;
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens PanelB with ShowID 0, while CiGuanBT opens the same panel with ShowID 1; both pass
    /// slot GuanIndex + 2 and set the fields before activating the panel.
    /// </summary>
    void BaMianBT()
    {
        transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<KingCityDataPanelB>().ShowID = 0;     //免罢
        transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<KingCityDataPanelB>().GuanIndex = GuanIndex + 2;  //官职序号
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same steps as BaMianBT except for ShowID 1.
    /// </summary>
    void CiGuanBT()
    {
        transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<KingCityDataPanelB>().ShowID = 1;     //辞官
        transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<KingCityDataPanelB>().GuanIndex = GuanIndex + 2;  //官职序号
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike the other handlers, passes the holder's index and member id rather than the slot
    /// number, then shows PanelF and hides every other listed panel.
    /// </summary>
    void TanHeBT()
    {
        transform.parent.parent.parent.parent.parent.Find("PanelF").GetComponent<KingCityDataPanelF>().ShiJiaIndex_BeTanhe = ShijiaIndex_Guan;     //弹劾成员所属世家序号
        transform.parent.parent.parent.parent.parent.Find("PanelF").GetComponent<KingCityDataPanelF>().MemberID_BeTanhe = MemberID_Guan;  //弹劾成员id
        transform.parent.parent.parent.parent.parent.Find("PanelF").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelI").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelK").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelT").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelW").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelY").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZ").gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelZA").gameObject.SetActive(false);
    }
} 
