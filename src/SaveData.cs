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
        return "FW/CunDang" + Mainload.CunDangIndex_now + "/GameData.es3";
    }

    //设置
    public static void SaveSetData()
    {
        ES3.Save("SetData", Mainload.SetData, SetPath);
        ES3.Save("FastKey", Mainload.FastKey, SetPath);
        ES3.Save("CitySawSetData", Mainload.CitySawSetData, SetPath);
        ES3.Save("GongGaoID_Read", Mainload.GongGaoID_Read, SetPath);
        ES3.Save("IsPreGuideFinish", Mainload.IsPreGuideFinish, SetPath);
        ES3.Save("Guide_order", Mainload.Guide_order, SetPath);
        ES3.Save("Guide_Nei", Mainload.Guide_Nei, SetPath);
        ES3.Save("CunDangIndex_now", Mainload.CunDangIndex_now, SetPath);
    }

    /// <summary>
    /// Saves the game, with the buildings in Mainload.BuildInto_* as those of the area SceneID_Save
    /// (the area they were loaded for; "null|0" is none). When Mainload.SceneID names another area,
    /// that area's buildings are loaded in their place, so that the caller (AllBuild) can build it.
    /// </summary>
    public static void SaveGameData(string SceneID_Save)
    {
        string path = GamePath();
        //人物
        ES3.Save("Member_now", Mainload.Member_now, path);
        ES3.Save("Member_qu", Mainload.Member_qu, path);
        ES3.Save("Member_other", Mainload.Member_other, path);
        ES3.Save("Member_Other_qu", Mainload.Member_Other_qu, path);
        ES3.Save("Member_Hanmen", Mainload.Member_Hanmen, path);
        ES3.Save("Member_Qinglou", Mainload.Member_Qinglou, path);
        ES3.Save("Member_Ci", Mainload.Member_Ci, path);
        ES3.Save("Member_King", Mainload.Member_King, path);
        ES3.Save("Member_King_qu", Mainload.Member_King_qu, path);
        ES3.Save("Member_First", Mainload.Member_First, path);
        ES3.Save("MenKe_Now", Mainload.MenKe_Now, path);
        ES3.Save("Doctor_now", Mainload.Doctor_now, path);
        ES3.Save("ZhuangTou_now", Mainload.ZhuangTou_now, path);
        //家族
        ES3.Save("FamilyData", Mainload.FamilyData, path);
        ES3.Save("CGNum", Mainload.CGNum, path);
        ES3.Save("Time_now", Mainload.Time_now, path);
        ES3.Save("IdIndex", Mainload.IdIndex, path);
        ES3.Save("SceneID", Mainload.SceneID, path);
        ES3.Save("NuLiNum", Mainload.NuLiNum, path);
        ES3.Save("ZiBei_Now", Mainload.ZiBei_Now, path);
        ES3.Save("ZuZhangJueCeID_now", Mainload.ZuZhangJueCeID_now, path);
        ES3.Save("Prop_have", Mainload.Prop_have, path);
        ES3.Save("Horse_Have", Mainload.Horse_Have, path);
        ES3.Save("CangShuGeData_Now", Mainload.CangShuGeData_Now, path);
        ES3.Save("XiQuHave_Now", Mainload.XiQuHave_Now, path);
        ES3.Save("PerData", Mainload.PerData, path);
        ES3.Save("GetMoney_Month", Mainload.GetMoney_Month, path);
        ES3.Save("ZhiZeData_ZhangMu", Mainload.ZhiZeData_ZhangMu, path);
        ES3.Save("Cost_King", Mainload.Cost_King, path);
        ES3.Save("LastNonghuNum_Open", Mainload.LastNonghuNum_Open, path);
        ES3.Save("SelectNumPerAct", Mainload.SelectNumPerAct, path);
        ES3.Save("SelectNumPer_Shop", Mainload.SelectNumPer_Shop, path);
        ES3.Save("NeedTuoMei_MemberIDNow", Mainload.NeedTuoMei_MemberIDNow, path);
        ES3.Save("Event_EatProp", Mainload.Event_EatProp, path);
        //领地
        ES3.Save("Fudi_now", Mainload.Fudi_now, path);
        ES3.Save("Fengdi_now", Mainload.Fengdi_now, path);
        ES3.Save("NongZ_now", Mainload.NongZ_now, path);
        ES3.Save("Kuang_now", Mainload.Kuang_now, path);
        ES3.Save("Shan_now", Mainload.Shan_now, path);
        ES3.Save("Hu_Now", Mainload.Hu_Now, path);
        ES3.Save("Sen_Now", Mainload.Sen_Now, path);
        ES3.Save("Kong_now", Mainload.Kong_now, path);
        ES3.Save("Cun_now", Mainload.Cun_now, path);
        ES3.Save("Zhen_now", Mainload.Zhen_now, path);
        ES3.Save("JunYing_now", Mainload.JunYing_now, path);
        ES3.Save("NongzHaveData", Mainload.NongzHaveData, path);
        //天下
        ES3.Save("ShiJia_Now", Mainload.ShiJia_Now, path);
        ES3.Save("ShiJia_king", Mainload.ShiJia_king, path);
        ES3.Save("XunXing_King", Mainload.XunXing_King, path);
        ES3.Save("CityData_now", Mainload.CityData_now, path);
        ES3.Save("CityData_XueYuan_now", Mainload.CityData_XueYuan_now, path);
        ES3.Save("ZhengLing_City_now", Mainload.ZhengLing_City_now, path);
        ES3.Save("KingCityData_now", Mainload.KingCityData_now, path);
        ES3.Save("Guan_JingCheng", Mainload.Guan_JingCheng, path);
        ES3.Save("WangGData_now", Mainload.WangGData_now, path);
        ES3.Save("ZhengLing_Now", Mainload.ZhengLing_Now, path);
        ES3.Save("WarEvent_Now", Mainload.WarEvent_Now, path);
        ES3.Save("ShangHui_now", Mainload.ShangHui_now, path);
        ES3.Save("CityID_CanAttack", Mainload.CityID_CanAttack, path);
        ES3.Save("NewCreateShijia", Mainload.NewCreateShijia, path);
        ES3.Save("NewCreateNongZ", Mainload.NewCreateNongZ, path);
        ES3.Save("RefuseRenMingData", Mainload.RefuseRenMingData, path);
        //事件与任务
        ES3.Save("Event_now", Mainload.Event_now, path);
        ES3.Save("TaskYanShi_Now", Mainload.TaskYanShi_Now, path);
        ES3.Save("TaskHD_Now", Mainload.TaskHD_Now, path);
        ES3.Save("TaskOrderData_Now", Mainload.TaskOrderData_Now, path);
        ES3.Save("JiHuiMeet_now", Mainload.JiHuiMeet_now, path);
        //商铺
        ES3.Save("PropPrice_Now", Mainload.PropPrice_Now, path);
        ES3.Save("JieDai_now", Mainload.JieDai_now, path);
        ES3.Save("ShopData_updateTime", Mainload.ShopData_updateTime, path);
        ES3.Save("Prop_shop_temp", Mainload.Prop_shop_temp, path);
        ES3.Save("Horse_Shop_Temp", Mainload.Horse_Shop_Temp, path);
        ES3.Save("HuaiZhang_Shop_Temp", Mainload.HuaiZhang_Shop_Temp, path);
        ES3.Save("OtherTrade_shop_Temp", Mainload.OtherTrade_shop_Temp, path);
        ES3.Save("Trade_Playershop", Mainload.Trade_Playershop, path);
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
}
