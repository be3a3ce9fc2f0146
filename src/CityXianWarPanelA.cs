/*
 * Fills and slides in a panel describing the war at a clicked city or county. On each enable it
 * reads the click key, looks up the place's name and its RenNum and MinYuan values, finds the
 * matching entry in Mainload.WarEvent_Now, and writes each army's name, size and morale into
 * labels. Start runs once: it wires the close button, sets two fixed labels and picks the war-time
 * font size. Which side each army is drawn on depends on the event's isZhuDong field, and closing
 * only clears a shared open flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class CityXianWarPanelA : MonoBehaviour
{
    /// <summary>
    /// OnEnableData fills these and OnEnableShow reads them. They persist between showings, so any
    /// field the next lookup does not set keeps its last value.
    /// </summary>
    private int Ren_Num;
    private int MinYuan;
    private string CXName;
    private string WarTime;
    private string isZhuDong;
    private string JunName_Our;
    private string JunName_Enemy;
    private string JunNum_Our;
    private string JunNum_Enemy;
    private string ShiQi_Our;
    private string ShiQi_Enemy;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initSize();
        initShow();
    }

    void OnEnable()
    {
        // On the first activation OnEnable runs before Start, so data and labels are filled before
        // the close listener is added. The panel starts 500 units to the right and eases back to x
        // 0 in 0.3 s, overshooting slightly.
        this.transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initShow()
    {
        // Mainload.SetData[4] selects the column of each text row used throughout this panel.
        transform.Find("JunA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[93][Mainload.SetData[4]];
        transform.Find("JunB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[94][Mainload.SetData[4]];
    }

    private void initSize()
    {
        // A SetData[4] of 0 gives the war-time label an 18-point font; any other value gives 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("WarTime").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("WarTime").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }

    //输入初始数据
    private void OnEnableData()
    {
        // The click key is "city|county", and a county part of "-1" selects the city itself. For
        // example, "2|1" takes item 1 of the '|' list after '~' in city 2's text, and reads
        // columns 3 and 4 of CityData_now[2][2], because counties sit one row past their index.
        // The city branch reads row 0, columns 7 and 8.
        if (Mainload.City_XianIndex_Click.Split('|')[1] != "-1")
        {
            CXName = AllText.Text_City[int.Parse(Mainload.City_XianIndex_Click.Split('|')[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(Mainload.City_XianIndex_Click.Split('|')[1])];
            Ren_Num = int.Parse(Mainload.CityData_now[int.Parse(Mainload.City_XianIndex_Click.Split('|')[0])][int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]) + 1][3]);
            MinYuan = int.Parse(Mainload.CityData_now[int.Parse(Mainload.City_XianIndex_Click.Split('|')[0])][int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]) + 1][4]);
        }
        else
        {
            CXName = AllText.Text_City[int.Parse(Mainload.City_XianIndex_Click.Split('|')[0])][Mainload.SetData[4]].Split('~')[0];
            Ren_Num = int.Parse(Mainload.CityData_now[int.Parse(Mainload.City_XianIndex_Click.Split('|')[0])][0][7]);
            MinYuan = int.Parse(Mainload.CityData_now[int.Parse(Mainload.City_XianIndex_Click.Split('|')[0])][0][8]);
        }
        // Only the first event whose field 3 equals the click key is used, since both branches
        // below leave the loop. With no match, the war fields keep the values from the previous
        // showing.
        for (int a = 0; a < Mainload.WarEvent_Now.Count; a++)
        {
            if (Mainload.City_XianIndex_Click == Mainload.WarEvent_Now[a][3])
            {
                WarTime = Mainload.WarEvent_Now[a][10];
                isZhuDong = Mainload.WarEvent_Now[a][2];
                JunNum_Our = Mainload.WarEvent_Now[a][4];
                ShiQi_Our = Mainload.WarEvent_Now[a][5];
                JunNum_Enemy = Mainload.WarEvent_Now[a][7];
                ShiQi_Enemy = Mainload.WarEvent_Now[a][8];
                // Field 0 picks our army's label: "-1", "-2", "-3" and anything whose part before
                // '@' is "-4" map to fixed texts. A non-negative number fills the template's "@"
                // with FormulaData.GetShijiaName of that number.
                if (Mainload.WarEvent_Now[a][0] == "-1")
                {
                    JunName_Our = AllText.Text_UIA[98][Mainload.SetData[4]];
                }
                else if (Mainload.WarEvent_Now[a][0] == "-2")
                {
                    JunName_Our = AllText.Text_UIA[68][Mainload.SetData[4]];
                }
                else if (Mainload.WarEvent_Now[a][0] == "-3")
                {
                    JunName_Our = AllText.Text_UIA[1635][Mainload.SetData[4]];
                }
                else if (Mainload.WarEvent_Now[a][0].Split('@')[0] == "-4")
                {
                    JunName_Our = AllText.Text_UIA[1668][Mainload.SetData[4]];
                }
                else if (int.Parse(Mainload.WarEvent_Now[a][0]) >= 0)
                {
                    JunName_Our = AllText.Text_UIA[99][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(Mainload.WarEvent_Now[a][0]), false));
                }
                // Only a "0" part names a rebel army from Text_PanJun; any other enemy gets no
                // name, as in the war reports.
                if (Mainload.WarEvent_Now[a][6].Split('|')[0] != "0")
                {
                    JunName_Enemy = "";
                    break;
                }
                else
                {
                    JunName_Enemy = AllText.Text_PanJun[int.Parse(Mainload.WarEvent_Now[a][6].Split('|')[1])][Mainload.SetData[4]];
                    return;
                }
            }
        }
    }

    //数据刷新
    private void OnEnableShow()
    {
        //城县名字
        transform.Find("CXName").GetComponent<Text>().text = AllText.Text_UIA[95][Mainload.SetData[4]].Replace("@", CXName);
        //人口
        transform.Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[64][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Ren_Num));
        //民怨
        transform.Find("MinYuan").GetComponent<Text>().text = AllText.Text_UIA[79][Mainload.SetData[4]].Replace("@", MinYuan.ToString());
        //双方信息
        transform.Find("WarTime").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[96][Mainload.SetData[4]].Replace("@", WarTime);
        // With isZhuDong "0", the enemy goes in JunA and our army in JunB; any other value swaps
        // them. The counts pass through int.Parse, so event fields 4 and 7 must be integer
        // strings.
        if (isZhuDong == "0")//主动
        {
            //左敌右我
            transform.Find("JunA").Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[97][Mainload.SetData[4]].Replace("@", JunName_Enemy);
            transform.Find("JunA").Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[58][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(JunNum_Enemy)));
            transform.Find("JunA").Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[59][Mainload.SetData[4]].Replace("@", ShiQi_Enemy);

            transform.Find("JunB").Find("JunName").GetComponent<Text>().text = JunName_Our;
            transform.Find("JunB").Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[62][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(JunNum_Our)));
            transform.Find("JunB").Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[63][Mainload.SetData[4]].Replace("@", ShiQi_Our);
        }
        else
        {
            //左我右敌
            transform.Find("JunB").Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[97][Mainload.SetData[4]].Replace("@", JunName_Enemy);
            transform.Find("JunB").Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[58][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(JunNum_Enemy)));
            transform.Find("JunB").Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[59][Mainload.SetData[4]].Replace("@", ShiQi_Enemy);

            transform.Find("JunA").Find("JunName").GetComponent<Text>().text = JunName_Our;
            transform.Find("JunA").Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[62][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(JunNum_Our)));
            transform.Find("JunA").Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[63][Mainload.SetData[4]].Replace("@", ShiQi_Our);
        }
    }

    private void CloseBT()
    {
        // This only clears the shared flag; this method does not deactivate the panel.
        Mainload.isCityXianWarPanelOpen = false;
    }
}
