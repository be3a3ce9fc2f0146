/*
 * Runs a production building inside a farm scene, working from the building's record in
 * Mainload.BuildInto_z, which is found by the parent's sibling index. It keeps the building's
 * staffing flag in step with the shared worker pool in Mainload.LastNonghuNum_Open[2] and credits
 * output once per twelve in-game months. Start parses the record and settles staffing. FixedUpdate
 * polls the pool after a start-up delay and reruns the accrual whenever the month changes, and the
 * button moves stored output into Mainload.Prop_have. Record field 7 holds the stored count and
 * field 8 the 'year|month' that accrual is measured from, and several methods rewrite these shared
 * strings in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.IO.Compression;
using UnityEngine.SceneManagement;

public class ZuoFangShow : MonoBehaviour
{
    /// <summary>
    /// Workers this building takes from the pool while staffed, parsed from the building class
    /// data; it may be fractional.
    /// </summary>
    private float NeedNonghuNum;
    private int SceneIndex;
    private int NongZindex;
    private int BuildClassID;

    /// <summary>
    /// Month last seen by FixedUpdate; -1 forces UpdateShow on the next tick, which InitData and
    /// GetPropBT both rely on.
    /// </summary>
    private int MonthLast;
    /// <summary>
    /// Months per output batch: UpdateShow credits one batch for each full 12 months since the
    /// stamp in record field 8.
    /// </summary>
    private int GetPropTimeCD = 12;

    /// <summary>
    /// Index 0 is the produced prop ID and index 1 the stored count as a string, mirrored from
    /// record field 7; UpdateShowB reads index 1 to decide whether to show the collect button.
    /// </summary>
    List<string> Prop_Out;

    /// <summary>
    /// Ticks counted in UpdateData before AnPaiNongHuAuto(1) starts running.
    /// </summary>
    int UpdateCD_Max = 60;
    int UpdateCD_now;

    GameObject _NoManTip;
    GameObject _GetPropBT;
    void Awake()
    {
        _NoManTip = transform.Find("UIBT").Find("NoManTip").gameObject;
        _GetPropBT = transform.Find("UIBT").Find("GetPropBT").gameObject;
    }
    void Start()
    {
        transform.Find("UIBT").Find("GetPropBT").GetComponent<Button>().onClick.AddListener(GetPropBT);
        // InitData must run before anything reads Prop_Out: it fills Prop_Out and then calls
        // AnPaiNongHuAuto(0), whose UpdateShowB reads Prop_Out and the objects cached in Awake.
        InitData();
        InitShow();
        InitSize();
    }

    void FixedUpdate()
    {
        UpdateData();
        // MonthLast starts at -1, so the first tick always runs UpdateShow; after that it runs
        // once per change of Mainload.Time_now[1].
        if (MonthLast != Mainload.Time_now[1])
        {
            MonthLast = Mainload.Time_now[1];
            UpdateShow();
        }
    }
    void InitData()
    {
        // A random starting count makes the delay before the first worker poll differ between
        // building instances.
        UpdateCD_now = TrueRandom.GetRanom(UpdateCD_Max);
        MonthLast = -1;
        // Mainload.SceneID is '|'-separated; fields 1 and 2 index the farm entry in
        // Mainload.NongZ_now that UpdateShow and GetPropBT read and write.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        NongZindex = int.Parse(Mainload.SceneID.Split('|')[2]);
        BuildClassID = int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][1]);
        // Class data field 3 is '|'-separated: the first '@' item of its fourth part is the worker
        // need, and the first '@' item of its third part is 'propID~baseOutput'.
        NeedNonghuNum = float.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[3].Split('@')[0]);
        Prop_Out = new List<string> { Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[0], Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] };
        // Record field 9 is the saved staffing flag: "0" means unstaffed and any other value means
        // staffed.
        if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] == "0")
        {
            transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
        }
        else 
        {
            transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
        }
        // Mode 0 takes workers from the pool for a building saved as staffed, or drops the flag if
        // the pool is short.
        AnPaiNongHuAuto(0);
    }

    void InitShow()
    {
        transform.Find("UIBT").Find("NoManTip").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1219][Mainload.SetData[4]];
    }
    void InitSize()
    {
        // Language index 0 gets a narrower tip box (1.2 wide); every other index gets 1.5.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta = new Vector2(1.2f, 0.4f);
        }
        else
        {
            transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta = new Vector2(1.5f, 0.4f);
        }
    }

    void UpdateData()
    {
        // The counter is not reset, so once it reaches UpdateCD_Max the poll runs on every later
        // FixedUpdate.
        if (UpdateCD_now<UpdateCD_Max)
        {
            UpdateCD_now++;
            return;
        }
        AnPaiNongHuAuto(1);

    }

    /// <summary>
    /// Both the tip and the button are hidden in edit, build or ShiFei mode; otherwise the tip
    /// shows while unstaffed and the button shows while the stored count is above 0.
    /// </summary>
    void UpdateShowB()
    {
        if (Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode)
        {
            if (_NoManTip.activeSelf)
            {
                _NoManTip.SetActive(false);
            }
            if (_GetPropBT.activeSelf )
            {
                _GetPropBT.SetActive(false);
            }
        }
        else 
        {
            // Toggles only when the tip's state equals the staffing flag, which means it is out of
            // step, so SetActive is not called on every tick.
            if (_NoManTip.activeSelf == transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                _NoManTip.SetActive(!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu);
            }
            if (int.Parse(Prop_Out[1]) > 0)
            {
                if (!_GetPropBT.activeSelf)
                {
                    _GetPropBT.SetActive(true);
                }
            }
            else
            {
                if (_GetPropBT.activeSelf)
                {
                    _GetPropBT.SetActive(false);
                }
            }
        }
        // Runs in every mode: with isAutoJiaoZuThisNongZ set, the stored count is set to 0 and the
        // accrual stamp moves to December of the farm's field-25 year.
        if (Mainload.isAutoJiaoZuThisNongZ && Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] != "0")
        {
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
            Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[SceneIndex][NongZindex][25] + "|12";
            _GetPropBT.SetActive(false);
        }
    }
  

    /// <summary>
    /// Reconciles the staffing flag with the pool in Mainload.LastNonghuNum_Open[2]; id 0 is the
    /// initial pass from InitData and id 1 the periodic poll. Whenever the building is or becomes
    /// unstaffed, record field 8 is stamped with the current 'year|month', so time spent unstaffed
    /// is not counted toward output. Example: with a need of 2 and a pool of 5, an unstaffed
    /// building under id 1 leaves the pool at 3 and sets field 9 to "1".
    /// </summary>
    void AnPaiNongHuAuto(int id)
    {
        if (id==0)//初次进入
        {
            if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                if (Mainload.LastNonghuNum_Open[2]>=NeedNonghuNum)
                {
                    Mainload.LastNonghuNum_Open[2] = Mainload.LastNonghuNum_Open[2] - NeedNonghuNum;
                }
                else 
                {
                    transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "0";
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
                }
            }
            else 
            {
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
            }

        }
        else if (id == 1)
        {
            if (!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                if (Mainload.LastNonghuNum_Open[2] >= NeedNonghuNum)
                {
                    Mainload.LastNonghuNum_Open[2] = Mainload.LastNonghuNum_Open[2] - NeedNonghuNum;
                    transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "1";
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
                }
                else
                {
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
                }
            }
            else if (Mainload.LastNonghuNum_Open[2]<0) 
            {

                Mainload.LastNonghuNum_Open[2] = Mainload.LastNonghuNum_Open[2] + NeedNonghuNum;
                transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "0";
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString();
            }
        }
        // Visibility is refreshed after every call, whichever branch ran.
        UpdateShowB();
    }
    void UpdateShow()
    {
        // tempzhi is the 'year|month' stamp from record field 8.
        string[] tempzhi = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8].Split('|');
        int AllMonthCount = 0;
        List<string> lastShouCang = new List<string> {
                 tempzhi[0], tempzhi[1]
   };
        // Farm field 25 is compared as a year; a stamp from that year or earlier is replaced by
        // December of that year before months are counted.
        if (int.Parse(tempzhi[0]) > int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25])) 
        {
            // Example: a stamp of 3|5 and a current time of 4|8 give (4-3)*12 + (8-5) = 15 months.
            AllMonthCount = (Mainload.Time_now[0] - int.Parse(tempzhi[0])) * 12 + (Mainload.Time_now[1] - int.Parse(tempzhi[1]));
        }
        else 
        {
          lastShouCang = new List<string> { Mainload.NongZ_now[SceneIndex][NongZindex][25], "12" };
          Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[SceneIndex][NongZindex][25]+"|12";
          AllMonthCount = (Mainload.Time_now[0] - int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25])) * 12 + (Mainload.Time_now[1] - 12);
        }


        if (AllMonthCount>= GetPropTimeCD)
        {
            //熟练
             int ShuLian = int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][3]);
           //快慢
             int KuaiMan = int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][2]);

             // Counts whole batches only: 15 months give 1 and 24 give 2, and the remainder
             // carries over through the new stamp.
             int addNum = Mathf.FloorToInt(AllMonthCount / (float)GetPropTimeCD);



    
            // The stored count grows by addNum times the per-batch yield from
            // FormulaData.NongZZuoFangOut, which is given the class base output (the part after
            // '~'), ShuLian and KuaiMan.
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]= (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7])+addNum* FormulaData.NongZZuoFangOut(int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[1]), ShuLian, KuaiMan)).ToString();
            // DiyNum and ceshi move the stamp forward by exactly addNum*12 months and keep the
            // month within 1..12. From 3|5 with addNum 1, DiyNum = (5+12-1)/12 = 1 and ceshi =
            // 17%12 = 5, giving 4|5. From month 12, (12+12)%12 = 0 becomes 12.
            int DiyNum = Mathf.FloorToInt((int.Parse(lastShouCang[1]) + addNum * GetPropTimeCD-1) / 12f);
            int ceshi = (int.Parse(lastShouCang[1]) + addNum * GetPropTimeCD)%12;
            if (ceshi==0)
            {
                ceshi = 12;
            }
           
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] =( int.Parse(lastShouCang[0]) + DiyNum).ToString() +"|" +ceshi.ToString();

            Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
        }
        else 
        {
            // With fewer than 12 months, if the stamp was reset to the field-25 year above, the
            // stored count is set to 0.
            if (int.Parse(tempzhi[0]) <= int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25])) 
            {
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
            }
            Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
        }

    }

    /// <summary>
    /// Moves stored output into Mainload.Prop_have, capped by Mainload.FamilyData[5], which is
    /// reduced by the amount moved. Example: 30 stored with a cap of 20 moves 20, leaves 10 in the
    /// building, sets the cap to 0 and adds a second tip from Text_TipShow[21].
    /// </summary>
    void GetPropBT()
    {
        int addUseExp = 0;//专用经验
        if (int.Parse(Prop_Out[1])<=int.Parse(Mainload.FamilyData[5]))
        {

            bool istrue = false;
            // Adds to an existing Prop_have entry for this prop ID, or appends a new 'id, count'
            // entry if there is none.
            for (int i=0;i<Mainload.Prop_have.Count;i++)
            {
                if (Mainload.Prop_have[i][0]== Prop_Out[0])
                {
                    istrue = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1])+ int.Parse(Prop_Out[1])).ToString();
                    break;
                }
            }
            if (!istrue)
            {
                Mainload.Prop_have.Add(new List<string> {
        Prop_Out[0],
        Prop_Out[1]
   });
            }
            addUseExp = int.Parse(Prop_Out[1]);
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";

            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - int.Parse(Prop_Out[1])).ToString();
            Mainload.Tip_Show.Add(new List<string> {
         "0","@ +$".Replace("@", (AllText.Text_AllProp[int.Parse(Prop_Out[0])][Mainload.SetData[4]])).Replace("$", Prop_Out[1])
   });

        }
        else
        {

            // When the cap is already 0, nothing moves and only the Text_TipShow[21] tip is added.
            if (int.Parse(Mainload.FamilyData[5]) > 0)
            {
                bool istrue = false;
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == Prop_Out[0])
                    {
                        istrue = true;
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Mainload.FamilyData[5])).ToString();
                        break;
                    }
                }
                if (!istrue)
                {
                    Mainload.Prop_have.Add(new List<string> {
                Prop_Out[0],Mainload.FamilyData[5]
                 });
                }
                addUseExp = int.Parse(Mainload.FamilyData[5]);
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]) - int.Parse(Mainload.FamilyData[5])).ToString();
                Mainload.Tip_Show.Add(new List<string> {
         "0","@ +$".Replace("@", (AllText.Text_AllProp[int.Parse(Prop_Out[0])][Mainload.SetData[4]])).Replace("$", Mainload.FamilyData[5])
   });
                Mainload.FamilyData[5] = "0";
            }


            Mainload.Tip_Show.Add(new List<string> {
                "1",AllText.Text_TipShow[21][Mainload.SetData[4]]
  });

        }
        Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
        // Makes the next FixedUpdate rerun UpdateShow against the updated record.
        MonthLast = -1;
        // The moved units are added to field 5 of the matching '@' record in farm field 14, which
        // is a '|' list. Records whose first item differs are copied unchanged, and the list is
        // rejoined in its original order.
        if (addUseExp > 0)
        {
            string[] PropUseData = Mainload.NongZ_now[SceneIndex][NongZindex][14].Split('|');
            // "null" marks that nothing has been appended yet, so the first record gets no leading
            // '|'.
            string AlterPropUseData = "null";

            for (int i = 0; i < PropUseData.Length; i++)
            {
                if (PropUseData[i].Split('@')[0] == Prop_Out[0])
                {
                    PropUseData[i] = PropUseData[i].Split('@')[0] + "@" + PropUseData[i].Split('@')[1] + "@" + PropUseData[i].Split('@')[2] + "@" + PropUseData[i].Split('@')[3] + "@" + PropUseData[i].Split('@')[4] + "@" + (int.Parse(PropUseData[i].Split('@')[5]) + addUseExp);
                    if (AlterPropUseData == "null")
                    {
                        AlterPropUseData = PropUseData[i];
                    }
                    else
                    {
                        AlterPropUseData = AlterPropUseData + "|" + PropUseData[i];
                    }
                }
                else
                {
                    if (AlterPropUseData == "null")
                    {
                        AlterPropUseData = PropUseData[i];
                    }
                    else
                    {
                        AlterPropUseData = AlterPropUseData + "|" + PropUseData[i];
                    }
                }

            }
            Mainload.NongZ_now[SceneIndex][NongZindex][14] = AlterPropUseData;


        }






    }
    /// <summary>
    /// Returns this building's worker need to Mainload.LastNonghuNum_Open[1], but only while it is
    /// staffed.
    /// </summary>
    void BackNongHu()
    {
        if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
        {
            Mainload.LastNonghuNum_Open[1] = Mainload.LastNonghuNum_Open[1] + NeedNonghuNum;
        }
    }

}
