using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Writes the settings and the game in play through Easy Save, under the folder "FW" that
/// ClearDataPanel deletes. The settings have their own file; the game has one file per save slot
/// (Mainload.CunDangIndex_now). The buildings of each area are kept under the area's SceneID, so
/// that the area in play is the only one held in Mainload.BuildInto_*; Mainload.LoadData reads all
/// of it back.
/// </summary>
public class SaveData : MonoBehaviour
{
    public static string SetPath = "FW/SetData.es3";

    public static string GamePath()
    {
        return GamePath(Mainload.CunDangIndex_now);
    }

    public static string GamePath(string CunDangIndex)
    {
        return "FW/CunDang" + CunDangIndex + "/GameData.es3";
    }

    //设置
    public static void SaveSetData()
    {
        SetDataKeep(true);
    }

    /// <summary>
    /// The settings that are read back at the next start: written (isSave) or read.
    /// </summary>
    public static void SetDataKeep(bool isSave)
    {
        Keep(isSave, "SetData", ref Mainload.SetData, SetPath);
        Keep(isSave, "FastKey", ref Mainload.FastKey, SetPath);
        Keep(isSave, "CitySawSetData", ref Mainload.CitySawSetData, SetPath);
        Keep(isSave, "GongGaoID_Read", ref Mainload.GongGaoID_Read, SetPath);
        Keep(isSave, "Guide_order", ref Mainload.Guide_order, SetPath);
        Keep(isSave, "IsPreGuideFinish", ref Mainload.IsPreGuideFinish, SetPath);
        Keep(isSave, "CunDangIndex_now", ref Mainload.CunDangIndex_now, SetPath);
    }

    /// <summary>
    /// Saves the game, with the buildings in Mainload.BuildInto_* as those of the area SceneID_Save
    /// (the area they were loaded for; "null|0" is none). When Mainload.SceneID names another area,
    /// that area's buildings are loaded in their place, so that the caller (AllBuild) can build it.
    /// </summary>
    public static void SaveGameData(string SceneID_Save)
    {
        GameDataKeep(true);
        //建筑
        if (SceneID_Save != "null|0")
        {
            SaveSceneBuild(SceneID_Save, Mainload.BuildInto_m, Mainload.BuildInto_z, Mainload.BuildInto_s, Mainload.BuildInto_c, Mainload.BuildInto_h);
        }
        if (SceneID_Save != Mainload.SceneID)
        {
            Mainload.LoadSceneBuild(Mainload.SceneID);
        }
        // AllBuild opens the switch overlay before it saves and builds the area once the save has
        // finished; a save from the pause menu builds nothing.
        if (Mainload.isSwichPanelOpen)
        {
            Mainload.isSaveFinish = true;
        }
    }

