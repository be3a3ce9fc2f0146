/*
 * Fills a side panel with figures from one entry of Mainload.NongZ_now, picked by the second and
 * third '|'-separated fields of Mainload.SceneID on each enable. FixedUpdate drives three
 * refreshers. DataSShow_BB rewrites DataA only when fields 24 or 7 change, and DataSShow_CC
 * rewrites DataC, DataD and DataE on every 31st call. DataShow_DD averages field 2 into DataB on
 * its own counter, but only while Mainload.isShiFeiMode is set. OnEnable sets the indices before
 * any refresh and preloads the DataB counter so that label is filled at once; the two buttons only
 * set Mainload flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftUI_NongZData : MonoBehaviour
{
    /// <summary>
    /// First index into Mainload.NongZ_now, taken from SceneID field 1; NongZIndex is the second
    /// index, from field 2.
    /// </summary>
    private int FengdiIndex;
    private int NongZIndex;
    /// <summary>
    /// Scratch split of field 2; only the first N entries are summed, where N is field 5.
    /// </summary>
    private string[] feiwoData;
    private float AllFeiwoNum=0;

    /// <summary>
    /// DataShow_DD runs once the counter reaches FeiwoShowCD_Max and then resets to 0, so 20 means
    /// one refresh per 21 calls.
    /// </summary>
    private int FeiwoShowCD = 0;
    private int FeiwoShowCD_Max = 20;

    /// <summary>
    /// Cached copies of fields 24 and 7 so DataA is rebuilt only on change; both start null, so the
    /// first call always rebuilds.
    /// </summary>
    private string LastNongHu;
    private string LastNongHuCan;
    /// <summary>
    /// Counts 0 to 30 for DataSShow_CC; it is not reset on enable.
    /// </summary>
    private int ShowCD_now = 0;

    void Start()
    {
        // Listeners are added here rather than in OnEnable, so re-enabling the panel does not
        // stack duplicate handlers.
        transform.Find("ManageBT").GetComponent<Button>().onClick.AddListener(ManageBTBT);
        transform.Find("LanTuBT").GetComponent<Button>().onClick.AddListener(LanTuBT);

        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void FixedUpdate()
    {
        UpdateShow();
    }

    private void initShow()
    {
        // Labels are looked up by text id, with the column chosen by Mainload.SetData[4].
        transform.Find("ManageBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[962][Mainload.SetData[4]];
        transform.Find("LanTuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[420][Mainload.SetData[4]];
       
    }

    private void OnEnableData()
    {
        // For a SceneID such as "x|3|5" this selects entry [3][5]; it is re-read on every enable
        // so the panel follows the entry it was opened for.
        FengdiIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        NongZIndex = int.Parse(Mainload.SceneID.Split('|')[2]);
        FeiwoShowCD = FeiwoShowCD_Max;
    }

    private void OnEnableShow()
    {
        DataSShow_CC();
        DataShow_DD();
    }

    private void UpdateShow()
    {
        DataSShow_BB();
        DataSShow_CC();
        // Outside this mode DataB keeps the value written by OnEnableShow.
        if (Mainload.isShiFeiMode)
        {
            DataShow_DD();        
        }
    }

    private void DataSShow_BB()
    {
        if (LastNongHu != Mainload.NongZ_now[FengdiIndex][NongZIndex][24] || LastNongHuCan != Mainload.NongZ_now[FengdiIndex][NongZIndex][7])
        {
            LastNongHuCan = Mainload.NongZ_now[FengdiIndex][NongZIndex][7];
            LastNongHu = Mainload.NongZ_now[FengdiIndex][NongZIndex][24];
            // Field 24 holds three '|'-separated integers whose sum replaces "@", while field 7
            // replaces "$"; for example "2|3|1" shows 6.
            transform.Find("DataA").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[960][Mainload.SetData[4]].Replace("@", (int.Parse(LastNongHu.Split('|')[0])+ int.Parse(LastNongHu.Split('|')[1])+ int.Parse(LastNongHu.Split('|')[2])).ToString()).Replace("$", Mainload.NongZ_now[FengdiIndex][NongZIndex][7]);
        }
    }

    private void DataSShow_CC()
    {
        // Returns on 30 of every 31 calls, so the three labels below are checked on every 31st
        // call.
        if (ShowCD_now < 30)
        {
            ShowCD_now += 1;
            return;
        }
        ShowCD_now = 0;

        // Each label is written only when its composed text differs, so its colour is reset only
        // on change: reddish for a negative value, dark otherwise.
        if (transform.Find("DataD").Find("Num").GetComponent<Text>().text != AllText.Text_UIA[955][Mainload.SetData[4]] + Mainload.NongZ_now[FengdiIndex][NongZIndex][11])
        {
            transform.Find("DataD").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[955][Mainload.SetData[4]] + Mainload.NongZ_now[FengdiIndex][NongZIndex][11];
            if (float.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][11]) < 0)
            {
                transform.Find("DataD").Find("Num").GetComponent<Text>().color = new Color(0.75f, 0.14f, 0.14f);
            }
            else
            {
                transform.Find("DataD").Find("Num").GetComponent<Text>().color = new Color(0.32f, 0.24f, 0.20f);
            }
        }
        // Same pattern as DataD, applied to field 10.
        if (transform.Find("DataC").Find("Num").GetComponent<Text>().text != AllText.Text_UIA[954][Mainload.SetData[4]] + Mainload.NongZ_now[FengdiIndex][NongZIndex][10])
        {
            transform.Find("DataC").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[954][Mainload.SetData[4]] + Mainload.NongZ_now[FengdiIndex][NongZIndex][10];
            if (float.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][10]) < 0)
            {
                transform.Find("DataC").Find("Num").GetComponent<Text>().color = new Color(0.75f, 0.14f, 0.14f);
            }
            else
            {
                transform.Find("DataC").Find("Num").GetComponent<Text>().color = new Color(0.32f, 0.24f, 0.20f);
            }
        }
        // Same pattern again, applied to field 12.
        if (transform.Find("DataE").Find("Num").GetComponent<Text>().text != AllText.Text_UIA[956][Mainload.SetData[4]] + Mainload.NongZ_now[FengdiIndex][NongZIndex][12])
        {
            transform.Find("DataE").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[956][Mainload.SetData[4]] + Mainload.NongZ_now[FengdiIndex][NongZIndex][12];
            if (float.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][12]) < 0)
            {
                transform.Find("DataE").Find("Num").GetComponent<Text>().color = new Color(0.75f, 0.14f, 0.14f);
            }
            else
            {
                transform.Find("DataE").Find("Num").GetComponent<Text>().color = new Color(0.32f, 0.24f, 0.20f);
            }
        }
    }

    private void DataShow_DD()
    {
        if (FeiwoShowCD < FeiwoShowCD_Max)
        {
            FeiwoShowCD += 1;
            return;
        }
        FeiwoShowCD = 0;
        // Averages the first N values of field 2, where N is field 5; "4|6|9" with N = 2 gives
        // 5.00, and the third value is ignored.
        feiwoData = Mainload.NongZ_now[FengdiIndex][NongZIndex][2].Split('|');
        AllFeiwoNum = 0;
        for (int i = 0; i < int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5]); i++)
        {
            AllFeiwoNum += float.Parse(feiwoData[i]);
        }
        // The result is shown to two decimals and written only if the text changed.
        if (transform.Find("DataB").Find("Num").GetComponent<Text>().text != AllText.Text_UIA[961][Mainload.SetData[4]] + (AllFeiwoNum / float.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5])).ToString("f2"))
        {
            transform.Find("DataB").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[961][Mainload.SetData[4]] + (AllFeiwoNum / float.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][5])).ToString("f2");
        }
    }

    private void ManageBTBT()
    {
        // The indices are stored before the open flag is raised, so whatever reads that flag sees
        // this entry.
        Mainload.FengdiIndex_click = FengdiIndex;
        Mainload.DiXingIndex_click = NongZIndex;
        Mainload.isFNongZPanelOpen = true;
    }

    private void LanTuBT()
    {
        // Only raises the flag; this panel does nothing more.
        Mainload.isLanTuPanelOpen = true;
    }

}
