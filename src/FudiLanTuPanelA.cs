/*
 * Exports the buildings of the current scene to an ES3 blueprint file and imports such a blueprint
 * back into the scene. Save_LanTu builds a header list and one row per building, then writes both
 * lists to the chosen file. Read_LanTu, or GuanTuBT for a blueprint bundled under Resources, loads
 * them into the shared LanTuData and LanTuBuild fields. AnalyseData runs 0.1 s later: it checks
 * the header, charges the total cost and appends each allowed row to Mainload.BuildInto_m,
 * refunding any row it rejects. updateScene follows 0.5 s after that, and the isHaveOutLv flag
 * carries the rejection result across the delay.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class FudiLanTuPanelA : MonoBehaviour
{
    /// <summary>
    /// Set by AnalyseData when a row is refunded; reset at each load so an earlier import cannot
    /// trigger the tip in updateScene.
    /// </summary>
    bool isHaveOutLv = false;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("DaoChuBT").GetComponent<Button>().onClick.AddListener(DaoChuBT);
        transform.Find("DaoRuBT").GetComponent<Button>().onClick.AddListener(DaoRuBT);
        transform.Find("Lv10A").GetComponent<Button>().onClick.AddListener(delegate { GuanTuBTA("FD10A"); });
        transform.Find("Lv15A").GetComponent<Button>().onClick.AddListener(delegate { GuanTuBTA("FD15A"); });
        initShow();
    }

    void initShow()
    {
        // Every label is read from its text row using the column selected by Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1433][Mainload.SetData[4]];
        transform.Find("DaoChuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1374][Mainload.SetData[4]];
        transform.Find("DaoRuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1375][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1117][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1435][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1436][Mainload.SetData[4]];
    }

    void DaoChuBT()
    {
        OpenFileName ofn = new OpenFileName();
        ofn.structSize = Marshal.SizeOf(ofn);
        ofn.filter = AllText.Text_UIA[1321][Mainload.SetData[4]];
        ofn.file = new string(new char[256]);
        ofn.maxFile = ofn.file.Length;
        ofn.fileTitle = new string(new char[64]);
        ofn.maxFileTitle = ofn.fileTitle.Length;
        ofn.initialDir = UnityEngine.Application.streamingAssetsPath.Replace('/', '\\');//默认路径
        ofn.title = AllText.Text_UIA[1320][Mainload.SetData[4]];
        // The save dialog gets the same flags as the open dialog in DaoRuBT, minus the 0x00001000
        // bit.
        ofn.flags = 0x00080000 | 0x00000800 | 0x00000008;

        // Save_LanTu runs only when the dialog returns true; a cancelled dialog does nothing.
        if (LocalDialog.GetSaveFileName(ofn))
        {
            Save_LanTu(ofn.file);
        }
    }

    void DaoRuBT()
    {
        OpenFileName ofn = new OpenFileName();
        ofn.structSize = Marshal.SizeOf(ofn);
        ofn.filter = AllText.Text_UIA[1321][Mainload.SetData[4]];
        ofn.file = new string(new char[256]);
        ofn.maxFile = ofn.file.Length;
        ofn.fileTitle = new string(new char[64]);
        ofn.maxFileTitle = ofn.fileTitle.Length;
        ofn.initialDir = UnityEngine.Application.streamingAssetsPath.Replace('/', '\\');//默认路径
        ofn.title = AllText.Text_UIA[1319][Mainload.SetData[4]];
        ofn.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000008;

        if (LocalDialog.GetOpenFileName(ofn))
        {
            Read_LanTu(ofn.file);
        }
    }

    /// <summary>
    /// Header: [0] is the scene code, [1] is the estate's field 37, and [2] and [3] are the summed
    /// coin and CGNum costs, all kept as strings.
    /// </summary>
    private List<string> LanTuData;
    /// <summary>
    /// One row per building: BuildInto_m fields 0 and 1, then "1","0","1", then fields 5 to 7.
    /// </summary>
    private List<List<string>> LanTuBuild;

    void Save_LanTu(string Path_Data)
    {
        // Needs at least two separators of one kind: "C:\a\b.es3" splits into 3 parts and passes,
        // while "C:\b.es3" splits into 2 and shows the tip below.
        if (((Path_Data.Split('\\').Length > 2)|| (Path_Data.Split('/').Length > 2)))
        {
            // SceneID is "code|index"; the code goes into the header and the index selects the row
            // in Fudi_now.
            string SceneID = Mainload.SceneID.Split('|')[0];
            LanTuData = new List<string>();
            LanTuBuild = new List<List<string>>();
            LanTuData = new List<string>() { SceneID, Mainload.Fudi_now[int.Parse(Mainload.SceneID.Split('|')[1])][37], "0" ,"0"};
            for (int i = 0; i < Mainload.BuildInto_m.Count; i++)
            {
                // Buildings whose type field 5 is "35" are left out of both the rows and the cost
                // totals.
                if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][5] != "35")
                {
                    List<string> BuildData = new List<string> { Mainload.BuildInto_m[i][0], 
                    Mainload.BuildInto_m[i][1],"1","0","1",
                    Mainload.BuildInto_m[i][5],Mainload.BuildInto_m[i][6],Mainload.BuildInto_m[i][7]};
                    // Field 1 of the building data is "coins|CG". For example, "200|5" adds 200 to
                    // LanTuData[2] and 5 to LanTuData[3].
                    LanTuData[2] = (int.Parse(LanTuData[2]) + int.Parse((Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][1].Split('|'))[0])).ToString();
                    LanTuData[3] = (int.Parse(LanTuData[3]) + int.Parse((Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[i][1])][1].Split('|'))[1])).ToString();
                    LanTuBuild.Add(BuildData);
                }
            }
            // PanelB is shown in mode 0 before the file is written.
            transform.parent.parent.Find("PanelB").GetComponent<LanTuPanelB>().ShowID = 0;
            transform.parent.parent.Find("PanelB").gameObject.SetActive(true);
            gameObject.SetActive(false);
            // ".es3" is appended unless the path already contains it, so both keys always go to
            // the same file.
            if (Path_Data.Contains(".es3"))
            {
                ES3.Save("LanTuData", LanTuData, Path_Data);
                ES3.Save("LanTuBuild", LanTuBuild, Path_Data);
            }
            else
            {
                ES3.Save("LanTuData", LanTuData, Path_Data + ".es3");
                ES3.Save("LanTuBuild", LanTuBuild, Path_Data + ".es3");
            }
            // The one-second delay clears isLanTuPanelOpen through CloseBT.
            Invoke("CloseBT", 1f);
        }
        else { Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[299][Mainload.SetData[4]] }); }
    }

    void Read_LanTu(string Path_Data)
    {
        isHaveOutLv = false;
        LanTuData = new List<string>();
        LanTuBuild = new List<List<string>>();
        LanTuData = ES3.Load<List<string>>("LanTuData", Path_Data);
        LanTuBuild = ES3.Load<List<List<string>>>("LanTuBuild", Path_Data);
        // AnalyseData reads the shared fields after this delay, so the two lists must stay
        // unchanged until it runs.
        Invoke("AnalyseData", .1f);
    }

    void AnalyseData()
    {
        // Lvname is used only in the tip for a blueprint whose code is not "M".
        string Lvname = "null";
        if (LanTuData[0] == "M")
        { Lvname = AllText.Text_UIA[1322][Mainload.SetData[4]]; }
        else if (LanTuData[0] == "Z")
        { Lvname = AllText.Text_UIA[1323][Mainload.SetData[4]]; }
        if (LanTuData[0]== "M")
        {
            // Import requires the blueprint's stored field 37 to be no greater than the current
            // estate's.
            if (int.Parse(LanTuData[1]) <= int.Parse(Mainload.Fudi_now[int.Parse(Mainload.SceneID.Split('|')[1])][37]))
            {
                // The whole blueprint cost must be affordable before any row is placed; nothing is
                // charged otherwise.
                if (FormulaData.GetCoinsNum() >= int.Parse(LanTuData[2]) && int.Parse(Mainload.CGNum[1]) >= int.Parse(LanTuData[3]))
                {
                    // The full total is deducted up front, and rejected rows are refunded one by
                    // one below.
                    FormulaData.ChangeCoins(-int.Parse(LanTuData[2]));
                    Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) - int.Parse(LanTuData[3])).ToString();
                    for (int i = 0; i < LanTuBuild.Count; i++)
                    {
                        // A row is placed when field 4 of its building data is at most
                        // FamilyData[2], or when its building ID is "0".
                        if ((int.Parse(Mainload.AllBuilddata[int.Parse(LanTuBuild[i][1])][4]) <= int.Parse(Mainload.FamilyData[2])) || LanTuBuild[i][1] == "0")
                        {
                            // Each placed row gets a fresh "LTB" ID from IdIndex[1]. The row list
                            // itself is added to BuildInto_m, so it carries that new ID.
                            LanTuBuild[i][0] = "LTB" + Mainload.IdIndex[1]; Mainload.IdIndex[1] += 1;
                            Mainload.BuildInto_m.Add(LanTuBuild[i]);
                            // Registers the entry just appended, at index Count - 1, for the
                            // current estate.
                            FormulaData.BuildM_AddData(int.Parse(Mainload.SceneID.Split('|')[1]), Mainload.BuildInto_m.Count - 1, 1, true);
                        }
                        else
                        {
                            isHaveOutLv = true;
                            // Refunds the row's own "coins|CG" cost. For example, with a total of
                            // 300 coins, a rejected "100|2" row returns 100 coins and 2 CGNum.
                            FormulaData.ChangeCoins(int.Parse((Mainload.AllBuilddata[int.Parse(LanTuBuild[i][1])][1].Split('|'))[0]));
                            Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + int.Parse((Mainload.AllBuilddata[int.Parse(LanTuBuild[i][1])][1].Split('|'))[1])).ToString();
                        }
                    }
                    transform.parent.parent.Find("PanelB").GetComponent<LanTuPanelB>().ShowID = 1;
                    transform.parent.parent.Find("PanelB").gameObject.SetActive(true);
                    Invoke("updateScene", 0.5f);
                    gameObject.SetActive(false);
                }
                else
                {
                    // A coin shortfall is reported first; the CGNum tip appears only when the
                    // coins are sufficient.
                    if (FormulaData.GetCoinsNum() < int.Parse(LanTuData[2]))
                    { Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[265][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(LanTuData[2])))}); }
                    else
                    { Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[266][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(LanTuData[3]))) }); }
                }
            }
            else { Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[298][Mainload.SetData[4]] }); }
        }
        else { Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[267][Mainload.SetData[4]].Replace("@", Lvname) }); }
    }
    void updateScene()
    {
        if (isHaveOutLv)
        {
            // Tells the player that some rows were refunded instead of placed.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[271][Mainload.SetData[4]] });
        }
        Mainload.isUpdateScene = true;
        Mainload.isLanTuPanelOpen = false;
    }

    /// <summary>
    /// Hides this panel's parent and opens PanelC with the chosen ID; the buttons pass "FD10A" and
    /// "FD15A".
    /// </summary>
    void GuanTuBTA(string TuID)
    {
        transform.parent.parent.Find("PanelC").GetComponent<LanTuPanelC>().LanTuID = TuID;
        transform.parent.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Follows the same load path as Read_LanTu, but reads the bytes of a TextAsset at
    /// Resources/FudiLanTu/&lt;TuID&gt;. A missing asset only logs a message and leaves the fields
    /// unchanged.
    /// </summary>
    public void GuanTuBT(string TuID)
    {
        TextAsset txt = (TextAsset)Resources.Load("FudiLanTu/" + TuID);
        if (txt == null)
        {
            Debug.Log("文件未找到！");
        }
        else
        {
            ES3File LoadDataFile = new ES3File(txt.bytes);
            isHaveOutLv = false;
            LanTuData = new List<string>();
            LanTuBuild = new List<List<string>>();
            LanTuData = LoadDataFile.Load<List<string>>("LanTuData");
            LanTuBuild = LoadDataFile.Load<List<List<string>>>("LanTuBuild");
            Invoke("AnalyseData", .1f);
        }
    }
    void CloseBT()
    {
        Mainload.isLanTuPanelOpen = false;
    }
}