    /// <summary>
    /// The game in play but for the buildings: written (isSave) or read.
    /// </summary>
    public static void GameDataKeep(bool isSave)
    {
        string path = GamePath();
        //人物
        Keep(isSave, "Member_now", ref Mainload.Member_now, path);
        Keep(isSave, "Member_qu", ref Mainload.Member_qu, path);
        Keep(isSave, "Member_other", ref Mainload.Member_other, path);
        Keep(isSave, "Member_Other_qu", ref Mainload.Member_Other_qu, path);
        Keep(isSave, "Member_Hanmen", ref Mainload.Member_Hanmen, path);
        Keep(isSave, "Member_Qinglou", ref Mainload.Member_Qinglou, path);
        Keep(isSave, "Member_Ci", ref Mainload.Member_Ci, path);
        Keep(isSave, "Member_King", ref Mainload.Member_King, path);
        Keep(isSave, "Member_King_qu", ref Mainload.Member_King_qu, path);
        Keep(isSave, "Member_First", ref Mainload.Member_First, path);
        Keep(isSave, "MenKe_Now", ref Mainload.MenKe_Now, path);
        Keep(isSave, "Doctor_now", ref Mainload.Doctor_now, path);
        Keep(isSave, "ZhuangTou_now", ref Mainload.ZhuangTou_now, path);
        //家族
        Keep(isSave, "FamilyData", ref Mainload.FamilyData, path);
        Keep(isSave, "CGNum", ref Mainload.CGNum, path);
        Keep(isSave, "Time_now", ref Mainload.Time_now, path);
        Keep(isSave, "IdIndex", ref Mainload.IdIndex, path);
        Keep(isSave, "SceneID", ref Mainload.SceneID, path);
        Keep(isSave, "NuLiNum", ref Mainload.NuLiNum, path);
        Keep(isSave, "ZiBei_Now", ref Mainload.ZiBei_Now, path);
        Keep(isSave, "ZuZhangJueCeID_now", ref Mainload.ZuZhangJueCeID_now, path);
        Keep(isSave, "Prop_have", ref Mainload.Prop_have, path);
        Keep(isSave, "Horse_Have", ref Mainload.Horse_Have, path);
        Keep(isSave, "CangShuGeData_Now", ref Mainload.CangShuGeData_Now, path);
        Keep(isSave, "XiQuHave_Now", ref Mainload.XiQuHave_Now, path);
        Keep(isSave, "PerData", ref Mainload.PerData, path);
        Keep(isSave, "GetMoney_Month", ref Mainload.GetMoney_Month, path);
        Keep(isSave, "ZhiZeData_ZhangMu", ref Mainload.ZhiZeData_ZhangMu, path);
        Keep(isSave, "Cost_King", ref Mainload.Cost_King, path);
        Keep(isSave, "LastNonghuNum_Open", ref Mainload.LastNonghuNum_Open, path);
        Keep(isSave, "SelectNumPerAct", ref Mainload.SelectNumPerAct, path);
        Keep(isSave, "SelectNumPer_Shop", ref Mainload.SelectNumPer_Shop, path);
        Keep(isSave, "NeedTuoMei_MemberIDNow", ref Mainload.NeedTuoMei_MemberIDNow, path);
        Keep(isSave, "Event_EatProp", ref Mainload.Event_EatProp, path);
        //领地
        Keep(isSave, "Fudi_now", ref Mainload.Fudi_now, path);
        Keep(isSave, "Fengdi_now", ref Mainload.Fengdi_now, path);
        Keep(isSave, "NongZ_now", ref Mainload.NongZ_now, path);
        Keep(isSave, "Kuang_now", ref Mainload.Kuang_now, path);
        Keep(isSave, "Shan_now", ref Mainload.Shan_now, path);
        Keep(isSave, "Hu_Now", ref Mainload.Hu_Now, path);
        Keep(isSave, "Sen_Now", ref Mainload.Sen_Now, path);
        Keep(isSave, "Kong_now", ref Mainload.Kong_now, path);
        Keep(isSave, "Cun_now", ref Mainload.Cun_now, path);
        Keep(isSave, "Zhen_now", ref Mainload.Zhen_now, path);
        Keep(isSave, "JunYing_now", ref Mainload.JunYing_now, path);
        Keep(isSave, "NongzHaveData", ref Mainload.NongzHaveData, path);
        //天下
        Keep(isSave, "ShiJia_Now", ref Mainload.ShiJia_Now, path);
        Keep(isSave, "ShiJia_king", ref Mainload.ShiJia_king, path);
        Keep(isSave, "XunXing_King", ref Mainload.XunXing_King, path);
        Keep(isSave, "CityData_now", ref Mainload.CityData_now, path);
        Keep(isSave, "CityData_XueYuan_now", ref Mainload.CityData_XueYuan_now, path);
        Keep(isSave, "ZhengLing_City_now", ref Mainload.ZhengLing_City_now, path);
        Keep(isSave, "KingCityData_now", ref Mainload.KingCityData_now, path);
        Keep(isSave, "Guan_JingCheng", ref Mainload.Guan_JingCheng, path);
        Keep(isSave, "WangGData_now", ref Mainload.WangGData_now, path);
        Keep(isSave, "ZhengLing_Now", ref Mainload.ZhengLing_Now, path);
        Keep(isSave, "WarEvent_Now", ref Mainload.WarEvent_Now, path);
        Keep(isSave, "ShangHui_now", ref Mainload.ShangHui_now, path);
        Keep(isSave, "CityID_CanAttack", ref Mainload.CityID_CanAttack, path);
        Keep(isSave, "NewCreateShijia", ref Mainload.NewCreateShijia, path);
        Keep(isSave, "NewCreateNongZ", ref Mainload.NewCreateNongZ, path);
        Keep(isSave, "RefuseRenMingData", ref Mainload.RefuseRenMingData, path);
        //事件与任务
        Keep(isSave, "Event_now", ref Mainload.Event_now, path);
        Keep(isSave, "TaskYanShi_Now", ref Mainload.TaskYanShi_Now, path);
        Keep(isSave, "TaskHD_Now", ref Mainload.TaskHD_Now, path);
        Keep(isSave, "TaskOrderData_Now", ref Mainload.TaskOrderData_Now, path);
        Keep(isSave, "JiHuiMeet_now", ref Mainload.JiHuiMeet_now, path);
        //商铺
        Keep(isSave, "PropPrice_Now", ref Mainload.PropPrice_Now, path);
        Keep(isSave, "JieDai_now", ref Mainload.JieDai_now, path);
        Keep(isSave, "ShopData_updateTime", ref Mainload.ShopData_updateTime, path);
        Keep(isSave, "Prop_shop_temp", ref Mainload.Prop_shop_temp, path);
        Keep(isSave, "Horse_Shop_Temp", ref Mainload.Horse_Shop_Temp, path);
        Keep(isSave, "HuaiZhang_Shop_Temp", ref Mainload.HuaiZhang_Shop_Temp, path);
        Keep(isSave, "OtherTrade_shop_Temp", ref Mainload.OtherTrade_shop_Temp, path);
        Keep(isSave, "Trade_Playershop", ref Mainload.Trade_Playershop, path);
    }

