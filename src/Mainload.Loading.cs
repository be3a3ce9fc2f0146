using System.Collections.Generic;
using UnityEngine;

public partial class Mainload : MonoBehaviour
{
    /// <summary>
    /// The separators of the data strings: fengeB between the fields of one entry ("city|county",
    /// "id|name|…"), fengeAA between the parts of a text row (Text_City: "city~county|county|…").
    /// </summary>
    public static char fengeB = '|';
    public static char fengeAA = '~';

    /// <summary>
    /// Fills the reference tables, then reads the settings and the game of the current save slot
    /// that SaveData wrote. Where the slot holds no saved game (a new game may already have written
    /// the buildings of an area into it), a new game's starting state is made: this is the first
    /// game (the guide runs), until the game has been saved.
    /// </summary>
    public static void LoadData()
    {
        InitAllData();
        LoadSetData();
        isFirstGame = !ES3.KeyExists("FamilyData", SaveData.GamePath());
        if (isFirstGame)
        {
            NewGameData();
        }
        else
        {
            SaveData.GameDataKeep(false);
        }
        LoadSceneBuild(SceneID);
    }

    /// <summary>
    /// Applies the saved resolution (SetData[2], an index into AllFenBData) and full screen
    /// (SetData[3] == 1), as SetPanel does when either is changed.
    /// </summary>
    public static void SetFenBian()
    {
        bool isQuanP = false;
        if (SetData[3] == 1)
        {
            isQuanP = true;
        }
        Screen.SetResolution(AllFenBData[SetData[2]][0], AllFenBData[SetData[2]][1], isQuanP);
    }

    //设置
    public static void LoadSetData()
    {
        // SetData: 0 sound, 1 music, 2 resolution, 3 full screen, 4 language, 5 load speed.
        SetData = new List<int> { 8, 8, 0, 1, 0, 1 };
        FastKey = new List<KeyCode>
        {
            KeyCode.Escape, KeyCode.Space, KeyCode.R, KeyCode.LeftShift,
            KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D,
            KeyCode.Z, KeyCode.X, KeyCode.C, KeyCode.V, KeyCode.N, KeyCode.M,
            KeyCode.B, KeyCode.Q, KeyCode.E
        };
        CitySawSetData = new List<int> { 1, 1, 1, 1, 1, 1, 1 };
        GongGaoID_Read = "null";
        Guide_order = 0;
        Guide_Nei = new List<int> { 0, 0, 0, 0 };
        CunDangIndex_now = "0";
        if (ES3.FileExists(SaveData.SetPath))
        {
            SaveData.SetDataKeep(false);
        }
    }

    /// <summary>
    /// Puts the buildings of the area SceneID_Load into BuildInto_*: those saved for it, or where
    /// none are saved, the area's starting layout (InitBuildData).
    /// </summary>
    public static void LoadSceneBuild(string SceneID_Load)
    {
        string path = SaveData.GamePath();
        if (ES3.KeyExists("BuildInto_m@" + SceneID_Load, path))
        {
            BuildInto_m = ES3.Load<List<List<string>>>("BuildInto_m@" + SceneID_Load, path);
            BuildInto_z = ES3.Load<List<List<string>>>("BuildInto_z@" + SceneID_Load, path);
            BuildInto_s = ES3.Load<List<List<string>>>("BuildInto_s@" + SceneID_Load, path);
            BuildInto_c = ES3.Load<List<List<string>>>("BuildInto_c@" + SceneID_Load, path);
            BuildInto_h = ES3.Load<List<List<string>>>("BuildInto_h@" + SceneID_Load, path);
            return;
        }
        BuildInto_m = new List<List<string>>();
        BuildInto_z = new List<List<string>>();
        BuildInto_s = new List<List<string>>();
        BuildInto_c = new List<List<string>>();
        BuildInto_h = new List<List<string>>();
        string[] SceneIDList = SceneID_Load.Split(fengeB);
        if (SceneIDList[0] == "M" && SceneIDList[1] == "0")
        {
            BuildInto_m = InitBuildData.BuildDataFuDiInit();
        }
        else if (SceneIDList[0] == "S")
        {
            BuildInto_s = InitBuildData.BuildDataCityS(int.Parse(SceneIDList[1]));
            // Every fourth shop is for sale (PerBuildShow's SellBT, ShopPanelC).
            for (int i = 0; i < BuildInto_s.Count; i += 4)
            {
                BuildInto_s[i][7] = "1";
            }
            // The city's public buildings (AllBuilddata kinds 28, 26, 1, 30, 27): 0 id, 1 building,
            // 2 level, 3 cell, 4 direction, 5 the clan's hold ("0" none), 6 set, 7 rent, 8 year|month.
            string[] BuildC = { "111", "112", "113", "114", "120" };
            for (int i = 0; i < BuildC.Length; i++)
            {
                BuildInto_c.Add(new List<string> { "CBI" + i, BuildC[i], "1", "-8|" + (2 * i - 9), "0", "0", "0", "0", Time_now[0] + "|" + Time_now[1] });
            }
        }
    }
}
