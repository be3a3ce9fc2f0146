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
            LoadGameData();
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
        IsPreGuideFinish = false;
        Guide_order = 0;
        Guide_Nei = new List<int> { 0, 0, 0, 0 };
        CunDangIndex_now = "0";
        string path = SaveData.SetPath;
        if (ES3.FileExists(path))
        {
            SetData = ES3.Load<List<int>>("SetData", path);
            FastKey = ES3.Load<List<KeyCode>>("FastKey", path);
            CitySawSetData = ES3.Load<List<int>>("CitySawSetData", path);
            GongGaoID_Read = ES3.Load<string>("GongGaoID_Read", path);
            IsPreGuideFinish = ES3.Load<bool>("IsPreGuideFinish", path);
            Guide_order = ES3.Load<int>("Guide_order", path);
            Guide_Nei = ES3.Load<List<int>>("Guide_Nei", path);
            CunDangIndex_now = ES3.Load<string>("CunDangIndex_now", path);
        }
    }

    //存档
    public static void LoadGameData()
    {
        string path = SaveData.GamePath();
        //人物
        Member_now = ES3.Load<List<List<string>>>("Member_now", path);
        Member_qu = ES3.Load<List<List<string>>>("Member_qu", path);
        Member_other = ES3.Load<List<List<List<string>>>>("Member_other", path);
        Member_Other_qu = ES3.Load<List<List<List<string>>>>("Member_Other_qu", path);
        Member_Hanmen = ES3.Load<List<List<string>>>("Member_Hanmen", path);
        Member_Qinglou = ES3.Load<List<List<List<string>>>>("Member_Qinglou", path);
        Member_Ci = ES3.Load<List<List<string>>>("Member_Ci", path);
        Member_King = ES3.Load<List<List<string>>>("Member_King", path);
        Member_King_qu = ES3.Load<List<List<string>>>("Member_King_qu", path);
        Member_First = ES3.Load<List<string>>("Member_First", path);
        MenKe_Now = ES3.Load<List<List<string>>>("MenKe_Now", path);
        Doctor_now = ES3.Load<List<List<List<string>>>>("Doctor_now", path);
        ZhuangTou_now = ES3.Load<List<List<List<List<string>>>>>("ZhuangTou_now", path);
        //家族
        FamilyData = ES3.Load<List<string>>("FamilyData", path);
        CGNum = ES3.Load<List<string>>("CGNum", path);
        Time_now = ES3.Load<List<int>>("Time_now", path);
        IdIndex = ES3.Load<List<int>>("IdIndex", path);
        SceneID = ES3.Load<string>("SceneID", path);
        NuLiNum = ES3.Load<int>("NuLiNum", path);
        ZiBei_Now = ES3.Load<List<string>>("ZiBei_Now", path);
        ZuZhangJueCeID_now = ES3.Load<List<string>>("ZuZhangJueCeID_now", path);
        Prop_have = ES3.Load<List<List<string>>>("Prop_have", path);
        Horse_Have = ES3.Load<List<List<string>>>("Horse_Have", path);
        CangShuGeData_Now = ES3.Load<List<List<string>>>("CangShuGeData_Now", path);
        XiQuHave_Now = ES3.Load<List<List<string>>>("XiQuHave_Now", path);
        PerData = ES3.Load<List<float>>("PerData", path);
        GetMoney_Month = ES3.Load<List<int>>("GetMoney_Month", path);
        ZhiZeData_ZhangMu = ES3.Load<List<int>>("ZhiZeData_ZhangMu", path);
        Cost_King = ES3.Load<List<int>>("Cost_King", path);
        LastNonghuNum_Open = ES3.Load<List<float>>("LastNonghuNum_Open", path);
        SelectNumPerAct = ES3.Load<List<int>>("SelectNumPerAct", path);
        SelectNumPer_Shop = ES3.Load<List<List<int>>>("SelectNumPer_Shop", path);
        NeedTuoMei_MemberIDNow = ES3.Load<List<string>>("NeedTuoMei_MemberIDNow", path);
        Event_EatProp = ES3.Load<List<int>>("Event_EatProp", path);
        //领地
        Fudi_now = ES3.Load<List<List<string>>>("Fudi_now", path);
        Fengdi_now = ES3.Load<List<List<string>>>("Fengdi_now", path);
        NongZ_now = ES3.Load<List<List<List<string>>>>("NongZ_now", path);
        Kuang_now = ES3.Load<List<List<List<string>>>>("Kuang_now", path);
        Shan_now = ES3.Load<List<List<List<string>>>>("Shan_now", path);
        Hu_Now = ES3.Load<List<List<List<string>>>>("Hu_Now", path);
        Sen_Now = ES3.Load<List<List<List<string>>>>("Sen_Now", path);
        Kong_now = ES3.Load<List<List<List<string>>>>("Kong_now", path);
        Cun_now = ES3.Load<List<List<List<string>>>>("Cun_now", path);
        Zhen_now = ES3.Load<List<List<List<string>>>>("Zhen_now", path);
        JunYing_now = ES3.Load<List<List<List<string>>>>("JunYing_now", path);
        NongzHaveData = ES3.Load<List<string>>("NongzHaveData", path);
        //天下
        ShiJia_Now = ES3.Load<List<List<string>>>("ShiJia_Now", path);
        ShiJia_king = ES3.Load<List<string>>("ShiJia_king", path);
        XunXing_King = ES3.Load<List<string>>("XunXing_King", path);
        CityData_now = ES3.Load<List<List<List<string>>>>("CityData_now", path);
        CityData_XueYuan_now = ES3.Load<List<List<float>>>("CityData_XueYuan_now", path);
        ZhengLing_City_now = ES3.Load<List<List<int>>>("ZhengLing_City_now", path);
        KingCityData_now = ES3.Load<List<string>>("KingCityData_now", path);
        Guan_JingCheng = ES3.Load<List<List<string>>>("Guan_JingCheng", path);
        WangGData_now = ES3.Load<List<List<string>>>("WangGData_now", path);
        ZhengLing_Now = ES3.Load<List<string>>("ZhengLing_Now", path);
        WarEvent_Now = ES3.Load<List<List<string>>>("WarEvent_Now", path);
        ShangHui_now = ES3.Load<List<List<string>>>("ShangHui_now", path);
        CityID_CanAttack = ES3.Load<List<int>>("CityID_CanAttack", path);
        NewCreateShijia = ES3.Load<List<string>>("NewCreateShijia", path);
        NewCreateNongZ = ES3.Load<List<string>>("NewCreateNongZ", path);
        RefuseRenMingData = ES3.Load<List<string>>("RefuseRenMingData", path);
        //事件与任务
        Event_now = ES3.Load<List<List<string>>>("Event_now", path);
        TaskYanShi_Now = ES3.Load<List<List<string>>>("TaskYanShi_Now", path);
        TaskHD_Now = ES3.Load<List<List<string>>>("TaskHD_Now", path);
        TaskOrderData_Now = ES3.Load<List<List<int>>>("TaskOrderData_Now", path);
        JiHuiMeet_now = ES3.Load<List<int>>("JiHuiMeet_now", path);
        //商铺
        PropPrice_Now = ES3.Load<List<List<string>>>("PropPrice_Now", path);
        JieDai_now = ES3.Load<List<List<string>>>("JieDai_now", path);
        ShopData_updateTime = ES3.Load<List<List<int>>>("ShopData_updateTime", path);
        Prop_shop_temp = ES3.Load<List<List<List<string>>>>("Prop_shop_temp", path);
        Horse_Shop_Temp = ES3.Load<List<List<List<List<string>>>>>("Horse_Shop_Temp", path);
        HuaiZhang_Shop_Temp = ES3.Load<List<List<List<List<string>>>>>("HuaiZhang_Shop_Temp", path);
        OtherTrade_shop_Temp = ES3.Load<List<List<List<List<string>>>>>("OtherTrade_shop_Temp", path);
        Trade_Playershop = ES3.Load<List<List<List<List<string>>>>>("Trade_Playershop", path);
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
        }
    }
}