    /// <summary>
    /// Saves the buildings of one area of class ClassID ("Z": a farm, SceneID "Z|SceneIndex|Index").
    /// A new area (isNew) starts with no buildings; otherwise the area's buildings are those in
    /// play.
    /// </summary>
    public static void SaveBuild(string ClassID, string SceneIndex, string Index, bool isNew)
    {
        string SceneID_Build = ClassID + "|" + SceneIndex + "|" + Index;
        if (isNew)
        {
            SaveSceneBuild(SceneID_Build, new List<List<string>>(), new List<List<string>>(), new List<List<string>>(), new List<List<string>>(), new List<List<string>>());
        }
        else
        {
            SaveSceneBuild(SceneID_Build, Mainload.BuildInto_m, Mainload.BuildInto_z, Mainload.BuildInto_s, Mainload.BuildInto_c, Mainload.BuildInto_h);
        }
    }

    /// <summary>
    /// Saves the given buildings as those of the farm "Z|SceneIndex|Index" (a farm made outside
    /// the fiefs, whose buildings are filled in when it is first entered).
    /// </summary>
    public static void SaveBuild_NongZOutFendi_Addlater(List<List<string>> BuildData, string SceneIndex, string Index)
    {
        SaveSceneBuild("Z|" + SceneIndex + "|" + Index, new List<List<string>>(), BuildData, new List<List<string>>(), new List<List<string>>(), new List<List<string>>());
    }

    public static void SaveSceneBuild(string SceneID_Build, List<List<string>> Build_m, List<List<string>> Build_z, List<List<string>> Build_s, List<List<string>> Build_c, List<List<string>> Build_h)
    {
        string path = GamePath();
        ES3.Save("BuildInto_m@" + SceneID_Build, Build_m, path);
        ES3.Save("BuildInto_z@" + SceneID_Build, Build_z, path);
        ES3.Save("BuildInto_s@" + SceneID_Build, Build_s, path);
        ES3.Save("BuildInto_c@" + SceneID_Build, Build_c, path);
        ES3.Save("BuildInto_h@" + SceneID_Build, Build_h, path);
    }

    /// <summary>
    /// Writes value under key (isSave), or reads it back into value.
    /// </summary>
    private static void Keep<T>(bool isSave, string key, ref T value, string path)
    {
        if (isSave)
        {
            ES3.Save(key, value, path);
        }
        else
        {
            value = ES3.Load<T>(key, path);
        }
    }
}
