// The scene stand-in's builder: the objects each scene holds, with the game's scripts that no code
// finds by name or type and that the scene itself must hold (README "Scenes"). Everything else is
// made on demand by Transform.Find / GetComponent (the engine stand-in's scene rules).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Each scene: its objects as "path#Tag:Class Field=value ~Owner.Method" ("path" alone for a blank
    /// object; the tag, the class (the game's, else the stand-ins'), the field or property values
    /// ("options=N" gives a Dropdown N options; a list of names is "a,b,c") and the listener wired
    /// in the scene to a control's event (the method of the nearest ancestor script Owner) are
    /// optional; "!" before the path starts the object inactive; "^" marks the loader, whose Start
    /// runs before the rest of the scene wakes). A path's parent is listed before it.
    /// </summary>
    public static readonly Dictionary<string, string[]> All = new Dictionary<string, string[]>
    {
        ["StartGame"] = new[]
        {
            "^Mainload:Mainload",
            "EventSystem:EventSystem",
            "BGM:BGMKongZhi",
            // Its scale (Mainload.UIScaler) places the notices of TipShow_Show.
            "Canvas:AutoScaleUI",
            "Canvas/StartGameUI:StartGameUI",
            "!Canvas/CunDangUI:CunDangUI",
            "Canvas/CunDangUI/AllCunDang",
            "Canvas/CunDangUI/AllCunDang/0",
            "Canvas/CunDangUI/AllCunDang/1",
            "Canvas/CunDangUI/AllCunDang/2",
            "!Canvas/SetPanel:SetPanel",
        }.Concat(SetPanelControls("Canvas/SetPanel")).Concat(new[]
        {
            "!Canvas/HelpPanel:HelpPanel",
            "!Canvas/ClearDataPanel:ClearDataPanel",
            "!Canvas/GongGaoPanel:GongGaoPanel",
            // The notices the start menu queues (a refused key binding, the saves deleted).
            "Canvas/TipShow_Show:TipShow_Show",
        }).Concat(LoadPanel("Canvas")).ToArray(),
        ["Story"] = new[]
        {
            "^Mainload:Mainload",
            "EventSystem:EventSystem",
            "Canvas",
            "Canvas/StoryUI:StoryUI",
            "!Canvas/KaiChangBGM_C",
            "!Canvas/InitGameUI:InitGameUI",
        }.Concat(StartCities("Canvas/SelectCityUI")).Concat(LoadPanel("Canvas")).ToArray(),
        ["MainScene"] = new[]
        {
            "^Mainload:Mainload",
            "MainUpdate:MainUpdate",
            "SteamAchieve:SteamAchieve",
            "Main Camera#MainCamera:CameraMove",
            "BGM:BGMKongZhi ShowID=1",
            "AllBuild:AllBuild",
            "EventSystem:EventSystem",
            "Canvas:AutoScaleUI",
            "Canvas/AddClickBack:AddClickBack",
            "Canvas/MainUI_L_TopUI:MainUI_L_TopUI",
            "Canvas/MainUI_LeftUI:MainUI_LeftUI",
            "!Canvas/MainUI_LeftUI/Fudi_Data:LeftUI_FudiData",
            "!Canvas/MainUI_LeftUI/Fengdi_Data:LeftUI_FengdiData",
            "!Canvas/MainUI_LeftUI/NongZ_Data:LeftUI_NongZData",
            "!Canvas/MainUI_LeftUI/ShopS_Data:LeftUI_ShopSData",
            "!Canvas/MainUI_LeftUI/KingCity_Data:LeftUI_KingCityData",
            "Canvas/MainUI_RTopUI:MainUI_RTopUI",
            "Canvas/MainUI_BottomUI:MainUI_BottomUI",
            "Canvas/MainUI_BottomUI/ZupuBT:TipShowEnter ShowID=0",
            "Canvas/MainUI_BottomUI/BuildBT:TipShowEnter ShowID=1",
            "Canvas/MainUI_BottomUI/MapBT:TipShowEnter ShowID=2",
            "Canvas/MainUI_BottomUI/KuCunBT:TipShowEnter ShowID=3",
            "Canvas/MainUI_BottomUI/HorseBT:TipShowEnter ShowID=4",
            "Canvas/MainUI_BottomUI/ZhangMuBT:TipShowEnter ShowID=5",
            "Canvas/MainUI_BottomUI/TimeStopBT:TipShowEnter ShowID=8",
            "Canvas/MainUI_BottomUI/TimeRunBT:TipShowEnter ShowID=9",
            "Canvas/EventShow:EventShow",
            "!Canvas/EventShow/Back",
            "!Canvas/GamePausePanel:GamePausePanel",
            "!Canvas/GamePausePanel/SetPanel:SetPanel ShowID=1",
        }.Concat(SetPanelControls("Canvas/GamePausePanel/SetPanel")).Concat(new[]
        {
            "!Canvas/GamePausePanel/PanelB:GamePausePanelB",
            "Canvas/GamePausePanel/PanelB/IconShow",
            "Canvas/GamePausePanel/PanelB/IconShow/0",
            "Canvas/PanelOpenByFlag:PanelOpenByFlag",
            "!Canvas/LanTuPanel:LanTuPanel",
            "!Canvas/LanTuPanel/PanelA:LanTuPanelA",
            "Canvas/LanTuPanel/PanelA/FudiShow:FudiLanTuPanelA",
            "!Canvas/BuildPanel:BuildPanel",
            "!Canvas/BuildPanel/PanelA:BuildPanelA",
            "Canvas/BuildPanel/PanelA/AllBuild",
            "Canvas/KuaiToScene:KuaiToScene",
            "Canvas/KuaiToScene:Dropdown ~KuaiToScene.ChangeScene",
            "Canvas/ModeTip:ModeTip",
            "Canvas/InfoTipPanel:InfoTipPanel",
            "Canvas/MemberDataInfoPanel:MemberDataInfoPanel",
            "Canvas/MemberInfoTip:MemberInfoTip",
            "!Canvas/MemberInfoTip/Show:MemberInfoTipShow",
            "Canvas/BuildInfoTip:BuildInfoTip",
            "!Canvas/BuildInfoTip/Show:BuildInfoTipShow",
            "Canvas/CiTiaoInfoTip:CiTiaoInfoTip",
            "Canvas/GuanInfoTip:GuanInfoTip",
            "Canvas/ShiFeiTipPanel:ShiFeiTipPanel",
            "Canvas/TipShow_Show:TipShow_Show",
            // The panels' controls that the scene wired (the panels open by their flags).
            "!Canvas/ZupuPanel:ZupuPanel",
            "!Canvas/ZupuPanel/PanelA:ZupuPanelA",
            "Canvas/ZupuPanel/PanelA/AllClass:Dropdown ~ZupuPanelA.ClassSelect",
            "Canvas/ZupuPanel/PanelA/NameInPut:InputField ~ZupuPanelA.InPutA",
            "!Canvas/H_ZhuZhai_Panel:H_ZhuZhai_Panel",
            "!Canvas/H_ZhuZhai_Panel/PanelB:H_ZhuZhai_PanelB",
            "Canvas/H_ZhuZhai_Panel/PanelB/AllFudi:Dropdown ~H_ZhuZhai_PanelB.FudiChange",
            "Canvas/H_ZhuZhai_Panel/PanelB/NameInPut:InputField ~H_ZhuZhai_PanelB.InPutA",
            "!Canvas/CityDataPanel:CityDataPanel",
            "!Canvas/CityDataPanel/PanelC:CityDataPanelC",
            "Canvas/CityDataPanel/PanelC/AutoGetTax",
            "Canvas/CityDataPanel/PanelC/AutoGetTax/SelectBT_A:Toggle ~CityDataPanelC.AutoGetTaxSetA",
            "Canvas/CityDataPanel/PanelC/AutoGetTax/SelectBT_B:Toggle ~CityDataPanelC.AutoGetTaxSetB",
            "Canvas/CityDataPanel/PanelC/CoinsA",
            "Canvas/CityDataPanel/PanelC/CoinsA/Num:InputField ~CityDataPanelC.inputA",
            "Canvas/CityDataPanel/PanelC/CoinsB",
            "Canvas/CityDataPanel/PanelC/CoinsB/Num:InputField ~CityDataPanelC.inputB",
            "Canvas/CityDataPanel/PanelC/CoinsC",
            "Canvas/CityDataPanel/PanelC/CoinsC/Num:InputField ~CityDataPanelC.inputC",
            "Canvas/CityDataPanel/PanelC/CoinsD",
            "Canvas/CityDataPanel/PanelC/CoinsD/Num:InputField ~CityDataPanelC.InputD",
            "!Canvas/H_CityXueYuanPanel:H_CityXueYuanPanel",
            "!Canvas/H_CityXueYuanPanel/PanelA:H_CityXueYuanPanelA",
            "Canvas/H_CityXueYuanPanel/PanelA/AllClass:Dropdown ~H_CityXueYuanPanelA.ChangeClass",
            "Canvas/H_CityXueYuanPanel/PanelA/CostNum",
            "Canvas/H_CityXueYuanPanel/PanelA/CostNum/Num:InputField ~H_CityXueYuanPanelA.InputA",
            "!Canvas/ShopPanel:ShopPanel",
            "!Canvas/ShopPanel/PanelBC:ShopPanelBC",
            "Canvas/ShopPanel/PanelBC/0",
            "Canvas/ShopPanel/PanelBC/0/YuanBao",
            "Canvas/ShopPanel/PanelBC/0/YuanBao/Num:InputField ~ShopPanelBC.InputA_YB",
            "Canvas/ShopPanel/PanelBC/1",
            "Canvas/ShopPanel/PanelBC/1/YuanBao",
            "Canvas/ShopPanel/PanelBC/1/YuanBao/Num:InputField ~ShopPanelBC.InputB_YB",
            "!Canvas/F_JunYingPanel:F_JunYingPanel",
            "!Canvas/F_JunYingPanel/PanelD:F_JunYingPanelD",
            "Canvas/F_JunYingPanel/PanelD/NumA",
            "Canvas/F_JunYingPanel/PanelD/NumA/Num:InputField ~F_JunYingPanelD.InputA",
            "Canvas/F_JunYingPanel/PanelD/NumB",
            "Canvas/F_JunYingPanel/PanelD/NumB/Num:InputField ~F_JunYingPanelD.InputB",
            "Canvas/F_JunYingPanel/PanelD/NumC",
            "Canvas/F_JunYingPanel/PanelD/NumC/Num:InputField ~F_JunYingPanelD.InputC",
            "Canvas/F_JunYingPanel/PanelD/NumD",
            "Canvas/F_JunYingPanel/PanelD/NumD/Num:InputField ~F_JunYingPanelD.InputD",
            "Canvas/F_JunYingPanel/PanelD/NumE",
            "Canvas/F_JunYingPanel/PanelD/NumE/Num:InputField ~F_JunYingPanelD.InputE",
            "!Canvas/EventShow/Event_20_Panel:Event_20_Panel",
            "!Canvas/EventShow/Event_20_Panel/PanelYZ:Event_20_PanelYZ",
            "Canvas/EventShow/Event_20_Panel/PanelYZ/ActClass:Dropdown ~Event_20_PanelYZ.ChangeActClass",
            "!Canvas/EventShow/Event_1_Panel:Event_1_Panel",
            "!Canvas/EventShow/Event_1_Panel/PanelA:Event_1_PanelA",
            "Canvas/EventShow/Event_1_Panel/PanelA/NameInPut:InputField ~Event_1_PanelA.GetName",
            "!Canvas/ShijiaPanel:ShijiaPanel",
            "!Canvas/ShijiaPanel/PanelA:ShiJiaPanelA",
            "!Canvas/ShijiaPanel/PanelC:ShiJiaPanelC",
            "!Canvas/ShijiaPanel/PanelD:ShiJiaPanelD",
            "!Canvas/ShijiaPanel/PanelE:ShiJiaPanelE",
            "!Canvas/ShijiaPanel/PanelF:ShiJiaPanelF",
            "!Canvas/ShijiaPanel/PanelJ:ShiJiaPanelJ",
            "!Canvas/ShijiaPanel/PanelK:ShiJiaPanelK",
            "!Canvas/ShijiaPanel/PanelL:ShiJiaPanelL",
            "!Canvas/ShijiaPanel/PanelT:ShiJiaPanelT",
            "!Canvas/EventShow/Event_2_Panel:Event_2_Panel",
            "!Canvas/EventShow/Event_2_Panel/PanelD:Event_6_PanelD",
            // The other panels' controls that the scene wired to a handler of the panel (the control the
            // handler reads).
            "!Canvas/CityDataPanel/PanelB:CityDataPanelB",
            "Canvas/CityDataPanel/PanelB/JunDataA_Num:InputField ~CityDataPanelB.inputA",
            "Canvas/CityDataPanel/PanelB/JunDataB_Num:InputField ~CityDataPanelB.inputB",
            "Canvas/CityDataPanel/PanelB/JunDataC",
            "Canvas/CityDataPanel/PanelB/JunDataC/Num:InputField ~CityDataPanelB.inputC",
            "!Canvas/CityXianNoShouPanel:CityXianNoShouPanel",
            "!Canvas/CityXianNoShouPanel/PanelF:CityXianNoShouPanelF",
            "Canvas/CityXianNoShouPanel/PanelF/Liang",
            "Canvas/CityXianNoShouPanel/PanelF/Liang/Num_XieDai:InputField ~CityXianNoShouPanelF.InputA",
            "Canvas/CityXianNoShouPanel/PanelF/Cai",
            "Canvas/CityXianNoShouPanel/PanelF/Cai/Num_XieDai:InputField ~CityXianNoShouPanelF.InputB",
            "Canvas/CityXianNoShouPanel/PanelF/Rou",
            "Canvas/CityXianNoShouPanel/PanelF/Rou/Num_XieDai:InputField ~CityXianNoShouPanelF.InputC",
            "!Canvas/EventGInfoPanel:EventGInfoPanel",
            "!Canvas/EventGInfoPanel/PanelF:EventGInfoPanelF",
            "Canvas/EventGInfoPanel/PanelF/Coins",
            "Canvas/EventGInfoPanel/PanelF/Coins/Num:InputField ~EventGInfoPanelF.inputA",
            "!Canvas/EventShow/Event_10_Panel:Event_10_Panel",
            "!Canvas/EventShow/Event_10_Panel/PanelB:Event_10_PanelB",
            "Canvas/EventShow/Event_10_Panel/PanelB/Liang",
            "Canvas/EventShow/Event_10_Panel/PanelB/Liang/Num_XieDai:InputField ~Event_10_PanelB.InputA",
            "Canvas/EventShow/Event_10_Panel/PanelB/Cai",
            "Canvas/EventShow/Event_10_Panel/PanelB/Cai/Num_XieDai:InputField ~Event_10_PanelB.InputB",
            "Canvas/EventShow/Event_10_Panel/PanelB/Rou",
            "Canvas/EventShow/Event_10_Panel/PanelB/Rou/Num_XieDai:InputField ~Event_10_PanelB.InputC",
            "!Canvas/EventShow/Event_10_Panel/PanelF:Event_10_PanelF",
            "Canvas/EventShow/Event_10_Panel/PanelF/Coins",
            "Canvas/EventShow/Event_10_Panel/PanelF/Coins/Num:InputField ~Event_10_PanelF.inputA",
            "!Canvas/EventShow/Event_10_Panel/PanelM:Event_10_PanelM",
            "Canvas/EventShow/Event_10_Panel/PanelM/Liang",
            "Canvas/EventShow/Event_10_Panel/PanelM/Liang/Num_XieDai:InputField ~Event_10_PanelM.InputA",
            "Canvas/EventShow/Event_10_Panel/PanelM/Cai",
            "Canvas/EventShow/Event_10_Panel/PanelM/Cai/Num_XieDai:InputField ~Event_10_PanelM.InputB",
            "Canvas/EventShow/Event_10_Panel/PanelM/Rou",
            "Canvas/EventShow/Event_10_Panel/PanelM/Rou/Num_XieDai:InputField ~Event_10_PanelM.InputC",
            "!Canvas/EventShow/Event_20_Panel/PanelC:Event_20_PanelC",
            "Canvas/EventShow/Event_20_Panel/PanelC/Coins",
            "Canvas/EventShow/Event_20_Panel/PanelC/Coins/Num:InputField ~Event_20_PanelC.inputA",
            "!Canvas/EventShow/Event_20_Panel/PanelD:Event_20_PanelD",
            "Canvas/EventShow/Event_20_Panel/PanelD/Liang",
            "Canvas/EventShow/Event_20_Panel/PanelD/Liang/Num_YuanZhu:InputField ~Event_20_PanelD.InputA",
            "Canvas/EventShow/Event_20_Panel/PanelD/Cai",
            "Canvas/EventShow/Event_20_Panel/PanelD/Cai/Num_YuanZhu:InputField ~Event_20_PanelD.InputB",
            "Canvas/EventShow/Event_20_Panel/PanelD/Rou",
            "Canvas/EventShow/Event_20_Panel/PanelD/Rou/Num_YuanZhu:InputField ~Event_20_PanelD.InputC",
            "!Canvas/EventShow/Event_20_Panel/PanelGH:Event_20_PanelGH",
            "Canvas/EventShow/Event_20_Panel/PanelGH/NameInPut:InputField ~Event_20_PanelGH.GetName",
            "!Canvas/F_HuPanel:F_HuPanel",
            "!Canvas/F_HuPanel/PanelB:F_HuPanelB",
            "Canvas/F_HuPanel/PanelB/NuliRenNum:InputField ~F_HuPanelB.InputA",
            "Canvas/F_HuPanel/PanelB/MinRenNum:InputField ~F_HuPanelB.InputB",
            "!Canvas/F_JunYingPanel/PanelB:F_JunYingPanelB",
            "Canvas/F_JunYingPanel/PanelB/NumA:InputField ~F_JunYingPanelB.inputA",
            "Canvas/F_JunYingPanel/PanelB/NumB:InputField ~F_JunYingPanelB.inputB",
            "Canvas/F_JunYingPanel/PanelB/NumC:InputField ~F_JunYingPanelB.inputC",
            "!Canvas/F_JunYingPanel/PanelC:F_JunYingPanelC",
            "Canvas/F_JunYingPanel/PanelC/NumA",
            "Canvas/F_JunYingPanel/PanelC/NumA/Num:InputField ~F_JunYingPanelC.InputA",
            "!Canvas/F_KongPanel",
            "!Canvas/F_KongPanel/PanelB:F_KongPanelB",
            "Canvas/F_KongPanel/PanelB/NuliRenNum:InputField ~F_KongPanelB.InputA",
            "Canvas/F_KongPanel/PanelB/MinRenNum:InputField ~F_KongPanelB.InputB",
            "!Canvas/F_KongPanel/PanelD:F_KongPanelD",
            "Canvas/F_KongPanel/PanelD/NameInPut:InputField ~F_KongPanelD.GetName",
            "!Canvas/F_KongPanel/PanelE:F_KongPanelE",
            "Canvas/F_KongPanel/PanelE/NameInPut:InputField ~F_KongPanelE.GetName",
            "!Canvas/F_NongZOtherPanel:F_NongZOtherPanel",
            "!Canvas/F_NongZOtherPanel/PanelC:F_NongZOtherPanelC",
            "Canvas/F_NongZOtherPanel/PanelC/NameInPut:InputField ~F_NongZOtherPanelC.GetName",
            "!Canvas/F_SenPanel:F_SenPanel",
            "!Canvas/F_SenPanel/PanelB:F_SenPanelB",
            "Canvas/F_SenPanel/PanelB/NuliRenNum:InputField ~F_SenPanelB.InputA",
            "Canvas/F_SenPanel/PanelB/MinRenNum:InputField ~F_SenPanelB.InputB",
            "!Canvas/F_ShanPanel:F_ShanPanel",
            "!Canvas/F_ShanPanel/PanelB:F_ShanPanelB",
            "Canvas/F_ShanPanel/PanelB/NuliRenNum:InputField ~F_ShanPanelB.InputA",
            "Canvas/F_ShanPanel/PanelB/MinRenNum:InputField ~F_ShanPanelB.InputB",
            "!Canvas/FengdiPanel:FengdiPanel",
            "!Canvas/FengdiPanel/PanelA:FengdiPanelA",
            "Canvas/FengdiPanel/PanelA/AllTaxBili",
            "Canvas/FengdiPanel/PanelA/AllTaxBili/TaxA",
            "Canvas/FengdiPanel/PanelA/AllTaxBili/TaxA/Slider:Slider ~FengdiPanelA.TaxBiliChange",
            "Canvas/FengdiPanel/PanelA/AllTaxBili/TaxB",
            "Canvas/FengdiPanel/PanelA/AllTaxBili/TaxB/Slider:Slider ~FengdiPanelA.TaxBiliChange",
            "Canvas/FengdiPanel/PanelA/AllTaxBili/TaxC",
            "Canvas/FengdiPanel/PanelA/AllTaxBili/TaxC/Slider:Slider ~FengdiPanelA.TaxBiliChange",
            "!Canvas/GetFudiPanel:GetFudiPanel",
            "!Canvas/GetFudiPanel/PanelB:GetFudiPanelB",
            "Canvas/GetFudiPanel/PanelB/NameInPut:InputField ~GetFudiPanelB.GetName",
            "!Canvas/H_MinJuPanel:H_MinJuPanel",
            "!Canvas/H_MinJuPanel/PanelC:H_MinJuPanelC",
            "Canvas/H_MinJuPanel/PanelC/Coins",
            "Canvas/H_MinJuPanel/PanelC/Coins/Num:InputField ~H_MinJuPanelC.inputA",
            "!Canvas/JiazuDataPanel:JiazuDataPanel",
            "!Canvas/JiazuDataPanel/PanelC:JiaZuDataPanelC",
            "Canvas/JiazuDataPanel/PanelC/ZiBeiInPut:InputField ~JiaZuDataPanelC.InPutA",
            "!Canvas/KingCityDataPanel:KingCityDataPanel",
            "!Canvas/KingCityDataPanel/PanelH:KingCityDataPanelH",
            "Canvas/KingCityDataPanel/PanelH/JunNum:InputField ~KingCityDataPanelH.inputA",
            "!Canvas/KingCityDataPanel/PanelT:KingCityDataPanelT",
            "Canvas/KingCityDataPanel/PanelT/Coins",
            "Canvas/KingCityDataPanel/PanelT/Coins/Num:InputField ~KingCityDataPanelT.InputA",
            "!Canvas/KingCityDataPanel/PanelZA:KingCityDataPanelZA",
            "Canvas/KingCityDataPanel/PanelZA/Coins",
            "Canvas/KingCityDataPanel/PanelZA/Coins/Num:InputField ~KingCityDataPanelZA.InputA",
            "!Canvas/KingMemberPanel:KingMemberPanel",
            "!Canvas/KingMemberPanel/PanelH:KingMemberPanelH",
            "Canvas/KingMemberPanel/PanelH/NameInPut:InputField ~KingMemberPanelH.InPutA",
            "!Canvas/MinJuEventPanel:MinJuEventPanel",
            "!Canvas/MinJuEventPanel/PanelC:MinJuEventPanelC",
            "Canvas/MinJuEventPanel/PanelC/XiaZhuA",
            "Canvas/MinJuEventPanel/PanelC/XiaZhuA/Coins",
            "Canvas/MinJuEventPanel/PanelC/XiaZhuA/Coins/Num:InputField ~MinJuEventPanelC.InputA",
            "Canvas/MinJuEventPanel/PanelC/XiaZhuB",
            "Canvas/MinJuEventPanel/PanelC/XiaZhuB/Coins",
            "Canvas/MinJuEventPanel/PanelC/XiaZhuB/Coins/Num:InputField ~MinJuEventPanelC.InputB",
            "!Canvas/ShopPanel/PanelP:ShopPanelP",
            "Canvas/ShopPanel/PanelP/ShowA",
            "Canvas/ShopPanel/PanelP/ShowA/Coins_JieDai",
            "Canvas/ShopPanel/PanelP/ShowA/Coins_JieDai/Num:InputField ~ShopPanelP.inputA",
            "!Canvas/ShopPanel/PanelT:ShopPanelT",
            "Canvas/ShopPanel/PanelT/RenNum:InputField ~ShopPanelT.InputA",
            "!Canvas/ShopPanel/PanelW:ShopPanelW",
            "Canvas/ShopPanel/PanelW/SelectNum:InputField ~ShopPanelW.inputA",
            "!Canvas/ShopPanel/PanelX:ShopPanelX",
            "Canvas/ShopPanel/PanelX/Num:InputField ~ShopPanelX.inputA",
            "!Canvas/TaskJiShiPanel:TaskJiShiPanel",
            "!Canvas/TaskJiShiPanel/PanelC:TaskJiShiPanelC",
            "Canvas/TaskJiShiPanel/PanelC/Coins",
            "Canvas/TaskJiShiPanel/PanelC/Coins/Num:InputField ~TaskJiShiPanelC.inputA",
            "!Canvas/WangGPanel:WangGPanel",
            "!Canvas/WangGPanel/PanelB:WangGPanelB",
            "Canvas/WangGPanel/PanelB/JunNum:InputField ~WangGPanelB.inputA",
            "!Canvas/WangGPanel/PanelJ:WangGPanelJ",
            "Canvas/WangGPanel/PanelJ/Coins",
            "Canvas/WangGPanel/PanelJ/Coins/Num:InputField ~WangGPanelJ.InputA",
            "!Canvas/XianDataPanel:XianDataPanel",
            "!Canvas/XianDataPanel/PanelB:XianDataPanelB",
            "Canvas/XianDataPanel/PanelB/JunDataA_Num:InputField ~XianDataPanelB.InputA",
            "Canvas/XianDataPanel/PanelB/JunDataB_Num:InputField ~XianDataPanelB.InputB",
            "Canvas/XianDataPanel/PanelB/JunDataC",
            "Canvas/XianDataPanel/PanelB/JunDataC/Num:InputField ~XianDataPanelB.InputC",
            "!Canvas/XianDataPanel/PanelC:XianDataPanelC",
            "Canvas/XianDataPanel/PanelC/CoinsA",
            "Canvas/XianDataPanel/PanelC/CoinsA/Num:InputField ~XianDataPanelC.InputA",
            "Canvas/XianDataPanel/PanelC/CoinsB",
            "Canvas/XianDataPanel/PanelC/CoinsB/Num:InputField ~XianDataPanelC.InputB",
            "Canvas/XianDataPanel/PanelC/CoinsC",
            "Canvas/XianDataPanel/PanelC/CoinsC/Num:InputField ~XianDataPanelC.InputC",
            "Canvas/XianDataPanel/PanelC/CoinsD",
            "Canvas/XianDataPanel/PanelC/CoinsD/Num:InputField ~XianDataPanelC.InputD",
            "Canvas/XianDataPanel/PanelC/AutoGetTax",
            "Canvas/XianDataPanel/PanelC/AutoGetTax/SelectBT:Toggle ~XianDataPanelC.AutoGetTaxSet",
            "!Canvas/ZupuPanel/PanelX:ZupuPanelX",
            "Canvas/ZupuPanel/PanelX/AllClass:Dropdown ~ZupuPanelX.ClassSelect",
            "!Canvas/ManageFudiPanel:ManageFudiPanel",
            "!Canvas/ManageFudiPanel/ChangeFudiNamePanel:ChangeFudiNamePanel",
            "Canvas/ManageFudiPanel/ChangeFudiNamePanel/NameInPut:InputField ~ChangeFudiNamePanel.GetName",
        }).Concat(Map("Canvas")).ToArray(),
    };

    /// <summary>
    /// The first game's opening guide over the main scene: its steps "-1" … "49" (each a
    /// PerPreGameGuide) and its music KaiChangBGM_B, the last child; then the blocks below, and
    /// SmallParts last (it lists a panel only if no block before it does).
    /// </summary>
    static Scenes()
    {
        All["MainScene"] = All["MainScene"].Concat(ListsAndGuide()).Concat(new[] { "Canvas/PreGameGuide:PreGameGuide" })
            .Concat(Enumerable.Range(-1, 51).Select(i => "!Canvas/PreGameGuide/" + i + ":PerPreGameGuide"))
            .Concat(new[] { "!Canvas/PreGameGuide/KaiChangBGM_B" }).Concat(PanelParts()).Concat(WalkerPanels()).Concat(ProposalPanels()).Concat(MemberActPanels()).Concat(FiefPanels()).Concat(YaMenPanels())
            .Concat(MemberPages("Canvas/ZupuPanel")).Concat(new[] { "!Canvas/QMemberNowQuPanel:QMemberNowQuPanel" }).Concat(MemberPages("Canvas/QMemberNowQuPanel")).Concat(RoomStaff())
            .Concat(RetainerPage()).Concat(SpousePages()).Concat(AudienceAmnesty()).Concat(MetMemberPages()).Concat(ActionResults()).Concat(FarmRename()).Concat(InnerGuide()).ToArray();
        All["MainScene"] = All["MainScene"].Concat(SmallParts(All["MainScene"])).ToArray();
    }

    /// <summary>
    /// Parts inside the main scene's panels that only the scene held: the estate's upgrade and
    /// demolish of all its buildings (ManageFudiPanel's UpBuildPanel and DelBuildPanel), and the
    /// servants' room's hiring dialog (H_PuRoom_Panel's PanelB, its count field wired, and the
    /// result in PanelC).
    /// </summary>
    static IEnumerable<string> PanelParts()
    {
        return new[]
        {
            "!Canvas/ManageFudiPanel/UpBuildPanel:UpBuildMPanel",
            "!Canvas/ManageFudiPanel/DelBuildPanel:DelBuildMPanel",
            "!Canvas/H_PuRoom_Panel:H_PuRoom_Panel",
            "!Canvas/H_PuRoom_Panel/PanelB:ZhaoPuPanelA",
            "Canvas/H_PuRoom_Panel/PanelB/RenNum:InputField ~ZhaoPuPanelA.InputA",
            "!Canvas/H_PuRoom_Panel/PanelC:ZhaoPuPanelB",
        };
    }

    /// <summary>
    /// The fief's panels (opened by their flags, README "A fief's map"): the open land's panel
    /// F_KongPanel holds no script of its own that shows its first page, so PanelA (F_KongPanelA:
    /// clear, build a farm, a forest or barracks) is shown in it; the amount pickers that a page opens
    /// are PropSelectNumSet on the step its page reads (the hunt's F_SenPanelF SelectNumPerAct[4],
    /// the farm's F_NongZPanelG [3]).
    /// </summary>
    static IEnumerable<string> FiefPanels()
    {
        return new[]
        {
            "Canvas/F_KongPanel/PanelA:F_KongPanelA",
            "!Canvas/F_SenPanel/PanelG:PropSelectNumSet ActID=4",
            "!Canvas/F_NongZPanel:F_NongZPanel",
            "!Canvas/F_NongZPanel/PanelH:PropSelectNumSet ActID=3",
        };
    }

    /// <summary>
    /// The farm screen's rename dialog (F_NongZPanelA's NameBT opens it): its name field
    /// wired to GetName, as the estate's ChangeFudiNamePanel.
    /// </summary>
    static IEnumerable<string> FarmRename()
    {
        return new[]
        {
            "!Canvas/F_NongZPanel/PanelK:F_NongZPanelK",
            "Canvas/F_NongZPanel/PanelK/NameInPut:InputField ~F_NongZPanelK.GetName",
        };
    }

    /// <summary>
    /// The inner guide's tip bar PerNeiGameGuide (hidden; PanelOpenByFlag shows it while a step not
    /// yet seen is set): its text Panel/Tip, its button NextBT with NextBT/Text, and the highlight
    /// frames KuangTip/0 and 1 (hidden) that step 1 switches.
    /// </summary>
    static IEnumerable<string> InnerGuide()
    {
        return new[]
        {
            "!Canvas/PerNeiGameGuide:PerNeiGameGuide",
            "Canvas/PerNeiGameGuide/Panel",
            "Canvas/PerNeiGameGuide/Panel/Tip:Text",
            "Canvas/PerNeiGameGuide/NextBT:Button",
            "Canvas/PerNeiGameGuide/NextBT/Text:Text",
            "Canvas/PerNeiGameGuide/KuangTip",
            "!Canvas/PerNeiGameGuide/KuangTip/0",
            "!Canvas/PerNeiGameGuide/KuangTip/1",
        };
    }

    /// <summary>
    /// The map (MapPanel, opened by its flag). The map AllMap (AllMapInit) holds the 12 cities:
    /// each city's street, in two label layouts AllStreet/0|1 (PerShopStreetMap, the city two levels
    /// up, MapPanel six), and its four counties AllXian/0|1/0…3 (PeXianMap, the city three levels up,
    /// MapPanel seven), each with its war mark WarShow (hidden); under AllPosi the capital
    /// (-1/PerKingMap) and each city's places: its clans by county (Shijia/0…3, ShijiaShowMap; the new
    /// game's clan of the city in county 1), its fief (AllFengdi/city+1, FengdiShowMap shows it once
    /// held), its vassal king's palace (WangG/city, WangGShowMap shows it while the kingdom has a
    /// king) and the new game's farm of its county 1 (NongZ/farm, PerNongZMap); the locks of the
    /// cities and the capital (Lock/-1…11, LockMap) and a land that never opens (OtherLock/0/0). A
    /// clan's marker opens ShijiaPanel on its page GoInPanel (ShijiaGoInPanel; LostPanel,
    /// ShijiaLostPanel, for a fallen clan), whose names the naming rule does not reach.
    /// </summary>
    static IEnumerable<string> Map(string canvas)
    {
        string map = canvas + "/MapPanel/Map/Viewport/AllMap";
        foreach (string entry in new[]
        {
            "!" + canvas + "/ShijiaPanel/GoInPanel:ShijiaGoInPanel", "!" + canvas + "/ShijiaPanel/LostPanel:ShijiaLostPanel",
            "!" + canvas + "/MapPanel:MapPanel", canvas + "/MapPanel/Map", canvas + "/MapPanel/Map/Viewport", map + ":AllMapInit",
        })
        {
            yield return entry;
        }
        for (int c = 0; c < 12; c++)
        {
            string city = map + "/" + c;
            // Each city stands at its own place on the map (by its index), its street at the city's.
            foreach (string entry in new[] { city + ":Transform localPosition=" + c * 100 + ",0,0", city + "/AllStreet", city + "/AllXian" })
            {
                yield return entry;
            }
            for (int layout = 0; layout < 2; layout++)
            {
                string hidden = layout == 0 ? "" : "!";
                yield return hidden + city + "/AllStreet/" + layout + ":PerShopStreetMap";
                yield return "!" + city + "/AllStreet/" + layout + "/WarShow";
                yield return hidden + city + "/AllXian/" + layout;
                for (int x = 0; x < 4; x++)
                {
                    yield return city + "/AllXian/" + layout + "/" + x + ":PeXianMap";
                    // Each county stands at its own place about its city (by its index).
                    yield return city + "/AllXian/" + layout + "/" + x + ":Transform localPosition=0," + (x + 1) * 30 + ",0";
                    yield return "!" + city + "/AllXian/" + layout + "/" + x + "/WarShow";
                }
            }
        }
        yield return map + "/AllPosi";
        yield return map + "/AllPosi/-1";
        yield return map + "/AllPosi/-1/PerKingMap:PerKingMap";
        for (int c = 0; c < 12; c++)
        {
            string posi = map + "/AllPosi/" + c;
            foreach (string entry in new[]
            {
                posi, posi + "/Shijia:ShijiaShowMap", posi + "/Shijia/0", posi + "/Shijia/1", posi + "/Shijia/2", posi + "/Shijia/3",
                posi + "/Shijia/1/PerShijiaMap:PerShijiaMap ShijiaIndex=" + c,
                posi + "/AllFengdi:FengdiShowMap", "!" + posi + "/AllFengdi/" + (c + 1) + ":PerFengdiMap",
                posi + "/WangG:WangGShowMap", "!" + posi + "/WangG/" + c + ":PerWangGongMap",
                posi + "/NongZ", posi + "/NongZ/" + c + ":PerNongZMap",
            })
            {
                yield return entry;
            }
        }
        yield return map + "/Lock:LockMap";
        for (int c = -1; c < 12; c++)
        {
            yield return map + "/Lock/" + c + ":PerLockMap";
        }
        foreach (string entry in new[] { map + "/OtherLock", map + "/OtherLock/0", map + "/OtherLock/0/0:PerOtherLockMap" })
        {
            yield return entry;
        }
    }

    /// <summary>
    /// The main scene's lists and in-game guide, on the Canvas: the event and task list
    /// BigEventPanel, the event feed EventTipPanel, the clan list AllShijiaList and the appointment
    /// list AutoRenMingList (their Dropdowns wired to ChangeShijia, ChangeSelect), the exam timetable
    /// KeJuTimeList, and PlayerGuide with its steps "0" … "29" (one a row of Text_Guide, each a
    /// PerPlayerGuide with its button BackBT), step 0 showing the clan's city (PerPlayerGuideB: one
    /// child "city_0|1" per city and language group).
    /// </summary>
    static IEnumerable<string> ListsAndGuide()
    {
        foreach (string entry in new[]
        {
            "Canvas/BigEventPanel:BigEventPanel",
            "Canvas/EventTipPanel:EventTipPanel",
            "Canvas/AllShijiaList:AllShijiaList",
            "Canvas/AllShijiaList:Dropdown ~AllShijiaList.ChangeShijia",
            "Canvas/AutoRenMingList:AutoRenMingList",
            "Canvas/AutoRenMingList:Dropdown ~AutoRenMingList.ChangeSelect",
            "Canvas/KeJuTimeList:KeJuTimeList",
            "Canvas/PlayerGuide:PlayerGuide",
            // The overlay that MapPanel's Escape waits on (no code shows it): hidden.
            "!Canvas/BackB",
        })
        {
            yield return entry;
        }
        for (int i = 0; i < AllText.Text_Guide.Count; i++)
        {
            yield return "!Canvas/PlayerGuide/" + i + ":PerPlayerGuide";
            yield return "Canvas/PlayerGuide/" + i + "/BackBT:PerPlayerGuideBackBT";
        }
        yield return "Canvas/PlayerGuide/0/CityShow:PerPlayerGuideB";
        for (int c = 0; c < AllText.Text_City.Count; c++)
        {
            yield return "Canvas/PlayerGuide/0/CityShow/" + c + "_0";
            yield return "Canvas/PlayerGuide/0/CityShow/" + c + "_1";
        }
    }


    /// <summary>
    /// The panel a click on a commoner walker opens (PerQMember ShowID 3: isMemberHanMenPanelOpen):
    /// MemberHanMenPanel, a plain holder of the member's page PerMemberHanMenPanel and of the pages
    /// its buttons open beside it (PanelA…C; PanelD, MemberHanMenPanelB's, plain).
    /// </summary>
    static IEnumerable<string> WalkerPanels()
    {
        return new[] { "!Canvas/MemberHanMenPanel" }.Concat(HanMenPages("Canvas/MemberHanMenPanel"));
    }

    /// <summary>A holder's commoner page PerMemberHanMenPanel and the pages its buttons open beside it.</summary>
    static IEnumerable<string> HanMenPages(string holder)
    {
        yield return holder + "/PerMemberHanMenPanel:PerMemberHanMenPanel";
        foreach (string page in new[] { "PanelA", "PanelB", "PanelC" })
        {
            yield return "!" + holder + "/" + page + ":MemberHanMen" + page;
        }
        yield return "!" + holder + "/PanelD";
    }

    /// <summary>
    /// A residents' house's event 1, the proposal (MinJuEventPanel, opened by MinJuEventBT): its
    /// page AllEvent/1 (MinJuEven_1) in PanelA, and the gift picker Panel_1 (MinJuEventPanelHB) in
    /// the gifts' page PanelH, whose names the naming rule does not reach.
    /// </summary>
    static IEnumerable<string> ProposalPanels()
    {
        yield return "!Canvas/MinJuEventPanel/PanelA:MinJuEventPanelA";
        yield return "Canvas/MinJuEventPanel/PanelA/AllEvent";
        yield return "!Canvas/MinJuEventPanel/PanelA/AllEvent/1:MinJuEven_1";
        yield return "!Canvas/MinJuEventPanel/PanelH:MinJuEventPanelH";
        yield return "!Canvas/MinJuEventPanel/PanelH/Panel_1:MinJuEventPanelHB";
    }

    /// <summary>
    /// Small parts, after the rest of the scene: a residents' house's event 0 (MinJuEven_0
    /// at AllEvent/0); the royal ledger KingMemberPanel/PanelZB, its rows AllZhangMu/0…8
    /// (PerZhangMuKing, the row's name indexing CostName_King and Cost_King) with the texts they
    /// find; and the catchers of a click on empty space (ClickNullForClose), each the background of
    /// a panel that closes on it: ShowID 0 (isClick_NullA) or 1 (isClick_NullB), and 2 for the
    /// pause menu. A panel not listed before is listed here as the switch would find it.
    /// </summary>
    static IEnumerable<string> SmallParts(string[] scene)
    {
        yield return "!Canvas/MinJuEventPanel/PanelA/AllEvent/0:MinJuEven_0";
        string ledger = "Canvas/KingMemberPanel/PanelZB";
        yield return "!" + ledger;
        yield return ledger + "/AllZhangMu";
        for (int i = 0; i < AllText.CostName_King.Count; i++)
        {
            yield return ledger + "/AllZhangMu/" + i + ":PerZhangMuKing";
            yield return ledger + "/AllZhangMu/" + i + "/Name:Text";
            yield return ledger + "/AllZhangMu/" + i + "/Coins";
            yield return ledger + "/AllZhangMu/" + i + "/Coins/Num:Text";
        }
        string[] closeOnA =
        {
            "AllHorsePanel", "AllKuCunPanel", "CityManagePanel", "CityShangHuiPanel", "EventTipInfoPanel", "F_HuPanel", "F_JunYingPanel",
            "F_KuangOtherPanel", "F_KuangPanel", "F_NongZPanel", "F_SenPanel", "F_ShanPanel", "FengdiPanel", "H_AnimalRoom_Panel",
            "H_CangShuGe_Panel", "H_CiTang_Panel", "H_CityXueYuanPanel", "H_HorseRoom_Panel", "H_KuFangM_Panel", "H_Miao_Panel",
            "H_MinJuPanel", "H_NongRoom_Panel", "H_PuRoom_Panel", "H_SiShu_Panel", "H_XiTai_Panel", "H_ZhuZhai_Panel", "JiHuiPanel",
            "JiazuDataPanel", "KingMemberPanel", "KingPostMeetPanel", "LanTuPanel", "ManageFudiPanel", "MemberMeetPanel",
            "MinJuEventPanel", "QMemberNowQuPanel", "ShopPanel", "TaskInfoPanel", "TaskJiShiPanel", "TaskOrderPanel", "TradePanel",
            "WarEventInfoPanel", "WorkPanel", "YaMenPanel", "ZhangMuPanel", "ZupuPanel",
        };
        string[] closeOnB =
        {
            "CityDataPanel", "CityXianNoShouPanel", "CityXianWarPanel", "EventGInfoPanel", "EventZYGInfoPanel", "F_NongZOtherPanel",
            "GetFudiPanel", "KingCityDataPanel", "ShijiaPanel", "WangGPanel", "XianDataPanel",
        };
        HashSet<string> listed = new HashSet<string>(scene.Select(entry => entry.TrimStart('!', '^').Split(':')[0].Split('#')[0]));
        foreach ((string panel, int showID) in closeOnA.Select(p => (p, 0)).Concat(closeOnB.Select(p => (p, 1))).Append(("GamePausePanel", 2)))
        {
            if (!listed.Contains("Canvas/" + panel))
            {
                yield return "!Canvas/" + panel + ":" + panel;
            }
            yield return "Canvas/" + panel + "/ClickNull:ClickNullForClose ShowID=" + showID;
        }
    }

    /// <summary>
    /// The member pages that the family tree (ZupuPanel) and the member screen
    /// (QMemberNowQuPanel, whose pages the naming rule does not reach) both hold, opened from the
    /// member pop-up: the tabs PanelB (reading, its class and auto mode wired; the school list ShowC),
    /// the gifts, tonic, gear and food PanelC with its pages, the book picker PanelD (class wired),
    /// the office's give-up PanelH, and the duties' pages PanelL/0…9 with their fields wired; and the
    /// pop-ups' figure labels, each with the hover help (PerMemberData) of its figure.
    /// </summary>
    static IEnumerable<string> MemberPages(string panel)
    {
        foreach (string entry in new[]
        {
            "!/PanelB:ZupuPanelB",
            "!/PanelB/ShowA:ZupuPanelBShowA",
            "/PanelB/ShowA/SelectClass:Dropdown ~ZupuPanelBShowA.ReadClassSelect",
            "/PanelB/ShowA/AutoMode",
            "/PanelB/ShowA/AutoMode/Toggle:Toggle ~ZupuPanelBShowA.AutoRead_OC",
            "!/PanelB/ShowB:ZupuPanelBShowB",
            "!/PanelB/ShowC:ZupuPanelBShowC",
            "!/PanelB/ShowD:ZupuPanelBShowD",
            "!/PanelC:ZupuPanelC",
            "!/PanelC/ShowA:ZupuPanelCShowA",
            "!/PanelC/ShowB:ZupuPanelCShowB",
            "!/PanelC/ShowC:ZupuPanelCShowC",
            "!/PanelC/ShowD:ZupuPanelCShowD",
            "!/PanelD:ZupuPanelD",
            "/PanelD/AllClass:Dropdown ~ZupuPanelD.ClassSelect",
            "!/PanelH:ZupuPanelH",
            "!/PanelL:ZupuPanelL",
            "!/PanelL/0:ZupuPanelL0",
            "!/PanelL/1:ZupuPanelL1",
            "/PanelL/1/Coins",
            "/PanelL/1/Coins/Num:InputField ~ZupuPanelL1.inputA",
            "!/PanelL/2:ZupuPanelL2",
            "/PanelL/2/Coins",
            "/PanelL/2/Coins/Num:InputField ~ZupuPanelL2.inputA",
            "/PanelL/2/PropClass",
            "/PanelL/2/PropClass/AllClass:Dropdown ~ZupuPanelL2.ClassSelect",
            "!/PanelL/3:ZupuPanelL3",
            "/PanelL/3/Coins",
            "/PanelL/3/Coins/Num:InputField ~ZupuPanelL3.inputA",
            "/PanelL/3/Shijia",
            "/PanelL/3/Shijia/AllShijia:Dropdown ~ZupuPanelL3.ClassSelect",
            "!/PanelL/4:ZupuPanelL4",
            "/PanelL/4/City",
            "/PanelL/4/City/AllCity:Dropdown ~ZupuPanelL4.CitysSelect",
            "!/PanelL/5:ZupuPanelL5",
            "/PanelL/5/Coins",
            "/PanelL/5/Coins/Num:InputField ~ZupuPanelL5.inputA",
            "!/PanelL/6:ZupuPanelL6",
            "/PanelL/6/Coins",
            "/PanelL/6/Coins/Num:InputField ~ZupuPanelL6.inputA",
            "!/PanelL/7:ZupuPanelL7",
            "/PanelL/7/City",
            "/PanelL/7/City/AllCity:Dropdown ~ZupuPanelL7.CitysSelect",
            "!/PanelL/8:ZupuPanelL8",
            "/PanelL/8/Shijia",
            "/PanelL/8/Shijia/AllShijia:Dropdown ~ZupuPanelL8.ShijiaSelect",
            "!/PanelL/9:ZupuPanelL9",
        })
        {
            yield return entry.StartsWith("!") ? "!" + panel + entry.Substring(1) : panel + entry;
        }
        foreach (string page in new[] { "PerMemberNowPanel", "PerMemberQuPanel" })
        {
            yield return "!" + panel + "/" + page + ":" + page;
            foreach (string entry in FigureLabels(panel + "/" + page))
            {
                yield return entry;
            }
        }
    }

    /// <summary>A pop-up's figure labels under its Info, each with the hover help (PerMemberData) of its figure.</summary>
    static IEnumerable<string> FigureLabels(string page)
    {
        yield return page + "/Info";
        foreach (string figure in new[] { "Data_NL", "Data_Wen", "Data_Wu", "Data_Shang", "Data_Yi" })
        {
            yield return page + "/Info/" + figure + ":PerMemberData DataID=" + Array.IndexOf(MemberFigures, figure);
        }
    }

    /// <summary>
    /// A member's figures as the member pages name their labels (PerMemberHanMenPanel lists them
    /// all); a figure's hover help is the row of Text_MemberDataInfo at its place here.
    /// </summary>
    static readonly string[] MemberFigures = { "Data_SY", "Data_NL", "Data_body", "Data_XF", "Data_ML", "Data_XY", "Data_XH", "Data_PX", "Data_TF", "Data_JN", "Data_Wen", "Data_Wu", "Data_Shang", "Data_Yi", "Data_JM" };

    /// <summary>
    /// The family tree's retainer pop-up (ZupuPanel/PerMenKePanel, opened by a retainer's card) and
    /// its figure labels, each with the hover help (PerMemberData) of its figure.
    /// </summary>
    static IEnumerable<string> RetainerPage()
    {
        return new[] { "!Canvas/ZupuPanel/PerMenKePanel:PerMenKePanel" }.Concat(FigureLabels("Canvas/ZupuPanel/PerMenKePanel"));
    }

    /// <summary>
    /// The spouse's actions with her husband (PerMemberQuPanel's ActBT4): the tree's PanelV and
    /// PanelW carry ZupuPanelV and ZupuPanelW by the naming rule; the member screen's, which the
    /// rule does not reach, carry them here.
    /// </summary>
    static IEnumerable<string> SpousePages()
    {
        yield return "!Canvas/QMemberNowQuPanel/PanelV:ZupuPanelV";
        yield return "!Canvas/QMemberNowQuPanel/PanelW:ZupuPanelW";
    }

    /// <summary>
    /// The pages that the royal dialogs open one level up (transform.parent.parent), in the
    /// audience as on the royal tree: the royal tree's KingMemberPanelM (the amnesty list,
    /// Act_MemberHD_BE's SelectA), J (Act_MemberHD_BC), K (Act_MemberHD_BD) and O (Act_MemberHD_BN),
    /// ActPosi 1 (the audience: their SureBT closes the audience), and Q (the consort's dialogs,
    /// which goes back as Act_MemberHZ's ActPosi says).
    /// </summary>
    static IEnumerable<string> AudienceAmnesty()
    {
        foreach (string page in new[] { "M", "J", "K", "O" })
        {
            yield return "!Canvas/KingPostMeetPanel/Panel" + page + ":KingMemberPanel" + page + " ActPosi=1";
        }
        yield return "!Canvas/KingPostMeetPanel/PanelQ:KingMemberPanelQ";
    }

    /// <summary>
    /// An action's result page (ActShowPanelA) under each holder, its ActPosi as the holder
    /// goes back: 4 the royal's page (the royal tree, the audience), -1 by the area, 2 in a city and 3
    /// in an estate (the walker panels and the city hall's clan member, which have no PanelA), 0 the
    /// holder's PanelA.
    /// </summary>
    static IEnumerable<string> ActionResults()
    {
        foreach ((string holder, int actPosi) in new[] { ("KingMemberPanel", 4), ("KingPostMeetPanel", 4), ("QMemberNowQuPanel", -1), ("MemberMeetPanel", -1), ("YaMenPanel/ClanMemberAct", -1), ("ZupuPanel", 0), ("ShijiaPanel", 0), ("CityXianNoShouPanel", 0) })
        {
            yield return "!Canvas/" + holder + "/ActShowPanelA:ActShowPanelA ActPosi=" + actPosi;
        }
    }

    /// <summary>
    /// The servants' room's dismissal dialog (H_PuRoom_Panel's PanelD, H_PuRoom_PanelD by
    /// the naming rule) with its count field wired.
    /// </summary>
    static IEnumerable<string> RoomStaff()
    {
        yield return "!Canvas/H_PuRoom_Panel/PanelD:H_PuRoom_PanelD";
        yield return "Canvas/H_PuRoom_Panel/PanelD/RenNum:InputField ~H_PuRoom_PanelD.InputA";
    }

    /// <summary>
    /// The member-action dialogs' pages whose names the naming rule does not reach, under each royal
    /// panel (the royal tree KingMemberPanel, the audience KingPostMeetPanel): the royal list after a
    /// new ruler (PanelG, KingPanelG); in the royal's actions (Act_MemberHD) the marriage proposal
    /// (PanelJ); in the ruler's actions (Act_MemberHD_B) the decrees (PanelF, PanelG), the bestowed
    /// marriage (PanelM) and the orders' pages AllZhengLing/0…4 with their controls wired; in the
    /// consort's actions (Act_MemberHZ_B) the regency choices' hover tips with their info panel and
    /// the title field (PanelJ).
    /// </summary>
    static IEnumerable<string> MemberActPanels()
    {
        foreach (string panel in new[] { "Canvas/KingMemberPanel", "Canvas/KingPostMeetPanel" })
        {
            if (panel != "Canvas/KingMemberPanel")
            {
                yield return "!" + panel + ":KingPostMeetPanel";
            }
            yield return "!" + panel + "/PanelG:KingPanelG";
            yield return "!" + panel + "/Act_MemberHD:Act_MemberHD";
            yield return "!" + panel + "/Act_MemberHD/PanelJ:Act_MemberHDQiuCiHun";
            string b = panel + "/Act_MemberHD_B";
            yield return "!" + b + ":Act_MemberHD_B";
            yield return "!" + b + "/PanelF:Act_Member_HD_BF";
            yield return "!" + b + "/PanelG:Act_Member_HD_BG";
            yield return "!" + b + "/PanelM:Act_MemberHD_BCiHun";
            yield return "!" + b + "/PanelL:Act_MemberHD_BL";
            yield return b + "/PanelL/AllZhengLing";
            for (int i = 0; i < 5; i++)
            {
                yield return "!" + b + "/PanelL/AllZhengLing/" + i + ":Act_MemberHD_BL" + i;
            }
            // The rate's slider runs 0…100 (read as a share of 100).
            yield return b + "/PanelL/AllZhengLing/2/Slider:Slider maxValue=100 ~Act_MemberHD_BL2.InputA";
            yield return b + "/PanelL/AllZhengLing/3/NumA:InputField ~Act_MemberHD_BL3.InputA";
            yield return b + "/PanelL/AllZhengLing/3/NumB:InputField ~Act_MemberHD_BL3.InputB";
            yield return b + "/PanelL/AllZhengLing/4/NumA:InputField ~Act_MemberHD_BL4.InputA";
            string z = panel + "/Act_MemberHZ_B";
            yield return "!" + z + ":Act_MemberHZ_B";
            yield return "!" + z + "/PanelE:Act_MemberHZ_BE";
            for (int i = 0; i < 6; i++)
            {
                yield return z + "/PanelE/Select" + (char)('A' + i) + ":PerSheZhengTipShow SheZhengID=" + i;
            }
            yield return z + "/PanelE/SheZhengInfoPanel:SheZhengInfoPanel";
            yield return "!" + z + "/PanelE/SheZhengInfoPanel/Show";
            yield return "!" + z + "/PanelJ:Act_MemberHZ_BJ";
            yield return z + "/PanelJ/NameInPut:InputField ~Act_MemberHZ_BJ.InputA";
        }
    }

    /// <summary>
    /// The city's people (YaMenPanel, the city bar's MemberCityBT): its list PanelE (its
    /// filter wired) and the two pages a click on a listed one opens beside it, whose names the
    /// naming rule does not reach: a commoner's HanMenAct (YaMenHanMenAct, holding his page
    /// PerMemberHanMenPanel and the pages PanelA…C its buttons open, PanelD plain, as
    /// MemberHanMenPanel) and another clan's member's ClanMemberAct (YaMenClanMemberAct).
    /// </summary>
    static IEnumerable<string> YaMenPanels()
    {
        yield return "!Canvas/YaMenPanel:YaMenPanel";
        yield return "!Canvas/YaMenPanel/PanelE:YaMenPanelE";
        yield return "Canvas/YaMenPanel/PanelE/DataClass";
        yield return "Canvas/YaMenPanel/PanelE/DataClass/AllClass:Dropdown ~YaMenPanelE.ClassSelect";
        yield return "!Canvas/YaMenPanel/HanMenAct:YaMenHanMenAct";
        foreach (string entry in HanMenPages("Canvas/YaMenPanel/HanMenAct"))
        {
            yield return entry;
        }
        yield return "!Canvas/YaMenPanel/ClanMemberAct:YaMenClanMemberAct";
    }

    /// <summary>
    /// The pop-up of another clan's member met in the street (MemberMeetPanel, a walker's
    /// ClickBT) or listed at the city hall (YaMenPanel/ClanMemberAct): PerMemberShijiaPanelB, a
    /// PerMemberShijiaPanel with ShowID 1 (the holder's ActShowPanelA: ActionResults). The pages its
    /// buttons open (Act_MemberOtherOrQu, MemberEventPanel and theirs, the info panels) carry their
    /// classes by the naming rule, as in ShijiaPanel.
    /// </summary>
    static IEnumerable<string> MetMemberPages()
    {
        yield return "!Canvas/MemberMeetPanel:MemberMeetPanel";
        yield return "!Canvas/MemberMeetPanel/PerMemberShijiaPanelB:PerMemberShijiaPanel ShowID=1";
        yield return "!Canvas/YaMenPanel/ClanMemberAct/PerMemberShijiaPanelB:PerMemberShijiaPanel ShowID=1";
    }

    /// <summary>The loading screen (LoadPanel ShowID 0 loads the main scene) with its tip.</summary>
    static IEnumerable<string> LoadPanel(string parent)
    {
        yield return "!" + parent + "/LoadPanel:LoadPanel";
        yield return parent + "/LoadPanel/LoadGuildTip:LoadGuildTip";
    }

    /// <summary>
    /// The new clan's start: under SelectCityUI each city's region (PerJunStartSelect, labelled by
    /// the city two levels up) and its four counties (PerXianStartSelect, the city three levels up).
    /// </summary>
    static IEnumerable<string> StartCities(string selectCity)
    {
        yield return "!" + selectCity + ":SelectCityUI";
        yield return selectCity + "/AllCity";
        for (int c = 0; c < 12; c++)
        {
            string city = selectCity + "/AllCity/" + c;
            yield return city;
            yield return city + "/Show";
            yield return city + "/Show/Jun:PerJunStartSelect";
            yield return city + "/Show/AllXian";
            for (int x = 0; x < 4; x++)
            {
                yield return city + "/Show/AllXian/" + x + ":PerXianStartSelect";
            }
        }
    }

    /// <summary>
    /// SetPanel's settings controls wired to their handlers, and its hot-key rows Key_0 … Key_16, each
    /// with the KeyShow button that FastKeySet drives.
    /// </summary>
    static IEnumerable<string> SetPanelControls(string setPanel)
    {
        foreach (string control in new[]
        {
            "/Audio",
            "/Audio/Slider:Slider maxValue=10 ~SetPanel.SetAudio",
            "/Music",
            "/Music/Slider:Slider maxValue=10 ~SetPanel.SetMusic",
            "/FenB",
            "/FenB/AllClass:Dropdown options=3 ~SetPanel.SetFenB",
            "/Language",
            "/Language/AllClass:Dropdown options=5 ~SetPanel.SetLanguage",
            "/LoadSpeed",
            "/LoadSpeed/AllClass:Dropdown ~SetPanel.SetLoadSpeed",
            "/QuanP",
            "/QuanP/Toggle:Toggle ~SetPanel.QuanPingSet",
        })
        {
            yield return setPanel + control;
        }
        for (int i = 0; i <= 16; i++)
        {
            yield return setPanel + "/Key_" + i;
            yield return setPanel + "/Key_" + i + "/KeyShow:FastKeySet";
        }
    }

    /// <summary>Builds the named scene's roots; Awake and OnEnable run as each root is activated.</summary>
    public static void Build(string name)
    {
        if (!All.TryGetValue(name, out string[] objects))
        {
            Console.WriteLine("no scene named " + name);
            return;
        }
        List<GameObject> loaders = new List<GameObject>();
        List<(GameObject go, bool active)> order = Make(null, objects, loaders);
        // The rest wakes from SceneStart's Start, after the loader's Start has run.
        loaders.ForEach(go => go.SetActive(true));
        new GameObject("SceneStart").AddComponent<SceneStart>().Rest = order;
    }

    /// <summary>
    /// Makes the entries' objects, inactive, under root (a prefab's; null: as scene roots; the path ""
    /// is root itself) and gives each with the active state it is to take; loaders are kept apart.
    /// </summary>
    public static List<(GameObject go, bool active)> Make(GameObject root, IEnumerable<string> objects, List<GameObject> loaders)
    {
        Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
        List<(GameObject go, bool active)> order = new List<(GameObject, bool)>();
        foreach (string entry in objects)
        {
            bool active = !entry.StartsWith("!");
            string[] parts = entry.TrimStart('!', '^').Split(':');
            string[] pathTag = parts[0].Split('#');
            string path = pathTag[0];
            int slash = path.LastIndexOf('/');
            // A path listed again adds its script to the object already made.
            bool again = made.TryGetValue(path, out GameObject go);
            go = path.Length == 0 ? root : again ? go : new GameObject(path.Substring(slash + 1));
            if (path.Length > 0 && !again)
            {
                go.SetActive(false);
            }
            if (pathTag.Length > 1)
            {
                go.tag = pathTag[1];
            }
            if (!again && (slash >= 0 || path.Length > 0 && root != null))
            {
                go.transform.SetParent(slash >= 0 ? made[path.Substring(0, slash)].transform : root.transform, false);
            }
            if (parts.Length > 1)
            {
                string[] words = parts[1].Split(' ');
                Type type = typeof(Mainload).Assembly.GetType(words[0]) ?? typeof(GameObject).Assembly.GetTypes().Single(t => t.Name == words[0]);
                Component script = go.AddComponent(type);
                foreach (string setting in words.Skip(1))
                {
                    if (setting.StartsWith("~"))
                    {
                        Wire(script, setting.Substring(1).Split('.'));
                        continue;
                    }
                    string[] field = setting.Split('=');
                    if (field[0] == "options")
                    {
                        ((UnityEngine.UI.Dropdown)script).options = Enumerable.Range(0, int.Parse(field[1])).Select(n => new UnityEngine.UI.Dropdown.OptionData { text = n.ToString() }).ToList();
                        continue;
                    }
                    FieldInfo info = script.GetType().GetField(field[0]);
                    PropertyInfo property = script.GetType().GetProperty(field[0]);
                    Type valueType = info != null ? info.FieldType : property.PropertyType;
                    // A list of names is written "a,b,c", a position "x,y,z", an enum value by its name.
                    object value = valueType == typeof(List<string>) ? field[1].Split(',').ToList() : valueType == typeof(Vector3) ? Position(field[1].Split(',')) : valueType.IsEnum ? Enum.Parse(valueType, field[1]) : Convert.ChangeType(field[1], valueType, System.Globalization.CultureInfo.InvariantCulture);
                    if (info != null)
                    {
                        info.SetValue(script, value);
                    }
                    else
                    {
                        property.SetValue(script, value);
                    }
                }
            }
            made[path] = go;
            if (entry.StartsWith("^"))
            {
                loaders.Add(go);
            }
            else if (go != root && !again)
            {
                order.Add((go, active));
            }
        }
        return order;
    }

    /// <summary>A position written "x,y,z".</summary>
    static Vector3 Position(string[] xyz)
    {
        return new Vector3(float.Parse(xyz[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xyz[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xyz[2], System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// A control's event, as the scene or prefab wired it, calls Owner.Method on the nearest ancestor
    /// that carries Owner, as a persistent call of its event, so a prefab's clone keeps it.
    /// </summary>
    static void Wire(Component control, string[] target)
    {
        MonoBehaviour owner = null;
        for (Transform t = control.transform; owner == null && t != null; t = t.parent)
        {
            owner = t.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == target[0]);
        }
        UnityEngine.Events.UnityEventBase wired = control switch
        {
            UnityEngine.UI.Dropdown dropdown => dropdown.onValueChanged,
            UnityEngine.UI.Slider slider => slider.onValueChanged,
            UnityEngine.UI.Toggle toggle => toggle.onValueChanged,
            _ => ((UnityEngine.UI.InputField)control).onEndEdit,
        };
        StandIn.Engine.AddPersistentCall(wired, owner, target[1]);
    }
}

/// <summary>Wakes the rest of a scene once its loader (Mainload) has run its Start.</summary>
public class SceneStart : MonoBehaviour
{
    public List<(GameObject go, bool active)> Rest;

    void Start()
    {
        // Children first, so that a root's activation wakes its whole active subtree in order.
        for (int i = Rest.Count - 1; i >= 0; i--)
        {
            Rest[i].go.SetActive(Rest[i].active);
        }
        Destroy(gameObject);
    }
}
