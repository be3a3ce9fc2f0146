/*
 * Gives a session its start state in one static method that reads nothing and keeps no state, so
 * the order of the assignments within it does not matter. Each queue gets a new list object
 * instead of being cleared, so a reference to the old list held elsewhere keeps its old contents.
 * Click indexes go back to 0 or -1, selection strings to the text "null", and the build, scene and
 * panel flags to false.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts back the fields a session starts from: click and enter indexes, panel flags and the
/// queues that one session fills and the next must not inherit. Mainload's fields are static and
/// keep their values across scene loads, so Mainload.Start calls this after LoadData.
/// </summary>
public class ResetGame : MonoBehaviour
{
    /// <summary>
    /// Static, so it is called on the class without any ResetGame component in the scene.
    /// </summary>
    public static void initData()
    {
        //队列
        Mainload.Tip_Show = new List<List<string>>();
        Mainload.Event_Tip = new List<List<string>>();
        Mainload.AchDataUpdate = new List<List<int>>();
        Mainload.QMemberID_Remove = new List<string>();
        Mainload.QMemberID_Change = new List<string>();
        Mainload.KingMemberID_OutBuild = new List<string>();
        Mainload.ClanMember_City = new List<string>();
        Mainload.HanMen_City = new List<List<string>>();
        Mainload.HanMenData_ShuoMei = new List<List<string>>();
        Mainload.PropSelected = new List<List<int>>();
        Mainload.FindProp_FeiXu = new List<List<int>>();
        Mainload.SaoRao_ShiJia = new List<int>();
        Mainload.KeJuTop = new List<int>();
        Mainload.BuildData_Delete_Temp = new List<List<string>>();
        Mainload.MemQShiJiaCanShow_Now = new List<string>();
        // These three lists start with fixed entries rather than empty. This one has three values
        // with -1 first, the next has two -1 values and the last has two 1 values, so code reading
        // them by position finds each place filled.
        Mainload.MainUITipShow_Enter = new List<int> { -1, 0, 0 };
        Mainload.BuildID_IsYour_Enter = new List<int> { -1, -1 };
        Mainload.PlayTimeRun = new List<int> { 1, 1 };

        //点击与进入的索引
        Mainload.MemberIndex_click = 0;
        Mainload.MemberIndex_clickB = 0;
        Mainload.MemberClassID_Click = 0;
        Mainload.BuildIndex_click = 0;
        Mainload.DiXingIndex_click = 0;
        Mainload.FengdiIndex_click = 0;
        Mainload.ShijiaIndex_click = 0;
        Mainload.WangGIndex_click = 0;
        Mainload.WarEventIndex_Click = 0;
        Mainload.TaskOderIndex_Click = 0;
        Mainload.TaskOderIndex_Enter = 0;
        Mainload.MenkeIndex_Click = 0;
        Mainload.TempMemberIndex_now = 0;
        Mainload.TradeSR_index = 0;
        // These two start at -1 instead, a value no list position takes.
        Mainload.PreOrderIndex = -1;
        Mainload.GuideOrderNei_Now = -1;
        Mainload.BuildLanID_now = 0;
        Mainload.TiliCostIndex = 0;
        Mainload.MemberDataInfoShowID = 0;
        // The no-choice marker is the text "null", not a null reference, matching checks such as
        // PropInfoPanel's test of PropData_Enter against "null"; a string method called on it
        // returns a result rather than throwing.
        Mainload.MemberData_Enter = "null";
        Mainload.HorseData_Enter = "null";
        Mainload.DoctorIndex_Enter = "null";
        Mainload.ZhuangTouData_Enter = "null";
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";
        Mainload.MemberName_ZhuZhaiEnter = "null";
        Mainload.TradeData_now = "null";
        Mainload.TaskData_Click = "null";
        Mainload.TaskJiShi_Click = "null";
        Mainload.Workdata_Click = "null";
        Mainload.GEventID_Click = "null";
        Mainload.City_XianIndex_Click = "null";
        Mainload.KingClick = "null";
        Mainload.FinishworkShiliID = "null";
        Mainload.LaoDaoChaiID = "null";
        Mainload.ShopIDIsSellChange = "null";
        Mainload.ShopIDIsHaveChange = "null";
        // Unlike the others, this marker has two '|'-separated parts, so splitting it on '|'
        // yields "-100" and "null".
        Mainload.ShopIDBuildPlan = "-100|null";
        Mainload.BuildMemberChangeForShow = "null";

        //建造
        Mainload.BuildCityClass = "null";
        Mainload.BuildID_Creatselect = "null";
        // These two start at the text "0" rather than "null".
        Mainload.BuildDirID_CreatSelect = "0";
        Mainload.BuildTaoZhuangID_SelectNow = "0";
        Mainload.BuildID_CreatNow = "null";
        Mainload.BuildPosiID_CreatNow = "null";
        Mainload.BuildPosiID_Drag = "null";
        Mainload.BuildPosiID_Now = "null";
        Mainload.EditBuildShiliID = "null";
        Mainload.isPoisID_Gu = "null";
        // With every drag and mode flag false, the session starts outside build mode, whatever
        // mode the previous one ended in.
        Mainload.isChongDie_DragBuildID = false;
        Mainload.isBianYuan_DragBuildID = false;
        Mainload.isCanBuildChongdieFast = false;
        Mainload.isDragBuiltNow = false;
        Mainload.isFastBuild = false;
        Mainload.isFastDeleteBuild = false;
        Mainload.isBuildMode = false;
        Mainload.isBuildEdit = false;
        Mainload.isMoveBuild = false;
        Mainload.isNoBuild = false;
        Mainload.isShiFeiMode = false;

        //标记
        Mainload.isCreatSceneFinish = false;
        // SaveData.SaveGameData sets this true after a save made while the switch overlay is open;
        // clearing it keeps a new session from reading a finished save that belongs to the old
        // one.
        Mainload.isSaveFinish = false;
        Mainload.isUpdateScene = false;
        Mainload.isClearNongZBuild = false;
        Mainload.isKingCityGuanChange = false;
        Mainload.isFengdiDataChange = false;
        Mainload.isCanExit_FastKey = false;
        Mainload.isAutoJiaoZuThisNongZ = false;
        Mainload.isEventTipRemove = false;
        Mainload.isKuaiToSceneInit = false;
        Mainload.isCanMoveCamera = false;
        Mainload.isBuildTipShow = false;
        Mainload.isBuyShop = false;
        Mainload.isShowPanel = false;
        Mainload.isTimeGoDay = false;
        Mainload.isTingZhan = false;
        Mainload.isClick_NullA = false;
        Mainload.isClick_NullB = false;
        Mainload.isNoCoinsForFastFixBuild = false;
        Mainload.ThisCity_PropPrice = false;

        //面板
        Mainload.isBuildPanelOpen = false;
        Mainload.isMemberMeetPanelOpen = false;
        Mainload.isEventGInfoPanelOpen = false;
        Mainload.isWorkPanelOpen = false;
        Mainload.isQMemberNowQuPanelOpen = false;
        Mainload.isMemberHanMenPanelOpen = false;
        Mainload.isQMemberKingPanelOpen = false;
        Mainload.isQMemberHuRenPanelOpen = false;
        Mainload.isGamePausePanelOpen = false;
        // SaveData.SaveGameData reads this flag to decide whether to set isSaveFinish, so it must
        // start false for a save from the pause menu to leave isSaveFinish alone.
        Mainload.isSwichPanelOpen = false;
        Mainload.isMinJuEventPanelOpen = false;
        Mainload.isKingMemberPanelOpen = false;
        Mainload.isShopPanelOpen = false;
        Mainload.isZupuPanelOpen = false;
        Mainload.isH_ZhuZhai_PanelOpen = false;
        Mainload.isH_PuRoom_PanelOpen = false;
        Mainload.isH_KuFangM_PanelOpen = false;
        Mainload.isH_HorseRoom_PanelOpen = false;
        Mainload.isH_SiShu_PanelOpen = false;
        Mainload.isH_CangShuGe_PanelOpen = false;
        Mainload.isH_XiTai_PanelOpen = false;
        Mainload.isH_Miao_PanelOpen = false;
        Mainload.isH_CiTang_PanelOpen = false;
        Mainload.isH_NongFang_PanelOpen = false;
        Mainload.isH_AniamlRoom_PanelOpen = false;
        Mainload.isMapPanelOpen = false;
        Mainload.isKunAllCunPanelOpen = false;
        Mainload.isFengdiPanelOpen = false;
        Mainload.isFNongZPanelOpen = false;
        Mainload.isFNongZOtherPanelOpen = false;
        Mainload.isShijiaPanelOpen = false;
        Mainload.isAllHorsePanelOpen = false;
        Mainload.isJiaZuDataPanelOpen = false;
        Mainload.isFKuangPanelOpen = false;
        Mainload.isFKuangOtherPanelOpen = false;
        Mainload.isFShanPanelOpen = false;
        Mainload.isFHuPanelOpen = false;
        Mainload.isFKongPanelOpen = false;
        Mainload.isFSenPanelOpen = false;
        Mainload.isFJunYingPanelOpen = false;
        Mainload.isGetFudiPanelOpen = false;
        Mainload.isZhangMuPanelOpen = false;
        Mainload.isXianDataPanelOpen = false;
        Mainload.isCityDataPanelOpen = false;
        Mainload.isWarEventInfoPanelOpen = false;
        Mainload.isEventZYGInfoPanelOpen = false;
        Mainload.isCityXianNoShouPanelOpen = false;
        Mainload.isGameEndPanelOpen = false;
        Mainload.isCityXianWarPanelOpen = false;
        Mainload.isTradePanelOpen = false;
        Mainload.isTaskOrderPanelOpen = false;
        Mainload.isCityShangHuiPanelOpen = false;
        Mainload.isTaskJiShiPanelOpen = false;
        Mainload.isTaskInfoPanelOpen = false;
        Mainload.isJiHuiPanelOpen = false;
        Mainload.isEventTipInfoPanelOpen = false;
        Mainload.isHMinJuPanelOpen = false;
        Mainload.isCityManagePanelOpen = false;
        Mainload.isKingCityDataPanelOpen = false;
        Mainload.isKingPostMeetPanelOpen = false;
        Mainload.isLanTuPanelOpen = false;
        Mainload.isYaMenPanelOpen = false;
        Mainload.IsManageFudiPanelOpen = false;
        Mainload.isWangGPanelOpen = false;
        // Nothing here touches Mainload.PropData_Enter; PropInfoPanel sets it to "null" itself
        // each time it is enabled.
        Mainload.isH_CityXueYuanPanelOpen = false;
    }
}
